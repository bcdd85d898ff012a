// Stand-in for the OpenPop.NET library (NuGet doesn't serve it): the members that MailHandler
// calls, handing on to MailKit's POP3 client and MimeKit.
using System;
using System.Collections.Generic;
using System.Linq;
using MailKit.Security;
using MimeKit;

namespace OpenPop.Pop3
{
    public class Pop3Client : IDisposable
    {
        private readonly MailKit.Net.Pop3.Pop3Client objCliente = new MailKit.Net.Pop3.Pop3Client();

        public void Connect(string hostname, int port, bool useSsl)
        {
            objCliente.Connect(hostname, port, useSsl ? SecureSocketOptions.SslOnConnect : SecureSocketOptions.None);
        }

        public void Authenticate(string username, string password)
        {
            objCliente.Authenticate(username, password);
        }

        public int GetMessageCount()
        {
            return objCliente.Count;
        }

        /// <summary>
        /// messageNumber runs from 1 to GetMessageCount().
        /// </summary>
        public OpenPop.Mime.Message GetMessage(int messageNumber)
        {
            return new OpenPop.Mime.Message(objCliente.GetMessage(messageNumber - 1));
        }

        public List<string> GetMessageUids()
        {
            return objCliente.GetMessageUids().ToList();
        }

        public void Disconnect()
        {
            if (objCliente.IsConnected)
            {
                objCliente.Disconnect(true);
            }
        }

        public void Dispose()
        {
            objCliente.Dispose();
        }
    }
}

namespace OpenPop.Mime
{
    public class Message
    {
        private readonly MimeMessage objMensaje;

        internal Message(MimeMessage objMensajeParam)
        {
            objMensaje = objMensajeParam;
        }

        public MessagePart FindFirstPlainTextVersion()
        {
            return MessagePart.De(objMensaje.BodyParts.OfType<TextPart>().FirstOrDefault(p => p.IsPlain));
        }

        public MessagePart FindFirstHtmlVersion()
        {
            return MessagePart.De(objMensaje.BodyParts.OfType<TextPart>().FirstOrDefault(p => p.IsHtml));
        }
    }

    public class MessagePart
    {
        private TextPart objParte;

        internal static MessagePart De(TextPart objParteParam)
        {
            return objParteParam == null ? null : new MessagePart { objParte = objParteParam };
        }

        public string GetBodyAsText()
        {
            return objParte.Text;
        }
    }
}
