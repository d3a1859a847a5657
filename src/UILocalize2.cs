/*
 * Supplies default English UI strings as public mutable fields: dialog titles, button labels, grid
 * and processing messages, weekday and month abbreviations, and pager labels. They are instance
 * fields with initializers, so each new instance starts with these defaults and a caller can
 * overwrite any of them with other wording.
 */
namespace Obsalin
{
    /// <summary>
    /// UI 文本
    /// </summary>
    public class UILocalize2
    {
        public string InfoTitle = "Info";
        public string SuccessTitle = "Success";
        public string WarningTitle = "Warning";
        public string ErrorTitle = "Error";
        public string AskTitle = "Query";
        public string InputTitle = "Input";
        public string SelectTitle = "Select";
        public string CloseAll = "Close all";
        public string OK = "OK";
        public string Cancel = "Cancel";
        public string GridNoData = "[ No data ]";
        public string GridDataLoading = "Data loading, please wait...";
        /// <summary>
        /// This is wording only; nothing in this class checks the type of a data source.
        /// </summary>
        public string GridDataSourceException = "The data source must be DataTable or List";
        public string SystemProcessing = "The system is processing, please wait...";
        public string Monday = "Mon.";
        public string Tuesday = "Tue.";
        public string Wednesday = "Wed.";
        public string Thursday = "Thur.";

        public string Friday = "Fri.";

        public string Saturday = "Sat.";

        public string Sunday = "Sun.";

        public string Prev = "Previous";

        public string Next = "Next";

        public string SelectPageLeft = "Page";

        /// <summary>
        /// Empty by default, so only its Left partner carries text unless a caller sets it.
        /// </summary>
        public string SelectPageRight = "";

        public string January = "Jan.";
        public string February = "Feb.";
        public string March = "Mar.";
        public string April = "Apr.";
        /// <summary>
        /// The only month here without a trailing period, since the name is already three letters.
        /// </summary>
        public string May = "May";
        public string June = "Jun.";
        public string July = "Jul.";
        public string August = "Aug.";
        public string September = "Sep.";
        public string October = "Oct.";
        public string November = "Nov.";
        public string December = "Dec.";

        public string Today = "Today";
    }
}
