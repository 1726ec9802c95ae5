/*
 * Builds and shows a popup with localized text and a single button labelled from the ok key.
 */
using Dordevel;

public static class VideoAdNotReady
{
    //Попап "видео ещё не загрузилось"
    public static void Show()
    {
        PopupBuilder.Create()
            .SetText(Localizator.s("video_not_ready"))
            .SetFirstButton(Localizator.s("ok"))
            .Show();
    }
}
