using GZ.IdGenerator;

namespace Obsalin
{
    /// <summary>
    /// Incoming message. It starts with Status "New", Cmd "..." and MessageType "text" unless one
    /// is passed.
    /// </summary>
    public class Inbox
    {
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
            // A fresh IdGenerator built with arguments 0, 0, 0 supplies Id on every construction.
            Id = new IdGenerator(0, 0, 0).NextId();
            this.FromId = FromId;
            this.From = FromName;
            this.Message = Message;
            this.MessageType = MessageType;
            Status = "New";
            Cmd = "...";
        }
    }
}
