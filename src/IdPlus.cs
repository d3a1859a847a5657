/*
 * Holds an id with a name and contact details. Every constructor but the parameterless one falls
 * back to the id's text for an empty name and stores "0" for an empty AccessHash; Type is
 * "Unknown" unless the eight-argument constructor supplies it.
 */
namespace Obsalin
{
    public class IdPlus
    {
        public long Id { get; set; }
        public string Name { get; set; }
        public string Type { get; set; }
        public string Phone { get; set; }
        public string Email { get; set; }
        public string ExtId { get; set; }
        public string Username { get; set; }
        public string AccessHash { get; set; }

        /// <summary>
        /// Leaves Id at 0 and every string null, with none of the fallbacks.
        /// </summary>
        public IdPlus() { }
        /// <summary>
        /// Example: new IdPlus(42, "") gives Name "42", with Phone, Email, ExtId and Username
        /// empty.
        /// </summary>
        public IdPlus(long Id, string Name)
        {
            this.Id = Id;
            this.Name = (string.IsNullOrEmpty(Name)) ? Id.ToString() : Name;
            Type = "Unknown";
            Phone = "";
            Email = "";
            ExtId = "";
            Username = "";
            // There is no AccessHash parameter here, so the check reads the property itself, still
            // null at this point, and stores "0".
            AccessHash = (!string.IsNullOrEmpty(AccessHash)) ? AccessHash : "0";
        }

        /// <summary>
        /// Email is set to an empty string; Phone, ExtId and Username are copied as given, null
        /// included.
        /// </summary>
        public IdPlus(long Id, string Name, string Phone, string ExtId, string Username, string AccessHash)
        {
            this.Id = Id;
            this.Name = (string.IsNullOrEmpty(Name)) ? this.Id.ToString() : Name;
            Type = "Unknown";
            this.Phone = Phone;
            Email = "";
            this.ExtId = ExtId;
            this.Username = Username;
            this.AccessHash = (!string.IsNullOrEmpty(AccessHash)) ? AccessHash : "0";
        }

        public IdPlus(long Id, string Name, string Phone, string Email, string ExtId, string Username, string AccessHash)
        {
            this.Id = Id;
            this.Name = (string.IsNullOrEmpty(Name)) ? this.Id.ToString() : Name;
            Type = "Unknown";
            this.Phone = Phone;
            this.Email = Email;
            this.ExtId = ExtId;
            this.Username = Username;
            this.AccessHash = (!string.IsNullOrEmpty(AccessHash)) ? AccessHash : "0";
        }

        /// <summary>
        /// The only constructor that takes Type; it is stored as given, even when null.
        /// </summary>
        public IdPlus(long Id, string Name, string Type, string Phone, string Email, string ExtId, string Username, string AccessHash)
        {
            this.Id = Id;
            this.Name = (string.IsNullOrEmpty(Name)) ? this.Id.ToString() : Name;
            this.Type = Type;
            this.Phone = Phone;
            this.Email = Email;
            this.ExtId = ExtId;
            this.Username = Username;
            this.AccessHash = (!string.IsNullOrEmpty(AccessHash)) ? AccessHash : "0";
        }
    }
}
