/*
 * Carries one media item as mimetype, base64 data and file name. The two from methods each build a
 * fresh instance rather than filling this one, from a local path or a URL: the name is the last
 * path segment, the mimetype comes from the extension through MimeTypeMap, and the data from
 * FileFolderHelpers. An exception is logged through App.Debug as Error, and the partly filled
 * instance is still returned.
 */
using MimeTypes;
using System;
using System.IO;
using System.Threading.Tasks;

namespace Obsalin
{
    public class MessageMediaShared
    {
        public string mimetype { get; set; }
        public string data { get; set; }
        public string filename { get; set; }

        public MessageMediaShared() { }
        public MessageMediaShared(string mimetype, string data, string filename = "")
        {
            this.mimetype = mimetype;
            this.data = data;
            this.filename = filename;
        }

        public MessageMediaShared fromFilePathShared(string filePath)
        {
            MessageMediaShared Hasil = new MessageMediaShared();
            try
            {
                Hasil.filename = Path.GetFileName(filePath);
                // GetExtension returns the extension with its dot, which Replace removes; for
                // "a.PNG" MimeTypeMap receives "PNG".
                string ExtFile = Path.GetExtension(filePath).Replace(".", "");
                Hasil.mimetype = MimeTypeMap.GetMimeType(ExtFile);
                Hasil.data = FileFolderHelpers.GetBase64FromFile(filePath);
            }
            catch (Exception e)
            {
                // Fields set before the failure keep their values; the rest stay null.
                App.Debug("fromFilePath '" + filePath + "' : " + e.Message, "Error");
            }

            return Hasil;
        }

        public async Task<MessageMediaShared> fromUrlShared(string url, fromUrlOptionsShared options = null)
        {
            MessageMediaShared Hasil = new MessageMediaShared();

            try
            {
                Hasil.filename = Path.GetFileName(url);
                string ExtFile = Path.GetExtension(url).Replace(".", "");
                Hasil.mimetype = MimeTypeMap.GetMimeType(ExtFile);
                // The download runs last, so filename and mimetype are already set if it fails.
                Hasil.data = await FileFolderHelpers.GetBase64FromUrlAsync(url);
            }
            catch (Exception ex)
            {
                App.Debug("fromUrl '" + url + "' : " + ex.Message, "Error");
            }

            return Hasil;
        }
    }

    public class fromUrlOptionsShared
    {
        public bool unsafeMime { get; set; }
        public string filename { get; set; }
        public object client { get; set; }
        public reqOptionsShared reqOptions { get; set; }
        public fromUrlOptionsShared() { }
    }

    public class reqOptionsShared
    {
        public int size { get; set; }
        public reqOptionsShared() { }
    }
}
