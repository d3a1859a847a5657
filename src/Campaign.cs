/*
 * Defines a campaign record and the small message shapes around it. Campaign keeps its account and
 * list references, tags, attachment and spreadsheet data as plain strings, and its dates as
 * nullable values. ListMsg, ListMsgRows, BtnMsg, BtnMsgBtnText, BtnAction and BtnActionCallBtn are
 * property bags with parameterless constructors and no logic.
 */
using System;

namespace Obsalin
{
    public class Campaign
    {
        public long Id { get; set; }
        public string Name { get; set; }
        public string Desc { get; set; }

        /// <summary>
        /// Status, ShortLink and BodyType are plain integers, with no range checked here.
        /// </summary>
        public int Status { get; set; }

        /// <summary>
        /// Start and End stay null until set.
        /// </summary>
        public DateTime? Start { get; set; }

        public DateTime? End { get; set; }
        public int ChannelId { get; set; }
        public string ChannelNm { get; set; }

        public string AccountIds { get; set; }

        public string ListIds { get; set; }

        public string Tags { get; set; }

        public string Subject { get; set; }

        public int ShortLink { get; set; }

        public int BodyType { get; set; }

        public string Body { get; set; }

        public string BodyHtml { get; set; }

        public string BodyText { get; set; }

        public string Attachment { get; set; }
        public string DataExcel { get; set; }

        public string DataLookupBy { get; set; }

        public string ColumnExcel { get; set; }

        public DateTime? In { get; set; }

        public DateTime? Up { get; set; }

        public string InteractiveMsg { get; set; }

        public Campaign() { }
    }

    public class ListMsg
    {
        public string Title { get; set; }

        /// <summary>
        /// The constructor does not create Rows, so it stays null until a list is assigned.
        /// </summary>
        public System.Collections.Generic.List<ListMsgRows> Rows { get; set; }

        public ListMsg() { }
    }

    public class ListMsgRows
    {
        public string Title { get; set; }

        public string RowId { get; set; }

        public string Description { get; set; }

        public ListMsgRows() { }
    }

    public class BtnMsg
    {
        public string ButtonId { get; set; }

        public string ButtonText { get; set; }

        public int Type { get; set; }

        public BtnMsg() { }
    }

    public class BtnMsgBtnText
    {
        public string DisplayText { get; set; }

        public BtnMsgBtnText() { }
    }

    public class BtnAction
    {
        public int Index { get; set; }

        public string CallButton { get; set; }

        public BtnAction() { }
    }

    public class BtnActionCallBtn
    {
        public string DisplayText { get; set; }

        /// <summary>
        /// Text, so that a leading zero or plus sign is kept.
        /// </summary>
        public string PhoneNumber { get; set; }

        public BtnActionCallBtn() { }
    }
}
