using System.IO;
using System.Linq;
using System.Windows.Forms;
using AlnoZa.AppFxApi;
using AlnoZa.DiscBurnerApi;
using FreeAudioCDBurner;
using Xunit;

public class BurnTests
{
    private static string Probe(string file)
    {
        return Media.Run("ffprobe", "-v error -of flat -show_entries format=duration:format_tags=title,artist,album:stream=codec_name,sample_rate,channels:stream_disposition=attached_pic \"" + file + "\"");
    }

    private static string[] Tracks(Main main, int recorder)
    {
        return Directory.GetFiles(Ui.Get<System.Collections.Generic.List<DiscRecorder>>(main, "recorders")[recorder].Folder).Select(Path.GetFileName).OrderBy(name => name).ToArray();
    }

    [Fact]
    public void BurnConvertsEveryRowToCdAudioWithItsTagsAndWritesTheTracksInListOrder()
    {
        var main = Ui.NewMain();
        Ui.Drop(main, Media.Beta, Media.Alpha, Media.TwoStreams);
        ((ConversionInfo)((ConversionItem)Ui.List(main).Items[2].Tag).Info).SelectedAudioTrackIds[0] = 1;
        string output = main.GetProvider().getString("TempDirectory");

        string[] lines = Ui.Burn(main);

        Assert.Equal(new[] { "Track01.wav", "Track02.wav", "Track03.wav" }, Tracks(main, 0));
        string folder = Ui.Get<System.Collections.Generic.List<DiscRecorder>>(main, "recorders")[0].Folder;
        string alpha = Probe(Path.Combine(folder, "Track02.wav"));
        Assert.Contains("codec_name=\"pcm_s16le\"", alpha);
        Assert.Contains("sample_rate=\"44100\"", alpha);
        Assert.Contains("channels=2", alpha);
        Assert.Contains("title=\"Alpha\"", alpha);
        Assert.Contains("artist=\"Ann\"", alpha);
        Assert.Contains("album=\"First\"", alpha);
        Assert.Contains("attached_pic=1", alpha);
        Assert.Contains("title=\"Beta\"", Probe(Path.Combine(folder, "Track01.wav")));
        Assert.Contains("format.duration=\"2.0", Probe(Path.Combine(folder, "Track03.wav")));
        Assert.Equal(new[] { Media.Beta, Media.Alpha, Media.TwoStreams, "Done", "Writing the disc in Recorder 1", "Done" }, lines);
        Assert.Empty(Directory.GetFiles(output));
        main.Close();
    }

    [Fact]
    public void AFileThatFailsIsMarkedAndNothingIsBurned()
    {
        var main = Ui.NewMain();
        string copy = Path.Combine(Media.NewFolder(), "gone.mp3");
        File.Copy(Media.Beta, copy);
        Ui.Drop(main, Media.Alpha, copy);
        File.Delete(copy);

        string[] lines = Ui.Burn(main);

        Assert.Equal(new[] { Media.Alpha, copy + " (conversion error)", "Finished with errors." }, lines);
        Assert.Empty(Tracks(main, 0));
        main.Close();
    }

    [Fact]
    public void StopEndsTheConversionWithNoPartialFileAndNothingBurned()
    {
        var main = Ui.NewMain();
        Ui.Drop(main, Media.Make("hour.flac", "-f lavfi -i anullsrc=r=8000:cl=mono -t 3600 -c:a flac"));

        string[] lines = Ui.Burn(main, progress => Ui.Get<ProgressBar>(progress, "itemBar").Value > 0);

        Assert.Equal(Path.Combine(Media.Folder, "hour.flac"), lines[0]);
        Assert.Empty(Directory.GetFiles(main.GetProvider().getString("TempDirectory")));
        Assert.Empty(Tracks(main, 0));
        main.Close();
    }

    [Fact]
    public void ADiscThatIsNotBlankIsRefusedUntilItIsEmptiedOrTheUserCancels()
    {
        var main = Ui.NewMain();
        Ui.Drop(main, Media.Beta);
        Ui.Burn(main);
        int asked = 0;
        Form last = null;
        Ui.WhenModal(form =>
        {
            if (form == last || form.GetType().Name != "MessageBoxForm")
                return false;
            last = form;
            form.DialogResult = ++asked == 1 ? DialogResult.OK : DialogResult.Cancel;
            return asked == 2;
        });

        Assert.Null(Ui.Burn(main));
        Assert.Equal(2, asked);
        Assert.Equal(new[] { "Track01.wav" }, Tracks(main, 0));
        Assert.Empty(Directory.GetFiles(main.GetProvider().getString("TempDirectory")));
        main.Close();
    }

    [Fact]
    public void TracksLongerThanTheDiscAreRefused()
    {
        var main = Ui.NewMain();
        Ui.Drop(main, Media.Beta);
        ((ConversionInfo)((ConversionItem)Ui.List(main).Items[0].Tag).Info).Duration = System.TimeSpan.FromMinutes(81);
        var message = Ui.AnswerMessage(DialogResult.OK);

        Assert.Null(Ui.Burn(main));
        Assert.Equal("The tracks are longer than the disc holds (80 minutes).", message());
        Assert.Empty(Tracks(main, 0));
        main.Close();
    }

    [Fact]
    public void TheChosenRecorderBurnsAndIsChosenAgainAfterARestart()
    {
        var main = Ui.NewMain();
        Ui.Get<ComboBox>(main, "recorderCombo").SelectedIndex = 1;
        Ui.Drop(main, Media.Beta);

        Ui.Burn(main);
        main.Close();
        var restarted = Ui.NewMain(true);

        Assert.Empty(Tracks(restarted, 0));
        Assert.Equal(new[] { "Track01.wav" }, Tracks(restarted, 1));
        Assert.Equal(1, Ui.Get<ComboBox>(restarted, "recorderCombo").SelectedIndex);
        restarted.Close();
    }
}
