/*
 * Polls a mailbox for unread notification mails, extracts one customer address from each, and for
 * every address generates a random password, mails the account data, records a transaction and
 * stores the new user. ControlMails picks the protocol from the server name. For gmail.com hosts
 * it opens an IMAP session: ObtenerListaMails searches a service-specific folder and parses bodies
 * with getUsersbyMailML or getUsersbyMailWEBS, then sendMailDatosUsuarioML or
 * sendMailDatosUsuarioyActivacion handle the resulting addresses. For live.com hosts it downloads
 * messages over POP3 and only logs their bodies. No state is kept between calls, and each pass
 * opens and closes its own connection.
 */
namespace AlsaBex
{
    using System;
    using System.Text;
    using System.Collections.Generic;

    using ImapX;

    using OpenPop.Pop3;
    using OpenPop.Mime;

    using HTSwitchFlyersNameSpace;
    using RalleTia;
    using RalleTia.ar.com.jalnedor;

    using HTMailSenderNamespace;
    using System.Diagnostics;
    using System.Security.Authentication;
    using System.Security.Cryptography;

    /// <summary>
    /// Holds no fields; every method creates its own clients and helper objects per call, so
    /// nothing carries over between passes.
    /// </summary>
    internal class MailHandler
    {
        /// <summary>
        /// Runs one polling pass. strTipoServicioMail ("ML" or "WEBS") selects both the IMAP folder
        /// searched and the send routine used. If the server name contains neither gmail.com nor
        /// live.com, the method logs the connecting message and returns without doing anything
        /// else.
        /// </summary>
        public void ControlMails(string strMailUser, string strMailPass, string strMailServer, string strTipoServicioMail)
        {
            ImapClient client;
            bool boStatusConnect;

            CLogger.Append("Control de Mails: CONECTANDO...", CLogger.INFO);

            if (strMailServer.Contains("gmail.com"))
            {
                // Uses implicit TLS on port 993 with TLS 1.2 forced. The client is built before
                // the try so that the finally block can log out and disconnect it whatever happens
                // inside.
                client = new ImapClient(strMailServer, 993, true, SslProtocols.Tls12);
                try
                {
                    boStatusConnect = client.Connection();
                    CLogger.Append("CONECTADO A GMAIL", CLogger.INFO);
                    // A false connection result skips all mail work but still passes through the
                    // finally block.
                    if (boStatusConnect)
                    {
                        if (client.LogIn(strMailUser, strMailPass))
                        {
                            CLogger.Append("************************************Log-on IMAP GMAIL successful************************************", CLogger.INFO);

                            // Holds one address per matched unread message, in search order; when
                            // it is empty the send methods loop zero times and send nothing.
                            List<string> lstMailsDatosUsuarios;
                            //obtiene la lista de Mails del tipo de servicio correspondiente sin leer
                            lstMailsDatosUsuarios = ObtenerListaMails(strTipoServicioMail, client);

                            switch (strTipoServicioMail)
                            {
                                case "ML":
                                    // The boolean result is not inspected here; failures from this
                                    // call arrive as exceptions and are logged by the catch block
                                    // below.
                                    sendMailDatosUsuarioML(lstMailsDatosUsuarios);
                                    break;

                                case "WEBS":
                                    // sendMailDatosUsuarioyActivacion rethrows any failure, and
                                    // such exceptions are logged by the catch block below with
                                    // their message.
                                    if (sendMailDatosUsuarioyActivacion(lstMailsDatosUsuarios))
                                    {
                                        CLogger.Append("CHEKEO Y ENVIO DE MAILS *WEBS* CORRECTO", CLogger.INFO);
                                    }
                                    else
                                    {
                                        CLogger.Append("ATENCION ERROR KO: FALLO ENVIO DE DATOS *WEBS* DE ACTIVACION", CLogger.ERROR);
                                    }
                                    break;

                                default:
                                    throw new Exception("TIPO DE SERVICIO NO INGRESADO");                                    
                            }
                        }
                        else
                        {
                            CLogger.Append("ERROR MAIL LOGIN INCORRECTO.", CLogger.ERROR);
                        }
                    }
                    else
                    {
                        CLogger.Append("ERROR MAIL NOT CONNECTED.", CLogger.ERROR);
                    }                    

                }
                catch (Exception ex)
                {
                    // Any failure in connecting, parsing or sending ends the pass here. Messages
                    // already flagged seen in ObtenerListaMails stay flagged, so their addresses
                    // are not collected again on the next pass.
                    CLogger.Append("ERROR OBTENCION Y ENVIO DE DATOS IMAP GMAIL:" + ex.Message, CLogger.ERROR);
                }
                finally
                {
                    CLogger.Append("Control de Mails: DESCONECTANDO IMAP GMAIL...", CLogger.INFO);
                    // Runs after connection or login failures as well as after a completed pass.
                    client.LogOut();
                    client.Disconnect();
                    CLogger.Append("********************************** DESCONECTADO successful*********************************", CLogger.INFO);
                }
            }
            else
            {
                // Uses POP3 on port 995 with SSL instead of IMAP; strTipoServicioMail plays no
                // part in this branch.
                if (strMailServer.Contains("live.com"))
                {
                    
                      try
                      {

                        // Connection and authentication actually take place inside
                        // FetchUnseenMessages, after this line.
                        CLogger.Append("************************************Log-on POP3 HOTMAIL successful************************************", CLogger.INFO);

                        // A fresh empty list on each pass means every message currently on the
                        // server counts as unseen and is downloaded.
                        List<string> seenUids = new List<string>();
                        List<OpenPop.Mime.Message> lstMessages = FetchUnseenMessages(strMailServer, 995, true, strMailUser, strMailPass, seenUids);

                        // Bodies of all messages are concatenated into one log entry with no
                        // separator. The plain-text part is preferred over HTML, and a message
                        // with neither part adds nothing.
                        StringBuilder body = new StringBuilder();

                          foreach (OpenPop.Mime.Message msg in lstMessages)
                          {
                            MessagePart plainText = msg.FindFirstPlainTextVersion();

                            if (plainText != null)
                            {
                                // The message had a text/plain version - show that one
                                body.Append(plainText.GetBodyAsText());
                            }
                            else
                            {
                                // Try to find a body to show in some of the other text versions
                                MessagePart html = msg.FindFirstHtmlVersion();

                                if (html != null)
                                {
                                    // The message had a text/html version - show that one
                                    body.Append(html.GetBodyAsText());
                                }
                            }
                         }
                        CLogger.Append("MAILS HOTMAIL: " + body.ToString(), CLogger.INFO);

                    }
                      catch (Exception)
                      {
                    }
                }
            }
        }

        /// <summary>
        /// Downloads every message in the mailbox, walking message numbers from the count down to
        /// 1, so the list starts with the highest number. For example, three messages are returned
        /// in the order 3, 2, 1. An empty mailbox skips the loop and yields an empty list.
        /// </summary>
        public static List<OpenPop.Mime.Message> FetchAllMessages(string hostname, int port, bool useSsl, string username, string password)
        {
            // The using block disposes the client even when an exception leaves the method.
            using(Pop3Client client = new Pop3Client())
            {
                try
                {
                    client.Connect(hostname, port, useSsl);
                    client.Authenticate(username, password);
                    int messageCount = client.GetMessageCount();
                    List<OpenPop.Mime.Message> allMessages = new List<OpenPop.Mime.Message>(messageCount);

                    for (int i = messageCount; i > 0; i--)
                    {
                        allMessages.Add(client.GetMessage(i));
                    }

                    // We close the connection to the POP3 server and then return the result
                    client.Disconnect();
                    return allMessages;
                }
                catch(Exception ex)
                {
                    throw ex;
                }
            }


        }

        /// <summary>
        /// Downloads only messages whose UID is absent from seenUids, and appends each downloaded
        /// UID to that same list. A caller that keeps the list across calls therefore gets each
        /// message once. Example: server UIDs [a, b, c] with seenUids [b] fetch messages 1 and 3
        /// and leave seenUids as [b, a, c].
        /// </summary>
        public static List<OpenPop.Mime.Message> FetchUnseenMessages(string hostname, int port, bool useSsl, string username, string password, List<string> seenUids)
        {
            using (Pop3Client client = new Pop3Client())
            {
                try
                {
                    client.Connect(hostname, port, useSsl);
                    client.Authenticate(username, password);
                    List<string> uids = client.GetMessageUids();
                    List<OpenPop.Mime.Message> unseenMessages = new List<OpenPop.Mime.Message>();

                    for (int i = 0; i < uids.Count; i++)
                    {
                        string currentUidOnServer = uids[i];
                        if (!seenUids.Contains(currentUidOnServer))
                        {
                            // We have not seen this message before.
                            // Download it and add this new uid to seen uids
                            // the uids list is in messageNumber order - meaning that the first
                            // uid in the list has messageNumber of 1, and the second has 
                            // messageNumber 2. Therefore we can fetch the message using
                            //  i + 1 since messageNumber should be in range [1, messageCount]
                            OpenPop.Mime.Message unseenMessage = client.GetMessage(i + 1);

                            // Add the message to the new messages
                            unseenMessages.Add(unseenMessage);
                            // Add the uid to the seen uids, as it has now been seen
                            seenUids.Add(currentUidOnServer);
                        }
                    }

                    // Return our new found messages
                    // We close the connection to the POP3 server and then return the result
                    client.Disconnect();
                    return unseenMessages;
                }
                catch(Exception ex)
                {
                    throw ex;
                }
            }
        }

        /// <summary>
        /// Searches the folder for the given service type for unread messages, keeps those whose
        /// subject and body match the expected notification format, and returns one extracted
        /// address per kept message. Only kept messages are flagged seen, so non-matching unread
        /// messages are searched again on every pass.
        /// </summary>
        private List<string> ObtenerListaMails(string strTipoServicio, ImapClient objImapClient)
        {
            List<Folder> lstFolders = objImapClient.Folders;
            List<string> lstDatosUsarios = new List<string>();

            switch (strTipoServicio)
            {
                case "ML":
                    CLogger.Append("Obtener Lista Mails *ML*", CLogger.INFO);

                    // Folders are looked up by the literal names in this switch, so renaming a
                    // mailbox folder requires changing the string here.
                    Folder fdML = objImapClient.Folders["Mercadolibre"];
                    List<ImapX.Message> msgsML = fdML.Search("UNSEEN", true);

                    foreach (ImapX.Message msgML in msgsML)
                    {
                        // Subject and bodies below are read only after this call.
                        msgML.Process();
                        try
                        {
                            // Takes the charset from the text after '=' in the HTML part's content
                            // type and base64-decodes the part with it; for example, "text/html;
                            // charset=utf-8" yields "utf-8". This block only writes log entries.
                            // If the content type has no '=' or the body is not base64, it throws,
                            // the error is logged, and processing continues with the subject
                            // check.
                            string encoding = msgML.HtmlBody.ContentType.Split('=')[1];
                            string decodedBody = Encoding.GetEncoding(encoding).GetString(Convert.FromBase64String(msgML.HtmlBody.TextData));

                            CLogger.Append("MESSAGE: " + msgML.TextBody.TextData, CLogger.INFO);
                            CLogger.Append("MESSAGESTR: " + msgML.TextBody, CLogger.INFO);

                            CLogger.Append("MESSAGE HTML: " + msgML.HtmlBody.TextData, CLogger.INFO);
                            CLogger.Append("MESSAGESTR HTML: " + msgML.HtmlBody, CLogger.INFO);

                            CLogger.Append("encoding: " + encoding, CLogger.INFO);
                            CLogger.Append("decodedBody: " + decodedBody, CLogger.INFO);
                        }
                        catch (Exception ex)
                        {
                            CLogger.Append("MENSAJE ML SIN DECODIFICAR: " + ex.Message, CLogger.ERROR);
                        }

                        // The subject match is a substring test on a fixed phrase, so extra text
                        // before or after the phrase still matches.
                        if (msgML.Subject.Contains("¡Felicitaciones! Has vendido tu "))
                        {
                            CLogger.Append("*****************************************FoundMail ML VENTA***************************************", CLogger.INFO);
                            if (msgML.TextBody != null && msgML.TextBody.TextData.Contains("E-mail:"))
                            {
                                string strTextMailML = msgML.TextBody.TextData;
                                CLogger.Append("Mail: " + strTextMailML, CLogger.INFO);
                                lstDatosUsarios.Add(getUsersbyMailML(strTextMailML));

                                // The flag is set only after a successful extraction. If
                                // getUsersbyMailML throws, the exception leaves this method before
                                // the flag is set and before the remaining messages are read.
                                msgML.SetFlag("\\Seen");
                            }
                            else
                            {
                                CLogger.Append("NO CONTIENE DATO DE BUSQUEDA: " + msgML.Subject, CLogger.ERROR);
                            }
                        }
                        else
                        {
                            CLogger.Append("SUBJECT NOT FOUNDED: " + msgML.Subject, CLogger.ERROR);
                        }
                    }

                    break;

                case "WEBS":
                    CLogger.Append("Obtener Lista Mails *WEBS*", CLogger.INFO);

                    Folder fdWEBS = objImapClient.Folders["WEBS"];
                    List<ImapX.Message> msgsWEBS = fdWEBS.Search("UNSEEN", true);

                    foreach (ImapX.Message msgWEBS in msgsWEBS)
                    {
                        msgWEBS.Process();

                        // WEBS uses an exact subject comparison, unlike the substring test in the
                        // ML branch.
                        if (msgWEBS.Subject == "Webs: FORM RESPONSE")
                        {
                            CLogger.Append("*****************************************FoundMail WEBS***************************************", CLogger.INFO);
                            // A message with the right subject but no "Email Address =" marker is
                            // neither collected nor flagged, and it produces no log entry.
                            if (msgWEBS.TextBody.TextData.Contains("Email Address ="))
                            {
                                string strTextMailWEBS = msgWEBS.TextBody.TextData;
                                lstDatosUsarios.Add(getUsersbyMailWEBS(strTextMailWEBS));

                                msgWEBS.SetFlag("\\Seen");
                            }
                        }
                        else
                        {
                            CLogger.Append("SUBJECT NOT FOUNDED: " + msgWEBS.Subject, CLogger.ERROR);
                        }
                    }
                    break;

                default:
                    // Any other service type stops the pass before anything is searched or sent.
                    throw new Exception("TIPO DE SERVICIO NO INGRESADO");
            }

            return lstDatosUsarios;
        }

        /// <summary>
        /// Adds 32 random bits, reduced modulo (max - min), to min, so results lie in [min, max -
        /// 1]. With the bounds used below, 100000000 and 999999999, the span is 899999999 and every
        /// result has exactly nine digits. max must exceed min, because equal bounds divide by
        /// zero.
        /// </summary>
        private static int intNumeroAleatorio(int min, int max)
        {
            byte[] bytes = new byte[4];
            using (RNGCryptoServiceProvider rng = new RNGCryptoServiceProvider())
            {
                rng.GetBytes(bytes);
            }
            return min + (int)(BitConverter.ToUInt32(bytes, 0) % (uint)(max - min));
        }

        //mandar mail con datos al usuario
        private bool sendMailDatosUsuarioML(List <string> listMailsDatosUsuariosML)
        {
            // For each address it builds a password, sends the account message to the address and
            // a copy to the archive address, records a type "0001" transaction, and stores the
            // user with that password. Exceptions are rethrown, so a failure on one address stops
            // the rest; true is returned after the whole list is processed.
            string[] infoAdicional = new string[5];
            string strMensajeMail, strMailToMandar, strPasswordRandom;

            Transaccion transaccion = new Transaccion();
            Flyers objFly = new Flyers();
            JalnedorWebService htservice = new JalnedorWebService();


            ControlHorseData chorsedata = new ControlHorseData();
            int num;

            try
            {
                foreach (string strDatosUsuarios in listMailsDatosUsuariosML)
                {
                    num = intNumeroAleatorio(100000000, 999999999);
                    // The password is "C", the current year and two nine-digit random numbers,
                    // which gives 23 characters while the year has four digits.
                    strPasswordRandom = "C" + DateTime.Today.Year.ToString() + num.ToString() + intNumeroAleatorio(100000000, 999999999).ToString();

                    CLogger.Append("Enviando Mail de Activacion USUARIO ML to: " + strDatosUsuarios, CLogger.INFO);
                    // Slot 2 is set to the customer address here and to the archive address before
                    // the copy send; it is reset at the top of each iteration. Slots 3 and 4 are
                    // never assigned.
                    infoAdicional[0] = "smtp.gmail.com";
                    infoAdicional[1] = "587";
                    infoAdicional[2] = strDatosUsuarios;

                    strMailToMandar = strDatosUsuarios;

                    CLogger.Append("Password generada para: " + strDatosUsuarios, CLogger.INFO);
                    strMensajeMail = objFly.strArmarFlyerDatosUsuarioyPago(strMailToMandar, strPasswordRandom);
                    CLogger.Append("Mensaje de Mail: " + strDatosUsuarios, CLogger.INFO);

                    SimpleAsynchronousExample.MailGmailHTML(infoAdicional, "Datos Usuario", "archivo@ventas.example", strMensajeMail);
                    infoAdicional[2] = "archivo@ventas.example";
                    SimpleAsynchronousExample.MailGmailHTML(infoAdicional, "Datos Usuario Copia", "archivo@ventas.example", strMensajeMail);

                    // The same Transaccion object is reused for every address, with Tipo and
                    // InfoAdicional1 overwritten before each AgregarTransaccion call.
                    transaccion.Tipo = "0001";
                    transaccion.InfoAdicional1 = "Mail: " + strDatosUsuarios;

                    htservice.AgregarTransaccion(transaccion);

                     //Guardar datos de Usuario
                    if (chorsedata.boAgregarPosibleUsuarioNuevo(strMailToMandar, strPasswordRandom, strMailToMandar, "0"))
                    {
                        // The address is passed as both user name and mail. A failed insert is
                        // only logged, and the loop moves on to the next address.
                        CLogger.Append("NUEVO CLIENTE USUARIO AGREGADO CORRECTAMENTE. USER: " + strDatosUsuarios, CLogger.INFO);
                    }
                    else
                    {
                        CLogger.Append("ERROR AL AGREGAR NUEVO CLIENTE USUARIO: " + strDatosUsuarios, CLogger.ERROR);
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }

            return true;
        }

        /// <summary>
        /// Performs the same steps as sendMailDatosUsuarioML and differs only in log text, so
        /// changes to the password format, sends or storage must be made in both methods.
        /// </summary>
        private bool sendMailDatosUsuarioyActivacion(List<string> listMailDatosUsuarios)
        {
            string[] infoAdicional = new string[5];
            string strMensajeMail, strMailToMandar, strPasswordRandom;

            Transaccion transaccion = new Transaccion();
            Flyers objFly = new Flyers();
            JalnedorWebService htservice = new JalnedorWebService();


            ControlHorseData chorsedata = new ControlHorseData();
            int num;

            try
            {
                foreach (string strMailDatosUsuarios in listMailDatosUsuarios)
                {
                    num =  intNumeroAleatorio(100000000, 999999999);
                    strPasswordRandom = "C" + DateTime.Today.Year.ToString() + num.ToString() + intNumeroAleatorio(100000000, 999999999).ToString();

                    CLogger.Append("Enviando Mail de Activacion USUARIO WEBS to: " + strMailDatosUsuarios, CLogger.INFO);
                    infoAdicional[0] = "smtp.gmail.com";
                    infoAdicional[1] = "587";
                    infoAdicional[2] = strMailDatosUsuarios;

                    strMailToMandar = strMailDatosUsuarios;

                    CLogger.Append("Password generada para: " + strMailDatosUsuarios, CLogger.INFO);
                    strMensajeMail = objFly.strArmarFlyerDatosUsuarioyPago(strMailToMandar, strPasswordRandom);
                    CLogger.Append("Mensaje de Mail: " + strMailDatosUsuarios, CLogger.INFO);

                    SimpleAsynchronousExample.MailGmailHTML(infoAdicional, "Datos Usuario", "archivo@ventas.example", strMensajeMail);
                    infoAdicional[2] = "archivo@ventas.example";
                    SimpleAsynchronousExample.MailGmailHTML(infoAdicional, "Datos Usuario Copia", "archivo@ventas.example", strMensajeMail);

                    transaccion.Tipo = "0001";
                    transaccion.InfoAdicional1 = "Mail: " + strMailDatosUsuarios;

                    htservice.AgregarTransaccion(transaccion);

                    //Guardar datos de Usuario
                    if (chorsedata.boAgregarPosibleUsuarioNuevo(strMailToMandar, strPasswordRandom, strMailToMandar, "0"))
                    {
                        CLogger.Append("NUEVO CLIENTE USUARIO AGREGADO CORRECTAMENTE. USER: " + strMailDatosUsuarios, CLogger.INFO);
                    }
                    else
                    {
                        CLogger.Append("ERROR AL AGREGAR NUEVO CLIENTE USUARIO: " + strMailDatosUsuarios, CLogger.ERROR);
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            
            return true;
        }

        /// <summary>
        /// Finds the last "E-mail: " marker and scans forward to the next '@', starting one
        /// character past the marker end. It returns the characters from the marker end through the
        /// '@' with the fixed domain suffix appended. Example: for "E-mail: ab@x" at index 0, the
        /// marker length is 8; the scan checks index 9 ('b'), then index 10 ('@') with i = 2, so
        /// Substring(8, 3) gives "ab@" before the suffix.
        /// </summary>
        public string getUsersbyMailML(string strTextMail)
        {
            int i, LongitudText;
            string strMailToSend;
            string strTextFound = "E-mail: ";
            

            try
            {
                //ObtenerUserName
                LongitudText = strTextFound.Length;
                CLogger.Append("LongitudText: " + LongitudText, CLogger.INFO);
                int last = strTextMail.LastIndexOf(strTextFound);

                CLogger.Append("Last: " + last, CLogger.INFO);


                //POSICION DE @
                i = 1;
                // If no '@' follows the marker, indexing runs past the end of the string, and the
                // resulting exception is rewrapped below with its message.
                while (strTextMail[(last + LongitudText + i)] != '@')
                {
                    i++;
                }

                strMailToSend = strTextMail.Substring((last + LongitudText), (i + 1));

                strMailToSend += "mail.mercadolibre.com";

                CLogger.Append("Mail*ML*ToSend: " + strMailToSend, CLogger.INFO);

            }
            catch (Exception ex)
            {
                throw new Exception("ERROR AL OBTENER DATOS DE USUARIO Y MAIL: " + ex.Message);
            }
            return strMailToSend;
        }

        public string getUsersbyMailWEBS(string strTextMail)
        {
            int i, LongitudText;
            string strMailToSend;
            string strTextFound = "Email Address =";


            try
            {
                //ObtenerUserName
                LongitudText = strTextFound.Length;

                int last = strTextMail.LastIndexOf("Email Address =");
                
                //POSICION DE <
                i = 1;
                // A body without a '<' after the address runs past the end of the string and fails
                // through the catch below.
                while (strTextMail[(last + LongitudText + i)] != '<')
                {
                    i++;
                }

                strMailToSend = strTextMail.Substring((last + LongitudText + 1), (i-1));

            }
            catch (Exception ex)
            {
                throw new Exception("ERROR AL OBTENER DATOS DE USUARIO Y MAIL: " + ex.Message);
            }
            return strMailToSend;
        }

        /// <summary>
        /// Writes one log entry per folder in the collection, in enumeration order.
        /// </summary>
        public void listarFolders(FolderCollection foldersL)
        {
            foreach (Folder fd in foldersL)
            {
                CLogger.Append("Folder: " + fd.Name, CLogger.INFO);
            }

        }

        /// <summary>
        /// Returns true on every call and reads no input or mail state.
        /// </summary>
        public bool YesOrNotMailParaActivar()
        {
            bool boAnswer = true;

            return boAnswer;

        }
    }
}
