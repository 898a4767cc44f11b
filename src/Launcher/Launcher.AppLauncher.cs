/*
 * Starts the desktop application. It sets Windows Forms rendering defaults and startup services,
 * shows an optional splash image from an embedded resource, builds the main form and hands it to
 * the message loop. A failure while building the main form is shown in an error dialog instead of
 * escaping. Every framework call goes through a small non-inlined wrapper, so StartApplication
 * reads as a sequence of helper calls whose order matters.
 */
using System;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using System.Drawing;
using System.Runtime.CompilerServices;

namespace Launcher
{
    static class AppLauncher
    {
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        internal static void StartApplication ()
        {
            string programName;
            FreeAudioCDBurner.Main mainForm;
            AlnoZa.Utils.Splash splash;

            // Both rendering settings must come before any window is created, because Windows
            // Forms rejects a change to the text-rendering default once a window exists; they
            // therefore precede the splash and the main form.
            EnableVisualStyles();
            SetCompatibleTextRendering(false);
            InitializeStartupServices();
            GetCommandLineArgs();
            programName = GetAssemblyNameText(GetAssemblyName(GetExecutingAssembly()));
            mainForm = null;
            splash = null;

            // Any failure in this block is swallowed and splash stays null, including a missing
            // resource, so the program starts without a splash rather than aborting.
            try
            {
                // The resource name is empty text, then the executable's file name without
                // extension, then SplashScreen.jpg, looked up in the assembly that defines
                // CommonData; for an executable at C:\Apps\Burner.exe the name becomes
                // BurnerSplashScreen.jpg.
                splash = AlnoZa.Utils.Splash.ShowSplash (programName, new Bitmap(GetManifestResourceStream(GetTypeFromHandle(typeof (AlnoZa.Resources.CommonData).TypeHandle).Assembly, ConcatStrings(string.Empty, GetFileNameWithoutExtension(GetExecutablePath()), "SplashScreen.jpg"))));
            }
            catch
            {
            }

            try
            {
                mainForm = new FreeAudioCDBurner.Main();
                mainForm.SetSplash(splash);
            }
            catch (Exception exception)
            {
                // The splash is closed before the report opens so it does not stay on screen over
                // the error dialog.
                if (splash != null)
                    CloseForm(splash);

                // The report gets the program's display name and only the exception's message
                // text, not its type or stack trace.
                AlnoZa.DialogForms.ErrorReportForm errorForm = new AlnoZa.DialogForms.ErrorReportForm(AlnoZa.Utils.Programs.GetHumanName(programName), GetExceptionMessage(exception));
                errorForm.ProgramPageUrlSubstring = AlnoZa.Utils.Programs.GetProgramPageUrlSubstring(programName);
                SetFormIcon(errorForm, FreeAudioCDBurner.Properties.Resources.MainIcon);
                errorForm.ShowModal(null);
            }

            // mainForm is non-null only when both construction and SetSplash succeeded; if
            // SetSplash throws, mainForm is already assigned but the error report has been shown
            // and the run still goes ahead.
            if (mainForm != null)
            {
                // Application.Run blocks until the main form closes, so returning here skips the
                // splash cleanup below; the splash was passed to the main form through SetSplash.
                RunApplication(mainForm);
                return;
            }

            if (splash != null)
                CloseForm(splash);
        }
        
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        internal static void EnableVisualStyles ()
        {
            Application.EnableVisualStyles();
        }
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        internal static void SetCompatibleTextRendering (bool defaultValue)
        {
            Application.SetCompatibleTextRenderingDefault (defaultValue);
        }

        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        internal static void InitializeStartupServices ()
        {
            Startup.StartupHelper.Initialize();
        }

        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        internal static string[] GetCommandLineArgs ()
        {
            return Environment.GetCommandLineArgs ();
        }

        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        internal static Assembly GetExecutingAssembly ()
        {
            return Assembly.GetExecutingAssembly ();
        }

        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        internal static AssemblyName GetAssemblyName (Assembly assembly)
        {
            return assembly.GetName();
        }

        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        internal static string GetAssemblyNameText (AssemblyName assemblyName)
        {
            return assemblyName.Name;
        }

        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        internal static Type GetTypeFromHandle (RuntimeTypeHandle handle)
        {
            return Type.GetTypeFromHandle(handle);
        }

        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        internal static string GetExecutablePath ()
        {
            return Application.ExecutablePath;
        }

        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        internal static string GetFileNameWithoutExtension (string path)
        {
            return Path.GetFileNameWithoutExtension(path);
        }

        /// <summary>
        /// Used to build the splash resource name; with an empty first part the result is just the
        /// other two strings joined.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        internal static string ConcatStrings (string first, string second, string third)
        {
            return string.Concat(first, second, third);
        }

        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        internal static Stream GetManifestResourceStream (Assembly assembly, string resourceName)
        {
            // Returns null when no embedded resource has this exact name, and the Bitmap built
            // from that null stream then throws inside the splash try block.
            return assembly.GetManifestResourceStream(resourceName);
        }

        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        internal static void CloseForm (Form form)
        {
            form.Close();
        }

        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        internal static string GetExceptionMessage (Exception exception)
        {
            return exception.Message;
        }

        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        internal static void SetFormIcon (Form form, Icon icon)
        {
            form.Icon = icon;
        }

        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        internal static void RunApplication (Form mainForm)
        {
            // Runs the message loop on the calling thread and returns only after the given form
            // has closed.
            Application.Run(mainForm);
        }
    }
}
