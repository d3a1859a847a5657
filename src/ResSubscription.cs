/*
 * Groups per-channel statistics and order history lists into one response object.
 */
using System.Collections.Generic;

namespace Obsalin
{
    public class ResSubscription
    {
        public List<Statistik> Statistik { get; set; }
        public List<Berlangganan> OrderHistory { get; set; }
    }
}
