/*
 * Test helpers that run the real main window in-process and reach its private fields, methods and
 * controls through reflection. Ui opens each window with fresh settings, feeds it files through
 * the list's drop handler, and answers modal dialogs with polling WinForms timers. Those timers
 * fire only while messages are pumped, as a modal dialog does. Media builds the sample files with
 * ffmpeg once per test run, in a new temp folder. Tests are not run in parallel because they share
 * the registry key, environment variables and open forms.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using AlnoZa.DialogForms;
using FreeAudioCDBurner;
using Microsoft.Win32;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

// Drives the main window as a user would: its commands, its dialogs and the files it is given.
static class Ui
{
    /// <summary>
    /// This is set after the first window so that Startup initialization runs once per test
    /// process.
    /// </summary>
    private static bool started;
    /// <summary>
    /// Every WhenModal timer is kept here so that a new window can dispose handlers left over from
    /// an earlier test.
    /// </summary>
    private static readonly List<Timer> timers = new List<Timer>();

    public static Main NewMain(bool keepSettings = false)
    {
        if (!started)
            Startup.StartupHelper.Initialize();
        started = true;
        timers.ForEach(timer => timer.Dispose());
        // Earlier windows are closed so that lookups in Application.OpenForms find only the new
        // one.
        foreach (Main open in Application.OpenForms.OfType<Main>().ToList())
            open.Close();
        if (!keepSettings)
        {
            Registry.CurrentUser.DeleteSubKeyTree(@"Software\AlnoZa\FreeAudioCDBurner", false);
            Environment.SetEnvironmentVariable("DISC_RECORDERS", Media.NewFolder());
        }
        // The dummy SDL driver lets ffplay run without a sound device.
        Environment.SetEnvironmentVariable("SDL_AUDIODRIVER", "dummy");
        Main main = new Main();
        main.SetSplash(null);
        main.Show();
        // This lets the window handle its pending show messages before the test drives it.
        Application.DoEvents();
        if (!keepSettings)
            main.GetProvider().set("TempDirectory", Media.NewFolder());
        return main;
    }

    // A field, or else a named control.
    public static T Get<T>(object target, string name)
    {
        // The loop walks the base types because GetField does not return private fields declared
        // on a base class. With no such field, the method searches all nested child controls by
        // Name.
        for (Type type = target.GetType(); type != null; type = type.BaseType)
        {
            FieldInfo field = type.GetField(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (field != null)
                return (T)field.GetValue(target);
        }
        Control[] found = ((Control)target).Controls.Find(name, true);
        if (found.Length == 0)
            throw new MissingFieldException(name);
        return (T)(object)found[0];
    }

    public static object Call(object target, string name, params object[] args)
    {
        // DeclaredOnly together with the walk finds protected overrides such as OnDragDrop.
        // Matching uses only the name and argument count, so the first overload with that count
        // wins.
        for (Type type = target.GetType(); type != null; type = type.BaseType)
        {
            MethodInfo method = type.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                .FirstOrDefault(m => m.Name == name && m.GetParameters().Length == args.Length);
            if (method != null)
                return method.Invoke(target, args);
        }
        throw new MissingMethodException(name);
    }

    public static ListView List(Main main)
    {
        return Get<ListView>(main, "skinListView");
    }

    public static ToolStripItem Command(Main main, string name)
    {
        return Get<ToolStrip>(main, "toolStrip").Items[name];
    }

    public static string[] Column(Main main, int column)
    {
        return List(main).Items.Cast<ListViewItem>().Select(row => row.SubItems[column].Text).ToArray();
    }

    public static void Select(Main main, params int[] rows)
    {
        foreach (ListViewItem row in List(main).Items)
            row.Selected = rows.Contains(row.Index);
    }

    // Files dropped on the track list from a file manager.
    public static void Drop(Main main, params string[] files)
    {
        DataObject data = new DataObject(DataFormats.FileDrop, files);
        // This calls the protected OnDragDrop directly, at point 0,0 with no key state, instead of
        // simulating a mouse drag.
        Call(List(main), "OnDragDrop", new DragEventArgs(data, 0, 0, 0, DragDropEffects.Copy, DragDropEffects.Copy));
    }

    // Handles the next modal window for which handle returns true, while the caller's own call
    // shows it.
    public static Timer WhenModal(Func<Form, bool> handle)
    {
        Timer timer = new Timer { Interval = 50 };
        timers.Add(timer);
        timer.Tick += delegate
        {
            // The timer is stopped inside the handler so that a nested modal loop cannot run the
            // tick again before it returns; it restarts when no form matched.
            timer.Stop();
            foreach (Form form in Application.OpenForms.Cast<Form>().ToList())
                if (form.Visible && form.Modal && handle(form))
                {
                    timer.Dispose();
                    return;
                }
            timer.Start();
        };
        timer.Start();
        return timer;
    }

    // Presses Burn and waits for the progress window to complete, or stops it when stop says so;
    // returns the window's lines, or null when it did not show.
    public static string[] Burn(Main main, Func<FormProgress, bool> stop = null)
    {
        string[] lines = null;
        Timer timer = WhenModal(form =>
        {
            FormProgress progress = form as FormProgress;
            if (progress == null)
                return false;
            lines = Get<ListView>(progress, "processList").Items.Cast<ListViewItem>().Select(item => item.Text).ToArray();
            // The window is left waiting until it reports Completed or stop asks to end it, and
            // lines is refreshed on every check.
            if (progress.DisplayMode != ProgressDisplayMode.Completed && (stop == null || !stop(progress)))
                return false;
            // stopButton is pressed both to stop a running burn and to leave a completed one.
            Get<Button>(progress, "stopButton").PerformClick();
            return true;
        });
        Get<Button>(main, "burnButton").PerformClick();
        // PerformClick returns once the modal window has closed; the timer is disposed in case the
        // window never appeared.
        timer.Dispose();
        return lines;
    }

    // Answers the next message box, and returns its text.
    public static Func<string> AnswerMessage(DialogResult answer)
    {
        string text = null;
        WhenModal(form =>
        {
            // Message boxes are recognized by their private msgbox_text field, and other modal
            // forms are passed over.
            FieldInfo field = form.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic);
            if (field == null)
                return false;
            text = (string)field.GetValue(form);
            form.DialogResult = answer;
            return true;
        });
        return () => text;
    }

    public static void WaitFor(Func<bool> condition, int seconds = 20)
    {
        Stopwatch watch = Stopwatch.StartNew();
        // The wait returns silently on timeout, leaving callers to assert the outcome; DoEvents
        // lets timers and other UI-thread work run meanwhile.
        while (!condition() && watch.Elapsed.TotalSeconds < seconds)
        {
            Application.DoEvents();
            System.Threading.Thread.Sleep(20);
        }
    }
}

// Media files made with ffmpeg for the tests.
static class Media
{
    /// <summary>
    /// Folder is assigned before the Make fields below because static fields initialize in textual
    /// order.
    /// </summary>
    public static readonly string Folder = NewFolder();
    public static readonly string Alpha = Make("alpha.mp3", "-f lavfi -i sine=f=440:d=2 -f lavfi -i color=c=red:s=32x32:d=1 -map 0:a -map 1:v -frames:v 1 -c:a libmp3lame -c:v mjpeg -id3v2_version 3 -disposition:v attached_pic -metadata title=Alpha -metadata artist=Ann -metadata album=First");
    public static readonly string Beta = Make("beta.mp3", "-f lavfi -i sine=f=660:d=1 -metadata title=Beta");
    /// <summary>
    /// This file holds two flac streams, of one and two seconds, in one Matroska file.
    /// </summary>
    public static readonly string TwoStreams = Make("two.mka", "-f lavfi -i sine=f=440:d=1 -f lavfi -i sine=f=880:d=2 -map 0 -map 1 -c:a flac");
    public static readonly string Wave = Make("gamma.wav", "-f lavfi -i sine=f=550:d=1");
    public static readonly string Text = WriteText("notes.txt");

    public static string NewFolder()
    {
        string folder = Path.Combine(Path.GetTempPath(), "facb-tests", Path.GetRandomFileName());
        Directory.CreateDirectory(folder);
        return folder;
    }

    public static string Make(string name, string arguments)
    {
        string path = Path.Combine(Folder, name);
        // -y overwrites any existing file and -v error limits the log to errors; the output path
        // is quoted in case the temp path contains spaces.
        Run("ffmpeg", "-y -v error " + arguments + " \"" + path + "\"");
        return path;
    }

    public static string Run(string tool, string arguments)
    {
        using (Process process = Process.Start(new ProcessStartInfo(tool, arguments) { UseShellExecute = false, RedirectStandardOutput = true }))
        {
            // The output is read to the end before waiting, so a full pipe cannot block the child
            // process.
            string output = process.StandardOutput.ReadToEnd();
            process.WaitForExit();
            return output;
        }
    }

    private static string WriteText(string name)
    {
        string path = Path.Combine(Folder, name);
        File.WriteAllText(path, "not audio");
        return path;
    }
}
