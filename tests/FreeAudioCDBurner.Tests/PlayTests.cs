/*
 * Checks the play/stop toolbar command against the ffplay process it runs. Each test opens a fresh
 * main window, drops generated media, selects rows and clicks the command, then compares the
 * button image with the shared Play and Stop images.
 */
using System.Diagnostics;
using System.Drawing;
using AlnoZa.Resources;
using AlnoZa.Utils;
using Xunit;

public class PlayTests
{
    [Fact]
    public void PlayShowsStopUntilTheFileEndsThenTheSelectionMovesUp()
    {
        var main = Ui.NewMain();
        Ui.Drop(main, Media.Beta, Media.Wave);
        Ui.Select(main, 1);
        var play = Ui.Command(main, "playStopButton");

        play.PerformClick();
        Assert.Same(CommonData.Stop, play.Image);
        Assert.Equal(Media.Wave, Ui.Get<AudioPlayer>(main, "audioPlayer").FileName);
        Assert.NotEmpty(Process.GetProcessesByName("ffplay"));
        // Media.Wave lasts one second, and WaitFor does not fail on timeout, so the asserts after
        // it do the checking.
        Ui.WaitFor(() => play.Image == CommonData.Play, 15);

        Assert.Same(CommonData.Play, play.Image);
        Assert.False(Ui.Get<AudioPlayer>(main, "audioPlayer").IsOpen);
        Assert.True(Ui.List(main).Items[0].Selected);
        Assert.False(Ui.List(main).Items[1].Selected);
        main.Close();
    }

    [Fact]
    public void StopAndRemovingTheRowThatPlaysEndThePlayer()
    {
        var main = Ui.NewMain();
        Ui.Drop(main, Media.Alpha, Media.Beta);
        Ui.Select(main, 0);
        var play = Ui.Command(main, "playStopButton");

        play.PerformClick();
        play.PerformClick();
        Assert.Same(CommonData.Play, play.Image);
        Assert.Empty(Process.GetProcessesByName("ffplay"));

        // Playback of row 0 starts again so that removing it, together with the other row, must
        // end the player.
        play.PerformClick();
        Ui.Select(main, 0, 1);
        Ui.Command(main, "removeButton").PerformClick();
        Assert.Empty(Ui.List(main).Items);
        Assert.Empty(Process.GetProcessesByName("ffplay"));
        Assert.Same(CommonData.Play, play.Image);
        main.Close();
    }
}
