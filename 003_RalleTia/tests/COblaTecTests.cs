/*
 * Tests COblaTec's background jobs: priority maintenance, which mails alerts and deletes them;
 * daily maintenance, which prunes old positions; and new-user control, which reads form messages
 * from a WEBS maildir. Each test writes a fresh store, starts one job, polls the store or the log
 * through Ayudas.Esperar, and then stops the job, which must return within three seconds.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using RalleTia.ar.com.jalnedor;
using Xunit;

namespace RalleTia.Tests
{
    /// <summary>
    /// The background jobs as the service starts and stops them, against the mail stand-ins
    /// (stubs/levantar-correo.sh).
    /// </summary>
    public class COblaTecTests
    {
        /// <summary>
        /// The WEBS folder of the newusers mailbox under the mail folder; its tmp, new and cur
        /// subfolders follow the maildir layout.
        /// </summary>
        static readonly string strCarpetaWEBS = Path.Combine(Ayudas.strCarpetaCorreo, "imap", "newusers@mailbox.example", "Maildir", ".WEBS");

        /// <summary>
        /// A stop call that takes 3 seconds or longer fails the test, so a job loop must notice the
        /// stop request promptly.
        /// </summary>
        static void Detener(Action fnStop)
        {
            Stopwatch objReloj = Stopwatch.StartNew();
            fnStop();
            Assert.True(objReloj.Elapsed < TimeSpan.FromSeconds(3));
        }

        /// <summary>
        /// Writes the message into tmp and then moves it into new, so the job never sees a
        /// half-written file. The returned GUID name finds the message later, once flags have been
        /// appended to its name in cur.
        /// </summary>
        static string DejarEnWEBS(string strAsunto, string strTexto)
        {
            string strNombre = Guid.NewGuid().ToString("N");
            string strTemporal = Path.Combine(strCarpetaWEBS, "tmp", strNombre);
            // Header lines end with CRLF, and the empty line separates the headers from the
            // plain-text body.
            File.WriteAllText(strTemporal, "From: formularios@webs.example\r\nTo: newusers@mailbox.example\r\nSubject: " + strAsunto +
                "\r\nContent-Type: text/plain; charset=utf-8\r\n\r\n" + strTexto + "\r\n");
            File.Move(strTemporal, Path.Combine(strCarpetaWEBS, "new", strNombre));
            return strNombre;
        }

        [Fact]
        public void MantenimientoPrioritarioMandaLasAlertasMAILYBorraTodas()
        {
            string strMail = Ayudas.MailUnico("alerta");
            AlmacenJalnedor objAlmacen = new AlmacenJalnedor();
            objAlmacen.Alertas.Add(new Alerta { strModoAlerta = "MAIL:" + strMail });
            // Only the MAIL alert has an address, so exactly one mail is expected, yet the job
            // must delete both alerts.
            objAlmacen.Alertas.Add(new Alerta { strModoAlerta = "SMS:1155550000" });
            Ayudas.EscribirAlmacen(objAlmacen);
            COblaTec objServidor = new COblaTec();

            objServidor.lanzarMantenimientoPrioritario();
            bool boBorradas = Ayudas.Esperar(() => Ayudas.LeerAlmacen().Alertas.Count == 0);
            Detener(objServidor.stopServerMantenimientoPrioritario);

            Assert.True(boBorradas);
            Assert.Single(Ayudas.MailsPara(strMail));
        }

        [Fact]
        public void MantenimientoPrioritarioSigueTrasUnaAlertaQueFalla()
        {
            AlmacenJalnedor objAlmacen = new AlmacenJalnedor();
            // An address that cannot be parsed must end in a logged FormatException, not in a dead
            // job.
            objAlmacen.Alertas.Add(new Alerta { strModoAlerta = "MAIL:no es un mail" });
            Ayudas.EscribirAlmacen(objAlmacen);
            COblaTec objServidor = new COblaTec();
            // The log length is taken before the start, so only text written by this run is
            // searched, through Substring(inLargoLog).
            int inLargoLog = Ayudas.LeerLog().Length;

            objServidor.lanzarMantenimientoPrioritario();
            bool boLogueado = Ayudas.Esperar(() => Ayudas.LeerLog().Substring(inLargoLog).Contains("FormatException"));
            // Reaches the private field mantenimientoThread by reflection, so renaming that field
            // breaks this test. Join(1000) returns false while the thread still runs after one
            // second, which makes boVivo true.
            bool boVivo = !((Thread)typeof(COblaTec).GetField("mantenimientoThread", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(objServidor)).Join(1000);
            Detener(objServidor.stopServerMantenimientoPrioritario);

            Assert.True(boLogueado);
            Assert.True(boVivo);
        }

        [Fact]
        public void MantenimientoDiarioBorraLasPosicionesViejasYDejaLaUltima()
        {
            AlmacenJalnedor objAlmacen = new AlmacenJalnedor();
            // Device 1 has positions from three days and two days ago, and device 2 has two from
            // the last few hours. Only "vieja" must go: it is older than "ultima" of the same
            // device. The count drops from 4 to 3 and the original order remains.
            objAlmacen.Posiciones.Add(new Posicion { inIDEquipo = 1, dtFecha = DateTime.Now.AddDays(-3), objDatos = new DatosGPS { strImei = "vieja" } });
            objAlmacen.Posiciones.Add(new Posicion { inIDEquipo = 1, dtFecha = DateTime.Now.AddDays(-2), objDatos = new DatosGPS { strImei = "ultima" } });
            objAlmacen.Posiciones.Add(new Posicion { inIDEquipo = 2, dtFecha = DateTime.Now.AddHours(-2), objDatos = new DatosGPS { strImei = "reciente" } });
            objAlmacen.Posiciones.Add(new Posicion { inIDEquipo = 2, dtFecha = DateTime.Now, objDatos = new DatosGPS { strImei = "actual" } });
            Ayudas.EscribirAlmacen(objAlmacen);
            COblaTec objServidor = new COblaTec();

            objServidor.lanzarMantenimientoDiario();
            bool boLimpiado = Ayudas.Esperar(() => Ayudas.LeerAlmacen().Posiciones.Count == 3);
            Detener(objServidor.stopServerMantenimientoDiario);

            Assert.True(boLimpiado);
            Assert.Equal(new[] { "ultima", "reciente", "actual" }, Ayudas.LeerAlmacen().Posiciones.Select(p => p.objDatos.strImei));
        }

        [Fact]
        public void UnFormularioWEBSCreaElUsuarioYLeMandaSusDatos()
        {
            string strMail = Ayudas.MailUnico("nuevo");
            Ayudas.EscribirAlmacen(new AlmacenJalnedor());
            // The subject "Webs: FORM RESPONSE" is the one the job acts on, and the body carries
            // "Name = ..." and "Email Address = ..." pairs split by "<br>".
            string strMensaje = DejarEnWEBS("Webs: FORM RESPONSE", "Name = Juan<br>Email Address = " + strMail + "<br>");
            COblaTec objServidor = new COblaTec();

            objServidor.lanzarControldeNuevosUsuarios();
            // Waits for the client-device link record and only then checks the client, the
            // transaction and the mails.
            bool boCreado = Ayudas.Esperar(() => Ayudas.LeerAlmacen().Caballos.Count == 1);
            Detener(objServidor.stopControldeNuevosUsuarios);

            Assert.True(boCreado);
            AlmacenJalnedor objAlmacen = Ayudas.LeerAlmacen();
            Cliente objCliente = Assert.Single(objAlmacen.Clientes);
            Assert.Equal(strMail, objCliente.strMail);
            // The generated password is "C", then the current year, then 18 digits.
            Assert.Matches("^C" + DateTime.Today.Year + "[0-9]{18}$", objCliente.strPassword);
            // Exactly one transaction of type "0001" must exist, and its InfoAdicional1 reads
            // "Mail: " followed by the address.
            Assert.Equal("Mail: " + strMail, Assert.Single(objAlmacen.Transacciones, t => t.Tipo == "0001").InfoAdicional1);
            Assert.Contains(objCliente.strPassword, Assert.Single(Ayudas.MailsPara(strMail)).HtmlBody);
            // A copy sent to the archive address must contain the new user's address.
            Assert.Single(Ayudas.MailsPara("archivo@ventas.example"), m => m.HtmlBody.Contains(strMail));
            Assert.Empty(Directory.GetFiles(Path.Combine(strCarpetaWEBS, "new")));
            // The message must move from new to cur with the maildir suffix ":2," and the S (seen)
            // flag. Uppercase flags that sort before S are allowed.
            Assert.Matches(":2,[A-Z]*S", Assert.Single(Directory.GetFiles(Path.Combine(strCarpetaWEBS, "cur"), strMensaje + "*")));
        }

        [Fact]
        public void UnMensajeWEBSConOtroAsuntoSeSaltaYQuedaSinLeer()
        {
            string strMail = Ayudas.MailUnico("nuevo");
            Ayudas.EscribirAlmacen(new AlmacenJalnedor());
            // The message with an unrelated subject is left first, ahead of the valid one, so the
            // job must skip it and still go on to create the second client.
            string strMensaje = DejarEnWEBS("Consulta", "Email Address = " + Ayudas.MailUnico("otro") + "<br>");
            DejarEnWEBS("Webs: FORM RESPONSE", "Email Address = " + strMail + "<br>");
            COblaTec objServidor = new COblaTec();
            try
            {
                objServidor.lanzarControldeNuevosUsuarios();
                bool boCreado = Ayudas.Esperar(() => Ayudas.LeerAlmacen().Clientes.Count == 1);
                Detener(objServidor.stopControldeNuevosUsuarios);

                Assert.True(boCreado);
                Assert.Equal(strMail, Ayudas.LeerAlmacen().Clientes[0].strMail);
                // The skipped subject is logged as "SUBJECT NOT FOUNDED: " followed by the
                // subject.
                Assert.Contains("SUBJECT NOT FOUNDED: Consulta", Ayudas.LeerLog());
                // AllDirectories finds the skipped message whether it stayed in new or moved to
                // cur; either way it must lack the S flag.
                Assert.DoesNotMatch(":2,[A-Z]*S", Assert.Single(Directory.GetFiles(strCarpetaWEBS, strMensaje + "*", SearchOption.AllDirectories)));
            }
            finally
            {
                // Deletes the skipped message even on failure, because a file left in new would
                // break the empty-folder assert of the previous test in a later run.
                foreach (string strArchivo in Directory.GetFiles(strCarpetaWEBS, strMensaje + "*", SearchOption.AllDirectories))
                {
                    File.Delete(strArchivo);
                }
            }
        }
    }
}
