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
            EnableVisualStyles();
            SetCompatibleTextRendering(false);
            InitializeRuntime();
            GetCommandLineArgs();
            string programName = (string)GetAssemblyNameText(GetAssemblyName(GetExecutingAssembly()));
            FreeAudioCDBurner.Main mainForm = null;
            Splash splashWindow = null;

            try
            {
                splashWindow = Splash.ShowSplash(programName, new Bitmap((Stream)GetManifestResourceStream2(GetTypeFromHandle(typeof(CommonData).TypeHandle).Assembly, I6axQ94EusC69xLBhV.XXgCCGOEcnEJQ8Qwsp.qMCpLLrEkA(6020))));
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

                ShowRetCodeForm retCodeForm = new ShowRetCodeForm(Programs.GetHumanName(programName), (string)GetExceptionMessage(ex), ShowRetCodeForm.Mode.InternalError)
                {
                    ProgramPageUrlSubstring = Programs.GetProgramPageUrlSubstring(programName)
                };
                SetFormIcon(retCodeForm, FreeAudioCDBurner.Properties.Resources.MainIcon);
                retCodeForm.ShowModal((IWin32Window)null);
            }

            if (mainForm == null)
            {
                if (splashWindow != null)
                {
                    CloseForm(splashWindow);
                }

                return;
            }

            RunForm(mainForm);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void EnableVisualStyles()
        {
            Application.EnableVisualStyles();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetCompatibleTextRendering(bool conn)
        {
            Application.SetCompatibleTextRenderingDefault(conn);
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
        internal static object GetAssemblyName(object inputizer) {   return ((Assembly)inputizer).GetName();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetAssemblyNameText(object inputizer) {   return ((AssemblyName)inputizer).Name;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static Type GetTypeFromHandle( RuntimeTypeHandle inputizer) {   return System.Type.GetTypeFromHandle(inputizer);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetManifestResourceStream2(object inputizer, object inputoer) {   return ((Assembly)inputizer).GetManifestResourceStream((string)inputoer);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void CloseForm(object inputizer) {   ((Form)inputizer).Close();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetExceptionMessage(object inputizer) {   return ((System.Exception)inputizer).Message;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetFormIcon(object inputizer, object inputoer) {   ((Form)inputizer).Icon = (System.Drawing.Icon)inputoer;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void RunForm(object inputizer) {   Application.Run((Form)inputizer);
        }
    }
}
