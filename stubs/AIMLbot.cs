// Stand-in for AIMLbot, which no registry serves: a small AIML matcher. Settings come from
// config/Settings.xml beside the program (item "aimldirectory" names the folder of *.aiml files);
// patterns take the wildcards * and _, templates <star/> and <srai>.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Xml.Linq;

namespace AIMLbot
{
    public class Bot
    {
        private readonly Dictionary<string, string> settings = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
        private readonly List<KeyValuePair<string[], XElement>> categories = new List<KeyValuePair<string[], XElement>>();

        public bool isAcceptingUserInput { get; set; } = true;

        public void loadSettings()
        {
            var file = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "config", "Settings.xml");
            settings["aimldirectory"] = "aiml";
            if (!File.Exists(file)) return;
            foreach (var item in XDocument.Load(file).Descendants("item"))
                settings[(string)item.Attribute("name")] = (string)item.Attribute("value");
        }

        public void loadAIMLFromFiles()
        {
            var dir = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, settings["aimldirectory"]);
            foreach (var file in Directory.GetFiles(dir, "*.aiml").OrderBy(f => f))
                foreach (var category in XDocument.Load(file).Descendants("category"))
                    categories.Add(new KeyValuePair<string[], XElement>(Words((string)category.Element("pattern")), category.Element("template")));
        }

        private static string[] Words(string text) =>
            Regex.Replace(text, @"[^\w\s\*_]", " ").Split(new[] { ' ', '\t', '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries);

        public Result Chat(Request request)
        {
            var result = new Result();
            if (isAcceptingUserInput) result.Output = Respond(request.rawInput, 0);
            return result;
        }

        private string Respond(string input, int depth)
        {
            var words = Words(input);
            List<string> stars = null;
            XElement template = null;
            int[] best = null;
            foreach (var category in categories)
            {
                var found = new List<string>();
                if (!Match(category.Key, 0, words, 0, found)) continue;
                // "_" outranks a word, a word outranks "*"; the first difference decides.
                var rank = category.Key.Select(w => w == "_" ? 0 : w == "*" ? 2 : 1).ToArray();
                if (best == null || Compare(rank, best) < 0)
                {
                    best = rank;
                    stars = found;
                    template = category.Value;
                }
            }
            return template == null ? "" : Regex.Replace(Render(template, stars, depth), @"\s+", " ").Trim();
        }

        private static int Compare(int[] a, int[] b)
        {
            for (int i = 0; i < Math.Min(a.Length, b.Length); i++)
                if (a[i] != b[i]) return a[i].CompareTo(b[i]);
            return b.Length.CompareTo(a.Length);
        }

        private static bool Match(string[] pattern, int p, string[] words, int w, List<string> stars)
        {
            if (p == pattern.Length) return w == words.Length;
            if (pattern[p] == "*" || pattern[p] == "_")
            {
                for (int end = w + 1; end <= words.Length; end++)
                {
                    stars.Add(string.Join(" ", words, w, end - w));
                    if (Match(pattern, p + 1, words, end, stars)) return true;
                    stars.RemoveAt(stars.Count - 1);
                }
                return false;
            }
            return w < words.Length && string.Equals(pattern[p], words[w], StringComparison.OrdinalIgnoreCase) && Match(pattern, p + 1, words, w + 1, stars);
        }

        private string Render(XElement element, List<string> stars, int depth)
        {
            var text = "";
            foreach (var node in element.Nodes())
            {
                if (node is XText t) { text += t.Value; continue; }
                var child = (XElement)node;
                switch (child.Name.LocalName)
                {
                    case "star":
                        int index = (int?)child.Attribute("index") ?? 1;
                        text += index <= stars.Count ? stars[index - 1] : "";
                        break;
                    case "srai":
                        text += depth < 10 ? Respond(Render(child, stars, depth), depth + 1) : "";
                        break;
                    // Any other tag just renders its children in order, so <random> joins every
                    // <li> and the text inside <think> is shown. AIMLbot picks one <li>, prints
                    // nothing from <think> and acts on tags such as <get> and <condition>.
                    default:
                        text += Render(child, stars, depth);
                        break;
                }
            }
            return text;
        }
    }

    public class User
    {
        /// <summary>
        /// Keeps nothing: the id and the bot are ignored, so there are no per-user predicates,
        /// unlike AIMLbot's User, which holds them.
        /// </summary>
        public User(string UserID, Bot bot) { }
    }

    public class Request
    {
        public string rawInput { get; }

        public Request(string rawInput, User user, Bot bot)
        {
            this.rawInput = rawInput;
        }
    }

    public class Result
    {
        public string Output { get; set; } = "";
    }
}
