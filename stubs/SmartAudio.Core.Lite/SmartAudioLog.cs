// Stand-in for the host audio framework (SmartAudio.Core.Lite), which is absent here.
// The host's log: each entry goes to System.Diagnostics.Trace.

using System;
using System.Diagnostics;

namespace SmartAudio.Core
{
    public enum Severity
    {
        SevDebug,
        Full,
        Info,
        Informational,
        normal,
        warning,
        Error,
        SevFail,
        CRITICAL,
        FatalError
    }

    public static class SmartAudioLog
    {
        public static void Log(string source, Severity severity, string message)
        {
            Trace.WriteLine(severity + " " + source + ": " + message);
        }

        public static void Log(string source, Severity severity, Exception exception)
        {
            Log(source, severity, Convert.ToString(exception));
        }

        public static void Log(string source, Severity severity, string message, Exception exception)
        {
            Log(source, severity, message + " " + exception);
        }
    }
}
