/*
 * Line-oriented text exchange over binary streams. WriteLine appends CR LF to each string, and
 * ReadLine reads characters until that CR LF pair and returns the text without it.
 */
using System;
using System.IO;
using System.Threading;

namespace Common
{
    public static class Extensions
    {
        public static string ReadLine(this BinaryReader reader)
        {
            string result = string.Empty;
            int prev = -1;
            while (true)
            {
                int cur;
                int retryCount = 0;
                do
                {
                    // After 11 failed reads, with sleeps of 0, 10, ... 100 ms (550 ms total), this
                    // returns whatever was read, without stripping a terminator.
                    if (retryCount > 10) return result;
                    cur = reader.Read();
                    if (cur < 0)
                    {
                        Thread.Sleep(retryCount * 10);
                    }
                    retryCount++;
                } while (cur < 0);

                result += Convert.ToChar(cur);

                // A lone CR stays as text; only CR directly followed by LF ends the line, so
                // "ab\r\n" yields "ab".
                if (prev == '\r' && cur == '\n')
                {
                    return result.Substring(0, result.Length - 2);
                }
                prev = cur;
            }
        }

        public static void WriteLine(this BinaryWriter writer, string line)
        {
            int len = line.Length;
            char[] buff = new char[len + 2];
            line.CopyTo(0, buff, 0, len);
            buff[len] = '\r';
            buff[len + 1] = '\n';
            writer.Write(buff, 0, len + 2);
        }
    }
}
