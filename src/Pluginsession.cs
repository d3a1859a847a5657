using GZ.IdGenerator;

namespace Obsalin
{
    public class Pluginsession
    {
        public Pluginsession() { }
        /// <summary>
        /// The parameter names match the property names, so this. is required. Without it, each
        /// parameter would be assigned to itself.
        /// </summary>
        public Pluginsession(string Tool, long AccountId, object Data)
        {
            Id = new IdGenerator().NextId();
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
