// Stand-in for Enterprise Library's Logging block, which no registry serves: the one Write that
// Common.Logger calls, handing the entry as one line to the trace listeners.
using System.Collections.Generic;
using System.Diagnostics;

namespace Microsoft.Practices.EnterpriseLibrary.Logging
{
    public static class Logger
    {
        public static void Write(object message, string category, int priority, int eventId, TraceEventType severity, string title, IDictionary<string, object> properties)
        {
            string line = severity + " " + priority + " " + eventId + " " + title + ": " + message;
            foreach (var property in properties)
                line += " " + property.Key + "=" + property.Value;
            // Unlike Enterprise Library, writes straight to Trace.
            Trace.WriteLine(line, category);
        }
    }
}
