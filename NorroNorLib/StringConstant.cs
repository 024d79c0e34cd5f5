/*
 * Gathers string constants for MainWindow in two groups. The first is four punctuation and spacing
 * pieces used as literal text; the second is names of entries in the Spanish and English
 * resources.
 */
#pragma warning disable 1591

namespace NorroNorLib
{
    /// <summary>
    /// The texts that MainWindow names: a language resource key where it passes the constant to
    /// ComunLib.GetStringFromLanRes, otherwise the short text that it joins to the others.
    /// </summary>
    public static class StringConstant
    {
        /// <summary>
        /// These are never looked up; they are joined as they are, so they read the same in both
        /// languages.
        /// </summary>
        public const string STRING_SPACE_1 = " ";
        public const string STRING_1156 = ".";
        public const string STRING_1392 = "(";
        public const string STRING_1440 = ")";

        /// <summary>
        /// Each value must match a resource name in both languages, or GetStringFromLanRes throws
        /// ArgumentException; LanguageTests checks every one passed through that call. Being const,
        /// the values are copied into the code that uses them at compile time, so a changed value
        /// reaches MainWindow only once it is rebuilt. RegisterControl passes btnCancel as a
        /// literal, so it and STRING_1474 name one resource entry.
        /// </summary>
        public const string STRING_1116 = "labelManyThanks";
        public const string STRING_1178 = "labelTrialPeriodEndsIn";
        public const string STRING_1228 = "labelDays";
        public const string STRING_1244 = "labelTrialPeriodEnded";
        public const string STRING_1294 = "labelEvaluate";
        public const string STRING_1318 = "labelPurchase";
        public const string STRING_1332 = "labelPurchaseKey";
        public const string STRING_1362 = "labelOrderOnline";
        public const string STRING_1398 = "labelNecessaryInternet";
        public const string STRING_1446 = "labelClickOrder";
        public const string STRING_1474 = "btnCancel";
        public const string STRING_1494 = "btnOrder";
        public const string STRING_1512 = "labelYouWillReceiveKey";
        public const string STRING_1554 = "labelName";
        public const string STRING_1576 = "labelKey";
        public const string STRING_1608 = "helpName";
        public const string STRING_1666 = "helpQuestion2";
        public const string STRING_1706 = "titleQuestion2";
        public const string STRING_1750 = "helpQuestion3";
        public const string STRING_1796 = "titleQuestion3";
        public const string STRING_1860 = "helpQuestion4";
        public const string STRING_1920 = "titleQuestion4";
        public const string STRING_1994 = "helpQuestion5";
        public const string STRING_2056 = "titleQuestion5";
        public const string STRING_2396 = "messageNoInternetConnexion";
        public const string STRING_2448 = "titleOrderOnline";
        public const string STRING_2496 = "titlePurchaseKey";
        public const string STRING_2576 = "messageKeySaved";
        public const string STRING_2666 = "titleKeySaved";
        public const string STRING_2752 = "messageKeyNotSaved";
        public const string STRING_2846 = "titleKeyNotSaved";
        public const string STRING_2936 = "messageNameAndKeyRequired";
    }
}
