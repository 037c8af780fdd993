/*
 * Appends one line per call to Log.txt beside the executable, stamped to the minute; once the file
 * exceeds 10241024 bytes, the next write overwrites it and starts over.
 */
using System;
using System.IO;

namespace BrateTec.Helper
{
    public static class MELMEZAFileLogger
    {
        public static void WriteLog(string msg)
        {
            string LogfilePath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Log.txt");

            FileInfo fi = new FileInfo(LogfilePath);

            var append = true;
            // Length throws if the file does not exist yet; the empty catch keeps append true, and
            // StreamWriter then creates the file.
            try
            {
                if (fi.Length > 10241024L)
                {
                    append = false;
                }
            }
            catch
            { }

            using (StreamWriter w = new StreamWriter(LogfilePath, append))
            {
                w.WriteLine(DateTime.Now.ToString("yyyy-MM-dd HH:mm") + "    " + msg);
            }

        }
    }
}
