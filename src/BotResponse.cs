using Z.ExtensionMethods;

namespace Obsalin
{
    /// <summary>
    /// Carousel card. The property names are lower-case and serialize as declared, so renaming one
    /// changes the output. actions is typed object and stays null when not passed.
    /// </summary>
    public class BotResponseCarousels
    {
        public string title { get; set; }
        public string subtitle { get; set; }
        public string image { get; set; }
        public object actions { get; set; }

        public BotResponseCarousels(string title, string subtitle, string image, object actions = null)
        {
            this.title = title;
            this.subtitle = subtitle;
            this.image = image;
            this.actions = actions;
        }
    }

    public class BotResponseQuickReplyItem
    {
        public string title { get; set; }
        public string payload { get; set; }

        public BotResponseQuickReplyItem(string title, string payload)
        {
            this.title = title;
            this.payload = payload;
        }
    }

    /// <summary>
    /// Reply of the given type. typing and markdown default to false when the caller leaves them
    /// out.
    /// </summary>
    public class BotResponseWrapped
    {
        public string type { get; set; }
        public string text { get; set; }
        public bool typing { get; set; }
        public bool markdown { get; set; }

        public BotResponseWrapped(string type, string text, bool typing = false, bool markdown = false)
        {
            this.type = type;
            this.text = text;
            this.typing = typing;
            this.markdown = markdown;
        }
    }

    /// <summary>
    /// Choice pairs a shown title with the value returned when it is picked.
    /// </summary>
    public class BotResponseSingleChoices
    {
        public string title { get; set; }
        public string value { get; set; }

        public BotResponseSingleChoices(string title, string value)
        {
            this.title = title;
            this.value = value;
        }
    }

    public class BotResponseDropdowns
    {
        public string label { get; set; }
        public string value { get; set; }

        public BotResponseDropdowns(string label, string value)
        {
            this.label = label;
            this.value = value;
        }
    }
}
