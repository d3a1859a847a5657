/*
 * Integration tests for the API client against the in-process server from ServerFixture, which the
 * Server collection shares and runs without parallel tests. Because it is a single server for the
 * whole collection, records that one test writes remain for later tests, so each test uses names
 * and ids that do not clash. Before each test the constructor logs in again, so every test starts
 * with a valid cookie. The tests then go through Api and ApiHelper to create, read, update,
 * delete, upload and report, checking both the returned data and the ErrCode and ErrMsg the client
 * sets on failure. FakeBroadcastForm gives ReportBroadcastCampaign a log list and an outbox that
 * counts StopWorker calls.
 */
using Newtonsoft.Json.Linq;
using Obsalin.Sdk.Extensions;
using Serenity.Services;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;
using Xunit;

namespace Obsalin.Tests
{
    /// <summary>
    /// Counts StopWorker calls, so a test can see whether ReportBroadcastCampaign stopped the
    /// worker.
    /// </summary>
    public class FakeOutbox
    {
        public int Stopped;
        public void StopWorker() => Stopped++;
    }

    /// <summary>
    /// The form that a caller of ReportBroadcastCampaign hands in.
    /// </summary>
    public class FakeBroadcastForm
    {
        /// <summary>
        /// Each entry is the type, a colon and a space, then the message, so the flood assertion
        /// can match by prefix.
        /// </summary>
        public List<string> Logs = new List<string>();
        public FakeOutbox Outbox = new FakeOutbox();
        public void AddLog(string msg, string type = "Info") => Logs.Add(type + ": " + msg);
    }

    [Collection("Server")]
    public class ServiceTests
    {
        private readonly ServerFixture fx;
        private readonly Api api = new Api();
        private readonly ApiHelper helper = new ApiHelper();

        /// <summary>
        /// xUnit builds a new instance for every test, so Login runs before each one; it clears the
        /// stored user name and password and leaves a fresh cookie, which undoes session changes
        /// made by the previous test.
        /// </summary>
        public ServiceTests(ServerFixture fx)
        {
            this.fx = fx;
            fx.Login();
        }

        [Fact]
        public async Task LoginAsync_HoldsTheCookieAndTheUser()
        {
            // The cookie is emptied first to show that the login itself sets a new one.
            App.ApiSession.Cookie = "";
            var rs = await helper.LoginAsync("demo", "demo123");
            Assert.False(rs.IsError, rs.ErrMsg);
            Assert.True(App.ApiSession.SdhLogin);
            Assert.NotEmpty(App.ApiSession.Cookie);
            // Login fills App.Cfg from the server's answer and replaces the null domain the
            // fixture set; the creation year comes from the seed user.
            Assert.Equal("rabbit.local", App.Cfg.Rabbit_Domain);
            Assert.Equal(fx.Server.Url, App.Cfg.BaseUrl);
            Assert.Equal(2024, App.CurrentUser.TglCreated.Year);
        }

        [Fact]
        public async Task LoginAsync_WrongPasswordGivesTheServiceError()
        {
            var rs = await helper.LoginAsync("demo", "wrong");
            Assert.True(rs.IsError);
            Assert.Contains("Invalid username or password", rs.ErrMsg);
            // A failed login sets SdhLogin back to false, even though the constructor logged in
            // successfully.
            Assert.False(App.ApiSession.SdhLogin);
        }

        [Fact]
        public async Task AccessDenied_LogsInAgainFromTheStoredUserOnce()
        {
            // Stores credentials and a cookie the server rejects. The call still succeeds, returns
            // three Automation channels and ends with a different cookie, which only happens if
            // the client logged in again with the stored user.
            App.Cfg.UserName = "demo";
            App.Cfg.Password = "demo123".EncryptRSA("<RSA_KEY_PLACEHOLDER>");
            App.ApiSession.Cookie = "a-cookie-the-server-never-gave";
            var rs = await api.GetChannel("Automation");
            Assert.False(rs.IsError, rs.ErrMsg);
            Assert.Equal(3, rs.Data.Count);
            Assert.NotEqual("a-cookie-the-server-never-gave", App.ApiSession.Cookie);

            // Without a cookie nothing is sent.
            App.ApiSession.Cookie = "";
            var none = await api.GetTool();
            // The 401 arrives in ErrCode, not as an exception.
            Assert.Equal(401, none.ErrCode);
        }

        [Fact]
        public async Task Accounts_CreateSaveAndList()
        {
            // The server assigns the id, and the returned entity carries it as a non-empty string.
            var created = await api.CreateAccount(new Account { Name = "WhatsApp #1", Channel = 2, Code = "WA" });
            Assert.False(created.IsError, created.ErrMsg);
            Assert.False(string.IsNullOrEmpty(created.Data.Id));

            created.Data.Info = "renamed";
            // Saving with an existing id updates that row rather than adding a new one, so Single
            // below finds exactly one row and it shows the new Info.
            var saved = await api.SaveAccount(created.Data);
            Assert.False(saved.IsError, saved.ErrMsg);
            Assert.Equal(created.Data.Id, saved.Data.Id);

            var list = await api.GetAccount("Automation");
            var row = list.Data.Single(a => a.Id == created.Data.Id);
            Assert.Equal("renamed", row.Info);
            Assert.Equal("WhatsApp #1", row.Name);
        }

        [Fact]
        public async Task Lists_CreateListLinksAndContacts()
        {
            var created = await api.CreateList(new List { Nm = "Leads 2026" });
            Assert.False(created.IsError, created.ErrMsg);
            // List ids are numeric, while Account ids are strings.
            Assert.True(created.Data.Id > 0);
            // Looking the list up by name returns exactly the created list, so the name must not
            // already exist in the seed or in another test.
            Assert.Equal(created.Data.Id, (await api.GetList("Leads 2026")).Data.Single().Id);

            // Links and contacts of list 1 come back in the seed's stored order, and a contact can
            // also be fetched by its own id.
            var links = await api.GetListLink("1");
            Assert.Equal(new[] { "budi", "628111000002" }, links.Data.Select(l => l.Contact));
            var contacts = await api.GetContact(ListId: "1");
            Assert.Equal(new[] { "Budi", "Sari" }, contacts.Data.Select(c => c.Name));
            Assert.Equal("628111000002", (await api.GetContact(Id: "2")).Data.Single().Phone);

            // An empty result is reported as an error, 404 with Data is empty, rather than as an
            // empty list, so callers must check IsError before reading Data.
            var empty = await api.GetList("no such list");
            Assert.Equal(404, empty.ErrCode);
            Assert.Contains("Data is empty", empty.ErrMsg);
        }

        [Fact]
        public async Task MasterData_ListsFiltersAndDetail()
        {
            Assert.Equal("LOGO", (await api.GetAsset("Image")).Data.Single().Kd);
            // Extractor codes for 4 come back with Urutan 1, then 2.
            Assert.Equal(new[] { 1, 2 }, (await api.GetExtractorCode("4")).Data.Select(e => e.Urutan));
            Assert.Equal(4, (await api.GetChannel()).Data.Count);
            // Only the active channels are returned, three of the four the unfiltered call gave.
            Assert.Equal(new[] { "Telegram", "WhatsApp", "Google Maps" }, (await api.GetChannelActive()).Data.Select(c => c.Nm));
            Assert.Equal("WhatsApp", (await api.GetDetailChannel(2)).Data.Nm);
            // An unknown channel id produces an error response.
            Assert.True((await api.GetDetailChannel(99)).IsError);
            Assert.Equal(new[] { "Broadcast" }, (await api.GetTool("Automation")).Data.Select(t => t.Nm));
            Assert.Equal("Mulai", (await api.GetTerjemah("Start")).Data.Single().Localize);
        }

        [Fact]
        public async Task Campaigns_ListResultsAndReport()
        {
            Assert.Equal("New Year", (await api.GetCampaign("1", "1")).Data.Single().Name);
            var frm = new FakeBroadcastForm();
            // Reports campaign 1, result 2 as sent; the result row then holds status 1, the note,
            // ProcessBy 1 and a Sent time, and the worker is left running.
            var rs = await api.ReportBroadcastCampaign(frm, 1, 2, 1, "1", "sent");
            Assert.False(rs.IsError, rs.ErrMsg);
            var result = (await api.GetCampaignResult("1")).Data.Single(r => r.Id == 2);
            Assert.Equal(1, result.Status);
            Assert.Equal("sent", result.Note);
            Assert.Equal(1, result.ProcessBy);
            Assert.NotNull(result.Sent);
            Assert.Equal(0, frm.Outbox.Stopped);

            // A flood note stops the worker; an unknown result is logged as an error.
            var flood = await api.ReportBroadcastCampaign(frm, 1, 99, 1, "2", "PEER_FLOOD");
            Assert.True(flood.IsError);
            Assert.Equal(1, frm.Outbox.Stopped);
            // The log line names campaign 1 and result 99 exactly as they were passed, which shows
            // that the second and third arguments are the campaign and result ids.
            Assert.Contains(frm.Logs, l => l.StartsWith("Error: ReportBroadcastCampaign : CampaigId '1', CampaignResultId '99'"));
        }

        [Fact]
        public async Task PluginSettingsAndSessions_SaveAndList()
        {
            // Isi keeps the settings JSON as a raw string and returns it unchanged.
            var setting = await api.SavePluginSetting(new Pluginsetting("ME", "Extractor", "{\"Interval\":5}"));
            Assert.False(setting.IsError, setting.ErrMsg);
            Assert.Equal("{\"Interval\":5}", (await api.GetPluginSetting("ME")).Data.Single().Isi);

            var session = await api.SavePluginSession(new Pluginsession("ME", 1, "cookie=abc"));
            Assert.False(session.IsError, session.ErrMsg);
            // A session can be found by the account id or by the extractor name it was saved with;
            // an account without a session gives 404 rather than an empty list.
            var sessions = await api.GetPluginSession(AccountId: "1");
            Assert.Equal(session.Data.Id, sessions.Data.Single().Id);
            Assert.Equal(session.Data.Id, (await api.GetPluginSession(Extractor: "ME")).Data.Single().Id);
            Assert.Equal(404, (await api.GetPluginSession(AccountId: "42")).ErrCode);
        }

        [Fact]
        public async Task StatistikAndSubscriptionQuota()
        {
            // For 202612 the seed row's broadcast counters add up to 12.
            Assert.Equal(12, (await api.GetStatistik("202612")).Data.Single().TotalBroadcast());
            var sub = await api.GetSubscription();
            Assert.False(sub.IsError, sub.ErrMsg);
            Assert.Empty(sub.Data.OrderHistory);

            // The trial is over and there is no order: 100 at the most.
            Assert.False((await api.GetBerlangganan("Channel", 7, 100)).IsError);
            // 101 is one past the limit, so this fails with a message naming 100.
            var over = await api.GetBerlangganan("Channel", 7, 101);
            Assert.Contains("maximum export is 100", over.ErrMsg);

            // The order, inserted directly on the server, grants level B for channel 7 through the
            // JSON in product_image; from then on 5000 passes and 5001 hits the limit. The order
            // stays on the shared server for later tests.
            fx.Server.Insert("Order", new Berlangganan
            {
                inv_id = 1, product_name = "Broadcast B", subs_expired = DateTime.Now.AddDays(30),
                product_image = "[{\"Type\":\"Channel\",\"Level\":\"B\",\"Data\":\"7\"}]"
            });
            var b = await api.GetBerlangganan("Channel", 7, 5000);
            Assert.False(b.IsError, b.ErrMsg);
            Assert.Equal("B", b.Data.Channels.Single().Level);
            Assert.Equal("You have reached limit.", (await api.GetBerlangganan("Channel", 7, 5001)).ErrMsg);
            // The order only covers Channel, so another type still fails.
            Assert.True((await api.GetBerlangganan("Support", 7, 1)).IsError);
        }

        [Fact]
        public async Task OtherVerbs_UpdateDeleteQrCodeBulk()
        {
            var account = (await api.GetAccount()).Data.First();
            account.Info = "updated";
            // UpdateAsync posts to the service path directly, and reading the accounts again shows
            // that the change was stored.
            var up = await helper.UpdateAsync("Services/Obsalin/Account/Update", new SaveRequest<Account> { Entity = account });
            Assert.False(up.IsError, up.ErrMsg);
            Assert.Equal("updated", (await api.GetAccount()).Data.First().Info);

            var file = Path.GetTempFileName();
            File.WriteAllText(file, "receipt");
            // With a file list the update also uploads the files. The stored row keeps the
            // uploaded name under the receipt[receipt_file] key, and downloading that name from
            // File/TemporaryUpload returns the text that was written.
            var withFile = await helper.UpdateAsync("Services/Obsalin/Account/Update", new SaveRequest<Account> { Entity = account }, new List<string> { file });
            Assert.False(withFile.IsError, withFile.ErrMsg);
            var row = await helper.RetrieveAsync<Dictionary<string, object>>("Services/Obsalin/Account/Retrieve", new RetrieveRequest { EntityId = account.Id });
            var stored = (string)row.Data["receipt[receipt_file]"];
            Assert.Equal("receipt", await new HttpClient().GetStringAsync(fx.Server.Url + "File/TemporaryUpload/" + stored));

            // Takes the account id as a number and an image as base64, and returns a SaveResponse
            // whose EntityId is that account.
            var qr = await helper.GetQrCodeAsync<SaveResponse>("Services/Obsalin/Account/QrCode", long.Parse(account.Id), "iVBORw0KGgo=");
            Assert.Equal(account.Id, qr.Data.EntityId.ToString());

            var bulk = await helper.BulkCreateAsync<List, SaveResponse>("Services/Obsalin/List/BulkCreate",
                new List<SaveRequest<List>> { new SaveRequest<List> { Entity = new List { Nm = "B1" } }, new SaveRequest<List> { Entity = new List { Nm = "B2" } } });
            // EntityId is read through Convert.ToInt64, so any boxed integer type compares equal
            // to 2L.
            Assert.Equal(2L, Convert.ToInt64(((SaveResponse)bulk.Data).EntityId));
            var id = (await api.GetList("B1")).Data.Single().Id;
            // Delete works once; after it the name lookup gives 404, and deleting the same id
            // again is an error.
            Assert.False((await helper.DeleteAsync("Services/Obsalin/List/Delete", new DeleteRequest { EntityId = id })).IsError);
            Assert.Equal(404, (await api.GetList("B1")).ErrCode);
            Assert.True((await helper.DeleteAsync("Services/Obsalin/List/Delete", new DeleteRequest { EntityId = id })).IsError);

            // Generate for campaign 1 reports 2 in EntityId, read the same way as for the bulk
            // create.
            var gen = await helper.BulkGenerateAsync<object, SaveResponse>("Services/Obsalin/Campaignresult/Generate", new { CampaignId = 1 });
            Assert.False(gen.IsError, gen.ErrMsg);
            Assert.Equal(2L, Convert.ToInt64(((SaveResponse)gen.Data).EntityId));
        }

        [Fact]
        public async Task FileTransfer_UploadAndMyFile()
        {
            var file = Path.Combine(Path.GetTempPath(), "upload-test.txt");
            File.WriteAllText(file, "hello file");
            // UploadFile runs synchronously and returns a relative path under
            // File/TemporaryUpload/, which is appended to the server URL to fetch the content
            // back.
            var path = helper.UploadFile("File/TemporaryUpload", file);
            Assert.StartsWith("File/TemporaryUpload/", path);
            // An unknown endpoint gives an empty string instead of an exception.
            Assert.Equal("", helper.UploadFile("File/Nowhere", file));
            Assert.Equal("hello file", await new HttpClient().GetStringAsync(fx.Server.Url + path));

            // Media loaded from the upload URL takes its name from the last path segment, its
            // mimetype text/plain, and its data as the file bytes in base64.
            var media = await new MessageMediaShared().fromUrlShared(fx.Server.Url + path);
            Assert.Equal(Path.GetFileName(path), media.filename);
            Assert.Equal("text/plain", media.mimetype);
            Assert.Equal(Convert.ToBase64String(File.ReadAllBytes(file)), media.data);

            // Returns the raw response JSON as a string, and its Url serves the decoded bytes, so
            // 65 and 66 come back as AB.
            var json = await helper.Base64ToMyObsalinFileAsync("Services/Obsalin/MyFile/Upload", "text/plain", Convert.ToBase64String(new byte[] { 65, 66 }), "ab.txt");
            var url = (string)JObject.Parse(json)["Url"];
            Assert.Equal("AB", await new HttpClient().GetStringAsync(url));
            // Input that is not valid base64 gives an empty string rather than an exception.
            Assert.Equal("", await helper.Base64ToMyObsalinFileAsync("Services/Obsalin/MyFile/Upload", "text/plain", "not base64!", "x.txt"));
        }
    }
}
