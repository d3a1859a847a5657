/*
 * Holds one campaign's outcome for one contact, linked by CampaignId and ContactId, with the
 * message body sent and its status and dates.
 */
using System;

namespace Obsalin
{
    public class CampaignResult
    {
        public long Id { get; set; }

        public long CampaignId { get; set; }

        public long ContactId { get; set; }

        public string Subject { get; set; }

        public int BodyType { get; set; }

        public string Body { get; set; }

        public string BodyHtml { get; set; }

        public string BodyText { get; set; }

        public int Status { get; set; }

        public string Tags { get; set; }

        /// <summary>
        /// IsRead is an integer, not a bool; ReadDate and the other dates stay null until set.
        /// </summary>
        public int IsRead { get; set; }

        public DateTime? ReadDate { get; set; }

        public DateTime? Created { get; set; }

        public DateTime? Sent { get; set; }

        public DateTime? Up { get; set; }

        public long ProcessBy { get; set; }
        public string Note { get; set; }

        public CampaignResult() { }
    }
}
