// Stand-in for the DotMSN library (MSN Messenger client). The MSN network and its sign-in are not rebuilt:
// Connect takes any account and listens on the loopback TCP port named by DOTMSN_PORT (default 1863).
// Each connection is a contact: its first line is the contact's name, each further line a message to
// the owner; Conversation.SendMessage writes a line back. Text is UTF-8. The network keeps each account's
// contacts while the program runs: a contact that has connected to an account is in its AllList, once per
// name, at every later sign-in of that account.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace DotMSN
{
    public enum MSNStatus
    {
        Online,
        Busy,
        Away,
        Offline
    }

    public class Contact
    {
        public string Name { get; set; }

        public MSNStatus Status { get; set; }
    }

    public class Message
    {
        public Message(string text)
        {
            Text = text;
        }

        public string Text { get; private set; }
    }

    public class MessageEventArgs : EventArgs
    {
        public MessageEventArgs(Message message)
        {
            Message = message;
        }

        public Message Message { get; private set; }
    }

    public class ContactEventArgs : EventArgs
    {
        public ContactEventArgs(Contact contact)
        {
            Contact = contact;
        }

        public Contact Contact { get; private set; }
    }

    public class ConversationEventArgs : EventArgs
    {
        public ConversationEventArgs(Conversation conversation)
        {
            Conversation = conversation;
        }

        public Conversation Conversation { get; private set; }
    }

    public class Conversation
    {
        public delegate void ContactJoinHandler(Conversation sender, ContactEventArgs e);
        public delegate void MessageReceivedHandler(Conversation sender, MessageEventArgs e);

        public event ContactJoinHandler ContactJoin;
        public event MessageReceivedHandler MessageReceived;

        private readonly StreamWriter writer;

        internal Conversation(StreamWriter writer)
        {
            this.writer = writer;
        }

        public void SendMessage(string text)
        {
            lock (writer)
            {
                writer.WriteLine(text);
            }
        }

        internal void OnContactJoin(Contact contact)
        {
            if (ContactJoin != null)
            {
                ContactJoin(this, new ContactEventArgs(contact));
            }
        }

        internal void OnMessageReceived(string text)
        {
            if (MessageReceived != null)
            {
                MessageReceived(this, new MessageEventArgs(new Message(text)));
            }
        }
    }

    public class Messenger
    {
        public delegate void SynchronizationCompletedHandler(Messenger sender, EventArgs e);
        public delegate void ConversationCreatedHandler(Messenger sender, ConversationEventArgs e);

        public event SynchronizationCompletedHandler SynchronizationCompleted;
        public event ConversationCreatedHandler ConversationCreated;

        private static readonly Dictionary<string, List<Contact>> network = new Dictionary<string, List<Contact>>();
        private List<Contact> contacts = new List<Contact>();
        private TcpListener listener;

        public bool Connected { get; private set; }

        public Contact Owner { get; private set; }

        public Contact[] AllList
        {
            get
            {
                lock (contacts)
                {
                    return contacts.ToArray();
                }
            }
        }

        public void Connect(string account, string password)
        {
            string port = Environment.GetEnvironmentVariable("DOTMSN_PORT");
            listener = new TcpListener(IPAddress.Loopback, int.Parse(port ?? "1863"));
            listener.Start();
            Owner = new Contact { Name = account, Status = MSNStatus.Online };
            lock (network)
            {
                if (!network.TryGetValue(account, out contacts))
                {
                    network[account] = contacts = new List<Contact>();
                }
            }
            Connected = true;
            new Thread(Listen) { IsBackground = true }.Start();
        }

        public void SynchronizeList()
        {
            if (SynchronizationCompleted != null)
            {
                SynchronizationCompleted(this, EventArgs.Empty);
            }
        }

        public void CloseConnection()
        {
            Connected = false;
            listener.Stop();
        }

        private void Listen()
        {
            try
            {
                while (true)
                {
                    new Thread(Talk) { IsBackground = true }.Start(listener.AcceptTcpClient());
                }
            }
            catch (SocketException)
            {
            }
            catch (ObjectDisposedException)
            {
            }
        }

        private void Talk(object o)
        {
            using (TcpClient client = (TcpClient)o)
            {
                NetworkStream stream = client.GetStream();
                StreamReader reader = new StreamReader(stream, new UTF8Encoding(false));
                StreamWriter writer = new StreamWriter(stream, new UTF8Encoding(false)) { AutoFlush = true };
                string name = reader.ReadLine();
                Contact contact;
                lock (contacts)
                {
                    contact = contacts.Find(c => c.Name == name);
                    if (contact == null)
                    {
                        contacts.Add(contact = new Contact { Name = name, Status = MSNStatus.Online });
                    }
                }
                Conversation conversation = new Conversation(writer);
                if (ConversationCreated != null)
                {
                    ConversationCreated(this, new ConversationEventArgs(conversation));
                }
                conversation.OnContactJoin(contact);
                string line;
                while (Connected && (line = reader.ReadLine()) != null)
                {
                    conversation.OnMessageReceived(line);
                }
            }
        }
    }
}
