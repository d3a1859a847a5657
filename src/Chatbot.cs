/*
 * Wraps two chat engines behind one interface: a local AIML bot, or a Botpress server reached over
 * REST. BotInit must run first for the chosen Engine. For AIML it builds the bot and user that
 * BotProcess chats with, and for Botpress it logs in and keeps the JWT that BotProcess sends as a
 * bearer token. BotProcess turns each engine reply into a list of BotResponse items inside an
 * RsApi result. Both methods track a Step number so an error names the stage that failed, and
 * exceptions become errors on the result instead of propagating.
 */
using AIMLbot;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using RestSharp;
using Serenity.Services;
using System;
using System.Collections.Generic;
using System.Net;
using System.Threading.Tasks;

namespace Obsalin
{
    public class Chatbot
    {
        readonly object frmPlugin;
        public Account Account = null;
        public string Name { get; set; }
        public string Engine { get; set; }
        public string Endpoint { get; set; }
        public string Channel { get; set; }
        public string Username { get; set; }
        public string Password { get; set; }
        public string Options { get; set; }
        /// <summary>
        /// Chooses which text rewrites BotProcess applies to a Botpress reply body before parsing
        /// it.
        /// </summary>
        public int AccountChannel { get; set; }

        /// <summary>
        /// Set only by BotInit's AIML branch and null until then, while BotProcess's AIML branch
        /// passes both into every request.
        /// </summary>
        AIMLbot.Bot botAiml = null;
        AIMLbot.User userAiml = null;
        /// <summary>
        /// Stays empty until a Botpress login succeeds, but BotProcess sends "Bearer " plus this
        /// value either way.
        /// </summary>
        string JwtToken = "";

        /// <summary>
        /// Both fields are replaced by each request, so they hold only the most recent call's
        /// client and response.
        /// </summary>
        RestClient client = null;
        IRestResponse response = null;

        /// <summary>
        /// Endpoint is prefixed directly to the API paths, so it is expected without a trailing
        /// slash, or the URLs get a double slash.
        /// </summary>
        public Chatbot(object frmPlugin = null, string Name = "Eva", string Engine = "Botpress", string Endpoint = "", string Channel = "", string Username = "User", string Password = "", string Options = "", int AccountChannel = 0)
        {
            this.frmPlugin = frmPlugin;
            this.Name = Name;
            this.Engine = Engine;
            this.Endpoint = Endpoint;
            this.Channel = Channel;
            this.Username = Username;
            this.Password = Password;
            this.Options = Options;
            this.AccountChannel = AccountChannel;
        }

        /// <summary>
        /// Returns an RsApi whose Output is set on success or whose error is set on failure. An
        /// Engine other than "AIML" or "Botpress" matches no case and returns with neither set.
        /// </summary>
        public async Task<RsApi<Object>> BotInit()
        {
            RsApi<Object> Hasil = new RsApi<Object>();
            int Step = 0;
            try
            {
                switch (Engine)
                {
                    case "AIML":
                        Step = 1;
                        botAiml = new AIMLbot.Bot();
                        botAiml.loadSettings();
                        botAiml.loadAIMLFromFiles();
                        botAiml.isAcceptingUserInput = false;
                        // Input is switched off while the user is attached to the bot and switched
                        // back on once the user exists.
                        userAiml = new AIMLbot.User(Username, botAiml);
                        botAiml.isAcceptingUserInput = true;
                        Hasil.Output = "Init bot 'AIML' successfully.";
                        break;
                    case "Botpress":
                        Step = 2;
                        // Username is sent as the email field of a basic login against the
                        // Botpress admin API.
                        client = new RestClient(Endpoint + "/api/v2/admin/auth/login/basic/default");
                        var req = new RestRequest(Method.POST);
                        req.AddHeader("Content-Type", "application/json");
                        req.AddJsonBody(JsonConvert.SerializeObject(new { email = Username, password = Password }));
                        Step = 3;
                        // RestSharp reports HTTP and transport failures through StatusCode and
                        // ResponseStatus rather than by throwing, which is why both are checked
                        // next.
                        response = await client.ExecuteAsync<ServiceResponse>(req);
                        App.Debug("BotInit->Login : " + response.Content, "Debug");
                        Step = 4;
                        // The token is stored only on 200 with a completed transport. Otherwise
                        // JwtToken keeps its previous value and the login failure is returned as
                        // the error.
                        if (response.StatusCode == HttpStatusCode.OK && response.ResponseStatus == ResponseStatus.Completed)
                        {
                            var jsonResponse = JsonConvert.DeserializeObject<dynamic>(response.Content);
                            // If the body has no payload.jwt, indexing the missing value throws,
                            // and the catch reports it as step 4.
                            this.JwtToken = jsonResponse["payload"]["jwt"].ToString();
                            App.Debug("BotInit->Token : " + this.JwtToken, "Debug");
                        }
                        else
                        {
                            // When ErrorMessage is null the body text is used instead, for example
                            // a 401 gives "BotInit step 4 : 401 " followed by the body.
                            Hasil.Error($"BotInit step {Step} : {(int)response.StatusCode} {response.ErrorMessage ?? response.Content}");
                            // Leaving here skips the success Output, so a failed login returns
                            // only the error.
                            break;
                        }
                        Hasil.Output = "Init bot 'Botpress' successfully.";
                        break;
                }
            }
            catch (Exception ex)
            {
                // Step shows how far the method got, for example step 3 means the login request
                // itself threw.
                Hasil.Error($"BotInit step {Step} : {ex.Message}");
            }
            return Hasil;
        }

        /// <summary>
        /// UserId is placed in the converse URL and names the Botpress conversation, while the AIML
        /// branch ignores it and uses the user made in BotInit.
        /// </summary>
        public async Task<RsApi<List<BotResponse>>> BotProcess(string UserInput = "", string UserId = "userId")
        {
            RsApi<List<BotResponse>> Hasil = new RsApi<List<BotResponse>>();
            List<BotResponse> rs = new List<BotResponse>();
            int Step = 0;
            try
            {
                switch (Engine)
                {
                    case "AIML":
                        Step = 11;
                        AIMLbot.Request req = new AIMLbot.Request(UserInput, userAiml, botAiml);
                        AIMLbot.Result res = botAiml.Chat(req);
                        Step = 12;
                        // The AIML reply is wrapped as one text item shaped like a Botpress text
                        // response, with markdown off.
                        rs.Add(new BotResponse().SetText(new { text = res.Output, markdown = false }));
                        Hasil.Data = rs;
                        break;
                    case "Botpress":
                        Step = 21;
                        // Channel is used as the bot id in the converse path.
                        client = new RestClient(Endpoint + "/api/v1/bots/" + this.Channel + "/converse/" + UserId);
                        var req2 = new RestRequest(Method.POST);
                        req2.AddHeader("Authorization", "Bearer " + this.JwtToken);
                        req2.AddHeader("Content-Type", "application/json");
                        req2.AddJsonBody(JsonConvert.SerializeObject(new { type = "text", text = UserInput }));
                        Step = 22;
                        response = await client.ExecutePostAsync<ServiceResponse>(req2);
                        var psn = "";
                        Step = 23;
                        if (response.StatusCode == HttpStatusCode.OK && response.ResponseStatus == ResponseStatus.Completed)
                        {
                            // The replacements run on the raw JSON text before parsing, so they
                            // reach every string in the body, not only the message text. Channel 2
                            // keeps "**" unchanged, and 1504 also turns the double quotes inside
                            // strings into apostrophes. Codes not listed keep the body as it is.
                            switch (AccountChannel)
                            {
                                case 1:
                                    // For example "a<br>**b**" becomes "a\n*b*", and since each
                                    // backtick turns into three, an existing triple backtick
                                    // becomes nine.
                                    psn = response.Content.Replace("<br>", "\n").Replace("<p>", "").Replace("`", "```").Replace("##", "").Replace("**", "*").Replace("∞", "");
                                    break;
                                case 2:
                                    psn = response.Content.Replace("<br>", "\n").Replace("<p>", "").Replace("`", "```").Replace("##", "").Replace("∞", "");
                                    break;
                                case 1492:
                                    psn = response.Content.Replace("<br>", "\n").Replace("<p>", "").Replace("`", "```").Replace("##", "").Replace("**", "*").Replace("∞", "");
                                    break;
                                case 1504:
                                    psn = response.Content.Replace("<br>", "\n").Replace("<p>", "").Replace("`", "```").Replace("##", "").Replace("**", "*").Replace("∞", "").Replace("\\\"", "'");
                                    break;
                                case 1505:
                                    psn = response.Content.Replace("<br>", "\n").Replace("<p>", "").Replace("`", "```").Replace("##", "").Replace("**", "*").Replace("∞", "");
                                    break;
                                default:
                                    psn = response.Content;
                                    break;
                            }
                            App.Debug("BotProcess->Botpress : " + psn, "Debug");
                            // A body that fails to parse after the rewrites throws and is reported
                            // as step 23.
                            var jsonResponse = JsonConvert.DeserializeObject<dynamic>(psn);
                            // A reply without a responses array also throws here, still at step
                            // 23.
                            var responses = JArray.FromObject(jsonResponse["responses"]).ToObject<List<dynamic>>();
                            Step = 24;
                            foreach (var item in responses)
                            {
                                Step = 25;
                                App.Debug($"BotProcess->Botpress->Item : {item.ToString()}", "Debug");
                                // Items are converted in the order Botpress sent them, each known
                                // type going to its matching BotResponse setter.
                                switch ((string)item.type)
                                {
                                    case "typing":
                                        rs.Add(new BotResponse().SetTyping());
                                        break;
                                    case "text":
                                        rs.Add(new BotResponse().SetText(item));
                                        break;
                                    case "file":
                                        rs.Add(new BotResponse().SetFile(item));
                                        break;
                                    case "carousel":
                                        rs.Add(new BotResponse().SetCarousel(item));
                                        break;
                                    case "dropdown":
                                        rs.Add(new BotResponse().SetDropdown(item));
                                        break;
                                    case "image":
                                        rs.Add(new BotResponse().SetImage(item));
                                        break;
                                    case "single-choice":
                                        rs.Add(new BotResponse().SetSingeChoice(item));
                                        break;
                                    case "custom":
                                        Step = 26;
                                        // Only the QuickReplies component is kept, and other
                                        // custom components are dropped without any log entry.
                                        switch ((string)item.component)
                                        {
                                            case "QuickReplies":
                                                rs.Add(new BotResponse().SetQuickReplies(item));
                                                break;
                                            default:
                                                break;
                                        }
                                        break;
                                    default:
                                        // Unknown types are logged as errors but skipped, so the
                                        // call still succeeds with the remaining items.
                                        App.Debug($"BotProcess->Botpress->Item : Type '{(string)item.type}' is not found.", "Error");
                                        break;
                                }
                            }
                            Step = 27;
                            Hasil.Data = rs;
                        }
                        else
                        {
                            Step = 28;
                            // An empty body deserializes to null, which sends the code to the
                            // transport ErrorMessage, while a body that is not JSON throws and is
                            // reported as step 28.
                            var jsonResponse = JsonConvert.DeserializeObject<dynamic>(response.Content);
                            string errorMsg = "";
                            if (jsonResponse != null)
                            {
                                // A JSON error body without a message field yields null here,
                                // which the next lines turn into an empty string.
                                errorMsg = ((string)jsonResponse.message);
                            }
                            else
                            {
                                errorMsg = response.ErrorMessage;
                            }
                            Hasil.IsError = true;
                            // IsError and ErrMsg are set directly here, so this path carries no
                            // step number, unlike the exception path.
                            Hasil.ErrMsg = errorMsg ?? "";
                            Hasil.Data = null;
                        }
                        break;
                }
            }
            catch (Exception ex)
            {
                // Any failure inside the Botpress loop names the last step reached, 25 or 26,
                // which shows whether a plain or a custom item was being converted.
                Hasil.Error($"BotProcess step {Step} : {ex.Message}");
            }
            // Data holds the converted list on success and null after a Botpress HTTP failure, and
            // is left unassigned when an exception was caught.
            return Hasil;
        }
    }
}
