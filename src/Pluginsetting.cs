using GZ.IdGenerator;

namespace Obsalin
{
    public class Pluginsetting
    {
        public Pluginsetting() { }
        /// <summary>
        /// Each call generates a fresh Id. The parameterless constructor leaves Id at 0.
        /// </summary>
        public Pluginsetting(string kode, string kategori, string isi)
        {
            Id = new IdGenerator().NextId();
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
