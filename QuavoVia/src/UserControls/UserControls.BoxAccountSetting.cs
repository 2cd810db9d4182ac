/*
 * Shows the signed-in user's e-mail, account creation time, plan name and plan end date, with two
 * buttons that open the change-password and renew pages in the browser. The constructor builds the
 * designer layout at scale 1, rescales it with the main form's scale factor, and fills the
 * localized static texts. Data is filled in two stages that read the shared LogInInfor state.
 * LoadDatasPreDone sets the e-mail and either placeholders or real values, depending on whether
 * the main form is still fetching data after login. LoadDatasAfterDone later replaces the
 * placeholders and sets the plan name.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using QuavoVia.Core;
using QuavoVia.UserControls;
using QuavoVia.Libraries;
using QuavoVia.EntityModels;
using QuavoVia.FileModels;
using Newtonsoft.Json;

namespace QuavoVia.UserControls
{
    /// <summary>
    /// Account settings page. Every label and button update goes through the Set* helpers, so the
    /// data loaders may call in from worker threads.
    /// </summary>
    public class BoxAccountSetting : UserControl
    {
        /// <summary>
        /// Supplies the scale factor and the IsGettingDataAfterLoggedIn flag that this control
        /// reads.
        /// </summary>
        private MainForm mainForm;
        private Label lbl_title_global;
        private Label lbl_sub_global;
        private Label lbl_title_infor;
        private Panel pn_update;
        private PictureBox pictureBox1;
        private Label lbl_account_info;
        private Label lbl_email;
        private Components.CustomButton btn_changepassword;
        private Label lbl_subcription;
        private Panel pn_subscription;
        private Components.CustomButton btn_renew;
        private PictureBox pictureBox2;
        private Label lbl_valid;
        private Label lbl_plan_name;
        /// <summary>
        /// Disposed in Dispose only when it is non-null.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        public BoxAccountSetting(MainForm _mainForm)
        {
            InitializeComponent();
            // Assigned before the resize call, which reads the scale from mainForm on every line.
            mainForm = _mainForm;
            // Must run after InitializeComponent, since it overwrites the designer's sizes, which
            // are for scale 1.
            ResizeScaleCustomComponents();
            // Reads LogInInfor.userLogin, so a signed-in user must exist before this control is
            // built.
            LoadLangText();
        }

        private void ResizeScaleCustomComponents()
        {
            // Designer values are scaled by the current factor. At 1.25, 655 x 475 becomes 818 x
            // 593.
            this.Size = new Size((int)(655 * mainForm.GetCurrentScale()), (int)(475 * mainForm.GetCurrentScale()));
            // Stays 0 for every scale other than exactly 1.25, so the panel widths are then the
            // plain scaled values.
            int offSet = 0;
            // Exact comparison, so only a scale of exactly 1.25 narrows the two panels, by 23 px.
            if (mainForm.GetCurrentScale() == 1.25)
            {
                offSet = 23;
            }
            // Scaled from the designer values. At 1.25, x 496 becomes 620 and the width 126
            // becomes 157.
            btn_changepassword.Location = new Point((int)(496 * mainForm.GetCurrentScale()), (int)(11 * mainForm.GetCurrentScale()));
            btn_changepassword.Size = new Size((int)(126 * mainForm.GetCurrentScale()), (int)(32 * mainForm.GetCurrentScale()));

            btn_renew.Location = new Point((int)(496 * mainForm.GetCurrentScale()), (int)(10 * mainForm.GetCurrentScale()));
            btn_renew.Size = new Size((int)(126 * mainForm.GetCurrentScale()), (int)(32 * mainForm.GetCurrentScale()));

            // At 1.25, 640 becomes 800, minus the 23 px offset, giving 777.
            pn_update.Size = new Size((int)(640 * mainForm.GetCurrentScale()) - offSet, (int)(55 * mainForm.GetCurrentScale()));
            // Both panels get the same size so their right edges stay aligned.
            pn_subscription.Size = new Size((int)(640 * mainForm.GetCurrentScale()) - offSet, (int)(55 * mainForm.GetCurrentScale()));
        }

        /// <summary>
        /// Callable from any thread. Invoke blocks the caller until the UI thread has shown or
        /// hidden the control.
        /// </summary>
        public void ShowHide(bool _visible)
        {
            // The two branches do the same Show or Hide. Only the thread that runs it differs.
            if (this.InvokeRequired)
            {
                this.Invoke(new MethodInvoker(() =>
                {
                    if (_visible)
                    {
                        this.Show();
                    }
                    else
                    {
                        this.Hide();
                    }
                }));
            }
            else
            {
                if (_visible)
                {
                    this.Show();
                }
                else
                {
                    this.Hide();
                }
            }
        }

        public void LoadLangText()
        {
            // The plan name and e-mail labels are not set here and keep their designer text until
            // LoadDatasPreDone or UpdatePlanName runs.
            SetLblText(lbl_title_global, Utils.lg("pn_left_sett_account"));
            SetLblText(lbl_title_infor, Utils.lg("grb_room_title"));
            SetLblText(lbl_subcription, Utils.lg("pn_account_subs"));
            // Builds "<localized label>: <value>". The value is appended with no formatting, so it
            // shows exactly as LogInInfor holds it. A null userLogin makes this line throw.
            SetLblText(lbl_account_info, Utils.lg("pn_account_time_created") + ": " + LogInInfor.userLogin.userCreatedAt);
            SetBtnText(btn_changepassword, Utils.lg("pn_account_change_password"));
            SetBtnText(btn_renew, Utils.lg("pn_account_renew"));
            SetLblText(lbl_valid, Utils.lg("pn_account_valid") + ": " + LogInInfor.planEndDate);
            SetLblText(lbl_sub_global, Utils.lg("pn_left_sett_account_subtitle"));
        }

        public void UpdatePlanName()
        {
            // Reads LogInInfor.planUser, so that object must be loaded before this is called, or
            // this line throws.
            SetLblText(lbl_plan_name, LogInInfor.planUser.planName);
        }

        /// <summary>
        /// Fills the two lines that LoadDatasPreDone leaves as placeholders while data is still
        /// loading, and the plan name, which comes with the same data.
        /// </summary>
        public void LoadDatasAfterDone()
        {
            // Builds the same strings as LoadLangText, so the labels match what a language reload
            // would show.
            SetLblText(lbl_account_info, Utils.lg("pn_account_time_created") + ": " + LogInInfor.userLogin.userCreatedAt);
            SetLblText(lbl_valid, Utils.lg("pn_account_valid") + ": " + LogInInfor.planEndDate);
            UpdatePlanName();
        }

        /// <summary>
        /// The e-mail is set at once; the plan name comes with the data after login (LoadDatasAfterDone). While
        /// data is still being fetched, the created and valid lines show the placeholder text instead.
        /// </summary>
        public void LoadDatasPreDone()
        {
            // The e-mail is shown at once, whether or not the data fetch has finished.
            SetLblText(lbl_email, LogInInfor.userLogin.userEmail);
            // The flag is read only once. If it is true, the placeholders stay until
            // LoadDatasAfterDone is called.
            if (mainForm.IsGettingDataAfterLoggedIn)
            {
                SetLblText(lbl_account_info, Utils.lg("dialg_confirm_return_internet_title"));
                SetLblText(lbl_valid, Utils.lg("dialg_confirm_return_internet_title"));
            }
            else
            {
                SetLblText(lbl_account_info, Utils.lg("pn_account_time_created") + ": " + LogInInfor.userLogin.userCreatedAt);
                SetLblText(lbl_valid, Utils.lg("pn_account_valid") + ": " + LogInInfor.planEndDate);
            }

            // Only asGuest == 0 enables the website buttons. Any other value disables both.
            SetBtnEnable(btn_changepassword, LogInInfor.userLogin.asGuest == 0);
            SetBtnEnable(btn_renew, LogInInfor.userLogin.asGuest == 0);
        }

        /// <summary>
        /// The label is a child of this control, so invoking on this runs on the label's UI thread.
        /// Invoke is synchronous.
        /// </summary>
        private void SetLblText(Label _lbl, String _text)
        {
            // When called on the UI thread, the text is set directly with no marshalling.
            if (_lbl.InvokeRequired)
            {
                this.Invoke(new MethodInvoker(() =>
                {
                    _lbl.Text = _text;
                }));
            }
            else
            {
                _lbl.Text = _text;
            }
        }

        private void SetBtnText(Components.CustomButton _btn, String _text)
        {
            // Same pattern as SetLblText, applied to a button's Text.
            if (_btn.InvokeRequired)
            {
                this.Invoke(new MethodInvoker(() =>
                {
                    _btn.Text = _text;
                }));
            }
            else
            {
                _btn.Text = _text;
            }
        }

        /// <summary>
        /// The cursor follows the enabled state, so a disabled button shows the No cursor on hover.
        /// </summary>
        private void SetBtnEnable(Components.CustomButton _btn,bool _enable)
        {
            if (_btn.InvokeRequired)
            {
                this.Invoke(new MethodInvoker(() =>
                {
                    _btn.Enabled = _enable;
                    // Enabled and Cursor are always set together, so the cursor never disagrees
                    // with the state.
                    if (_enable == false)
                    {
                        _btn.Cursor = Cursors.No;
                    }
                    else
                    {
                        _btn.Cursor = Cursors.Default;
                    }
                }));
            }
            else
            {
                _btn.Enabled = _enable;

                if (_enable == false)
                {
                    _btn.Cursor = Cursors.No;
                }
                else
                {
                    _btn.Cursor = Cursors.Default;
                }

            }
        }

        private void btn_changepassword_Click(object sender, EventArgs e)
        {
            // Cursor.Current gives a busy cursor while the link is being opened.
            System.Windows.Forms.Cursor.Current = Cursors.WaitCursor;
            // Passes the auto-login token and language code as query parameters. The two links
            // differ only in base link and tabindex.
            BaseUtils.VisitLink(Constants.changePasswordLink + "?tkal=" + LogInInfor.tokenAutoLogin + "&lg=" + LogInInfor.userLogin.langCode + "&tabindex=3");
        }

        private void btn_renew_Click(object sender, EventArgs e)
        {
            System.Windows.Forms.Cursor.Current = Cursors.WaitCursor;
            // The same URL shape as change password, with renewLink and tabindex=1 instead of 3.
            BaseUtils.VisitLink(Constants.renewLink + "?tkal=" + LogInInfor.tokenAutoLogin + "&lg=" + LogInInfor.userLogin.langCode + "&tabindex=1");
        }

        protected override void Dispose(bool disposing)
        {
            // The child controls are disposed by the base call, which runs in every case, even
            // when components is null.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Lays out the control at scale 1. The location and size values for the buttons and panels
        /// are repeated as literals in ResizeScaleCustomComponents, so changing them here means
        /// changing them there too.
        /// </summary>
        private void InitializeComponent()
        {
            this.lbl_title_global = new System.Windows.Forms.Label();
            this.lbl_sub_global = new System.Windows.Forms.Label();
            this.lbl_title_infor = new System.Windows.Forms.Label();
            this.pn_update = new System.Windows.Forms.Panel();
            this.btn_changepassword = new QuavoVia.Components.CustomButton();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.lbl_account_info = new System.Windows.Forms.Label();
            this.lbl_email = new System.Windows.Forms.Label();
            this.lbl_subcription = new System.Windows.Forms.Label();
            this.pn_subscription = new System.Windows.Forms.Panel();
            this.btn_renew = new QuavoVia.Components.CustomButton();
            this.pictureBox2 = new System.Windows.Forms.PictureBox();
            this.lbl_valid = new System.Windows.Forms.Label();
            this.lbl_plan_name = new System.Windows.Forms.Label();
            this.pn_update.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.pn_subscription.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).BeginInit();
            this.SuspendLayout();
            // 
            // lbl_title_global
            // 
            this.lbl_title_global.Font = new System.Drawing.Font("Segoe UI", 17.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.lbl_title_global.ForeColor = System.Drawing.Color.White;
            this.lbl_title_global.Location = new System.Drawing.Point(12, 20);
            this.lbl_title_global.Name = "lbl_title_global";
            this.lbl_title_global.Size = new System.Drawing.Size(625, 28);
            this.lbl_title_global.TabIndex = 2;
            this.lbl_title_global.Text = "Your account";
            // 
            // lbl_sub_global
            // 
            this.lbl_sub_global.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.lbl_sub_global.ForeColor = System.Drawing.Color.White;
            this.lbl_sub_global.Location = new System.Drawing.Point(12, 48);
            this.lbl_sub_global.Name = "lbl_sub_global";
            this.lbl_sub_global.Size = new System.Drawing.Size(625, 20);
            this.lbl_sub_global.TabIndex = 3;
            this.lbl_sub_global.Text = "Setting your account";
            // 
            // lbl_title_infor
            // 
            this.lbl_title_infor.Font = new System.Drawing.Font("Segoe UI", 12.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.lbl_title_infor.ForeColor = System.Drawing.Color.White;
            this.lbl_title_infor.Location = new System.Drawing.Point(12, 88);
            this.lbl_title_infor.Name = "lbl_title_infor";
            this.lbl_title_infor.Size = new System.Drawing.Size(625, 22);
            this.lbl_title_infor.TabIndex = 4;
            this.lbl_title_infor.Text = "Information";
            // 
            // pn_update
            // 
            this.pn_update.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pn_update.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(16)))), ((int)(((byte)(28)))), ((int)(((byte)(63)))));
            this.pn_update.Controls.Add(this.btn_changepassword);
            this.pn_update.Controls.Add(this.pictureBox1);
            this.pn_update.Controls.Add(this.lbl_account_info);
            this.pn_update.Controls.Add(this.lbl_email);
            this.pn_update.Location = new System.Drawing.Point(12, 113);
            this.pn_update.Name = "pn_update";
            this.pn_update.Size = new System.Drawing.Size(640, 55);
            this.pn_update.TabIndex = 5;
            // 
            // btn_changepassword
            // 
            this.btn_changepassword.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btn_changepassword.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(30)))), ((int)(((byte)(42)))), ((int)(((byte)(75)))));
            this.btn_changepassword.BackgroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(30)))), ((int)(((byte)(42)))), ((int)(((byte)(75)))));
            this.btn_changepassword.BorderColor = System.Drawing.Color.PaleVioletRed;
            this.btn_changepassword.BorderRadius = 5;
            this.btn_changepassword.BorderSize = 0;
            this.btn_changepassword.FlatAppearance.BorderSize = 0;
            this.btn_changepassword.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn_changepassword.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.btn_changepassword.ForeColor = System.Drawing.Color.White;
            this.btn_changepassword.Location = new System.Drawing.Point(496, 11);
            this.btn_changepassword.Name = "btn_changepassword";
            this.btn_changepassword.Size = new System.Drawing.Size(126, 32);
            this.btn_changepassword.TabIndex = 5;
            this.btn_changepassword.Text = "Change password";
            this.btn_changepassword.TextColor = System.Drawing.Color.White;
            this.btn_changepassword.UseVisualStyleBackColor = false;
            this.btn_changepassword.Click += new System.EventHandler(this.btn_changepassword_Click);
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = global::QuavoVia.Properties.Resources.logo_account;
            this.pictureBox1.Location = new System.Drawing.Point(14, 18);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(20, 20);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pictureBox1.TabIndex = 0;
            this.pictureBox1.TabStop = false;
            // 
            // lbl_account_info
            // 
            this.lbl_account_info.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.lbl_account_info.ForeColor = System.Drawing.Color.White;
            this.lbl_account_info.Location = new System.Drawing.Point(45, 30);
            this.lbl_account_info.Name = "lbl_account_info";
            this.lbl_account_info.Size = new System.Drawing.Size(427, 18);
            this.lbl_account_info.TabIndex = 0;
            this.lbl_account_info.Text = "Account is created on 25/03/2022";
            // 
            // lbl_email
            // 
            this.lbl_email.Font = new System.Drawing.Font("Segoe UI", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.lbl_email.ForeColor = System.Drawing.Color.White;
            this.lbl_email.Location = new System.Drawing.Point(45, 10);
            this.lbl_email.Name = "lbl_email";
            this.lbl_email.Size = new System.Drawing.Size(427, 20);
            this.lbl_email.TabIndex = 0;
            this.lbl_email.Text = "user@mail.example";
            // 
            // lbl_subcription
            // 
            this.lbl_subcription.Font = new System.Drawing.Font("Segoe UI", 12.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.lbl_subcription.ForeColor = System.Drawing.Color.White;
            this.lbl_subcription.Location = new System.Drawing.Point(12, 192);
            this.lbl_subcription.Name = "lbl_subcription";
            this.lbl_subcription.Size = new System.Drawing.Size(625, 22);
            this.lbl_subcription.TabIndex = 4;
            this.lbl_subcription.Text = "Subscription";
            // 
            // pn_subscription
            // 
            this.pn_subscription.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pn_subscription.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(16)))), ((int)(((byte)(28)))), ((int)(((byte)(63)))));
            this.pn_subscription.Controls.Add(this.btn_renew);
            this.pn_subscription.Controls.Add(this.pictureBox2);
            this.pn_subscription.Controls.Add(this.lbl_valid);
            this.pn_subscription.Controls.Add(this.lbl_plan_name);
            this.pn_subscription.Location = new System.Drawing.Point(12, 217);
            this.pn_subscription.Name = "pn_subscription";
            this.pn_subscription.Size = new System.Drawing.Size(640, 55);
            this.pn_subscription.TabIndex = 6;
            // 
            // btn_renew
            // 
            this.btn_renew.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btn_renew.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(238)))), ((int)(((byte)(155)))), ((int)(((byte)(0)))));
            this.btn_renew.BackgroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(238)))), ((int)(((byte)(155)))), ((int)(((byte)(0)))));
            this.btn_renew.BorderColor = System.Drawing.Color.PaleVioletRed;
            this.btn_renew.BorderRadius = 5;
            this.btn_renew.BorderSize = 0;
            this.btn_renew.FlatAppearance.BorderSize = 0;
            this.btn_renew.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn_renew.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.btn_renew.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(39)))), ((int)(((byte)(39)))), ((int)(((byte)(42)))));
            this.btn_renew.Location = new System.Drawing.Point(496, 10);
            this.btn_renew.Name = "btn_renew";
            this.btn_renew.Size = new System.Drawing.Size(126, 32);
            this.btn_renew.TabIndex = 5;
            this.btn_renew.Text = "Renew or upgrade";
            this.btn_renew.TextColor = System.Drawing.Color.FromArgb(((int)(((byte)(39)))), ((int)(((byte)(39)))), ((int)(((byte)(42)))));
            this.btn_renew.UseVisualStyleBackColor = false;
            this.btn_renew.Click += new System.EventHandler(this.btn_renew_Click);
            // 
            // pictureBox2
            // 
            this.pictureBox2.Image = global::QuavoVia.Properties.Resources.logo_subscription;
            this.pictureBox2.Location = new System.Drawing.Point(14, 18);
            this.pictureBox2.Name = "pictureBox2";
            this.pictureBox2.Size = new System.Drawing.Size(20, 20);
            this.pictureBox2.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pictureBox2.TabIndex = 0;
            this.pictureBox2.TabStop = false;
            // 
            // lbl_valid
            // 
            this.lbl_valid.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.lbl_valid.ForeColor = System.Drawing.Color.White;
            this.lbl_valid.Location = new System.Drawing.Point(45, 30);
            this.lbl_valid.Name = "lbl_valid";
            this.lbl_valid.Size = new System.Drawing.Size(427, 18);
            this.lbl_valid.TabIndex = 0;
            this.lbl_valid.Text = "Valid until: 09/10/2023";
            // 
            // lbl_plan_name
            // 
            this.lbl_plan_name.Font = new System.Drawing.Font("Segoe UI", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.lbl_plan_name.ForeColor = System.Drawing.Color.White;
            this.lbl_plan_name.Location = new System.Drawing.Point(45, 10);
            this.lbl_plan_name.Name = "lbl_plan_name";
            this.lbl_plan_name.Size = new System.Drawing.Size(427, 20);
            this.lbl_plan_name.TabIndex = 0;
            this.lbl_plan_name.Text = "Pro Plan";
            // 
            // BoxAccountSetting
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(1)))), ((int)(((byte)(14)))), ((int)(((byte)(51)))));
            this.Controls.Add(this.pn_subscription);
            this.Controls.Add(this.pn_update);
            this.Controls.Add(this.lbl_subcription);
            this.Controls.Add(this.lbl_title_infor);
            this.Controls.Add(this.lbl_sub_global);
            this.Controls.Add(this.lbl_title_global);
            this.Name = "BoxAccountSetting";
            this.Size = new System.Drawing.Size(655, 473);
            this.pn_update.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.pn_subscription.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).EndInit();
            this.ResumeLayout(false);

        }
    }
}
