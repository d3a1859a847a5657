/*
 * Data holder for one localized text entry, with Lang and Localize beside an integer Id and two
 * short-coded strings.
 */
namespace Obsalin
{
    public class Terjemah
    {
        public int Id { get; set; }
        public string Nm { get; set; }
        public string Kd { get; set; }
        public string Lang { get; set; }
        public string Localize { get; set; }
    }
}
