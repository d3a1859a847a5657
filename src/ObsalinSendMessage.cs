/*
 * Request models for outgoing sends. ObsalinSendMessage carries text and ObsalinSendMedia carries
 * a file with a caption, each addressed by ToId and given a dynamic Options bag. ObsalinFile and
 * UploadFile each pair a filename with a caption or an original name.
 */
namespace Obsalin
{
    public class ObsalinFile
    {
        public string Filename { get; set; }
        public string Caption { get; set; }
    }

    public class UploadFile
    {
        public string Filename { get; set; }
        public string OriginalName { get; set; }
    }

    public class ObsalinSendMessage
    {
        public ObsalinSendMessage()
        {
        }
        /// <summary>
        /// The parameters share the property names, so the this. prefix is what makes each
        /// assignment target the property and not the parameter itself.
        /// </summary>
        public ObsalinSendMessage(string ToId, string Message, dynamic Options)
        {
            this.ToId = ToId;
            this.Message = Message;
            this.Options = Options;
        }
        public string ToId { get; set; }
        public string Message { get; set; }
        public dynamic Options { get; set; }
    }
    public class ObsalinSendMedia
    {
        public ObsalinSendMedia()
        {
        }
        public ObsalinSendMedia(string ToId, string Filename, string Caption, dynamic Options)
        {
            this.ToId = ToId;
            this.Filename = Filename;
            this.Caption = Caption;
            this.Options = Options;
        }
        public string ToId { get; set; }
        public string Filename { get; set; }
        public string Caption { get; set; }
        public dynamic Options { get; set; }
    }
}
