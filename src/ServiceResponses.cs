/*
 * Plain data shapes for the backend service: a save response with an extra CustomData map, an
 * upload's temporary file name, and the request and reply of a MyObsalin file upload.
 */
using Serenity.Services;
using System.Collections.Generic;

namespace Obsalin
{
    public class SaveResponseV2 : SaveResponse
    {
        public Dictionary<string, object> CustomData { get; set; }
    }

    public class FileUploadResponse
    {
        public string TemporaryFile { get; set; }
    }

    public class UploadFileToMyObsalinRequest
    {
        public string filename { get; set; }
        public string data { get; set; }
        public string mimetype { get; set; }
    }

    public class UploadFileToMyObsalinResponse
    {
        public bool IsError { get; set; }
        public string Error { get; set; }
        public object Data { get; set; }
    }
}
