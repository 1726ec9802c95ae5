/*
 * Shows one shared modal popup whose contents come from a PopupBuilder. Callers chain the
 * builder's setters and call its Show, which passes the builder to Popup.Show. Popup.Show stores
 * the builder in a static field, finds or loads the popup object, and switches the title, text,
 * buttons and close button to match the builder before activating it. ButtonClick reads the stored
 * builder again, so clicks follow the most recently shown configuration. Each click path that
 * closes the popup goes through the static Hide, which only deactivates the object.
 */
using UnityEngine;
using UnityEngine.UI;
using System;

namespace Dordevel
{
    public class Popup : MonoBehaviour
    {
        /// <summary>
        /// The one popup component in use; GeneratePopup finds it in the scene or instantiates it
        /// from resources, and every Show reuses it.
        /// </summary>
        private static Popup instance;
        /// <summary>
        /// Builder from the latest Show; ButtonClick reads its callbacks and flags, so it must be
        /// set before any button is clicked.
        /// </summary>
        private static PopupBuilder popupBuilder;
        
        public ButtonWithIcon button1;
        public ButtonWithIcon button2;
        public GameObject panel;
        public GameObject closeButton;
        public Text title;
        public Text text;

        /// <summary>
        /// The sentinel float.MaxValue means the first button's original x position has not been
        /// captured yet; GeneratePopup records it once, and the two-button layout restores it.
        /// </summary>
        private static float origOffset = float.MaxValue;

        void Awake()
        {
            // Makes sure the instance and the saved button offset exist before the object hides
            // itself, so a popup placed in the scene starts hidden.
            GeneratePopup();
            Hide();
        }

        //Показываем попап
        public static void Show(PopupBuilder popupBuilder)
        {
            Popup.popupBuilder = popupBuilder;
            
            // Must run before the instance is touched: it resolves the instance and captures the
            // original button offset before the one-button branch can move the button.
            GeneratePopup();

            //Проверяем, какие поля задействованы. В соответствии с этим включаем и выключаем элементы окна
            if (popupBuilder.title == null)
            {
                // Only null hides the title; an empty string still shows an empty text element.
                instance.title.gameObject.SetActive(false);
            }
            else
            {
                instance.title.gameObject.SetActive(true);
                instance.title.text = popupBuilder.title;
            }

            if (popupBuilder.text == null)
            {
                // As with the title, only null hides the body text.
                instance.text.gameObject.SetActive(false);
            }
            else
            {
                instance.text.gameObject.SetActive(true);
                instance.text.text = popupBuilder.text;
            }

            if (popupBuilder.button1 == null)
            {
                instance.button1.gameObject.SetActive(false);
            }
            else
            {
                instance.button1.gameObject.SetActive(true);
                // Only the first button receives the ad-icon flag; the SetText call for the second
                // button leaves it out.
                instance.button1.SetText(popupBuilder.button1.label, popupBuilder.button1.valueColor, popupBuilder.button1.icon, popupBuilder.button1.value, popupBuilder.showAdIcon);
            }

            if (popupBuilder.button2 == null)
            {
                instance.button2.gameObject.SetActive(false);
                // With a single button the close button is shown whatever closeButtonEnabled says.
                instance.closeButton.SetActive(true);

                //Если кнопка всего одна - центрируем её, так как она всегда показывается справа
                instance.button1.GetComponent<RectTransform>().pivot = new Vector2(0.5f, instance.button1.GetComponent<RectTransform>().pivot.y);
                // A pivot x of 0.5 and an x of minus half the panel width put the button
                // mid-panel; for example, a 600-wide panel gives x = -300.
                instance.button1.GetComponent<RectTransform>().anchoredPosition = new Vector2(-instance.panel.GetComponent<RectTransform>().rect.width / 2, instance.button1.GetComponent<RectTransform>().anchoredPosition.y);
            }
            else
            {
                instance.button2.gameObject.SetActive(true);

                instance.closeButton.SetActive(popupBuilder.closeButtonEnabled);

                instance.button2.SetText(popupBuilder.button2.label, popupBuilder.button2.valueColor, popupBuilder.button2.icon, popupBuilder.button2.value);
                
                //Если кнопка одна - возвращаем её на место
                instance.button1.GetComponent<RectTransform>().pivot = new Vector2(1, instance.button1.GetComponent<RectTransform>().pivot.y);
                // Restores the right-edge pivot and the x saved in origOffset, undoing any earlier
                // one-button centring.
                instance.button1.GetComponent<RectTransform>().anchoredPosition = new Vector2(origOffset, instance.button1.GetComponent<RectTransform>().anchoredPosition.y);
            }

            // Activated last, so the object appears only after every element is set up.
            instance.gameObject.SetActive(true);
        }

        //Проверяет, видишь ли ты окно сейчас. Для того, чтобы не показать перед ним другое окно или подсказку
        public static bool IsVisible()
        {
            // Returns false both when no popup exists yet and when it is hidden; activeSelf
            // ignores whether the parents are active.
            if (instance != null && instance.gameObject.activeSelf)
            {
                return true;
            }

            return false;
        }

        //Если окна попапа ещё нет, мы его ищем или генерим.
        public static void GeneratePopup()
        {
            if (instance == null)
            {
                // Uses an existing scene object first; only if none is found is the prefab loaded
                // from Resources at UI/Popup.
                instance = FindObjectOfType<Popup>();

                if (instance == null)
                {
                    GameObject popup = (GameObject) Instantiate(Resources.Load("UI/Popup"));
                    instance = popup.GetComponent<Popup>();
                }
            }

            //Сохраняем смещение кнопки, если его ещё не сохранили
            if (origOffset == float.MaxValue)
            {
                // Read before any Show has moved the button, so it holds the layout position from
                // the prefab.
                origOffset = instance.button1.GetComponent<RectTransform>().anchoredPosition.x;
            }
        }

        /// <summary>
        /// Ids 1 and 2 run the matching button's callback and always hide; id 3 also requires
        /// canBackgroundClose; any other id closes like 3 but without that flag.
        /// </summary>
        public void ButtonClick(int id)
        {
            SoundManager.Play("click");

            switch (id)
            {
                // A button's callback is optional, but the popup hides either way.
                case 1:
                    if (popupBuilder.button1 != null && popupBuilder.button1.callback != null)
                    {
                        popupBuilder.button1.callback();
                    }
                    Hide();
                    break;

                case 2:
                    if (popupBuilder.button2 != null && popupBuilder.button2.callback != null)
                    {
                        popupBuilder.button2.callback();
                    }
                    Hide();
                    break;

                case 3:
                    // Closing is allowed when there is no second button or the close button is
                    // enabled, which matches when Show displays the close button.
                    if (popupBuilder.button2 == null || popupBuilder.closeButtonEnabled)
                    {
                        if (popupBuilder.canBackgroundClose)
                        {
                            if (popupBuilder.buttonClose != null && popupBuilder.buttonClose.callback != null)
                            {
                                popupBuilder.buttonClose.callback();
                            }
                            Hide();
                        }
                    }
                    break;
                
                default:
                    // The same gate as case 3, but canBackgroundClose is not checked.
                    if (popupBuilder.button2 == null || popupBuilder.closeButtonEnabled)
                    {
                        if (popupBuilder.buttonClose != null && popupBuilder.buttonClose.callback != null)
                        {
                            popupBuilder.buttonClose.callback();
                        }
                        Hide();
                    }
                    break;
            }
        }

        public static void Hide()
        {
            if (instance != null)
            {
                instance.gameObject.SetActive(false);
            }
        }
    }

    /// <summary>
    /// Fluent configuration object; each setter stores a value and returns the same builder, so
    /// calls can be chained before Show.
    /// </summary>
    public class PopupBuilder
    {
        public class ButtonInfo
        {
            public string label;
            public string value;
            public Sprite icon;
            public Action callback;
            public Color valueColor;
        }

        public string text { get; private set; }
        public string title { get; private set; }

        public ButtonInfo button1 { get; private set; }
        public ButtonInfo button2 { get; private set; }
        public ButtonInfo buttonClose { get; private set; }
        
        public bool closeButtonEnabled { get; private set; }
        public bool canBackgroundClose { get; private set; }
        public bool showAdIcon { get; private set; }

        /// <summary>
        /// Default value colour given to both buttons whenever they are set.
        /// </summary>
        private Color defaultValueColor = new Color(0.341f, 0.212f, 0.149f);

        /// <summary>
        /// Private so that instances come from Create; background closing starts enabled and the
        /// close button starts disabled.
        /// </summary>
        private PopupBuilder()
        {
            text = null;
            title = null;
            button1 = null;
            button2 = null;
            closeButtonEnabled = false;
            canBackgroundClose = true;
        }

        public static PopupBuilder Create()
        {
            return new PopupBuilder();
        }

        public PopupBuilder SetText(string text)
        {
            this.text = text;
            return this;
        }

        public PopupBuilder SetTitle(string title)
        {
            this.title = title;
            return this;
        }

        /// <summary>
        /// Replaces any earlier first-button settings and resets the value colour to the default,
        /// so SetFirstButtonValueColor must be called after this.
        /// </summary>
        public PopupBuilder SetFirstButton(string label, Action callback = null, Sprite icon = null, string value = null)
        {
            button1 = new ButtonInfo();
            button1.label = label;
            button1.callback = callback;
            button1.icon = icon;
            button1.value = value;
            button1.valueColor = defaultValueColor;
            
            return this;
        }

        public PopupBuilder SetAdsIcon(bool isShow = false)
        {
            showAdIcon = isShow;
            return this;
        }
        
        public PopupBuilder SetFirstButtonValueColor(Color cl)
        {
            // Needs SetFirstButton to have run first; button1 is null until then.
            button1.valueColor = cl;
            return this;
        }

        public PopupBuilder SetSecondButton(string label, Action callback = null, Sprite icon = null, string value = null)
        {
            button2 = new ButtonInfo();
            button2.label = label;
            button2.callback = callback;
            button2.icon = icon;
            button2.value = value;
            button2.valueColor = defaultValueColor;

            return this;
        }

        public PopupBuilder SetSecondButtonValueColor(Color cl)
        {
            // Needs SetSecondButton to have run first, for the same reason.
            button2.valueColor = cl;
            return this;
        }

        public PopupBuilder SetCloseButton(bool isEnabled = true, Action callback = null)
        {
            closeButtonEnabled = isEnabled;

            // A fresh ButtonInfo holds only the close callback; the label, icon and value stay
            // unset.
            buttonClose = new ButtonInfo();

            buttonClose.callback = callback;

            return this;
        }

        public PopupBuilder SetCanBackgroundClose(bool canClose = true)
        {
            canBackgroundClose = canClose;

            return this;
        }

        public void Show()
        {
            // Hands this builder to the shared popup, which keeps a reference to it for click
            // handling.
            Popup.Show(this);
        }
    }
}
