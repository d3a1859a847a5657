// Stand-in for the backend service and the Botpress server (see Program.cs). Every answer is
// computed from the in-memory store and the request. It holds no paid order unless a caller puts
// one in the "Order" table through Insert.
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading.Tasks;

namespace Obsalin.Server
{
    public class BackendServer : IDisposable
    {
        private readonly HttpListener listener = new HttpListener();
        private readonly JObject seed;
        private readonly Dictionary<string, List<JObject>> tables = new Dictionary<string, List<JObject>>(StringComparer.OrdinalIgnoreCase);
        private readonly HashSet<string> sessions = new HashSet<string>();
        private readonly HashSet<string> botTokens = new HashSet<string>();
        private readonly Dictionary<string, byte[]> files = new Dictionary<string, byte[]>();
        private long nextId = 1000;

        public string Url { get; }

        public BackendServer(string url, string seedJson)
        {
            Url = url.EndsWith("/") ? url : url + "/";
            seed = JObject.Parse(seedJson);
            foreach (var table in (JObject)seed["Tables"])
                tables[table.Key] = table.Value.Children<JObject>().ToList();
        }

        public void Start()
        {
            listener.Prefixes.Add(Url);
            listener.Start();
            Task.Run(Loop);
        }

        public void Dispose() => listener.Close();

        /// <summary>
        /// Puts a row into a table, with a new Id when it has none.
        /// </summary>
        public long Insert(string table, object row)
        {
            lock (tables) return Add(table, JObject.FromObject(row), true);
        }

        private List<JObject> Table(string name)
        {
            if (!tables.TryGetValue(name, out var rows)) tables[name] = rows = new List<JObject>();
            return rows;
        }

        private long Add(string table, JObject row, bool keepId)
        {
            long id = keepId && row["Id"] != null && row["Id"].Type == JTokenType.Integer ? (long)row["Id"] : ++nextId;
            row["Id"] = id;
            Table(table).Add(row);
            return id;
        }

        private JObject Find(string table, JToken id) =>
            Table(table).FirstOrDefault(r => r["Id"]?.ToString() == id?.ToString());

        private async Task Loop()
        {
            while (listener.IsListening)
            {
                HttpListenerContext ctx;
                try { ctx = await listener.GetContextAsync(); }
                catch { return; }
                _ = Task.Run(() => Serve(ctx));
            }
        }

        private class Failure : Exception
        {
            public int Status;
            public object Body;
            public Failure(int status, object body) { Status = status; Body = body; }
        }

        private static Failure Error(string message, string code = "Error", int status = 400) =>
            new Failure(status, new { Error = new { Code = code, Message = message } });

        private void Serve(HttpListenerContext ctx)
        {
            int status = 200;
            object body;
            try
            {
                byte[] raw;
                using (var ms = new MemoryStream())
                {
                    ctx.Request.InputStream.CopyTo(ms);
                    raw = ms.ToArray();
                }
                lock (tables) body = Route(ctx, ctx.Request.Url.AbsolutePath.Trim('/'), raw);
            }
            catch (Failure f)
            {
                status = f.Status;
                body = f.Body;
            }
            catch (Exception ex)
            {
                status = 500;
                body = new { Error = new { Code = "Exception", Message = ex.Message } };
            }
            try
            {
                var res = ctx.Response;
                res.StatusCode = status;
                byte[] bytes = body as byte[];
                if (bytes == null)
                {
                    bytes = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(body));
                    res.ContentType = "application/json; charset=utf-8";
                }
                else res.ContentType = "application/octet-stream";
                res.ContentLength64 = bytes.Length;
                res.OutputStream.Write(bytes, 0, bytes.Length);
                res.Close();
            }
            catch (Exception) { }
        }

        private static JToken Json(byte[] raw)
        {
            var text = Encoding.UTF8.GetString(raw).Trim();
            if (text.Length == 0) return new JObject();
            try { return JToken.Parse(text); }
            catch (JsonException) { throw Error("The request is not JSON."); }
        }

        private object Route(HttpListenerContext ctx, string path, byte[] raw)
        {
            var parts = path.Split('/');
            if (path == "Account/LoginApi") return Login(ctx, Json(raw));
            if (path == "api/v2/admin/auth/login/basic/default") return BotLogin(Json(raw));
            if (parts.Length == 6 && parts[0] == "api" && parts[2] == "bots" && parts[4] == "converse")
                return Converse(ctx, parts[3], Json(raw));
            if (path.StartsWith("File/TemporaryUpload"))
            {
                if (ctx.Request.HttpMethod == "GET")
                    return parts.Length == 3 && files.TryGetValue(parts[2], out var file) ? file : throw Error("File not found.", "NotFound", 404);
                var upload = Multipart(ctx, raw).FirstOrDefault(p => p.FileName != null) ?? throw Error("No file was sent.");
                return new { TemporaryFile = Store(upload.FileName, upload.Data) };
            }
            if (parts.Length != 4 || parts[0] != "Services") throw Error("Unknown route " + path, "NotFound", 404);
            if (!sessions.Contains(Cookie(ctx, ".AspNetAuth") ?? ""))
                throw Error("Authorization is required for this request", "AccessDenied");

            switch (parts[1] + "/" + parts[2] + "/" + parts[3])
            {
                case "Obsalin/MyFile/Upload": return MyFileUpload(Json(raw));
                case "Master/Channel/ListChanelActive":
                    return ListResponse(Table("Channel").Where(r => r["St"]?.ToString() == "1"));
                case "Obsalin/List/GetLink":
                    var contactIds = Table("Contact").Where(c => c["ListId"]?.ToString() == Json(raw)["EntityId"]?.ToString())
                        .Select(c => c["Id"].ToString()).ToList();
                    return ListResponse(Table("ContactLink").Where(l => contactIds.Contains(l["CtId"]?.ToString())));
                case "Obsalin/Subscription/Subscription":
                    return new { Statistik = Table("Statistik"), OrderHistory = Table("Order") };
                case "Obsalin/Campaignresult/BroadcastReport": return BroadcastReport((JObject)Json(raw)["Entity"]);
                case "Obsalin/Campaignresult/Generate": return Generate(Json(raw));
                case "Obsalin/Account/QrCode":
                    var req = Json(raw);
                    var account = Find("Account", req["AccountId"]) ?? throw Error("Account not found.");
                    account["QrCode"] = req["QrCodeImgBase64"];
                    return new { EntityId = account["Id"] };
            }
            return Entity(ctx, parts[2], parts[3], raw);
        }

        private object Login(HttpListenerContext ctx, JToken req)
        {
            var user = ((JArray)seed["Users"]).Children<JObject>().FirstOrDefault(u =>
                (string)u["Username"] == (string)req["username"] && (string)u["Password"] == (string)req["password"]);
            if (user == null) throw Error("Invalid username or password.", "ValidationError");
            var token = Guid.NewGuid().ToString("N");
            sessions.Add(token);
            ctx.Response.SetCookie(new Cookie(".AspNetAuth", token, "/"));
            var entity = (JObject)user.DeepClone();
            entity.Remove("Password");
            return new { Entity = entity };
        }

        private object BotLogin(JToken req)
        {
            bool known = ((JArray)seed["BotUsers"]).Any(u => (string)u["email"] == (string)req["email"] && (string)u["password"] == (string)req["password"]);
            if (!known) throw new Failure(401, new { message = "Invalid email or password." });
            // The jwt handed back is a random hex token kept in botTokens and never removed from
            // it, not a signed, expiring JWT as Botpress issues.
            var token = Guid.NewGuid().ToString("N");
            botTokens.Add(token);
            return new { payload = new { jwt = token } };
        }

        private object Converse(HttpListenerContext ctx, string botId, JToken req)
        {
            var auth = ctx.Request.Headers["Authorization"] ?? "";
            if (!auth.StartsWith("Bearer ") || !botTokens.Contains(auth.Substring(7)))
                throw new Failure(401, new { message = "Unauthorized: the token is missing or unknown." });
            var bot = seed["Bots"]?[botId] as JObject ?? throw new Failure(404, new { message = $"Bot \"{botId}\" not found." });
            var text = (string)req["text"] ?? "";
            // Replies come from the seed's Bots entry keyed by the trimmed, lower-cased text;
            // otherwise the reply is a typing event and an echo of the text. A Botpress server
            // builds its replies by running the bot's flows and NLU.
            var responses = bot[text.Trim().ToLowerInvariant()] ?? new JArray(
                new JObject { ["type"] = "typing", ["value"] = true },
                new JObject { ["type"] = "text", ["text"] = "You said: " + text, ["markdown"] = true });
            return new { responses };
        }

        private object MyFileUpload(JToken req)
        {
            var media = req["media"];
            byte[] data;
            try { data = Convert.FromBase64String((string)media?["data"] ?? ""); }
            catch (FormatException ex) { return new { IsError = true, Error = "The data is not base64: " + ex.Message }; }
            var name = Store((string)media["filename"], data);
            return new { IsError = false, Error = (string)null, Data = new { Filename = name, Url = Url + "File/TemporaryUpload/" + name } };
        }

        private object BroadcastReport(JObject report)
        {
            var result = Find("CampaignResult", report?["CampaignResultId"]) ?? throw Error("Campaign result not found.");
            result["Status"] = int.TryParse((string)report["Status"], out var st) ? st : result["Status"];
            result["Note"] = report["Note"];
            result["Sent"] = DateTime.Now;
            result["ProcessBy"] = report["SenderAccountId"];
            return new { EntityId = result["Id"] };
        }

        private object Generate(JToken req)
        {
            var campaign = Find("Campaign", req["CampaignId"]) ?? throw Error("Campaign not found.");
            var listIds = ((string)campaign["ListIds"] ?? "").Split(new[] { ',', ';', ' ' }, StringSplitOptions.RemoveEmptyEntries);
            int count = 0;
            foreach (var contact in Table("Contact").Where(c => listIds.Contains(c["ListId"]?.ToString())).ToList())
            {
                Add("CampaignResult", new JObject
                {
                    ["CampaignId"] = campaign["Id"], ["ContactId"] = contact["Id"], ["Subject"] = campaign["Subject"],
                    ["Body"] = campaign["Body"], ["Status"] = 0, ["Created"] = DateTime.Now
                }, false);
                count++;
            }
            return new { EntityId = count };
        }

        private static object ListResponse(IEnumerable<JObject> rows)
        {
            var list = rows.ToList();
            return new { Entities = list, TotalCount = list.Count };
        }

        private object Entity(HttpListenerContext ctx, string table, string action, byte[] raw)
        {
            switch (action)
            {
                case "List":
                    var req = Json(raw);
                    IEnumerable<JObject> rows = Table(table);
                    foreach (var filter in (req["EqualityFilter"] as JObject ?? new JObject()).Properties())
                        rows = rows.Where(r => r[filter.Name]?.ToString() == filter.Value.ToString());
                    rows = rows.Skip((int?)req["Skip"] ?? 0);
                    int take = (int?)req["Take"] ?? 0;
                    return ListResponse(take > 0 ? rows.Take(take) : rows);
                case "Create":
                    return new { EntityId = Add(table, (JObject)Json(raw)["Entity"] ?? throw Error("Entity is required."), false) };
                case "Save":
                    object id = null;
                    foreach (var save in Json(raw).Children<JObject>())
                    {
                        var entity = (JObject)save["Entity"];
                        var row = Find(table, entity["Id"]);
                        if (row != null) { row.Merge(entity); id = row["Id"]; }
                        else id = Add(table, entity, false);
                    }
                    return new { EntityId = id, CustomData = new JObject() };
                case "BulkCreate":
                    var all = Json(raw).Children<JObject>().ToList();
                    foreach (var save in all) Add(table, (JObject)save["Entity"], false);
                    return new { EntityId = all.Count };
                case "Update":
                    return Update(ctx, table, raw);
                case "Retrieve":
                    return new { Entity = Find(table, Json(raw)["EntityId"]) ?? throw Error("Record not found.", "NotFound") };
                case "Delete":
                    var gone = Find(table, Json(raw)["EntityId"]) ?? throw Error("Record not found.", "NotFound");
                    Table(table).Remove(gone);
                    return new { EntityId = gone["Id"] };
            }
            throw Error("Unknown action " + action, "NotFound", 404);
        }

        private object Update(HttpListenerContext ctx, string table, byte[] raw)
        {
            var parts = (ctx.Request.ContentType ?? "").StartsWith("multipart/") ? Multipart(ctx, raw) : null;
            var json = parts == null ? Json(raw) : Json(parts.First(p => p.FileName == null).Data);
            var entity = (JObject)json["Entity"] ?? throw Error("Entity is required.");
            var row = Find(table, entity["Id"]) ?? throw Error("Record not found.", "NotFound");
            row.Merge(entity);
            foreach (var file in parts?.Where(p => p.FileName != null) ?? Enumerable.Empty<Part>())
                row[file.Name] = Store(file.FileName, file.Data);
            return new { EntityId = row["Id"] };
        }

        private string Store(string fileName, byte[] data)
        {
            var name = Guid.NewGuid().ToString("N") + Path.GetExtension(fileName ?? "");
            files[name] = data;
            return name;
        }

        private static string Cookie(HttpListenerContext ctx, string name)
        {
            foreach (var pair in (ctx.Request.Headers["Cookie"] ?? "").Split(';'))
            {
                int eq = pair.IndexOf('=');
                if (eq > 0 && pair.Substring(0, eq).Trim() == name) return pair.Substring(eq + 1).Trim();
            }
            return null;
        }

        private class Part
        {
            public string Name;
            public string FileName;
            public byte[] Data;
        }

        /// <summary>
        /// The parts of a multipart/form-data body: name, file name (null for a plain field) and
        /// the bytes.
        /// </summary>
        private static List<Part> Multipart(HttpListenerContext ctx, byte[] raw)
        {
            var type = ctx.Request.ContentType ?? "";
            int b = type.IndexOf("boundary=", StringComparison.OrdinalIgnoreCase);
            if (b < 0) throw Error("The request is not multipart.");
            var boundary = "--" + type.Substring(b + 9).Trim('"');
            var latin = Encoding.GetEncoding("ISO-8859-1");
            var text = latin.GetString(raw);
            var result = new List<Part>();
            foreach (var chunk in text.Split(new[] { boundary }, StringSplitOptions.None))
            {
                int headerEnd = chunk.IndexOf("\r\n\r\n", StringComparison.Ordinal);
                if (headerEnd < 0) continue;
                var headers = chunk.Substring(0, headerEnd);
                var content = chunk.Substring(headerEnd + 4);
                if (content.EndsWith("\r\n")) content = content.Substring(0, content.Length - 2);
                result.Add(new Part
                {
                    Name = HeaderValue(headers, "name"),
                    FileName = HeaderValue(headers, "filename"),
                    Data = latin.GetBytes(content)
                });
            }
            return result;
        }

        private static string HeaderValue(string headers, string key)
        {
            var m = System.Text.RegularExpressions.Regex.Match(headers, "[; ]" + key + "=\"?([^\";\r\n]*)\"?");
            return m.Success ? m.Groups[1].Value : null;
        }
    }
}
