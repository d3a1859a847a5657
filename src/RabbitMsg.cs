/*
 * Message envelopes with routing fields for source, command, tenant and secret. RabbitMsg also
 * carries a campaign, its result and a contact. RabbitMsg<T> keeps only the header and puts any
 * payload type in Data, so one envelope shape serves many commands.
 */
using System;

namespace Obsalin
{
    public class RabbitMsg
    {
        public long Id { get; set; }
        public string Source { get; set; }
        public string Cmd { get; set; }
        public string TenantId { get; set; }
        public string Secret { get; set; }
        public string SenderId { get; set; }
        public string SenderName { get; set; }
        public string ToId { get; set; }
        public string ToName { get; set; }
        public Campaign Data { get; set; }
        public CampaignResult Detail { get; set; }
        public CampaignContact Contact { get; set; }
        /// <summary>
        /// Nullable, so it stays null when no creation time is set.
        /// </summary>
        public DateTime? Created { get; set; }
    }
    public class RabbitMsg<T>
    {
        public long Id { get; set; }
        public string Source { get; set; }
        public string Cmd { get; set; }
        public string TenantId { get; set; }
        public string Secret { get; set; }
        public T Data { get; set; }
    }
}
