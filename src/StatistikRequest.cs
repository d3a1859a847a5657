
/*
 * Carries a status and a note for one campaign result and sender account. The only constructor
 * takes all five values, so an instance cannot be built without them.
 */
namespace Obsalin
{
    public class StatistikRequest
    {
        public long CampaigId { get; set; }
        public long CampaignResultId { get; set; }
        public long SenderAccountId { get; set; }
        public string Status { get; set; }
        public string Note { get; set; }

        public StatistikRequest(long campaigId, long campaignResultId, long senderAccountId, string status, string note)
        {
            CampaigId = campaigId;
            CampaignResultId = campaignResultId;
            SenderAccountId = senderAccountId;
            Status = status;
            Note = note;
        }
    }
}
