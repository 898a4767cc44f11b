using System;
using System.Runtime.CompilerServices;

[assembly: InternalsVisibleTo("FreeAudioCDBurner.Tests")]

namespace FreeAudioCDBurner
{
    static class Program
    {
        [STAThread]
        static void Main()
        {
            Launcher.AppLauncher.StartApplication();
        }
    }
}
