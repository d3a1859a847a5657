/*
 * A SunnyUI edit form that signs the user in. CheckData rejects an empty box, then accepts only
 * when the LoginAsync reply has no error and App.ApiSession.SdhLogin is set; App.Cfg and the
 * settings file are written only then. IsLogin and IsCancel let the caller tell an accepted login
 * from a press of Cancel. The form adds itself to App.TranslateForms, and TranslateForm sets its
 * title and labels from the current SunnyUI language.
 */
using Obsalin.Sdk.Extensions;
using Sunny.UI;
using System;
using System.Drawing;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace Obsalin
{
    /// <summary>
    /// Asks for the user name and password and logs in through ApiHelper.LoginAsync. A good login
    /// stores the user name and the encrypted password in App.Cfg.
    /// </summary>
    public class FrmLogin : UIEditForm
    {
        public bool IsLogin { get; private set; }
        public bool IsCancel { get; private set; }

        private UILabel LblInfo;
        private UILabel LblUsername;
        private UITextBox TxtUsername;
        private UILabel LblPassword;
        private UITextBox TxtPassword;
        private System.ComponentModel.IContainer components = null;

        public FrmLogin()
        {
            InitializeComponent();
            // Fills in the last saved user name. The password box starts empty, because only the
            // encrypted form of the password is kept.
            TxtUsername.Text = App.Cfg.UserName;

            App.TranslateForms.Add(this);
            TranslateForm();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            IsCancel = true;
        }

        protected override bool CheckData()
        {
            var c = BaseConfig<CT>.Current;
            if (!CheckEmpty(TxtUsername, c.Username) || !CheckEmpty(TxtPassword, c.Password)) return false;

            // Run off the UI thread, so that the awaits inside LoginAsync do not wait for it.
            var Rs = Task.Run(() => new ApiHelper().LoginAsync(TxtUsername.Text, TxtPassword.Text)).GetAwaiter().GetResult();
            if (Rs.IsError || !App.ApiSession.SdhLogin)
            {
                ShowWarningDialog(Rs.IsError ? Rs.ErrMsg : "Login failed.", false);
                return false;
            }

            IsLogin = true;
            App.Cfg.UserName = TxtUsername.Text;
            // Only this encrypted text goes to Obsalin.json. Reading it back needs DecryptRSA with
            // the same key container name.
            App.Cfg.Password = TxtPassword.Text.EncryptRSA("<RSA_KEY_PLACEHOLDER>");
            App.Cfg.Save();
            return true;
        }

        public void TranslateForm()
        {
            var c = BaseConfig<CT>.Current;
            this.Text = c.Login;
            LblInfo.Text = c.PleaseSetUserPwd;
            LblUsername.Text = c.Username;
            LblPassword.Text = c.Password;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            LblInfo = new UILabel();
            LblUsername = new UILabel();
            TxtUsername = new UITextBox();
            LblPassword = new UILabel();
            TxtPassword = new UITextBox();
            pnlBtm.SuspendLayout();
            SuspendLayout();
            // 
            // pnlBtm
            // 
            pnlBtm.FillColor = Color.FromArgb(238, 251, 250);
            pnlBtm.Location = new Point(1, 180);
            pnlBtm.RectColor = Color.FromArgb(0, 190, 172);
            pnlBtm.Size = new Size(440, 55);
            pnlBtm.Style = UIStyle.Colorful;
            // 
            // btnOK
            // 
            btnOK.FillColor = Color.FromArgb(0, 190, 172);
            btnOK.Font = new Font("Segoe UI", 12F);
            btnOK.Location = new Point(195, 12);
            btnOK.Style = UIStyle.Colorful;
            // 
            // btnCancel
            // 
            btnCancel.FillColor = Color.FromArgb(0, 190, 172);
            btnCancel.Font = new Font("Segoe UI", 12F);
            btnCancel.Location = new Point(310, 12);
            btnCancel.Style = UIStyle.Colorful;
            btnCancel.Click += new EventHandler(btnCancel_Click);
            // 
            // LblInfo
            // 
            LblInfo.Font = new Font("Segoe UI", 12F);
            LblInfo.Location = new Point(25, 20);
            LblInfo.Name = "LblInfo";
            LblInfo.Size = new Size(390, 23);
            LblInfo.Style = UIStyle.Colorful;
            LblInfo.TabIndex = 0;
            LblInfo.Text = "Please set the user name and password";
            // 
            // LblUsername
            // 
            LblUsername.Font = new Font("Segoe UI", 12F);
            LblUsername.Location = new Point(25, 62);
            LblUsername.Name = "LblUsername";
            LblUsername.Size = new Size(120, 23);
            LblUsername.Style = UIStyle.Colorful;
            LblUsername.TabIndex = 1;
            LblUsername.Text = "Username";
            LblUsername.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // TxtUsername
            // 
            TxtUsername.Font = new Font("Segoe UI", 12F);
            TxtUsername.Location = new Point(150, 60);
            TxtUsername.Name = "TxtUsername";
            TxtUsername.RectColor = Color.FromArgb(0, 190, 172);
            TxtUsername.Size = new Size(265, 29);
            TxtUsername.Style = UIStyle.Colorful;
            TxtUsername.TabIndex = 2;
            // 
            // LblPassword
            // 
            LblPassword.Font = new Font("Segoe UI", 12F);
            LblPassword.Location = new Point(25, 112);
            LblPassword.Name = "LblPassword";
            LblPassword.Size = new Size(120, 23);
            LblPassword.Style = UIStyle.Colorful;
            LblPassword.TabIndex = 3;
            LblPassword.Text = "Password";
            LblPassword.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // TxtPassword
            // 
            TxtPassword.Font = new Font("Segoe UI", 12F);
            TxtPassword.Location = new Point(150, 110);
            TxtPassword.Name = "TxtPassword";
            TxtPassword.PasswordChar = '*';
            TxtPassword.RectColor = Color.FromArgb(0, 190, 172);
            TxtPassword.Size = new Size(265, 29);
            TxtPassword.Style = UIStyle.Colorful;
            TxtPassword.TabIndex = 4;
            // 
            // FrmLogin
            // 
            AutoScaleMode = AutoScaleMode.None;
            ClientSize = new Size(442, 238);
            Controls.Add(LblInfo);
            Controls.Add(LblUsername);
            Controls.Add(TxtUsername);
            Controls.Add(LblPassword);
            Controls.Add(TxtPassword);
            Font = new Font("Segoe UI", 12F);
            Name = "FrmLogin";
            RectColor = Color.FromArgb(0, 190, 172);
            Style = UIStyle.Colorful;
            Text = "Login";
            TitleColor = Color.FromArgb(0, 190, 172);
            Controls.SetChildIndex(pnlBtm, 0);
            pnlBtm.ResumeLayout(false);
            ResumeLayout(false);
        }
    }
}
