/*
 * Holds one integer for each named result field, from Name through Address, with no logic, and
 * every field is 0 until set. Even fields named like text values, such as Name and Email, are ints
 * here.
 */
namespace Obsalin
{
    public class TabResult
    {
        public int Name { get; set; }
        public int Phone { get; set; }
        public int Email { get; set; }
        public int Website { get; set; }
        public int Rating { get; set; }
        public int Reviews { get; set; }
        public int Tags { get; set; }
        public int Latitude { get; set; }
        public int Longitude { get; set; }
        public int City { get; set; }
        public int State { get; set; }
        public int Country { get; set; }
        public int Postal { get; set; }
        public int Search { get; set; }
        public int Photo { get; set; }
        public int Address { get; set; }
    }
}
