/*
 * Labels the start and more buttons with uppercased localized text during Init, then shows or
 * hides the window by toggling its GameObject's active state.
 */
using UnityEngine;
using UnityEngine.UI;

public class WindowStartController : IWindow {

    public override void Init()
    {
        SFun.getChildGameObject(gameObject, "button_start_text").GetComponent<Text>().text = Localizator.s("button_start").ToUpper();
        SFun.getChildGameObject(gameObject, "button_more_text").GetComponent<Text>().text = Localizator.s("button_more").ToUpper();
    }

    public override void Show()
    {
        gameObject.SetActive(true);
    }

    public override void Hide()
    {
        gameObject.SetActive(false);
    }

    /// <summary>
    /// Closing takes no action beyond what the caller does.
    /// </summary>
    public override void OnClose()
    {
        
    }
}
