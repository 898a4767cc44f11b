using System;
using System.Collections.Generic;
using System.Configuration;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Net;
using System.Threading;
using System.Windows.Forms;
using AlnoZa.AppFxApi;
using AlnoZa.Resources;
using AlnoZa.Utils;
using NLog;

namespace AlnoZa.AppFx
{
    public enum UIProgressState
    {
        NoProgress,
        Normal
    }

    // The application frame: settings, theme, language, title and update check of a main window.
    public class DvsMain : Form
    {
        public static Logger Log;

        protected bool m_bActivated;
        protected string versionStr;
        protected string appRegKey;
        protected string[] availableThemes;
        protected ThemeLoader themeLoader = new ThemeLoader();
        protected LocalizationManager locMgr = new LocalizationManager();
        protected UpdateChecker updateChecker;
        protected UIProgressState progressState;

        private readonly PropsProvider provider;
        private Splash splash;

        public DvsMain()
        {
            string programName = GetType().Assembly.GetName().Name;
            versionStr = GetType().Assembly.GetName().Version.ToString(3);
            appRegKey = Programs.BRARENIA_REG_ROOT + programName;
            provider = PropsProvider.Load(appRegKey);
            availableThemes = Directory.GetFiles(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "themes"), "*.theme");
            updateChecker = new UpdateChecker(this, versionStr);
        }

        public void SetSplash(Splash splash)
        {
            this.splash = splash;
        }

        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            if (splash != null)
                splash.Close();
            splash = null;
        }

        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            provider.saveTo(new RegistryPropsWriter(appRegKey));
            base.OnFormClosed(e);
        }

        public PropsProvider GetProvider()
        {
            return provider;
        }

        public ThemeLoader GetTheme()
        {
            return themeLoader;
        }

        public void SetTheme(bool bRefresh)
        {
            themeLoader.Apply(this);
            if (bRefresh)
                Refresh();
        }

        public void SwitchDlgTheme(Form dialog, ThemeLoader theme)
        {
            theme.Apply(dialog);
        }

        // Runs the handler each time the form is shown, once it is on the screen.
        public void sync(Form form, EventHandler handler)
        {
            form.VisibleChanged += delegate
            {
                if (form.Visible)
                    form.BeginInvoke(handler, form, EventArgs.Empty);
            };
        }

        // Shows the percentage done in the caption.
        public void displayProgress(float value, int current, int total)
        {
            progressState = UIProgressState.Normal;
            Text = string.Format("{0}% - {1}", (int)value, getAppTitleWithVersion());
        }

        public void changeProgressState(UIProgressState state)
        {
            progressState = state;
        }

        public void OnUpdateTitle(string title)
        {
            Text = title;
        }

        public string getAppTitleWithVersion()
        {
            return Programs.GetHumanName(GetType().Assembly.GetName().Name) + " " + versionStr;
        }

        protected virtual string getOutputFolder()
        {
            return FileUtils.GetMyVideoFolderPath();
        }
    }

    // A theme file: one "name=colour" line per colour (BackColor, ForeColor, ListBackColor, ListForeColor).
    public class ThemeLoader
    {
        private readonly Dictionary<string, Color> colors = new Dictionary<string, Color>();

        public string Name { get; private set; }

        public void Load(string path)
        {
            colors.Clear();
            foreach (string line in File.ReadAllLines(path))
            {
                string[] parts = line.Split(new[] { '=' }, 2);
                if (parts.Length == 2)
                    colors[parts[0].Trim()] = ColorTranslator.FromHtml(parts[1].Trim());
            }
            Name = Path.GetFileNameWithoutExtension(path);
        }

        // Tool strips keep the system's colours, which their renderer paints.
        public void Apply(Control control)
        {
            if (control is ToolStrip)
                return;
            bool list = control is ListView || control is TextBox || control is ComboBox;
            SetColors(control, list ? "ListBackColor" : "BackColor", list ? "ListForeColor" : "ForeColor");
            foreach (Control child in control.Controls)
                Apply(child);
        }

        private void SetColors(Control control, string back, string fore)
        {
            if (colors.ContainsKey(back))
                control.BackColor = colors[back];
            if (colors.ContainsKey(fore))
                control.ForeColor = colors[fore];
        }
    }

    public class LocalizationManager
    {
        private readonly List<ILocalizable> items = new List<ILocalizable>();

        public string CurrentCulture { get; private set; }

        public LocalizationManager()
        {
            CurrentCulture = "en";
        }

        public void Add(ILocalizable item)
        {
            items.Add(item);
        }

        // Switches the texts of the program and of every window added here.
        public void SetCulture(string culture)
        {
            CurrentCulture = culture;
            CultureInfo cultureInfo = new CultureInfo(culture);
            Thread.CurrentThread.CurrentUICulture = cultureInfo;
            CultureInfo.DefaultThreadCurrentUICulture = cultureInfo;
            foreach (ILocalizable item in items)
                item.Localize();
        }
    }

    // Reads the newest version from the address in the setting UpdateUrl (a path is taken from
    // the program's folder) and tells the user how it compares with the running one.
    public class UpdateChecker
    {
        private readonly IWin32Window owner;
        private readonly string currentVersion;

        public string Url = ConfigurationManager.AppSettings["UpdateUrl"];

        public UpdateChecker(IWin32Window owner, string currentVersion)
        {
            this.owner = owner;
            this.currentVersion = currentVersion;
        }

        // The user's own check always answers; a silent or automatic one tells only of a newer
        // version.
        public void checkForUpdate(bool bSilent, bool bAuto)
        {
            bool newer;
            string answer = GetAnswer(out newer);
            if (newer || !(bSilent || bAuto))
                MessageBox.Show(owner, answer, CommonData.Information);
        }

        // The message for the user; newer tells whether a newer version is there.
        public string GetAnswer(out bool newer)
        {
            newer = false;
            try
            {
                Uri uri = new Uri(new Uri(AppDomain.CurrentDomain.BaseDirectory), Url);
                string text;
                using (WebClient client = new WebClient())
                    text = client.DownloadString(uri).Trim();
                Version latest = new Version(text);
                newer = latest > new Version(currentVersion);
                return string.Format(CommonData.GetString(newer ? "UpdateAvailable" : "NoUpdate"), latest);
            }
            catch (Exception exception)
            {
                if (DvsMain.Log != null && DvsMain.Log.IsErrorEnabled)
                    DvsMain.Log.Error("update check failed: " + exception.Message);
                return string.Format(CommonData.GetString("UpdateError"), exception.Message);
            }
        }
    }
}
