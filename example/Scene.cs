/*
 * Builds every object of the mission scene in code and wires each component field by hand, as a
 * loaded scene file would. Create makes an object inactive when it has no parent and active when
 * it has one. Each tree therefore stays off while its references are filled in, and it switches on
 * only when its root is activated. Templates and the target label are switched off on their own,
 * so they stay hidden even when their parent is shown.
 */
using UnityEngine;
using UnityEngine.UI;
using Dordevel;

//Объекты сцены миссии, собранные в коде, как их загрузил бы Unity из файла сцены.
//Экраны завершения и провала миссии остаются выключенными, пока миссия не кончится.
public class Scene
{
    public WorldManager world;
    public Popup popup;
    public TopPanel topPanel;
    public NewCardWindow newCardWindow;
    public RadarController radar;
    public MissionCompleteController missionComplete;
    public MissionFailController missionFail;
    public WindowStartController startWindow;
    public Collider target;
    public TargetLabel targetLabel;

    public Scene()
    {
        world = Create<WorldManager>(null, "WorldManager");
        // The drone is a separate root, not a child of the world, so it has its own entry in the
        // activation list below.
        world.drone = Create<Drone>(null, "Drone");

        popup = Create<Popup>(null, "Popup");
        popup.panel = Create<RectTransform>(popup, "Panel").gameObject;
        popup.panel.GetComponent<RectTransform>().sizeDelta = new Vector2(600, 400);
        popup.button1 = CreateButton(popup.panel, "Button1");
        popup.button1.GetComponent<RectTransform>().anchoredPosition = new Vector2(-40, -150);
        popup.button2 = CreateButton(popup.panel, "Button2");
        popup.closeButton = Create<RectTransform>(popup, "CloseButton").gameObject;
        popup.title = Create<Text>(popup, "Title");
        popup.text = Create<Text>(popup, "Text");

        topPanel = Create<TopPanel>(null, "TopPanel");
        topPanel.money = Create<Text>(topPanel, "Money");
        topPanel.wings = Create<Text>(topPanel, "Wings");
        topPanel.fuel = Create<Text>(topPanel, "Fuel");

        newCardWindow = Create<NewCardWindow>(null, "NewCardWindow");
        newCardWindow.CardImage = Create<Image>(newCardWindow, "CardImage");
        newCardWindow.CardName = Create<Text>(newCardWindow, "CardName");
        newCardWindow.StartAngle = new Vector3(0, -90, 0);
        newCardWindow.BaseRotateSpeed = new Vector3(0, 180, 0);

        radar = Create<RadarController>(null, "Radar");
        radar.GetComponent<RectTransform>().sizeDelta = new Vector2(200, 200);
        radar.enemyPoint = CreateTemplate(radar, "EnemyPoint");
        radar.friendPoint = CreateTemplate(radar, "FriendPoint");
        radar.cardPoint = CreateTemplate(radar, "CardPoint");
        radar.autotargetPoint = CreateTemplate(radar, "AutotargetPoint");

        MissionCompleteController mc = missionComplete = Create<MissionCompleteController>(null, "MissionComplete");
        mc.missionCompleteText = Create<Animator>(mc, "MissionCompleteText");
        mc.panel = Create<RectTransform>(mc, "Panel").gameObject;
        mc.finalScreen = Create<RectTransform>(mc, "FinalScreen").gameObject;
        mc.nextButton = Create<RectTransform>(mc, "NextButton").gameObject;
        mc.summaryMoney = Create<Text>(mc, "SummaryMoney");
        mc.summaryPremium = Create<Text>(mc, "SummaryPremium");
        mc.premiumIcon = Create<RectTransform>(mc, "PremiumIcon").gameObject;
        mc.anchoredPosition = new Vector3(0, 50, 0);
        mc.resultWindow = Create<RectTransform>(mc, "ResultWindow");
        // The result window sits 600 units below its parent. The with-bonus panel is 250 to its
        // left and the no-bonus panel 250 to its right.
        mc.resultWindow.localPosition = new Vector3(0, -600, 0);
        mc.withBonusPanel = Create<RectTransform>(mc.resultWindow, "WithBonusPanel");
        mc.withBonusPanel.localPosition = new Vector3(-250, 0, 0);
        mc.noBonusPanel = Create<RectTransform>(mc.resultWindow, "NoBonusPanel");
        mc.noBonusPanel.localPosition = new Vector3(250, 0, 0);
        // In the money and premium arrays, index 0 is the with-bonus panel and index 1 the
        // no-bonus panel. The button texts and ad icons two lines down use the opposite order.
        mc.resultMoney = new[] { Create<Text>(mc.withBonusPanel, "Money"), Create<Text>(mc.noBonusPanel, "Money") };
        mc.resultPremium = new[] { Create<Text>(mc.withBonusPanel, "Premium"), Create<Text>(mc.noBonusPanel, "Premium") };
        mc.ResultPanelButtonsText = new[] { Create<Text>(mc.noBonusPanel, "ButtonText"), Create<Text>(mc.withBonusPanel, "ButtonText") };
        mc.ResultPanelButtonsTextIcon = new[] { Create<RectTransform>(mc.noBonusPanel, "AdIcon").gameObject, Create<RectTransform>(mc.withBonusPanel, "AdIcon").gameObject };

        MissionCompleteWindow bonusWindow = Create<MissionCompleteWindow>(mc, "BonusWindow");
        bonusWindow.title = Create<Text>(bonusWindow, "Title");
        bonusWindow.value = Create<Text>(bonusWindow, "Value");
        // This is switched off by hand because a child is created active. It is handed over as
        // screenTpl instead of being shown itself.
        bonusWindow.gameObject.SetActive(false);
        mc.screenTpl = bonusWindow.gameObject;

        MissionCompleteWindow cardsWindow = Create<MissionCompleteWindow>(mc, "ResultCards");
        cardsWindow.cards = new[] { Create<Image>(cardsWindow, "Card0"), Create<Image>(cardsWindow, "Card1"), Create<Image>(cardsWindow, "Card2") };
        cardsWindow.gameObject.SetActive(false);
        mc.screenCards = cardsWindow.gameObject;

        missionFail = Create<MissionFailController>(null, "MissionFail");
        missionFail.showVideoButton = Create<RectTransform>(missionFail, "ShowVideoButton").gameObject;

        startWindow = Create<WindowStartController>(null, "WindowStart");
        Create<Text>(startWindow, "button_start_text");
        Create<Text>(startWindow, "button_more_text");

        target = Create<Collider>(null, "Target");
        // The target box measures 4 by 2 by 1 and stands 100 units along z. Its label is a child
        // that stays off even after Program calls Init on it.
        target.size = new Vector3(4, 2, 1);
        target.transform.localPosition = new Vector3(0, 0, 100);
        targetLabel = Create<TargetLabel>(target, "TargetLabel");
        targetLabel.gameObject.SetActive(false);

        //Загружаем сцену: включаем всё, кроме экранов конца миссии
        foreach (Component root in new Component[] { world, world.drone, popup, topPanel, newCardWindow, radar, startWindow, target })
        {
            root.gameObject.SetActive(true);
        }
        newCardWindow.Init();
    }

    //Новый выключенный объект с компонентом; parent - компонент объекта-родителя
    private static T Create<T>(Component parent, string name) where T : Component
    {
        GameObject go = new GameObject(name);
        go.SetActive(parent != null);
        go.transform.SetParent(parent == null ? null : parent.transform);
        // Returns a T that GetComponent already finds on the new object, and adds one only when it
        // finds none, so no object gets a second component of the same type.
        return go.GetComponent<T>() ?? go.AddComponent<T>();
    }

    private static ButtonWithIcon CreateButton(GameObject parent, string name)
    {
        // The button's transform is the parent of the label, value, icon and ad icon, so
        // ButtonWithIcon.SetText can show or hide each of them separately.
        ButtonWithIcon button = Create<ButtonWithIcon>(parent.transform, name);
        button.label = Create<Text>(button, "Label");
        button.value = Create<Text>(button, "Value");
        button.icon = Create<Image>(button, "Icon");
        button.adIcon = Create<RectTransform>(button, "AdIcon").gameObject;
        return button;
    }

    private static GameObject CreateTemplate(Component parent, string name)
    {
        GameObject template = Create<RectTransform>(parent, name).gameObject;
        // Create makes the object active because it has a parent, so the template is switched off
        // here. Program's radar loop relies on this to skip the templates.
        template.SetActive(false);
        return template;
    }
}
