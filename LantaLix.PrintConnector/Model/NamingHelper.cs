using System;

namespace LantaLix.PrintConnector.Model
{
    public static class NamingHelper
    {
        /// <summary>
        /// The PDF's file name from a printer's pattern: %username% is the user, %filename% the
        /// name given, %date% and %time% the moment of the call; ".pdf" is added.
        /// </summary>
        public static string GetNameFromPattern(string pattern, string name)
        {
            var now = DateTime.Now;
            var fileName = pattern
                .Replace("%username%", Environment.UserName)
                .Replace("%filename%", name)
                .Replace("%date%", now.ToString("yyyyMMdd"))
                .Replace("%time%", now.ToString("HHmmss"));
            return fileName + ".pdf";
        }
    }
}
