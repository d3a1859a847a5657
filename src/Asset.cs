/*
 * Holds one record with an integer Id and four string fields, all settable.
 */
namespace Obsalin
{
    public class Asset
    {
        public int Id { get; set; }
        public string Nm { get; set; }
        public string Kt { get; set; }
        public string Kd { get; set; }
        public string Isi { get; set; }

        public Asset() { }
    }
}
