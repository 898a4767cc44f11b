using System;
using System.Collections.Generic;
using System.Threading;
using System.Windows.Forms;
using AlnoZa.AppFx;
using AlnoZa.DiscBurnerApi;
using AlnoZa.Resources;

namespace AlnoZa.BurnUtils
{
    public class BurnEventArgs : EventArgs
    {
        public int Progress;
        public Exception Error;
    }

    // The recorder part of a main window: the recorders, the chosen one, its disc and burning.
    public class BurnMain : DvsMain
    {
        public enum PN
        {
            RecorderIndex,
            TempDirectory
        }

        protected List<DiscRecorder> recorders = DiscRecorders.GetRecorders();
        protected DiscRecorder device;

        // Raised on the burning thread.
        protected event EventHandler<BurnEventArgs> BurnProgress;
        protected event EventHandler<BurnEventArgs> BurnCompleted;

        // Makes the recorder stored as PN.RecorderIndex the one that burns.
        public void SetDevice()
        {
            int index = GetProvider().getInt(PN.RecorderIndex.ToString(), 0);
            device = index >= 0 && index < recorders.Count ? recorders[index] : null;
        }

        // Burning may go on when a recorder is chosen, its disc is blank and the tracks fit on it.
        public bool CheckDiscAccordingToBurnerType()
        {
            if (device == null)
                return false;
            while (!device.IsDiscBlank)
            {
                if (MessageBox.Show(this, string.Format(CommonData.Continue, device.Name), CommonData.Information, MessageBoxButtons.OKCancel, MessageBoxIcon.Information) != DialogResult.OK)
                    return false;
            }
            if (GetTracksLength() > DiscRecorder.Capacity)
            {
                MessageBox.Show(this, CommonData.NotEnoughSpace, CommonData.Warning);
                return false;
            }
            return true;
        }

        protected virtual TimeSpan GetTracksLength()
        {
            return TimeSpan.Zero;
        }

        // Writes the files to the chosen recorder's disc on a thread of its own.
        protected void Burn(IList<string> files)
        {
            DiscRecorder recorder = device;
            new Thread(delegate ()
            {
                BurnEventArgs result = new BurnEventArgs { Progress = 100 };
                try
                {
                    recorder.Burn(files, progress => BurnProgress?.Invoke(this, new BurnEventArgs { Progress = progress }));
                }
                catch (Exception exception)
                {
                    result.Error = exception;
                }
                BurnCompleted?.Invoke(this, result);
            }) { IsBackground = true }.Start();
        }
    }
}
