/*
 * Edits one Account in a three-tab dialog covering general settings, API credentials and chatbot
 * settings. The constructor keeps the caller's Account, and the Load handler first fills the
 * channel list and then copies the account's values into the controls. That order matters:
 * selecting a channel in SetDataChannel rewrites the name box, and SetCfg then puts the account's
 * own name back. On OK, the control values are written back into the same Account object, with the
 * bot password passed through EncryptRSA; SetCfg reverses this with DecryptRSA when the form
 * loads.
 */
using Obsalin.Sdk;
using RestSharp;
using Sunny.UI;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Obsalin.Sdk.Extensions;

namespace Obsalin
{
    public class FrmAccount : UIEditForm
    {
        /// <summary>
        /// The caller's object, edited in place; the form never creates or replaces it.
        /// </summary>
        private Account Account;
        private UITabControl Tab1;
        private TabPage TabGeneral;
        private TabPage TabBot;
        private UILabel LblChannel;
        private UITextBox TxtName;
        private UILabel LblName;
        private UILabel LblGeneral;
        private UITextBox TxtInfo;
        private UILabel LblNotes;
        private UICheckBox ChkStatus;
        private UILabel LblStatus;
        private TabPage TabApi;
        private UITextBox TxtApiClient;
        private UITextBox TxtApiExtra;
        private UILabel LblApiExtra;
        private UILabel LblApiClient;
        private UITextBox TxtApiSecret;
        private UILabel LblApiSecret;
        private UITextBox TxtApiId;
        private UILabel LblApiId;
        private UILabel LblApiDesc;
        private UITextBox TxtBotOptions;
        private UILabel LblBotOptions;
        private UITextBox TxtBotPassword;
        private UILabel LblBotPwd;
        private UITextBox TxtBotUsername;
        private UILabel LblBotUsername;
        private UICheckBox ChkBotActive;
        private UILabel LblBotStatus;
        private UITextBox TxtBotChannel;
        private UILabel LblBotChannel;
        private UILabel LblBotEngine;
        private UIComboBox TxtBotEngine;
        private UITextBox TxtBotEndpoint;
        private UILabel LblBotUrl;
        private UITextBox TxtBotName;
        private UILabel LblBotName;
        private UILabel LblBot;
        private UIComboBox TxtChannel;
        private UIButton CmdCreateApi;
        private System.ComponentModel.IContainer components = null;

        public FrmAccount(Account account)
        {
            InitializeComponent();
            this.Account = account;
            // An empty Id marks a new account; TranslateForm, called below, sets the title again
            // from the same test.
            this.Text = string.IsNullOrEmpty(account.Id) ? BaseConfig<CT>.Current.AddAccount : BaseConfig<CT>.Current.Edit;
            // Gives the tab pages the form's back color instead of the fixed color set in
            // InitializeComponent.
            TabGeneral.BackColor = BackColor;
            TabApi.BackColor = BackColor;
            TabBot.BackColor = BackColor;

            App.TranslateForms.Add(this);
            TranslateForm();
        }

        private void FrmAccount_Load(object sender, EventArgs e)
        {
            // Must run before SetCfg, because setting SelectedIndex here raises
            // TxtChannel_SelectedIndexChanged, which overwrites TxtName.
            SetDataChannel();
            SetCfg();
        }

        private void CmdCreateApi_Click(object sender, EventArgs e)
        {
            // Matches on the channel's display text; any other channel, including an empty
            // selection, gets the warning.
            switch (TxtChannel.Text)
            {
                case "Telegram":
                    System.Diagnostics.Process.Start("https://my.telegram.org/apps");
                    break;
                default:
                    ShowWarningDialog("Create API for " + TxtChannel.Text + " not available.", false);
                    break;
            }
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // The base form's OK handler runs first and sets DialogResult.OK only when CheckData
            // passes, so a refused OK leaves the caller's Account untouched.
            if (DialogResult != DialogResult.OK) return;
            try
            {
                this.Account.Name = TxtName.Text;
                var Nama = TxtChannel.Text;
                // The lookup is by display name (Nm). CheckData has refused an empty channel, and
                // the list holds only App.Channels' names, so a channel is found.
                var rowChannel = App.Channels.FirstOrDefault(x => x.Nm == Nama);
                // Kd, Id and Sym are copied from the matched channel row, not from the combo box
                // item.
                this.Account.Code = rowChannel.Kd;
                this.Account.Channel = rowChannel.Id;
                this.Account.Symbol = rowChannel.Sym;
                // Every assignment before a throwing line has already been applied, so an
                // exception can leave the Account partly updated; the catch only logs it.
                this.Account.Info = TxtInfo.Text;
                this.Account.Status = ChkStatus.Checked;

                this.Account.ApiId = TxtApiId.Text;
                this.Account.ApiClient = TxtApiClient.Text;
                this.Account.ApiSecret = TxtApiSecret.Text;
                this.Account.ApiExtra = TxtApiExtra.Text;

                this.Account.BotName = TxtBotName.Text;
                this.Account.BotEngine = TxtBotEngine.Text;
                this.Account.BotEndpoint = TxtBotEndpoint.Text;
                this.Account.BotChannel = TxtBotChannel.Text;
                this.Account.BotUsername = TxtBotUsername.Text;
                // The password is stored encrypted; SetCfg decrypts it with the same key argument
                // when the form loads.
                this.Account.BotPassword = TxtBotPassword.Text.EncryptRSA("YOUR_DECRYPTION_KEY");
                this.Account.BotOptions = TxtBotOptions.Text;
                this.Account.BotActive = ChkBotActive.Checked;

            }
            catch (Exception ex)
            {
                App.Debug("Save setting : " + ex.Message, "Info");
            }
        }

        /// <summary>
        /// Copies the Account into the controls; the stored password text is decrypted after the
        /// raw value is placed in the box.
        /// </summary>
        public void SetCfg()
        {
            // A new account (empty Id) gets a suffix, e.g. "Telegram" becomes "Telegram #1"; an
            // existing account shows its own name.
            TxtName.Text = string.IsNullOrEmpty(this.Account.Id) ? this.Account.Name + " #1" : this.Account.Name;
            TxtInfo.Text = this.Account.Info;
            ChkStatus.Checked = this.Account.Status;

            TxtApiId.Text = this.Account.ApiId;
            TxtApiClient.Text = this.Account.ApiClient;
            TxtApiSecret.Text = this.Account.ApiSecret;
            TxtApiExtra.Text = this.Account.ApiExtra;

            TxtBotName.Text = this.Account.BotName;
            TxtBotEngine.Text = this.Account.BotEngine;
            TxtBotEndpoint.Text = this.Account.BotEndpoint;
            TxtBotChannel.Text = this.Account.BotChannel;
            TxtBotUsername.Text = this.Account.BotUsername;
            TxtBotPassword.Text = this.Account.BotPassword;
            TxtBotOptions.Text = this.Account.BotOptions;
            ChkBotActive.Checked = this.Account.BotActive;
            // An empty password is left as it is, so an account with no password never reaches
            // DecryptRSA.
            if (!string.IsNullOrEmpty(TxtBotPassword.Text)) TxtBotPassword.Text = TxtBotPassword.Text.DecryptRSA("YOUR_DECRYPTION_KEY");

            // Puts the input focus in the name box when the form opens.
            TxtName.Select();
        }

        public void SetDataChannel()
        {
            // Only channels whose Kt equals the account's Category are offered, sorted by Nm with
            // the default string ordering.
            var rows = App.Channels.Where(x => x.Kt == this.Account.Category);
            foreach (Channel row in rows.OrderBy(x => x.Nm))
            {
                TxtChannel.Items.Add(new ComboboxItem(row.Kd, row.Nm));
            }
                
            // An account that has a channel selects that channel; a new one, whose Name is a
            // channel's name, selects by its name. FindString is a case-insensitive prefix match
            // and returns -1 when nothing matches, which leaves no item selected.
            var Nama = App.Channels.FirstOrDefault(x => x.Id == this.Account.Channel)?.Nm ?? this.Account.Name;
            TxtChannel.SelectedIndex = TxtChannel.FindString(Nama);
            TxtChannel.Text = Nama;
        }

        /// <summary>
        /// The &amp;&amp; short-circuits, so the Channel check runs only after Name has passed;
        /// both must be non-empty before OK succeeds.
        /// </summary>
        protected override bool CheckData()
        {
            return CheckEmpty(TxtName, "Name") && CheckEmpty(TxtChannel, "Channel");
        }

        /// <summary>
        /// Takes every caption from BaseConfig&lt;CT&gt;.Current, except the API tab's title, which
        /// stays "API" in every language. The three section headings get a trailing colon.
        /// </summary>
        public void TranslateForm()
        {
            var c = BaseConfig<CT>.Current;
            this.Text = string.IsNullOrEmpty(this.Account.Id) ? c.Add + " " + c.Account : c.Edit + " " + c.Account;
            TabGeneral.Text = c.General;
            TabApi.Text = "API";
            TabBot.Text = c.Bot;

            LblGeneral.Text = c.General + ":";
            LblName.Text = c.Name;
            LblChannel.Text = c.Channel;
            LblNotes.Text = c.Notes;
            LblStatus.Text = c.Status;
            ChkStatus.Text = c.Active;

            LblApiDesc.Text = c.ApiDesc + ":";
            LblApiId.Text = c.Id;
            LblApiClient.Text = c.Client;
            LblApiSecret.Text = c.Secret;
            LblApiExtra.Text = c.Extra;

            LblBot.Text = c.AiChatbot + ":";
            LblBotName.Text = c.Name;
            LblBotEngine.Text = c.Engine;
            LblBotUrl.Text = c.UrlEndpoint;
            LblBotChannel.Text = c.Channel;
            LblBotUsername.Text = c.Username;
            LblBotPwd.Text = c.Password;
            LblBotOptions.Text = c.Options;
            LblBotStatus.Text = c.Status;


        }

        /// <summary>
        /// Any selection change, including the one made by SetDataChannel, replaces the name with
        /// "&lt;channel&gt; #1", for example "Telegram #1". A name the user typed is lost when the
        /// channel changes.
        /// </summary>
        private void TxtChannel_SelectedIndexChanged(object sender, EventArgs e)
        {
            TxtName.Text = TxtChannel.Text + " #1";
        }

        protected override void Dispose(bool disposing)
        {
            // The container is disposed only when the call comes from Dispose() and the container
            // is not null.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the three tabs and their controls, and wires btnOK.Click,
        /// TxtChannel.SelectedIndexChanged, CmdCreateApi.Click and Load to this form's handlers.
        /// pnlBtm, btnOK and btnCancel are not created here; they are styled and then used as
        /// controls that already exist.
        /// </summary>
        private void InitializeComponent()
        {
            Tab1 = new UITabControl();
            TabGeneral = new TabPage();
            TxtChannel = new UIComboBox();
            ChkStatus = new UICheckBox();
            LblStatus = new UILabel();
            TxtInfo = new UITextBox();
            LblNotes = new UILabel();
            LblChannel = new UILabel();
            TxtName = new UITextBox();
            LblName = new UILabel();
            LblGeneral = new UILabel();
            TabApi = new TabPage();
            CmdCreateApi = new UIButton();
            TxtApiClient = new UITextBox();
            TxtApiExtra = new UITextBox();
            LblApiExtra = new UILabel();
            LblApiClient = new UILabel();
            TxtApiSecret = new UITextBox();
            LblApiSecret = new UILabel();
            TxtApiId = new UITextBox();
            LblApiId = new UILabel();
            LblApiDesc = new UILabel();
            TabBot = new TabPage();
            TxtBotOptions = new UITextBox();
            LblBotOptions = new UILabel();
            TxtBotPassword = new UITextBox();
            LblBotPwd = new UILabel();
            TxtBotUsername = new UITextBox();
            LblBotUsername = new UILabel();
            ChkBotActive = new UICheckBox();
            LblBotStatus = new UILabel();
            TxtBotChannel = new UITextBox();
            LblBotChannel = new UILabel();
            LblBotEngine = new UILabel();
            TxtBotEngine = new UIComboBox();
            TxtBotEndpoint = new UITextBox();
            LblBotUrl = new UILabel();
            TxtBotName = new UITextBox();
            LblBotName = new UILabel();
            LblBot = new UILabel();
            pnlBtm.SuspendLayout();
            Tab1.SuspendLayout();
            TabGeneral.SuspendLayout();
            TabApi.SuspendLayout();
            TabBot.SuspendLayout();
            SuspendLayout();
            // 
            // pnlBtm
            // 
            pnlBtm.FillColor = Color.FromArgb(238, 251, 250);
            pnlBtm.FillColor2 = Color.FromArgb(238, 251, 250);
            pnlBtm.Font = new Font("Segoe UI", 12F);
            pnlBtm.Location = new Point(1, 453);
            pnlBtm.RectColor = Color.FromArgb(0, 190, 172);
            pnlBtm.Size = new Size(726, 55);
            pnlBtm.Style = UIStyle.Colorful;
            pnlBtm.TabIndex = 7;
            // 
            // btnCancel
            // 
            btnCancel.FillColor = Color.FromArgb(0, 190, 172);
            btnCancel.FillColor2 = Color.FromArgb(0, 190, 172);
            btnCancel.FillHoverColor = Color.FromArgb(51, 203, 189);
            btnCancel.FillPressColor = Color.FromArgb(0, 152, 138);
            btnCancel.FillSelectedColor = Color.FromArgb(0, 152, 138);
            btnCancel.Font = new Font("Segoe UI", 12F);
            btnCancel.Location = new Point(598, 12);
            btnCancel.RectColor = Color.FromArgb(0, 190, 172);
            btnCancel.RectHoverColor = Color.FromArgb(51, 203, 189);
            btnCancel.RectPressColor = Color.FromArgb(0, 152, 138);
            btnCancel.RectSelectedColor = Color.FromArgb(0, 152, 138);
            btnCancel.Style = UIStyle.Colorful;
            // 
            // btnOK
            // 
            btnOK.FillColor = Color.FromArgb(0, 190, 172);
            btnOK.FillColor2 = Color.FromArgb(0, 190, 172);
            btnOK.FillHoverColor = Color.FromArgb(51, 203, 189);
            btnOK.FillPressColor = Color.FromArgb(0, 152, 138);
            btnOK.FillSelectedColor = Color.FromArgb(0, 152, 138);
            btnOK.Font = new Font("Segoe UI", 12F);
            btnOK.Location = new Point(483, 12);
            btnOK.RectColor = Color.FromArgb(0, 190, 172);
            btnOK.RectHoverColor = Color.FromArgb(51, 203, 189);
            btnOK.RectPressColor = Color.FromArgb(0, 152, 138);
            btnOK.RectSelectedColor = Color.FromArgb(0, 152, 138);
            btnOK.Style = UIStyle.Colorful;
            btnOK.Click += new EventHandler(btnOK_Click);
            // 
            // Tab1
            // 
            Tab1.Controls.Add(TabGeneral);
            Tab1.Controls.Add(TabApi);
            Tab1.Controls.Add(TabBot);
            Tab1.DrawMode = TabDrawMode.OwnerDrawFixed;
            Tab1.FillColor = Color.FromArgb(238, 251, 250);
            Tab1.Font = new Font("Segoe UI", 10.5F);
            Tab1.Frame = null;
            Tab1.ItemSize = new Size(150, 40);
            Tab1.Location = new Point(14, 50);
            Tab1.MainPage = "";
            Tab1.Name = "Tab1";
            Tab1.SelectedIndex = 0;
            Tab1.Size = new Size(699, 390);
            Tab1.SizeMode = TabSizeMode.Fixed;
            Tab1.Style = UIStyle.Colorful;
            Tab1.TabIndex = 16;
            Tab1.TabSelectedForeColor = Color.FromArgb(0, 190, 172);
            Tab1.TabSelectedHighColor = Color.FromArgb(0, 190, 172);
            Tab1.ZoomScaleRect = new Rectangle(0, 0, 0, 0);
            // 
            // TabGeneral
            // 
            TabGeneral.BackColor = Color.FromArgb(238, 251, 250);
            TabGeneral.Controls.Add(TxtChannel);
            TabGeneral.Controls.Add(ChkStatus);
            TabGeneral.Controls.Add(LblStatus);
            TabGeneral.Controls.Add(TxtInfo);
            TabGeneral.Controls.Add(LblNotes);
            TabGeneral.Controls.Add(LblChannel);
            TabGeneral.Controls.Add(TxtName);
            TabGeneral.Controls.Add(LblName);
            TabGeneral.Controls.Add(LblGeneral);
            TabGeneral.Font = new Font("Segoe UI", 10.5F);
            TabGeneral.Location = new Point(0, 40);
            TabGeneral.Name = "TabGeneral";
            TabGeneral.Size = new Size(699, 350);
            TabGeneral.TabIndex = 0;
            TabGeneral.Text = "General";
            // 
            // TxtChannel
            // 
            TxtChannel.DataSource = null;
            TxtChannel.DropDownStyle = UIDropDownStyle.DropDownList;
            TxtChannel.FillColor = Color.White;
            TxtChannel.FillColor2 = Color.FromArgb(238, 251, 250);
            TxtChannel.Font = new Font("Microsoft YaHei", 12F);
            TxtChannel.ItemHoverColor = Color.FromArgb(204, 242, 238);
            TxtChannel.ItemSelectBackColor = Color.FromArgb(0, 190, 172);
            TxtChannel.ItemSelectForeColor = Color.FromArgb(238, 251, 250);
            TxtChannel.Location = new Point(185, 57);
            TxtChannel.Margin = new Padding(4, 5, 4, 5);
            TxtChannel.MinimumSize = new Size(63, 0);
            TxtChannel.Name = "TxtChannel";
            TxtChannel.Padding = new Padding(0, 0, 30, 2);
            TxtChannel.RectColor = Color.FromArgb(0, 190, 172);
            TxtChannel.Size = new Size(227, 29);
            TxtChannel.Style = UIStyle.Colorful;
            TxtChannel.TabIndex = 1;
            TxtChannel.TextAlignment = ContentAlignment.MiddleLeft;
            TxtChannel.Watermark = "";
            TxtChannel.ZoomScaleRect = new Rectangle(0, 0, 0, 0);
            TxtChannel.SelectedIndexChanged += new EventHandler(TxtChannel_SelectedIndexChanged);
            // 
            // ChkStatus
            // 
            ChkStatus.CheckBoxColor = Color.FromArgb(0, 190, 172);
            ChkStatus.Checked = true;
            ChkStatus.Cursor = Cursors.Hand;
            ChkStatus.Font = new Font("Segoe UI", 12F);
            ChkStatus.Location = new Point(185, 163);
            ChkStatus.MinimumSize = new Size(1, 1);
            ChkStatus.Name = "ChkStatus";
            ChkStatus.Padding = new Padding(22, 0, 0, 0);
            ChkStatus.Size = new Size(150, 29);
            ChkStatus.Style = UIStyle.Colorful;
            ChkStatus.TabIndex = 4;
            ChkStatus.Text = "Active";
            ChkStatus.ZoomScaleRect = new Rectangle(0, 0, 0, 0);
            // 
            // LblStatus
            // 
            LblStatus.Font = new Font("Segoe UI", 12F);
            LblStatus.Location = new Point(25, 163);
            LblStatus.Name = "LblStatus";
            LblStatus.Size = new Size(153, 23);
            LblStatus.Style = UIStyle.Colorful;
            LblStatus.TabIndex = 54;
            LblStatus.Text = "Status";
            LblStatus.TextAlign = ContentAlignment.MiddleLeft;
            LblStatus.ZoomScaleRect = new Rectangle(0, 0, 0, 0);
            // 
            // TxtInfo
            // 
            TxtInfo.ButtonFillColor = Color.FromArgb(0, 190, 172);
            TxtInfo.ButtonFillHoverColor = Color.FromArgb(51, 203, 189);
            TxtInfo.ButtonFillPressColor = Color.FromArgb(0, 152, 138);
            TxtInfo.ButtonRectColor = Color.FromArgb(0, 190, 172);
            TxtInfo.ButtonRectHoverColor = Color.FromArgb(51, 203, 189);
            TxtInfo.ButtonRectPressColor = Color.FromArgb(0, 152, 138);
            TxtInfo.Cursor = Cursors.IBeam;
            TxtInfo.FillColor2 = Color.FromArgb(238, 251, 250);
            TxtInfo.Font = new Font("Segoe UI", 12F);
            TxtInfo.Location = new Point(185, 127);
            TxtInfo.Margin = new Padding(4, 5, 4, 5);
            TxtInfo.Maximum = 100D;
            TxtInfo.MinimumSize = new Size(1, 16);
            TxtInfo.Name = "TxtInfo";
            TxtInfo.PasswordChar = '\0';
            TxtInfo.RectColor = Color.FromArgb(0, 190, 172);
            TxtInfo.ScrollBarColor = Color.FromArgb(0, 190, 172);
            TxtInfo.ShowText = false;
            TxtInfo.Size = new Size(346, 29);
            TxtInfo.Style = UIStyle.Colorful;
            TxtInfo.TabIndex = 3;
            TxtInfo.TextAlignment = ContentAlignment.MiddleLeft;
            TxtInfo.Watermark = "";
            TxtInfo.ZoomScaleRect = new Rectangle(0, 0, 0, 0);
            // 
            // LblNotes
            // 
            LblNotes.Font = new Font("Segoe UI", 12F);
            LblNotes.Location = new Point(25, 127);
            LblNotes.Name = "LblNotes";
            LblNotes.Size = new Size(153, 23);
            LblNotes.Style = UIStyle.Colorful;
            LblNotes.TabIndex = 53;
            LblNotes.Text = "Notes";
            LblNotes.TextAlign = ContentAlignment.MiddleLeft;
            LblNotes.ZoomScaleRect = new Rectangle(0, 0, 0, 0);
            // 
            // LblChannel
            // 
            LblChannel.Font = new Font("Segoe UI", 12F);
            LblChannel.Location = new Point(25, 57);
            LblChannel.Name = "LblChannel";
            LblChannel.Size = new Size(153, 23);
            LblChannel.Style = UIStyle.Colorful;
            LblChannel.TabIndex = 49;
            LblChannel.Text = "Channel";
            LblChannel.TextAlign = ContentAlignment.MiddleLeft;
            LblChannel.ZoomScaleRect = new Rectangle(0, 0, 0, 0);
            // 
            // TxtName
            // 
            TxtName.ButtonFillColor = Color.FromArgb(0, 190, 172);
            TxtName.ButtonFillHoverColor = Color.FromArgb(51, 203, 189);
            TxtName.ButtonFillPressColor = Color.FromArgb(0, 152, 138);
            TxtName.ButtonRectColor = Color.FromArgb(0, 190, 172);
            TxtName.ButtonRectHoverColor = Color.FromArgb(51, 203, 189);
            TxtName.ButtonRectPressColor = Color.FromArgb(0, 152, 138);
            TxtName.Cursor = Cursors.IBeam;
            TxtName.FillColor2 = Color.FromArgb(238, 251, 250);
            TxtName.Font = new Font("Segoe UI", 12F);
            TxtName.Location = new Point(185, 92);
            TxtName.Margin = new Padding(4, 5, 4, 5);
            TxtName.MinimumSize = new Size(1, 16);
            TxtName.Name = "TxtName";
            TxtName.RectColor = Color.FromArgb(0, 190, 172);
            TxtName.ScrollBarColor = Color.FromArgb(0, 190, 172);
            TxtName.ShowText = false;
            TxtName.Size = new Size(346, 29);
            TxtName.Style = UIStyle.Colorful;
            TxtName.TabIndex = 2;
            TxtName.TextAlignment = ContentAlignment.MiddleLeft;
            TxtName.Watermark = "";
            TxtName.ZoomScaleRect = new Rectangle(0, 0, 0, 0);
            // 
            // LblName
            // 
            LblName.Font = new Font("Segoe UI", 12F);
            LblName.Location = new Point(25, 92);
            LblName.Name = "LblName";
            LblName.Size = new Size(153, 23);
            LblName.Style = UIStyle.Colorful;
            LblName.TabIndex = 47;
            LblName.Text = "Name";
            LblName.TextAlign = ContentAlignment.MiddleLeft;
            LblName.ZoomScaleRect = new Rectangle(0, 0, 0, 0);
            // 
            // LblGeneral
            // 
            LblGeneral.Font = new Font("Segoe UI", 12F, FontStyle.Bold, GraphicsUnit.Point, 0);
            LblGeneral.Location = new Point(25, 25);
            LblGeneral.Name = "LblGeneral";
            LblGeneral.Size = new Size(230, 23);
            LblGeneral.Style = UIStyle.Colorful;
            LblGeneral.TabIndex = 45;
            LblGeneral.Text = "General:";
            LblGeneral.TextAlign = ContentAlignment.MiddleLeft;
            LblGeneral.ZoomScaleRect = new Rectangle(0, 0, 0, 0);
            // 
            // TabApi
            // 
            TabApi.BackColor = Color.FromArgb(238, 251, 250);
            TabApi.Controls.Add(CmdCreateApi);
            TabApi.Controls.Add(TxtApiClient);
            TabApi.Controls.Add(TxtApiExtra);
            TabApi.Controls.Add(LblApiExtra);
            TabApi.Controls.Add(LblApiClient);
            TabApi.Controls.Add(TxtApiSecret);
            TabApi.Controls.Add(LblApiSecret);
            TabApi.Controls.Add(TxtApiId);
            TabApi.Controls.Add(LblApiId);
            TabApi.Controls.Add(LblApiDesc);
            TabApi.Location = new Point(0, 40);
            TabApi.Name = "TabApi";
            TabApi.Size = new Size(200, 60);
            TabApi.TabIndex = 2;
            TabApi.Text = "API";
            // 
            // CmdCreateApi
            // 
            CmdCreateApi.Cursor = Cursors.Hand;
            CmdCreateApi.FillColor = Color.FromArgb(0, 190, 172);
            CmdCreateApi.FillColor2 = Color.FromArgb(0, 190, 172);
            CmdCreateApi.FillHoverColor = Color.FromArgb(51, 203, 189);
            CmdCreateApi.FillPressColor = Color.FromArgb(0, 152, 138);
            CmdCreateApi.FillSelectedColor = Color.FromArgb(0, 152, 138);
            CmdCreateApi.Font = new Font("Segoe UI", 12F);
            CmdCreateApi.Location = new Point(185, 199);
            CmdCreateApi.MinimumSize = new Size(1, 1);
            CmdCreateApi.Name = "CmdCreateApi";
            CmdCreateApi.RectColor = Color.FromArgb(0, 190, 172);
            CmdCreateApi.RectHoverColor = Color.FromArgb(51, 203, 189);
            CmdCreateApi.RectPressColor = Color.FromArgb(0, 152, 138);
            CmdCreateApi.RectSelectedColor = Color.FromArgb(0, 152, 138);
            CmdCreateApi.Size = new Size(121, 35);
            CmdCreateApi.Style = UIStyle.Colorful;
            CmdCreateApi.TabIndex = 63;
            CmdCreateApi.Text = "Create Api";
            CmdCreateApi.ZoomScaleRect = new Rectangle(0, 0, 0, 0);
            CmdCreateApi.Click += new EventHandler(CmdCreateApi_Click);
            // 
            // TxtApiClient
            // 
            TxtApiClient.ButtonFillColor = Color.FromArgb(0, 190, 172);
            TxtApiClient.ButtonFillHoverColor = Color.FromArgb(51, 203, 189);
            TxtApiClient.ButtonFillPressColor = Color.FromArgb(0, 152, 138);
            TxtApiClient.ButtonRectColor = Color.FromArgb(0, 190, 172);
            TxtApiClient.ButtonRectHoverColor = Color.FromArgb(51, 203, 189);
            TxtApiClient.ButtonRectPressColor = Color.FromArgb(0, 152, 138);
            TxtApiClient.Cursor = Cursors.IBeam;
            TxtApiClient.FillColor2 = Color.FromArgb(238, 251, 250);
            TxtApiClient.Font = new Font("Segoe UI", 12F);
            TxtApiClient.Location = new Point(185, 92);
            TxtApiClient.Margin = new Padding(4, 5, 4, 5);
            TxtApiClient.MinimumSize = new Size(1, 16);
            TxtApiClient.Name = "TxtApiClient";
            TxtApiClient.RectColor = Color.FromArgb(0, 190, 172);
            TxtApiClient.ScrollBarColor = Color.FromArgb(0, 190, 172);
            TxtApiClient.ShowText = false;
            TxtApiClient.Size = new Size(346, 29);
            TxtApiClient.Style = UIStyle.Colorful;
            TxtApiClient.TabIndex = 7;
            TxtApiClient.TextAlignment = ContentAlignment.MiddleLeft;
            TxtApiClient.Watermark = "";
            TxtApiClient.ZoomScaleRect = new Rectangle(0, 0, 0, 0);
            // 
            // TxtApiExtra
            // 
            TxtApiExtra.ButtonFillColor = Color.FromArgb(0, 190, 172);
            TxtApiExtra.ButtonFillHoverColor = Color.FromArgb(51, 203, 189);
            TxtApiExtra.ButtonFillPressColor = Color.FromArgb(0, 152, 138);
            TxtApiExtra.ButtonRectColor = Color.FromArgb(0, 190, 172);
            TxtApiExtra.ButtonRectHoverColor = Color.FromArgb(51, 203, 189);
            TxtApiExtra.ButtonRectPressColor = Color.FromArgb(0, 152, 138);
            TxtApiExtra.Cursor = Cursors.IBeam;
            TxtApiExtra.FillColor2 = Color.FromArgb(238, 251, 250);
            TxtApiExtra.Font = new Font("Segoe UI", 12F);
            TxtApiExtra.Location = new Point(185, 162);
            TxtApiExtra.Margin = new Padding(4, 5, 4, 5);
            TxtApiExtra.Maximum = 100D;
            TxtApiExtra.MinimumSize = new Size(1, 16);
            TxtApiExtra.Name = "TxtApiExtra";
            TxtApiExtra.RectColor = Color.FromArgb(0, 190, 172);
            TxtApiExtra.ScrollBarColor = Color.FromArgb(0, 190, 172);
            TxtApiExtra.ShowText = false;
            TxtApiExtra.Size = new Size(346, 29);
            TxtApiExtra.Style = UIStyle.Colorful;
            TxtApiExtra.TabIndex = 9;
            TxtApiExtra.TextAlignment = ContentAlignment.MiddleLeft;
            TxtApiExtra.Watermark = "";
            TxtApiExtra.ZoomScaleRect = new Rectangle(0, 0, 0, 0);
            // 
            // LblApiExtra
            // 
            LblApiExtra.Font = new Font("Segoe UI", 12F);
            LblApiExtra.Location = new Point(25, 162);
            LblApiExtra.Name = "LblApiExtra";
            LblApiExtra.Size = new Size(153, 23);
            LblApiExtra.Style = UIStyle.Colorful;
            LblApiExtra.TabIndex = 62;
            LblApiExtra.Text = "Extra";
            LblApiExtra.TextAlign = ContentAlignment.MiddleLeft;
            LblApiExtra.ZoomScaleRect = new Rectangle(0, 0, 0, 0);
            // 
            // LblApiClient
            // 
            LblApiClient.Font = new Font("Segoe UI", 12F);
            LblApiClient.Location = new Point(25, 92);
            LblApiClient.Name = "LblApiClient";
            LblApiClient.Size = new Size(153, 23);
            LblApiClient.Style = UIStyle.Colorful;
            LblApiClient.TabIndex = 60;
            LblApiClient.Text = "Client";
            LblApiClient.TextAlign = ContentAlignment.MiddleLeft;
            LblApiClient.ZoomScaleRect = new Rectangle(0, 0, 0, 0);
            // 
            // TxtApiSecret
            // 
            TxtApiSecret.ButtonFillColor = Color.FromArgb(0, 190, 172);
            TxtApiSecret.ButtonFillHoverColor = Color.FromArgb(51, 203, 189);
            TxtApiSecret.ButtonFillPressColor = Color.FromArgb(0, 152, 138);
            TxtApiSecret.ButtonRectColor = Color.FromArgb(0, 190, 172);
            TxtApiSecret.ButtonRectHoverColor = Color.FromArgb(51, 203, 189);
            TxtApiSecret.ButtonRectPressColor = Color.FromArgb(0, 152, 138);
            TxtApiSecret.Cursor = Cursors.IBeam;
            TxtApiSecret.FillColor2 = Color.FromArgb(238, 251, 250);
            TxtApiSecret.Font = new Font("Segoe UI", 12F);
            TxtApiSecret.Location = new Point(185, 127);
            TxtApiSecret.Margin = new Padding(4, 5, 4, 5);
            TxtApiSecret.Maximum = 100D;
            TxtApiSecret.MinimumSize = new Size(1, 16);
            TxtApiSecret.Name = "TxtApiSecret";
            TxtApiSecret.RectColor = Color.FromArgb(0, 190, 172);
            TxtApiSecret.ScrollBarColor = Color.FromArgb(0, 190, 172);
            TxtApiSecret.ShowText = false;
            TxtApiSecret.Size = new Size(346, 29);
            TxtApiSecret.Style = UIStyle.Colorful;
            TxtApiSecret.TabIndex = 8;
            TxtApiSecret.TextAlignment = ContentAlignment.MiddleLeft;
            TxtApiSecret.Watermark = "";
            TxtApiSecret.ZoomScaleRect = new Rectangle(0, 0, 0, 0);
            // 
            // LblApiSecret
            // 
            LblApiSecret.Font = new Font("Segoe UI", 12F);
            LblApiSecret.Location = new Point(25, 127);
            LblApiSecret.Name = "LblApiSecret";
            LblApiSecret.Size = new Size(153, 23);
            LblApiSecret.Style = UIStyle.Colorful;
            LblApiSecret.TabIndex = 58;
            LblApiSecret.Text = "Secret";
            LblApiSecret.TextAlign = ContentAlignment.MiddleLeft;
            LblApiSecret.ZoomScaleRect = new Rectangle(0, 0, 0, 0);
            // 
            // TxtApiId
            // 
            TxtApiId.ButtonFillColor = Color.FromArgb(0, 190, 172);
            TxtApiId.ButtonFillHoverColor = Color.FromArgb(51, 203, 189);
            TxtApiId.ButtonFillPressColor = Color.FromArgb(0, 152, 138);
            TxtApiId.ButtonRectColor = Color.FromArgb(0, 190, 172);
            TxtApiId.ButtonRectHoverColor = Color.FromArgb(51, 203, 189);
            TxtApiId.ButtonRectPressColor = Color.FromArgb(0, 152, 138);
            TxtApiId.Cursor = Cursors.IBeam;
            TxtApiId.FillColor2 = Color.FromArgb(238, 251, 250);
            TxtApiId.Font = new Font("Segoe UI", 12F);
            TxtApiId.Location = new Point(185, 57);
            TxtApiId.Margin = new Padding(4, 5, 4, 5);
            TxtApiId.MinimumSize = new Size(1, 16);
            TxtApiId.Name = "TxtApiId";
            TxtApiId.RectColor = Color.FromArgb(0, 190, 172);
            TxtApiId.ScrollBarColor = Color.FromArgb(0, 190, 172);
            TxtApiId.ShowText = false;
            TxtApiId.Size = new Size(346, 29);
            TxtApiId.Style = UIStyle.Colorful;
            TxtApiId.TabIndex = 6;
            TxtApiId.TextAlignment = ContentAlignment.MiddleLeft;
            TxtApiId.Watermark = "";
            TxtApiId.ZoomScaleRect = new Rectangle(0, 0, 0, 0);
            // 
            // LblApiId
            // 
            LblApiId.Font = new Font("Segoe UI", 12F);
            LblApiId.Location = new Point(25, 57);
            LblApiId.Name = "LblApiId";
            LblApiId.Size = new Size(153, 23);
            LblApiId.Style = UIStyle.Colorful;
            LblApiId.TabIndex = 57;
            LblApiId.Text = "Id";
            LblApiId.TextAlign = ContentAlignment.MiddleLeft;
            LblApiId.ZoomScaleRect = new Rectangle(0, 0, 0, 0);
            // 
            // LblApiDesc
            // 
            LblApiDesc.Font = new Font("Segoe UI", 12F, FontStyle.Bold, GraphicsUnit.Point, 0);
            LblApiDesc.Location = new Point(25, 25);
            LblApiDesc.Name = "LblApiDesc";
            LblApiDesc.Size = new Size(401, 23);
            LblApiDesc.Style = UIStyle.Colorful;
            LblApiDesc.TabIndex = 56;
            LblApiDesc.Text = "API (Application Programming Interface):";
            LblApiDesc.TextAlign = ContentAlignment.MiddleLeft;
            LblApiDesc.ZoomScaleRect = new Rectangle(0, 0, 0, 0);
            // 
            // TabBot
            // 
            TabBot.BackColor = Color.FromArgb(238, 251, 250);
            TabBot.Controls.Add(TxtBotOptions);
            TabBot.Controls.Add(LblBotOptions);
            TabBot.Controls.Add(TxtBotPassword);
            TabBot.Controls.Add(LblBotPwd);
            TabBot.Controls.Add(TxtBotUsername);
            TabBot.Controls.Add(LblBotUsername);
            TabBot.Controls.Add(ChkBotActive);
            TabBot.Controls.Add(LblBotStatus);
            TabBot.Controls.Add(TxtBotChannel);
            TabBot.Controls.Add(LblBotChannel);
            TabBot.Controls.Add(LblBotEngine);
            TabBot.Controls.Add(TxtBotEngine);
            TabBot.Controls.Add(TxtBotEndpoint);
            TabBot.Controls.Add(LblBotUrl);
            TabBot.Controls.Add(TxtBotName);
            TabBot.Controls.Add(LblBotName);
            TabBot.Controls.Add(LblBot);
            TabBot.Location = new Point(0, 40);
            TabBot.Name = "TabBot";
            TabBot.Size = new Size(200, 60);
            TabBot.TabIndex = 1;
            TabBot.Text = "AI Chatbot";
            // 
            // TxtBotOptions
            // 
            TxtBotOptions.ButtonFillColor = Color.FromArgb(0, 190, 172);
            TxtBotOptions.ButtonFillHoverColor = Color.FromArgb(51, 203, 189);
            TxtBotOptions.ButtonFillPressColor = Color.FromArgb(0, 152, 138);
            TxtBotOptions.ButtonRectColor = Color.FromArgb(0, 190, 172);
            TxtBotOptions.ButtonRectHoverColor = Color.FromArgb(51, 203, 189);
            TxtBotOptions.ButtonRectPressColor = Color.FromArgb(0, 152, 138);
            TxtBotOptions.Cursor = Cursors.IBeam;
            TxtBotOptions.FillColor2 = Color.FromArgb(238, 251, 250);
            TxtBotOptions.Font = new Font("Segoe UI", 12F);
            TxtBotOptions.Location = new Point(185, 267);
            TxtBotOptions.Margin = new Padding(4, 5, 4, 5);
            TxtBotOptions.Maximum = 100D;
            TxtBotOptions.MinimumSize = new Size(1, 16);
            TxtBotOptions.Name = "TxtBotOptions";
            TxtBotOptions.RectColor = Color.FromArgb(0, 190, 172);
            TxtBotOptions.ScrollBarColor = Color.FromArgb(0, 190, 172);
            TxtBotOptions.ShowText = false;
            TxtBotOptions.Size = new Size(346, 29);
            TxtBotOptions.Style = UIStyle.Colorful;
            TxtBotOptions.TabIndex = 16;
            TxtBotOptions.TextAlignment = ContentAlignment.MiddleLeft;
            TxtBotOptions.Watermark = "";
            TxtBotOptions.ZoomScaleRect = new Rectangle(0, 0, 0, 0);
            // 
            // LblBotOptions
            // 
            LblBotOptions.Font = new Font("Segoe UI", 12F);
            LblBotOptions.Location = new Point(25, 267);
            LblBotOptions.Name = "LblBotOptions";
            LblBotOptions.Size = new Size(153, 23);
            LblBotOptions.Style = UIStyle.Colorful;
            LblBotOptions.TabIndex = 72;
            LblBotOptions.Text = "Options";
            LblBotOptions.TextAlign = ContentAlignment.MiddleLeft;
            LblBotOptions.ZoomScaleRect = new Rectangle(0, 0, 0, 0);
            // 
            // TxtBotPassword
            // 
            TxtBotPassword.ButtonFillColor = Color.FromArgb(0, 190, 172);
            TxtBotPassword.ButtonFillHoverColor = Color.FromArgb(51, 203, 189);
            TxtBotPassword.ButtonFillPressColor = Color.FromArgb(0, 152, 138);
            TxtBotPassword.ButtonRectColor = Color.FromArgb(0, 190, 172);
            TxtBotPassword.ButtonRectHoverColor = Color.FromArgb(51, 203, 189);
            TxtBotPassword.ButtonRectPressColor = Color.FromArgb(0, 152, 138);
            TxtBotPassword.Cursor = Cursors.IBeam;
            TxtBotPassword.FillColor2 = Color.FromArgb(238, 251, 250);
            TxtBotPassword.Font = new Font("Segoe UI", 12F);
            TxtBotPassword.Location = new Point(185, 232);
            TxtBotPassword.Margin = new Padding(4, 5, 4, 5);
            TxtBotPassword.Maximum = 100D;
            TxtBotPassword.MinimumSize = new Size(1, 16);
            TxtBotPassword.Name = "TxtBotPassword";
            TxtBotPassword.PasswordChar = '*';
            TxtBotPassword.RectColor = Color.FromArgb(0, 190, 172);
            TxtBotPassword.ScrollBarColor = Color.FromArgb(0, 190, 172);
            TxtBotPassword.ShowText = false;
            TxtBotPassword.Size = new Size(346, 29);
            TxtBotPassword.Style = UIStyle.Colorful;
            TxtBotPassword.TabIndex = 15;
            TxtBotPassword.TextAlignment = ContentAlignment.MiddleLeft;
            TxtBotPassword.Watermark = "";
            TxtBotPassword.ZoomScaleRect = new Rectangle(0, 0, 0, 0);
            // 
            // LblBotPwd
            // 
            LblBotPwd.Font = new Font("Segoe UI", 12F);
            LblBotPwd.Location = new Point(25, 232);
            LblBotPwd.Name = "LblBotPwd";
            LblBotPwd.Size = new Size(153, 23);
            LblBotPwd.Style = UIStyle.Colorful;
            LblBotPwd.TabIndex = 70;
            LblBotPwd.Text = "Password";
            LblBotPwd.TextAlign = ContentAlignment.MiddleLeft;
            LblBotPwd.ZoomScaleRect = new Rectangle(0, 0, 0, 0);
            // 
            // TxtBotUsername
            // 
            TxtBotUsername.ButtonFillColor = Color.FromArgb(0, 190, 172);
            TxtBotUsername.ButtonFillHoverColor = Color.FromArgb(51, 203, 189);
            TxtBotUsername.ButtonFillPressColor = Color.FromArgb(0, 152, 138);
            TxtBotUsername.ButtonRectColor = Color.FromArgb(0, 190, 172);
            TxtBotUsername.ButtonRectHoverColor = Color.FromArgb(51, 203, 189);
            TxtBotUsername.ButtonRectPressColor = Color.FromArgb(0, 152, 138);
            TxtBotUsername.Cursor = Cursors.IBeam;
            TxtBotUsername.FillColor2 = Color.FromArgb(238, 251, 250);
            TxtBotUsername.Font = new Font("Segoe UI", 12F);
            TxtBotUsername.Location = new Point(185, 197);
            TxtBotUsername.Margin = new Padding(4, 5, 4, 5);
            TxtBotUsername.Maximum = 100D;
            TxtBotUsername.MinimumSize = new Size(1, 16);
            TxtBotUsername.Name = "TxtBotUsername";
            TxtBotUsername.RectColor = Color.FromArgb(0, 190, 172);
            TxtBotUsername.ScrollBarColor = Color.FromArgb(0, 190, 172);
            TxtBotUsername.ShowText = false;
            TxtBotUsername.Size = new Size(346, 29);
            TxtBotUsername.Style = UIStyle.Colorful;
            TxtBotUsername.TabIndex = 14;
            TxtBotUsername.TextAlignment = ContentAlignment.MiddleLeft;
            TxtBotUsername.Watermark = "";
            TxtBotUsername.ZoomScaleRect = new Rectangle(0, 0, 0, 0);
            // 
            // LblBotUsername
            // 
            LblBotUsername.Font = new Font("Segoe UI", 12F);
            LblBotUsername.Location = new Point(25, 197);
            LblBotUsername.Name = "LblBotUsername";
            LblBotUsername.Size = new Size(153, 23);
            LblBotUsername.Style = UIStyle.Colorful;
            LblBotUsername.TabIndex = 68;
            LblBotUsername.Text = "Username";
            LblBotUsername.TextAlign = ContentAlignment.MiddleLeft;
            LblBotUsername.ZoomScaleRect = new Rectangle(0, 0, 0, 0);
            // 
            // ChkBotActive
            // 
            ChkBotActive.CheckBoxColor = Color.FromArgb(0, 190, 172);
            ChkBotActive.Cursor = Cursors.Hand;
            ChkBotActive.Font = new Font("Segoe UI", 12F);
            ChkBotActive.Location = new Point(185, 301);
            ChkBotActive.MinimumSize = new Size(1, 1);
            ChkBotActive.Name = "ChkBotActive";
            ChkBotActive.Padding = new Padding(22, 0, 0, 0);
            ChkBotActive.Size = new Size(150, 29);
            ChkBotActive.Style = UIStyle.Colorful;
            ChkBotActive.TabIndex = 17;
            ChkBotActive.Text = "Active";
            ChkBotActive.ZoomScaleRect = new Rectangle(0, 0, 0, 0);
            // 
            // LblBotStatus
            // 
            LblBotStatus.Font = new Font("Segoe UI", 12F);
            LblBotStatus.Location = new Point(25, 301);
            LblBotStatus.Name = "LblBotStatus";
            LblBotStatus.Size = new Size(153, 23);
            LblBotStatus.Style = UIStyle.Colorful;
            LblBotStatus.TabIndex = 65;
            LblBotStatus.Text = "Status";
            LblBotStatus.TextAlign = ContentAlignment.MiddleLeft;
            LblBotStatus.ZoomScaleRect = new Rectangle(0, 0, 0, 0);
            // 
            // TxtBotChannel
            // 
            TxtBotChannel.ButtonFillColor = Color.FromArgb(0, 190, 172);
            TxtBotChannel.ButtonFillHoverColor = Color.FromArgb(51, 203, 189);
            TxtBotChannel.ButtonFillPressColor = Color.FromArgb(0, 152, 138);
            TxtBotChannel.ButtonRectColor = Color.FromArgb(0, 190, 172);
            TxtBotChannel.ButtonRectHoverColor = Color.FromArgb(51, 203, 189);
            TxtBotChannel.ButtonRectPressColor = Color.FromArgb(0, 152, 138);
            TxtBotChannel.Cursor = Cursors.IBeam;
            TxtBotChannel.FillColor2 = Color.FromArgb(238, 251, 250);
            TxtBotChannel.Font = new Font("Segoe UI", 12F);
            TxtBotChannel.Location = new Point(185, 162);
            TxtBotChannel.Margin = new Padding(4, 5, 4, 5);
            TxtBotChannel.Maximum = 100D;
            TxtBotChannel.MinimumSize = new Size(1, 16);
            TxtBotChannel.Name = "TxtBotChannel";
            TxtBotChannel.RectColor = Color.FromArgb(0, 190, 172);
            TxtBotChannel.ScrollBarColor = Color.FromArgb(0, 190, 172);
            TxtBotChannel.ShowText = false;
            TxtBotChannel.Size = new Size(346, 29);
            TxtBotChannel.Style = UIStyle.Colorful;
            TxtBotChannel.TabIndex = 13;
            TxtBotChannel.TextAlignment = ContentAlignment.MiddleLeft;
            TxtBotChannel.Watermark = "";
            TxtBotChannel.ZoomScaleRect = new Rectangle(0, 0, 0, 0);
            // 
            // LblBotChannel
            // 
            LblBotChannel.Font = new Font("Segoe UI", 12F);
            LblBotChannel.Location = new Point(25, 162);
            LblBotChannel.Name = "LblBotChannel";
            LblBotChannel.Size = new Size(153, 23);
            LblBotChannel.Style = UIStyle.Colorful;
            LblBotChannel.TabIndex = 64;
            LblBotChannel.Text = "Channel";
            LblBotChannel.TextAlign = ContentAlignment.MiddleLeft;
            LblBotChannel.ZoomScaleRect = new Rectangle(0, 0, 0, 0);
            // 
            // LblBotEngine
            // 
            LblBotEngine.Font = new Font("Segoe UI", 12F);
            LblBotEngine.Location = new Point(25, 92);
            LblBotEngine.Name = "LblBotEngine";
            LblBotEngine.Size = new Size(153, 23);
            LblBotEngine.Style = UIStyle.Colorful;
            LblBotEngine.TabIndex = 62;
            LblBotEngine.Text = "Engine";
            LblBotEngine.TextAlign = ContentAlignment.MiddleLeft;
            LblBotEngine.ZoomScaleRect = new Rectangle(0, 0, 0, 0);
            // 
            // TxtBotEngine
            // 
            TxtBotEngine.DataSource = null;
            TxtBotEngine.FillColor = Color.White;
            TxtBotEngine.FillColor2 = Color.FromArgb(238, 251, 250);
            TxtBotEngine.Font = new Font("Microsoft YaHei", 12F);
            TxtBotEngine.ItemHoverColor = Color.FromArgb(204, 242, 238);
            TxtBotEngine.Items.AddRange(new object[] { "Botpress", "AIML" });
            TxtBotEngine.ItemSelectBackColor = Color.FromArgb(0, 190, 172);
            TxtBotEngine.ItemSelectForeColor = Color.FromArgb(238, 251, 250);
            TxtBotEngine.Location = new Point(185, 92);
            TxtBotEngine.Margin = new Padding(4, 5, 4, 5);
            TxtBotEngine.MinimumSize = new Size(63, 0);
            TxtBotEngine.Name = "TxtBotEngine";
            TxtBotEngine.Padding = new Padding(0, 0, 30, 2);
            TxtBotEngine.RectColor = Color.FromArgb(0, 190, 172);
            TxtBotEngine.Size = new Size(177, 29);
            TxtBotEngine.Style = UIStyle.Colorful;
            TxtBotEngine.TabIndex = 11;
            TxtBotEngine.Text = "Botpress";
            TxtBotEngine.TextAlignment = ContentAlignment.MiddleLeft;
            TxtBotEngine.Watermark = "";
            TxtBotEngine.ZoomScaleRect = new Rectangle(0, 0, 0, 0);
            // 
            // TxtBotEndpoint
            // 
            TxtBotEndpoint.ButtonFillColor = Color.FromArgb(0, 190, 172);
            TxtBotEndpoint.ButtonFillHoverColor = Color.FromArgb(51, 203, 189);
            TxtBotEndpoint.ButtonFillPressColor = Color.FromArgb(0, 152, 138);
            TxtBotEndpoint.ButtonRectColor = Color.FromArgb(0, 190, 172);
            TxtBotEndpoint.ButtonRectHoverColor = Color.FromArgb(51, 203, 189);
            TxtBotEndpoint.ButtonRectPressColor = Color.FromArgb(0, 152, 138);
            TxtBotEndpoint.Cursor = Cursors.IBeam;
            TxtBotEndpoint.FillColor2 = Color.FromArgb(238, 251, 250);
            TxtBotEndpoint.Font = new Font("Segoe UI", 12F);
            TxtBotEndpoint.Location = new Point(185, 127);
            TxtBotEndpoint.Margin = new Padding(4, 5, 4, 5);
            TxtBotEndpoint.Maximum = 100D;
            TxtBotEndpoint.MinimumSize = new Size(1, 16);
            TxtBotEndpoint.Name = "TxtBotEndpoint";
            TxtBotEndpoint.RectColor = Color.FromArgb(0, 190, 172);
            TxtBotEndpoint.ScrollBarColor = Color.FromArgb(0, 190, 172);
            TxtBotEndpoint.ShowText = false;
            TxtBotEndpoint.Size = new Size(346, 29);
            TxtBotEndpoint.Style = UIStyle.Colorful;
            TxtBotEndpoint.TabIndex = 12;
            TxtBotEndpoint.TextAlignment = ContentAlignment.MiddleLeft;
            TxtBotEndpoint.Watermark = "";
            TxtBotEndpoint.ZoomScaleRect = new Rectangle(0, 0, 0, 0);
            // 
            // LblBotUrl
            // 
            LblBotUrl.Font = new Font("Segoe UI", 12F);
            LblBotUrl.Location = new Point(25, 127);
            LblBotUrl.Name = "LblBotUrl";
            LblBotUrl.Size = new Size(153, 23);
            LblBotUrl.Style = UIStyle.Colorful;
            LblBotUrl.TabIndex = 60;
            LblBotUrl.Text = "Url Endpoint";
            LblBotUrl.TextAlign = ContentAlignment.MiddleLeft;
            LblBotUrl.ZoomScaleRect = new Rectangle(0, 0, 0, 0);
            // 
            // TxtBotName
            // 
            TxtBotName.ButtonFillColor = Color.FromArgb(0, 190, 172);
            TxtBotName.ButtonFillHoverColor = Color.FromArgb(51, 203, 189);
            TxtBotName.ButtonFillPressColor = Color.FromArgb(0, 152, 138);
            TxtBotName.ButtonRectColor = Color.FromArgb(0, 190, 172);
            TxtBotName.ButtonRectHoverColor = Color.FromArgb(51, 203, 189);
            TxtBotName.ButtonRectPressColor = Color.FromArgb(0, 152, 138);
            TxtBotName.Cursor = Cursors.IBeam;
            TxtBotName.FillColor2 = Color.FromArgb(238, 251, 250);
            TxtBotName.Font = new Font("Segoe UI", 12F);
            TxtBotName.Location = new Point(185, 57);
            TxtBotName.Margin = new Padding(4, 5, 4, 5);
            TxtBotName.MinimumSize = new Size(1, 16);
            TxtBotName.Name = "TxtBotName";
            TxtBotName.RectColor = Color.FromArgb(0, 190, 172);
            TxtBotName.ScrollBarColor = Color.FromArgb(0, 190, 172);
            TxtBotName.ShowText = false;
            TxtBotName.Size = new Size(346, 29);
            TxtBotName.Style = UIStyle.Colorful;
            TxtBotName.TabIndex = 10;
            TxtBotName.TextAlignment = ContentAlignment.MiddleLeft;
            TxtBotName.Watermark = "";
            TxtBotName.ZoomScaleRect = new Rectangle(0, 0, 0, 0);
            // 
            // LblBotName
            // 
            LblBotName.Font = new Font("Segoe UI", 12F);
            LblBotName.Location = new Point(25, 57);
            LblBotName.Name = "LblBotName";
            LblBotName.Size = new Size(153, 23);
            LblBotName.Style = UIStyle.Colorful;
            LblBotName.TabIndex = 59;
            LblBotName.Text = "Name";
            LblBotName.TextAlign = ContentAlignment.MiddleLeft;
            LblBotName.ZoomScaleRect = new Rectangle(0, 0, 0, 0);
            // 
            // LblBot
            // 
            LblBot.Font = new Font("Segoe UI", 12F, FontStyle.Bold, GraphicsUnit.Point, 0);
            LblBot.Location = new Point(25, 25);
            LblBot.Name = "LblBot";
            LblBot.Size = new Size(230, 23);
            LblBot.Style = UIStyle.Colorful;
            LblBot.TabIndex = 58;
            LblBot.Text = "AI Chatbot:";
            LblBot.TextAlign = ContentAlignment.MiddleLeft;
            LblBot.ZoomScaleRect = new Rectangle(0, 0, 0, 0);
            // 
            // FrmAccount
            // 
            AutoScaleMode = AutoScaleMode.None;
            ClientSize = new Size(728, 511);
            ControlBoxFillHoverColor = Color.FromArgb(51, 203, 189);
            Controls.Add(Tab1);
            Font = new Font("Segoe UI", 12F);
            Name = "FrmAccount";
            RectColor = Color.FromArgb(0, 190, 172);
            Style = UIStyle.Colorful;
            Text = "Automation";
            TitleColor = Color.FromArgb(0, 190, 172);
            ZoomScaleRect = new Rectangle(15, 15, 520, 362);
            Load += new EventHandler(FrmAccount_Load);
            Controls.SetChildIndex(pnlBtm, 0);
            Controls.SetChildIndex(Tab1, 0);
            pnlBtm.ResumeLayout(false);
            Tab1.ResumeLayout(false);
            TabGeneral.ResumeLayout(false);
            TabApi.ResumeLayout(false);
            TabBot.ResumeLayout(false);
            ResumeLayout(false);
        }
    }
}
