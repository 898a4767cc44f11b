// Stand-in for the disc recorders and their drivers, which this machine does not have.
// A recorder is a folder: the folder named by the environment variable DISC_RECORDERS (else
// DiscRecorders in the temp folder) holds one sub-folder per recorder, and two are made when
// there are none. A recorder's disc is a blank 80-minute CD-R while its folder holds no tracks;
// burning writes the tracks into it as Track01.wav, Track02.wav, ... in order.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace AlnoZa.DiscBurnerApi
{
    public class DiscRecorder
    {
        public static readonly TimeSpan Capacity = TimeSpan.FromMinutes(80);

        public string Name { get; private set; }
        public string Folder { get; private set; }

        public DiscRecorder(string folder)
        {
            Folder = folder;
            Name = Path.GetFileName(folder);
        }

        public bool IsDiscBlank
        {
            get { return Directory.GetFiles(Folder, "Track*.wav").Length == 0; }
        }

        // Writes the files as tracks in their order, reporting the percentage written.
        public void Burn(IList<string> files, Action<int> progress)
        {
            long total = Math.Max(1, files.Sum(file => new FileInfo(file).Length));
            long written = 0;
            byte[] buffer = new byte[1 << 20];
            for (int i = 0; i < files.Count; i++)
            {
                using (FileStream input = File.OpenRead(files[i]))
                using (FileStream output = File.Create(Path.Combine(Folder, string.Format("Track{0:00}.wav", i + 1))))
                {
                    int count;
                    while ((count = input.Read(buffer, 0, buffer.Length)) > 0)
                    {
                        output.Write(buffer, 0, count);
                        written += count;
                        progress((int)(written * 100 / total));
                    }
                }
            }
        }

        public override string ToString()
        {
            return Name;
        }
    }

    public static class DiscRecorders
    {
        public static List<DiscRecorder> GetRecorders()
        {
            string root = Environment.GetEnvironmentVariable("DISC_RECORDERS");
            if (string.IsNullOrEmpty(root))
                root = Path.Combine(Path.GetTempPath(), "DiscRecorders");
            if (!Directory.Exists(root) || Directory.GetDirectories(root).Length == 0)
            {
                Directory.CreateDirectory(Path.Combine(root, "Recorder 1"));
                Directory.CreateDirectory(Path.Combine(root, "Recorder 2"));
            }
            return Directory.GetDirectories(root).OrderBy(folder => folder, StringComparer.Ordinal).Select(folder => new DiscRecorder(folder)).ToList();
        }
    }
}
