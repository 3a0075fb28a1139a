/*
 * Builds the menu test scenes. Trophies sets up a landscape canvas whose scroll content holds one
 * full-screen page per trophy, each with a TrophyImage bound to the game name and its index; Drag
 * then moves that scroll the way a user would. Video lays out a row of views, and each view gets a
 * video player, a raw image and a VideoScript given a full-size and a low-resolution clip.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Video;

public static partial class Scenes
{
    // A trophy screen: one page a trophy of the game.
    public static TrophyScroll Trophies(string game)
    {
        Load("trophies");
        Screen.orientation = ScreenOrientation.LandscapeLeft;
        GameObject canvas = Ui("Canvas", 960, 540, 1920, 1080);
        canvas.AddComponent<Canvas>();
        canvas.AddComponent<CanvasScaler>().referenceResolution = new Vector2(1920, 1080);
        GameObject scroll = Ui("Trophy scroll", 960, 540, 1920, 1080, canvas.transform);
        scroll.AddComponent<ScrollRect>();
        // Content is as wide as all pages side by side, so horizontal normalized positions 0 to 1
        // run from the first page to the last.
        GameObject content = Ui("Content", 960, 540, 1920 * TrophyController.TROPHIES_PER_GAME, 1080, scroll.transform);
        content.AddComponent<HorizontalLayoutGroup>();
        TrophyScroll trophyScroll = scroll.AddComponent<TrophyScroll>();
        trophyScroll.startingContent = Enumerable.Range(0, TrophyController.TROPHIES_PER_GAME).Select(index =>
        {
            // Page i is centred at 960 + 1920·i: page 0 at 960, page 1 at 2880.
            GameObject page = Ui("Page " + index, 960 + 1920 * index, 540, 1920, 1080, content.transform);
            GameObject image = Ui("Trophy " + index, 960 + 1920 * index, 540, 400, 400, page.transform);
            image.AddComponent<Image>();
            TrophyImage trophy = image.AddComponent<TrophyImage>();
            trophy.game = game;
            trophy.trophyIndex = index;
            return page;
        }).ToArray();
        return trophyScroll;
    }

    // A drag of the scroll to a position, as the event system hands it on, and two seconds to come to rest.
    public static void Drag(ScrollRect scroll, float position)
    {
        TrophyScroll trophyScroll = scroll.GetComponent<TrophyScroll>();
        // Begin, then position, then end, so TrophyScroll sees a whole drag; no event data is
        // passed because none comes from pointer input.
        trophyScroll.OnBeginDrag(null);
        scroll.horizontalNormalizedPosition = position;
        trophyScroll.OnEndDrag(null);
        Run(2);
    }

    // A row of video views, 700 pixels apart from the left of the screen.
    public static VideoScript[] Video(int views)
    {
        Load("video");
        Screen.orientation = ScreenOrientation.LandscapeLeft;
        return Enumerable.Range(0, views).Select(index =>
        {
            // View i sits at x 700·i, so with 16 views the last is at 10500, far to the right of a
            // 1920-wide screen.
            GameObject view = Ui(index.ToString(), index * 700, 540, 640, 360);
            view.AddComponent<VideoPlayer>();
            view.AddComponent<RawImage>();
            VideoScript video = view.AddComponent<VideoScript>();
            video.SetClip(new VideoClip { name = "Video " + index, width = 640, height = 360, length = 10 },
                new VideoClip { name = "Video " + index + " SD", width = 320, height = 180, length = 10 });
            return video;
        }).ToArray();
    }
}
