/*
 * Starts the desktop application: it sets Windows Forms rendering defaults, shows a splash screen,
 * builds the main window and runs its message loop. If the splash fails, the error is ignored and
 * startup continues without it. If building the main window fails, the splash is closed and the
 * method returns without a message loop. For any exception other than CaughtAndHandledException, a
 * modal internal-error dialog is shown first. The remaining methods are one-line wrappers around
 * framework calls.
 */
namespace Launcher
{
    using DVDVideoSoft.AppFxApi;
    using DVDVideoSoft.DialogForms;
    using DVDVideoSoft.Resources;
    using DVDVideoSoft.Utils;
    using System;
    using System.Drawing;
    using System.IO;
    using System.Reflection;
    using System.Runtime.CompilerServices;
    using System.Windows.Forms;

    internal static class AppBootstrap
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void RunApplication()
        {
            // Both rendering defaults are set first because SetCompatibleTextRenderingDefault must
            // run before the first window, here the splash, is created.
            EnableVisualStyles();
            SetCompatibleTextRendering(false);
            InitializeRuntime();
            GetCommandLineArgs();
            // The assembly's simple name is the program key used for the splash, the error
            // dialog's display name and the program page lookup.
            string programName = (string)GetAssemblyNameText(GetAssemblyName(GetExecutingAssembly()));
            FreeAudioCDBurner.Main mainForm = null;
            Splash splashWindow = null;

            try
            {
                // The splash image is read from an embedded resource in the assembly that defines
                // CommonData. Any exception from loading it or showing the splash is swallowed,
                // leaving splashWindow null.
                splashWindow = Splash.ShowSplash(programName, new Bitmap((Stream)GetManifestResourceStream(GetTypeFromHandle(typeof(CommonData).TypeHandle).Assembly, I6axQ94EusC69xLBhV.XXgCCGOEcnEJQ8Qwsp.qMCpLLrEkA(6020))));
            }
            catch
            {
            }

            try
            {
                mainForm = new FreeAudioCDBurner.Main();
                mainForm.SetSplash(splashWindow);
            }
            catch (CaughtAndHandledException)
            {
                // For CaughtAndHandledException no dialog is shown; the splash is closed and
                // mainForm is cleared so the check below ends startup.
                if (splashWindow != null)
                {
                    CloseForm(splashWindow);
                }

                mainForm = null;
            }
            catch (Exception ex)
            {
                if (splashWindow != null)
                {
                    CloseForm(splashWindow);
                }

                // Any other failure is shown in a modal InternalError dialog carrying the
                // exception message, with no owner window.
                ShowRetCodeForm retCodeForm = new ShowRetCodeForm(Programs.GetHumanName(programName), (string)GetExceptionMessage(ex), ShowRetCodeForm.Mode.InternalError)
                {
                    ProgramPageUrlSubstring = Programs.GetProgramPageUrlSubstring(programName)
                };
                SetFormIcon(retCodeForm, FreeAudioCDBurner.Properties.Resources.MainIcon);
                retCodeForm.ShowModal((IWin32Window)null);
            }

            // mainForm is null after either catch, so startup ends here without entering a message
            // loop.
            if (mainForm == null)
            {
                if (splashWindow != null)
                {
                    CloseForm(splashWindow);
                }

                return;
            }

            // Application.Run blocks until the main form closes, so RunApplication returns only
            // when the application is exiting.
            RunForm(mainForm);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void EnableVisualStyles()
        {
            Application.EnableVisualStyles();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetCompatibleTextRendering(bool defaultValue)
        {
            Application.SetCompatibleTextRenderingDefault(defaultValue);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void InitializeRuntime()
        {
            G2bRU2upYTuk98ceXj.awedV707Tig6aMTe6C.FHKSujOzXPgHo();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetCommandLineArgs()
        {
            return System.Environment.GetCommandLineArgs();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetExecutingAssembly() {   return Assembly.GetExecutingAssembly();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetAssemblyName(object assembly) {   return ((Assembly)assembly).GetName();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetAssemblyNameText(object assemblyName) {   return ((AssemblyName)assemblyName).Name;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static Type GetTypeFromHandle( RuntimeTypeHandle handle) {   return System.Type.GetTypeFromHandle(handle);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetManifestResourceStream(object assembly, object resourceName) {   return ((Assembly)assembly).GetManifestResourceStream((string)resourceName);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void CloseForm(object form) {   ((Form)form).Close();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetExceptionMessage(object exception) {   return ((System.Exception)exception).Message;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetFormIcon(object form, object icon) {   ((Form)form).Icon = (System.Drawing.Icon)icon;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void RunForm(object form) {   Application.Run((Form)form);
        }
    }
}
