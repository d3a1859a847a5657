/*
 * Declares the translatable interface texts as string properties of a SunnyUI code translator. CT
 * passes itself as the type argument of BaseCodeTranslator and adds no logic of its own, so each
 * property is one text slot that stays null until assigned.
 */
using SunnyUI.Localization;

namespace Obsalin
{
    /// <summary>
    /// Giving CT as its own type argument lets the generic base class's members refer to this exact
    /// type.
    /// </summary>
    public class CT : BaseCodeTranslator<CT>
    {
        public string About { get; set; }
        public string ChangeTheme { get; set; }
        public string ChangeLang { get; set; }
        public string ChangeLangTo { get; set; }
        public string Automation { get; set; }
        public string Automations { get; set; }
        public string Extractor { get; set; }
        public string Extractors { get; set; }
        public string Help { get; set; }
        public string Account { get; set; }
        public string Accounts { get; set; }
        public string Campaign { get; set; }
        public string Campaigns { get; set; }
        public string Tool { get; set; }
        public string Tools { get; set; }
        public string AddAccount { get; set; }
        public string AddAutomation { get; set; }
        public string AddExtractor { get; set; }
        public string Start { get; set; }
        public string Stop { get; set; }
        public string Completed { get; set; }
        public string Info { get; set; }
        public string Ask { get; set; }
        public string ExitConfirm { get; set; }
        public string StopBecauseLimit { get; set; }
        public string DoYouWantUpgrade { get; set; }
        public string StartListenBroadcast { get; set; }
        public string SaveToMyObsaLin { get; set; }
        public string DeleteAllMsg { get; set; }
        public string DeleteThisMsg { get; set; }
        public string ThemeColorMatch { get; set; }
        public string DarkGreen { get; set; }
        public string BlueGreen { get; set; }
        public string Orange { get; set; }
        public string Red { get; set; }
        public string Pink { get; set; }
        public string Purple { get; set; }
        public string Blue { get; set; }
        public string GreyBlue { get; set; }
        public string Green { get; set; }
        public string Brown { get; set; }
        public string Random { get; set; }
        public string Default { get; set; }
        public string Options { get; set; }
        public string Filters { get; set; }
        public string FirstName { get; set; }
        public string LastName { get; set; }
        public string Login { get; set; }
        public string Username { get; set; }
        public string Password { get; set; }
        public string PleaseSetUserPwd { get; set; }
        public string PhoneFormat { get; set; }
        public string FilterPhoneInitial { get; set; }
        public string FilterPhoneInitialInfo { get; set; }
        public string Interval { get; set; }
        public string Slow { get; set; }
        public string Normal { get; set; }
        public string Fast { get; set; }
        public string GetList { get; set; }
        public string NextPage { get; set; }
        public string GetDetail { get; set; }
        public string Seconds { get; set; }
        public string Continue { get; set; }
        public string ContinueNextProcess { get; set; }
        public string Category { get; set; }
        public string LimitResults { get; set; }
        public string Data { get; set; }
        public string SaveToList { get; set; }
        public string ListName { get; set; }
        public string SelectListBeforeStart { get; set; }
        public string IsDebug { get; set; }
        public string IsLoadImages { get; set; }
        public string IsGetExternalSites { get; set; }
        public string IsExtractExternalSites { get; set; }
        public string IsSaveOnlyHasPhone { get; set; }
        public string FilterBlockedUrls { get; set; }
        public string FilterBlockedEmails { get; set; }
        public string ExportToExcel { get; set; }
        public string ExportToCsv { get; set; }
        public string ExportToJson { get; set; }
        public string OtherOptions { get; set; }
        public string Actions { get; set; }
        public string ResetDefault { get; set; }
        public string ClearCache { get; set; }
        public string Test { get; set; }
        public string Process { get; set; }
        public string Results { get; set; }
        public string Logs { get; set; }
        public string Outbox { get; set; }
        public string Inbox { get; set; }
        public string AiChatbot { get; set; }
        public string SendMessage { get; set; }
        public string SendPerMessage { get; set; }
        public string AddPerRow { get; set; }
        public string Add { get; set; }
        public string Edit { get; set; }
        public string Messages { get; set; }
        public string SelectFiles { get; set; }
        public string SelectedFiles { get; set; }
        public string HighPriority { get; set; }
        public string MultiMessages { get; set; }
        public string SendMediaAsDocument { get; set; }
        public string SendImageAsSticker { get; set; }
        public string SendAudioAsVoice { get; set; }
        public string SendVideoAsSticker { get; set; }
        public string SendVideoAsGif { get; set; }
        public string IntervalSendMsg { get; set; }
        public string SelectAll { get; set; }
        public string DeselectAll { get; set; }
        public string Reload { get; set; }
        public string Extra { get; set; }
        public string Pin { get; set; }
        public string Unpin { get; set; }
        public string Mute { get; set; }
        public string Unmute { get; set; }
        public string Archive { get; set; }
        public string Unarchive { get; set; }
        public string MarkAsRead { get; set; }
        /// <summary>
        /// MasAsUnread is spelled as it stands; any code that reads it must use that exact name.
        /// </summary>
        public string MasAsUnread { get; set; }
        public string ClearMessage { get; set; }
        public string LeaveChat { get; set; }
        public string DeleteChat { get; set; }
        /// <summary>
        /// These Flt slots and FltUserOnly through FltIsActive further down are separate
        /// properties, each with its own text.
        /// </summary>
        public string FltGroupOnly { get; set; }
        public string FltUnreadOnly { get; set; }
        public string FltArchivedOnly { get; set; }
        public string FltMyContact { get; set; }
        public string FltBusiness { get; set; }
        public string FltBlocked { get; set; }
        public string FltAdmin { get; set; }
        public string FltSuperAdmin { get; set; }
        public string OpenChatWindow { get; set; }
        public string GetGroupMembers { get; set; }
        public string GetFullChat { get; set; }
        public string GetAllChats { get; set; }
        public string GetParticipants { get; set; }
        public string Manage { get; set; }
        public string Tests { get; set; }
        public string Chats { get; set; }
        public string Users { get; set; }
        public string Contacts { get; set; }
        public string Groups { get; set; }
        public string Settings { get; set; }
        public string DebugProcess { get; set; }
        public string ReloadPage { get; set; }
        public string SendText { get; set; }
        public string SendImage { get; set; }
        public string SendDoc { get; set; }
        public string SendAudio { get; set; }
        public string SendVideo { get; set; }
        public string SendSticker { get; set; }
        public string SendLocation { get; set; }
        public string SendContact { get; set; }
        public string SendButtons { get; set; }
        public string SendLists { get; set; }
        public string SendOrder { get; set; }
        public string Others { get; set; }
        public string GroupMembers { get; set; }
        public string Act { get; set; }
        public string Id { get; set; }
        public string From { get; set; }
        public string To { get; set; }
        public string Name { get; set; }
        public string Group { get; set; }
        public string UnreadCount { get; set; }
        public string Archived { get; set; }
        public string MyContact { get; set; }
        public string Business { get; set; }
        public string Blocked { get; set; }
        public string Admin { get; set; }
        public string SuperAdmin { get; set; }
        public string Message { get; set; }
        public string Status { get; set; }
        public string LastResponse { get; set; }
        public string Urgent { get; set; }
        public string Priority { get; set; }
        public string FirstMessage { get; set; }
        public string Search { get; set; }
        public string Bot { get; set; }
        public string MessageCount { get; set; }
        /// <summary>
        /// Success and Successfully are two slots with separate text.
        /// </summary>
        public string Success { get; set; }
        public string Successfully { get; set; }
        public string Failed { get; set; }
        public string Paging { get; set; }
        public string Worker { get; set; }
        public string On { get; set; }
        public string Off { get; set; }
        public string NextProcess { get; set; }
        public string DataEmpty { get; set; }
        public string ErrGetGroupInfo { get; set; }
        public string ErrGetGroupMember { get; set; }
        public string Select { get; set; }
        public string And { get; set; }
        public string Another { get; set; }
        public string SendMsgTo { get; set; }
        public string ReloadWait { get; set; }
        public string LoadWeb { get; set; }
        public string WaitReady { get; set; }
        public string CheckQr { get; set; }
        public string ScanQr { get; set; }
        public string Disconnected { get; set; }
        public string AuthSuccess { get; set; }
        public string ToolReady { get; set; }
        public string ParticipantsCount { get; set; }
        public string AccessHash { get; set; }
        public string PinUnpin { get; set; }
        public string FltUserOnly { get; set; }
        public string FltChatOnly { get; set; }
        public string FltChannelOnly { get; set; }
        public string FltUsernameOnly { get; set; }
        public string FltIsActive { get; set; }
        public string AddToContact { get; set; }
        public string AddToList { get; set; }
        public string AddToMyObsaLin { get; set; }
        public string SelectTarget { get; set; }
        public string SessionNotCompleted { get; set; }
        public string DuplicateData { get; set; }
        public string PleaseLogin { get; set; }
        public string NoResultStop { get; set; }
        public string ReadyToStart { get; set; }
        public string Starting { get; set; }
        public string Started { get; set; }
        public string GoToPage { get; set; }
        public string LinkNextPageNotFound { get; set; }
        public string ReachedLimitList { get; set; }
        public string ReachedLimitScroll { get; set; }
        public string ReachedLimitTarget { get; set; }
        public string Insert { get; set; }
        public string Update { get; set; }
        public string DetailDataNotFound { get; set; }
        public string LinkToUserNotFound { get; set; }
        public string UserIdNotFound { get; set; }
        public string StopByUser { get; set; }
        public string LoginFailed { get; set; }
        public string DataMustNotEmpty { get; set; }
        public string PhoneInitial { get; set; }
        public string PleaseSearch { get; set; }
        public string ScrollToBottom { get; set; }
        public string QueueInfo { get; set; }
        public string GetExtSites { get; set; }
        public string ExtractData { get; set; }
        public string PhonesToClip { get; set; }
        public string PhonesPlusToClip { get; set; }
        public string EmailToClip { get; set; }
        public string ClearResult { get; set; }
        public string ClearLogs { get; set; }
        public string Phone { get; set; }
        public string Email { get; set; }
        public string Website { get; set; }
        public string Rating { get; set; }
        public string Reviews { get; set; }
        public string Address { get; set; }
        public string Timestamp { get; set; }
        public string Type { get; set; }
        public string Channel { get; set; }
        public string Client { get; set; }
        public string Secret { get; set; }
        public string Notes { get; set; }
        public string Active { get; set; }
        public string Engine { get; set; }
        public string Url { get; set; }
        public string UrlEndpoint { get; set; }
        public string ApiDesc { get; set; }
        public string General { get; set; }
        public string GmSearchResult { get; set; }
        public string GmNoResultFound { get; set; }
        public string GmReachEndList { get; set; }
        public string GmSuggestAnEdit { get; set; }
        public string GmAboutData { get; set; }
        public string GmPhoneNumber { get; set; }
        public string GmReview { get; set; }
        /// <summary>
        /// GmReview, GmReview1, GmReview2, GmReviews and GmReviews2 are five separate slots, each
        /// holding its own text.
        /// </summary>
        public string GmReview1 { get; set; }
        public string GmReview2 { get; set; }
        public string GmReviews { get; set; }
        public string GmReviews2 { get; set; }
        public string GmCompleted { get; set; }
        public string GmNextPage { get; set; }
        public string GmOpenHours { get; set; }
        public string GmLocatedIn { get; set; }
        public string GmPlusCode { get; set; }
    }
}
