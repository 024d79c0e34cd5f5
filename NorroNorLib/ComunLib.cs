#pragma warning disable 1591

#region Using directives

using System;
using System.Configuration;
using System.Globalization;
using System.Net.NetworkInformation;
using System.Resources;

#endregion

namespace NorroNorLib
{
    /// <summary>
    /// What every window of NorroNor Solution shares: the session's properties, the trial rule,
    /// the language texts and the environment.
    /// </summary>
    public static class ComunLib
    {
        public enum UserTypes { Unknown, CORRECTOR }

        /// <summary>
        /// Length of the free trial, counted from the install date.
        /// </summary>
        public const int NorroNorSOLUTION_DaysFreeTrial = 30;

        /// <summary>
        /// The one format in which InstallDate is stored, whatever the user's culture.
        /// </summary>
        public const string DATE_FORMAT = "yyyy-MM-dd";

        /// <summary>
        /// Base address of the test shop, on this machine.
        /// </summary>
        public const string URL_TEST = "http://localhost/NorroNor/";

        public const string SERVICE_USER = "NorroNorSolution";

        private static readonly ResourceManager spanishTexts =
            new ResourceManager("NorroNorLib.Resources.Spanish", typeof(ComunLib).Assembly);
        private static readonly ResourceManager englishTexts =
            new ResourceManager("NorroNorLib.Resources.English", typeof(ComunLib).Assembly);

        /// <summary>
        /// The session's properties; null until a window creates them.
        /// </summary>
        public static NorroNorGeneralProperties GeneralProperties { get; set; }


        public static DateTime GetDateToDateTime(string date)
        {
            return DateTime.ParseExact(date, DATE_FORMAT, CultureInfo.InvariantCulture);
        }


        /// <summary>
        /// Whole calendar days from one date to the other, whatever the time of day.
        /// </summary>
        public static int GetDays(DateTime from, DateTime to)
        {
            return (to.Date - from.Date).Days;
        }


        /// <summary>
        /// The text of the key in the session's language: Spanish, or English otherwise. Throws
        /// for a key that the language resources don't hold.
        /// </summary>
        public static string GetStringFromLanRes(string key)
        {
            ResourceManager texts = GeneralProperties != null
                && GeneralProperties.Language == NorroNorGeneralProperties.LanguageType.SPANISH
                ? spanishTexts : englishTexts;
            string text = texts.GetString(key, CultureInfo.InvariantCulture);
            if (text == null)
            {
                throw new ArgumentException("No language text for the key: " + key, "key");
            }
            return text;
        }


        public static bool IsProductionEnvironment()
        {
#if DEBUG
            return false;
#else
            return true;
#endif
        }


        public static string GetVersion()
        {
            return typeof(ComunLib).Assembly.GetName().Version.ToString();
        }


        public static bool ThereIsInternetConnexion()
        {
            return NetworkInterface.GetIsNetworkAvailable();
        }


        /// <summary>
        /// The web service's password, from the program's settings (appSettings key
        /// ServicePassword); empty where it is not set.
        /// </summary>
        public static string GetServicePassword()
        {
            return ConfigurationManager.AppSettings["ServicePassword"] ?? String.Empty;
        }
    }
}
