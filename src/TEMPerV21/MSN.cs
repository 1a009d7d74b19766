/*
 * Runs a sign-in window for a Messenger account and answers chat messages with the latest sensor
 * readings. Login starts either from the login button or, when auto-login is saved, from form
 * load. Both paths check the network, hide the inputs, show the wait image and run loginMSN on a
 * background delegate. loginMSN connects while a counter thread posts elapsed seconds, then
 * synchronizes the contact list, whose completion event fills the tree. Replies use Japanese or
 * English text depending on Settings.Default.utils, and background work reaches the UI only
 * through BeginInvoke with the private delegate types.
 */
using System;
using System.Windows.Forms;
using System.Threading;
using TEMPerV21.Properties;
using System.Runtime.InteropServices;
using System.Security.Cryptography;
using System.Text;
using DotMSN;

namespace TEMPerV21
{
    public partial class MSN : Form
    {
        /// <summary>
        /// Replaced with a new instance on each login attempt; the close button and the sync
        /// handler both act on whichever instance is current.
        /// </summary>
        private Messenger messenger = null;
        /// <summary>
        /// Received reads its type and readings once sensor data exists, so this must be assigned
        /// before a '？' message reaches that point.
        /// </summary>
        public TEMPer2 temper;
        /// <summary>
        /// Returns true when Windows reports an internet connection; both login paths use it as a
        /// gate, and the flags written to state are not read.
        /// </summary>
        [DllImport("wininet.dll", EntryPoint = "InternetGetConnectedState")]
        private static extern Boolean InternetGetConnectedState(ref Int32 state, Int32 reservedValue);
        public MSN()
        {
            InitializeComponent();
        }
        /// <summary>
        /// Runs off the UI thread via ConnectDelegate. Connect blocks, so a separate CountSecond
        /// thread shows the elapsed time meanwhile and is aborted once Connect returns or throws.
        /// </summary>
        private void loginMSN()
        {
            Thread msnthread = null;
            messenger = new Messenger();
            try
            {
                if (messenger.Connected == false)
                {
                    messenger.SynchronizationCompleted += new Messenger.SynchronizationCompletedHandler(this.SynchCompletedHandler);
                    messenger.ConversationCreated += new Messenger.ConversationCreatedHandler(this.ConversationCreatedHandler);
                    msnthread = new Thread(new ThreadStart(CountSecond));
                    msnthread.Start();
                    messenger.Connect(txtAccount.Text, txtPassword.Text);
                    msnthread.Abort();
                    // The status label switches from the seconds count to the account text
                    // followed by two spaces and Connected.
                    BeginInvoke(new ShowMessageDelegate(ShowStatus), txtAccount.Text + "  Connected");
                    messenger.SynchronizeList();
                }
            }
            catch (Exception)
            {
                // On any failure the status text is cleared and the login inputs are restored; the
                // counter is aborted only if its thread was already created.
                BeginInvoke(new ShowMessageDelegate(ShowStatus), "");
                BeginInvoke(new ShowLoginDelegate(ResetLogin));
                if (Settings.Default.utils == 1)
                {
                    MessageBox.Show("ログインに失敗しました");
                }
                else
                {
                    MessageBox.Show("Cannot login");
                }
                if (msnthread != null)
                {
                    msnthread.Abort();
                }
            }
        }
        private void ConversationCreatedHandler(Messenger sender, ConversationEventArgs e)
        {
            // Every new conversation gets a greeting on join and the '？' responder for its
            // messages.
            e.Conversation.ContactJoin += new Conversation.ContactJoinHandler(Join);
            e.Conversation.MessageReceived += new Conversation.MessageReceivedHandler(Received);
        }
        private void Received(Conversation sender, MessageEventArgs e)
        {
            // Only the full-width question mark triggers readings; any other text gets the prompt,
            // and until TEMPer2.vsensor is set the reply is a wait notice.
            if (e.Message.Text == "？")
            {
                if (TEMPer2.vsensor == null)
                {
                    if (Settings.Default.utils == 1)
                    {
                        sender.SendMessage("データをご受取中です、ちょっとお待ちしてください");
                    }
                    else
                    {
                        sender.SendMessage("Waiting for receiving data...");
                    }
                    return;
                }
                string tempstr = "";
                // Type 2 sends only the four temperature figures; any other type adds a block
                // built from temper's temp, maxtemp, mintemp and avgtemp with percent signs.
                // Values use one decimal, so 23.456 becomes 23.5.
                if (temper.type != 2)
                {
                    tempstr = "温度=" + TEMPer2.vsensor.Temperature.ToString("0.0") + "℃" +
                        ",最高=" + TEMPer2.vsensor.TempMax.ToString("0.0") + "℃" +
                        ",最底=" + TEMPer2.vsensor.TempMin.ToString("0.0") + "℃" +
                        ",平均=" + TEMPer2.vsensor.TempAvg.ToString("0.0") + "℃" +
                        "\n" + "\n湿度=" + temper.temp.ToString("0.0") + "%" +
                        ",最高=" + temper.maxtemp.ToString("0.0") + "%" +
                        ",最底=" + temper.mintemp.ToString("0.0") + "%" +
                        ",平均=" + temper.avgtemp.ToString("0.0") + "%";
                }
                else
                {
                    tempstr = "温度=" + TEMPer2.vsensor.Temperature.ToString("0.0") + "℃" +
                        ",最高=" + TEMPer2.vsensor.TempMax.ToString("0.0") + "℃" +
                        ",最底=" + TEMPer2.vsensor.TempMin.ToString("0.0") + "℃" +
                        ",平均=" + TEMPer2.vsensor.TempAvg.ToString("0.0") + "℃";
                }
                sender.SendMessage(tempstr);
            }
            else
            {
                sender.SendMessage("「？」を入力してください");
            }
        }
        private void Join(Conversation sender, ContactEventArgs e)
        {
            if (Settings.Default.utils == 1)
            {
                sender.SendMessage("受信するには「？」を入力してください");
            }
            else
            {
                sender.SendMessage("Please input「？」to receive temperature");
            }
        }
        /// <summary>
        /// Sets the owner to Busy, swaps the wait image for the online image, and posts one
        /// AddContactNode per contact in AllList.
        /// </summary>
        private void SynchCompletedHandler(Messenger sender, EventArgs e)
        {
            messenger.Owner.Status = MSNStatus.Busy;
            BeginInvoke(new ShowOnlineDelegate(ShowOnline));
            foreach (Contact contact in messenger.AllList)
            {
                BeginInvoke(new AddContactDelegate(AddContactNode), "msn", "msn", contact.Name);
            }
        }
        private void msnLogin_Click(object sender, EventArgs e)
        {
            try
            {
                // The account name is saved even when the login is then refused.
                Settings.Default.MSNname = txtAccount.Text;
                Settings.Default.Save();
                int state = 0;
                if (InternetGetConnectedState(ref state, 0))
                {
                    // Requires an '@' in the account and a password longer than five characters:
                    // 'pass12' passes, 'pass1' is refused.
                    if (txtAccount.Text.Contains("@") && txtPassword.Text.Length > 5)
                    {
                        messenger = new Messenger();
                        txtAccount.Hide();
                        txtPassword.Hide();
                        msnClose1.Hide();
                        msnLoginFalsely.Hide();
                        msnWait.Show();
                        // Calling BeginInvoke on the delegate runs loginMSN on a thread-pool
                        // thread, so the form stays responsive while Connect blocks.
                        ConnectDelegate c = new ConnectDelegate(loginMSN);
                        c.BeginInvoke(null, null);
                    }
                    else
                    {
                        if (Settings.Default.utils == 0)
                        {
                            MessageBox.Show("Fill in Account and Password");
                        }
                        else
                        {
                            MessageBox.Show("ID・PassWordが入力されていない");
                        }
                    }
                }
                else
                {
                    if (Settings.Default.utils == 0)
                    {
                        MessageBox.Show("Please check your network!");
                    }
                    else
                    {
                        MessageBox.Show("ネットワークをご確認ください。");
                    }
                }
            }
            catch (Exception ex)
            { MessageBox.Show(ex.Message); }
        }

        private void msnClose_Click(object sender, EventArgs e)
        {
            // Only a live connection is taken offline and its contact nodes cleared; in every case
            // the login panel returns and the timer label and close button hide.
            if (messenger.Connected == true)
            {
                messenger.Owner.Status = MSNStatus.Offline;
                messenger.CloseConnection();
                msnLoginFalsely.Hide();
                msnClose1.Show();
                txtAccount.Show(); txtPassword.Show();
                if (msnTreeView.Nodes[0].Nodes.Count != 0)
                {
                    msnTreeView.Nodes[0].Nodes.Clear();
                }
            }
            msnLogin_panel.Visible = true;
            msnLbTime.Visible = false;
            msnClose.Visible = false;
        }
        private void ShowOnline()
        {
            msnWait.Hide();
            msnLoginFalsely.Show();
        }
        /// <summary>
        /// Root node 0 comes from the designer resources; a placeholder child saying the account
        /// has no contacts, in either language, is removed before the first name is added.
        /// </summary>
        private void AddContactNode(string icon, string image, string name)
        {
            if (msnTreeView.Nodes[0].Nodes.Count != 0)
            {
                if (msnTreeView.Nodes[0].Nodes[0].Text == "このアカウントにはコンタクトが一人もいません。" ||
                msnTreeView.Nodes[0].Nodes[0].Text == "The account has no contact")
                {
                    msnTreeView.Nodes[0].Nodes.RemoveAt(0);
                }
            }
            msnTreeView.Nodes[0].Nodes.Add(name);
        }
        /// <summary>
        /// Restores the entry view after a failed login: the wait and online images hide and the
        /// inputs reappear.
        /// </summary>
        private void ResetLogin()
        {
            msnWait.Hide();
            msnLoginFalsely.Hide();
            msnClose1.Show();
            txtAccount.Show();
            txtPassword.Show();
            msnMessage.Hide();
        }
        /// <summary>
        /// Loops until loginMSN aborts it, posting '1  s', '2  s' and so on once per second to
        /// ShowStatus.
        /// </summary>
        private void CountSecond()
        {
            string msnTime = "";
            int count = 1;
            while (true)
            {
                msnTime = count.ToString() + "  s";
                BeginInvoke(new ProgressDelegate(ShowStatus), msnTime);
                count += 1;
                Thread.Sleep(1000);
            }
        }
        /// <summary>
        /// Any status text hides the login panel and shows the time label and close button, so the
        /// first call switches the form to its connecting view.
        /// </summary>
        private void ShowStatus(string str)
        {
            msnLogin_panel.Visible = false;
            msnLbTime.Visible = true;
            msnClose.Visible = true;
            msnLbTime.Text = str;
        }

        private void msnAutoLogin_Click(object sender, EventArgs e)
        {
            // Checking stores the account and the password encrypted with DPAPI for the current
            // Windows user, Base64-encoded; GetMSNInfomation reverses this. Unchecking clears the
            // stored password.
            if (msnAutoLogin.Checked == true)
            {
                Settings.Default.MSNAutoLogin = true;
                Settings.Default.MSNname = txtAccount.Text;
                Settings.Default.MSNpassword = Convert.ToBase64String(ProtectedData.Protect(Encoding.UTF8.GetBytes(txtPassword.Text), null, DataProtectionScope.CurrentUser));
                Settings.Default.Save();
            }
            else
            {
                Settings.Default.MSNAutoLogin = false;
                Settings.Default.MSNpassword = "";
                Settings.Default.Save();
            }
        }
        /// <summary>
        /// Refills the inputs from settings on load; an empty stored password skips decryption.
        /// With auto-login on and a connection present it starts the same login sequence as the
        /// button, otherwise it leaves the form idle.
        /// </summary>
        private void GetMSNInfomation()
        {
            txtAccount.Text = Settings.Default.MSNname;
            txtPassword.Text = Settings.Default.MSNpassword == "" ? "" : Encoding.UTF8.GetString(ProtectedData.Unprotect(Convert.FromBase64String(Settings.Default.MSNpassword), null, DataProtectionScope.CurrentUser));
            msnAutoLogin.Checked = Settings.Default.MSNAutoLogin;
            if (Settings.Default.MSNAutoLogin == true)
            {
                try
                {
                    int state = 0;
                    if (InternetGetConnectedState(ref state, 0))
                    {
                        messenger = new Messenger();
                        txtAccount.Hide();
                        txtPassword.Hide();
                        msnClose1.Hide();
                        msnLoginFalsely.Hide();
                        msnWait.Show();
                        ConnectDelegate c = new ConnectDelegate(loginMSN);
                        c.BeginInvoke(null, null);
                    }
                    else
                    {
                        return;
                    }
                }
                catch (Exception ex)
                {
                    ex.Message.ToString();
                    return;
                }
            }
        }

        private void MSN_Load(object sender, EventArgs e)
        {
            msnClose.Visible = false;
            msnLbTime.Visible = false;
            GetMSNInfomation();
        }
        /// <summary>
        /// Closing only hides the window and cancels, so the instance and any connection stay alive
        /// and the form can be shown again.
        /// </summary>
        private void MSN_FormClosing(object sender, FormClosingEventArgs e)
        {
            this.Hide();
            e.Cancel = true;
        }
        /// <summary>
        /// ProgressDelegate and ShowMessageDelegate both wrap ShowStatus, ConnectDelegate runs
        /// loginMSN asynchronously, and the rest marshal UI updates through Control.BeginInvoke.
        /// </summary>
        private delegate void ProgressDelegate(string str);
        private delegate void ConnectDelegate();
        private delegate void AddContactDelegate(string icon, string image, string name);
        private delegate void ShowOnlineDelegate();
        private delegate void ShowMessageDelegate(string str);
        private delegate void ShowLoginDelegate();
    }
}
