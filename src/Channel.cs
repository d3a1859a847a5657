/*
 * Data holder for one channel record with integer and string fields and a version name and date,
 * and no logic. VersionDate is a non-nullable DateTime, so an unset value reads as
 * DateTime.MinValue.
 */
using System;

namespace Obsalin
{
    public class Channel
    {
        public int Id { get; set; }
        public string Nm { get; set; }
        public string Kd { get; set; }
        public string Kt { get; set; }
        public int St { get; set; }
        public int Pg { get; set; }
        public int Sym { get; set; }
        public string Url { get; set; }
        public string SendField { get; set; }
        public string Ket { get; set; }
        public string VersionName { get; set; }
        public DateTime VersionDate { get; set; }
    }
}
