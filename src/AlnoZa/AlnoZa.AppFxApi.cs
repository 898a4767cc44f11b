using System;
using System.Collections.Generic;
using System.ComponentModel;
using Microsoft.Win32;

namespace AlnoZa.AppFxApi
{
    public delegate void VoidStringDelegate(string value);

    public delegate void VoidIntDelegate(int value);

    public static class Defs
    {
        // Names of the settings that the application frame keeps.
        public enum PN
        {
            AvailableThemes,
            CurrentTheme,
            CurrentCulture,
            VersionStr,
            LogLevel,
            Logger
        }
    }

    // A window or dialog that reads its texts again when the language changes.
    public interface ILocalizable
    {
        void Localize();
    }

    public interface IPropsSaveToHelper
    {
        void saveTo(RegistryPropsWriter writer);
    }

    // Writes settings under HKEY_CURRENT_USER\<key>.
    public class RegistryPropsWriter
    {
        private readonly string key;

        public RegistryPropsWriter(string key)
        {
            this.key = key;
        }

        public void write(string name, object value)
        {
            using (RegistryKey regKey = Registry.CurrentUser.CreateSubKey(key))
                regKey.SetValue(name, value);
        }
    }

    // The settings: loaded from the registry key at start, saved there by saveTo.
    public class PropsProvider : IPropsSaveToHelper
    {
        private readonly Dictionary<string, object> values = new Dictionary<string, object>();

        public static PropsProvider Load(string key)
        {
            PropsProvider provider = new PropsProvider();
            using (RegistryKey regKey = Registry.CurrentUser.OpenSubKey(key))
            {
                if (regKey != null)
                    foreach (string name in regKey.GetValueNames())
                        provider.values[name] = regKey.GetValue(name);
            }
            return provider;
        }

        public object get(string name)
        {
            object value;
            return values.TryGetValue(name, out value) ? value : null;
        }

        public string getString(string name)
        {
            object value = get(name);
            return value == null ? null : value.ToString();
        }

        public int getInt(string name, int defaultValue)
        {
            int value;
            return int.TryParse(getString(name), out value) ? value : defaultValue;
        }

        public void set(string name, object value)
        {
            values[name] = value;
        }

        public void saveTo(RegistryPropsWriter writer)
        {
            foreach (KeyValuePair<string, object> pair in values)
                if (pair.Value != null)
                    writer.write(pair.Key, pair.Value);
        }
    }

    // What the converter reports and takes (see AlnoZa.AVConverter.AVConverter).
    public interface IAVConverter
    {
        IList<BasicErrorInfo> ErrorInfos { get; }

        event EventHandler<ProgressChangedEventArgs> ProgressChanged;
        event EventHandler<RunWorkerCompletedEventArgs> Complete;
        event EventHandler<ItemProcessedEventArgs> ItemProcessed;
        event EventHandler<AlnoZa.Utils.EventArgs<int>> ProceedToNextItem;

        void Init(string key, bool bLogCommands);
        void SetTempPath(string path);
        void SetPreset(AlnoZa.Presets.Preset preset);
        void Convert(IList<ConversionItem> items);
        void Cancel();
        void ClientIsReadyToReceiveNotifications(object sender, EventArgs e);
    }

    public class ConversionItem
    {
        public string InputFilePath;
        public string OutFilePath;
        public object Info;
        public object TrackSet;
    }

    public class ConversionInfo
    {
        public string Title;
        public string Artist;
        public string Album;
        public TimeSpan Duration;
        public bool HasArtwork;
        public string ArtworkFileName;
        public List<int> SelectedAudioTrackIds = new List<int>();
    }

    public class TrackSet
    {
        public class BasicTrackInfo
        {
            public string Name;
            // The stream's number among the file's audio streams.
            public int InternalIndex;
        }

        public List<BasicTrackInfo> Tracks = new List<BasicTrackInfo>();
    }

    public class ProgressState
    {
        public bool IsTotal;
        public double Value;

        public ProgressState(bool isTotal, double value)
        {
            IsTotal = isTotal;
            Value = value;
        }
    }

    public class ItemProcessedEventArgs : EventArgs
    {
        public int Index;
        public object State;

        public ItemProcessedEventArgs(int index, object state)
        {
            Index = index;
            State = state;
        }
    }

    public class BasicErrorInfo
    {
        public Exception Exc;

        public BasicErrorInfo(Exception exc)
        {
            Exc = exc;
        }
    }

    public class MediaConverterException : Exception
    {
        public int Code;

        public MediaConverterException(int code, string message) : base(message)
        {
            Code = code;
        }
    }

    public enum ConversionError
    {
        UnsupportedCodec
    }

    public class ConversionException : Exception
    {
        public ConversionError Code;

        public ConversionException(ConversionError code, string message) : base(message)
        {
            Code = code;
        }
    }

    public class InitException : Exception
    {
        public InitException(string message) : base(message)
        {
        }
    }
}
