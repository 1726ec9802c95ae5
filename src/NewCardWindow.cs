/*
 * Displays a newly received card in a window that pauses the game. Show finds or loads the single
 * instance, sets the card's sprite and name, resets its rotation to StartAngle and activates the
 * window with time scale 0; Hide sets time scale back to 1.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using Dordevel;
using UnityEngine.UI;
using Random = UnityEngine.Random;

//Контроллер попапа с открытием карточек
//Ставит карточку в нужное положение в карточном окне.
//Открывает и закрывает окно

public class NewCardWindow : MonoBehaviour
{
    public Image CardImage;
    public Text HeadText;
    public Text CardName;

    public Vector3 StartAngle;
    public Vector3 EndAngle;
    public Vector3 BaseRotateSpeed;
    private Vector3 _rotateSpeed;

    private static NewCardWindow instance = null;

    //Показываем карточку
    public static void Show(KeyValuePair<int, int> cardParams)
    {
        if (instance == null)
        {
            GenerateWindow();
        }
        
        // The key is reduced by one before the lookup; the value is passed through unchanged.
        instance.CardImage.sprite = CardsList.GetCardSprite(cardParams.Key - 1, cardParams.Value);
        instance.CardName.text = CardsList.GetCardName(cardParams.Key - 1, cardParams.Value);
        instance.CardImage.transform.localEulerAngles = instance.StartAngle;
        instance._rotateSpeed = instance.BaseRotateSpeed;
        
        instance.gameObject.SetActive(true);
        
        Time.timeScale = 0;
    }

    //Анимация переворота карточки
    void Update()
    {
        // Unscaled time keeps the flip running while Show has the game paused.
        Vector3 speed = _rotateSpeed * Time.unscaledDeltaTime;

        float angleY = CardImage.transform.localEulerAngles.y;
        // Maps the Euler y angle into -180 to 180, so that 350 is read as -10.
        if (angleY > 180)
        {
            angleY -= 360;
        }

        // Speed falls in proportion to the angle still left to turn: with a start of 90 and an end
        // of 0, the speed at 45 is half the base speed.
        _rotateSpeed = BaseRotateSpeed * (EndAngle.y - angleY) / (EndAngle.y - StartAngle.y);

        CardImage.transform.localEulerAngles += speed;
    }

    //Если окна не было, ищем или создаём его
    private static void GenerateWindow()
    {
        instance = FindObjectOfType<NewCardWindow>();

        if (instance == null)
        {
            GameObject window = (GameObject)Instantiate(Resources.Load("UI/NewCardWindow"));
            instance = window.GetComponent<NewCardWindow>();
        }
    }

    //Прячем окно и восстанавливаем время в игре
    public void Hide()
    {
        gameObject.SetActive(false);
        
        Time.timeScale = 1;
    }

    public void Init()
    {
        instance = this;
        gameObject.SetActive(false);
    }
}
