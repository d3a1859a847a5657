/*
 * Data holder for a tool, with ints Id, NgrId and St and strings Nm, Kd, Kt and Ngr, and no logic.
 */
namespace Obsalin
{
    public class Tool
    {
        public int Id { get; set; }
        public string Nm { get; set; }
        public string Kd { get; set; }
        public string Kt { get; set; }

        public int NgrId { get; set; }
        public string Ngr { get; set; }
        public int St { get; set; }
    }
}
