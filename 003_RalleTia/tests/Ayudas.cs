/*
 * Shared helpers for the RalleTia tests. They write and read the XML store file named by
 * appSettings jalnedorStoreFile, list the mails delivered to a recipient in the maildir, read the
 * service log, poll a condition until it holds and make unique mail addresses. The assembly
 * attribute turns off parallel runs, so tests that replace the one store file do not interleave.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.IO;
using System.Linq;
using System.Threading;
using System.Xml.Serialization;
using MimeKit;
using RalleTia.ar.com.jalnedor;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace RalleTia.Tests
{
    /// <summary>
    /// The store file, the SMTP stand-in's maildir and the log, as the tests read them.
    /// </summary>
    public static class Ayudas
    {
        /// <summary>
        /// The environment variable STUBS_CORREO overrides the mail folder, which is
        /// /tmp/stubs-correo by default.
        /// </summary>
        public static readonly string strCarpetaCorreo = Environment.GetEnvironmentVariable("STUBS_CORREO") ?? "/tmp/stubs-correo";
        /// <summary>
        /// The serializer is built once for AlmacenJalnedor and reused by both reading and writing.
        /// </summary>
        static readonly XmlSerializer objSerializador = new XmlSerializer(typeof(AlmacenJalnedor));

        static string ArchivoAlmacen
        {
            get { return ConfigurationManager.AppSettings["jalnedorStoreFile"]; }
        }

        public static void EscribirAlmacen(AlmacenJalnedor objAlmacen)
        {
            // FileMode.Create truncates any existing file, so each call replaces the whole store.
            using (FileStream objArchivo = new FileStream(ArchivoAlmacen, FileMode.Create, FileAccess.Write, FileShare.ReadWrite))
            {
                objSerializador.Serialize(objArchivo, objAlmacen);
            }
        }

        /// <summary>
        /// Reads the store, again while the program is writing it: Mono keeps Windows' file sharing
        /// within a process, so the file is opened letting the program write it meanwhile.
        /// </summary>
        public static AlmacenJalnedor LeerAlmacen()
        {
            // Up to 50 failed attempts are caught, each followed by a 100 ms pause, which is about
            // 5 seconds in all. When i reaches 50 the filter no longer matches and the
            // InvalidOperationException that XmlSerializer raises on a half-written document
            // propagates.
            for (int i = 0; ; i++)
            {
                try
                {
                    using (FileStream objArchivo = new FileStream(ArchivoAlmacen, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
                    {
                        return (AlmacenJalnedor)objSerializador.Deserialize(objArchivo);
                    }
                }
                catch (InvalidOperationException) when (i < 50)
                {
                    Thread.Sleep(100);
                }
            }
        }

        public static List<MimeMessage> MailsPara(string strDestinatario)
        {
            string strMaildir = Path.Combine(strCarpetaCorreo, "maildir");
            // Both "new" and "cur" are searched, so the mail counts whether or not it has been
            // marked as seen. Recipient addresses are compared exactly, including case.
            return Directory.GetFiles(Path.Combine(strMaildir, "new")).Concat(Directory.GetFiles(Path.Combine(strMaildir, "cur")))
                .Select(f => MimeMessage.Load(f))
                .Where(m => m.To.Mailboxes.Any(d => d.Address == strDestinatario))
                .ToList();
        }

        public static string LeerLog()
        {
            string strLog = ConfigurationManager.AppSettings["logFile"];
            // A missing log reads as "", so a caller that records the log's Length before anything
            // is logged gets 0.
            if (!File.Exists(strLog))
            {
                return "";
            }
            using (StreamReader objLector = new StreamReader(new FileStream(strLog, FileMode.Open, FileAccess.Read, FileShare.ReadWrite)))
            {
                return objLector.ReadToEnd();
            }
        }

        public static bool Esperar(Func<bool> fnCondicion)
        {
            // 300 tries at 100 ms each give roughly 30 seconds. On timeout the method returns
            // false instead of throwing, and the caller asserts the result.
            for (int i = 0; i < 300; i++)
            {
                if (fnCondicion())
                {
                    return true;
                }
                Thread.Sleep(100);
            }
            return false;
        }

        public static string MailUnico(string strPrefijo)
        {
            return strPrefijo + "-" + Guid.NewGuid().ToString("N").Substring(0, 8) + "@cliente.example";
        }
    }
}
