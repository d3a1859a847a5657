/*
 * Holds one record that joins a contact to a channel through ChId and CtId, along with external
 * ids, username, access hash, name and photo. Every member is a plain settable property with no
 * logic or validation.
 */
using System;

namespace Obsalin
{
    public class ContactLink
    {
        public string Id { get; set; }
        public int ChId { get; set; }
        public string Ch { get; set; }
        public string CtId { get; set; }
        public string Contact { get; set; }
        public string IdExt { get; set; }
        public string Extra { get; set; }
        public string Photo { get; set; }
        public string ExtId { get; set; }
        public string Username { get; set; }
        public string AccessHash { get; set; }
        public string Name { get; set; }
        public DateTime? In { get; set; }
        public string InBy { get; set; }
        public DateTime? Up { get; set; }
        public string UpBy { get; set; }
    }
}
