/*
 * Builds and sends one SMTP email from an array of message fields. The constructor stores the
 * server, login account and password, and SetmsgUn must supply the field array before Login runs.
 * Login creates the client and the message, then applies credentials, SSL and network delivery.
 * SendMails sends that message and disposes it, so Login has to be called again before another
 * SendMails.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Net;
using System.Net.Mail;

namespace ServerTest.ADL
{
    public class SMail
    {
        private string smtpServer;
        private string fromAddress;
        private string p;
        private string filename;
        /// <summary>
        /// Positional fields read by Login: 0 is the sender address, 1 the recipient, 2 the
        /// subject, 3 the sender display name, 4 an attachment path or an empty string for none,
        /// and 5 the HTML body.
        /// </summary>
        private string[] msgUn;
        private SmtpClient client;
        private MailMessage message;

        public static Dictionary<string, string> EmialCodes = new Dictionary<string, string>();

        public SMail(string ss, string na, string pass)
        {
            this.filename = "";
            this.smtpServer = ss;
            this.fromAddress = na;
            this.p = pass;
        }

        public void SetmsgUn(string[] msg)
        {
            this.msgUn = msg;
        }

        public void Login()
        {
            client = new SmtpClient(this.smtpServer);
            // The visible sender comes from msgUn[0], while authentication further down uses the
            // account passed to the constructor, so the two can differ.
            MailAddress from = new MailAddress(msgUn[0], msgUn[3], System.Text.Encoding.Default);
            MailAddress to = new MailAddress(msgUn[1]);
            message = new MailMessage(from, to);
            this.filename = msgUn[4];
            // Only an exactly empty string skips the attachment; any other value is opened as a
            // file path, and that file's creation, write and access times are copied into the
            // attachment's content disposition.
            if (("" != this.filename))
            {
                Attachment att = new Attachment(this.filename, System.Net.Mime.MediaTypeNames.Application.Octet);
                System.Net.Mime.ContentDisposition dispostion = att.ContentDisposition;
                dispostion.CreationDate = System.IO.File.GetCreationTime(this.filename);
                dispostion.ModificationDate = System.IO.File.GetLastWriteTime(this.filename);
                dispostion.ReadDate = System.IO.File.GetLastAccessTime(this.filename);
                message.Attachments.Add(att);
            }
            message.Body = this.msgUn[5];
            message.BodyEncoding = System.Text.Encoding.Default;
            message.Subject = this.msgUn[2];
            message.IsBodyHtml = true;
            message.SubjectEncoding = System.Text.Encoding.Default;
            client.UseDefaultCredentials = false;
            client.Credentials = new NetworkCredential(this.fromAddress, this.p);
            client.DeliveryMethod = SmtpDeliveryMethod.Network;
            client.EnableSsl = true;
        }
        /// <summary>
        /// Reports a failed send as false instead of throwing, and disposes the message on both
        /// paths.
        /// </summary>
        public Boolean SendMails()
        {
            try
            {
                client.Send(message);
                message.Dispose();
                return true;
            }
            catch (Exception)
            {
                message.Dispose();
                return false;
            }
        }
    }
}
