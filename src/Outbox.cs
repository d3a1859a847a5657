/*
 * Describes one outgoing item for a recipient: its text messages and files, urgency, priority and
 * send mode, plus optional campaign and contact fields. The full constructor stores what it is
 * given and derives MessageCount, FirstMessage and AgentId from the lists.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Obsalin
{
    public class Outbox
    {
        public Outbox()
        {
        }

        /// <summary>
        /// LstMessages and LstFiles must both be non-null, because their Count and FirstOrDefault
        /// are read. The lists are stored by reference, so later changes to them show through
        /// Messages and Files.
        /// </summary>
        public Outbox(long Id, string ToId, string ToName, List<string> LstMessages, List<ObsalinFile> LstFiles, bool IsUrgent, bool IsSendPerMessage, long Priority, long CampaigId = 0, long CampaignResultId = 0, long SenderAccountId = 0, string Type = "", string Phone = "", string Email = "", string ExtId = "", string Username = "", string AccessHash = "")
        {
            // Falls back to an empty string so that the marker check below still works when there
            // are no messages.
            string msgFirstTime = LstMessages.FirstOrDefault() ?? "";
            this.Id = Id;
            this.ToId = ToId;
            this.ToName = ToName;
            this.Messages = LstMessages;
            this.Files = LstFiles;
            this.IsUrgent = IsUrgent;
            this.IsSendPerMessage = IsSendPerMessage;
            // Texts and files count alike, so two messages and one file give MessageCount 3.
            this.MessageCount = LstMessages.Count + LstFiles.Count;
            this.Priority = Priority;
            // Unlike msgFirstTime, this stays null when the list is empty.
            this.FirstMessage = LstMessages.FirstOrDefault();
            // The agent id is the text after the first [>>||<<] marker, up to any following
            // marker. For "hi[>>||<<]42", Split gives ["hi","42"] and AgentId is 42. Without the
            // marker AgentId is 0. If that part is not an integer, int.Parse throws and
            // construction fails.
            this.AgentId = msgFirstTime.Contains("[>>||<<]") ? int.Parse(msgFirstTime.Split(new[] { "[>>||<<]" }, StringSplitOptions.None)[1]) : 0;
            /* tambahan khusus campaign */
            this.CampaigId = CampaigId;
            this.CampaignResultId = CampaignResultId;
            this.SenderAccountId = SenderAccountId;
            this.Type = Type;
            this.Phone = Phone;
            this.Email = Email;
            this.ExtId = ExtId;
            this.Username = Username;
            this.AccessHash = AccessHash;
        }

        public long Id { get; set; }
        public string ToId { get; set; }
        public string ToName { get; set; }
        public bool IsUrgent { get; set; }
        public long Priority { get; set; }
        public int MessageCount { get; set; }
        public bool IsSendPerMessage { get; set; }
        public string FirstMessage { get; set; }
        public int AgentId { get; set; }
        public List<string> Messages { get; set; }
        public List<ObsalinFile> Files { get; set; }
        /* tambahan khusus campaign */
        public long CampaigId { get; set; }
        public long CampaignResultId { get; set; }
        public long SenderAccountId { get; set; }
        public string Type { get; set; }
        public string Phone { get; set; }
        public string Email { get; set; }
        public string ExtId { get; set; }
        public string Username { get; set; }
        public string AccessHash { get; set; }
    }
}
