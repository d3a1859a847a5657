/*
 * Reads and writes a config class's string texts as a per-culture INI language file. FormGenerator
 * maps a culture to the file path. Load reads each ident into the current instance. Save resets
 * that instance to its defaults and adds only the keys the file lacks.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Specialized;
using System.Globalization;
using System.IO;
using System.Reflection;
using Sunny.UI;
namespace SunnyUI.Localization

{
    /// <summary>
    /// 基础代码语言翻译类
    /// </summary>
    /// <typeparam name="TConfig"></typeparam>
    public class BaseCodeTranslator<TConfig> : BaseConfig<TConfig> where TConfig : BaseCodeTranslator<TConfig>, new()
    {
        /// <summary>
        /// 加载指定区域语言的翻译
        /// </summary>
        /// <param name="culture">区域语言</param>
        public void Translate(CultureInfo culture)
        {
            string filename = FormGenerator.LanguageFile(culture);
            Load(filename);
        }

        /// <summary>
        /// 保存指定区域语言的翻译文件
        /// </summary>
        public  void Save(CultureInfo culture)
        {
            // Resolves the culture's file path and passes it to the string overload below.
            Save(FormGenerator.LanguageFile(culture));
        }

        public override bool Load(string filename)
        {
            // A blank name falls back to the application base directory plus ConfigFile; the throw
            // below fires only if that is still blank.
            if (filename.IsNullOrWhiteSpace())
            {
                filename = StringEx.DealPath(AppDomain.CurrentDomain.BaseDirectory) + ConfigFile;
            }

            if (filename.IsNullOrWhiteSpace())
            {
                throw new ApplicationException("未指定" + typeof(TConfig).Name + "的配置文件路径！");
            }

            // A missing file returns false and leaves current values untouched.
            if (!File.Exists(filename)) return false;

            try
            {
                var idents = ConfigHelper.InitIdents<TConfig>(current);

                foreach (var ident in idents.Values)
                {
                    // Same default section as Save uses, so keys written there are found here.
                    if (ident.Section.IsNullOrEmpty())
                    {
                        ident.Section = "CodeLanguage";
                    }
                }

                IniFile file = new IniFile(filename);
                foreach (var ident in idents.Values)
                {
                    if (ident.IsList)
                    {
                        ident.Values.Clear();
                        NameValueCollection nvc = new NameValueCollection();
                        // List idents use their own section named section, hyphen, key; key Items
                        // with no section reads "CodeLanguage-Items", adding one value per key
                        // found there.
                        file.GetSectionValues(ident.Section + "-" + ident.Key, nvc);
                        foreach (var key in nvc)
                        {
                            ident.Values.Add(file.Read(ident.Section + "-" + ident.Key, key.ToString(), ""));
                        }
                    }
                    else
                    {
                        ident.Value = file.Read(ident.Section, ident.Key, "");
                    }
                }

                ConfigHelper.LoadConfigValue(current, idents);
                return true;
            }
            catch (Exception e)
            {
                // Any read failure is logged and reported as false, not thrown.
                Obsalin.App.Debug("Load: " + e.Message, "Error");
                return false;
            }
        }

        public override void Save(string filename)
        {
            if (filename.IsNullOrWhiteSpace()) return;

            // Resetting first means the file receives default texts, not earlier runtime values.
            BaseConfig<TConfig>.Current.SetDefault();
            var idents = ConfigHelper.InitIdents<TConfig>(BaseConfig<TConfig>.Current);
            LoadConfigValue(idents);
            IniFile file = new IniFile(filename);

            foreach (var ident in idents.Values)
            {
                if (ident.Section.IsNullOrEmpty())
                {
                    ident.Section = "CodeLanguage";
                }

                // Existing keys are never overwritten, so translations already in the file survive
                // and only new keys are added.
                if (!file.KeyExists(ident.Section, ident.Key))
                {
                    file.Write(ident.Section, ident.Key, ident.Value);
                }
            }

            file.UpdateFile();
        }


        /// <summary>
        /// Copies each string property of Current into the ident of the same name, null becoming
        /// empty; an exception ends the loop and is discarded.
        /// </summary>
        private static void LoadConfigValue(ConcurrentDictionary<string, Ident> idents)
        {
            try
            {
                var properties = AttributeEx.GetNeedProperties(Current.GetType());

                foreach (PropertyInfo p in properties)
                {
                    object value = p.GetValue(Current, null);
                    Type type = p.PropertyType;

                    if (type == typeof(string))
                    {
                        idents[p.Name].Value = value == null ? "" : value.ToString();
                    }
                }
            }
            catch
            {
            }
        }
    }
}
