/*
 * Sends requests to a server API through RestSharp and returns RsApi results that carry the parsed
 * data, the raw body, an error flag, an error code and a message. LoginAsync stores the
 * ".AspNetAuth" cookie and settings taken from the reply in shared App state. AutoLogin tries
 * saved credentials first, then a login form. The other RsApi methods each refuse to run without
 * the cookie and post through a copy of App.ApiSession. When a failed reply contains
 * "AccessDenied", they call AutoLogin and retry themselves once with CheckAccessDenied false.
 * Exceptions are caught, tagged with where they arose and logged through App.Debug; file and path
 * helpers follow.
 */
using System.Collections.Generic;
using RestSharp;
using Serenity.Services;
using System;
using System.Security.Cryptography;
using System.Threading.Tasks;
using System.Net;
using Newtonsoft.Json;
using Obsalin.Sdk.Extensions;

namespace Obsalin
{
    /// <summary>
    /// Has no fields of its own. Every method reads and writes App.ApiSession, App.Cfg and
    /// App.CurrentUser, so all instances share one login state, and a login made through one
    /// instance serves requests made through any other.
    /// </summary>
    public class ApiHelper
    {
        /// <summary>
        /// Posts the credentials to Account/LoginApi and, on an OK reply, stores headers, cookies,
        /// the returned user and two server settings in App. IsError is set only for a non-OK reply
        /// or an exception. An OK reply without the auth cookie still returns IsError false, so
        /// success must be judged by App.ApiSession.Cookie or SdhLogin.
        /// </summary>
        public async Task<RsApi<object>> LoginAsync(string username, string password)
        {
            // Step is raised as each stage begins and is copied into the error text. For example,
            // an exception thrown while the post is awaited is reported as "LoginAsync step 3 :
            // ...".
            int Step = 0;
            RsApi<object> Hasil = new RsApi<object>();
            try
            {
                Step = 1;
                // Cleared before anything else, so every path except finding the auth cookie ends
                // with SdhLogin false, including the exception path.
                App.ApiSession.SdhLogin = false;
                // The copy is taken after the flag is cleared. The request is sent from the copy,
                // while values that must outlive this call are written to App.ApiSession directly.
                var session = App.ApiSession.Clone(); //supaya aman ketika multi thread
                var client = session.client;

                Step = 2;
                var request = new RestRequest("Account/LoginApi", Method.POST);
                request.AddJsonBody(JsonConvert.SerializeObject(new { username = username, password = password }));
                session.SetRequestTambahan(request);
                Step = 3;
                var response = await client.ExecutePostAsync<ServiceResponse>(request);
                // Output keeps the raw reply body for the caller on every path that got a reply,
                // successful or not.
                Hasil.Output = response.Content;
                Console.WriteLine(Hasil.Output);

                Step = 4;
                // Success needs both a 200 status and a completed transport. A timeout or
                // connection failure leaves ResponseStatus short of Completed and goes to the else
                // branch.
                if (response.StatusCode == HttpStatusCode.OK && response.ResponseStatus == ResponseStatus.Completed)
                {
                    Step = 5;
                    // Headers and cookies are stored for any OK reply before the body is read, so
                    // they are replaced even when no auth cookie follows.
                    App.ApiSession.ResponseHeader = response.Headers;
                    App.ApiSession.ResponseCookie = response.Cookies;
                    Step = 6;
                    // An OK reply with an empty body skips the user data and the cookie search,
                    // and returns IsError false with no cookie set.
                    if (!string.IsNullOrEmpty(Hasil.Output))
                    {
                        Step = 7;
                        // If the body lacks Entity, the next line throws and the catch reports
                        // step 7.
                        ObsalinLogin ObsalinLogin = JsonConvert.DeserializeObject<ObsalinLogin>(Hasil.Output);
                        App.CurrentUser = ObsalinLogin.Entity;
                        // Precedence differs between the two settings. A non-null Domain from the
                        // server replaces BaseUrl, while Rabbit_Domain keeps any configured value
                        // and takes RDomain only when it was null. For example, configured "a" and
                        // "r" with Domain "b" and RDomain "s" give BaseUrl "b" and Rabbit_Domain
                        // "r".
                        App.Cfg.BaseUrl = ObsalinLogin.Entity.Domain ?? App.Cfg.BaseUrl;
                        App.Cfg.Rabbit_Domain = App.Cfg.Rabbit_Domain ?? ObsalinLogin.Entity.RDomain;
                        Step = 8;
                        // Only a cookie named exactly ".AspNetAuth" counts. The first match is
                        // stored on the copy and on the shared session, marks the login and
                        // returns. With no match the loop ends and the method returns IsError
                        // false.
                        foreach (var ck in response.Cookies)
                        {
                            if (ck.Name == ".AspNetAuth")
                            {
                                session.Cookie = ck.Value;
                                App.ApiSession.Cookie = ck.Value;
                                App.ApiSession.SdhLogin = true;
                                Console.WriteLine("Cookie = ***");
                                return Hasil;
                            }
                        }
                    }

                }
                else
                {
                    // response.Data is the reply deserialized as ServiceResponse. When it or its
                    // Error is null, the message ends after the colon, e.g. "LoginAsync step 9 :
                    // ".
                    Step = 9;
                    Hasil.IsError = true;
                    Hasil.ErrMsg = $"LoginAsync step {Step} : {response.Data?.Error?.Message}";
                }
            }
            catch (Exception ex)
            {
                // Any exception, including bad JSON at step 7, becomes an error result here.
                // SdhLogin stays false and Cookie keeps whatever value it had before the call.
                Hasil.IsError = true;
                Hasil.ErrMsg = $"LoginAsync step {Step} : {ex.Message}";
                App.Debug(Hasil.ErrMsg, "Error");
            }
            return Hasil;
        }

        /// <summary>
        /// Returns IsError false once a login has succeeded through saved credentials or the form;
        /// otherwise IsError is true with a message. It is also the re-login path the request
        /// methods use after an AccessDenied reply.
        /// </summary>
        public async Task<RsApi<object>> AutoLogin()
        {
            int Step = 0;
            RsApi<object> Hasil = new RsApi<object>();
            try
            {
                Step = 1;
                // Cleared first so that a cookie found after LoginAsync can only come from this
                // attempt. Until a new cookie is stored, every request method here that checks the
                // cookie fails at step 1 with 401.
                App.ApiSession.Cookie = "";
                Step = 2;
                if (!string.IsNullOrEmpty(App.Cfg.UserName) && !string.IsNullOrEmpty(App.Cfg.Password))
                {
                    Step = 3;
                    // The stored password is decrypted here, and a decryption failure throws into
                    // the catch. The returned Rs is not inspected: success is judged only by
                    // whether LoginAsync stored a cookie.
                    var Rs = await LoginAsync(App.Cfg.UserName, App.Cfg.Password.DecryptRSA("<RSA_KEY_PLACEHOLDER>"));
                    if (!string.IsNullOrEmpty(App.ApiSession.Cookie))
                    {
                        Step = 4;
                        return Hasil;
                    }
                }
                Step = 5;
                // Reached when credentials are missing or the saved ones gave no cookie. The
                // form's IsLogin and IsCancel flags, read after ShowDialog returns, pick one of
                // three outcomes.
                var frmLogin = new FrmLogin();
                frmLogin.ShowDialog();
                Step = 6;
                if (frmLogin.IsLogin)
                {
                    Step = 7;
                    return Hasil;
                }
                else if (frmLogin.IsCancel)
                {
                    // A cancel returns an error without logging it, unlike the step 8 branch
                    // below.
                    Hasil.IsError = true;
                    Hasil.ErrMsg = "Cancel Login";
                    return Hasil;
                }
                // jika Login manual
                else
                {
                    // Neither flag set means the form closed without a login and without a cancel.
                    // Outside the catch, this is the only failure in AutoLogin that is logged.
                    Step = 8;
                    Hasil.IsError = true;
                    Hasil.ErrMsg = $"AutoLogin step {Step} : Login manual failed.";
                    App.Debug(Hasil.ErrMsg, "Error");
                    return Hasil;
                }
            }
            catch (Exception ex)
            {
                // This matches the exact exception text, so any other wording of a decryption
                // failure goes to the generic branch below. Clearing the stored password stops the
                // next AutoLogin from trying the same value again. IsError is set unless the form
                // logs in.
                if (ex.Message == "Error occurred while decoding OAEP padding.")
                {
                    App.Cfg.Password = null;
                    var frmLogin = new FrmLogin();
                    frmLogin.ShowDialog();
                    if (!frmLogin.IsLogin) Hasil.Error($"AutoLogin step {Step} : Login manual failed.");
                }
                else
                {
                    Hasil.IsError = true;
                    Hasil.ErrMsg = $"AutoLogin step {Step} : {ex.Message}";
                    App.Debug(Hasil.ErrMsg, "Error");
                }
            }
            return Hasil;
        }

        /// <summary>
        /// Posts listRequest to resource and returns the reply's Entities in Data.
        /// </summary>
        public async Task<RsApi<List<MyRow>>> ListAsync<MyRow>(string resource, object listRequest, bool CheckAccessDenied = true)
        {
            int Step = 0;
            RsApi<List<MyRow>> Hasil = new RsApi<List<MyRow>>();
            try
            {
                Step = 1;
                // Without a stored cookie the call fails at once with 401. No request is sent and
                // AutoLogin is not tried, so a login must come before the first call.
                if (string.IsNullOrEmpty(App.ApiSession.Cookie))
                {
                    Hasil.IsError = true;
                    Hasil.ErrCode = 401;
                    Hasil.ErrMsg = "Unauthorized. Please login first.";
                    App.Debug(Hasil.ErrMsg, "Error");
                    return Hasil;
                }

                Step = 2;
                var session = App.ApiSession.Clone(); //supaya aman ketika multi thread
                var client = session.client;

                var request = new RestRequest(resource, Method.POST);
                // The request object is serialized by Newtonsoft.Json, so its property names and
                // any JSON attributes on it shape the body.
                request.AddJsonBody(JsonConvert.SerializeObject(listRequest));
                session.SetRequestTambahan(request);

                Step = 3;
                // Output is assigned before the status is checked, so even a failed reply keeps
                // its raw body for the text checks below.
                var response = await client.ExecuteAsync<ListResponse<MyRow>>(request);
                Hasil.Output = response.Content;

                Step = 4;
                if (response.StatusCode == HttpStatusCode.OK && response.ResponseStatus == ResponseStatus.Completed)
                {
                    Hasil.Data = response.Data?.Entities;
                    Step = 5;
                    // A successful call that returns no rows, or no list, is reported as error
                    // 404. IsError alone cannot tell an empty list from a failure; ErrCode
                    // separates them.
                    if (Hasil.Data == null || Hasil.Data.Count == 0)
                    {
                        Hasil.IsError = true;
                        Hasil.ErrCode = 404;
                        Hasil.ErrMsg = $"ListAsync step {Step} : Data is empty.";
                        return Hasil;
                    }
                }
                else
                {
                    Step = 5;
                    // An empty body on failure usually means no reply arrived. RestSharp's
                    // ErrorMessage then carries the transport error, such as a timeout, and no
                    // re-login is tried.
                    if (string.IsNullOrEmpty(Hasil.Output))
                    {
                        Hasil.IsError = true;
                        Hasil.ErrMsg = $"ListAsync step {Step} : {response.ErrorMessage}";
                        App.Debug(Hasil.ErrMsg, "Error");
                        return Hasil;
                    }

                    Step = 6;
                    // The test is a case-sensitive substring search over the raw body, not a
                    // status check. The retry passes false, so it cannot start a second AutoLogin;
                    // each call makes at most one re-login and one repeat. If AutoLogin fails, the
                    // original reply is reported at step 7.
                    if (CheckAccessDenied && Hasil.Output.Contains("AccessDenied"))
                    {
                        var RsLogin = await AutoLogin();
                        if (!RsLogin.IsError)
                        {
                            // The retry's result is returned as it is, including any error that
                            // the retry logged itself.
                            return await ListAsync<MyRow>(resource, listRequest, false);
                        }
                    }
                    Step = 7;
                    Hasil.IsError = true;
                    // ErrCode is left unset on this path. Only the message, taken from the reply's
                    // Error if the body deserialized, describes the failure.
                    Hasil.ErrMsg = $"ListAsync step {Step} : {response.Data?.Error?.Message}";
                    App.Debug(Hasil.ErrMsg, "Error");
                    return Hasil;
                }
            }
            catch (Exception ex)
            {
                // Reached, for example, when serializing listRequest throws at step 2; the step in
                // the message tells where the exception arose.
                Hasil.IsError = true;
                Hasil.ErrMsg = $"ListAsync step {Step} : {ex.Message}";
                App.Debug(Hasil.ErrMsg, "Error");
            }
            return Hasil;
        }

        /// <summary>
        /// Posts a list of SaveRequest objects as one JSON array. On an OK reply it copies EntityId
        /// and CustomData from the SaveResponseV2 body; Data is not filled. Failures are sorted
        /// into 403, 429 or plain errors by the body text.
        /// </summary>
        public async Task<RsApi<MyRow>> SaveAsync<MyRow>(string resource, List<SaveRequest<MyRow>> saveRequest, bool CheckAccessDenied = true)
        {
            int Step = 0;
            RsApi<MyRow> Hasil = new RsApi<MyRow>();
            try
            {
                Step = 1;
                if (string.IsNullOrEmpty(App.ApiSession.Cookie))
                {
                    Hasil.IsError = true;
                    Hasil.ErrCode = 401;
                    Hasil.ErrMsg = "Unauthorized. Please login first.";
                    App.Debug(Hasil.ErrMsg, "Error");
                    return Hasil;
                }

                Step = 2;
                var session = App.ApiSession.Clone(); //supaya aman ketika multi thread
                var client = session.client;

                var request = new RestRequest(resource, Method.POST);
                var body = JsonConvert.SerializeObject(saveRequest);
                request.AddJsonBody(body);
                session.SetRequestTambahan(request);

                Step = 3;
                var response = await client.ExecuteAsync<SaveResponseV2>(request);
                Hasil.Output = response.Content;

                Step = 4;
                // Unlike ListAsync, an OK reply is never turned into an error here.
                if (response.StatusCode == HttpStatusCode.OK && response.ResponseStatus == ResponseStatus.Completed)
                {
                    // Both values come from response.Data, which RestSharp deserialized from the
                    // same body kept in Output.
                    Hasil.EntityId = response.Data.EntityId;
                    Hasil.CustomData = response.Data.CustomData;
                }
                else
                {
                    Step = 5;
                    if (string.IsNullOrEmpty(Hasil.Output))
                    {
                        Hasil.IsError = true;
                        Hasil.ErrMsg = $"SaveAsync step {Step} : {response.ErrorMessage}";
                        App.Debug(Hasil.ErrMsg, "Error");
                        return Hasil;
                    }

                    Step = 6;
                    if (CheckAccessDenied && Hasil.Output.Contains("AccessDenied"))
                    {
                        var RsLogin = await AutoLogin();
                        if (!RsLogin.IsError)
                        {
                            Hasil = await SaveAsync<MyRow>(resource, saveRequest, false);
                            return Hasil;
                        }
                    }
                    // IsError and the server's message are set first; the checks below may replace
                    // the message and add a code.
                    Step = 7;
                    Hasil.IsError = true;
                    Hasil.ErrMsg = $"SaveAsync step {Step} : {response.Data?.Error?.Message}";
                    Step = 8;
                    // Checked before the limit phrases, so a body containing both gets 403. This
                    // branch still reaches the logging below. For resource "Items/Save" the
                    // message reads "SaveAsync step 8 : Authorization is required for this request
                    // - Items/Save".
                    if (Hasil.Output.Contains("Authorization is required"))
                    {
                        Hasil.ErrCode = 403;
                        Hasil.ErrMsg = $"SaveAsync step {Step} : Authorization is required for this request - {resource}";
                    }
                    else
                    {
                        Step = 9;
                        // Either phrase gives 429 with a fixed message and returns before logging,
                        // so limit errors never reach App.Debug. The message names step 9:
                        // "SaveAsync step 9 : You have reached limit.".
                        if (Hasil.Output.Contains("reached limit") || Hasil.Output.Contains("trial account is expired"))
                        {
                            Hasil.ErrCode = 429;
                            Hasil.ErrMsg = $"SaveAsync step {Step} : You have reached limit.";
                            return Hasil;
                        }
                    }
                    // When the message holds a null-reference error text, the serialized request
                    // body is appended to the log entry so the input that caused it can be seen.
                    if (Hasil.ErrMsg.Contains("Object reference not set to an instance of an object"))
                        App.Debug(Hasil.ErrMsg + " - " + body, "Error");
                    else
                        App.Debug(Hasil.ErrMsg, "Error");
                    return Hasil;
                }

            }
            catch (Exception ex)
            {
                Hasil.IsError = true;
                Hasil.ErrMsg = $"SaveAsync step {Step} : {ex.Message}";
                App.Debug(Hasil.ErrMsg, "Error");
            }
            return Hasil;
        }

        /// <summary>
        /// Posts one SaveRequest and, on an OK reply, reads EntityId from the raw JSON instead of
        /// from response.Data. Error handling matches SaveAsync, except that two exact server
        /// messages are logged at Warning level.
        /// </summary>
        public async Task<RsApi<MyRow>> CreateAsync<MyRow>(string resource, SaveRequest<MyRow> saveRequest, bool CheckAccessDenied = true)
        {
            int Step = 0;
            RsApi<MyRow> Hasil = new RsApi<MyRow>();
            try
            {
                Step = 1;
                if (string.IsNullOrEmpty(App.ApiSession.Cookie))
                {
                    Hasil.IsError = true;
                    Hasil.ErrCode = 401;
                    Hasil.ErrMsg = "Unauthorized. Please login first.";
                    App.Debug(Hasil.ErrMsg, "Error");
                    return Hasil;
                }

                Step = 2;
                var session = App.ApiSession.Clone(); //supaya aman ketika multi thread
                var client = session.client;

                var request = new RestRequest(resource, Method.POST);
                var body = JsonConvert.SerializeObject(saveRequest);
                request.AddJsonBody(body);
                session.SetRequestTambahan(request);

                Step = 3;
                var response = await client.ExecuteAsync<SaveResponse>(request);
                Hasil.Output = response.Content;

                Step = 4;
                if (response.StatusCode == HttpStatusCode.OK && response.ResponseStatus == ResponseStatus.Completed)
                {
                    // The body is parsed a second time as a dynamic JSON object.
                    // jsonResponse["EntityId"] is converted at run time to EntityId's type, and a
                    // value that cannot convert throws into the catch as step 4.
                    dynamic jsonResponse = JsonConvert.DeserializeObject<dynamic>(response.Content);
                    Hasil.EntityId = jsonResponse["EntityId"];
                }
                else
                {
                    Step = 5;
                    if (string.IsNullOrEmpty(Hasil.Output))
                    {
                        Hasil.IsError = true;
                        Hasil.ErrMsg = $"CreateAsync step {Step} : {response.ErrorMessage}";
                        App.Debug(Hasil.ErrMsg, "Error");
                        return Hasil;
                    }

                    Step = 6;
                    if (CheckAccessDenied && Hasil.Output.Contains("AccessDenied"))
                    {
                        var RsLogin = await AutoLogin();
                        if (!RsLogin.IsError)
                        {
                            Hasil = await CreateAsync<MyRow>(resource, saveRequest, false);
                            return Hasil;
                        }
                    }
                    Step = 7;
                    Hasil.IsError = true;
                    Hasil.ErrMsg = $"CreateAsync step {Step} : {response.Data?.Error?.Message}";
                    Step = 8;
                    if (Hasil.Output.Contains("Authorization is required"))
                    {
                        Hasil.ErrCode = 403;
                        Hasil.ErrMsg = $"CreateAsync step {Step} : Authorization is required for this request - {resource}";
                    }
                    else
                    {
                        Step = 9;
                        if (Hasil.Output.Contains("reached limit") || Hasil.Output.Contains("trial account is expired"))
                        {
                            Hasil.ErrCode = 429;
                            Hasil.ErrMsg = $"CreateAsync step {Step} : You have reached limit.";
                            return Hasil;
                        }
                    }
                    // The log level depends on the reply. A null-reference text adds the request
                    // body. Two exact server messages, compared with the reply's Error message,
                    // are logged as Warning, and everything else as Error. A 429 never gets here.
                    if (Hasil.ErrMsg.Contains("Object reference not set to an instance of an object"))
                        App.Debug(Hasil.ErrMsg + " - " + body, "Error");
                    else if (response.Data?.Error?.Message == "Nama sudah dipakai")
                        App.Debug(Hasil.ErrMsg, "Warning"); // jangan dilempar ke pusat
                    else if (response.Data?.Error?.Message == "Kamu telah mencapai batas untuk membuat akun")
                        App.Debug(Hasil.ErrMsg, "Warning"); // jangan dilempar ke pusat
                    else
                        App.Debug(Hasil.ErrMsg, "Error");
                    return Hasil;
                }

            }
            catch (Exception ex)
            {
                Hasil.IsError = true;
                Hasil.ErrMsg = $"CreateAsync step {Step} : {ex.Message}";
                App.Debug(Hasil.ErrMsg, "Error");
            }
            return Hasil;
        }

        /// <summary>
        /// Same request and success handling as CreateAsync, but failures are not sorted into 403
        /// or 429. Any reply that is neither empty nor AccessDenied is logged as Error at step 7
        /// with no ErrCode.
        /// </summary>
        public async Task<RsApi<MyRow>> UpdateAsync<MyRow>(string resource, SaveRequest<MyRow> saveRequest, bool CheckAccessDenied = true)
        {
            int Step = 0;
            RsApi<MyRow> Hasil = new RsApi<MyRow>();
            try
            {
                Step = 1;
                if (string.IsNullOrEmpty(App.ApiSession.Cookie))
                {
                    Hasil.IsError = true;
                    Hasil.ErrCode = 401;
                    Hasil.ErrMsg = "Unauthorized. Please login first.";
                    App.Debug(Hasil.ErrMsg, "Error");
                    return Hasil;
                }

                Step = 2;
                var session = App.ApiSession.Clone(); //supaya aman ketika multi thread
                var client = session.client;

                var request = new RestRequest(resource, Method.POST);
                var body = JsonConvert.SerializeObject(saveRequest);
                request.AddJsonBody(body);
                session.SetRequestTambahan(request);

                Step = 3;
                var response = await client.ExecuteAsync<SaveResponse>(request);
                Hasil.Output = response.Content;

                Step = 4;
                if (response.StatusCode == HttpStatusCode.OK && response.ResponseStatus == ResponseStatus.Completed)
                {
                    dynamic jsonResponse = JsonConvert.DeserializeObject<dynamic>(response.Content);
                    Hasil.EntityId = jsonResponse["EntityId"];
                }
                else
                {

                    Step = 5;
                    if (string.IsNullOrEmpty(Hasil.Output))
                    {
                        Hasil.IsError = true;
                        Hasil.ErrMsg = $"UpdateAsync step {Step} : {response.ErrorMessage}";
                        App.Debug(Hasil.ErrMsg, "Error");
                        return Hasil;
                    }

                    Step = 6;
                    if (CheckAccessDenied && Hasil.Output.Contains("AccessDenied"))
                    {
                        var RsLogin = await AutoLogin();
                        if (!RsLogin.IsError)
                        {
                            Hasil = await UpdateAsync<MyRow>(resource, saveRequest, false);
                            return Hasil;
                        }
                    }
                    Step = 7;
                    Hasil.IsError = true;
                    Hasil.ErrMsg = $"UpdateAsync step {Step} : {response.Data?.Error?.Message}";
                    if (Hasil.ErrMsg.Contains("Object reference not set to an instance of an object"))
                        App.Debug(Hasil.ErrMsg + " - " + body, "Error");
                    else
                        App.Debug(Hasil.ErrMsg, "Error");
                    return Hasil;
                }

            }
            catch (Exception ex)
            {
                Hasil.IsError = true;
                Hasil.ErrMsg = $"UpdateAsync step {Step} : {ex.Message}";
                App.Debug(Hasil.ErrMsg, "Error");
            }
            return Hasil;
        }

        /// <summary>
        /// Overload that also attaches the files in fileList. The retry after AutoLogin passes the
        /// same list, so each file is read again.
        /// </summary>
        public async Task<RsApi<MyRow>> UpdateAsync<MyRow>(string resource, SaveRequest<MyRow> saveRequest, List<string> fileList, bool CheckAccessDenied = true)
        {
            int Step = 0;
            RsApi<MyRow> Hasil = new RsApi<MyRow>();
            try
            {
                Step = 1;
                if (string.IsNullOrEmpty(App.ApiSession.Cookie))
                {
                    Hasil.IsError = true;
                    Hasil.ErrCode = 401;
                    Hasil.ErrMsg = "Unauthorized. Please login first.";
                    App.Debug(Hasil.ErrMsg, "Error");
                    return Hasil;
                }

                Step = 2;
                var session = App.ApiSession.Clone(); //supaya aman ketika multi thread
                var client = session.client;

                var request = new RestRequest(resource, Method.POST);
                var body = JsonConvert.SerializeObject(saveRequest);
                request.AddJsonBody(body);
                // Each file is read whole into memory while the request is built. A missing or
                // locked file throws at step 2 and nothing is sent; an empty list adds no files.
                fileList.ForEach(file =>
                {
                    // All files share the form field "receipt[receipt_file]", the file name
                    // "Invoice.jpg" and the application/octet-stream type, whatever their real
                    // name or kind.
                    request.AddFile("receipt[receipt_file]", System.IO.File.ReadAllBytes(file), "Invoice.jpg", "application/octet-stream");
                });
                session.SetRequestTambahan(request);

                Step = 3;
                var response = await client.ExecuteAsync<SaveResponse>(request);
                Hasil.Output = response.Content;

                Step = 4;
                if (response.StatusCode == HttpStatusCode.OK && response.ResponseStatus == ResponseStatus.Completed)
                {
                    dynamic jsonResponse = JsonConvert.DeserializeObject<dynamic>(response.Content);
                    Hasil.EntityId = jsonResponse["EntityId"];
                }
                else
                {

                    Step = 5;
                    if (string.IsNullOrEmpty(Hasil.Output))
                    {
                        Hasil.IsError = true;
                        Hasil.ErrMsg = $"UpdateAsync step {Step} : {response.ErrorMessage}";
                        App.Debug(Hasil.ErrMsg, "Error");
                        return Hasil;
                    }

                    Step = 6;
                    if (CheckAccessDenied && Hasil.Output.Contains("AccessDenied"))
                    {
                        var RsLogin = await AutoLogin();
                        if (!RsLogin.IsError)
                        {
                            Hasil = await UpdateAsync<MyRow>(resource, saveRequest, fileList, false);
                            return Hasil;
                        }
                    }
                    Step = 7;
                    Hasil.IsError = true;
                    Hasil.ErrMsg = $"UpdateAsync step {Step} : {response.Data?.Error?.Message}";
                    if (Hasil.ErrMsg.Contains("Object reference not set to an instance of an object"))
                        App.Debug(Hasil.ErrMsg + " - " + body, "Error");
                    else
                        App.Debug(Hasil.ErrMsg, "Error");
                    return Hasil;
                }

            }
            catch (Exception ex)
            {
                Hasil.IsError = true;
                Hasil.ErrMsg = $"UpdateAsync step {Step} : {ex.Message}";
                App.Debug(Hasil.ErrMsg, "Error");
            }
            return Hasil;
        }

        /// <summary>
        /// Posts retrieveRequest and puts the reply's Entity in Data. Unlike ListAsync, a missing
        /// entity on an OK reply is not turned into an error.
        /// </summary>
        public async Task<RsApi<MyRow>> RetrieveAsync<MyRow>(string resource, RetrieveRequest retrieveRequest, bool CheckAccessDenied = true)
        {
            int Step = 0;
            RsApi<MyRow> Hasil = new RsApi<MyRow>();
            try
            {
                Step = 1;
                if (string.IsNullOrEmpty(App.ApiSession.Cookie))
                {
                    Hasil.IsError = true;
                    Hasil.ErrCode = 401;
                    Hasil.ErrMsg = "Unauthorized. Please login first.";
                    App.Debug(Hasil.ErrMsg, "Error");
                    return Hasil;
                }

                Step = 2;
                var session = App.ApiSession.Clone(); //supaya aman ketika multi thread
                var client = session.client;

                var request = new RestRequest(resource, Method.POST);
                request.AddJsonBody(JsonConvert.SerializeObject(retrieveRequest));
                session.SetRequestTambahan(request);

                Step = 3;
                var response = await client.ExecuteAsync<RetrieveResponse<MyRow>>(request);
                Hasil.Output = response.Content;

                Step = 4;
                if (response.StatusCode == HttpStatusCode.OK && response.ResponseStatus == ResponseStatus.Completed)
                {
                    // A null Entity leaves Data null with IsError false. If the body did not
                    // deserialize, response.Data is null and this line throws into the catch as
                    // step 4.
                    Hasil.Data = response.Data.Entity;
                }
                else
                {
                    Step = 5;
                    if (string.IsNullOrEmpty(Hasil.Output))
                    {
                        Hasil.IsError = true;
                        Hasil.ErrMsg = $"RetrieveAsync step {Step} : {response.ErrorMessage}";
                        App.Debug(Hasil.ErrMsg, "Error");
                        return Hasil;
                    }

                    Step = 6;
                    if (CheckAccessDenied && Hasil.Output.Contains("AccessDenied"))
                    {
                        var RsLogin = await AutoLogin();
                        if (!RsLogin.IsError)
                        {
                            return await RetrieveAsync<MyRow>(resource, retrieveRequest, false);
                        }
                    }
                    Step = 7;
                    Hasil.IsError = true;
                    Hasil.ErrMsg = $"RetrieveAsync step {Step} : {response.Data?.Error?.Message}";
                    App.Debug(Hasil.ErrMsg, "Error");
                    return Hasil;
                }
            }
            catch (Exception ex)
            {
                Hasil.IsError = true;
                Hasil.ErrMsg = $"RetrieveAsync step {Step} : {ex.Message}";
                App.Debug(Hasil.ErrMsg, "Error");
            }
            return Hasil;
        }

        /// <summary>
        /// Posts deleteRequest and stores the whole DeleteResponse in Data, so callers must cast
        /// the object to read it.
        /// </summary>
        public async Task<RsApi<object>> DeleteAsync(string resource, DeleteRequest deleteRequest, bool CheckAccessDenied = true)
        {
            int Step = 0;
            RsApi<object> Hasil = new RsApi<object>();
            try
            {
                Step = 1;
                if (string.IsNullOrEmpty(App.ApiSession.Cookie))
                {
                    Hasil.IsError = true;
                    Hasil.ErrCode = 401;
                    Hasil.ErrMsg = "Unauthorized. Please login first.";
                    App.Debug(Hasil.ErrMsg, "Error");
                    return Hasil;
                }

                Step = 2;
                var session = App.ApiSession.Clone(); //supaya aman ketika multi thread
                var client = session.client;

                var request = new RestRequest(resource, Method.POST);
                request.AddJsonBody(JsonConvert.SerializeObject(deleteRequest));
                session.SetRequestTambahan(request);

                Step = 3;
                var response = await client.ExecuteAsync<DeleteResponse>(request);
                Hasil.Output = response.Content;

                Step = 4;
                if (response.StatusCode == HttpStatusCode.OK && response.ResponseStatus == ResponseStatus.Completed)
                {
                    Hasil.Data = response.Data;
                }
                else
                {
                    Step = 5;
                    if (string.IsNullOrEmpty(Hasil.Output))
                    {
                        Hasil.IsError = true;
                        Hasil.ErrMsg = $"DeleteAsync step {Step} : {response.ErrorMessage}";
                        App.Debug(Hasil.ErrMsg, "Error");
                        return Hasil;
                    }

                    Step = 6;
                    if (CheckAccessDenied && Hasil.Output.Contains("AccessDenied"))
                    {
                        var RsLogin = await AutoLogin();
                        if (!RsLogin.IsError)
                        {
                            Hasil = await DeleteAsync(resource, deleteRequest, false);
                            return Hasil;
                        }
                    }
                    Step = 7;
                    Hasil.IsError = true;
                    Hasil.ErrMsg = $"DeleteAsync step {Step} : {response.Data?.Error?.Message}";

                    App.Debug(Hasil.ErrMsg, "Error");
                    return Hasil;
                }

            }
            catch (Exception ex)
            {
                Hasil.IsError = true;
                Hasil.ErrMsg = $"DeleteAsync step {Step} : {ex.Message}";
                App.Debug(Hasil.ErrMsg, "Error");
            }
            return Hasil;
        }

        /// <summary>
        /// Posts strRequest as the body and deserializes the reply straight into MyRow, with no
        /// service wrapper. The failure text therefore comes from Data itself rather than from an
        /// Error field.
        /// </summary>
        public async Task<RsApi<MyRow>> PostStringAsync<MyRow>(string resource, string strRequest, bool CheckAccessDenied = true)
        {
            int Step = 0;
            RsApi<MyRow> Hasil = new RsApi<MyRow>();
            try
            {
                Step = 1;
                if (string.IsNullOrEmpty(App.ApiSession.Cookie))
                {
                    Hasil.IsError = true;
                    Hasil.ErrCode = 401;
                    Hasil.ErrMsg = "Unauthorized. Please login first.";
                    App.Debug(Hasil.ErrMsg, "Error");
                    return Hasil;
                }

                Step = 2;
                var session = App.ApiSession.Clone(); //supaya aman ketika multi thread
                var client = session.client;

                var request = new RestRequest(resource, Method.POST);
                // The string goes in through AddBody, not AddJsonBody as in the other request
                // methods.
                request.AddBody(strRequest);
                session.SetRequestTambahan(request);

                Step = 3;
                var response = await client.ExecuteAsync<MyRow>(request);
                Hasil.Output = response.Content;

                Step = 4;
                if (response.StatusCode == HttpStatusCode.OK && response.ResponseStatus == ResponseStatus.Completed)
                {
                    Hasil.Data = response.Data;
                }
                else
                {
                    Step = 5;
                    if (string.IsNullOrEmpty(Hasil.Output))
                    {
                        Hasil.IsError = true;
                        Hasil.ErrMsg = $"PostStringAsync step {Step} : {response.ErrorMessage}";
                        App.Debug(Hasil.ErrMsg, "Error");
                        return Hasil;
                    }

                    Step = 6;
                    if (CheckAccessDenied && Hasil.Output.Contains("AccessDenied"))
                    {
                        var RsLogin = await AutoLogin();
                        if (!RsLogin.IsError)
                        {
                            Hasil = await PostStringAsync<MyRow>(resource, strRequest, false);
                            return Hasil;
                        }
                    }
                    Step = 7;
                    Hasil.IsError = true;
                    // response.Data is a MyRow, so the message holds its string form. When the
                    // failed body did not deserialize, Data is null and the message ends after the
                    // colon.
                    Hasil.ErrMsg = $"PostStringAsync step {Step} : {response.Data}";
                    App.Debug(Hasil.ErrMsg, "Error");
                    return Hasil;
                }

            }
            catch (Exception ex)
            {
                Hasil.IsError = true;
                Hasil.ErrMsg = $"PostStringAsync step {Step} : {ex.Message}";
                App.Debug(Hasil.ErrMsg, "Error");
            }
            return Hasil;
        }

        /// <summary>
        /// Posts an account id and a Base64 image string and deserializes the reply into MyRow. The
        /// rest of the flow matches PostStringAsync.
        /// </summary>
        public async Task<RsApi<MyRow>> GetQrCodeAsync<MyRow>(string resource, long AccountId, string QrCodeImgBase64, bool CheckAccessDenied = true)
        {
            int Step = 0;
            RsApi<MyRow> Hasil = new RsApi<MyRow>();
            try
            {
                Step = 1;
                if (string.IsNullOrEmpty(App.ApiSession.Cookie))
                {
                    Hasil.IsError = true;
                    Hasil.ErrCode = 401;
                    Hasil.ErrMsg = "Unauthorized. Please login first.";
                    App.Debug(Hasil.ErrMsg, "Error");
                    return Hasil;
                }

                Step = 2;
                var session = App.ApiSession.Clone(); //supaya aman ketika multi thread
                var client = session.client;

                var request = new RestRequest(resource, Method.POST);
                // The anonymous object's property names, AccountId and QrCodeImgBase64, become the
                // JSON keys sent to the server.
                request.AddJsonBody(JsonConvert.SerializeObject(new { AccountId = AccountId, QrCodeImgBase64 = QrCodeImgBase64 }));
                session.SetRequestTambahan(request);

                Step = 3;
                var response = await client.ExecuteAsync<MyRow>(request);
                Hasil.Output = response.Content;

                Step = 4;
                if (response.StatusCode == HttpStatusCode.OK && response.ResponseStatus == ResponseStatus.Completed)
                {
                    Hasil.Data = response.Data;
                }
                else
                {
                    Step = 5;
                    if (string.IsNullOrEmpty(Hasil.Output))
                    {
                        Hasil.IsError = true;
                        Hasil.ErrMsg = $"GetQrCodeAsync step {Step} : {response.ErrorMessage}";
                        App.Debug(Hasil.ErrMsg, "Error");
                        return Hasil;
                    }

                    Step = 6;
                    if (CheckAccessDenied && Hasil.Output.Contains("AccessDenied"))
                    {
                        var RsLogin = await AutoLogin();
                        if (!RsLogin.IsError)
                        {
                            Hasil = await GetQrCodeAsync<MyRow>(resource, AccountId, QrCodeImgBase64, false);
                            return Hasil;
                        }
                    }
                    Step = 7;
                    Hasil.IsError = true;
                    // As in PostStringAsync, the message embeds the string form of response.Data
                    // rather than a server error message.
                    Hasil.ErrMsg = $"GetQrCodeAsync step {Step} : {response.Data}";
                    App.Debug(Hasil.ErrMsg, "Error");
                    return Hasil;
                }

            }
            catch (Exception ex)
            {
                Hasil.IsError = true;
                Hasil.ErrMsg = $"GetQrCodeAsync step {Step} : {ex.Message}";
                App.Debug(Hasil.ErrMsg, "Error");
            }
            return Hasil;
        }

        /// <summary>
        /// Posts a list of SaveRequest objects in one call and stores the SaveResponse in Data.
        /// Error sorting matches SaveAsync except for the step numbers shown in the messages.
        /// </summary>
        public async Task<RsApi<object>> BulkCreateAsync<RequestEntity,ResponseEntity>(string resource, List<SaveRequest<RequestEntity>> saveRequestList, bool CheckAccessDenied = true)
        {
            int Step = 0;
            RsApi<object> Hasil = new RsApi<object>();
            try
            {
                Step = 1;
                if (string.IsNullOrEmpty(App.ApiSession.Cookie))
                {
                    Hasil.IsError = true;
                    Hasil.ErrCode = 401;
                    Hasil.ErrMsg = "Unauthorized. Please login first.";
                    App.Debug(Hasil.ErrMsg, "Error");
                    return Hasil;
                }

                Step = 2;
                var session = App.ApiSession.Clone(); //supaya aman ketika multi thread
                var client = session.client;

                var request = new RestRequest(resource, Method.POST);
                var body = JsonConvert.SerializeObject(saveRequestList);
                request.AddJsonBody(body);
                session.SetRequestTambahan(request);

                Step = 3;
                var response = await client.ExecuteAsync<SaveResponse>(request);
                Hasil.Output = response.Content;

                Step = 4;
                if (response.StatusCode == HttpStatusCode.OK && response.ResponseStatus == ResponseStatus.Completed)
                {
                    Hasil.Data = response.Data;
                } else
                {
                    Step = 5;
                    if (string.IsNullOrEmpty(Hasil.Output))
                    {
                        Hasil.IsError = true;
                        Hasil.ErrMsg = $"BulkCreateAsync step {Step} : {response.ErrorMessage}";
                        App.Debug(Hasil.ErrMsg, "Error");
                        return Hasil;
                    }

                    Step = 6;
                    if (CheckAccessDenied && Hasil.Output.Contains("AccessDenied"))
                    {
                        var RsLogin = await AutoLogin();
                        if (!RsLogin.IsError)
                        {
                            Hasil = await BulkCreateAsync<RequestEntity,ResponseEntity>(resource, saveRequestList, false);
                            return Hasil;
                        }
                    }
                    // IsError and the message are set while Step is still 6. The 403 text then
                    // reports step 7 and the 429 text step 8, e.g. "BulkCreateAsync step 8 : You
                    // have reached limit.", one lower than in SaveAsync.
                    Hasil.IsError = true;
                    Hasil.ErrMsg = $"BulkCreateAsync step {Step} : {response.Data?.Error?.Message}";
                    Step = 7;
                    if (Hasil.Output.Contains("Authorization is required"))
                    {
                        Hasil.ErrCode = 403;
                        Hasil.ErrMsg = $"BulkCreateAsync step {Step} : Authorization is required for this request - {resource}";
                    }
                    else
                    {
                        Step = 8;
                        if (Hasil.Output.Contains("reached limit") || Hasil.Output.Contains("trial account is expired"))
                        {
                            Hasil.ErrCode = 429;
                            Hasil.ErrMsg = $"BulkCreateAsync step {Step} : You have reached limit.";
                            return Hasil;
                        }
                    }
                    if (Hasil.ErrMsg.Contains("Object reference not set to an instance of an object"))
                        App.Debug(Hasil.ErrMsg + " - " + body, "Error");
                    else
                        App.Debug(Hasil.ErrMsg, "Error");
                    return Hasil;
                }

            }
            catch (Exception ex)
            {
                Hasil.IsError = true;
                Hasil.ErrMsg = $"BulkCreateAsync step {Step} : {ex.Message}";
                App.Debug(Hasil.ErrMsg, "Error");
            }
            return Hasil;
        }

        /// <summary>
        /// Posts a single requestParam object rather than a list. Reply handling, error sorting and
        /// step numbers are the same as in BulkCreateAsync.
        /// </summary>
        public async Task<RsApi<object>> BulkGenerateAsync<RequestEntity,ResponseEntity>(string resource, RequestEntity requestParam, bool CheckAccessDenied = true)
        {
            int Step = 0;
            RsApi<object> Hasil = new RsApi<object>();
            try
            {
                Step = 1;
                if (string.IsNullOrEmpty(App.ApiSession.Cookie))
                {
                    Hasil.IsError = true;
                    Hasil.ErrCode = 401;
                    Hasil.ErrMsg = "Unauthorized. Please login first.";
                    App.Debug(Hasil.ErrMsg, "Error");
                    return Hasil;
                }

                Step = 2;
                var session = App.ApiSession.Clone(); //supaya aman ketika multi thread
                var client = session.client;

                var request = new RestRequest(resource, Method.POST);
                var body = JsonConvert.SerializeObject(requestParam);
                request.AddJsonBody(body);
                session.SetRequestTambahan(request);

                Step = 3;
                var response = await client.ExecuteAsync<SaveResponse>(request);
                Hasil.Output = response.Content;

                Step = 4;
                if (response.StatusCode == HttpStatusCode.OK && response.ResponseStatus == ResponseStatus.Completed)
                {
                    Hasil.Data = response.Data;
                } else
                {
                    Step = 5;
                    if (string.IsNullOrEmpty(Hasil.Output))
                    {
                        Hasil.IsError = true;
                        Hasil.ErrMsg = $"BulkGenerateAsync step {Step} : {response.ErrorMessage}";
                        App.Debug(Hasil.ErrMsg, "Error");
                        return Hasil;
                    }

                    Step = 6;
                    if (CheckAccessDenied && Hasil.Output.Contains("AccessDenied"))
                    {
                        var RsLogin = await AutoLogin();
                        if (!RsLogin.IsError)
                        {
                            Hasil = await BulkGenerateAsync<RequestEntity,ResponseEntity>(resource, requestParam, false);
                            return Hasil;
                        }
                    }
                    Hasil.IsError = true;
                    Hasil.ErrMsg = $"BulkGenerateAsync step {Step} : {response.Data?.Error?.Message}";
                    Step = 7;
                    if (Hasil.Output.Contains("Authorization is required"))
                    {
                        Hasil.ErrCode = 403;
                        Hasil.ErrMsg = $"BulkGenerateAsync step {Step} : Authorization is required for this request - {resource}";
                    }
                    else
                    {
                        Step = 8;
                        if (Hasil.Output.Contains("reached limit") || Hasil.Output.Contains("trial account is expired"))
                        {
                            Hasil.ErrCode = 429;
                            Hasil.ErrMsg = $"BulkGenerateAsync step {Step} : You have reached limit.";
                            return Hasil;
                        }
                    }
                    if (Hasil.ErrMsg.Contains("Object reference not set to an instance of an object"))
                        App.Debug(Hasil.ErrMsg + " - " + body, "Error");
                    else
                        App.Debug(Hasil.ErrMsg, "Error");
                    return Hasil;
                }

            }
            catch (Exception ex)
            {
                Hasil.IsError = true;
                Hasil.ErrMsg = $"BulkGenerateAsync step {Step} : {ex.Message}";
                App.Debug(Hasil.ErrMsg, "Error");
            }
            return Hasil;
        }

        /// <summary>
        /// Uploads one file synchronously, without the cookie check or re-login used elsewhere. It
        /// returns uploadPath joined to the server's temporary file name, or "" for a blank
        /// filePath or any failure.
        /// </summary>
        public string UploadFile(string uploadPath, string filePath)
        {
            string strFileName = string.Empty;
            try
            {
                if (!string.IsNullOrWhiteSpace(filePath))
                {
                    // Request parameters
                    string FileName = System.IO.Path.GetFileName(filePath);
                    var session = App.ApiSession.Clone(); //supaya aman ketika multi thread
                    var client = session.client;

                    var request = new RestRequest(uploadPath, Method.POST);
                    // The file's own name, taken from filePath, doubles as the form field name,
                    // and the file is attached by its path.
                    request.AddFile(FileName, filePath);
                    // Execute blocks the calling thread until the reply arrives, unlike the
                    // awaited calls above.
                    var response = client.Execute(request);
                    var jsonResult = JsonConvert.DeserializeObject<FileUploadResponse>(response.Content);

                    // The result is uploadPath, a slash, then the server's TemporaryFile name. For
                    // example, "up" and "t1.png" give "up/t1.png". Any failure, including an empty
                    // or unparsable response or an error answer without TemporaryFile, leaves the
                    // empty string.
                    if (!string.IsNullOrEmpty(jsonResult?.TemporaryFile))
                        strFileName = uploadPath + '/' + jsonResult.TemporaryFile;

                }
            }
            catch (Exception ex)
            {
                App.Debug($"Serenity-UploadFile: {ex.Message} -- {ex.InnerException}", "Error");
            }
            return strFileName;
        }

        /// <summary>
        /// Sends a file's Base64 content with its name and MIME type. It returns the reply's Data
        /// serialized back to JSON text, or "" when there is no cookie, the reply is not OK, the
        /// server reports an error or an exception occurs. Of these cases, only the non-OK reply
        /// leaves no log entry, and no re-login is tried on any of them.
        /// </summary>
        public async Task<string> Base64ToMyObsalinFileAsync(string resource, string mimetype, string data, string filename, bool CheckAccessDenied = true)
        {
            int Step = 0;
            string Hasil = "";
            try
            {
                Step = 1;
                if (string.IsNullOrEmpty(App.ApiSession.Cookie))
                {
                    App.Debug("Unauthorized. Please login first.", "Error");
                    return Hasil;
                }

                Step = 2;
                var session = App.ApiSession.Clone(); //supaya aman ketika multi thread
                var client = session.client;

                var request = new RestRequest(resource, Method.POST);
                UploadFileToMyObsalinRequest UploadFileToMyObsalinRequest = new UploadFileToMyObsalinRequest();
                UploadFileToMyObsalinRequest.filename = filename;
                UploadFileToMyObsalinRequest.data = data;
                UploadFileToMyObsalinRequest.mimetype = mimetype;
                // The request is nested under a single "media" key, so the body is an object whose
                // only member holds the file name, data and MIME type.
                Dictionary<string, object> requestMedia = new Dictionary<string, object>();
                requestMedia.Add("media", UploadFileToMyObsalinRequest);
                var body = JsonConvert.SerializeObject(requestMedia);
                request.AddJsonBody(body);
                
                session.SetRequestTambahan(request);

                Step = 3;
                var response = await client.ExecuteAsync<UploadFileToMyObsalinResponse>(request);
                Step = 4;
                if (response.StatusCode == HttpStatusCode.OK && response.ResponseStatus == ResponseStatus.Completed)
                {
                    // The body is parsed again with Newtonsoft rather than taken from
                    // response.Data, and its IsError flag decides the outcome even though the HTTP
                    // status was OK.
                    UploadFileToMyObsalinResponse jsonResponse = JsonConvert.DeserializeObject<UploadFileToMyObsalinResponse>(response.Content);
                    if(!jsonResponse.IsError)
                    {
                        // Data is turned back into JSON text because this method returns a string,
                        // not an RsApi.
                        Hasil = JsonConvert.SerializeObject(jsonResponse.Data);
                    } else
                    {
                        App.Debug(jsonResponse.Error, "Info");
                    }
                    
                }
            }
            catch (Exception ex)
            {
                App.Debug($"Base64ToMyObsalinFileAsync step {Step} : {ex.Message}", "Error");
            }
            return Hasil;
        }

        /// <summary>
        /// Drops the first eight characters of filePath; for example, "12345678a.txt" gives
        /// "a.txt". A blank or null input is returned as it is, and a string of exactly eight
        /// characters gives "". A shorter string makes Substring throw, which is logged, and the
        /// input is returned unchanged.
        /// </summary>
        public static string GetFileNameFromUri(string filePath)
        {
            try
            {
                if (!string.IsNullOrWhiteSpace(filePath))
                {
                    int length = filePath.Length - 8;
                    string strFileTemp = filePath.Substring(8, length);

                    return strFileTemp;
                }
            }
            catch (Exception ex)
            {
                App.Debug($"Serenity-GetFileNameFromUri: {ex.Message} -- {ex.InnerException}", "Error");
            }
            return filePath;
        }

        /// <summary>
        /// Trims the same eight characters as GetFileNameFromUri, with the same results for blank,
        /// eight-character and shorter input; only the log prefix differs.
        /// </summary>
        public static string GetPathFromUri(string filePath)
        {
            try
            {
                if (!string.IsNullOrWhiteSpace(filePath))
                {
                    int length = filePath.Length - 8;
                    string strFileTemp = filePath.Substring(8, length);

                    return strFileTemp;
                }
            }
            catch (Exception ex)
            {
                App.Debug($"Serenity-GetPathFromUri: {ex.Message} -- {ex.InnerException}", "Error");
            }
            return filePath;
        }

        /// <summary>
        /// Copies the file into a "Serene" folder under the user's temp path, keeping the file
        /// name, and returns the copy's path. Files with the same name from different folders map
        /// to the same target, which the newest copy replaces.
        /// </summary>
        public static string CreateTempFile(string filePath)
        {
            // Stays "" until the target path is built, so the value returned on failure depends on
            // how far the code got.
            string strTempFile = "";
            string tempDirectory;
            try
            {
                // create a temporary directory
                tempDirectory = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "Serene");

                // full path to temporary file

                strTempFile = System.IO.Path.Combine(tempDirectory, System.IO.Path.GetFileName(filePath));

                // create new (empty) directory "Serene"
                System.IO.Directory.CreateDirectory(tempDirectory);
                // File.Copy overwrites, so a file left there with the same name is replaced by
                // this one. A null source path throws in Path.Combine before strTempFile is set,
                // so "" is returned.
                System.IO.File.Copy(filePath, strTempFile, true); //error bila file tidak di save dr link
                // Marks the copy as temporary. If creating the directory, the copy or this step
                // throws, strTempFile already holds the target path, and that path is still
                // returned whether or not a file is there.
                new System.IO.FileInfo(strTempFile).Attributes = System.IO.FileAttributes.Temporary;
            }
            catch (Exception ex)
            {
                App.Debug($"Serenity-CreateTempFile: {ex.Message} -- {ex.InnerException}", "Error");
            }
            return strTempFile;
        }

        /// <summary>
        /// Deletes the file if it exists. File.Exists returns false for a null or invalid path, so
        /// such input does nothing. There is no catch here, so a delete that fails, for example on
        /// a file still open elsewhere, throws to the caller.
        /// </summary>
        public static void DeleteTempFile(string tempfile)
        {
            if (System.IO.File.Exists(tempfile)) System.IO.File.Delete(tempfile);
        }


    }
}
