/*
 * Checks the days left in the trial: thirty minus the whole days since the stored install date.
 */
using System;
using System.Globalization;
using NorroNorLib;
using Xunit;

namespace NorroNorLib.Tests
{
    public class TrialTests
    {
        // The days left, worked out as MainWindow and RegisterWindow do from the stored install date.
        private static int DaysLeft(NorroNorGeneralProperties properties)
        {
            ComunLib.GeneralProperties = properties;
            DateTime installDate = ComunLib.GetDateToDateTime(ComunLib.GeneralProperties.InstallDate);
            return ComunLib.NorroNorSOLUTION_DaysFreeTrial - ComunLib.GetDays(installDate, DateTime.Now);
        }

        private static NorroNorGeneralProperties InstalledDaysAgo(int days)
        {
            return new NorroNorGeneralProperties
            {
                InstallDate = DateTime.Today.AddDays(-days).ToString(ComunLib.DATE_FORMAT, CultureInfo.InvariantCulture)
            };
        }

        [Fact]
        public void TheTrialRunsThirtyDaysFromTheInstallDate()
        {
            // A new instance is installed today, so 30 - 0 = 30, and twelve days back gives 30 -
            // 12 = 18. At thirty days it is 30 - 30 = 0 and at forty-five 30 - 45 = -15, so the
            // trial ends on day thirty and the count then goes negative.
            Assert.Equal(30, DaysLeft(new NorroNorGeneralProperties()));
            Assert.Equal(18, DaysLeft(InstalledDaysAgo(12)));
            Assert.True(DaysLeft(InstalledDaysAgo(30)) <= 0);
            Assert.True(DaysLeft(InstalledDaysAgo(45)) <= 0);
        }
    }
}
