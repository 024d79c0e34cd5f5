#pragma warning disable 1591

#region Using directives

using System;
using System.IO;
using System.Xml.Linq;

#endregion

namespace NorroNorLib
{
    /// <summary>
    /// Saves and reads the session's properties in one XML file in the user's application-data
    /// folder, subfolder NorroNor.
    /// </summary>
    public class ConfigurationDataDB
    {
        private static string GetFilePath()
        {
            return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData),
                "NorroNor", "Configuration.xml");
        }


        /// <summary>
        /// Loads the saved configuration into ComunLib.GeneralProperties. False where nothing is
        /// saved or it can't be read, and then GeneralProperties is left as it was.
        /// </summary>
        public bool ReadConfigData()
        {
            try
            {
                string filePath = GetFilePath();
                if (!File.Exists(filePath)) { return false; }

                XElement root = XElement.Load(filePath);
                NorroNorGeneralProperties properties = new NorroNorGeneralProperties();
                // Case is ignored, so a file saved as "Spanish" or "English" is still read.
                properties.Language = (NorroNorGeneralProperties.LanguageType)Enum.Parse(
                    typeof(NorroNorGeneralProperties.LanguageType), (string)root.Element("Language"), true);
                properties.LicensedTo = (string)root.Element("LicensedTo");
                properties.InstallDate = (string)root.Element("InstallDate");
                properties.ShowRegisterWindow = (bool)root.Element("ShowRegisterWindow");
                properties.UserEmail = (string)root.Element("UserEmail");
                ComunLib.GeneralProperties = properties;
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }


        /// <summary>
        /// Saves ComunLib.GeneralProperties with the given user type. False where it can't write.
        /// </summary>
        public bool SetConfigData(ComunLib.UserTypes userType)
        {
            try
            {
                NorroNorGeneralProperties properties = ComunLib.GeneralProperties;
                XElement root = new XElement("NorroNorConfiguration",
                    new XElement("UserType", userType),
                    new XElement("Language", properties.Language),
                    new XElement("LicensedTo", properties.LicensedTo),
                    new XElement("InstallDate", properties.InstallDate),
                    new XElement("ShowRegisterWindow", properties.ShowRegisterWindow),
                    new XElement("UserEmail", properties.UserEmail));

                string filePath = GetFilePath();
                Directory.CreateDirectory(Path.GetDirectoryName(filePath));
                root.Save(filePath);
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }
    }
}
