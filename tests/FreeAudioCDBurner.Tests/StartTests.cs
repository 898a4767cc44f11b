/*
 * Starts the whole application the way its launcher does and inspects the main window from inside
 * the message loop. Before the launch, the saved settings are deleted and DISC_RECORDERS is set to
 * a new empty folder. A WinForms timer polls every 100 ms for a visible Main form and copies the
 * row count, recorder count and command captions into locals. It then closes the window so that
 * StartApplication returns and the asserts can run.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using AlnoZa.Utils;
using FreeAudioCDBurner;
using Xunit;

public class StartTests
{
    [Fact]
    public void StartShowsTheMainWindowWithItsTrackListRecordersAndCommands()
    {
        Environment.SetEnvironmentVariable("DISC_RECORDERS", Media.NewFolder());
        Microsoft.Win32.Registry.CurrentUser.DeleteSubKeyTree(@"Software\AlnoZa\FreeAudioCDBurner", false);
        bool shown = false, splashOpen = true;
        int rows = -1, recorders = -1;
        string[] commands = null;
        Timer timer = new Timer { Interval = 100 };
        timer.Tick += delegate
        {
            Main main = Application.OpenForms.OfType<Main>().FirstOrDefault(form => form.Visible);
            if (main == null)
                return;
            // The timer is disposed on the first tick that finds the window, so the readings are
            // taken only once.
            timer.Dispose();
            shown = true;
            splashOpen = Application.OpenForms.OfType<Splash>().Any();
            rows = Ui.List(main).Items.Count;
            recorders = Ui.Get<ComboBox>(main, "recorderCombo").Items.Count;
            commands = new[] { "addFilesButton", "removeButton", "clearButton", "moveUpButton", "moveDownButton", "playStopButton", "optionsButton" }
                .Select(name => Ui.Command(main, name).Text)
                .Concat(new[] { Ui.Get<Button>(main, "burnButton").Text }).ToArray();
            main.Close();
        };
        timer.Start();

        Launcher.AppLauncher.StartApplication();

        Assert.True(shown);
        Assert.False(splashOpen);
        Assert.Equal(0, rows);
        Assert.Equal(2, recorders);
        Assert.Equal(new[] { "Add files", "Remove", "Clear", "Move up", "Move down", "Play/Stop", "Options", "Burn" }, commands);
    }
}
