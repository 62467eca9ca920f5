/*
 * Forwards exception logging unchanged to Logger.WriteException.
 */
using System;

namespace Common
{
    public class Loger
    {
        /// <summary>
        /// A null ex is passed through unchecked.
        /// </summary>
        public static void WriteException(Exception ex) { Logger.WriteException(ex); }
    }
}
