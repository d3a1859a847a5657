/*
 * Reads a file's bytes, from a local path or by an HTTP download, and returns them as base64 text.
 */
using System;
using System.IO;
using System.Net.Http;
using System.Threading.Tasks;

namespace Obsalin
{
    public static class FileFolderHelpers
    {
        public static string GetBase64FromFile(string path) => Convert.ToBase64String(File.ReadAllBytes(path));

        public static async Task<string> GetBase64FromUrlAsync(string url)
        {
            // Each call makes its own HttpClient and disposes it.
            using (var http = new HttpClient())
                return Convert.ToBase64String(await http.GetByteArrayAsync(url));
        }
    }
}
