/*
 * Writes two lines to a memory stream, reads them back to the console, then logs two trace entries
 * and an exception through Logger.
 */
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;

namespace Common
{
    public class Program
    {
        public static void Main()
        {
            // Logger entries reach Trace listeners, so this one makes them appear on the console.
            Trace.Listeners.Add(new ConsoleTraceListener());

            var stream = new MemoryStream();
            var writer = new BinaryWriter(stream);
            writer.WriteLine("first line");
            writer.WriteLine("second line");

            // Rewind first, because the writer left the position at the end, where the reader
            // would start past both lines.
            stream.Position = 0;
            var reader = new BinaryReader(stream);
            System.Console.WriteLine(reader.ReadLine());
            System.Console.WriteLine(reader.ReadLine());

            Logger.WriteTrace("example started");
            Logger.WriteTrace("lines read", TraceLevel.Normal, new KeyValuePair<string, object>("count", 2));
            Logger.WriteException(new InvalidDataException("example failure"), new KeyValuePair<string, object>("count", 2));
        }
    }
}
