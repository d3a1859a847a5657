/*
 * Holds one subscription invoice record: client details, invoice number and dates, expiry, total,
 * status, recurrence and the product it covers. Every member is a plain settable property and none
 * has logic.
 */
using System;

namespace Obsalin
{
    public class Berlangganan
    {
        /// <summary>
        /// Each value-type member is nullable, so an absent value stays null instead of becoming
        /// zero or DateTime.MinValue.
        /// </summary>
        public int? inv_id { get; set; }
        public int? clientid { get; set; }
        public string client_name { get; set; }
        public long? client_vat { get; set; }
        public int? client_country { get; set; }
        public int? inv_number { get; set; }
        public DateTime? inv_date { get; set; }
        public DateTime? inv_duedate { get; set; }
        public DateTime? subs_expired { get; set; }
        public decimal? inv_total { get; set; }
        public int? inv_status { get; set; }
        public int? inv_recurring { get; set; }
        public string inv_recurring_type { get; set; }
        public int? product_id { get; set; }
        public string product_name { get; set; }
        public string product_image { get; set; }
    }
}
