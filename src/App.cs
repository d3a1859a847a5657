using Newtonsoft.Json;
using RestSharp;
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;

namespace Obsalin
{
    /// <summary>
    /// The state that the library shares: the service session, the settings, the user logged in,
    /// the channels and the forms to translate again.
    /// </summary>
    public static class App
    {
        public static AppConfig Cfg = AppConfig.Load();
        public static ApiSession ApiSession = new ApiSession();
        public static ObsalinUser CurrentUser;
        public static List<Channel> Channels = new List<Channel>();
        public static List<Form> TranslateForms = new List<Form>();

        /// <summary>
        /// Writes one line to the console: time, type and text.
        /// </summary>
        public static void Debug(string msg, string type)
        {
            var log = new Log(msg, type);
            Console.WriteLine($"{log.Timestamp:yyyy-MM-dd HH:mm:ss} [{log.Type}] {log.Data}");
        }
    }

    /// <summary>
    /// The session with the backend service. Every call works on a clone, which has its own client
    /// and the same auth cookie.
    /// </summary>
    public class ApiSession
    {
        public RestClient client { get; } = new RestClient(App.Cfg.BaseUrl);
        public string Cookie { get; set; } = "";
        public bool SdhLogin { get; set; }
        public IList<Parameter> ResponseHeader { get; set; }
        public IList<RestResponseCookie> ResponseCookie { get; set; }

        public ApiSession Clone() => new ApiSession { Cookie = Cookie, SdhLogin = SdhLogin };

        /// <summary>
        /// Puts the .AspNetAuth cookie on the request when one is held.
        /// </summary>
        public void SetRequestTambahan(RestRequest request)
        {
            if (!string.IsNullOrEmpty(Cookie)) request.AddCookie(".AspNetAuth", Cookie);
        }
    }

    /// <summary>
    /// The settings, read from Obsalin.json beside the program. Password is stored encrypted.
    /// </summary>
    public class AppConfig
    {
        public string BaseUrl { get; set; }
        public string Rabbit_Domain { get; set; }
        public string UserName { get; set; }
        public string Password { get; set; }

        public static string FileName => Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Obsalin.json");

        public static AppConfig Load() =>
            File.Exists(FileName) ? JsonConvert.DeserializeObject<AppConfig>(File.ReadAllText(FileName)) : new AppConfig();

        public void Save() => File.WriteAllText(FileName, JsonConvert.SerializeObject(this, Formatting.Indented));
    }

    public class ObsalinUser
    {
        public string Domain { get; set; }
        public string RDomain { get; set; }
        public DateTime TglCreated { get; set; }
    }
}
