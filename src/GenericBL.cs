/*
 * Reads error-logging settings and appends exception details to a log file under the web
 * application.
 */
using System;
using System.Configuration;
using System.IO;
using System.Web;

namespace FT.GenericBL
{
    public static class GenericConfigManager
    {
        /// <summary>
        /// Parsed once, when the class is first used; a missing or non-boolean setting makes that
        /// first use throw.
        /// </summary>
        public static readonly bool EXCEPTION_STACKTRACE_STATUS = bool.Parse(ConfigurationManager.AppSettings["ExceptionStackTraceStatus"]);
    }

    public static class ErrorLog
    {
        public static void WriteLog(string page, string method, bool stackTraceStatus, Exception ex)
        {
            File.AppendAllText(HttpContext.Current.Server.MapPath(ConfigurationManager.AppSettings["ErrorLogFile"]),
                DateTime.Now + " " + page + " " + method + ": " + ex.Message + Environment.NewLine + (stackTraceStatus ? ex.StackTrace + Environment.NewLine : ""));
        }
    }
}
