/*
 * Checks language lookup against the real resources. The same key gives the Spanish or English
 * text per session, and an unknown key throws. Every key that the scanned sources pass to
 * GetStringFromLanRes must have non-blank text in both languages.
 */
using System;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using NorroNorLib;
using Xunit;

namespace NorroNorLib.Tests
{
    public class LanguageTests
    {
        private static void UseLanguage(NorroNorGeneralProperties.LanguageType language)
        {
            ComunLib.GeneralProperties = new NorroNorGeneralProperties { Language = language };
        }

        [Fact]
        public void AKeyGivesTheTextOfTheSessionLanguage()
        {
            UseLanguage(NorroNorGeneralProperties.LanguageType.SPANISH);
            Assert.Equal("Cancelar", ComunLib.GetStringFromLanRes(StringConstant.STRING_1474));
            UseLanguage(NorroNorGeneralProperties.LanguageType.ENGLISH);
            Assert.Equal("Cancel", ComunLib.GetStringFromLanRes(StringConstant.STRING_1474));
        }

        [Fact]
        public void AnUnknownKeyThrows()
        {
            UseLanguage(NorroNorGeneralProperties.LanguageType.SPANISH);
            Assert.Throws<ArgumentException>(() => ComunLib.GetStringFromLanRes("RP-0001"));
        }

        [Fact]
        public void EveryKeyTheWindowsPassHasATextInBothLanguages()
        {
            string root = AppContext.BaseDirectory;
            // Climbs from the test's output folder to the folder holding NorroNor.slnx, whose src
            // and NorroNorLib folders are then scanned.
            while (!File.Exists(Path.Combine(root, "NorroNor.slnx"))) { root = Path.GetDirectoryName(root); }
            // Matches a call whose first argument is either a StringConstant field, resolved by
            // reflection to its value, or a quoted literal. A key built any other way is not
            // collected.
            Regex call = new Regex(@"GetStringFromLanRes\(\s*(?:StringConstant\.(?<constant>\w+)|""(?<key>[^""]+)"")");
            string[] keys = new[] { "src", "NorroNorLib" }
                .SelectMany(folder => Directory.GetFiles(Path.Combine(root, folder), "*.cs"))
                .SelectMany(file => call.Matches(File.ReadAllText(file)))
                .Select(match => match.Groups["key"].Success
                    ? match.Groups["key"].Value
                    : (string)typeof(StringConstant).GetField(match.Groups["constant"].Value).GetValue(null))
                .Distinct().ToArray();
            // No StringConstant value is titleWindowException, so this shows literal keys were
            // collected. Together with the constant check it keeps an empty scan from passing the
            // loop below.
            Assert.Contains("titleWindowException", keys);
            Assert.Contains(StringConstant.STRING_2936, keys);

            foreach (var language in new[] { NorroNorGeneralProperties.LanguageType.SPANISH, NorroNorGeneralProperties.LanguageType.ENGLISH })
            {
                UseLanguage(language);
                foreach (string key in keys)
                {
                    // A missing key fails through the ArgumentException from GetStringFromLanRes.
                    // A blank text fails here, with the key as the message.
                    Assert.False(String.IsNullOrWhiteSpace(ComunLib.GetStringFromLanRes(key)), key);
                }
            }
        }
    }
}
