using System.Drawing;
using System.IO;

namespace FreeAudioCDBurner.Properties
{
    internal static class Resources
    {
        // MainIcon.ico: a blank placeholder icon.
        internal static Icon MainIcon
        {
            get
            {
                using (Stream stream = typeof(Resources).Assembly.GetManifestResourceStream("MainIcon.ico"))
                    return new Icon(stream);
            }
        }
    }
}
