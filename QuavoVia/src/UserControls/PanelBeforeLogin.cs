/*
 * A pre-login panel that makes the user turn the network kill switch off before the Continue
 * button leads on to login. Toggling the checkbox runs TaskKillSwitches on a worker thread.
 * Unchecking disables every non-loopback adapter and records each one in an adapters ini file.
 * Checking reads that file back and re-enables each recorded adapter. Both paths report progress
 * as a percentage in a label through RunOnUi and set the shared LogInInfor state (statusAdapters,
 * adaptersIni, netAdapter) that other parts of the program read. LoadComponents resets the panel
 * to its unchecked, button-disabled state and must be called before each display so the reset does
 * not itself trigger adapter switching.
 */
namespace QuavoVia.UserControls
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Net.NetworkInformation;
    using System.Threading.Tasks;
    using System.Windows.Forms;
    using EntityModels;
    using FileModels;
    using Libraries;
    using NLog;

    /// <summary>
    /// The panel before login.
    /// </summary>
    public class PanelBeforeLogin : UserControl
    {
        /// <summary>
        /// The instance logger.
        /// </summary>
        private static readonly Logger logger = LogManager.GetLogger("PN-LEFT");

        /// <summary>
        /// The frm main.
        /// </summary>
        private readonly FrmMain frmMain;

        /// <summary>
        /// Checking this box re-enables the recorded adapters and unchecking it disables them; its
        /// Checked value also gates Btn_goto_login_Click.
        /// </summary>
        private System.Windows.Forms.CheckBox ckb_temp_turnoff_killw;
        private System.Windows.Forms.Button btn_goto_login;
        private System.Windows.Forms.Label lbl_title_login;
        private System.Windows.Forms.LinkLabel linklbl_newpassword;
        private System.Windows.Forms.LinkLabel linklbl_createaccount;
        private System.Windows.Forms.Label lbl_comment1;
        private System.Windows.Forms.Label lbl_comment2;
        /// <summary>
        /// Shows switching progress as "N %" while TaskKillSwitches runs and is cleared to an empty
        /// string when a run finishes.
        /// </summary>
        private System.Windows.Forms.Label lbl_process_killsw;

        /// <summary>
        /// The is loading.
        /// </summary>
        private bool isLoading = false;

        /// <summary>
        /// Initializes a new instance of the <see cref="PanelBeforeLogin"/> class.
        /// </summary>
        /// <param name="_frmMain">The _frm main.</param>
        public PanelBeforeLogin(FrmMain _frmMain)
        {
            // Kept for Btn_goto_login_Click, which uses it as the popup owner and to move on to
            // login settings.
            this.frmMain = _frmMain;
            this.InitializeComponent();
        }

        /// <summary>
        /// The load lang text.
        /// </summary>
        public void LoadLangText()
        {
            // Overwrites the designer's default texts with localized strings looked up by key
            // through Utils.lg.
            this.ckb_temp_turnoff_killw.Text = Utils.lg("pn_before_login_temp_turnoff");
            this.btn_goto_login.Text = Utils.lg("pn_before_login_btn_title");
            this.lbl_title_login.Text = Utils.lg("pn_before_login_title");
            this.linklbl_newpassword.Text = Utils.lg("pn_login_get_pass_title");
            this.linklbl_createaccount.Text = Utils.lg("pn_login_create_account_title");
            this.lbl_comment1.Text = Utils.lg("pn_before_login_content1");
            this.lbl_comment2.Text = Utils.lg("pn_before_login_content2");
        }

        /// <summary>
        /// The load components.
        /// </summary>
        public void LoadComponents()
        {
            // Raised so that resetting Checked below does not make
            // Ckb_temp_turnoff_killw_CheckStateChanged start adapter work.
            isLoading = true;

            logger.Info("Initializing data-before-login");

            // Focus to this tab page
            this.ckb_temp_turnoff_killw.Focus();
            this.ckb_temp_turnoff_killw.Checked = false;
            // The button stays disabled until TaskKillSwitches has completed a branch, and both
            // branches enable it.
            this.btn_goto_login.Enabled = false;

            isLoading = false;
        }

        /// <summary>
        /// Btn goto login click.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e">The e.</param>
        private void Btn_goto_login_Click(object sender, EventArgs e)
        {
            // The enabled button alone is not enough: the box must also be checked, meaning the
            // adapters were re-enabled, before login settings open.
            if (!this.ckb_temp_turnoff_killw.Checked)
            {
                string msg = Utils.lg("pn_before_login_msg_turn_off_title");
                string cap = Utils.lg("pn_before_login_msg_title");
                Utils.Popup(this.frmMain, msg, cap, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            else
            {
                // Hands control back to the main form; the false argument is passed through
                // unchanged.
                this.frmMain.SettingsLogin(false);
            }
        }

        /// <summary>
        /// The ckb_temp_turnoff_killw check state changed.
        /// </summary>
        /// <param name="sender">The sender<see cref="object"/>.</param>
        /// <param name="e">The e<see cref="EventArgs"/>.</param>
        private async void Ckb_temp_turnoff_killw_CheckStateChanged(object sender, EventArgs e)
        {
            // Skips programmatic changes made while LoadComponents is running; only user toggles
            // switch adapters.
            if (!isLoading)
            {
                // The bool result is ignored, and since nothing follows the await, resuming off
                // the UI thread has no effect here.
                await this.TaskKillSwitches().ConfigureAwait(false);
            }
        }

        /// <summary>
        /// The task kill switches.
        /// </summary>
        /// <returns>The <see cref="Task"/>.</returns>
        private Task<bool> TaskKillSwitches()
        {
            // Lets callers await a result that the worker sets itself: false when an exception is
            // caught, true otherwise.
            var _taskKillSw = new TaskCompletionSource<bool>();
            // Read here on the UI thread because the lambda below runs on a thread-pool thread,
            // where touching the control directly would be a cross-thread call.
            bool isChecked = this.ckb_temp_turnoff_killw.Checked;

            // The Task.Run task itself is not awaited; callers observe completion only through the
            // returned TaskCompletionSource task.
            Task.Run(async () =>
            {
                try
                {
                    // Disabling the checkbox stops the user from starting a second, overlapping
                    // switch while this one runs; it is re-enabled after the work completes or in
                    // the catch block.
                    this.RunOnUi(() => this.ckb_temp_turnoff_killw.Enabled = false);

                    //// If checked kill switch => turned off on all adapters
                    if (!isChecked)
                    {
                        //// Enable button continue
                        this.RunOnUi(() => this.btn_goto_login.Enabled = true);

                        //// Set status adapters = false
                        LogInInfor.statusAdapters = false;

                        //// Disable all adapters have an internet connection into adapters config ini
                        NetworkInterface[] adapters = NetworkInterface.GetAllNetworkInterfaces();
                        if (adapters != null && adapters.Length > 0)
                        {
                            // Progress starts at 2 %, and another 2 % is held back for the ini
                            // write, leaving 96 points to share across adapters.
                            int percentage = 2, percentWriteToIni = 2;
                            this.RunOnUi(() => this.lbl_process_killsw.Text = percentage + " %");

                            List<AdapterEntity> listAdapters = new List<AdapterEntity>();

                            //// Disable each adapter
                            int percentInRest = 100 - percentage - percentWriteToIni;
                            int maxCount = adapters.Length;
                            // Integer division gives each adapter's share; for example, with 5
                            // adapters stepPercent is 96 / 5 = 19.
                            int stepPercent = percentInRest / maxCount;

                            // With more than 96 adapters the share rounds to 0, so each adapter
                            // counts as 1 point and maxCount is capped at 96.
                            if (stepPercent == 0)
                            {
                                stepPercent = 1;
                                maxCount = percentInRest;
                            }

                            // The points lost to integer division; with 5 adapters that is 96 % 5
                            // = 1, added after the loop.
                            int finishPercent = percentInRest % maxCount;

                            int count = 1;
                            foreach (var adapter in adapters)
                            {
                                // Loopback interfaces are neither disabled nor written to the ini,
                                // so they are never touched when adapters are re-enabled.
                                if (adapter.NetworkInterfaceType == NetworkInterfaceType.Loopback)
                                {
                                    continue;
                                }

                                // Name and ID are recorded before disabling so the else branch can
                                // later re-enable the same adapters from the file.
                                AdapterEntity _adapterObj = new AdapterEntity();
                                _adapterObj.Name = adapter.Name;
                                _adapterObj.ID = adapter.Id;
                                listAdapters.Add(_adapterObj);

                                //// Disable this adapter
                                LogInInfor.netAdapter.Disable(adapter.Name);

                                //// Avoid ... % after percent value 100
                                if (count <= maxCount)
                                {
                                    percentage += stepPercent;
                                    this.RunOnUi(() => this.lbl_process_killsw.Text = percentage + " %");
                                }
                            }

                            // A remainder of 1 or 2 is added in one step. A larger one is shown in
                            // steps of 2, then whatever is left.
                            if (finishPercent > 0)
                            {
                                if (finishPercent <= 2)
                                {
                                    percentage += finishPercent;
                                    this.RunOnUi(() => this.lbl_process_killsw.Text = percentage + " %");
                                    await Task.Delay(100).ConfigureAwait(false);
                                }
                                else
                                {
                                    // Each RunOnUi call is a synchronous Invoke, so every
                                    // intermediate value is painted in order before the next step.
                                    while (finishPercent >= 2)
                                    {
                                        percentage += 2;
                                        finishPercent -= 2;
                                        this.RunOnUi(() => this.lbl_process_killsw.Text = percentage + " %");
                                    }

                                    percentage += finishPercent;
                                    this.RunOnUi(() => this.lbl_process_killsw.Text = percentage + " %");
                                }
                            }

                            /**
                             * EXPLAIN:
                            After disable some adapters, we writed them into an file .ini, this file allows we active back all adapters when we need.
                            **/
                            if (LogInInfor.adaptersIni == null)
                            {
                                // Created lazily and kept on LogInInfor so later runs reuse the
                                // same instance; the else branch creates it the same way if it is
                                // still null.
                                LogInInfor.adaptersIni = new AdaptersDetectedIni(
                                                            Utils.currentRealPath + "\\" + Constants.adaptersDetectedFile,
                                                            Constants.passwordCrypto);
                            }

                            // The file content is replaced with the adapters collected above, and
                            // that list is what the else branch reads back.
                            LogInInfor.adaptersIni.UpdateAllContentIni(listAdapters);
                            percentage += percentWriteToIni;
                            this.RunOnUi(() => this.lbl_process_killsw.Text = percentage + " %");

                            await Task.Delay(100).ConfigureAwait(false);
                            // The label is cleared 100 ms after the last value so the final
                            // percentage stays visible briefly.
                            this.RunOnUi(() => this.lbl_process_killsw.Text = string.Empty);
                        }
                    }
                    else
                    {
                        //// If unchecked kill switch => turned on all detected adapters into data file
                        if (LogInInfor.adaptersIni == null)
                        {
                            LogInInfor.adaptersIni = new AdaptersDetectedIni(
                                                        Utils.currentRealPath + "\\" + Constants.adaptersDetectedFile,
                                                        Constants.passwordCrypto);
                        }

                        // A null or empty list skips all progress reporting, but statusAdapters is
                        // still set true and the button enabled below.
                        List<AdapterEntity> listAdapters = LogInInfor.adaptersIni.ReadAllContent();
                        if (listAdapters != null && listAdapters.Count > 0)
                        {
                            int percentage = 2, percentCheckInternet = 5;
                            this.RunOnUi(() => this.lbl_process_killsw.Text = percentage + " %");

                            //// Enable each adapter
                            int percentInRest = 100 - percentage - percentCheckInternet;
                            int maxCount = listAdapters.Count;
                            // Here 93 points are shared, because 2 % is shown at start and 5 % is
                            // added at the end. With 4 adapters, stepPercent is 23 and
                            // finishPercent is 1, giving 2 + 92 + 1 + 5 = 100.
                            int stepPercent = percentInRest / maxCount;
                            if (stepPercent == 0)
                            {
                                stepPercent = 1;
                                // For example, with 200 adapters the step becomes 1 and maxCount
                                // becomes 93, so only the first 93 adapters advance progress: 2 +
                                // 93 + 5 = 100.
                                maxCount = percentInRest;
                            }

                            int finishPercent = percentInRest % maxCount;

                            int count = 1;
                            foreach (var eachAdapter in listAdapters)
                            {
                                // Adapters are re-enabled by the names stored when they were
                                // disabled, not matched against what is currently installed.
                                LogInInfor.netAdapter.Enable(eachAdapter.Name);

                                //// Avoid ... % after percent value 100
                                if (count <= maxCount)
                                {
                                    percentage += stepPercent;
                                    this.RunOnUi(() => this.lbl_process_killsw.Text = percentage + " %");
                                }

                                // Counting every adapter stops percentage from rising once more
                                // adapters than maxCount have been processed.
                                count++;
                            }

                            if (finishPercent > 0)
                            {
                                if (finishPercent <= 2)
                                {
                                    percentage += finishPercent;
                                    this.RunOnUi(() => this.lbl_process_killsw.Text = percentage + " %");
                                }
                                else
                                {
                                    while (finishPercent >= 2)
                                    {
                                        percentage += 2;
                                        finishPercent -= 2;
                                        this.RunOnUi(() => this.lbl_process_killsw.Text = percentage + " %");
                                    }

                                    percentage += finishPercent;
                                    this.RunOnUi(() => this.lbl_process_killsw.Text = percentage + " %");
                                }
                            }

                            // Adds the last 5 points, bringing the total to 100 in the traced
                            // examples above.
                            percentage += percentCheckInternet;
                            this.RunOnUi(() => this.lbl_process_killsw.Text = percentage + " %");

                            // Runs right after the 100 % update with no delay, so that value may
                            // barely be visible.
                            this.RunOnUi(() => this.lbl_process_killsw.Text = string.Empty);
                        }

                        //// Set status adapters = true
                        LogInInfor.statusAdapters = true;

                        //// Enable button continue
                        this.RunOnUi(() => this.btn_goto_login.Enabled = true);
                    }

                    /* UNDER 1 SECOND IS OK! */
                    await Task.Delay(100).ConfigureAwait(false);
                    // Re-enabled only after the branch has finished, so the next toggle cannot
                    // overlap this run.
                    this.RunOnUi(() => this.ckb_temp_turnoff_killw.Enabled = true);
                }
                catch (Exception ex)
                {
                    // On any exception the outcome is logged, the awaited task reports false, and
                    // the checkbox is unlocked again. Adapters already switched stay as they are.
                    logger.Error(ex, "Switching adapters failed");
                    _taskKillSw.SetResult(false);
                    this.RunOnUi(() => this.ckb_temp_turnoff_killw.Enabled = true);
                    // Returning here keeps the SetResult(true) below from running, because a
                    // TaskCompletionSource accepts only one result.
                    return;
                }

                // Reached only when the work completed without an exception, so the returned
                // task completes with true.
                _taskKillSw.SetResult(true);
            }).ConfigureAwait(false);

            // Returned at once; it completes when the worker calls SetResult.
            return _taskKillSw.Task;
        }

        /// <summary>
        /// Runs the action on the UI thread.
        /// </summary>
        /// <param name="action">The action.</param>
        private void RunOnUi(Action action)
        {
            // Invoke is synchronous, so lambdas that capture percentage read the value at the
            // moment of the call; with an asynchronous post they could see a later value.
            if (this.InvokeRequired)
            {
                this.Invoke(action);
            }
            else
            {
                action();
            }
        }

        /// <summary>
        /// The task kill internet.
        /// </summary>
        /// <returns>The <see cref="Task"/>.</returns>
        public Task<bool> TaskKillInternet()
        {
            // Completes with true whether or not the work inside throws, because the exception is
            // caught and SetResult(true) follows.
            var _taskKillInternet = new TaskCompletionSource<bool>();

            Task.Run(async () =>
            {
                try
                {
                    // Checkbox is locked while LogInInfor.netAdapter disables all adapters, then
                    // unlocked 100 ms later.
                    this.ckb_temp_turnoff_killw.Enabled = false;

                    //// Kill internet connection
                    LogInInfor.netAdapter.DisableAllAdapters();

                    await Task.Delay(100).ConfigureAwait(false);
                    this.ckb_temp_turnoff_killw.Enabled = true;
                }
                catch (Exception)
                {
                }

                // Set after the try/catch, so both the normal and the exception path reach it
                // exactly once.
                _taskKillInternet.SetResult(true);
            }).ConfigureAwait(false);

            return _taskKillInternet.Task;
        }

        /// <summary>
        /// The linklbl_newpassword_ link clicked.
        /// </summary>
        /// <param name="sender">The sender<see cref="object"/>.</param>
        /// <param name="e">The e<see cref="LinkLabelLinkClickedEventArgs"/>.</param>
        private void Linklbl_newpassword_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Marks the link visited before opening the reset-password address from Constants.
            this.linklbl_newpassword.LinkVisited = true;
            //// Navigate to reset password site
            Core.BaseUtils.VisitLink(Constants.resetPasswordLink);
        }

        /// <summary>
        /// The linklbl_createaccount_ link clicked.
        /// </summary>
        /// <param name="sender">The sender<see cref="object"/>.</param>
        /// <param name="e">The e<see cref="LinkLabelLinkClickedEventArgs"/>.</param>
        private void Linklbl_createaccount_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Marks the link visited before opening the create-account address from Constants.
            this.linklbl_createaccount.LinkVisited = true;
            //// Navigate to create account site
            Core.BaseUtils.VisitLink(Constants.createAccountLink);
        }

        /// <summary>
        /// The linklbl_createaccount_mouse enter.
        /// </summary>
        /// <param name="sender">The sender<see cref="object"/>.</param>
        /// <param name="e">The e<see cref="EventArgs"/>.</param>
        private void Linklbl_createaccount_MouseEnter(object sender, EventArgs e)
        {
            // Hover color comes from Constants, and MouseLeave restores DodgerBlue.
            this.linklbl_createaccount.LinkColor = Constants.enterControlForceColorLink;
        }

        /// <summary>
        /// The linklbl_createaccount_mouse leave.
        /// </summary>
        /// <param name="sender">The sender<see cref="object"/>.</param>
        /// <param name="e">The e<see cref="EventArgs"/>.</param>
        private void Linklbl_createaccount_MouseLeave(object sender, EventArgs e)
        {
            // DodgerBlue matches the LinkColor set in InitializeComponent, so leaving restores the
            // initial look.
            this.linklbl_createaccount.LinkColor = Color.DodgerBlue;
        }

        /// <summary>
        /// The linklbl_newpassword_mouse enter.
        /// </summary>
        /// <param name="sender">The sender<see cref="object"/>.</param>
        /// <param name="e">The e<see cref="EventArgs"/>.</param>
        private void Linklbl_newpassword_MouseEnter(object sender, EventArgs e)
        {
            // Same hover highlight as the create-account link.
            this.linklbl_newpassword.LinkColor = Constants.enterControlForceColorLink;
        }

        /// <summary>
        /// The linklbl_newpassword_mouse leave.
        /// </summary>
        /// <param name="sender">The sender<see cref="object"/>.</param>
        /// <param name="e">The e<see cref="EventArgs"/>.</param>
        private void Linklbl_newpassword_MouseLeave(object sender, EventArgs e)
        {
            // Restores the designer's initial LinkColor.
            this.linklbl_newpassword.LinkColor = Color.DodgerBlue;
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // components is never assigned in InitializeComponent, so it stays null and only the
            // base disposal runs.
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }

            // Base disposal still runs the usual Control cleanup, including disposal of the child
            // controls added in InitializeComponent.
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.ckb_temp_turnoff_killw = new System.Windows.Forms.CheckBox();
            this.btn_goto_login = new System.Windows.Forms.Button();
            this.lbl_title_login = new System.Windows.Forms.Label();
            this.linklbl_newpassword = new System.Windows.Forms.LinkLabel();
            this.linklbl_createaccount = new System.Windows.Forms.LinkLabel();
            this.lbl_comment1 = new System.Windows.Forms.Label();
            this.lbl_comment2 = new System.Windows.Forms.Label();
            this.lbl_process_killsw = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // ckb_temp_turnoff_killw
            // 
            this.ckb_temp_turnoff_killw.Font = new System.Drawing.Font("Times New Roman", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ckb_temp_turnoff_killw.Location = new System.Drawing.Point(27, 225);
            this.ckb_temp_turnoff_killw.Name = "ckb_temp_turnoff_killw";
            this.ckb_temp_turnoff_killw.Size = new System.Drawing.Size(298, 24);
            this.ckb_temp_turnoff_killw.TabIndex = 35;
            this.ckb_temp_turnoff_killw.Text = "Temporarily turn off Kill Switch";
            this.ckb_temp_turnoff_killw.UseVisualStyleBackColor = true;
            this.ckb_temp_turnoff_killw.CheckStateChanged += new System.EventHandler(this.Ckb_temp_turnoff_killw_CheckStateChanged);
            // 
            // btn_goto_login
            // 
            this.btn_goto_login.BackColor = System.Drawing.Color.SteelBlue;
            this.btn_goto_login.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btn_goto_login.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn_goto_login.Font = new System.Drawing.Font("Times New Roman", 12.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btn_goto_login.ForeColor = System.Drawing.SystemColors.ControlLightLight;
            this.btn_goto_login.Location = new System.Drawing.Point(82, 390);
            this.btn_goto_login.Name = "btn_goto_login";
            this.btn_goto_login.Size = new System.Drawing.Size(158, 37);
            this.btn_goto_login.TabIndex = 36;
            this.btn_goto_login.Text = "CONTINUE";
            this.btn_goto_login.UseVisualStyleBackColor = false;
            this.btn_goto_login.Click += new System.EventHandler(this.Btn_goto_login_Click);
            // 
            // lbl_title_login
            // 
            this.lbl_title_login.Font = new System.Drawing.Font("Times New Roman", 15F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_title_login.ForeColor = System.Drawing.SystemColors.Highlight;
            this.lbl_title_login.Location = new System.Drawing.Point(27, 95);
            this.lbl_title_login.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lbl_title_login.Name = "lbl_title_login";
            this.lbl_title_login.Size = new System.Drawing.Size(277, 36);
            this.lbl_title_login.TabIndex = 39;
            this.lbl_title_login.Text = "Security with QUAVOVIA.example";
            this.lbl_title_login.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // linklbl_newpassword
            // 
            this.linklbl_newpassword.Cursor = System.Windows.Forms.Cursors.Hand;
            this.linklbl_newpassword.Font = new System.Drawing.Font("Times New Roman", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.linklbl_newpassword.LinkColor = System.Drawing.Color.DodgerBlue;
            this.linklbl_newpassword.Location = new System.Drawing.Point(0, 485);
            this.linklbl_newpassword.Name = "linklbl_newpassword";
            this.linklbl_newpassword.Padding = new System.Windows.Forms.Padding(20, 0, 0, 0);
            this.linklbl_newpassword.Size = new System.Drawing.Size(153, 23);
            this.linklbl_newpassword.TabIndex = 37;
            this.linklbl_newpassword.TabStop = true;
            this.linklbl_newpassword.Text = "Get new password";
            this.linklbl_newpassword.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.Linklbl_newpassword_LinkClicked);
            this.linklbl_newpassword.MouseEnter += new System.EventHandler(this.Linklbl_newpassword_MouseEnter);
            this.linklbl_newpassword.MouseLeave += new System.EventHandler(this.Linklbl_newpassword_MouseLeave);
            // 
            // linklbl_createaccount
            // 
            this.linklbl_createaccount.Cursor = System.Windows.Forms.Cursors.Hand;
            this.linklbl_createaccount.Font = new System.Drawing.Font("Times New Roman", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.linklbl_createaccount.LinkColor = System.Drawing.Color.DodgerBlue;
            this.linklbl_createaccount.Location = new System.Drawing.Point(159, 485);
            this.linklbl_createaccount.Name = "linklbl_createaccount";
            this.linklbl_createaccount.Padding = new System.Windows.Forms.Padding(0, 0, 20, 0);
            this.linklbl_createaccount.Size = new System.Drawing.Size(178, 23);
            this.linklbl_createaccount.TabIndex = 38;
            this.linklbl_createaccount.TabStop = true;
            this.linklbl_createaccount.Text = "Create account";
            this.linklbl_createaccount.TextAlign = System.Drawing.ContentAlignment.TopRight;
            this.linklbl_createaccount.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.Linklbl_createaccount_LinkClicked);
            this.linklbl_createaccount.MouseEnter += new System.EventHandler(this.Linklbl_createaccount_MouseEnter);
            this.linklbl_createaccount.MouseLeave += new System.EventHandler(this.Linklbl_createaccount_MouseLeave);
            // 
            // lbl_comment1
            // 
            this.lbl_comment1.Font = new System.Drawing.Font("Times New Roman", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_comment1.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lbl_comment1.Location = new System.Drawing.Point(27, 250);
            this.lbl_comment1.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lbl_comment1.Name = "lbl_comment1";
            this.lbl_comment1.Size = new System.Drawing.Size(304, 24);
            this.lbl_comment1.TabIndex = 45;
            this.lbl_comment1.Text = "We can\'t log you in while Kill Switch on.";
            this.lbl_comment1.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // lbl_comment2
            // 
            this.lbl_comment2.Font = new System.Drawing.Font("Times New Roman", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_comment2.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lbl_comment2.Location = new System.Drawing.Point(27, 276);
            this.lbl_comment2.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lbl_comment2.Name = "lbl_comment2";
            this.lbl_comment2.Size = new System.Drawing.Size(312, 20);
            this.lbl_comment2.TabIndex = 45;
            this.lbl_comment2.Text = "It will be turned on automatically after you log in";
            // 
            // lbl_process_killsw
            // 
            this.lbl_process_killsw.Font = new System.Drawing.Font("Times New Roman", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_process_killsw.Location = new System.Drawing.Point(146, 324);
            this.lbl_process_killsw.Name = "lbl_process_killsw";
            this.lbl_process_killsw.Size = new System.Drawing.Size(45, 36);
            this.lbl_process_killsw.TabIndex = 46;
            // 
            // PanelBeforeLogin
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.lbl_process_killsw);
            this.Controls.Add(this.lbl_comment2);
            this.Controls.Add(this.lbl_comment1);
            this.Controls.Add(this.linklbl_createaccount);
            this.Controls.Add(this.linklbl_newpassword);
            this.Controls.Add(this.ckb_temp_turnoff_killw);
            this.Controls.Add(this.btn_goto_login);
            this.Controls.Add(this.lbl_title_login);
            this.Name = "PanelBeforeLogin";
            this.Size = new System.Drawing.Size(337, 555);
            this.ResumeLayout(false);
        }
        #endregion
    }
}
