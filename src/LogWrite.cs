using System;
using System.IO;

namespace LanleVex
{
    public static class LogWrite
    {
        /// <summary>
        /// Appends one time-stamped line to LanleVex.log beside the executable.
        /// </summary>
        public static void write(string message)
        {
            string path = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "LanleVex.log");
            File.AppendAllText(path, DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + " " + message + Environment.NewLine);
        }
    }
}
