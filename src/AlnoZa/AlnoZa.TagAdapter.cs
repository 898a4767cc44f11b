using System.IO;
using AlnoZa.AppFxApi;

namespace AlnoZa.TagAdapter
{
    public interface IMediaTagsWriter
    {
        bool Initialized { get; }

        void Init(string path);
        void SetTempPath(string path);
        void Write(string filePath, ConversionInfo info);
    }

    // Writes the title, artist, album and cover picture into a converted file with TagLibSharp.
    public class MediaTagsWriter : IMediaTagsWriter
    {
        private string tempPath;

        public bool Initialized { get; private set; }

        // path: the folder that holds the tag library.
        public void Init(string path)
        {
            Initialized = File.Exists(Path.Combine(path, "TagLibSharp.dll"));
        }

        public void SetTempPath(string path)
        {
            tempPath = path;
        }

        // The tags are written into a copy in the temp folder, which then replaces the file, so a
        // failed write leaves the converted file as it was.
        public void Write(string filePath, ConversionInfo info)
        {
            string tempFile = Path.Combine(tempPath ?? Path.GetTempPath(), Path.GetRandomFileName() + Path.GetExtension(filePath));
            File.Copy(filePath, tempFile, true);
            using (TagLib.File file = TagLib.File.Create(tempFile))
            {
                TagLib.Tag tag = file.GetTag(TagLib.TagTypes.Id3v2, true);
                tag.Title = info.Title;
                tag.Performers = string.IsNullOrEmpty(info.Artist) ? new string[0] : new[] { info.Artist };
                tag.Album = info.Album;
                if (!string.IsNullOrEmpty(info.ArtworkFileName) && File.Exists(info.ArtworkFileName))
                    tag.Pictures = new TagLib.IPicture[] { new TagLib.Picture(info.ArtworkFileName) };
                file.Save();
            }
            File.Delete(filePath);
            File.Move(tempFile, filePath);
        }
    }
}
