using System.IO;
using AlnoZa.AppFx;
using AlnoZa.AppFxApi;
using AlnoZa.Utils;
using NLog;
using NLog.Config;
using NLog.Targets;

namespace Startup
{
    static class StartupHelper
    {
        // Sets up the log with the level stored in the registry (an NLog ordinal; Error when absent).
        internal static void Initialize()
        {
            DvsMain.Log = LogManager.GetLogger("FreeAudioCDBurner");
            SetLogLevel(Regedit.ReadInt(false, Programs.BRARENIA_REG_ROOT + Defs.PN.Logger.ToString(), Defs.PN.LogLevel.ToString(), LogLevel.Error.Ordinal));
        }

        internal static void SetLogLevel(int level)
        {
            FileTarget target = new FileTarget("file") { FileName = Path.Combine(Path.GetTempPath(), "FreeAudioCDBurner.log") };
            SimpleConfigurator.ConfigureForTargetLogging(target, LogLevel.FromOrdinal(level));
        }
    }
}
