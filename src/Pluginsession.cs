using GZ.IdGenerator;

namespace Obsalin
{
    public class Pluginsession
    {
        // One generator for the class, so that its sequence keeps apart the ids made in the
        // same millisecond.
        static readonly IdGenerator idGenerator = new IdGenerator();
        public Pluginsession() { }
        /// <summary>
        /// The parameter names match the property names, so this. is required. Without it, each
        /// parameter would be assigned to itself.
        /// </summary>
        public Pluginsession(string Tool, long AccountId, object Data)
        {
            Id = idGenerator.NextId();
            this.Tool = Tool;
            this.AccountId = AccountId;
            this.Data = Data;
        }
        public long Id { get; set; }
        public string Tool { get; set; }
        public long AccountId { get; set; }
        public object Data { get; set; }
    }
}
