/*
 * Round-trips the session's properties through ConfigurationDataDB. It also checks the false
 * results for a missing file, a malformed file and a folder that can't be created. The constructor
 * redirects the application-data folder to a fresh temporary folder, so saves never touch the real
 * configuration, and Dispose restores the variable and deletes that folder.
 */
using System;
using System.IO;
using NorroNorLib;
using Xunit;

// The tests share ComunLib.GeneralProperties and the application-data folder.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace NorroNorLib.Tests
{
    /// <summary>
    /// Each test points the application-data folder (XDG_CONFIG_HOME) at a temporary folder of its own.
    /// </summary>
    public class ConfigurationDataDBTests : IDisposable
    {
        private readonly string applicationData = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
        /// <summary>
        /// This is read while the instance is built, before the constructor body changes the
        /// variable, so Dispose can put back the earlier value, null included.
        /// </summary>
        private readonly string previousApplicationData = Environment.GetEnvironmentVariable("XDG_CONFIG_HOME");

        public ConfigurationDataDBTests()
        {
            Directory.CreateDirectory(applicationData);
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", applicationData);
        }

        public void Dispose()
        {
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", previousApplicationData);
            Directory.Delete(applicationData, true);
        }

        [Fact]
        public void WhatIsSavedIsReadBack()
        {
            ComunLib.GeneralProperties = new NorroNorGeneralProperties
            {
                Language = NorroNorGeneralProperties.LanguageType.SPANISH,
                UserEmail = "ana@example.com",
                LicensedTo = "KEY-2026",
                InstallDate = "2026-11-02",
                ShowRegisterWindow = false
            };
            Assert.True(new ConfigurationDataDB().SetConfigData(ComunLib.UserTypes.CORRECTOR));

            // A fresh instance replaces the saved one, so every value checked below can only have
            // come from the file. Its defaults (NONE, today's date, true) differ from what was
            // saved.
            ComunLib.GeneralProperties = new NorroNorGeneralProperties();
            Assert.True(new ConfigurationDataDB().ReadConfigData());
            Assert.Equal(NorroNorGeneralProperties.LanguageType.SPANISH, ComunLib.GeneralProperties.Language);
            Assert.Equal("ana@example.com", ComunLib.GeneralProperties.UserEmail);
            Assert.Equal("KEY-2026", ComunLib.GeneralProperties.LicensedTo);
            Assert.Equal("2026-11-02", ComunLib.GeneralProperties.InstallDate);
            Assert.False(ComunLib.GeneralProperties.ShowRegisterWindow);
        }

        [Fact]
        public void NothingSavedReadsFalse()
        {
            Assert.False(new ConfigurationDataDB().ReadConfigData());
        }

        [Fact]
        public void AFileThatCannotBeReadReadsFalseAndKeepsTheSession()
        {
            Directory.CreateDirectory(Path.Combine(applicationData, "NorroNor"));
            // An unclosed root element makes XElement.Load throw, which ReadConfigData catches.
            File.WriteAllText(Path.Combine(applicationData, "NorroNor", "Configuration.xml"), "<NorroNorConfiguration>");
            NorroNorGeneralProperties session = new NorroNorGeneralProperties();
            ComunLib.GeneralProperties = session;

            Assert.False(new ConfigurationDataDB().ReadConfigData());
            // This proves the failed read did not swap in a new object.
            Assert.Same(session, ComunLib.GeneralProperties);
        }

        [Fact]
        public void AFolderThatCannotBeWrittenSavesFalse()
        {
            // A file named NorroNor where the folder should be makes Directory.CreateDirectory
            // fail, so SetConfigData returns false.
            File.WriteAllText(Path.Combine(applicationData, "NorroNor"), "");
            ComunLib.GeneralProperties = new NorroNorGeneralProperties();

            Assert.False(new ConfigurationDataDB().SetConfigData(ComunLib.UserTypes.Unknown));
        }
    }
}
