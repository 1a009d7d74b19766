using System.ComponentModel;
using System.Windows.Forms;

namespace TestClient
{
    partial class frmClient
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private IContainer components = null;

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// 设计器支持所需的方法 - 不要使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            components = new Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(frmClient));
            lblAccount = new Label();
            txtAccount = new TextBox();
            lblPassword = new Label();
            txtPassword = new TextBox();
            btnLogin = new Button();
            btnForgot = new Button();
            lstUsers = new ListBox();
            btnRefresh = new Button();
            txtRemark = new TextBox();
            btnRemark = new Button();
            btnCurrent = new Button();
            btnHighLow = new Button();
            txtLog = new TextBox();
            timerHeart = new Timer(components);
            SuspendLayout();
            // 
            // lblAccount
            // 
            resources.ApplyResources(lblAccount, "lblAccount");
            lblAccount.Name = "lblAccount";
            // 
            // txtAccount
            // 
            resources.ApplyResources(txtAccount, "txtAccount");
            txtAccount.Name = "txtAccount";
            // 
            // lblPassword
            // 
            resources.ApplyResources(lblPassword, "lblPassword");
            lblPassword.Name = "lblPassword";
            // 
            // txtPassword
            // 
            resources.ApplyResources(txtPassword, "txtPassword");
            txtPassword.Name = "txtPassword";
            // 
            // btnLogin
            // 
            resources.ApplyResources(btnLogin, "btnLogin");
            btnLogin.Name = "btnLogin";
            btnLogin.UseVisualStyleBackColor = true;
            btnLogin.Click += new System.EventHandler(btnLogin_Click);
            // 
            // btnForgot
            // 
            resources.ApplyResources(btnForgot, "btnForgot");
            btnForgot.Name = "btnForgot";
            btnForgot.UseVisualStyleBackColor = true;
            btnForgot.Click += new System.EventHandler(btnForgot_Click);
            // 
            // lstUsers
            // 
            resources.ApplyResources(lstUsers, "lstUsers");
            lstUsers.Name = "lstUsers";
            // 
            // btnRefresh
            // 
            resources.ApplyResources(btnRefresh, "btnRefresh");
            btnRefresh.Name = "btnRefresh";
            btnRefresh.UseVisualStyleBackColor = true;
            btnRefresh.Click += new System.EventHandler(btnRefresh_Click);
            // 
            // txtRemark
            // 
            resources.ApplyResources(txtRemark, "txtRemark");
            txtRemark.Name = "txtRemark";
            // 
            // btnRemark
            // 
            resources.ApplyResources(btnRemark, "btnRemark");
            btnRemark.Name = "btnRemark";
            btnRemark.UseVisualStyleBackColor = true;
            btnRemark.Click += new System.EventHandler(btnRemark_Click);
            // 
            // btnCurrent
            // 
            resources.ApplyResources(btnCurrent, "btnCurrent");
            btnCurrent.Name = "btnCurrent";
            btnCurrent.UseVisualStyleBackColor = true;
            btnCurrent.Click += new System.EventHandler(btnCurrent_Click);
            // 
            // btnHighLow
            // 
            resources.ApplyResources(btnHighLow, "btnHighLow");
            btnHighLow.Name = "btnHighLow";
            btnHighLow.UseVisualStyleBackColor = true;
            btnHighLow.Click += new System.EventHandler(btnHighLow_Click);
            // 
            // txtLog
            // 
            resources.ApplyResources(txtLog, "txtLog");
            txtLog.Name = "txtLog";
            txtLog.ReadOnly = true;
            // 
            // timerHeart
            // 
            timerHeart.Interval = 10000;
            timerHeart.Tick += new System.EventHandler(timerHeart_Tick);
            // 
            // frmClient
            // 
            AcceptButton = btnLogin;
            resources.ApplyResources(this, "$this");
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(lblAccount);
            Controls.Add(txtAccount);
            Controls.Add(lblPassword);
            Controls.Add(txtPassword);
            Controls.Add(btnLogin);
            Controls.Add(btnForgot);
            Controls.Add(lstUsers);
            Controls.Add(btnRefresh);
            Controls.Add(txtRemark);
            Controls.Add(btnRemark);
            Controls.Add(btnCurrent);
            Controls.Add(btnHighLow);
            Controls.Add(txtLog);
            FormBorderStyle = FormBorderStyle.FixedSingle;
            MaximizeBox = false;
            Name = "frmClient";
            FormClosing += new FormClosingEventHandler(frmClient_FormClosing);
            ResumeLayout(false);
            PerformLayout();
        }

        private Label lblAccount;
        private TextBox txtAccount;
        private Label lblPassword;
        private TextBox txtPassword;
        private Button btnLogin;
        private Button btnForgot;
        private ListBox lstUsers;
        private Button btnRefresh;
        private TextBox txtRemark;
        private Button btnRemark;
        private Button btnCurrent;
        private Button btnHighLow;
        private TextBox txtLog;
        private Timer timerHeart;
    }
}
