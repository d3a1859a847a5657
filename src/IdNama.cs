/*
 * Pairs an Id with a name, using the Id itself when Nama is null or empty.
 */
namespace Obsalin
{
    public class IdNama
    {
        public string Id { get; set; }
        public string Nama { get; set; }

        public IdNama(string Id, string Nama)
        {
            this.Id = Id;
            this.Nama = (string.IsNullOrEmpty(Nama)) ? Id : Nama;
        }
    }
}
