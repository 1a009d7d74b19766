/*
 * Runs a password-recovery dialog: the user enters an account name and an email, and if the stored
 * account has exactly that email its stored password is mailed to it. A click validates the inputs
 * on the UI thread, looks the account up on a background thread while the UI thread waits on
 * LookupCompleted, then starts a second background thread that disables the button, sends the mail
 * and re-enables it. Every user message has a Vietnamese and an English form, chosen by the utils
 * setting being 0 or not. CheckedPassword and Controlfouse repeat the checks but route focus
 * changes through Invoke.
 */
namespace TEMPerHUM
{
    using System;
    using System.Windows.Forms;
    
    public class ForgotPwdForm : System.Windows.Forms.Form
    {
        /// <summary>
        /// Delegates used with Invoke so that focus and button state are changed on the thread that
        /// owns the form's controls.
        /// </summary>
        public delegate void FouseControl(System.Windows.Forms.Control control);
        public delegate void BtnEnable(bool bl);

        private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.Panel panel1;

        private System.Windows.Forms.Button btnSend;

        private System.Windows.Forms.TextBox txLoginId;

        private System.Windows.Forms.TextBox txtEmail;

        private System.Windows.Forms.Label label2;

        private System.Windows.Forms.Label label3;

        private System.Windows.Forms.Label label1;

        private string reg = @"^\w+([-+.']\w+)*@\w+([-.]\w+)*\.\w+([-.]\w+)*$";

        public bool blloginid;
		/// <summary>
		/// Set by GetUserInfoById when the lookup ends, with or without an error; CheckedLoginId
		/// resets it before each lookup and blocks on it.
		/// </summary>
		private System.Threading.ManualResetEvent LookupCompleted =
		  new System.Threading.ManualResetEvent(false);

        /// <summary>
        /// Results handed from the lookup thread to the waiting UI thread; both are written before
        /// LookupCompleted is set and read only after WaitOne returns.
        /// </summary>
        ServerTestModel.UserInfo userInfo;

        Exception lookupError;

        string currentPwd = null;

        ServerTest.ADL.SMail m_SMail = null;

        public ForgotPwdForm()
        {
            InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Text, positions and sizes come from the form's resource file through ApplyResources, so
        /// layout changes belong there rather than in this method.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ForgotPwdForm));
            this.panel1 = new System.Windows.Forms.Panel();
            this.btnSend = new System.Windows.Forms.Button();
            this.txtEmail = new System.Windows.Forms.TextBox();
            this.txLoginId = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Controls.Add(this.btnSend);
            this.panel1.Controls.Add(this.txtEmail);
            this.panel1.Controls.Add(this.txLoginId);
            this.panel1.Controls.Add(this.label2);
            this.panel1.Controls.Add(this.label3);
            this.panel1.Controls.Add(this.label1);
            this.panel1.Name = "panel1";
            // 
            // btnSend
            // 
            resources.ApplyResources(this.btnSend, "btnSend");
            this.btnSend.Name = "btnSend";
            this.btnSend.UseVisualStyleBackColor = true;
            this.btnSend.Click += new System.EventHandler(this.btnSend_Click);
            // 
            // txtEmail
            // 
            resources.ApplyResources(this.txtEmail, "txtEmail");
            this.txtEmail.Name = "txtEmail";
            // 
            // txLoginId
            // 
            resources.ApplyResources(this.txLoginId, "txLoginId");
            this.txLoginId.Name = "txLoginId";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // ForgotPwdForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.Name = "ForgotPwdForm";
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Runs on a background thread with the trimmed login id as argument; clears both result
        /// fields first so an earlier lookup cannot leak through, and sets the event last, even
        /// after an exception.
        /// </summary>
        public void GetUserInfoById( object o)
        {
			userInfo = null;
			lookupError = null;
			try
			{
				userInfo = ServerTestBLL.UserInfoBLL.GetUserByLoginID(o.ToString());
			}
			catch (Exception ex)
			{
				lookupError = ex;
			}
			LookupCompleted.Set();
        }

        public bool CheckedLoginId(ref string pwd)
        {
            string loginorEmail = txLoginId.Text.Trim();
            string email = txtEmail.Text.Trim();
            if (loginorEmail == null || loginorEmail == "")
            {
                txLoginId.Focus();
                if (TEMPerV21.Properties.Settings.Default.utils == 0)
                {
                    System.Windows.Forms.MessageBox.Show("Tài không được để trống!");
                }
                else
                {
                    System.Windows.Forms.MessageBox.Show("Account could not be null!");
                }
                return false;
            }
            else if (email == null || email == "")
            {
                txtEmail.Focus();
                if (TEMPerV21.Properties.Settings.Default.utils == 0)
                {
                    System.Windows.Forms.MessageBox.Show("Email không được để trống!");
                }
                else
                {
                    System.Windows.Forms.MessageBox.Show("Email could not be null!");
                }
                return false;
            }
            else
            {
                bool result;
                result = System.Text.RegularExpressions.Regex.IsMatch(email, this.reg);
                if (!result)
                {
                    txtEmail.Focus();
                    txtEmail.SelectAll();
                    if (TEMPerV21.Properties.Settings.Default.utils == 0)
                    {
                        System.Windows.Forms.MessageBox.Show("Sai cú pháo Email. Vui lòng nhập lại!");
                    }
                    else
                    {
                        System.Windows.Forms.MessageBox.Show("Email is valid syntax. Please enter again!");
                    }
                    return false;
                }
                else
                {
					// Reset before starting the thread so a Set left from an earlier click cannot
					// release WaitOne before this lookup finishes; the UI thread blocks here until
					// the lookup ends, so the form does not respond meanwhile.
					LookupCompleted.Reset();
					System.Threading.Thread thr= new System.Threading.Thread(new System.Threading.ParameterizedThreadStart(GetUserInfoById));
					thr.IsBackground=true;
					thr.Start(loginorEmail);
					LookupCompleted.WaitOne();
					if (lookupError != null)
					{
						// Rethrown on the UI thread, where btnSend_Click turns it into a generic
						// error message.
						throw lookupError;
					}

                    if (userInfo == null)
                    {
                        if (TEMPerV21.Properties.Settings.Default.utils == 0)
                        {
                            System.Windows.Forms.MessageBox.Show("Tài khoản này không tồn tại trong hệ thống.");
                        }
                        else
                        {
                            System.Windows.Forms.MessageBox.Show("This account does not exist in the system.");
                        }
                        return false;
                    }
                    else
                    {
                        if (userInfo.Email.Equals(email))
                        {
                            pwd = userInfo.LoginPwd;
                            return true;
                        }
                        else
                        {
                            if (TEMPerV21.Properties.Settings.Default.utils == 0)
                            {
                                System.Windows.Forms.MessageBox.Show("Không tồn tại tài khoản sử dụng email này trong hệ thống.");
                            }
                            else
                            {
                                System.Windows.Forms.MessageBox.Show("This account does not exist in the system using this email.");
                            }
                            return false;
                        }
                    }
                }
            }
        }

		/// <summary>
		/// Same checks as CheckedLoginId, but the lookup runs on the calling thread and the outcome
		/// is left in currentPwd, set only when the account exists and its email matches.
		/// </summary>
		public void CheckedPassword()
		{
		    currentPwd = null;
			string loginorEmail = txLoginId.Text.Trim();
			string email = txtEmail.Text.Trim();
			FouseControl fControl=new FouseControl(Controlfouse);
			if (loginorEmail == null || loginorEmail == "")
			{
				this.Invoke(fControl,txLoginId);
				if (TEMPerV21.Properties.Settings.Default.utils == 0)
				{
					System.Windows.Forms.MessageBox.Show("Tài không được để trống");
				}
				else
				{
					System.Windows.Forms.MessageBox.Show("Account could not be null");
				}
			}
			if (email == null || email == "")
			{
				this.Invoke(fControl,txtEmail);
				if (TEMPerV21.Properties.Settings.Default.utils == 0)
				{
					System.Windows.Forms.MessageBox.Show("Email không được để trống");
				}
				else
				{
					System.Windows.Forms.MessageBox.Show("Email could not be null");
				}
			}
			else
			{
				bool result = System.Text.RegularExpressions.Regex.IsMatch(email, this.reg);
				if (!result)
				{
				    this.Invoke(fControl, txtEmail);
					if (TEMPerV21.Properties.Settings.Default.utils == 0)
					{
						System.Windows.Forms.MessageBox.Show("Sai cú pháp Email. Vui lòng nhập lại");
					}
					else
					{
						System.Windows.Forms.MessageBox.Show("Email is valid syntax. Please enter again");
					}
				}
			}
			ServerTestModel.UserInfo userInfo;
			userInfo = ServerTestBLL.UserInfoBLL.GetUserByLoginID(loginorEmail);

			if (userInfo == null)
			{
			    this.Invoke(fControl,txLoginId);
				if (TEMPerV21.Properties.Settings.Default.utils == 0)
				{
					System.Windows.Forms.MessageBox.Show("Tài khoản này không tồn tại trong hệ thống.");
				}
				else
				{
					System.Windows.Forms.MessageBox.Show("This account does not exist in the system.");
				}
			}
			else
			{
				if (userInfo.Email.Equals(email))
				{
				    currentPwd = userInfo.LoginPwd;
				}
				else
				{
					this.Invoke(fControl,txtEmail);
					if (TEMPerV21.Properties.Settings.Default.utils == 0)
					{
						System.Windows.Forms.MessageBox.Show("Không tồn tại tài khoản sử dụng email này trong hệ thống.");
					}
					else
					{
						System.Windows.Forms.MessageBox.Show("This account does not exist in the system using this email.");
					}
				}

			}
		}
		
		/// <summary>
		/// Focuses the box and selects all its text so the user can retype it; CheckedPassword
		/// calls it through Invoke.
		/// </summary>
		public void Controlfouse(System.Windows.Forms.Control con)
		{
			System.Windows.Forms.TextBox textb=con as System.Windows.Forms.TextBox;
			textb.Focus();
			textb.SelectAll();
		}

        /// <summary>
        /// Builds subject and body in the language chosen by utils, inserting the login id and
        /// password between fixed Language strings, then calls SetmsgUn, Login and SendMails on a
        /// new SMail in that order. The array holds the configured account address, the recipient,
        /// the subject, two empty strings and the body; the bool from SendMails selects the success
        /// or failure message.
        /// </summary>
        public void SendEmialPwd(string loginid, string pwd, string emial)
        {

            m_SMail = new ServerTest.ADL.SMail(Language.lbEmailSmtp, Language.lbEmailEmail, Language.lbEmailPassword);
            String subject = "";
            if (TEMPerV21.Properties.Settings.Default.utils == 0)
            {
                subject = Language.dnLostPassSubVi;
            }
            else
            {
                subject = Language.dnLostPassSubEn;
            }

            string msgs = "";
            if (TEMPerV21.Properties.Settings.Default.utils == 0)
            {
                msgs = msgs + Language.dnLostPassMsgVi1 + loginid + Language.dnLostPassMsgVi2 + pwd;
                msgs += Language.dnLostPassMsgVi3;
                msgs += Language.dnLostPassMsgVi4;
                msgs += Language.dnLostPassMsgVi5;
            }
            else
            {
                msgs = msgs + Language.dnLostPassMsgEn1 + loginid + Language.dnLostPassMsgEn2 + pwd;
                msgs += Language.dnLostPassMsgEn3;
                msgs += Language.dnLostPassMsgEn4;
                msgs += Language.dnLostPassMsgEn5;
            }

            string[] arrMess ={ Language.lbEmailEmail, emial, subject, "", "", msgs };

            m_SMail.SetmsgUn(arrMess);
            m_SMail.Login();
            bool msg = m_SMail.SendMails();
            if (msg)
            {
                if (TEMPerV21.Properties.Settings.Default.utils == 0)
                {
                    System.Windows.Forms.MessageBox.Show(Language.dnSendSuccessPassVi);
                }
                else
                {
                    System.Windows.Forms.MessageBox.Show(Language.dnSendSuccessPassEn);
                }

            }
            else
            {
                if (TEMPerV21.Properties.Settings.Default.utils == 0)
                {
                    System.Windows.Forms.MessageBox.Show(Language.dnSendFailPassVi);
                }
                else
                {
                    System.Windows.Forms.MessageBox.Show(Language.dnSendFailPassEn);
                }
            }


        }

        public void EnableButton(bool bl)
        {
            btnSend.Enabled = bl;
        }

		/// <summary>
		/// Runs on the background thread started by btnSend_Click, with the password as argument.
		/// The button is toggled through Invoke only while the form has a window handle, since
		/// Invoke needs one; it stays disabled during the send and a further 300 ms, so it cannot
		/// be clicked meanwhile.
		/// </summary>
		public void SendEmial(  object pwd)
		{

			string loginorEmial = txLoginId.Text.Trim();
			string email = txtEmail.Text.Trim();
            BtnEnable bnEnable=new BtnEnable(EnableButton);
			if (this.IsHandleCreated)
			{
                this.Invoke(bnEnable, false);
			}
		    SendEmialPwd(loginorEmial, pwd.ToString(), email);
			System.Threading.Thread.Sleep(300);
			if (this.IsHandleCreated)
			{
                this.Invoke(bnEnable, true);
			}

		}



        /// <summary>
        /// Validation and lookup happen synchronously here; only after they succeed does sending
        /// move to a background thread, so the click returns while the mail goes out. Any exception
        /// from the checks shows one generic error message.
        /// </summary>
        private void btnSend_Click(object sender, System.EventArgs e)
        {
			try
			{
				string pwd = "";
				if (this.CheckedLoginId(ref pwd))
				{
					System.Threading.Thread thr=new System.Threading.Thread(new System.Threading.ParameterizedThreadStart(SendEmial));
					thr.IsBackground=true;
					thr.Start( pwd);
				}
			}
			catch(Exception)
			{
				if(TEMPerV21.Properties.Settings.Default.utils==0)
				{
					MessageBox.Show("Lỗi trong quá trình kiểm tra Email.");
				}
				else
				{
					MessageBox.Show("Error checked Email.");
				}
			}



        }
    }
}
