/*
 * Checks the CR LF line format of the stream helpers and which Logger entries reach Trace
 * listeners under each TraceLogLevel setting. Traced saves that setting to the executable's
 * config, then captures listener output while one logging call runs.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Diagnostics;
using System.IO;
using Xunit;

namespace Common
{
    public class Tests
    {
        [Fact]
        public void WriteLineEndsTextWithCrLf()
        {
            var stream = new MemoryStream();
            new BinaryWriter(stream).WriteLine("ab");
            // Text is written as its bytes followed by CR (13) and LF (10).
            Assert.Equal(new byte[] { (byte)'a', (byte)'b', 13, 10 }, stream.ToArray());
        }

        [Fact]
        public void ReadLineSplitsOnlyAtCrLfAndHandsBackTheRest()
        {
            var stream = new MemoryStream();
            var writer = new BinaryWriter(stream);
            // A lone CR or LF stays inside the line; only the pair ends it.
            writer.WriteLine("a\rb\nc");
            writer.Write("tail".ToCharArray());
            stream.Position = 0;
            var reader = new BinaryReader(stream);
            Assert.Equal("a\rb\nc", reader.ReadLine());
            Assert.Equal("tail", reader.ReadLine());
        }

        [Fact]
        public void WriteTraceHandsEntriesAtOrBelowTheSettingToListeners()
        {
            // Captured text is "category: message": Trace, then severity, priority 1, event id 0,
            // title, message and each property as key=value.
            Assert.Contains("Trace: Information 1 0 Trace information (debug): hi user=ann",
                Traced("Verbose", () => Logger.WriteTrace("hi", TraceLevel.Normal, new KeyValuePair<string, object>("user", "ann"))));
            // Silence drops even a Normal entry, so nothing is captured.
            Assert.Equal("", Traced("Silence", () => Logger.WriteTrace("hi", TraceLevel.Normal)));
            Assert.Contains("hi", Traced("unreadable", () => Logger.WriteTrace("hi")));
        }

        [Fact]
        public void WriteExceptionHandsExceptionsToListeners()
        {
            Assert.Contains("Exception: Error 0 0 Exception: System.TimeoutException: late user=ann",
                Traced("Verbose", () => Logger.WriteException(new TimeoutException("late"), new KeyValuePair<string, object>("user", "ann"))));
            Assert.Contains("Exception: Error 0 0 Exception: System.TimeoutException: lost",
                Traced("Verbose", () => Loger.WriteException(new TimeoutException("lost"))));
        }

        static string Traced(string setting, Action job)
        {
            var config = ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.None);
            // Remove before Add so the key holds only the new value.
            config.AppSettings.Settings.Remove("TraceLogLevel");
            config.AppSettings.Settings.Add("TraceLogLevel", setting);
            config.Save();
            // Without this refresh ConfigurationManager keeps serving its cached section from
            // before the save.
            ConfigurationManager.RefreshSection("appSettings");
            var writer = new StringWriter();
            var listener = new TextWriterTraceListener(writer);
            Trace.Listeners.Add(listener);
            job();
            // Detach so later tests don't capture this output.
            Trace.Listeners.Remove(listener);
            return writer.ToString();
        }
    }
}
