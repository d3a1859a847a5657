/*
 * Builds chatbot reply objects out of JSON reply items. Each Set method of BotResponse reads one
 * item through a Newtonsoft JObject, picks the fields its reply type needs and wraps them in one
 * of the small payload classes, or a list of them. A reply therefore always carries type, text and
 * payload together, and a later Set call on the same instance replaces them.
 */
using Newtonsoft.Json.Linq;
using System.Collections.Generic;
using System.Linq;

namespace Obsalin
{
    /// <summary>
    /// Payload of image, file and carousel replies; actions is passed through untyped and may be
    /// null.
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
    /// Payload of text and typing replies; typing and markdown default to false.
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

    /// <summary>
    /// One reply of a chatbot: its type, the text that goes with it, and the payload in one of the
    /// shapes above. Each Set method fills it from one Botpress reply item (or from AIML's
    /// { text, markdown }) and returns it.
    /// </summary>
    public class BotResponse
    {
        public string type { get; set; }
        public string text { get; set; }
        public object payload { get; set; }

        /// <summary>
        /// A JObject is used as it is; any other object is first converted with JObject.FromObject,
        /// so plain and anonymous objects work too.
        /// </summary>
        private static JObject Item(object item) => item as JObject ?? JObject.FromObject(item);

        /// <summary>
        /// Overwrites all three fields and returns the same instance, which lets each public Set
        /// method return its result in one expression.
        /// </summary>
        private BotResponse Set(string type, string text, object payload)
        {
            this.type = type;
            this.text = text;
            this.payload = payload;
            return this;
        }

        /// <summary>
        /// Empty text, with a wrapped payload whose typing flag is true.
        /// </summary>
        public BotResponse SetTyping() => Set("typing", "", new BotResponseWrapped("typing", "", true));

        /// <summary>
        /// A missing typing or markdown key casts to a null bool and falls back to false; a missing
        /// text key gives null text.
        /// </summary>
        public BotResponse SetText(object item)
        {
            var o = Item(item);
            var text = (string)o["text"];
            return Set("text", text, new BotResponseWrapped("text", text, (bool?)o["typing"] ?? false, (bool?)o["markdown"] ?? false));
        }

        /// <summary>
        /// The item's title becomes the reply text, and its image value goes into one carousel
        /// entry with an empty subtitle.
        /// </summary>
        public BotResponse SetImage(object item)
        {
            var o = Item(item);
            return Set("image", (string)o["title"], new BotResponseCarousels((string)o["title"], "", (string)o["image"]));
        }

        /// <summary>
        /// Same shape as SetImage; the item's file value is stored in the image slot of the
        /// carousel entry.
        /// </summary>
        public BotResponse SetFile(object item)
        {
            var o = Item(item);
            return Set("file", (string)o["title"], new BotResponseCarousels((string)o["title"], "", (string)o["file"]));
        }

        /// <summary>
        /// Text stays empty; each element of items becomes one carousel entry, and actions, when
        /// present, is turned from a JToken into a plain object, otherwise null.
        /// </summary>
        public BotResponse SetCarousel(object item) =>
            Set("carousel", "", Item(item)["items"].Select(c => new BotResponseCarousels(
                (string)c["title"], (string)c["subtitle"], (string)c["image"], c["actions"]?.ToObject<object>())).ToList());

        /// <summary>
        /// message becomes the reply text and each element of the options array a label and value
        /// pair; the item is expected to carry that array.
        /// </summary>
        public BotResponse SetDropdown(object item)
        {
            var o = Item(item);
            return Set("dropdown", (string)o["message"],
                o["options"].Select(c => new BotResponseDropdowns((string)c["label"], (string)c["value"])).ToList());
        }

        /// <summary>
        /// Reads the text and a choices array of title and value pairs.
        /// </summary>
        public BotResponse SetSingeChoice(object item)
        {
            var o = Item(item);
            return Set("single-choice", (string)o["text"],
                o["choices"].Select(c => new BotResponseSingleChoices((string)c["title"], (string)c["value"])).ToList());
        }

        /// <summary>
        /// The text sits one level down under wrapped; the null-conditional gives null text when
        /// wrapped is absent.
        /// </summary>
        public BotResponse SetQuickReplies(object item)
        {
            var o = Item(item);
            return Set("quick_replies", (string)o["wrapped"]?["text"],
                o["quick_replies"].Select(c => new BotResponseQuickReplyItem((string)c["title"], (string)c["payload"])).ToList());
        }
    }
}
