/*
 * Wraps calls to the Obsalin and Master web services in async methods that return an RsApi result
 * carrying IsError, ErrMsg and data. Most methods build a Serenity request (SaveRequest,
 * ListRequest or RetrieveRequest), send it through a fresh ApiHelper and hand back what the helper
 * returned. List methods turn optional string arguments into an equality filter, adding a key only
 * for non-empty values, and create and save methods copy the returned EntityId into the entity
 * they were given. Every method keeps a Step counter and catches exceptions, so an error message
 * names the last stage reached, such as "GetAsset step 3 : ...". GetBerlangganan combines a 30-day
 * trial window with the unexpired orders from GetSubscription to check a requested count against a
 * quota. ReportBroadcastCampaign posts one message result and stops the caller's outbox worker on
 * flood or limit responses.
 */
using Microsoft.CSharp.RuntimeBinder;
using Newtonsoft.Json;
using Serenity.Services;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Obsalin
{
    /// <summary>
    /// The class has no fields, and each network call creates its own ApiHelper, so an instance
    /// carries no state from one call to the next.
    /// </summary>
    public class Api
    {
        /// <summary>
        /// Sends one Account as a SaveRequest to the Create endpoint. On success it writes the new
        /// id back into the same data object and returns that object as Hasil.Data, so the caller's
        /// instance is changed in place.
        /// </summary>
        public async System.Threading.Tasks.Task<RsApi<Obsalin.Account>> CreateAccount(Account data)
        {
            // Step records the last stage reached and is only used to label error messages. An
            // exception thrown while awaiting the helper reads as step 2.
            int Step = 0;
            RsApi<Account> Hasil = new RsApi<Account>();
            try
            {
                Step = 1;
                var entity = new SaveRequest<Account>
                {
                    Entity = data
                };

                Step = 2;
                // Hasil is replaced with the helper's result, so the object built above is kept
                // only if an exception occurs before this assignment.
                Hasil = await new ApiHelper().CreateAsync<Account>("Services/Obsalin/Account/Create", entity);

                Step = 3;
                if(Hasil.IsError == false)
                {
                    // Account ids are strings here, so EntityId is converted with
                    // Convert.ToString. The List and plugin methods convert to Int64 instead.
                    data.Id = Convert.ToString(Hasil.EntityId);
                    Hasil.Data = data;
                }
            }
            catch (Exception ex)
            {
                Hasil.IsError = true;
                // The message prefix reads "SaveAccount", so log lines from CreateAccount and
                // SaveAccount carry the same label.
                Hasil.ErrMsg = string.Format("SaveAccount step {0} : {1}", Step, ex.Message);
                // Create and save failures are logged at "Info" level, while the list and retrieve
                // methods log at "Error".
                App.Debug(Hasil.ErrMsg, "Info");
            }
            return Hasil;
        }

        /// <summary>
        /// Same flow as CreateAccount but for a List entity, whose Id is numeric.
        /// </summary>
        public async System.Threading.Tasks.Task<RsApi<Obsalin.List>> CreateList(List data)
        {
            int Step = 0;
            RsApi<List> Hasil = new RsApi<List>();
            try
            {
                Step = 1;
                var entity = new SaveRequest<List>
                {
                    Entity = data
                };

                Step = 2;
                Hasil = await new ApiHelper().CreateAsync<List>("Services/Obsalin/List/Create", entity);

                Step = 3;
                if (Hasil.IsError == false)
                {
                    // If EntityId cannot be converted to a long, Convert throws, and the catch
                    // reports it as step 3 even though the server call succeeded.
                    data.Id = Convert.ToInt64(Hasil.EntityId);
                    Hasil.Data = data;
                }
            }
            catch (Exception ex)
            {
                Hasil.IsError = true;
                Hasil.ErrMsg = string.Format("CreateList step {0} : {1}", Step, ex.Message);
                App.Debug(Hasil.ErrMsg, "Info");
            }
            return Hasil;
        }

        /// <summary>
        /// Pages through accounts with Skip and Take, optionally narrowed to one category. With the
        /// defaults (Skip 0, Take 1000) only the first 1000 rows come back. ExcludeTotalCount
        /// defaults to true, so the server is asked not to compute a total row count.
        /// </summary>
        public async System.Threading.Tasks.Task<RsApi<List<Obsalin.Account>>> GetAccount (string Kategori = "", int Skip = 0, int Take = 1000, bool ExcludeTotalCount = true)
        {
            RsApi<List<Account>> Hasil = new RsApi<List<Account>>();
            int Step = 0;
            try
            {
                Step = 1;
                var req = new ListRequest
                {
                    Skip = Skip,
                    Take = Take,
                    ExcludeTotalCount = ExcludeTotalCount
                };

                Step = 2;
                // An empty or null Kategori leaves EqualityFilter unset, so all categories are
                // listed.
                if (!string.IsNullOrEmpty(Kategori))
                    req.EqualityFilter = new Dictionary<string, object> { { "Category", Kategori } };

                Step = 3;
                // The helper's result replaces Hasil as a whole, including its error fields.
                Hasil = await new ApiHelper().ListAsync<Account>("Services/Obsalin/Account/List", req);

                // Errors reported by the helper, not thrown, are logged here with step 3 and
                // returned unchanged to the caller.
                if (Hasil.IsError)
                    App.Debug(string.Format("GetAccount step {0} : {1}", Step, Hasil.ErrMsg), "Error");
            }
            catch (Exception ex)
            {
                // In the list methods an exception also becomes an error result, so a failed
                // call is never read as a successful, empty one.
                Hasil.IsError = true;
                Hasil.ErrMsg = string.Format("GetAccount step {0} : {1}", Step, ex.Message);
                App.Debug(Hasil.ErrMsg, "Error");
            }
            return Hasil;
        }

        /// <summary>
        /// Lists assets from the Master service area rather than Obsalin. The category filter goes
        /// on the field named "Kt", not "Category" as in GetAccount.
        /// </summary>
        public async System.Threading.Tasks.Task<RsApi<List<Obsalin.Asset>>> GetAsset(string Kategori = "", int Skip = 0, int Take = 1000, bool ExcludeTotalCount = true)
        {
            RsApi<List<Asset>> Hasil = new RsApi<List<Asset>>();
            int Step = 0;
            try
            {
                Step = 1;
                var req = new ListRequest
                {
                    Skip = Skip,
                    Take = Take,
                    ExcludeTotalCount = ExcludeTotalCount
                };

                Step = 2;
                if (!string.IsNullOrEmpty(Kategori))
                    req.EqualityFilter = new Dictionary<string, object> { { "Kt", Kategori } };

                Step = 3;
                Hasil = await new ApiHelper().ListAsync<Asset>("Services/Master/Asset/List", req);

                if (Hasil.IsError)
                    App.Debug(string.Format("GetAsset step {0} : {1}", Step, Hasil.ErrMsg), "Error");
            }
            catch (Exception ex)
            {
                Hasil.IsError = true;
                Hasil.ErrMsg = string.Format("GetAsset step {0} : {1}", Step, ex.Message);
                App.Debug(Hasil.ErrMsg, "Error");
            }
            return Hasil;
        }

        /// <summary>
        /// Lists extractor codes for a channel. The default page size here is 100, smaller than the
        /// 1000 used by most list methods.
        /// </summary>
        public async System.Threading.Tasks.Task<RsApi<List<Obsalin.ExtractorCode>>> GetExtractorCode(string channel = "", int Skip = 0, int Take = 100, bool ExcludeTotalCount = true)
        {
            RsApi<List<ExtractorCode>> Hasil = new RsApi<List<ExtractorCode>>();
            int Step = 0;
            try
            {
                Step = 1;
                var req = new ListRequest
                {
                    Skip = Skip,
                    Take = Take,
                    ExcludeTotalCount = ExcludeTotalCount
                };

                Step = 2;
                // Unlike the other list methods, the Channel filter is set even when channel is
                // empty, so an empty string is sent as the filter value instead of leaving the
                // filter off.
                req.EqualityFilter = new Dictionary<string, object> { { "Channel", channel } };

                Step = 3;
                Hasil = await new ApiHelper().ListAsync<ExtractorCode>("Services/Master/ExtractorCode/List", req);

                if (Hasil.IsError)
                    App.Debug(string.Format("GetExtractorCode step {0} : {1}", Step, Hasil.ErrMsg), "Error");
            }
            catch (Exception ex)
            {
                Hasil.IsError = true;
                Hasil.ErrMsg = string.Format("GetExtractorCode step {0} : {1}", Step, ex.Message);
                App.Debug(Hasil.ErrMsg, "Error");
            }
            return Hasil;
        }

        /// <summary>
        /// Lists campaigns filtered by any combination of channel and status. Both filters are
        /// optional, and passing neither lists every campaign, up to Take.
        /// </summary>
        public async System.Threading.Tasks.Task<RsApi<List<Obsalin.Campaign>>> GetCampaign
            (string ChannelId = "", string Status = "", int Skip = 0, int Take = 1000, bool ExcludeTotalCount = true)
        {
            RsApi<List<Campaign>> Hasil = new RsApi<List<Campaign>>();
            int Step = 0;
            try
            {
                Step = 1;
                var req = new ListRequest
                {
                    Skip = Skip,
                    Take = Take,
                    ExcludeTotalCount = ExcludeTotalCount
                };

                Step = 2;
                // Filters go into a local dictionary first, so keys can be added one at a time and
                // the filter is attached only if at least one was added.
                Dictionary<string, object> dict = new Dictionary<string, object>();
                if (!string.IsNullOrEmpty(ChannelId))
                    dict.Add("ChannelId", ChannelId);
                if (!string.IsNullOrEmpty(Status))
                    dict.Add("Status", Status);

                // Example: ChannelId "7" and Status "" give the filter {ChannelId: "7"}. Both
                // empty leave EqualityFilter unset rather than sending an empty dictionary.
                if (dict.Count > 0)
                    req.EqualityFilter = dict;

                Step = 3;
                Hasil = await new ApiHelper().ListAsync<Campaign>("Services/Obsalin/Campaign/List", req);

                if (Hasil.IsError)
                    App.Debug(string.Format("GetCampaign step {0} : {1}", Step, Hasil.ErrMsg), "Error");
            }
            catch (Exception ex)
            {
                Hasil.IsError = true;
                Hasil.ErrMsg = string.Format("GetCampaign step {0} : {1}", Step, ex.Message);
                App.Debug(Hasil.ErrMsg, "Error");
            }
            return Hasil;
        }

        /// <summary>
        /// Lists campaign results, optionally for one campaign and one status, following the same
        /// filter-building steps as GetCampaign.
        /// </summary>
        public async System.Threading.Tasks.Task<RsApi<List<Obsalin.CampaignResult>>> GetCampaignResult
           (string CampaignId = "", string Status = "", int Skip = 0, int Take = 1000, bool ExcludeTotalCount = true)
        {
            RsApi<List<CampaignResult>> Hasil = new RsApi<List<CampaignResult>>();
            int Step = 0;
            try
            {
                Step = 1;
                var req = new ListRequest
                {
                    Skip = Skip,
                    Take = Take,
                    ExcludeTotalCount = ExcludeTotalCount
                };

                Step = 2;
                Dictionary<string, object> dict = new Dictionary<string, object>();
                if (!string.IsNullOrEmpty(CampaignId))
                    dict.Add("CampaignId", CampaignId);
                if (!string.IsNullOrEmpty(Status))
                    dict.Add("Status", Status);

                if (dict.Count > 0)
                    req.EqualityFilter = dict;

                Step = 3;

                // The endpoint path spells the entity "Campaignresult", the same path segment
                // ReportBroadcastCampaign posts to.
                Hasil = await new ApiHelper().ListAsync<CampaignResult>("Services/Obsalin/Campaignresult/List", req);

                if (Hasil.IsError)
                    App.Debug(string.Format("GetCampaignResult step {0} : {1}", Step, Hasil.ErrMsg), "Error");
            }
            catch (Exception ex)
            {
                Hasil.IsError = true;
                Hasil.ErrMsg = string.Format("GetCampaignResult step {0} : {1}", Step, ex.Message);
                App.Debug(Hasil.ErrMsg, "Error");
            }
            return Hasil;
        }

        /// <summary>
        /// Lists channels from the Master service area. The default Take is 2000, the largest page
        /// size in this class.
        /// </summary>
        public async System.Threading.Tasks.Task<RsApi<List<Obsalin.Channel>>> GetChannel
            (string Kategori = "", string Status = "", int Skip = 0, int Take = 2000, bool ExcludeTotalCount = true)
        {
            RsApi<List<Channel>> Hasil = new RsApi<List<Channel>>();
            int Step = 0;
            try
            {
                Step = 1;
                var req = new ListRequest
                {
                    Skip = Skip,
                    Take = Take,
                    ExcludeTotalCount = ExcludeTotalCount
                };

                Step = 2;
                Dictionary<string,object> dict = new Dictionary<string, object>();
                // Category and status map to the fields "Kt" and "St".
                if (!string.IsNullOrEmpty(Kategori))
                    dict.Add("Kt", Kategori);
                if (!string.IsNullOrEmpty(Status))
                    dict.Add("St", Status);

                if (dict.Count > 0)
                    req.EqualityFilter = dict;

                Step = 3;

                Hasil = await new ApiHelper().ListAsync<Channel>("Services/Master/Channel/List", req);

                if (Hasil.IsError)
                    App.Debug(string.Format("GetChannel step {0} : {1}", Step, Hasil.ErrMsg), "Error");
            }
            catch (Exception ex)
            {
                Hasil.IsError = true;
                Hasil.ErrMsg = string.Format("GetChannel step {0} : {1}", Step, ex.Message);
                App.Debug(Hasil.ErrMsg, "Error");
            }
            return Hasil;
        }

        /// <summary>
        /// Takes no arguments and calls a dedicated endpoint for active channels instead of
        /// filtering the general channel list.
        /// </summary>
        public async System.Threading.Tasks.Task<RsApi<List<Obsalin.Channel>>> GetChannelActive()
        {
            RsApi<List<Channel>> Hasil = new RsApi<List<Channel>>();
            int Step = 0;
            try
            {
                Step = 1;
                // The request sets no paging or filter, so Skip, Take and counting are left at
                // whatever the ListRequest and the server use by default.
                var req = new ListRequest
                {
                };

                // Step jumps from 1 to 3 because there is no filter stage, so an error here is
                // labelled step 3.
                Step = 3;

                Hasil = await new ApiHelper().ListAsync<Channel>("Services/Master/Channel/ListChanelActive", req);

                if (Hasil.IsError)
                    App.Debug(string.Format("GetChannelActive step {0} : {1}", Step, Hasil.ErrMsg), "Error");
            }
            catch (Exception ex)
            {
                Hasil.IsError = true;
                Hasil.ErrMsg = string.Format("GetChannelActive step {0} : {1}", Step, ex.Message);
                App.Debug(Hasil.ErrMsg, "Error");
            }
            return Hasil;
        }

        /// <summary>
        /// Fetches a single channel by id through the Retrieve endpoint. The result holds one
        /// Channel, not a list.
        /// </summary>
        public async System.Threading.Tasks.Task<RsApi<Obsalin.Channel>> GetDetailChannel(object Id)
        {
            RsApi<Channel> Hasil = new RsApi<Channel>();
            int Step = 0;
            try
            {
                Step = 1;
                // Id is an object, so it is passed through as the EntityId without any conversion.
                var req = new RetrieveRequest
                {
                    EntityId = Id
                };

                Step = 3;

                Hasil = await new ApiHelper().RetrieveAsync<Channel>("Services/Master/Channel/Retrieve", req);

                if (Hasil.IsError)
                    App.Debug(string.Format("GetDetailChannel step {0} : {1}", Step, Hasil.ErrMsg), "Error");
            }
            catch (Exception ex)
            {
                Hasil.IsError = true;
                Hasil.ErrMsg = string.Format("GetDetailChannel step {0} : {1}", Step, ex.Message);
                App.Debug(Hasil.ErrMsg, "Error");
            }
            return Hasil;
        }

        /// <summary>
        /// Lists contacts, returned as Lead objects, by contact id and/or list id.
        /// </summary>
        public async System.Threading.Tasks.Task<RsApi<List<Obsalin.Lead>>> GetContact
            (string Id = "", string ListId = "", int Skip = 0, int Take = 1000, bool ExcludeTotalCount = true)
        {
            RsApi<List<Lead>> Hasil = new RsApi<List<Lead>>();
            int Step = 0;
            try
            {
                Step = 1;
                var req = new ListRequest
                {
                    Skip = Skip,
                    Take = Take,
                    ExcludeTotalCount = ExcludeTotalCount
                };

                Step = 2;
                Dictionary<string, object> dict = new Dictionary<string, object>();
                // Both ids are sent as strings in the equality filter, exactly as they were given.
                if (!string.IsNullOrEmpty(Id))
                    dict.Add("Id", Id);
                if (!string.IsNullOrEmpty(ListId))
                    dict.Add("ListId", ListId);

                if (dict.Count > 0)
                    req.EqualityFilter = dict;

                Step = 3;
                Hasil = await new ApiHelper().ListAsync<Lead>("Services/Obsalin/Contact/List", req);

                if (Hasil.IsError)
                    App.Debug(string.Format("GetContact step {0} : {1}", Step, Hasil.ErrMsg), "Error");
            }
            catch (Exception ex)
            {
                Hasil.IsError = true;
                Hasil.ErrMsg = string.Format("GetContact step {0} : {1}", Step, ex.Message);
                App.Debug(Hasil.ErrMsg, "Error");
            }
            return Hasil;
        }

        /// <summary>
        /// Lists contact lists, optionally matching one name exactly through the "Nm" field.
        /// </summary>
        public async System.Threading.Tasks.Task<RsApi<List<Obsalin.List>>> GetList(string Nama = "", int Skip = 0, int Take = 1000, bool ExcludeTotalCount = true)
        {
            RsApi<List<Obsalin.List>> Hasil = new RsApi<List<Obsalin.List>>();
            int Step = 0;
            try
            {
                Step = 1;
                var req = new ListRequest
                {
                    Skip = Skip,
                    Take = Take,
                    ExcludeTotalCount = ExcludeTotalCount
                };

                Step = 2;
                if (!string.IsNullOrEmpty(Nama))
                    req.EqualityFilter = new Dictionary<string, object> { { "Nm", Nama } };

                Step = 3;
                Hasil = await new ApiHelper().ListAsync<Obsalin.List>("Services/Obsalin/List/List", req);

                if (Hasil.IsError)
                    App.Debug(string.Format("GetList step {0} : {1}", Step, Hasil.ErrMsg), "Error");
            }
            catch (Exception ex)
            {
                Hasil.IsError = true;
                Hasil.ErrMsg = string.Format("GetList step {0} : {1}", Step, ex.Message);
                App.Debug(Hasil.ErrMsg, "Error");
            }
            return Hasil;
        }

        /// <summary>
        /// Fetches the contacts linked to one list through the GetLink endpoint.
        /// </summary>
        public async System.Threading.Tasks.Task<RsApi<List<Obsalin.ContactLink>>> GetListLink(string ListId = "")
        {
            RsApi<List<Obsalin.ContactLink>> Hasil = new RsApi<List<Obsalin.ContactLink>>();
            int Step = 0;
            try
            {
                Step = 1;
                // When ListId is null or empty no request is made, and Hasil is returned just as
                // it was constructed.
                if(!string.IsNullOrEmpty(ListId))
                {
                    // GetLink is sent a plain dictionary with an EntityId key instead of a
                    // ListRequest, so no paging is applied.
                    Dictionary<string, object> req = new Dictionary<string, object>();
                    req.Add("EntityId", ListId);

                    Step = 2;
                    Hasil = await new ApiHelper().ListAsync<Obsalin.ContactLink>("Services/Obsalin/List/GetLink", req);

                    if (Hasil.IsError)
                        App.Debug(string.Format("GetListLink step {0} : {1}", Step, Hasil.ErrMsg), "Error");
                }
            }
            catch (Exception ex)
            {
                Hasil.IsError = true;
                Hasil.ErrMsg = string.Format("GetListLink step {0} : {1}", Step, ex.Message);
                App.Debug(Hasil.ErrMsg, "Error");
            }
            return Hasil;
        }

        /// <summary>
        /// Lists plugin settings, optionally for one code matched on the "Kd" field.
        /// </summary>
        public async System.Threading.Tasks.Task<RsApi<List<Obsalin.Pluginsetting>>> GetPluginSetting
            (string Kode = "", int Skip = 0, int Take = 1000, bool ExcludeTotalCount = true)
        {
            RsApi<List<Pluginsetting>> Hasil = new RsApi<List<Pluginsetting>>();
            int Step = 0;
            try
            {
                Step = 1;
                var req = new ListRequest
                {
                    Skip = Skip,
                    Take = Take,
                    ExcludeTotalCount = ExcludeTotalCount
                };

                Step = 2;
                if (!string.IsNullOrEmpty(Kode))
                    req.EqualityFilter = new Dictionary<string, object> { { "Kd", Kode } };

                Step = 3;

                Hasil = await new ApiHelper().ListAsync<Pluginsetting>("Services/Obsalin/Pluginsetting/List", req);

                if (Hasil.IsError)
                    App.Debug(string.Format("GetPluginSetting step {0} : {1}", Step, Hasil.ErrMsg), "Error");
            }
            catch (Exception ex)
            {
                Hasil.IsError = true;
                Hasil.ErrMsg = string.Format("GetPluginSetting step {0} : {1}", Step, ex.Message);
                App.Debug(Hasil.ErrMsg, "Error");
            }
            return Hasil;
        }

        /// <summary>
        /// Lists plugin sessions, optionally filtered by tool and account.
        /// </summary>
        public async System.Threading.Tasks.Task<RsApi<List<Obsalin.Pluginsession>>> GetPluginSession
            (string Extractor = "", string AccountId = "", int Skip = 0, int Take = 1000, bool ExcludeTotalCount = true)
        {
            RsApi<List<Pluginsession>> Hasil = new RsApi<List<Pluginsession>>();
            int Step = 0;
            try
            {
                Step = 1;
                var req = new ListRequest
                {
                    Skip = Skip,
                    Take = Take,
                    ExcludeTotalCount = ExcludeTotalCount
                };

                Step = 2;
                Dictionary<string, object> dict = new Dictionary<string, object>();
                // The Extractor argument is sent under the filter key "Tool".
                if (!string.IsNullOrEmpty(Extractor))
                    dict.Add("Tool", Extractor);
                if (!string.IsNullOrEmpty(AccountId))
                    dict.Add("AccountId", AccountId);

                if (dict.Count > 0)
                    req.EqualityFilter = dict;

                Step = 3;

                Hasil = await new ApiHelper().ListAsync<Pluginsession>("Services/Obsalin/Pluginsession/List", req);

                if (Hasil.IsError)
                {
                    // An error whose message contains "Data is empty" is not logged, but it is
                    // still returned with IsError set, so callers must tell an empty result from a
                    // failure by looking at ErrMsg.
                    if (!Hasil.ErrMsg.Contains("Data is empty"))
                        App.Debug(string.Format("GetPluginSession step {0} : {1}", Step, Hasil.ErrMsg), "Error");
                }
            }
            catch (Exception ex)
            {
                Hasil.IsError = true;
                Hasil.ErrMsg = string.Format("GetPluginSession step {0} : {1}", Step, ex.Message);
                App.Debug(Hasil.ErrMsg, "Error");
            }
            return Hasil;
        }

        /// <summary>
        /// Lists entries from the Master Terjemah service, optionally for one code on the "Kd"
        /// field.
        /// </summary>
        public async System.Threading.Tasks.Task<RsApi<List<Obsalin.Terjemah>>> GetTerjemah
            (string Kode = "", int Skip = 0, int Take = 1000, bool ExcludeTotalCount = true)
        {
            RsApi<List<Terjemah>> Hasil = new RsApi<List<Terjemah>>();
            int Step = 0;
            try
            {
                Step = 1;
                var req = new ListRequest
                {
                    Skip = Skip,
                    Take = Take,
                    ExcludeTotalCount = ExcludeTotalCount
                };

                Step = 2;
                if (!string.IsNullOrEmpty(Kode))
                    req.EqualityFilter = new Dictionary<string, object> { { "Kd", Kode } };

                Step = 3;

                Hasil = await new ApiHelper().ListAsync<Terjemah>("Services/Master/Terjemah/List", req);

                if (Hasil.IsError)
                    App.Debug(string.Format("GetTerjemah step {0} : {1}", Step, Hasil.ErrMsg), "Error");
            }
            catch (Exception ex)
            {
                Hasil.IsError = true;
                Hasil.ErrMsg = string.Format("GetTerjemah step {0} : {1}", Step, ex.Message);
                App.Debug(Hasil.ErrMsg, "Error");
            }
            return Hasil;
        }

        /// <summary>
        /// Lists tools, always restricted to St = 1 and also to the category on "Kt" when one is
        /// given.
        /// </summary>
        public async System.Threading.Tasks.Task<RsApi<List<Obsalin.Tool>>> GetTool
            (string Kategori = "", int Skip = 0, int Take = 1000, bool ExcludeTotalCount = true)
        {
            RsApi<List<Tool>> Hasil = new RsApi<List<Tool>>();
            int Step = 0;
            try
            {
                Step = 1;
                var req = new ListRequest
                {
                    Skip = Skip,
                    Take = Take,
                    ExcludeTotalCount = ExcludeTotalCount
                };

                Step = 2;
                // St is sent as the integer 1, not as a string, in both branches, so callers
                // cannot list tools with any other St value through this method.
                if (!string.IsNullOrEmpty(Kategori))
                    req.EqualityFilter = new Dictionary<string, object> { { "St", 1 }, { "Kt", Kategori } };
                else
                    req.EqualityFilter = new Dictionary<string, object> { { "St", 1 } };

                Step = 3;

                Hasil = await new ApiHelper().ListAsync<Tool>("Services/Master/Tool/List", req);

                if (Hasil.IsError)
                    App.Debug(string.Format("GetTool step {0} : {1}", Step, Hasil.ErrMsg), "Error");
            }
            catch (Exception ex)
            {
                Hasil.IsError = true;
                Hasil.ErrMsg = string.Format("GetTool step {0} : {1}", Step, ex.Message);
                App.Debug(Hasil.ErrMsg, "Error");
            }
            return Hasil;
        }

        /// <summary>
        /// Lists statistics rows, optionally for one ThBln value and/or one channel.
        /// </summary>
        public async System.Threading.Tasks.Task<RsApi<List<Obsalin.Statistik>>> GetStatistik
            (string ThBln = "", string ChannelId = "", int Skip = 0, int Take = 1000, bool ExcludeTotalCount = true)
        {
            RsApi<List<Statistik>> Hasil = new RsApi<List<Statistik>>();
            int Step = 0;
            try
            {
                Step = 1;
                var req = new ListRequest
                {
                    Skip = Skip,
                    Take = Take,
                    ExcludeTotalCount = ExcludeTotalCount
                };

                Step = 2;
                Dictionary<string, object> dict = new Dictionary<string, object>();
                if (!string.IsNullOrEmpty(ThBln))
                    dict.Add("ThBln", ThBln);
                if (!string.IsNullOrEmpty(ChannelId))
                    dict.Add("ChannelId", ChannelId);

                if (dict.Count > 0)
                    req.EqualityFilter = dict;

                Step = 3;
                
                Hasil = await new ApiHelper().ListAsync<Statistik>("Services/Obsalin/Statistik/List", req);

                if (Hasil.IsError)
                    App.Debug(string.Format("GetStatistik step {0} : {1}", Step, Hasil.ErrMsg), "Error");
            }
            catch (Exception ex)
            {
                Hasil.IsError = true;
                Hasil.ErrMsg = string.Format("GetStatistik step {0} : {1}", Step, ex.Message);
                App.Debug(Hasil.ErrMsg, "Error");
            }
            return Hasil;
        }

        /// <summary>
        /// Posts to the Subscription endpoint and returns the tenant's subscription data, including
        /// OrderHistory, which GetBerlangganan reads.
        /// </summary>
        public async System.Threading.Tasks.Task<RsApi<ResSubscription>> GetSubscription
            (int Skip = 0, int Take = 1000, bool ExcludeTotalCount = true)
        {
            RsApi<ResSubscription> Hasil = new RsApi<ResSubscription>();
            int Step = 0;
            try
            {
                Step = 1;
                // The request body is an empty string. The paging parameters of this method are
                // not sent.
                string req = "";

                 Step = 2;
                // Step 2 is the only network stage, so an exception thrown by the call is labelled
                // step 2.
                Hasil = await new ApiHelper().PostStringAsync<ResSubscription>("Services/Obsalin/Subscription/Subscription", req);

                if (Hasil.IsError)
                    App.Debug(string.Format("GetSubscription step {0} : {1}", Step, Hasil.ErrMsg), "Error");
            }
            catch (Exception ex)
            {
                // Unlike the other methods, this catch only logs. Hasil is returned as it was
                // before the exception, without an error flag or message being set here.
                App.Debug(string.Format("GetSubscription step {0} : {1}", Step, ex.Message), "Error");
            }
            return Hasil;
        }

        /// <summary>
        /// Decides whether dataCount fits the quota for one resource type ("Channel", "Storage" or
        /// "Support"). Hasil.Data carries the computed levels when the checks pass, and also when
        /// an exception is caught, but an over-limit return leaves Data unset. For "Channel",
        /// toolId picks which channel entry to check.
        /// </summary>
        public async System.Threading.Tasks.Task<RsApi<FinalBerlangganan>> GetBerlangganan(string type, int toolId, int dataCount)
        {
            RsApi<FinalBerlangganan> Hasil = new RsApi<FinalBerlangganan>();
            int Step = 0;
            Step = 1;
            // Defaults before any subscription is applied: no channels, support level "E" with
            // allowance 0, and storage level "A" with allowance 10.
            FinalBerlangganan dt = new FinalBerlangganan();
            dt.Channels = new List<Subscribe>();
            dt.Support = new Subscribe { Level = "E", Data = 0 };
            dt.Storage = new Subscribe { Level = "A", Data = 10 };

            //Cek masa trial 
            double JmlHariTenant = (DateTime.Now - App.CurrentUser.TglCreated).TotalDays;

            //Masa trial 1 bulan
            if (JmlHariTenant <= 30)
            {
                // A tenant whose creation date is at most 30 days ago gets a level "A" channel
                // entry for the requested toolId. Paid orders below can add to or change this
                // entry.
                Subscribe ChannelTrial = new Subscribe
                {
                    Level = "A",
                    Data = toolId
                };
                dt.Channels.Add(ChannelTrial);
            }

            // Only the work from here on is guarded. The defaults and the trial check above run
            // outside the try, so an exception there is not turned into an error result.
            try
            {
                Step = 2;
                // If fetching subscriptions fails, the defaults and any trial entry are still used
                // for the checks below.
                RsApi<ResSubscription> rs = await GetSubscription();
                if (!rs.IsError)
                {
                    Step = 3;
                    // With no order history, the switch and the channel sort are skipped entirely.
                    if (rs.Data.OrderHistory.Count() > 0)
                    {
                        Step = 4;
                        List<Berlangganan> orderHistory = rs.Data.OrderHistory;
                        List<ProductImage> lstAkses = new List<ProductImage>();
                        foreach (Berlangganan order in orderHistory)
                        {
                            Step = 5;
                            // Only orders whose subs_expired is still in the future contribute
                            // access entries. Expired orders are ignored.
                            if (DateTime.Now < order.subs_expired.Value)
                            {
                                // Each order's product_image is a JSON array of ProductImage
                                // items, and all unexpired orders are pooled into one list.
                                var lstDt = JsonConvert.DeserializeObject<List<ProductImage>>(order.product_image);
                                lstAkses.AddRange(lstDt);
                            }
                        }

                        Step = 6;
                        // Only the branch for the requested type runs, so the limits of the other
                        // types stay at their defaults. An unknown type matches no case and no
                        // quota check below.
                        switch (type)
                        {
                            case "Channel":
                                Step = 7;
                                // Every channel access item is merged into dt.Channels, keyed by
                                // its Data value taken as an int.
                                List<ProductImage> lstAksesChannel = lstAkses.Where(a => a.Type == "Channel").ToList();
                                foreach (ProductImage akses in lstAksesChannel)
                                {
                                    Step = 8;
                                    // The match compares the existing entry's Data with the item's
                                    // Data converted to an int. The first match wins.
                                    Subscribe levelCh = dt.Channels.Where(a => a.Data == Convert.ToInt32(akses.Data)).FirstOrDefault();
                                    if (levelCh == null)
                                    {
                                        dt.Channels.Add(new Subscribe
                                        {
                                            Level = akses.Level,
                                            Data = Convert.ToInt32(akses.Data)
                                        });
                                    }
                                    else
                                    {
                                        Step = 9;
                                        // For a matched entry, Data is set to the same value it
                                        // was matched on. Only the level can actually change.
                                        levelCh.Data = Convert.ToInt32(akses.Data);
                                        // The level is replaced only when string.Compare returns
                                        // exactly 1, that is, when the current level sorts after
                                        // the new one. Example: current "P", new "B" gives Level
                                        // "B", while current "B", new "P" keeps "B".
                                        if (string.Compare(levelCh.Level, akses.Level) == 1)
                                        {
                                            levelCh.Level = akses.Level;
                                        }
                                    }
                                }
                                break;
                            case "Storage":
                                Step = 10;
                                // Only the storage item with the highest Data value is used, and
                                // the order follows the type of Data.
                                ProductImage levelSt = lstAkses.Where(a => a.Type == "Storage").OrderByDescending(ob => ob.Data).FirstOrDefault();
                                if (levelSt == null)
                                {
                                    break;
                                }
                                // The storage level becomes the Data value with "MB" appended, for
                                // example Data 500 gives Level "500MB" and allowance 500.
                                dt.Storage = new Subscribe
                                {
                                    Level = levelSt.Data + "MB",
                                    Data = Convert.ToInt32(levelSt.Data)
                                };
                                break;
                            case "Support":
                                Step = 11;
                                // The support item whose Level sorts last is used, and it is
                                // chosen by string ordering of the level codes.
                                ProductImage levelSp = lstAkses.Where(a => a.Type == "Support").OrderByDescending(ob => ob.Level).FirstOrDefault();
                                if (levelSp != null)
                                {
                                    // Support levels map to allowances: "P" gives 2, "G" gives 1,
                                    // and any other level gives 0.
                                    dt.Support = new Subscribe
                                    {
                                        Level = levelSp.Level,
                                        Data = levelSp.Level == "P" ? 2 : levelSp.Level == "G" ? 1 : 0
                                    };
                                }
                                break;
                        }
                        Step = 12;
                        // Channels are sorted by Data. This has no effect on which entry the quota
                        // check below finds.
                        dt.Channels = dt.Channels.OrderBy(ob => ob.Data).ToList();
                    }
                }

                Step = 13;
                // The channel check runs even when no subscription data was loaded, using only the
                // trial entry, if any.
                if(type == "Channel")
                {
                    Step = 14;
                    // The entry for the requested tool decides the quota. Without an entry, the
                    // fixed trial limit applies.
                    Subscribe CekChannel = dt.Channels.Where(x => x.Data == toolId).FirstOrDefault();
                    if (CekChannel == null)
                    {
                        // Without a matching entry, up to 100 rows are allowed. Example: dataCount
                        // 150 returns the trial-limit error.
                        if(dataCount > 100)
                        {
                            Hasil.IsError = true;
                            Hasil.ErrMsg = "you have reached the limit. Your level is trial, the maximum export is 100 data";
                            return Hasil;
                        }
                    } else
                    {
                        Step = 15;
                        // Level "U" sets the quota to dataCount + 1, so it can never be exceeded.
                        // "P" allows 30000, "B" allows 5000, and any other level, including the
                        // trial "A", allows 100. Example: level "B" with dataCount 6000 exceeds
                        // 5000 and fails.
                        int channelQuota = (CekChannel.Level == "U"? dataCount + 1 :
                                            CekChannel.Level == "P"? 30000 :
                                            CekChannel.Level == "B" ? 5000 : 100);
                        if(dataCount > channelQuota)
                        {
                            Hasil.IsError = true;
                            Hasil.ErrMsg = "You have reached limit.";
                            return Hasil;
                        }
                    }
                }

                Step = 16;
                if (type == "Storage")
                {
                    Step = 17;
                    // dataCount is compared with the storage allowance, which is 10 by default or
                    // the largest purchased storage Data.
                    if (dataCount > dt.Storage.Data)
                    {
                        Hasil.IsError = true;
                        Hasil.ErrMsg = "You have reached limit.";
                        return Hasil;
                    }
                }

                Step = 18;
                if (type == "Support")
                {
                    Step = 19;
                    // dataCount is compared with the support allowance of 0, 1 or 2, so under the
                    // default level "E" any positive count fails.
                    if (dataCount > dt.Support.Data)
                    {
                        Hasil.IsError = true;
                        Hasil.ErrMsg = "You have reached limit.";
                        return Hasil;
                    }
                }
            }
            catch (Exception ex)
            {
                // An exception marks Hasil as an error, but execution continues to the lines
                // below, so Data is still filled with the partly computed dt.
                string Msg = string.Format("GetBerlangganan step {0} : {1}", Step, ex.Message);
                Hasil.IsError = true;
                Hasil.ErrMsg = Msg;
                App.Debug(Msg, "Error");
            }

            // The computed levels are serialized and written to the console on every path that
            // reaches here.
            string json = JsonConvert.SerializeObject(dt);
            Console.WriteLine(json);

            // This line is reached when the checks pass or when an exception was caught. The
            // over-limit returns above leave Data unset.
            Hasil.Data = dt;
            return Hasil;
        }

        /// <summary>
        /// Saves an Account through the Save endpoint. Unlike CreateAccount, SaveAsync takes a list
        /// of requests, so a single-item list is built.
        /// </summary>
        public async System.Threading.Tasks.Task<RsApi<Obsalin.Account>> SaveAccount(Account data)
        {
            int Step = 0;
            RsApi<Account> Hasil = new RsApi<Account>();
            try
            {
                Step = 1;
                // The list holds exactly one SaveRequest wrapping data.
                List<SaveRequest<Account>> request = new List<SaveRequest<Account>>();
                SaveRequest<Account> ReqSave = new SaveRequest<Account>
                {
                    Entity = data
                };
                request.Add(ReqSave);

                Step = 2;
                // The helper's result replaces Hasil. On success, the returned EntityId becomes
                // data.Id below.
                Hasil = await new ApiHelper().SaveAsync<Account>("Services/Obsalin/Account/Save", request);

                Step = 3;
                if(Hasil.IsError == false)
                {
                    data.Id = Convert.ToString(Hasil.EntityId);
                    Hasil.Data = data;
                }
            }
            catch (Exception ex)
            {
                Hasil.IsError = true;
                Hasil.ErrMsg = string.Format("SaveAccount step {0} : {1}", Step, ex.Message);
                App.Debug(Hasil.ErrMsg, "Info");
            }
            return Hasil;
        }

        /// <summary>
        /// Saves one plugin setting the same way SaveAccount does, but the id is stored as a long.
        /// </summary>
        public async System.Threading.Tasks.Task<RsApi<Obsalin.Pluginsetting>> SavePluginSetting(Pluginsetting data)
        {
            int Step = 0;
            RsApi<Pluginsetting> Hasil = new RsApi<Pluginsetting>();
            try
            {
                Step = 1;
                List<SaveRequest<Pluginsetting>> request = new List<SaveRequest<Pluginsetting>>();
                SaveRequest<Pluginsetting> ReqSave = new SaveRequest<Pluginsetting>
                {
                    Entity = data
                };
                request.Add(ReqSave);

                Step = 2;
                Hasil = await new ApiHelper().SaveAsync<Pluginsetting>("Services/Obsalin/Pluginsetting/Save", request);

                Step = 3;
                if(Hasil.IsError == false)
                {
                    data.Id = Convert.ToInt64(Hasil.EntityId);
                    Hasil.Data = data;
                }
            }
            catch (Exception ex)
            {
                Hasil.IsError = true;
                Hasil.ErrMsg = string.Format("SavePluginSetting step {0} : {1}", Step, ex.Message);
                App.Debug(Hasil.ErrMsg, "Info");
            }
            return Hasil;
        }

        /// <summary>
        /// Saves one plugin session the same way, with the id converted to a long from EntityId.
        /// </summary>
        public async System.Threading.Tasks.Task<RsApi<Obsalin.Pluginsession>> SavePluginSession(Pluginsession data)
        {
            int Step = 0;
            RsApi<Pluginsession> Hasil = new RsApi<Pluginsession>();
            try
            {
                Step = 1;
                List <SaveRequest<Pluginsession>> request = new List<SaveRequest<Pluginsession>>();
                SaveRequest<Pluginsession> ReqSave = new SaveRequest<Pluginsession>
                {
                    Entity = data
                };
                request.Add(ReqSave);

                Step = 2;
                Hasil = await new ApiHelper().SaveAsync<Pluginsession>("Services/Obsalin/Pluginsession/Save", request);

                Step = 3;
                if(Hasil.IsError == false)
                {
                    data.Id = Convert.ToInt64(Hasil.EntityId);
                    Hasil.Data = data;
                }
            }
            catch (Exception ex)
            {
                Hasil.IsError = true;
                Hasil.ErrMsg = string.Format("SavePluginSession step {0} : {1}", Step, ex.Message);
                App.Debug(Hasil.ErrMsg, "Info");
            }
            return Hasil;
        }

        /// <summary>
        /// Reports the outcome of one broadcast message to the server and reacts on the caller's
        /// form. Frm is dynamic, so AddLog and Outbox.StopWorker are resolved at run time, and a
        /// form without these members throws a runtime binder exception.
        /// </summary>
        public async System.Threading.Tasks.Task<RsApi<Obsalin.StatistikRequest>> ReportBroadcastCampaign(
            dynamic Frm,
            long CampaigId, long CampaignResultId, long SenderAccountId, string Status, string Note)
        {
            int Step = 0;
            RsApi<StatistikRequest> Hasil = new RsApi<StatistikRequest>();
            try
            {

                Step = 1;
                // A Note containing PEER_FLOOD or FLOOD_WAIT_X stops the outbox worker, but the
                // result is still reported afterward.
                if (Note.Contains("PEER_FLOOD") || Note.Contains("FLOOD_WAIT_X")) 
                {
                    Frm.AddLog("ReportBroadcastCampaign : Flood message from Telegram is detected. Stop broadcast messages.");
                    // Stopping the worker comes before the report is sent, so no further messages
                    // are queued while this call awaits the server.
                    Frm.Outbox.StopWorker();
                }

                Step = 2;
                // The five values are bundled into one StatistikRequest and posted as a single
                // SaveRequest to the BroadcastReport endpoint.
                StatistikRequest data = new StatistikRequest(CampaigId, CampaignResultId, SenderAccountId, Status, Note);
                SaveRequest<StatistikRequest> req = new SaveRequest<StatistikRequest>
                {
                    Entity = data
                };

                Step = 3;
                // Creation goes through CreateAsync, as in CreateAccount, but no id is copied back
                // from the result.
                Hasil = await new ApiHelper().CreateAsync<StatistikRequest>("Services/Obsalin/Campaignresult/BroadcastReport", req);

                Step = 4;
                if (Hasil.IsError)
                {
                    // A failed report logs all five input values with the "Error" tag.
                    Frm.AddLog(string.Format("ReportBroadcastCampaign : CampaigId '{0}', CampaignResultId '{1}', SenderAccountId '{2}', Result '{3}', Notes '{4}'", 
                        CampaigId, CampaignResultId, SenderAccountId, Status, Note ), "Error");

                    Step = 5;
                    // Server errors that mention "reached limit" or "trial account is expired"
                    // also stop the worker, matching the limit messages a quota check can produce.
                    if (Hasil.ErrMsg.Contains("reached limit") || Hasil.ErrMsg.Contains("trial account is expired"))
                    {
                        Frm.AddLog("ReportBroadcastCampaign : " + Hasil.ErrMsg + ". Stop broadcast messages.");
                        Frm.Outbox.StopWorker();
                    }
                }
            }
            catch (Exception ex)
            {
                // Exceptions are set on Hasil as an error and logged to the form. This log call
                // itself also goes through the dynamic Frm.
                Hasil.IsError = true;
                Hasil.ErrMsg = string.Format("ReportBroadcastCampaign step {0} : {1}", Step, ex.Message);
                Frm.AddLog(Hasil.ErrMsg);
            }

            return Hasil;
        }

    }
}
