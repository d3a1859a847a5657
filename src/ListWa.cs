/*
 * Describes a list message: ListWaShared holds body text, button label, title and footer plus
 * sections, and each section holds a title and rows of id, title and description.
 */
using System.Collections.Generic;

namespace Obsalin
{
    public class ListWaShared
    {
        public string description { get; set; }
        public string buttonText { get; set; }
        public string title { get; set; }
        public string footer { get; set; }
        public List<ListWaSectionShared> sections { get; set; }

        /// <summary>
        /// Leaves sections null.
        /// </summary>
        public ListWaShared() { }
        /// <summary>
        /// The body argument is stored as description, and sections comes before title and footer
        /// in the argument order.
        /// </summary>
        public ListWaShared(string body, string buttonText, List<ListWaSectionShared> sections, string title,
            string footer)
        {
            this.description = body;
            this.buttonText = buttonText;
            this.title = title;
            this.footer = footer;
            this.sections = sections;
        }
    }

    public class ListWaSectionShared
    {
        public string title { get; set; }
        public List<ListWaSectionItemShared> rows { get; set; }

        /// <summary>
        /// Starts with an empty rows list, so rows can be added straight away.
        /// </summary>
        public ListWaSectionShared()
        {
            rows = new List<ListWaSectionItemShared>();
        }
    }

    public class ListWaSectionItemShared
    {
        public string id { get; set; }
        public string title { get; set; }
        public string description { get; set; }

        public ListWaSectionItemShared() { }
    }
}
