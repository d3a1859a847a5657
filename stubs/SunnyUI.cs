// Stand-in for Sunny.UI, which no registry serves: the controls derive from the WinForms control of
// the same kind and carry the properties that the designer code sets; the settings machinery reads
// and writes real INI files.
using System;
using System.Collections;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

namespace Sunny.UI
{
    public enum UIStyle { Custom, Blue, Green, Orange, Red, Gray, Colorful }

    public enum UIDropDownStyle { DropDown, DropDownList }

    public class UIPanel : Panel
    {
        public Color FillColor { get => BackColor; set => BackColor = value; }
        public Color FillColor2 { get; set; }
        public Color RectColor { get; set; }
        public UIStyle Style { get; set; }
        public Rectangle ZoomScaleRect { get; set; }
    }

    public class UIButton : Button
    {
        public Color FillColor { get => BackColor; set { BackColor = value; ForeColor = Color.White; } }
        public Color FillColor2 { get; set; }
        public Color FillHoverColor { get; set; }
        public Color FillPressColor { get; set; }
        public Color FillSelectedColor { get; set; }
        public Color RectColor { get; set; }
        public Color RectHoverColor { get; set; }
        public Color RectPressColor { get; set; }
        public Color RectSelectedColor { get; set; }
        public UIStyle Style { get; set; }
        public Rectangle ZoomScaleRect { get; set; }
    }

    public class UILabel : Label
    {
        public UIStyle Style { get; set; }
        public Rectangle ZoomScaleRect { get; set; }
    }

    public class UICheckBox : CheckBox
    {
        public Color CheckBoxColor { get; set; }
        public UIStyle Style { get; set; }
        public Rectangle ZoomScaleRect { get; set; }
    }

    public class UITextBox : TextBox
    {
        public Color ButtonFillColor { get; set; }
        public Color ButtonFillHoverColor { get; set; }
        public Color ButtonFillPressColor { get; set; }
        public Color ButtonRectColor { get; set; }
        public Color ButtonRectHoverColor { get; set; }
        public Color ButtonRectPressColor { get; set; }
        public Color FillColor { get => BackColor; set => BackColor = value; }
        public Color FillColor2 { get; set; }
        public Color RectColor { get; set; }
        public Color ScrollBarColor { get; set; }
        public double Maximum { get; set; }
        public bool ShowText { get; set; }
        public string Watermark { get; set; }
        public ContentAlignment TextAlignment { get; set; }
        public UIStyle Style { get; set; }
        public Rectangle ZoomScaleRect { get; set; }
    }

    public class UIComboBox : ComboBox
    {
        public Color FillColor { get => BackColor; set => BackColor = value; }
        public Color FillColor2 { get; set; }
        public Color RectColor { get; set; }
        public Color ItemHoverColor { get; set; }
        public Color ItemSelectBackColor { get; set; }
        public Color ItemSelectForeColor { get; set; }
        public string Watermark { get; set; }
        public ContentAlignment TextAlignment { get; set; }
        public UIStyle Style { get; set; }
        public Rectangle ZoomScaleRect { get; set; }

        public new UIDropDownStyle DropDownStyle
        {
            get => base.DropDownStyle == ComboBoxStyle.DropDownList ? UIDropDownStyle.DropDownList : UIDropDownStyle.DropDown;
            set => base.DropDownStyle = value == UIDropDownStyle.DropDownList ? ComboBoxStyle.DropDownList : ComboBoxStyle.DropDown;
        }
    }

    public class UITabControl : TabControl
    {
        public Color FillColor { get; set; }
        public object Frame { get; set; }
        public string MainPage { get; set; }
        public Color TabSelectedForeColor { get; set; }
        public Color TabSelectedHighColor { get; set; }
        public UIStyle Style { get; set; }
        public Rectangle ZoomScaleRect { get; set; }

        protected override void OnDrawItem(DrawItemEventArgs e)
        {
            var page = TabPages[e.Index];
            var color = e.Index == SelectedIndex ? TabSelectedForeColor : ForeColor;
            TextRenderer.DrawText(e.Graphics, page.Text, Font, e.Bounds, color,
                TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter);
            base.OnDrawItem(e);
        }
    }

    /// <summary>
    /// An edit dialog with OK and Cancel on a bottom panel. OK closes with DialogResult.OK only when
    /// CheckData holds; Cancel closes with DialogResult.Cancel.
    /// </summary>
    public class UIEditForm : Form
    {
        protected UIPanel pnlBtm;
        protected UIButton btnOK;
        protected UIButton btnCancel;

        public Color ControlBoxFillHoverColor { get; set; }
        public Color RectColor { get; set; }
        public UIStyle Style { get; set; }
        public Color TitleColor { get; set; }
        public Rectangle ZoomScaleRect { get; set; }

        public UIEditForm()
        {
            pnlBtm = new UIPanel { Name = "pnlBtm", Dock = DockStyle.Bottom, Height = 55 };
            btnOK = new UIButton { Name = "btnOK", Text = "OK", Size = new Size(110, 35), Location = new Point(483, 12) };
            btnCancel = new UIButton { Name = "btnCancel", Text = "Cancel", Size = new Size(110, 35), Location = new Point(598, 12) };
            btnOK.Click += (s, e) =>
            {
                if (!CheckData()) return;
                DialogResult = DialogResult.OK;
                Close();
            };
            btnCancel.Click += (s, e) =>
            {
                DialogResult = DialogResult.Cancel;
                Close();
            };
            pnlBtm.Controls.Add(btnOK);
            pnlBtm.Controls.Add(btnCancel);
            Controls.Add(pnlBtm);
            StartPosition = FormStartPosition.CenterScreen;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
        }

        protected virtual bool CheckData() => true;

        /// <summary>
        /// Warns and focuses the control when its text is empty.
        /// </summary>
        protected bool CheckEmpty(Control control, string name)
        {
            if (!string.IsNullOrEmpty(control.Text)) return true;
            ShowWarningDialog(name + " cannot be empty.", false);
            control.Focus();
            return false;
        }

        /// <summary>
        /// Shows a modal warning box titled "Warning" with the text and an OK button.
        /// </summary>
        public void ShowWarningDialog(string msg, bool showMask)
        {
            using (var box = new Form { Text = "Warning", Size = new Size(420, 170), StartPosition = FormStartPosition.CenterParent,
                FormBorderStyle = FormBorderStyle.FixedDialog, MaximizeBox = false, MinimizeBox = false })
            {
                var ok = new Button { Text = "OK", DialogResult = DialogResult.OK, Location = new Point(160, 90) };
                box.Controls.Add(new Label { Text = msg, Location = new Point(12, 12), Size = new Size(380, 70) });
                box.Controls.Add(ok);
                box.AcceptButton = ok;
                box.ShowDialog(this);
            }
        }
    }

    public static class StringEx
    {
        public static bool IsNullOrEmpty(this string s) => string.IsNullOrEmpty(s);

        public static bool IsNullOrWhiteSpace(this string s) => string.IsNullOrWhiteSpace(s);

        /// <summary>
        /// The path with a directory separator at its end.
        /// </summary>
        public static string DealPath(string dir)
        {
            if (dir.IsNullOrEmpty()) return dir;
            return dir.EndsWith(Path.DirectorySeparatorChar.ToString()) ? dir : dir + Path.DirectorySeparatorChar;
        }
    }

    public static class AttributeEx
    {
        /// <summary>
        /// The public instance properties that can be read and written.
        /// </summary>
        public static PropertyInfo[] GetNeedProperties(Type type) =>
            type.GetProperties(BindingFlags.Public | BindingFlags.Instance).Where(p => p.CanRead && p.CanWrite).ToArray();
    }

    public class Ident
    {
        public string Section { get; set; } = "";
        public string Key { get; set; }
        public string Value { get; set; } = "";
        public List<string> Values { get; } = new List<string>();
        public bool IsList { get; set; }
    }

    public static class ConfigHelper
    {
        /// <summary>
        /// One ident for each settable property of T, keyed by the property's name.
        /// </summary>
        public static ConcurrentDictionary<string, Ident> InitIdents<T>(T config)
        {
            var idents = new ConcurrentDictionary<string, Ident>();
            foreach (var p in AttributeEx.GetNeedProperties(typeof(T)))
            {
                bool isList = p.PropertyType != typeof(string) && typeof(IList).IsAssignableFrom(p.PropertyType);
                idents[p.Name] = new Ident { Key = p.Name, IsList = isList };
            }
            return idents;
        }

        /// <summary>
        /// Writes the values of the idents back into the properties of config.
        /// </summary>
        public static void LoadConfigValue<T>(T config, ConcurrentDictionary<string, Ident> idents)
        {
            foreach (var ident in idents.Values)
            {
                var p = typeof(T).GetProperty(ident.Key);
                if (ident.IsList)
                {
                    if (p.PropertyType == typeof(List<string>)) p.SetValue(config, new List<string>(ident.Values));
                }
                else if (p.PropertyType == typeof(string))
                {
                    p.SetValue(config, ident.Value);
                }
                else if (!ident.Value.IsNullOrEmpty())
                {
                    p.SetValue(config, Convert.ChangeType(ident.Value, Nullable.GetUnderlyingType(p.PropertyType) ?? p.PropertyType));
                }
            }
        }
    }

    /// <summary>
    /// Settings held in one static instance of TConfig.
    /// </summary>
    public abstract class BaseConfig<TConfig> where TConfig : BaseConfig<TConfig>, new()
    {
        protected static TConfig current;

        public static TConfig Current => current ?? (current = new TConfig());

        public static string ConfigFile => typeof(TConfig).Name + ".ini";

        public virtual void SetDefault() { }

        public abstract bool Load(string filename);

        public abstract void Save(string filename);
    }

    /// <summary>
    /// An INI file read into memory; Write changes the memory and UpdateFile writes it to disk.
    /// </summary>
    public class IniFile
    {
        private readonly string fileName;
        private readonly List<KeyValuePair<string, List<KeyValuePair<string, string>>>> sections =
            new List<KeyValuePair<string, List<KeyValuePair<string, string>>>>();

        public IniFile(string fileName)
        {
            this.fileName = fileName;
            if (!File.Exists(fileName)) return;
            List<KeyValuePair<string, string>> entries = null;
            foreach (var raw in File.ReadAllLines(fileName))
            {
                var line = raw.Trim();
                if (line.Length == 0 || line.StartsWith(";")) continue;
                if (line.StartsWith("[") && line.EndsWith("]"))
                {
                    entries = GetSection(line.Substring(1, line.Length - 2), true);
                    continue;
                }
                int eq = line.IndexOf('=');
                if (eq <= 0 || entries == null) continue;
                entries.Add(new KeyValuePair<string, string>(line.Substring(0, eq).Trim(), line.Substring(eq + 1).Trim()));
            }
        }

        private List<KeyValuePair<string, string>> GetSection(string section, bool create)
        {
            var found = sections.FirstOrDefault(s => string.Equals(s.Key, section, StringComparison.OrdinalIgnoreCase));
            if (found.Value != null || !create) return found.Value;
            var entries = new List<KeyValuePair<string, string>>();
            sections.Add(new KeyValuePair<string, List<KeyValuePair<string, string>>>(section, entries));
            return entries;
        }

        private static int IndexOf(List<KeyValuePair<string, string>> entries, string key) =>
            entries == null ? -1 : entries.FindIndex(e => string.Equals(e.Key, key, StringComparison.OrdinalIgnoreCase));

        public string Read(string section, string key, string defaultValue)
        {
            var entries = GetSection(section, false);
            int i = IndexOf(entries, key);
            return i < 0 ? defaultValue : entries[i].Value;
        }

        /// <summary>
        /// Nothing reaches the disk until UpdateFile in this stub, unlike Sunny.UI's IniFile, which
        /// writes each value through the Windows profile API at once.
        /// </summary>
        public void Write(string section, string key, string value)
        {
            var entries = GetSection(section, true);
            var entry = new KeyValuePair<string, string>(key, value ?? "");
            int i = IndexOf(entries, key);
            if (i < 0) entries.Add(entry); else entries[i] = entry;
        }

        public bool KeyExists(string section, string key) => IndexOf(GetSection(section, false), key) >= 0;

        public void GetSectionValues(string section, NameValueCollection values)
        {
            values.Clear();
            var entries = GetSection(section, false);
            if (entries == null) return;
            foreach (var e in entries) values.Add(e.Key, e.Value);
        }

        public void UpdateFile()
        {
            var dir = Path.GetDirectoryName(Path.GetFullPath(fileName));
            Directory.CreateDirectory(dir);
            var lines = new List<string>();
            foreach (var s in sections)
            {
                lines.Add("[" + s.Key + "]");
                lines.AddRange(s.Value.Select(e => e.Key + "=" + e.Value));
                lines.Add("");
            }
            File.WriteAllLines(fileName, lines);
        }
    }
}
