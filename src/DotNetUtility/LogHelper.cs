using System;

namespace DotNetUtility
{
    /// <summary>
    /// Writes each error message, with its exception, as a line to standard error.
    /// </summary>
    public class LogHelper
    {
        public static readonly LogHelper Instance = new LogHelper();

        public void Error(string message)
        {
            this.Error(message, null);
        }

        public void Error(string message, Exception exception)
        {
            Console.Error.WriteLine(null == exception ? message : message + " " + exception);
        }

        public void ErrorFormat(string format, params object[] args)
        {
            this.Error(string.Format(format, args));
        }
    }
}
