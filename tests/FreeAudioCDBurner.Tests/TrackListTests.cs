/*
 * Tests the main window's track list: adding files by drop, moving, removing and clearing rows,
 * and choosing an audio stream from the context menu. Column 0 holds the track number, column 1
 * the title or file name, and column 2 the duration. Each row's Tag holds a ConversionItem whose
 * Info is the ConversionInfo with the file's tags and chosen streams.
 */
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using AlnoZa.AppFxApi;
using Xunit;

public class TrackListTests
{
    [Fact]
    public void AddedFilesShowNumberedRowsAndAFileWithNoAudioIsNamedInOneWarning()
    {
        var main = Ui.NewMain();
        // This is set up before the drop because the warning is modal and shows while Drop is
        // still running; message() returns the captured text.
        var message = Ui.AnswerMessage(DialogResult.OK);

        Ui.Drop(main, Media.Alpha, Media.Beta, Media.Text, Media.TwoStreams, Media.Wave);

        // Five files go in but only four rows come out, because notes.txt has no audio; the rows
        // keep the drop order.
        Assert.Equal(new[] { "1", "2", "3", "4" }, Ui.Column(main, 0));
        // Alpha and Beta carry title tags, while two.mka and gamma.wav have none and show their
        // file names instead.
        Assert.Equal(new[] { "Alpha", "Beta", "two.mka", "gamma.wav" }, Ui.Column(main, 1));
        Assert.Equal(new[] { "0:02", "0:01", "0:02", "0:01" }, Ui.Column(main, 2));
        Assert.Equal(Media.Alpha, Ui.List(main).Items[0].Name);
        Assert.Contains(Media.Text, message());
        Assert.DoesNotContain(Media.Beta, message());
        ConversionInfo info = (ConversionInfo)((ConversionItem)Ui.List(main).Items[0].Tag).Info;
        Assert.Equal(new[] { "Ann", "First" }, new[] { info.Artist, info.Album });
        main.Close();
    }

    [Fact]
    public void MoveUpAndDownReorderAndRenumberAndMoveUpOnTheTopRowKeepsTheListRepainting()
    {
        var main = Ui.NewMain();
        Ui.Drop(main, Media.Alpha, Media.Beta, Media.Wave);

        Ui.Select(main, 0);
        Ui.Command(main, "moveUpButton").PerformClick();
        // Move up on row 0 has nothing to move, but the list's updating flag must still be cleared
        // afterwards.
        Assert.False(Ui.Get<bool>(Ui.List(main), "updating"));
        Assert.Equal(new[] { "Alpha", "Beta", "gamma.wav" }, Ui.Column(main, 1));

        Ui.Select(main, 2);
        Ui.Command(main, "moveUpButton").PerformClick();
        Assert.Equal(new[] { "Alpha", "gamma.wav", "Beta" }, Ui.Column(main, 1));
        Assert.True(Ui.List(main).Items[1].Selected);

        // Rows 0 and 1 move down together as a block, so Beta, which was below them, ends up
        // first.
        Ui.Select(main, 0, 1);
        Ui.Command(main, "moveDownButton").PerformClick();
        Assert.Equal(new[] { "Beta", "Alpha", "gamma.wav" }, Ui.Column(main, 1));
        Assert.Equal(new[] { "1", "2", "3" }, Ui.Column(main, 0));

        Ui.Select(main, 2);
        Ui.Command(main, "moveDownButton").PerformClick();
        Assert.Equal(new[] { "Beta", "Alpha", "gamma.wav" }, Ui.Column(main, 1));
        main.Close();
    }

    [Fact]
    public void RemoveDropsTheSelectedRowsAndClearEmptiesTheList()
    {
        var main = Ui.NewMain();
        Ui.Drop(main, Media.Alpha, Media.Beta, Media.Wave, Media.TwoStreams);

        // After Beta and gamma.wav are removed, the selection stays at index 1, which now holds
        // two.mka.
        Ui.Select(main, 1, 2);
        Ui.Command(main, "removeButton").PerformClick();
        Assert.Equal(new[] { "Alpha", "two.mka" }, Ui.Column(main, 1));
        Assert.Equal(new[] { "1", "2" }, Ui.Column(main, 0));
        Assert.True(Ui.List(main).Items[1].Selected);

        Ui.Command(main, "clearButton").PerformClick();
        Assert.Empty(Ui.List(main).Items);
        main.Close();
    }

    [Fact]
    public void TheAudioTrackChosenInTheContextMenuIsKeptAndShownChecked()
    {
        var main = Ui.NewMain();
        Ui.Drop(main, Media.TwoStreams);
        Ui.Select(main, 0);
        ContextMenuStrip menu = Ui.List(main).ContextMenuStrip;
        ToolStripMenuItem tracks = Ui.Get<ToolStripMenuItem>(main, "audioTracksMenuItem");

        // The menu is never shown on screen, so its opening handler is called directly to fill the
        // stream items.
        Ui.Call(menu, "OnOpening", new CancelEventArgs());
        Assert.Equal(new[] { "1: flac", "2: flac" }, tracks.DropDownItems.Cast<ToolStripItem>().Select(item => item.Text));
        tracks.DropDownItems[1].PerformClick();
        Ui.Call(menu, "OnOpening", new CancelEventArgs());

        // Stream ids count from 0 while the captions count from 1, so clicking the second item
        // stores id 1.
        Assert.Equal(new[] { 1 }, ((ConversionInfo)((ConversionItem)Ui.List(main).Items[0].Tag).Info).SelectedAudioTrackIds);
        Assert.True(((ToolStripMenuItem)tracks.DropDownItems[1]).Checked);
        Assert.False(((ToolStripMenuItem)tracks.DropDownItems[0]).Checked);
        main.Close();
    }
}
