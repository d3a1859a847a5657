/*
 * Supplies three ready CultureInfo values, built from locale identifiers, for the translator's
 * Translate and Save.
 */
using System.Globalization;

namespace SunnyUI.Localization
{
    /// <summary>
    /// 语言翻译
    /// </summary>
    public static class CultureInfos
    {
        public static CultureInfo SimplifiedChinese = new CultureInfo(2052);

        public static CultureInfo TraditionalChinese = new CultureInfo(1028);

        public static CultureInfo English = new CultureInfo(1033);
    }
}
