/*
 * Data holder for one code entry tied to an integer Channel, with Urutan, Proses and Kode as plain
 * settable properties and no logic.
 */
using System;

namespace Obsalin
{
    public class ExtractorCode
    {
        public int Id { get; set; }
        public int Channel { get; set; }
        public int Urutan { get; set; }
        public string Proses { get; set; }
        public string Kode { get; set; }
        public DateTime? In { get; set; }
        public DateTime? Up { get; set; }
    }
}
