/*
 * Holds the settings of one account as plain properties: identity and channel, API credentials,
 * chatbot connection, user limits, SMTP mail, an API provider group, timestamps and a condition
 * note. Newtonsoft.Json handles every property except the two marked to be ignored, and the
 * constructor fills a few defaults.
 */
using Newtonsoft.Json;
using System;
using System.Windows.Forms;

namespace Obsalin
{
    public class Account
    {
        public string Id { get; set; }
        public string TenantId { get; set; }
        public string Name { get; set; }
        public string Category { get; set; }
        public string Code { get; set; }
        public string Info { get; set; }
        public bool Status { get; set; }
        public int Channel { get; set; }
        public string ChannelNm { get; set; }
        public int Symbol { get; set; }

        public string ApiId { get; set; }
        public string ApiClient { get; set; }
        public string ApiSecret { get; set; }
        public string ApiExtra { get; set; }

        public bool BotActive { get; set; }
        public string BotName { get; set; }
        public string BotEngine { get; set; }
        public string BotEndpoint { get; set; }
        public string BotChannel { get; set; }
        public string BotUsername { get; set; }
        public string BotPassword { get; set; }
        public string BotOptions { get; set; }

        public string Users { get; set; }
        /// <summary>
        /// Min and Max are nullable, so an unset limit stays apart from zero.
        /// </summary>
        public int? Min { get; set; }
        public int? Max { get; set; }

        public string IsSMTP { get; set; }
        public string Host { get; set; }
        /// <summary>
        /// Port is kept as text, not as a number.
        /// </summary>
        public string Port { get; set; }
        public bool UseSSL { get; set; }
        public string From { get; set; }
        public string Username { get; set; }
        public string Password { get; set; }

        public string Provider { get; set; }
        public string BaseUrlApi { get; set; }
        public string EndpointApi { get; set; }
        public string KeyApi { get; set; }
        public string FromApi { get; set; }

        public DateTime? In { get; set; }
        public DateTime? Up { get; set; }

        public short? Condition { get; set; }
        public string NoteCondition { get; set; }
        public DateTime? LastUpCondition { get; set; }

        /// <summary>
        /// Newtonsoft.Json skips PageIndex and Node, so they are never written out or read back;
        /// Node ties the account to a WinForms tree node held only in memory.
        /// </summary>
        [JsonIgnore]
        public int PageIndex { get; set; }
        [JsonIgnore]
        public TreeNode Node { get; set; }

        /// <summary>
        /// A new account starts active, in the Automation category, with Botpress as bot engine,
        /// the Symbol number set and an empty condition note; every other string stays null and
        /// each other number zero or null.
        /// </summary>
        public Account()
        {
            Category = "Automation";
            Status = true;
            Symbol = 361612;
            BotEngine = "Botpress";
            NoteCondition = "";
        }
    }
}
