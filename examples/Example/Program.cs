using Sunny.UI;
using SunnyUI.Localization;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace Obsalin.Example
{
    /// <summary>
    /// Logs in (FrmLogin when nothing is stored), opens FrmAccount for a new Telegram account,
    /// creates it and lists the accounts.
    /// </summary>
    public static class Program
    {
        // The service calls run off the UI thread, so that their awaits never wait for it.
        private static T Run<T>(Func<Task<T>> call) => Task.Run(call).GetAwaiter().GetResult();

        [STAThread]
        public static void Main()
        {
            BaseConfig<CT>.Current.Translate(CultureInfos.English);
            var login = Run(() => new ApiHelper().AutoLogin());
            if (login.IsError || string.IsNullOrEmpty(App.ApiSession.Cookie))
            {
                Console.WriteLine("Not logged in. " + login.ErrMsg);
                return;
            }

            var api = new Api();
            App.Channels = Run(() => api.GetChannel()).Data ?? new List<Channel>();
            var account = new Account { Name = "Telegram" };
            using (var frm = new FrmAccount(account))
            {
                if (frm.ShowDialog() == DialogResult.OK)
                {
                    var created = Run(() => api.CreateAccount(account));
                    Console.WriteLine(created.IsError ? created.ErrMsg : $"Created account {account.Id}: {account.Name}");
                }
            }

            foreach (var row in Run(() => api.GetAccount()).Data ?? new List<Account>())
                Console.WriteLine($"{row.Id}\t{row.Name}\t{row.Code}\t{row.Category}");
        }
    }
}
