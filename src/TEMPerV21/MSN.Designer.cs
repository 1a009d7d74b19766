using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using TEMPerV21.Properties;
namespace TEMPerV21
{
    partial class MSN
    {
        /// <summary>
        /// 必要なデザイナ変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// 使用されているリソースに、後処理を実行します。
        /// </summary>
        /// <param name="disposing">マネージ リソースが破棄される場合 true、破棄されない場合は false です。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        /// <summary>
        /// デザイナ サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(MSN));
            msnAutoLogin = new CheckBox();
            msnClose = new Button();
            msnLbTime = new Label();
            msnLogin_panel = new Panel();
            msnStatus = new Label();
            msnMessage = new Label();
            txtAccount = new TextBox();
            label2 = new Label();
            txtPassword = new TextBox();
            msnLoginOkShow = new Button();
            msnTreeView = new TreeView();
            msnWait = new PictureBox();
            msnLoginFalsely = new PictureBox();
            msnClose1 = new PictureBox();
            msnLogin_panel.SuspendLayout();
            ((ISupportInitialize)msnWait).BeginInit();
            ((ISupportInitialize)msnLoginFalsely).BeginInit();
            ((ISupportInitialize)msnClose1).BeginInit();
            SuspendLayout();
            // 
            // msnAutoLogin
            // 
            resources.ApplyResources(msnAutoLogin, "msnAutoLogin");
            msnAutoLogin.Name = "msnAutoLogin";
            msnAutoLogin.UseVisualStyleBackColor = true;
            msnAutoLogin.Click += new EventHandler(msnAutoLogin_Click);
            // 
            // msnClose
            // 
            resources.ApplyResources(msnClose, "msnClose");
            msnClose.Name = "msnClose";
            msnClose.UseVisualStyleBackColor = true;
            msnClose.Click += new EventHandler(msnClose_Click);
            // 
            // msnLbTime
            // 
            resources.ApplyResources(msnLbTime, "msnLbTime");
            msnLbTime.Name = "msnLbTime";
            // 
            // msnLogin_panel
            // 
            msnLogin_panel.Controls.Add(msnStatus);
            msnLogin_panel.Controls.Add(msnMessage);
            msnLogin_panel.Controls.Add(txtAccount);
            msnLogin_panel.Controls.Add(label2);
            msnLogin_panel.Controls.Add(txtPassword);
            msnLogin_panel.Controls.Add(msnLoginOkShow);
            resources.ApplyResources(msnLogin_panel, "msnLogin_panel");
            msnLogin_panel.Name = "msnLogin_panel";
            // 
            // msnStatus
            // 
            resources.ApplyResources(msnStatus, "msnStatus");
            msnStatus.Name = "msnStatus";
            // 
            // msnMessage
            // 
            resources.ApplyResources(msnMessage, "msnMessage");
            msnMessage.ForeColor = Color.Maroon;
            msnMessage.Name = "msnMessage";
            // 
            // txtAccount
            // 
            resources.ApplyResources(txtAccount, "txtAccount");
            txtAccount.Name = "txtAccount";
            // 
            // label2
            // 
            resources.ApplyResources(label2, "label2");
            label2.Name = "label2";
            // 
            // txtPassword
            // 
            resources.ApplyResources(txtPassword, "txtPassword");
            txtPassword.Name = "txtPassword";
            // 
            // msnLoginOkShow
            // 
            resources.ApplyResources(msnLoginOkShow, "msnLoginOkShow");
            msnLoginOkShow.Name = "msnLoginOkShow";
            msnLoginOkShow.UseVisualStyleBackColor = true;
            msnLoginOkShow.Click += new EventHandler(msnLogin_Click);
            // 
            // msnTreeView
            // 
            resources.ApplyResources(msnTreeView, "msnTreeView");
            msnTreeView.Name = "msnTreeView";
            msnTreeView.Nodes.AddRange(new TreeNode[] { (TreeNode)resources.GetObject("msnTreeView.Nodes") });
            // 
            // msnWait
            // 
            resources.ApplyResources(msnWait, "msnWait");
            msnWait.Name = "msnWait";
            msnWait.TabStop = false;
            // 
            // msnLoginFalsely
            // 
            resources.ApplyResources(msnLoginFalsely, "msnLoginFalsely");
            msnLoginFalsely.Name = "msnLoginFalsely";
            msnLoginFalsely.TabStop = false;
            // 
            // msnClose1
            // 
            resources.ApplyResources(msnClose1, "msnClose1");
            msnClose1.Name = "msnClose1";
            msnClose1.TabStop = false;
            // 
            // MSN
            // 
            AcceptButton = msnLoginOkShow;
            resources.ApplyResources(this, "$this");
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(msnAutoLogin);
            Controls.Add(msnClose);
            Controls.Add(msnLbTime);
            Controls.Add(msnLogin_panel);
            Controls.Add(msnTreeView);
            Controls.Add(msnWait);
            Controls.Add(msnLoginFalsely);
            Controls.Add(msnClose1);
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "MSN";
            FormClosing += new FormClosingEventHandler(MSN_FormClosing);
            Load += new EventHandler(MSN_Load);
            msnLogin_panel.ResumeLayout(false);
            msnLogin_panel.PerformLayout();
            ((ISupportInitialize)msnWait).EndInit();
            ((ISupportInitialize)msnLoginFalsely).EndInit();
            ((ISupportInitialize)msnClose1).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }
        private CheckBox msnAutoLogin;
        private Button msnClose;
        private Label msnLbTime;
        private Panel msnLogin_panel;
        private Label msnStatus;
        private Label msnMessage;
        private TextBox txtAccount;
        private Label label2;
        private TextBox txtPassword;
        private Button msnLoginOkShow;
        private TreeView msnTreeView;
        private PictureBox msnWait;
        private PictureBox msnLoginFalsely;
        private PictureBox msnClose1;
    }
}
