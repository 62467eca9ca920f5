/*
 * Static logging front end over Enterprise Library's Logger. Exceptions are always written under
 * the Exception category. Trace messages are first filtered against the TraceLogLevel app setting,
 * then written under Trace. Both kinds take optional key/value parameters, which are copied into a
 * dictionary.
 */
using System.Collections.Generic;
using System.Diagnostics;
using System.Configuration;

namespace Common
{
    public enum TraceLevel : byte
    {
        Silence = 0,
        Normal = 1,
        Verbose = 2
    }

    public class Logger
    {
        public static void WriteException(System.Exception ex)
        {
            WriteException(ex, new KeyValuePair<string, object>[0]);
        }

        public static void WriteException(System.Exception ex, params KeyValuePair<string, object>[] parameters)
        {
            var dict = new Dictionary<string, object>();

            foreach (var param in parameters)
                dict.Add(param.Key, param.Value);

            Microsoft.Practices.EnterpriseLibrary.Logging.Logger.Write(ex, "Exception", 0, 0, TraceEventType.Error, "Exception", dict);
        }

        public static void WriteTrace(string message)
        {
            // Silence is the lowest level, so this overload passes the filter at every configured
            // level.
            WriteTrace(message, TraceLevel.Silence, new KeyValuePair<string, object>[0]);
        }

        public static void WriteTrace(string message, TraceLevel level)
        {
            WriteTrace(message, level, new KeyValuePair<string, object>[0]);
        }

        public static void WriteTrace(string message, TraceLevel level, params KeyValuePair<string, object>[] parameters)
        {
            TraceLevel logLevel;
            try
            {
                // This is read and parsed case-insensitively on every call; a missing or
                // unparseable setting falls back to Silence.
                logLevel = (TraceLevel)System.Enum.Parse(typeof(TraceLevel), ConfigurationManager.AppSettings["TraceLogLevel"], true);
            }
            catch (System.Exception)
            {
                logLevel = TraceLevel.Silence;
            }

            // Messages above the configured level are dropped; for example, Verbose (2) is skipped
            // under Normal (1).
            if (level > logLevel)
                return;

            var dict = new Dictionary<string, object>();

            foreach (var param in parameters)
                dict.Add(param.Key, param.Value);

            Microsoft.Practices.EnterpriseLibrary.Logging.Logger.Write(message, "Trace", (int)level, 0, TraceEventType.Information, "Trace information (debug)", dict);
        }
    }
}
