// Stand-in for the ImapX library (NuGet doesn't serve it): the members that MailHandler calls,
// handing on to MailKit's IMAP client.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Authentication;
using MailKit;
using MailKit.Search;
using MailKit.Security;
using MimeKit;

namespace ImapX
{
    public class ImapClient
    {
        private readonly MailKit.Net.Imap.ImapClient objCliente = new MailKit.Net.Imap.ImapClient();
        private readonly string strHost;
        private readonly int inPuerto;
        private readonly bool boSsl;

        /// <summary>
        /// SslProtocols.Default leaves the protocol to the system.
        /// </summary>
        public ImapClient(string host, int port, bool useSsl, SslProtocols sslProtocols)
        {
            strHost = host;
            inPuerto = port;
            boSsl = useSsl;
            if (sslProtocols != SslProtocols.Default)
            {
                objCliente.SslProtocols = sslProtocols;
            }
        }

        public bool Connection()
        {
            objCliente.Connect(strHost, inPuerto, boSsl ? SecureSocketOptions.SslOnConnect : SecureSocketOptions.None);
            return objCliente.IsConnected;
        }

        public bool LogIn(string login, string password)
        {
            try
            {
                objCliente.Authenticate(login, password);
            }
            catch (MailKit.Security.AuthenticationException)
            {
                return false;
            }
            return true;
        }

        public void LogOut()
        {
            if (objCliente.IsConnected)
            {
                objCliente.Disconnect(true);
            }
        }

        public void Disconnect()
        {
            if (objCliente.IsConnected)
            {
                objCliente.Disconnect(false);
            }
        }

        public FolderCollection Folders
        {
            get
            {
                FolderCollection lstCarpetas = new FolderCollection();
                foreach (IMailFolder objCarpeta in objCliente.GetFolders(objCliente.PersonalNamespaces[0]))
                {
                    lstCarpetas.Add(new Folder(objCarpeta));
                }
                return lstCarpetas;
            }
        }
    }

    public class FolderCollection : List<Folder>
    {
        public Folder this[string name]
        {
            get { return Find(f => f.Name == name); }
        }
    }

    public class Folder
    {
        private readonly IMailFolder objCarpeta;

        internal Folder(IMailFolder objCarpetaParam)
        {
            objCarpeta = objCarpetaParam;
        }

        public string Name
        {
            get { return objCarpeta.FullName; }
        }

        /// <summary>
        /// Only the UNSEEN criterion is known here; each message is fetched by its Process().
        /// </summary>
        public List<Message> Search(string criteria, bool processMessages)
        {
            // Any criterion other than "UNSEEN" throws NotSupportedException in this stub, unlike
            // ImapX, whose Search sends the given criteria string to the server as an IMAP SEARCH
            // query.
            if (criteria != "UNSEEN")
            {
                throw new NotSupportedException("Criterio de busqueda no soportado: " + criteria);
            }
            objCarpeta.Open(FolderAccess.ReadWrite);
            return objCarpeta.Search(SearchQuery.NotSeen).Select(uid => new Message(objCarpeta, uid)).ToList();
        }
    }

    public class Message
    {
        private readonly IMailFolder objCarpeta;
        private readonly UniqueId objUid;

        internal Message(IMailFolder objCarpetaParam, UniqueId objUidParam)
        {
            objCarpeta = objCarpetaParam;
            objUid = objUidParam;
        }

        public string Subject { get; private set; }
        public MessageContent TextBody { get; private set; }
        public MessageContent HtmlBody { get; private set; }

        public void Process()
        {
            MimeMessage objMensaje = objCarpeta.GetMessage(objUid);
            Subject = objMensaje.Subject;
            TextBody = MessageContent.De(objMensaje.BodyParts.OfType<TextPart>().FirstOrDefault(p => p.IsPlain));
            HtmlBody = MessageContent.De(objMensaje.BodyParts.OfType<TextPart>().FirstOrDefault(p => p.IsHtml));
        }

        /// <summary>
        /// flag is a system flag such as "\Seen".
        /// </summary>
        public void SetFlag(string flag)
        {
            objCarpeta.AddFlags(objUid, (MessageFlags)Enum.Parse(typeof(MessageFlags), flag.TrimStart('\\')), true);
        }
    }

    public class MessageContent
    {
        public string ContentType { get; private set; }
        public string TextData { get; private set; }

        internal static MessageContent De(TextPart objParte)
        {
            if (objParte == null)
            {
                return null;
            }
            return new MessageContent { ContentType = objParte.ContentType.MimeType + "; charset=" + objParte.ContentType.Charset, TextData = objParte.Text };
        }

        public override string ToString()
        {
            return TextData;
        }
    }
}
