using GZ.IdGenerator;

namespace Obsalin
{
    public class Pluginsetting
    {
        // One generator for the class, so that its sequence keeps apart the ids made in the
        // same millisecond.
        static readonly IdGenerator idGenerator = new IdGenerator();
        public Pluginsetting() { }
        /// <summary>
        /// Each call generates a fresh Id. The parameterless constructor leaves Id at 0.
        /// </summary>
        public Pluginsetting(string kode, string kategori, string isi)
        {
            Id = idGenerator.NextId();
            Kd = kode;
            Kt = kategori;
            Isi = isi;
        }
        public long Id { get; set; }
        public string Kd { get; set; }
        public string Kt { get; set; }
        public string Isi { get; set; }
    }
}
