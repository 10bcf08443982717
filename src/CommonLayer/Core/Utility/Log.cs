using System;
using System.IO;

namespace jalneLin.Filing.CommonLayer.Core.Utility
{
    /// <summary>
    /// Appends one tab-separated line per record, UTC time first, to Logs/access.log under the
    /// data root.
    /// </summary>
    public class Log
    {
        public static Log Access { get; } = new Log();

        public void Record(params string[] values)
        {
            DirectoryInfo folder = Directory.CreateDirectory(Path.Combine(Config.Instance.GetAppSetting("DataRoot"), "Logs"));
            File.AppendAllText(Path.Combine(folder.FullName, "access.log"), DateTime.UtcNow.ToString("o") + "\t" + string.Join("\t", values) + Environment.NewLine);
        }
    }
}
