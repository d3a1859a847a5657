using System;
using System.Globalization;
using System.IO;

namespace SunnyUI.Localization
{
    public static class FormGenerator
    {
        /// <summary>
        /// The language file of a culture: Language/{name}.ini beside the program.
        /// </summary>
        public static string LanguageFile(CultureInfo culture) =>
            Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Language", culture.Name + ".ini");
    }
}
