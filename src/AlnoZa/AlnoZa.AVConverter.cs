using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Text;
using AlnoZa.AppFxApi;
using AlnoZa.Presets;
using AlnoZa.Utils;
using NLog;

namespace AlnoZa.AVConverter
{
    // Converts items with ffmpeg on a worker thread; ffprobe reads the files.
    public class AVConverter : IAVConverter
    {
        private readonly Logger log;
        private readonly BackgroundWorker worker = new BackgroundWorker { WorkerSupportsCancellation = true };
        private readonly object processLock = new object();
        private IList<ConversionItem> pendingItems;
        private List<BasicErrorInfo> errorInfos = new List<BasicErrorInfo>();
        private Process process;
        private string key;
        private bool logCommands;
        private string tempPath;
        private Preset preset;

        public event EventHandler<ProgressChangedEventArgs> ProgressChanged;
        public event EventHandler<RunWorkerCompletedEventArgs> Complete;
        public event EventHandler<ItemProcessedEventArgs> ItemProcessed;
        public event EventHandler<EventArgs<int>> ProceedToNextItem;

        public AVConverter(Logger log)
        {
            this.log = log;
            worker.DoWork += DoWork;
            worker.RunWorkerCompleted += (sender, e) => Complete?.Invoke(this, e);
        }

        // One entry per item of the last run: null when the item converted.
        public IList<BasicErrorInfo> ErrorInfos
        {
            get { return errorInfos; }
        }

        public void Init(string key, bool bLogCommands)
        {
            this.key = key;
            logCommands = bLogCommands;
        }

        public void SetTempPath(string path)
        {
            tempPath = path;
        }

        public void SetPreset(Preset preset)
        {
            this.preset = preset;
        }

        // The items are converted once the client is ready (ClientIsReadyToReceiveNotifications).
        public void Convert(IList<ConversionItem> items)
        {
            pendingItems = items;
        }

        public void ClientIsReadyToReceiveNotifications(object sender, EventArgs e)
        {
            if (pendingItems == null || worker.IsBusy)
                return;
            errorInfos = new List<BasicErrorInfo>(new BasicErrorInfo[pendingItems.Count]);
            worker.RunWorkerAsync(pendingItems);
            pendingItems = null;
        }

        // Stops ffmpeg; the file it was writing is deleted.
        public void Cancel()
        {
            worker.CancelAsync();
            lock (processLock)
            {
                if (process != null && !process.HasExited)
                    process.Kill();
            }
        }

        private void DoWork(object sender, DoWorkEventArgs e)
        {
            IList<ConversionItem> items = (IList<ConversionItem>)e.Argument;
            for (int i = 0; i < items.Count; i++)
            {
                ProceedToNextItem?.Invoke(this, new EventArgs<int>(i));
                BasicErrorInfo error = null;
                try
                {
                    ConvertItem(items[i], i, items.Count);
                }
                catch (Exception exception)
                {
                    error = new BasicErrorInfo(exception);
                }
                if (worker.CancellationPending)
                {
                    File.Delete(items[i].OutFilePath);
                    e.Cancel = true;
                    return;
                }
                errorInfos[i] = error;
                ItemProcessed?.Invoke(items[i], new ItemProcessedEventArgs(i, error));
            }
        }

        private void ConvertItem(ConversionItem item, int index, int count)
        {
            ConversionInfo info = (ConversionInfo)item.Info;
            int track = info.SelectedAudioTrackIds.Count > 0 ? info.SelectedAudioTrackIds[0] : 0;
            Directory.CreateDirectory(Path.GetDirectoryName(item.OutFilePath));
            string arguments = string.Format(CultureInfo.InvariantCulture, "-y -v error -nostats -progress pipe:1 -i {0} -map 0:a:{1} -ar {2} -ac {3} -c:a {4} {5}",
                FileUtils.Quote(item.InputFilePath), track, preset.SampleRate, preset.Channels, preset.AudioCodec, FileUtils.Quote(item.OutFilePath));
            if (logCommands && log.IsDebugEnabled)
                log.Debug("ffmpeg " + arguments);
            StringBuilder errors = new StringBuilder();
            int exitCode;
            lock (processLock)
            {
                if (worker.CancellationPending)
                    return;
                process = FileUtils.StartTool("ffmpeg", arguments);
            }
            process.ErrorDataReceived += (sender, e) => errors.AppendLine(e.Data);
            process.BeginErrorReadLine();
            string line;
            while ((line = process.StandardOutput.ReadLine()) != null)
            {
                long microseconds;
                if (line.StartsWith("out_time_us=") && long.TryParse(line.Substring(12), out microseconds) && info.Duration.Ticks > 0)
                {
                    double value = Math.Min(100, microseconds * 10.0 / info.Duration.Ticks * 100);
                    ReportProgress(false, value);
                    ReportProgress(true, (index + value / 100) * 100 / count);
                }
            }
            process.WaitForExit();
            lock (processLock)
            {
                exitCode = process.ExitCode;
                process.Dispose();
                process = null;
            }
            if (worker.CancellationPending)
                return;
            if (exitCode != 0)
            {
                File.Delete(item.OutFilePath);
                if (errors.ToString().Contains("Decoder (codec"))
                    throw new ConversionException(ConversionError.UnsupportedCodec, errors.ToString());
                throw new MediaConverterException(3, errors.ToString());
            }
            if (info.HasArtwork)
                info.ArtworkFileName = ExtractArtwork(item.InputFilePath);
        }

        private void ReportProgress(bool isTotal, double value)
        {
            ProgressChanged?.Invoke(this, new ProgressChangedEventArgs((int)value, new ProgressState(isTotal, value)));
        }

        // Saves the file's cover picture in the temp folder; null when that fails.
        private string ExtractArtwork(string inputFilePath)
        {
            string artworkFile = Path.Combine(tempPath ?? Path.GetTempPath(), Path.GetRandomFileName() + ".jpg");
            using (Process tool = FileUtils.StartTool("ffmpeg", "-y -v error -i " + FileUtils.Quote(inputFilePath) + " -map 0:v:0 -frames:v 1 " + FileUtils.Quote(artworkFile)))
            {
                tool.StandardError.ReadToEnd();
                tool.WaitForExit();
                return tool.ExitCode == 0 ? artworkFile : null;
            }
        }

        // Reads a file's audio streams, length, tags and cover with ffprobe; null when it has no
        // audio stream.
        public static ConversionItem Open(string filePath)
        {
            Dictionary<string, string> values = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
            using (Process tool = FileUtils.StartTool("ffprobe", "-v error -of flat -show_entries format=duration:format_tags:stream=codec_type,codec_name:stream_tags=language:stream_disposition=attached_pic " + FileUtils.Quote(filePath)))
            {
                string line;
                while ((line = tool.StandardOutput.ReadLine()) != null)
                {
                    int equals = line.IndexOf('=');
                    if (equals > 0)
                        values[line.Substring(0, equals)] = line.Substring(equals + 1).Trim('"').Replace("\\\"", "\"");
                }
                tool.WaitForExit();
            }
            TrackSet trackSet = new TrackSet();
            ConversionInfo info = new ConversionInfo();
            string codecType;
            for (int n = 0; values.TryGetValue("streams.stream." + n + ".codec_type", out codecType); n++)
            {
                string prefix = "streams.stream." + n + ".";
                if (codecType == "audio")
                {
                    string language;
                    values.TryGetValue(prefix + "tags.language", out language);
                    int number = trackSet.Tracks.Count;
                    trackSet.Tracks.Add(new TrackSet.BasicTrackInfo { InternalIndex = number, Name = ((number + 1) + ": " + values[prefix + "codec_name"] + " " + language).Trim() });
                }
                else if (codecType == "video" && Get(values, prefix + "disposition.attached_pic") == "1")
                    info.HasArtwork = true;
            }
            if (trackSet.Tracks.Count == 0)
                return null;
            double seconds;
            if (double.TryParse(Get(values, "format.duration"), NumberStyles.Float, CultureInfo.InvariantCulture, out seconds))
                info.Duration = TimeSpan.FromSeconds(seconds);
            info.Title = Get(values, "format.tags.title");
            info.Artist = Get(values, "format.tags.artist");
            info.Album = Get(values, "format.tags.album");
            info.SelectedAudioTrackIds.Add(0);
            return new ConversionItem { InputFilePath = filePath, Info = info, TrackSet = trackSet };
        }

        private static string Get(Dictionary<string, string> values, string name)
        {
            string value;
            return values.TryGetValue(name, out value) ? value : null;
        }
    }
}
