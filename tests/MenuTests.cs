using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Video;
using Xunit;

public class MenuTests
{
    [Fact]
    public void TrophyImageIsBlackUnlessItsTrophyIsBought()
    {
        PlayerPrefs.DeleteAll();
        PlayerPrefs.SetInt(TrophyController.GetAllTrophiesInGame("SkySwimmer")[2].id, 1);
        Scenes.Trophies("SkySwimmer");
        Scenes.Run(0.1f);
        Assert.Equal(new[] { 2 }, Object.FindObjectsOfType<TrophyImage>().Where(trophy => !trophy.GetComponent<Image>().color.Equals(Color.black)).Select(trophy => trophy.trophyIndex));
    }

    [Fact]
    public void TrophyScrollStartsOnTheFirstPageAndSnapsToTheNearestAfterADrag()
    {
        ScrollRect scroll = Scenes.Trophies("SkySwimmer").GetComponent<ScrollRect>();
        scroll.horizontalNormalizedPosition = 0.4f;
        Scenes.Run(2);
        Assert.Equal(0, scroll.horizontalNormalizedPosition);
        Scenes.Drag(scroll, 0.6f);
        Assert.Equal(0.5f, scroll.horizontalNormalizedPosition);
    }

    [Fact]
    public void VideoViewsPlayOnScreenPauseOffItAndKeepToTheClipBudget()
    {
        SystemInfo.systemMemorySize = 4096;
        VideoPlayer[] players = Scenes.Video(16).Select(view => view.GetComponent<VideoPlayer>()).ToArray();
        Scenes.Run(0.1f);
        Assert.Equal(Enumerable.Range(0, 9), Enumerable.Range(0, 16).Where(i => players[i].clip != null));
        Assert.Equal(Enumerable.Range(0, 4), Enumerable.Range(0, 16).Where(i => players[i].isPlaying));
        players[0].transform.position = new Vector3(3000, 540);
        Scenes.Run(0.1f);
        Assert.False(players[0].isPlaying);
        Assert.NotNull(players[0].clip);
        players[12].transform.position = new Vector3(0, 540);
        Scenes.Run(0.1f);
        Assert.True(players[12].isPlaying);
        Assert.Null(players[0].clip);
        players[0].transform.position = new Vector3(100, 540);
        Scenes.Run(0.1f);
        Assert.True(players[0].isPlaying);

        players[1].clip = new VideoClip();
        Scenes.Run(0.1f);
        players[1].clip = players[2].clip;
        Scenes.Run(0.1f);
        Assert.False(players[1].isPlaying);

        Texture texture = players[0].GetComponent<RawImage>().texture;
        SystemInfo.systemMemorySize = 500;
        players = Scenes.Video(8).Select(view => view.GetComponent<VideoPlayer>()).ToArray();
        Scenes.Run(0.1f);
        Assert.True(texture == null);
        Assert.Equal("Video 0 SD", players[0].clip.name);
        Assert.Equal(4, players.Count(player => player.clip != null));
        players[4].transform.position = new Vector3(100, 540);
        players[0].transform.position = new Vector3(-3000, 540);
        Scenes.Run(0.1f);
        Assert.Null(players[0].clip);
    }
}
