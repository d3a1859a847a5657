/*
 * Pairs a tenant and an account id with an on/off status flag.
 */
namespace Obsalin
{
    public class InitAccountCRM
    {
        public string TenantId { get; set; }
        public string AccountId { get; set; }
        public bool Status { get; set; }
    }
}
