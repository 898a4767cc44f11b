using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using AlnoZa.AppFx;
using AlnoZa.AppFxApi;
using AlnoZa.DialogForms;
using AlnoZa.Utils;
using FreeAudioCDBurner;
using Microsoft.Win32;
using Xunit;

public class OptionsTests
{
    private static void Options(Main main, Action<OptionsForm> change, string button)
    {
        Ui.WhenModal(form =>
        {
            OptionsForm options = form as OptionsForm;
            if (options == null)
                return false;
            change(options);
            Ui.Get<Button>(options, button).PerformClick();
            return true;
        });
        Ui.Command(main, "optionsButton").PerformClick();
    }

    private static object Stored(string name)
    {
        using (RegistryKey key = Registry.CurrentUser.OpenSubKey(@"Software\AlnoZa\FreeAudioCDBurner"))
            return key == null ? null : key.GetValue(name);
    }

    private static void Choose(OptionsForm options, string combo, int index)
    {
        Ui.Get<ComboBox>(options, combo).SelectedIndex = index;
    }

    [Fact]
    public void TheOutputFolderIsSavedOnOkOnlyAndUsedByTheNextBurnAndAfterARestart()
    {
        var main = Ui.NewMain();
        string folder = Media.NewFolder();

        Options(main, options => Ui.Get<TextBox>(options, "outputFolderBox").Text = folder, "okButton");
        Options(main, options => Ui.Get<TextBox>(options, "outputFolderBox").Text = "/elsewhere", "cancelButton");
        Ui.Drop(main, Media.Beta);

        Assert.Equal(folder, Stored("TempDirectory"));
        Assert.Equal(folder, Path.GetDirectoryName(((System.Collections.Generic.List<ConversionItem>)Ui.Call(main, "GetTrackItems", false))[0].OutFilePath));
        main.Close();
        var restarted = Ui.NewMain(true);
        Assert.Equal(folder, Ui.Call(restarted, "getOutputFolder"));
        Options(restarted, options => Ui.Get<TextBox>(options, "outputFolderBox").Text = "", "okButton");
        Assert.Equal(FileUtils.GetMyVideoFolderPath(), Ui.Call(restarted, "getOutputFolder"));
        restarted.Close();
    }

    [Fact]
    public void TheChosenThemeColoursTheWindowsAtOnceAndComesBackAfterARestart()
    {
        var main = Ui.NewMain();
        Color dark = ColorTranslator.FromHtml("#2D2D30");

        Options(main, options => Choose(options, "themeCombo", Array.FindIndex(Ui.Get<string[]>(main, "availableThemes"), path => path.EndsWith("Dark.theme"))), "okButton");
        Assert.Equal(dark, main.BackColor);
        Assert.Equal(ColorTranslator.FromHtml("#1E1E1E"), Ui.List(main).BackColor);
        Options(main, options => Choose(options, "themeCombo", Array.FindIndex(Ui.Get<string[]>(main, "availableThemes"), path => path.EndsWith("Default.theme"))), "cancelButton");
        Assert.Equal(dark, main.BackColor);
        Assert.Equal("Dark", Stored("CurrentTheme"));

        main.Close();
        var restarted = Ui.NewMain(true);
        Assert.Equal(dark, restarted.BackColor);
        Assert.Equal(dark, ((Form)Ui.Call(restarted, "GetProgressForm")).BackColor);
        restarted.Close();
    }

    [Fact]
    public void ChoosingGermanSwitchesEveryOpenWindowAtOnceAndIsKeptAfterARestart()
    {
        var main = Ui.NewMain();
        Form progress = (Form)Ui.Call(main, "GetProgressForm");
        string cancel = null;

        Options(main, options => { Choose(options, "languageCombo", 1); cancel = Ui.Get<Button>(options, "cancelButton").Text; }, "okButton");
        Assert.Equal("Abbrechen", cancel);
        Assert.Equal("Brennen", Ui.Get<Button>(main, "burnButton").Text);
        Assert.Equal("Stopp", Ui.Get<Button>(progress, "stopButton").Text);

        main.Close();
        var restarted = Ui.NewMain(true);
        Assert.Equal("Dateien hinzufügen", Ui.Command(restarted, "addFilesButton").Text);
        Options(restarted, options => Choose(options, "languageCombo", 0), "okButton");
        Assert.Equal("Add files", Ui.Command(restarted, "addFilesButton").Text);
        restarted.Close();
    }

    [Fact]
    public void CheckForUpdatesNamesANewerVersionOrSaysThisIsTheNewestOrTellsTheError()
    {
        var main = Ui.NewMain();
        UpdateChecker checker = Ui.Get<UpdateChecker>(main, "updateChecker");
        checker.Url = Path.Combine(Media.NewFolder(), "latest.txt");
        File.WriteAllText(checker.Url, "9.0");
        var message = Ui.AnswerMessage(DialogResult.OK);

        Options(main, options => Ui.Get<Button>(options, "checkUpdatesButton").PerformClick(), "cancelButton");
        Assert.Equal("A newer version, 9.0, is available.", message());

        File.WriteAllText(checker.Url, "1.0.0");
        message = Ui.AnswerMessage(DialogResult.OK);
        checker.checkForUpdate(false, false);
        Assert.Equal("You have the newest version (1.0.0).", message());

        File.WriteAllText(checker.Url, "<html>not found</html>");
        message = Ui.AnswerMessage(DialogResult.OK);
        checker.checkForUpdate(false, false);
        Assert.StartsWith("The check for updates failed: ", message());
        main.Close();
    }
}
