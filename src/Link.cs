/*
 * Minimal data holder of a long Id and a string Nm, with no logic.
 */
namespace Obsalin
{
    public class Link
    {
        public long Id { get; set; }
        public string Nm { get; set; }
    }
}
