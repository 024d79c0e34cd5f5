#pragma warning disable 1591

#region Using directives

using System;
using System.Globalization;

#endregion

namespace NorroNorLib
{
    /// <summary>
    /// The session's settings, saved and read by ConfigurationDataDB.
    /// </summary>
    public class NorroNorGeneralProperties
    {
        /// <summary>
        /// NONE until a language is saved.
        /// </summary>
        public enum LanguageType { NONE, SPANISH, ENGLISH }

        public const string PRODUCT_ID = "NORRONOR-SOLUTION";

        public LanguageType Language { get; set; }
        public string LicensedTo { get; set; }
        public string InstallDate { get; set; }
        public bool ShowRegisterWindow { get; set; }
        public string UserEmail { get; set; }

        public string ProductId { get { return PRODUCT_ID; } }
        public string ProductVersion { get { return ComunLib.GetVersion(); } }

        /// <summary>
        /// A new session is installed today, so the first start begins the trial and the first
        /// save keeps that date.
        /// </summary>
        public NorroNorGeneralProperties()
        {
            InstallDate = DateTime.Today.ToString(ComunLib.DATE_FORMAT, CultureInfo.InvariantCulture);
            ShowRegisterWindow = true;
        }
    }
}
