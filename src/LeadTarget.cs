using GZ.IdGenerator;

namespace Obsalin
{
    public class LeadTarget
    {
        // One generator for the class, so that its sequence keeps apart the ids made in the
        // same millisecond.
        static readonly IdGenerator idGenerator = new IdGenerator();
        public LeadTarget()
        {

        }

        /// <summary>
        /// Only this constructor generates an Id. The parameterless one leaves Id at 0.
        /// </summary>
        public LeadTarget(string extid, string name, string url, string tool, string search)
        {
            Id = idGenerator.NextId();
            ExtId = extid;
            Name = name;
            Url = url;
            Tool = tool;
            Search = search;
        }
        public long Id { get; set; }
        public string ExtId { get; set; }
        public string Name { get; set; }
        public string Url { get; set; }
        public string Tool { get; set; }
        public string Search { get; set; }
    }
}
