using Obsalin.Sdk.Extensions;
using Sunny.UI;
using SunnyUI.Localization;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace Obsalin.Tests
{
    /// <summary>
    /// Classes in this collection share one ServerFixture and run one after another. They all
    /// change the static App state.
    /// </summary>
    [Collection("Server")]
    public class FormTests
    {
        private readonly ServerFixture fx;

        public FormTests(ServerFixture fx)
        {
            this.fx = fx;
            // The tests wait for the library's tasks on this thread, so the awaits inside must not
            // come back to it.
            WindowsFormsSynchronizationContext.AutoInstall = false;
            // Turning AutoInstall off only stops the next control from installing a context.
            // Clearing the current one handles a context that is already in place.
            SynchronizationContext.SetSynchronizationContext(null);
            // Every test starts logged in, with no user name or password stored in the settings.
            fx.Login();
            // The asserted labels and warning texts are the English ones.
            BaseConfig<CT>.Current.Translate(CultureInfos.English);
            // App.Channels is filled before any form is built.
            App.Channels = new Api().GetChannel().Result.Data;
        }

        /// <summary>
        /// The search includes nested containers. Single throws when the name is missing or found
        /// twice, so a renamed control fails here.
        /// </summary>
        private static T Get<T>(Form form, string name) where T : Control => (T)form.Controls.Find(name, true).Single();

        private static void Click(Form form, string button) => Get<Button>(form, button).PerformClick();

        /// <summary>
        /// Runs act on this thread while a timer answers the dialogs that it opens: the warnings
        /// are read and closed, a login dialog is handed to onLogin. Gives the warnings' texts.
        /// </summary>
        private static List<string> Answering(Action act, Action<FrmLogin> onLogin = null)
        {
            var warnings = new List<string>();
            // A Forms timer ticks through this thread's message loop. It fires only while act
            // pumps messages, for example inside a modal dialog's loop.
            var timer = new System.Windows.Forms.Timer { Interval = 50 };
            timer.Tick += (s, e) =>
            {
                // This copies the list, because closing a form changes Application.OpenForms while
                // it is being walked.
                foreach (var form in Application.OpenForms.Cast<Form>().ToList())
                {
                    // Warnings are found by their title. Single throws if such a dialog has more
                    // or fewer than one Label.
                    if (form.Text == "Warning" && form.Visible)
                    {
                        warnings.Add(form.Controls.OfType<Label>().Single().Text);
                        form.Close();
                    }
                    else if (form is FrmLogin login && login.Visible && onLogin != null && warnings.Count == 0)
                    {
                        // Clearing onLogin before the call makes the handler run once, even if the
                        // dialog stays visible on later ticks or the handler pumps messages.
                        var handler = onLogin;
                        onLogin = null;
                        handler(login);
                    }
                }
            };
            timer.Start();
            // Disposing in finally stops the timer even when act throws, so no tick reaches the
            // next test.
            try { act(); }
            finally { timer.Dispose(); }
            return warnings;
        }

        private static void FillLogin(FrmLogin login, string user, string password)
        {
            Get<UITextBox>(login, "TxtUsername").Text = user;
            Get<UITextBox>(login, "TxtPassword").Text = password;
            Click(login, "btnOK");
        }

        [Fact]
        public void AutoLogin_StoredLoginNeedsNoDialog_ElseFrmLogin()
        {
            App.Cfg.UserName = "demo";
            // The password is stored encrypted, as the tests expect AutoLogin to read it.
            App.Cfg.Password = "demo123".EncryptRSA("<RSA_KEY_PLACEHOLDER>");
            bool shown = false;
            // With a valid stored login, no dialog may appear.
            Answering(() => Assert.False(new ApiHelper().AutoLogin().Result.IsError), login => { shown = true; login.Close(); });
            Assert.False(shown);
            Assert.NotEmpty(App.ApiSession.Cookie);

            // With no stored user, AutoLogin opens FrmLogin. The handler fills in the seed's user,
            // who is stored afterwards.
            App.Cfg.UserName = null;
            Answering(() => Assert.False(new ApiHelper().AutoLogin().Result.IsError), login => FillLogin(login, "demo", "demo123"));
            Assert.NotEmpty(App.ApiSession.Cookie);
            Assert.Equal("demo", App.Cfg.UserName);
        }

        [Fact]
        public void AutoLogin_CancelAndAPasswordUnderAnotherKey()
        {
            App.Cfg.UserName = null;
            RsApi<object> rs = null;
            // Cancel gives an error response whose ErrMsg is "Cancel Login".
            Answering(() => rs = new ApiHelper().AutoLogin().Result, login => Click(login, "btnCancel"));
            Assert.Equal("Cancel Login", rs.ErrMsg);

            App.Cfg.UserName = "demo";
            // A password encrypted under another key is expected to bring up the dialog and to
            // clear the stored password.
            App.Cfg.Password = "demo123".EncryptRSA("another-key");
            bool shown = false;
            Answering(() => rs = new ApiHelper().AutoLogin().Result, login => { shown = true; Click(login, "btnCancel"); });
            Assert.True(shown);
            Assert.Null(App.Cfg.Password);
        }

        [Fact]
        public void FrmLogin_LogsInAndStoresTheEncryptedPassword()
        {
            using (var login = new FrmLogin())
            {
                login.Show();
                Assert.Equal("Please enter your user name and password", Get<UILabel>(login, "LblInfo").Text);
                // Valid credentials hide the form rather than close it; the asserts read it inside
                // the using block.
                Answering(() => FillLogin(login, "demo", "demo123"));
                Assert.True(login.IsLogin);
                Assert.False(login.Visible);
            }
            Assert.Equal("demo", App.Cfg.UserName);
            Assert.Equal("demo123", App.Cfg.Password.DecryptRSA("<RSA_KEY_PLACEHOLDER>"));
            // The encrypted text, not the plain password, is what appears in the settings file.
            Assert.Contains(App.Cfg.Password, File.ReadAllText(AppConfig.FileName));
        }

        [Fact]
        public void FrmLogin_RefusesAnEmptyFieldAndAWrongPassword()
        {
            using (var login = new FrmLogin())
            {
                login.Show();
                var warnings = Answering(() => FillLogin(login, "demo", ""));
                Assert.Equal(new[] { "Password cannot be empty." }, warnings);
                // A wrong password leaves the form open and not logged in. Its single warning
                // contains the service's message.
                warnings = Answering(() => FillLogin(login, "demo", "wrong"));
                Assert.Contains("Invalid username or password", warnings.Single());
                Assert.True(login.Visible);
                Assert.False(login.IsLogin);
            }
        }

        [Fact]
        public void FrmAccount_AddThenEditAnAccount()
        {
            // A name matching a channel preselects that channel and proposes "<channel> #1" as the
            // name.
            var account = new Account { Name = "Telegram" };
            using (var frm = new FrmAccount(account))
            {
                frm.Show();
                Assert.Equal("Add Account", frm.Text);
                Assert.Equal("Name", Get<UILabel>(frm, "LblName").Text);
                var channel = Get<UIComboBox>(frm, "TxtChannel");
                Assert.Equal(new[] { "Facebook", "Telegram", "WhatsApp" }, channel.Items.Cast<object>().Select(i => i.ToString()));
                Assert.Equal("Telegram", channel.Text);
                Assert.Equal("Telegram #1", Get<UITextBox>(frm, "TxtName").Text);
                // A PasswordChar of '\0' means TxtInfo shows plain text.
                Assert.Equal('\0', Get<UITextBox>(frm, "TxtInfo").PasswordChar);
                Get<UITextBox>(frm, "TxtInfo").Text = "main";
                Get<UITextBox>(frm, "TxtBotPassword").Text = "s3cret";
                Click(frm, "btnOK");
                Assert.Equal(DialogResult.OK, frm.DialogResult);
            }
            Assert.Equal("Telegram #1", account.Name);
            Assert.Equal("TG", account.Code);
            Assert.Equal(1, account.Channel);
            Assert.Equal("main", account.Info);
            // BotPassword is not kept as typed, yet the edit form below shows "s3cret" again.
            Assert.NotEqual("s3cret", account.BotPassword);

            // Once the account is created on the server, the same account opens as "Edit Account".
            var created = new Api().CreateAccount(account).Result;
            Assert.False(created.IsError, created.ErrMsg);
            using (var frm = new FrmAccount(account))
            {
                frm.Show();
                Assert.Equal("Edit Account", frm.Text);
                Assert.Equal("s3cret", Get<UITextBox>(frm, "TxtBotPassword").Text);
                Assert.Equal("main", Get<UITextBox>(frm, "TxtInfo").Text);
                Assert.Equal("Telegram", Get<UIComboBox>(frm, "TxtChannel").Text);
                Assert.Equal("Telegram #1", Get<UITextBox>(frm, "TxtName").Text);
                Get<UITextBox>(frm, "TxtInfo").Text = "second";
                Click(frm, "btnOK");
                Assert.Equal(DialogResult.OK, frm.DialogResult);
            }
            Assert.Equal("second", account.Info);
            Assert.Equal("Telegram #1", account.Name);
            Assert.Equal(1, account.Channel);
        }

        [Fact]
        public void FrmAccount_RefusesEmptyNameOrChannel_CreateApiWarns()
        {
            // A name matching no channel leaves the channel empty, so the first OK is refused for
            // the channel.
            var account = new Account { Name = "Nothing" };
            using (var frm = new FrmAccount(account))
            {
                frm.Show();
                Assert.Equal(new[] { "Channel cannot be empty." }, Answering(() => Click(frm, "btnOK")));
                // Index 2 is WhatsApp in the channel list asserted in the test above.
                Get<UIComboBox>(frm, "TxtChannel").SelectedIndex = 2;
                Get<UITextBox>(frm, "TxtName").Text = "";
                Assert.Equal(new[] { "Name cannot be empty." }, Answering(() => Click(frm, "btnOK")));
                Assert.True(frm.Visible);
                // A refused OK writes nothing into the caller's account.
                Assert.Equal("Nothing", account.Name);
                Assert.Null(account.Code);
                // CmdCreateApi is on the second tab.
                Get<UITabControl>(frm, "Tab1").SelectedIndex = 1;
                Assert.Equal(new[] { "Create API for WhatsApp not available." }, Answering(() => Click(frm, "CmdCreateApi")));
            }
        }

        [Fact]
        public void Translation_LoadSaveAndTranslateForm()
        {
            var ct = BaseConfig<CT>.Current;
            Assert.Equal("Add Account", ct.AddAccount);
            var culture = new CultureInfo("id-ID");
            var file = FormGenerator.LanguageFile(culture);
            // The language folder may not exist yet.
            Directory.CreateDirectory(Path.GetDirectoryName(file));
            File.WriteAllText(file, "[CodeLanguage]\nName=Nama\n");
            ct.Start = "Mulai";
            // The asserts expect Save to keep the Name entry written above. Load then restores
            // Start over the change below. Keys missing from the file, such as AddAccount, keep
            // their English text.
            ct.Save(culture);
            ct.Start = "changed";
            Assert.True(ct.Load(file));
            Assert.Equal("Mulai", ct.Start);
            Assert.Equal("Nama", ct.Name);
            Assert.Equal("Add Account", ct.AddAccount);

            using (var frm = new FrmAccount(new Account()))
            {
                frm.TranslateForm();
                Assert.Equal("Nama", Get<UILabel>(frm, "LblName").Text);
                // English is restored so that later tests in the collection see English texts.
                ct.Translate(CultureInfos.English);
                frm.TranslateForm();
                Assert.Equal("Name", Get<UILabel>(frm, "LblName").Text);
                // Translating a form registers it in App.TranslateForms.
                Assert.Contains(frm, App.TranslateForms);
            }
        }
    }
}
