/*
 * Data holder for one product record with names, codes, pricing, quantity, discount, image, tags
 * and audit fields, and no logic. TotalPrice is stored as given and is not computed here from
 * PriceList, Quantity and Discount.
 */
using System;

namespace Obsalin
{
    public class ProductCRM
    {
        public string Id { get; set; }
        public string IdExternal { get; set; }
        public string TnId { get; set; }
        public string ProductName { get; set; }
        public string Currencies { get; set; }
        public decimal PriceList { get; set; }
        public int Quantity { get; set; }
        public int Discount { get; set; }
        public decimal TotalPrice { get; set; }
        public string Image { get; set; }
        public string Tags { get; set; }
        public string ProductDesc { get; set; }
        public string ProductCode { get; set; }
        public string UnitIds { get; set; }
        public string ManufacturIds { get; set; }
        public string IdExt { get; set; }
        public string Extra { get; set; }
        /// <summary>
        /// This and the later stamp are non-nullable DateTime, so an unset value reads as
        /// DateTime.MinValue.
        /// </summary>
        public DateTime In { get; set; }
        public string InBy { get; set; }
        public DateTime Up { get; set; }
        public string UpBy { get; set; }
    }
}
