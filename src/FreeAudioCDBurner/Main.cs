/*
 * Main window of an audio CD burner: it converts the listed tracks to files in an output folder
 * and then writes those files to a disc, reporting each stage in a progress window that is created
 * on first use. GetTrackItems gives each row's item a numbered output path. BurnItems raises
 * isConverterBusy and passes the items to the converter. The converter's events drive the progress
 * log, and the item, progress and next-item handlers re-invoke themselves on the UI thread when
 * needed. After a run with no failures, StartBurning hands the files to the base class's Burn;
 * burn progress is throttled through refreshTimer, and burn completion deletes the files.
 */
using AlnoZa.AppFx;
using AlnoZa.AppFxApi;
using AlnoZa.BurnUtils;
using AlnoZa.DialogForms;
using AlnoZa.Presets;
using AlnoZa.Resources;
using AlnoZa.TagAdapter;
using AlnoZa.Utils;
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Text;
using System.Windows.Forms;

namespace FreeAudioCDBurner
{
    public partial class Main : BurnMain
    {
        /// <summary>
        /// Created on first use by GetOptionsForm; ApplySettings re-themes it only once it exists.
        /// </summary>
        private OptionsForm optionsForm;
        /// <summary>
        /// Created by GetProgressForm, which also stores the same object in iprogress;
        /// GetAvConverter makes that call when it first builds the converter, so the handlers that
        /// use iprogress find it set.
        /// </summary>
        private FormProgress progressForm;
        private IFormProgress iprogress;
        /// <summary>
        /// Kept after its first Init even when that fails, so Init is tried once and later
        /// GetMediaTagsWriter calls keep returning null.
        /// </summary>
        private IMediaTagsWriter mediaTagsWriter;
        /// <summary>
        /// Folder passed to the tag writer's Init: the application's base directory.
        /// </summary>
        private string tagWriterPath = AppDomain.CurrentDomain.BaseDirectory;
        private IAVConverter avConverter;
        /// <summary>
        /// GetAvConverter throws unless this is true; BurnItems sets it before asking for the
        /// converter.
        /// </summary>
        private bool isConverterBusy;
        private PresetCollection presetCollection = new PresetCollection();
        /// <summary>
        /// Items of the current run; converter events give positions into this list (e.Index,
        /// e.Value), and StartBurning takes the output paths from it.
        /// </summary>
        private List<ConversionItem> conversionItems;
        /// <summary>
        /// Kept from StartBurning to OnBurnCompleted so the written files can be deleted
        /// afterwards.
        /// </summary>
        private List<string> burnFiles;
        /// <summary>
        /// Latest burn progress, drawn on both bars by the next refresh timer tick.
        /// </summary>
        private int lastProgressValue;
        /// <summary>
        /// True after a conversion that finished without being cancelled, false after a cancelled
        /// one.
        /// </summary>
        private bool m_bShowOfferScreen;
        /// <summary>
        /// Texts cached by cultureChanged, so they follow the language that was in effect when it
        /// last ran.
        /// </summary>
        private string m_strConversionSucceeded;
        private string m_strConversionFailed;
        private string m_strError;
        private string m_strFinishedWithErrors;

        public Main()
        {
            InitializeComponent();
            BurnProgress += OnBurnProgress;
            BurnCompleted += OnBurnCompleted;
            FillRecorders();
            // Runs after InitializeComponent because it applies texts and the theme to the
            // controls created there.
            ApplySettings();
            OnUpdateTitle(getAppTitleWithVersion());
            EnableSingleItemMenus(false);
        }

        // Applies the stored settings: theme, language and log level (the output folder is read
        // by getOutputFolder).
        private void ApplySettings()
        {
            // A missing theme setting means "Default". The theme is matched against each available
            // path's file name without extension, so a path ending in Dark.theme matches "Dark".
            string theme = GetProvider().getString(Defs.PN.CurrentTheme.ToString());
            if (string.IsNullOrEmpty(theme))
                theme = "Default";
            string themePath = availableThemes.FirstOrDefault(path => Path.GetFileNameWithoutExtension(path) == theme);
            // An unknown name leaves the current theme in place, and a theme that is already
            // loaded is not loaded again.
            if (themePath != null && theme != themeLoader.Name)
                HandleAppThemeChanged(themePath);
            // Dialogs that already exist are re-themed here; dialogs not yet created get the theme
            // when their getter builds them.
            if (optionsForm != null)
                SwitchDlgTheme(optionsForm, GetTheme());
            if (progressForm != null)
                SwitchDlgTheme(progressForm, GetTheme());
            // Falls back to locMgr's current culture when none is stored; the log level defaults
            // to NLog's Error ordinal.
            cultureChanged(GetProvider().getString(Defs.PN.CurrentCulture.ToString()) ?? locMgr.CurrentCulture);
            Startup.StartupHelper.SetLogLevel(GetProvider().getInt(Defs.PN.LogLevel.ToString(), NLog.LogLevel.Error.Ordinal));
        }

        /// <summary>
        /// Switches the language, re-applies texts to this window and refreshes the cached result
        /// strings; the options dialog also calls it when the language changes.
        /// </summary>
        private void cultureChanged(string culture)
        {
            locMgr.SetCulture(culture);
            CommonData.ApplyTexts(this);
            m_strConversionSucceeded = CommonData.GetString("ConversionSucceeded");
            m_strConversionFailed = CommonData.GetString("ConversionFailed");
            m_strError = CommonData.GetString("ConversionErrorSuffix");
            m_strFinishedWithErrors = CommonData.GetString("FinishedWithErrors");
        }

        private void InitConverter()
        {
            // Runs on every GetAvConverter call, so a changed preset or output folder takes effect
            // the next time the converter is used.
            avConverter.SetPreset(GetDefaultPreset());
            avConverter.SetTempPath(getOutputFolder());
        }

        // The rows' items in list order (or the selected rows'), each with its WAV file in the
        // output folder.
        private List<ConversionItem> GetTrackItems(bool bSelectedOnly)
        {
            List<ConversionItem> items = new List<ConversionItem>();
            string folder = getOutputFolder();
            string extension = GetDefaultPreset().Extension;
            foreach (ListViewItem row in bSelectedOnly ? (IEnumerable)skinListView.SelectedItems : skinListView.Items)
            {
                ConversionItem item = (ConversionItem)row.Tag;
                // Numbers follow the position in the returned list, with at least two digits. With
                // extension ".wav", the third row for C:\In\song.mp3 becomes <folder>\03 song.wav,
                // and the 100th row gets "100". The path is written into the row's own item, and
                // with bSelectedOnly the numbering counts only the selected rows.
                item.OutFilePath = Path.Combine(folder, string.Format("{0:00} {1}{2}", items.Count + 1,
                    Path.GetFileNameWithoutExtension(item.InputFilePath), extension));
                items.Add(item);
            }
            return items;
        }

        // The conversion starts once the progress window shows.
        private void BurnItems(List<ConversionItem> items)
        {
            // GetAvConverter throws InitException unless this flag is already true, so the flag
            // must be raised before the call.
            isConverterBusy = true;
            GetAvConverter().Convert(items);
        }

        protected override TimeSpan GetTracksLength()
        {
            TimeSpan length = TimeSpan.Zero;
            // Sums every row, selected or not; a row whose Info is not a ConversionInfo makes the
            // cast throw.
            foreach (ListViewItem row in skinListView.Items)
                length += ((ConversionInfo)((ConversionItem)row.Tag).Info).Duration;
            return length;
        }

        // Writes the converted files to the chosen recorder's disc.
        private void StartBurning()
        {
            // Reached only after a conversion with no failures; the paths stay in burnFiles so
            // OnBurnCompleted can delete them.
            burnFiles = conversionItems.ConvertAll(item => item.OutFilePath);
            GetProgressForm().AddProcessString(string.Format(CommonData.GetString("Burning"), device.Name), FormProgress.CommonIcons.Info, GetProgressForm().GetColor(ProgressColorKind.Current));
            // This in-progress marker is the entry OnBurnCompleted removes before it adds the
            // result.
            iprogress.AddProcessString(new ProcessingString(ProcessingString.StringKind.InProgress), false);
            // Both bars restart at zero for the burn stage.
            iprogress.SetProgress(0);
            iprogress.SetTotalProgress(0);
            Burn(burnFiles);
        }

        private void OnBurnProgress(object sender, BurnEventArgs e)
        {
            // Progress is not drawn here: ReportProgressValue records it and the refresh timer
            // draws it, so a burst of events between ticks shows only the latest value.
            ReportProgressValue(e.Progress);
        }

        private void OnBurnCompleted(object sender, BurnEventArgs e)
        {
            // Re-invokes itself on the UI thread when raised elsewhere, because it changes the
            // progress window.
            if (this.InvokeRequired)
            {
                this.Invoke(new BurnEventHandler(OnBurnCompleted), new object[] { sender, e });
                return;
            }
            // Calling the tick handler directly draws the final value and stops the timer before
            // the result line is added.
            OnRefreshTimerTick(refreshTimer, EventArgs.Empty);
            // The converted files are temporary: they are deleted once written.
            foreach (string file in burnFiles)
                File.Delete(file);
            // Removes the marker that StartBurning added, then adds the burner's error message or
            // the success line.
            iprogress.RemoveLastProcessString();
            if (e.Error != null)
                GetProgressForm().AddProcessString(e.Error.Message, FormProgress.CommonIcons.Error, iprogress.GetColor(ProgressColorKind.Error));
            else
                iprogress.AddProcessString(new ProcessingString(ProcessingString.StringKind.Success), false);
            GetProgressForm().DisplayMode = ProgressDisplayMode.Completed;
        }

        private void OnRefreshTimerTick(object sender, EventArgs e)
        {
            // One-shot: each new value from ReportProgressValue re-enables the timer, and each
            // tick draws the value on both bars.
            refreshTimer.Enabled = false;
            iprogress.SetProgress(lastProgressValue);
            iprogress.SetTotalProgress(lastProgressValue);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void HandleAppThemeChanged(string szNewThemePath)
        {
            if (DvsMain.Log.IsTraceEnabled)
                DvsMain.Log.Trace("switching to '" + szNewThemePath + "'");
            // Reached from ApplySettings at startup and from the options dialog's AppThemeChanged
            // event.
            themeLoader.Load(szNewThemePath);
            SetTheme(true);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void HandleCheckUpdatesClicked(object sender, EventArgs e)
        {
            updateChecker.checkForUpdate(false, false);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnProgressStopRequested()
        {
            // Called through the progress window's stop handler. GetAvConverter throws here if no
            // conversion was ever started.
            GetAvConverter().Cancel();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private OptionsForm GetOptionsForm()
        {
            if (optionsForm != null)
                return optionsForm;

            // Built once, so the event subscriptions and the locMgr registration below happen only
            // once, and later calls reuse this dialog.
            optionsForm = new OptionsForm(this);
            SwitchDlgTheme(optionsForm, GetTheme());
            optionsForm.CultureChanged += new VoidStringDelegate(cultureChanged);
            optionsForm.AppThemeChanged += new VoidStringDelegate(HandleAppThemeChanged);
            optionsForm.CheckUpdatesClicked += new EventHandler<EventArgs>(HandleCheckUpdatesClicked);
            locMgr.Add(optionsForm);
            return optionsForm;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private FormProgress GetProgressForm()
        {
            if (progressForm != null)
                return progressForm;

            // Stop requests from the window go to OnProgressStopRequested, and the window's
            // caption does not show progress.
            progressForm = new FormProgress(new FormProgress.StopProgressHandler(OnProgressStopRequested), this, DvsMain.Log);
            progressForm.ShowProgressInCaption = false;
            SwitchDlgTheme(progressForm, GetTheme());
            // iprogress is the same window seen through its interface; it stays null until this
            // first call.
            iprogress = progressForm;
            locMgr.Add(progressForm);
            return progressForm;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private IMediaTagsWriter GetMediaTagsWriter()
        {
            if (mediaTagsWriter == null)
            {
                mediaTagsWriter = new MediaTagsWriter();
                mediaTagsWriter.Init(tagWriterPath);
            }
            // Returns null while the writer is not initialized, and HandleItemProcessed then skips
            // tag writing.
            if (mediaTagsWriter == null || !mediaTagsWriter.Initialized)
                return null;
            return mediaTagsWriter;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private IAVConverter GetAvConverter()
        {
            // The busy flag set by BurnItems guards every use, including Cancel and the error scan
            // at completion.
            if (!isConverterBusy)
                throw new InitException("The AVConverter wasn't initialized properly.");

            if (avConverter == null)
            {
                // Created once and reused by later runs. The key from Helpers.GetPk is passed only
                // when m_bActivated is true; otherwise Init gets null.
                avConverter = new AlnoZa.AVConverter.AVConverter(DvsMain.Log);
                avConverter.Init(m_bActivated ? Helpers.GetPk() : null, false);
                avConverter.SetTempPath(getOutputFolder());
                avConverter.ProgressChanged += new EventHandler<ProgressChangedEventArgs>(HandleConverterProgressChanged);
                avConverter.Complete += new EventHandler<RunWorkerCompletedEventArgs>(HandleConversionCompleted);
                avConverter.ItemProcessed += new EventHandler<ItemProcessedEventArgs>(HandleItemProcessed);
                avConverter.ProceedToNextItem += new EventHandler<AlnoZa.Utils.EventArgs<int>>(HandleProceedToNextItem);
                // sync links the converter's ClientIsReadyToReceiveNotifications to the progress
                // window; the GetProgressForm call here also creates that window and sets
                // iprogress.
                sync(GetProgressForm(), new EventHandler(avConverter.ClientIsReadyToReceiveNotifications));
            }
            // Also runs on the first creation, so the temp path set above is applied a second time
            // along with the preset.
            InitConverter();
            return avConverter;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private Preset GetDefaultPreset()
        {
            // The first preset in the collection is the only one used here; it supplies both the
            // conversion settings and the extension in GetTrackItems.
            return presetCollection.Presets[0];
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override string getOutputFolder()
        {
            // The stored TempDirectory setting wins. With no provider, or an empty value, the
            // folder from FileUtils.GetMyVideoFolderPath is used.
            if (GetProvider() == null || string.IsNullOrEmpty(GetProvider().getString(PN.TempDirectory.ToString())))
                return FileUtils.GetMyVideoFolderPath();
            else
                return GetProvider().getString(PN.TempDirectory.ToString());
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void HandleConverterProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            // The state is read before marshalling. progress.Value is truncated to int, so 42.7
            // shows as 42.
            ProgressState progress = e.UserState as ProgressState;
            if (this.InvokeRequired)
            {
                this.Invoke(new EventHandler<ProgressChangedEventArgs>(HandleConverterProgressChanged), new object[] { sender, e });
                return;
            }

            // The window-level display follows total progress, or follows the per-item value when
            // the list holds exactly one row.
            if (progress.IsTotal || skinListView.Items.Count == 1)
                this.displayProgress((float)progress.Value, 0, 0);

            if (progress.IsTotal)
                iprogress.SetTotalProgress((int)progress.Value);
            else
                iprogress.SetProgress((int)progress.Value);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void HandleItemProcessed(object sender, ItemProcessedEventArgs e)
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new EventHandler<ItemProcessedEventArgs>(HandleItemProcessed), new object[] { sender, e });
                return;
            }

            // The sender is the processed item. A null e.State marks a successful conversion, and
            // only then are tags written.
            ConversionItem item = sender as ConversionItem;
            ConversionInfo info = item.Info as ConversionInfo;
            // GetMediaTagsWriter also sets the field used below, so tags are written only when the
            // writer initialized, and only into an item that converted.
            if (e.State == null && GetMediaTagsWriter() != null)
            {
                mediaTagsWriter.SetTempPath(getOutputFolder());
                mediaTagsWriter.Write(item.OutFilePath, info);
            }

            // The artwork file is removed whether or not the conversion succeeded. Delete errors
            // are ignored, and the name is cleared so the file is not handled again.
            if (!string.IsNullOrEmpty(info.ArtworkFileName))
            {
                try
                {
                    File.Delete(info.ArtworkFileName);
                }
                catch
                {
                }
                info.ArtworkFileName = null;
            }

            BasicErrorInfo errorInfo = e.State as BasicErrorInfo;
            if (errorInfo != null)
            {
                // The log ends with this item's path line and the in-progress marker from
                // HandleProceedToNextItem; both are replaced by the path in the error colour,
                // followed by a new marker.
                iprogress.RemoveLastProcessString();
                iprogress.RemoveLastProcessString();
                StringBuilder stringBuilder = new StringBuilder(conversionItems[e.Index].InputFilePath);
                MediaConverterException converterException = errorInfo.Exc as MediaConverterException;
                if (converterException != null)
                {
                    // Only two failures get a reason: a MediaConverterException with Code 3 and a
                    // ConversionException with UnsupportedCodec, for example "C:\In\a.flac
                    // (unsupported codec)". Any other failure shows only the path.
                    if (converterException.Code == 3)
                        stringBuilder.AppendFormat(" ({0})", "conversion error");
                }
                else
                {
                    ConversionException conversionException = errorInfo.Exc as ConversionException;
                    if (conversionException != null && conversionException.Code == ConversionError.UnsupportedCodec)
                        stringBuilder.AppendFormat(" ({0})", "unsupported codec");
                }
                iprogress.AddProcessString(new ProcessingString(stringBuilder.ToString(), iprogress.GetColor(ProgressColorKind.Error)), false);
                iprogress.AddProcessString(new ProcessingString(ProcessingString.StringKind.InProgress), false);
            }

            if (DvsMain.Log.IsTraceEnabled)
                DvsMain.Log.Trace("item processed");
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void HandleProceedToNextItem(object sender, AlnoZa.Utils.EventArgs<int> e)
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new EventHandler<AlnoZa.Utils.EventArgs<int>>(HandleProceedToNextItem), new object[] { sender, e });
                return;
            }
            // Replaces the previous marker with this item's path and a fresh marker, so the log
            // keeps the two-entry tail that HandleItemProcessed removes on error; the item bar
            // restarts at 1.
            iprogress.RemoveLastProcessString();
            iprogress.SetProgress(1);
            iprogress.AddProcessString(new ProcessingString(conversionItems[e.Value].InputFilePath, iprogress.GetColor(ProgressColorKind.Current)), false);
            iprogress.AddProcessString(new ProcessingString(ProcessingString.StringKind.InProgress), false);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void HandleConversionCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (DvsMain.Log.IsTraceEnabled)
                DvsMain.Log.Trace("conversion finished");
            // Removes the in-progress marker left by the last item.
            iprogress.RemoveLastProcessString();
            OnUpdateTitle(this.getAppTitleWithVersion());
            this.changeProgressState(UIProgressState.NoProgress);

            if (e.Cancelled)
            {
                // A cancelled run clears the window and skips the summary, the sound and burning.
                GetProgressForm().HideAndClear();
                m_bShowOfferScreen = false;
                return;
            }

            m_bShowOfferScreen = true;
            int warningsCounter = 0;
            // Each non-null error info counts as one failed file; null entries are not counted.
            foreach (BasicErrorInfo errorInfo in GetAvConverter().ErrorInfos)
            {
                if (errorInfo != null)
                    ++warningsCounter;
            }

            Functions.FinishSound finishSound;
            StringBuilder stringBuilder = new StringBuilder();
            if (warningsCounter > 0)
            {
                finishSound = Functions.FinishSound.Stopped;
                // With 2 of 5 rows failing, the log gets "2 file(s) failed to convert" plus the
                // localized suffix and the window shows FinishedWithErrors; with 5 of 5 it shows
                // ConversionFailed.
                stringBuilder.AppendFormat("{0} file(s) failed to convert{1}", warningsCounter.ToString(), m_strError);
                if (DvsMain.Log.IsErrorEnabled)
                    DvsMain.Log.Error(stringBuilder.ToString());
            }
            else
            {
                finishSound = Functions.FinishSound.Success;
                stringBuilder.Append(m_strConversionSucceeded);
                if (DvsMain.Log.IsInfoEnabled)
                    DvsMain.Log.Info(stringBuilder.ToString());
            }
            Functions.PlayFinishSound(finishSound);

            // When every file failed, the whole run is reported as failed.
            if (warningsCounter != 0)
            {
                if (warningsCounter >= skinListView.Items.Count)
                    GetProgressForm().AddProcessString(m_strConversionFailed, FormProgress.CommonIcons.Error, GetProgressForm().GetColor(ProgressColorKind.Error));
                else
                    GetProgressForm().AddProcessString(m_strFinishedWithErrors, FormProgress.CommonIcons.Info, GetProgressForm().GetColor(ProgressColorKind.Current));
            }
            else
            {
                GetProgressForm().AddProcessString(new ProcessingString(ProcessingString.StringKind.Success), false);
            }

            // Burning starts only when every item converted; any failure ends the run here, with
            // the window in Completed mode.
            if (warningsCounter != 0)
                GetProgressForm().DisplayMode = ProgressDisplayMode.Completed;
            else
                StartBurning();

            if (DvsMain.Log.IsTraceEnabled)
                DvsMain.Log.Trace("UI can be used");
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ReportProgressValue(int progressValue)
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new VoidIntDelegate(ReportProgressValue), new object[] { progressValue });
                return;
            }
            // Only the latest value is kept. Enabling the timer schedules one redraw, which
            // OnRefreshTimerTick performs before it disables the timer again.
            lastProgressValue = progressValue;
            refreshTimer.Enabled = true;
        }
    }
}
