
/*
 * Carries one message between string ids for recipient, sender and agent, with a numeric message
 * id, the text and a dariCRM flag.
 */
namespace Obsalin
{
    public class ListRabbit
    {
        public string IdTo { get; set; }
        public string IdFrom { get; set; }
        public string IdAgent { get; set; }
        public long IdPesan { get; set; }
        public string Pesan { get; set; }

        public bool dariCRM { get; set; }
    }
}
