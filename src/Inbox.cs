using GZ.IdGenerator;

namespace Obsalin
{
    /// <summary>
    /// Incoming message. It starts with Status "New", Cmd "..." and MessageType "text" unless one
    /// is passed.
    /// </summary>
    public class Inbox
    {
        // One generator for the class, so that its sequence keeps apart the ids made in the
        // same millisecond.
        static readonly IdGenerator idGenerator = new IdGenerator(0, 0, 0);
        public string Cmd { get; set; }
        public long Id { get; set; }
        public string FromId { get; set; }
        public string From { get; set; }
        public string Message { get; set; }
        public string MessageType { get; set; }
        public string Status { get; set; }
        public string LastResponse { get; set; }

        public Inbox(string FromId, string FromName, string Message, string MessageType = "text")
        {
            // The class's IdGenerator, built with arguments 0, 0, 0, supplies Id.
            Id = idGenerator.NextId();
            this.FromId = FromId;
            this.From = FromName;
            this.Message = Message;
            this.MessageType = MessageType;
            Status = "New";
            Cmd = "...";
        }
    }
}
