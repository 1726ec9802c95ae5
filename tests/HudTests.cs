/*
 * Exercises the HUD scripts on the fresh scene that SceneTest builds. Popups are built with
 * PopupBuilder and read back through the fields of scene.popup. The top panel and the radar are
 * driven by PlayerLoop.Run, so their timings are counted in stub frames of 1/60 second. Sounds are
 * detected in the console text that Output captures.
 */
using System.Linq;
using Dordevel;
using UnityEngine;
using Xunit;

public class HudTests : SceneTest
{
    [Fact]
    public void PopupShowsButtonsAsBuiltAndPressCallsBackAndPlaysClick()
    {
        bool bought = false;
        Sprite coin = new Sprite();
        PopupBuilder.Create().SetTitle("Shop").SetText("Buy fuel?")
            .SetFirstButton("Buy", () => bought = true, coin, "100").SetAdsIcon(true)
            .SetSecondButton("Cancel").Show();

        Assert.True(Popup.IsVisible());
        Assert.Equal("Shop", scene.popup.title.text);
        Assert.Equal("Buy fuel?", scene.popup.text.text);
        ButtonWithIcon buy = scene.popup.button1;
        // Only the first button was given a value, an icon and the ads flag, so each of those
        // parts must be shown on it.
        Assert.Equal(("Buy", "100", true, coin, true), (buy.label.text, buy.value.text, buy.icon.gameObject.activeSelf, buy.icon.sprite, buy.adIcon.activeSelf));
        ButtonWithIcon cancel = scene.popup.button2;
        // The second button got only a label, so its value text, icon and ads icon must stay
        // hidden.
        Assert.Equal(("Cancel", false, false, false), (cancel.label.text, cancel.value.gameObject.activeSelf, cancel.icon.gameObject.activeSelf, cancel.adIcon.activeSelf));

        // Pressing index 1 must run the callback, play the click sound and hide the popup, all in
        // one call.
        Assert.Contains("sound: click", Output(() => scene.popup.ButtonClick(1)));
        Assert.True(bought);
        Assert.False(Popup.IsVisible());
    }

    [Fact]
    public void PopupCentresOneButtonAndRestoresItForTwo()
    {
        // The same RectTransform is read after each Show, so each later layout must overwrite the
        // earlier one on the same button.
        RectTransform button = scene.popup.button1.GetComponent<RectTransform>();

        PopupBuilder.Create().SetFirstButton("OK").Show();
        Assert.Equal((0.5f, -300f), (button.pivot.x, button.anchoredPosition.x));
        Assert.True(scene.popup.closeButton.activeSelf);

        PopupBuilder.Create().SetFirstButton("Yes").SetSecondButton("No").Show();
        Assert.Equal((1f, -40f), (button.pivot.x, button.anchoredPosition.x));
        // With two buttons the close button is hidden unless SetCloseButton asks for it, as the
        // next build checks.
        Assert.False(scene.popup.closeButton.activeSelf);

        PopupBuilder.Create().SetFirstButton("Yes").SetSecondButton("No").SetCloseButton().Show();
        Assert.True(scene.popup.closeButton.activeSelf);
    }

    [Fact]
    public void PopupRefusesCloseWhereItIsNotAllowed()
    {
        PopupBuilder.Create().SetFirstButton("OK").SetCanBackgroundClose(false).Show();
        // Index 3 is refused while background closing is off, but index 0 still closes the popup.
        scene.popup.ButtonClick(3);
        Assert.True(Popup.IsVisible());
        scene.popup.ButtonClick(0);
        Assert.False(Popup.IsVisible());

        PopupBuilder.Create().SetFirstButton("Yes").SetSecondButton("No").Show();
        // A two-button popup built without SetCloseButton ignores both index 0 and index 3.
        scene.popup.ButtonClick(0);
        scene.popup.ButtonClick(3);
        Assert.True(Popup.IsVisible());
    }

    [Fact]
    public void TopPanelShowsBalanceAndCountsMoneyOverFrames()
    {
        PlayerInfo.Add(PlayerInfo.Param.Money, 12345);
        PlayerInfo.Add(PlayerInfo.Param.PremiumMoney, 3);
        PlayerInfo.Add(PlayerInfo.Param.CurrentFuel, 40);
        PlayerPrefs.SetFloat("HangarFuel", 100);

        TopPanel.Show(1);
        // 12345 is shown as 12.3K with one decimal, and fuel is the current 40 over the 100 stored
        // under HangarFuel.
        Assert.Equal(("12.3K", "3", "40/100"), (scene.topPanel.money.text, scene.topPanel.wings.text, scene.topPanel.fuel.text));

        TopPanel.CountMoney(300);
        // After one frame the count has passed 12345 but has not reached 12645; half a second
        // later 12645 is shown as 12.6K.
        PlayerLoop.Run(1 / 60f);
        Assert.Equal("12.5K", scene.topPanel.money.text);
        PlayerLoop.Run(0.5f);
        Assert.Equal("12.6K", scene.topPanel.money.text);
        Assert.True(scene.topPanel.gameObject.activeSelf);

        // The panel is still active about half a second after Show(1) and inactive after one more
        // second.
        PlayerLoop.Run(1);
        Assert.False(scene.topPanel.gameObject.activeSelf);
    }

    [Fact]
    public void StartWindowReadsLabelsFromStringsFile()
    {
        Assert.Equal("START", SFun.getChildGameObject(scene.startWindow.gameObject, "button_start_text").GetComponent<UnityEngine.UI.Text>().text);
        Assert.Equal("MORE", SFun.getChildGameObject(scene.startWindow.gameObject, "button_more_text").GetComponent<UnityEngine.UI.Text>().text);
        // A key missing from the strings gives back the key itself.
        Assert.Equal("no_such_key", Localizator.s("no_such_key"));
    }

    [Fact]
    public void RadarPutsTargetAheadStraightUpAtHalfRadius()
    {
        scene.radar.AddTarget(scene.target.transform);
        PlayerLoop.Run(0.2f);

        // Single fails if the radar made no icon, or more than one, for the one target.
        Vector2 icon = Icons().Single().anchoredPosition;
        Assert.Equal(0, icon.x, 3);
        Assert.Equal(45, icon.y, 3);
    }

    [Fact]
    public void RadarBeepsOncePerEntryAndHidesDestroyedTarget()
    {
        scene.radar.AddTarget(scene.target.transform, isEnemy: true);
        Assert.Single(Beeps(() => PlayerLoop.Run(0.5f)));

        // Moving the target to z -100 gives no beep and moving it back to z 100 beeps once more,
        // so a beep marks each new entry rather than each frame.
        scene.target.transform.localPosition = new Vector3(0, 0, -100);
        Assert.Empty(Beeps(() => PlayerLoop.Run(0.5f)));
        scene.target.transform.localPosition = new Vector3(0, 0, 100);
        Assert.Single(Beeps(() => PlayerLoop.Run(0.5f)));

        Object.Destroy(scene.target.gameObject);
        PlayerLoop.Run(0.2f);
        // The destroyed target's icon stays a child of the radar but is switched off.
        Assert.False(Icons().Single().gameObject.activeSelf);
    }

    [Fact]
    public void TargetLabelScalesToTargetBounds()
    {
        scene.targetLabel.Init();

        Assert.True(scene.targetLabel.gameObject.activeSelf);
        Vector3 scale = scene.targetLabel.transform.localScale;
        Assert.Equal(3.2078, scale.x, 3);
        // The x scale is exactly twice the y scale.
        Assert.Equal(1.6039, scale.y, 3);
    }

    private RectTransform[] Icons()
    {
        // Icons are the radar's children whose names end in (Clone), that is, copies made by
        // Instantiate, which appends that suffix.
        return scene.radar.transform.Cast<Transform>().Where(t => t.name.EndsWith("(Clone)")).Cast<RectTransform>().ToArray();
    }

    private static string[] Beeps(System.Action action)
    {
        // Splits the captured text into lines and keeps those naming target_radar, so each such
        // line counts as one beep.
        return Output(action).Split('\n').Where(line => line.Contains("target_radar")).ToArray();
    }
}
