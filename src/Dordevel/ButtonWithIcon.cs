/*
 * Fills a button's label, an optional value and an optional icon, hiding the value or icon when
 * null is passed.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Dordevel
{
    public class ButtonWithIcon : MonoBehaviour
    {
        public Text label;
        public Text value;
        public Image icon;
        public GameObject adIcon;

        //Пустые значение и иконка прячутся
        public void SetText(string label, Color valueColor, Sprite icon, string value, bool showAdIcon = false)
        {
            this.label.text = label;

            this.value.gameObject.SetActive(value != null);
            this.value.text = value;
            this.value.color = valueColor;

            this.icon.gameObject.SetActive(icon != null);
            this.icon.sprite = icon;

            // showAdIcon defaults to false, so any call that leaves it out hides the ad icon.
            adIcon.SetActive(showAdIcon);
        }
    }
}
