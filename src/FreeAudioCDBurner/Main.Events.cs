/*
 * Handles the main window's events for an audio CD burner: filling the track list from opened or
 * dropped files, reordering and removing rows, previewing one track, choosing a file's audio
 * stream, picking the recorder, editing options and starting the burn. Each row's Name holds the
 * input file path and its Tag holds the ConversionItem, and playback, removal and the track menu
 * read both back. A single AudioPlayer is shared by all rows, and playingItem and playbackTimer
 * link OnPlayStopClick, the timer tick and OnPlaybackFinished. Setting the combo selection is
 * wrapped so that only user choices store a recorder preference.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using AlnoZa.AppFx;
using AlnoZa.AppFxApi;
using AlnoZa.BurnUtils;
using AlnoZa.DialogForms;
using AlnoZa.DiscBurnerApi;
using AlnoZa.Resources;
using AlnoZa.Utils;
using AppDefs = AlnoZa.AppFxApi.Defs;
using Programs = AlnoZa.Utils.Programs;
using BrareniaMain = AlnoZa.AppFx.DvsMain;

namespace FreeAudioCDBurner
{
    public partial class Main : BurnMain
    {
        #region control events

        /// <summary>
        /// Checks the disc against the burner type first, then collects the track items, sets the
        /// progress display mode, burns and shows the progress form; conversionItems is cleared
        /// once ShowProgressForm returns.
        /// </summary>
        private void OnPrepareBurn(object sender, EventArgs e)
        {
            if (BrareniaMain.Log.IsInfoEnabled) BrareniaMain.Log.Info("Start scanning...");
            if (!CheckDiscAccordingToBurnerType()) return;
            conversionItems = GetTrackItems(false);
            // With two or more tracks the form shows per-file progress; with one or none it shows
            // process progress.
            GetProgressForm().DisplayMode = (conversionItems.Count > 1
                ? ProgressDisplayMode.FileProgress
                : ProgressDisplayMode.ProcessProgress);
            GetProgressForm().SetCaptionBase(Application.ProductName, true);
            BurnItems(conversionItems);
            GetProgressForm().ShowProgressForm("", false);
            conversionItems = null;
            if (BrareniaMain.Log.IsInfoEnabled) BrareniaMain.Log.Info("Start conversion result...");
        }

        /// <summary>
        /// The first selected index is checked, so if it is already row 0 nothing moves. Otherwise
        /// each selected row swaps with the row above, and focus and selection follow it; for
        /// example, a selected row 2 trades places with row 1 and row 1 becomes selected.
        /// </summary>
        private void OnMoveSelectedUp(object sender, EventArgs e)
        {
            if (skinListView.SelectedIndices.Count != 0 && skinListView.SelectedIndices[0] < 1)
            {
                skinListView.Refresh();
                return;
            }
            skinListView.BeginUpdate();
            foreach (int index in skinListView.SelectedIndices)
            {
                ListViewItem item = skinListView.Items[index].Clone() as ListViewItem;
                skinListView.Items[index] = skinListView.Items[index - 1].Clone() as ListViewItem;
                skinListView.Items[index - 1] = item;
                skinListView.Refresh();
                skinListView.Items[index].Selected = false;
                skinListView.Items[index - 1].Focused = true;
                skinListView.Items[index - 1].Selected = true;
                skinListView.Items[index - 1].EnsureVisible();
            }
            skinListView.EndUpdate();
        }

        /// <summary>
        /// The last selected index is checked, so with five rows and row 4 selected (4 &gt; 3)
        /// nothing moves.
        /// </summary>
        private void OnMoveSelectedDown(object sender, EventArgs e)
        {
            int count = skinListView.SelectedIndices.Count;
            if (count != 0 && skinListView.SelectedIndices[count - 1] > skinListView.Items.Count - 2)
            {
                skinListView.Refresh();
                return;
            }
            skinListView.BeginUpdate();
            // The loop walks the selection from the bottom up, so the lowest row moves down before
            // the rows above it.
            for (int i = count - 1; i >= 0; i--)
            {
                int row = skinListView.SelectedIndices[i];
                ListViewItem item = skinListView.Items[row].Clone() as ListViewItem;
                skinListView.Items[row] = skinListView.Items[row + 1].Clone() as ListViewItem;
                skinListView.Items[row + 1] = item;
                skinListView.Refresh();
                skinListView.Items[row].Selected = false;
                skinListView.Items[row + 1].Focused = true;
                skinListView.Items[row + 1].Selected = true;
                skinListView.Items[row + 1].EnsureVisible();
            }
            skinListView.EndUpdate();
        }

        private void OnClearItems(object sender, EventArgs e)
        {
            SetItems(null);
        }

        /// <summary>
        /// Removes the selected rows and then moves the selection to the focused row, or to the row
        /// at the old first index clamped to the end of the list.
        /// </summary>
        private void OnRemoveSelected(object sender, EventArgs e)
        {
            int count = skinListView.SelectedItems.Count;
            if (count < 1) return;
            // A single selection that is the playing item is not removed here.
            if (count == 1 && skinListView.SelectedItems.Contains(playingItem)) return;
            skinListView.BeginUpdate();
            int index = skinListView.SelectedItems[0].Index;
            // SelectedItems[0] is removed count times because each removal shifts the rest of the
            // selection to the front.
            for (int i = 0; i < count; i++)
            {
                // The match is on file path, so removing any row for the file that plays stops
                // playback first.
                if (audioPlayer.FileName == skinListView.SelectedItems[0].Name)
                    OnPlayStopClick(playStopButton, new EventArgs());
                skinListView.SelectedItems[0].Remove();
            }
            if (skinListView.Focused && skinListView.FocusedItem != null)
            {
                skinListView.FocusedItem.Selected = true;
                skinListView.FocusedItem.EnsureVisible();
            }
            else if (skinListView.Items.Count != 0)
            {
                // For example, removing the last two of five rows starting at index 3 leaves three
                // rows, so index 3 is clamped to 2.
                if (index >= skinListView.Items.Count) index = skinListView.Items.Count - 1;
                skinListView.Items[index].Focused = true;
                skinListView.Items[index].Selected = true;
            }
            UpdateItemNumbers();
            skinListView.Invalidate();
            skinListView.EndUpdate();
            ValidateTitleLines();
        }

        private void OnOptionsClick(object sender, EventArgs e)
        {
            if (BrareniaMain.Log.IsDebugEnabled) BrareniaMain.Log.Debug("Opening options...");
            // The provider is filled with the current themes, culture, version and log level
            // before the dialog reads it.
            GetProvider().set(AppDefs.PN.AvailableThemes.ToString(), availableThemes);
            GetProvider().set(AppDefs.PN.CurrentTheme.ToString(), themeLoader != null ? themeLoader.Name : "");
            GetProvider().set(AppDefs.PN.CurrentCulture.ToString(), locMgr.CurrentCulture);
            GetProvider().set(AppDefs.PN.VersionStr.ToString(), versionStr);
            // The Error log level is used when the registry holds no value.
            GetProvider().set(AppDefs.PN.LogLevel.ToString(),
                              Regedit.ReadInt(false, Programs.BRARENIA_REG_ROOT + AppDefs.PN.Logger.ToString(), AppDefs.PN.LogLevel.ToString(), NLog.LogLevel.Error.Ordinal));
            GetOptionsForm();
            if (GetOptionsForm().ShowModal(GetProvider()) == DialogResult.OK)
            {
                // Settings reach the registry only when the dialog returns OK, but ApplySettings
                // runs either way.
                GetProvider().saveTo(new RegistryPropsWriter(appRegKey));
            }
            ApplySettings();
            if (BrareniaMain.Log.IsDebugEnabled) BrareniaMain.Log.Debug("Options closed");
        }

        /// <summary>
        /// Ends a preview: the timer is stopped and disposed, and if the playing row was selected,
        /// the selection moves to the row above it (the first row has none).
        /// </summary>
        private void OnPlaybackFinished(object sender, EventArgs e)
        {
            playbackTimer.Stop();
            playbackTimer.Dispose();
            if (playingItem.Selected)
            {
                playingItem.Selected = false;
                int index = skinListView.Items.IndexOf(playingItem);
                if (index > 0) skinListView.Items[index - 1].Selected = true;
            }
            skinListView.Refresh(false);
            // The player is closed only if it is still open, and the button goes back to the play
            // image.
            if (!audioPlayer.IsOpen) return;
            audioPlayer.Close();
            playStopButton.Image = (Image)GetPlayImage();
        }

        /// <summary>
        /// Only stops the timer; it is not disposed here, and the title column is rewritten from
        /// each item.
        /// </summary>
        private void OnStopPlayback(object sender, EventArgs e)
        {
            playbackTimer.Stop();
            ValidateTitleLines();
        }

        // device changed on the chooser
        private void OnRecorderIndexChanged(object sender, EventArgs e)
        {
            if (BrareniaMain.Log.IsTraceEnabled) BrareniaMain.Log.Trace("setting recorder preference");
            // The combo index is stored as the preference before SetDevice applies it.
            GetProvider().set(PN.RecorderIndex.ToString(),
                              recorderCombo.SelectedIndex);
            SetDevice();
        }

        private void OnMenuOpening(object sender, CancelEventArgs e)
        {
            // Play needs exactly one selected row; clear, remove and the track submenu need a
            // non-empty list.
            playMenuItem.Enabled = skinListView.SelectedItems.Count == 1;
            clearMenuItem.Enabled = (skinListView.Items.Count > 0);
            removeMenuItem.Enabled = clearMenuItem.Enabled;
            audioTracksMenuItem.Enabled = clearMenuItem.Enabled;
            bool single = skinListView.SelectedItems.Count == 1;
            EnableSingleItemMenus(single);
            // The track submenu is rebuilt on every opening and stays empty unless exactly one row
            // is selected.
            audioTracksMenuItem.DropDownItems.Clear();
            if (!single) return;
            ConversionItem item = (ConversionItem)skinListView.SelectedItems[0].Tag;
            foreach (TrackSet.BasicTrackInfo track in (item.TrackSet as TrackSet).Tracks)
            {
                // Each entry's Tag holds the track's InternalIndex, which OnAudioTrackClick reads
                // back.
                audioTracksMenuItem.DropDownItems.Add(track.Name, null, new EventHandler(OnAudioTrackClick)).Tag = track.InternalIndex;
            }
            ConversionInfo info = (ConversionInfo)item.Info;
            // The first chosen track id is used as the position of the entry to check.
            if (info.SelectedAudioTrackIds.Count > 0)
                (audioTracksMenuItem.DropDownItems[info.SelectedAudioTrackIds[0]] as ToolStripMenuItem).Checked = true;
        }

        #endregion

        #region track list

        /// <summary>
        /// One player serves every row, so only one track can preview at a time.
        /// </summary>
        private AudioPlayer audioPlayer = new AudioPlayer();
        // The row that plays.
        private ListViewItem playingItem;
        /// <summary>
        /// A new timer is created for each preview in OnPlayStopClick and disposed in
        /// OnPlaybackFinished.
        /// </summary>
        private Timer playbackTimer;

        private void OnAddFilesClick(object sender, EventArgs e)
        {
            openFileDialog.Filter = CommonData.GetString("AudioFilesFilter");
            if (ShowCommonDialog(openFileDialog, this) == DialogResult.OK)
                AddFiles(openFileDialog.FileNames);
        }

        private void OnListDragEnter(object sender, DragEventArgs e)
        {
            // Only file drops are accepted, and they are shown as a copy; anything else shows no
            // drop effect.
            SetDragEffect(e, HasDataFormat(GetDragData(e), DataFormats.FileDrop) ? DragDropEffects.Copy : DragDropEffects.None);
        }

        private void OnListDragDrop(object sender, DragEventArgs e)
        {
            AddFiles((string[])GetDataFromObject(GetDragData(e), DataFormats.FileDrop, false));
        }

        // Adds the files with an audio stream at the end of the list; one warning names the others.
        private void AddFiles(string[] files)
        {
            List<string> failed = new List<string>();
            skinListView.BeginUpdate();
            foreach (string file in files)
            {
                // Open returns null for a file it cannot use, and that path goes to the warning
                // list instead of a row.
                ConversionItem item = AlnoZa.AVConverter.AVConverter.Open(file);
                if (item == null)
                    failed.Add(file);
                else
                    AddRow(item);
            }
            UpdateItemNumbers();
            skinListView.EndUpdate();
            if (failed.Count > 0)
                ShowMessage(ConcatStrings(GetFilesNotOpenedMessage(), Environment.NewLine, string.Join(Environment.NewLine, failed)), GetWarningCaption());
        }

        // Replaces the rows with the items; null clears the list.
        private void SetItems(IEnumerable<ConversionItem> items)
        {
            if (audioPlayer.IsOpen)
                OnPlayStopClick(playStopButton, new EventArgs());
            ClearListViewItems(skinListView.Items);
            // Null becomes an empty array, so the list is only cleared.
            foreach (ConversionItem item in items ?? new ConversionItem[0])
                AddRow(item);
            UpdateItemNumbers();
        }

        private void AddRow(ConversionItem item)
        {
            TimeSpan length = ((ConversionInfo)item.Info).Duration;
            // The first column is left empty here. Length is whole minutes and seconds: 3 min 5 s
            // gives "3:05", and 75 min 30 s gives "75:30", because TotalMinutes does not wrap at
            // an hour.
            ListViewItem row = new ListViewItem(new[] { "", GetTitle(item), string.Format("{0}:{1:00}", (int)length.TotalMinutes, length.Seconds) });
            row.Name = item.InputFilePath;
            row.Tag = item;
            skinListView.Items.Add(row);
        }

        private static string GetTitle(ConversionItem item)
        {
            string title = ((ConversionInfo)item.Info).Title;
            // With no stored title, the file name without its folder is shown.
            return string.IsNullOrEmpty(title) ? Path.GetFileName(item.InputFilePath) : title;
        }

        private void UpdateItemNumbers()
        {
            // Row numbers are not written to the items; the list is only redrawn.
            skinListView.Refresh(true);
        }

        private void ValidateTitleLines()
        {
            foreach (ListViewItem row in skinListView.Items)
                row.SubItems[1].Text = GetTitle((ConversionItem)row.Tag);
        }

        // Plays the selected row's chosen audio track, or stops the row that plays.
        private void OnPlayStopClick(object sender, EventArgs e)
        {
            // A second click while the player is open stops it, clears playingItem and stops the
            // timer, whichever row is selected.
            if (audioPlayer.IsOpen)
            {
                audioPlayer.Close();
                playStopButton.Image = (Image)GetPlayImage();
                playingItem = null;
                OnStopPlayback(sender, e);
                return;
            }
            if (skinListView.SelectedItems.Count != 1)
                return;
            playingItem = skinListView.SelectedItems[0];
            // The selected row's file is played with its first chosen audio track id.
            audioPlayer.Play(playingItem.Name, ((ConversionInfo)((ConversionItem)playingItem.Tag).Info).SelectedAudioTrackIds[0]);
            playStopButton.Image = (Image)GetStopImage();
            // The timer polls every 200 ms to find out when the player has ended.
            playbackTimer = new Timer { Interval = 200 };
            AddTimerTickHandler(playbackTimer, new EventHandler(OnPlaybackTimerTick));
            StartTimer(playbackTimer);
        }

        private void OnPlaybackTimerTick(object sender, EventArgs e)
        {
            // Each tick returns until the player reports Ended; then the preview is finished and
            // playingItem is cleared after OnPlaybackFinished has used it.
            if (!audioPlayer.Ended)
                return;
            OnPlaybackFinished(sender, e);
            playingItem = null;
        }

        private void OnListSelectionChanged(object sender, EventArgs e)
        {
            EnableSingleItemMenus(skinListView.SelectedItems.Count == 1);
        }

        // Play/Stop needs one row, or a row that plays.
        private void EnableSingleItemMenus(bool single)
        {
            // Play/Stop also stays enabled while something plays, so playback can be stopped with
            // any selection.
            SetToolStripItemEnabled(playStopButton, single || audioPlayer.IsOpen);
        }

        // Makes the clicked stream the chosen track of the selected row.
        private void OnAudioTrackClick(object sender, EventArgs e)
        {
            // The chosen tracks are replaced by the single id from the clicked entry's Tag.
            ConversionInfo info = (ConversionInfo)((ConversionItem)skinListView.SelectedItems[0].Tag).Info;
            info.SelectedAudioTrackIds.Clear();
            info.SelectedAudioTrackIds.Add((int)((ToolStripItem)sender).Tag);
        }

        // Lists the recorders and selects the stored one again.
        private void FillRecorders()
        {
            object items = GetComboBoxItems(recorderCombo);
            ClearComboBoxItems(items);
            foreach (DiscRecorder recorder in recorders)
                AddComboBoxItem(items, recorder);
            RemoveComboSelectionHandler(recorderCombo, new EventHandler(OnRecorderIndexChanged));
            // The stored index is clamped to the last recorder; for example, a stored 3 with two
            // recorders selects 1, and with no recorders the index becomes -1. The handler is
            // detached around this so that setting the selection in code does not store a
            // preference, and SetDevice is called explicitly afterwards.
            SetSelectedIndex(recorderCombo, Math.Min(GetProvider().getInt(PN.RecorderIndex.ToString(), 0), recorders.Count - 1));
            AddComboSelectionHandler(recorderCombo, new EventHandler(OnRecorderIndexChanged));
            SetDevice();
        }

        #endregion
    }
}
