using System;
using System.IO;
using System.Text.RegularExpressions;

namespace SmsWin
{
    public class Utils
    {
        /// <summary>
        /// The lines of config.txt beside the program; the first line is the server URL. Null when
        /// the file is missing.
        /// </summary>
        public static string[] getConfig()
        {
            string file = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "config.txt");
            if (!File.Exists(file))
                return null;
            return File.ReadAllLines(file);
        }

        /// <summary>
        /// A mobile number is valid when its normalized form is 09 followed by nine digits.
        /// </summary>
        public static bool CheckMobile(string mobile)
        {
            if (string.IsNullOrEmpty(mobile))
                return false;
            return Regex.IsMatch(normalizeMobileNumber(mobile.Trim()), @"^09\d{9}$");
        }

        public static string normalizeMobileNumber(string mobile)
        {
            if (mobile.StartsWith("0098"))
            {
                mobile = "0" + mobile.Substring(4);
            }
            else if (mobile.StartsWith("+98"))
            {
                mobile = "0" + mobile.Substring(3);
            }
            else if (mobile.StartsWith("98"))
            {
                mobile = "0" + mobile.Substring(2);
            }
            else if (mobile.StartsWith("9"))
            {
                mobile = "0" + mobile;
            }

            return mobile;
        }
    }
}
