/*
 * End-to-end tests of the device server. The fixture starts COblaTec's server once for the whole
 * class and stops it afterwards. Each test writes a store holding one client, one device and their
 * link, sends one report over TCP to port 5124 and waits until the server closes the connection.
 * It then checks the stored positions, the log and the delivered mails. Reports cover the
 * satellite format, +CENG cell lists and the phone apps' JSON.
 */
using System;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using RalleTia.ar.com.jalnedor;
using RalleTia.Tests;
using Xunit;

namespace RalleTia.Tests.Servicio
{
    /// <summary>
    /// The device server as the service starts it, with the OpenCellID stand-in on stubs/celdas.csv
    /// and the mail stand-ins running.
    /// </summary>
    public class ServidorDePruebas : IDisposable
    {
        public readonly COblaTec objServidor = new COblaTec();

        public ServidorDePruebas()
        {
            objServidor.LanzarServer();
            // Polls for up to about 30 seconds. The result is ignored, so a server that does not
            // start shows up as connection failures in the tests.
            Ayudas.Esperar(objServidor.IsListening);
        }

        public void Dispose()
        {
            // Disposal runs after the last test of the class and stops the server.
            objServidor.StopServer();
        }
    }

    public class ReportesDeDispositivosTests : IClassFixture<ServidorDePruebas>
    {
        static readonly Random objAzar = new Random();

        static string ImeiNuevo()
        {
            // Random is not thread-safe, so calls on the shared instance are locked.
            lock (objAzar)
            {
                // "35" plus 9 digits plus 4 digits gives 15 digits.
                return "35" + objAzar.Next(100000000, 999999999).ToString() + objAzar.Next(1000, 9999).ToString();
            }
        }

        /// <summary>
        /// Sends the report as a device does and waits until the server has handled it and closed
        /// the connection.
        /// </summary>
        static void Enviar(string strReporte)
        {
            using (TcpClient objCliente = new TcpClient("127.0.0.1", 5124))
            {
                NetworkStream objStream = objCliente.GetStream();
                byte[] bytReporte = Encoding.UTF8.GetBytes(strReporte);
                objStream.Write(bytReporte, 0, bytReporte.Length);
                objStream.ReadTimeout = 30000;
                // Read returning 0 means the server has closed the connection after handling the
                // report. Any reply byte would fail the assert, and the 30-second timeout turns a
                // server that never closes into an IOException instead of a hang.
                Assert.Equal(0, objStream.Read(new byte[16], 0, 16));
            }
        }

        /// <summary>
        /// A store holding one client, its device and their link.
        /// </summary>
        static AlmacenJalnedor AlmacenCon(string strImei, string strMail, bool boActivaPorPrimeraVez)
        {
            AlmacenJalnedor objAlmacen = new AlmacenJalnedor();
            objAlmacen.Clientes.Add(new Cliente { intIdUsuario = 1, strMail = strMail, ActivaPorPrimeraVez = boActivaPorPrimeraVez });
            objAlmacen.Equipos.Add(new Equipo { inIDEquipo = 1, strIMEI = strImei });
            // The link holds new Cliente and Equipo objects that carry only id 1, matching the
            // stored client and device by id.
            objAlmacen.Caballos.Add(new Caballo { objCliente = new Cliente { intIdUsuario = 1 }, objEquipoCaballo = new Equipo { inIDEquipo = 1 } });
            Ayudas.EscribirAlmacen(objAlmacen);
            return objAlmacen;
        }

        static string JsonApp(string strId, string strImei, string strMail, string strUsuario)
        {
            // Lat and Lng are always -34.6037232 and -58.3815931. User and Pass are added only
            // when strUsuario is not null, which for ANDROID selects
            // Protocol_AndroidForGooglePlayGps instead of Protocol_AndroidGps.
            return "{\"Id\":\"" + strId + "\",\"Lat\":\"-34.6037232\",\"Lng\":\"-58.3815931\",\"Alt\":\"25\",\"Spe\":\"12\",\"IMEI\":\"" + strImei + "\",\"Mail\":\"" + strMail + "\"" +
                   (strUsuario == null ? "" : ",\"User\":\"" + strUsuario + "\",\"Pass\":\"clave\"") + "}";
        }

        static void AssertPosicionApp(Posicion objPosicion, string strImei)
        {
            Assert.Equal(strImei, objPosicion.objDatos.strImei);
            // The app position must come through to 5 decimal places.
            Assert.Equal(-34.60372, objPosicion.objDatos.dbLatitud, 5);
            Assert.Equal(-58.38159, objPosicion.objDatos.dbLongitud, 5);
        }

        [Fact]
        public void UnReporteSatelitalGuardaLaPosicionConSusSignos()
        {
            string strImei = ImeiNuevo();
            AlmacenCon(strImei, "sat@cliente.example", false);

            // "3436.2200" S and "05822.5000" W are the values traced in ControlHorseDataTests:
            // -34.603666 and -58.375.
            Enviar(strImei + ",1,0,1,A,3436.2200,S,05822.5000,W,0,0,1,120000 141226,1,90");

            DatosGPS objDatos = Assert.Single(Ayudas.LeerAlmacen().Posiciones).objDatos;
            Assert.Equal(-34.603666, objDatos.dbLatitud, 6);
            Assert.Equal(-58.375, objDatos.dbLongitud, 6);
            Assert.Equal(TipoLectura.Gps, objDatos.enTipoLecturaDatos);
        }

        [Fact]
        public void UnReporteSatelitalNoValidoNoGuardaNada()
        {
            string strImei = ImeiNuevo();
            AlmacenCon(strImei, "sat@cliente.example", false);

            // Only the "V" in place of "A" differs from the previous report, and nothing may be
            // stored.
            Enviar(strImei + ",1,0,1,V,3436.2200,S,05822.5000,W,0,0,1,120000 141226,1,90");

            Assert.Empty(Ayudas.LeerAlmacen().Posiciones);
        }

        [Fact]
        public void UnDispositivoQueNoMandaNadaEsDesconectadoAlMinuto()
        {
            using (TcpClient objCliente = new TcpClient("127.0.0.1", 5124))
            {
                NetworkStream objStream = objCliente.GetStream();
                // The client waits up to 90 seconds, leaving room for a server that drops an idle
                // connection after about a minute.
                objStream.ReadTimeout = 90000;
                Assert.Equal(0, objStream.Read(new byte[16], 0, 16));
            }
        }

        [Fact]
        public void UnReporteDeUnImeiDesconocidoLogueaElError()
        {
            string strImei = ImeiNuevo();
            // The store holds a different IMEI from the one in the report, so no device matches.
            AlmacenCon(ImeiNuevo(), "sat@cliente.example", false);

            Enviar(strImei + ",1,0,1,A,3436.2200,S,05822.5000,W,0,0,1,120000 141226,1,90");

            Assert.Contains("Error Actualizando DB: No existe un equipo con el IMEI " + strImei, Ayudas.LeerLog());
            Assert.Empty(Ayudas.LeerAlmacen().Posiciones);
        }

        /// <summary>
        /// Reports a serving cell and two neighbours carrying 40, 35 and 30, the weights of the
        /// expected average, followed by four entries with "????" that name no cell. The third
        /// cell's id is a parameter, so one test can make it unknown to the lookup.
        /// </summary>
        static string ReporteCENG(string strImei, string strTerceraCelda)
        {
            return strImei + ",1,+CENG: 0,0021,40,00,722,07,1001,5001,22,05,+CENG: 1,35,1002,5001,+CENG: 2,30," + strTerceraCelda + ",5002," +
                   "+CENG: 3,0,????,????,+CENG: 4,0,????,????,+CENG: 5,0,????,????,+CENG: 6,0,????,????";
        }

        [Fact]
        public void UnReporteCENGConTresCeldasConocidasGuardaSuPosicionPesada()
        {
            string strImei = ImeiNuevo();
            AlmacenCon(strImei, "gsm@cliente.example", false);

            Enviar(ReporteCENG(strImei, "1003"));

            DatosGPS objDatos = Assert.Single(Ayudas.LeerAlmacen().Posiciones).objDatos;
            Assert.Equal(TipoLectura.Gsm, objDatos.enTipoLecturaDatos);
            // (-34.6037 × 40 - 34.6090 × 35 - 34.5980 × 30) / 105 = -3633.403 / 105 ≈ -34.60384,
            // compared to 4 decimal places.
            Assert.Equal((-34.6037 * 40 - 34.6090 * 35 - 34.5980 * 30) / 105, objDatos.dbLatitud, 4);
            Assert.Equal((-58.3816 * 40 - 58.3920 * 35 - 58.3750 * 30) / 105, objDatos.dbLongitud, 4);
        }

        [Fact]
        public void UnReporteCENGConMenosDeTresCeldasConocidasNoGuardaNada()
        {
            string strImei = ImeiNuevo();
            AlmacenCon(strImei, "gsm@cliente.example", false);

            // With "9999" only two cells are known. Although ControlHorseData averages two cells,
            // the server stores no position.
            Enviar(ReporteCENG(strImei, "9999"));

            Assert.Empty(Ayudas.LeerAlmacen().Posiciones);
        }

        /// <summary>
        /// Without "User" the report is the Android app's, with it the Google Play app's.
        /// </summary>
        [Theory]
        [InlineData(null)]
        [InlineData("gplay")]
        public void LaAppAndroidOGooglePlayDeUnImeiConocidoGuardaLaPosicion(string strUsuario)
        {
            string strImei = ImeiNuevo();
            AlmacenCon(strImei, "android@cliente.example", false);

            Enviar(JsonApp("ANDROID", strImei, "android@cliente.example", strUsuario));

            AssertPosicionApp(Assert.Single(Ayudas.LeerAlmacen().Posiciones), strImei);
        }

        [Theory]
        [InlineData("ANDROID", "activaruser@company.example")]
        [InlineData("NOKIA", "activation@tracker.example")]
        public void LaAppAndroidONokiaActivaAlUsuarioQueEsperaSuPrimeraActivacion(string strId, string strAviso)
        {
            string strImei = ImeiNuevo();
            string strMail = Ayudas.MailUnico("activar");
            // A client waiting for its first activation is stored with device IMEI "0". The report
            // brings a new IMEI with the same mail, and the server must clear the flag, put the
            // reported IMEI on the device, store the position and mail the notice for that app.
            AlmacenCon("0", strMail, true);

            Enviar(JsonApp(strId, strImei, strMail, null));

            AlmacenJalnedor objAlmacen = Ayudas.LeerAlmacen();
            Assert.False(objAlmacen.Clientes[0].ActivaPorPrimeraVez);
            Assert.Equal(strImei, objAlmacen.Equipos[0].strIMEI);
            AssertPosicionApp(Assert.Single(objAlmacen.Posiciones), strImei);
            Assert.Single(Ayudas.MailsPara(strAviso), m => m.TextBody.Contains("Se Activo el usuario") && m.TextBody.Contains(strImei));
        }

        [Fact]
        public void LaAppAndroidSinUsuarioAvisaQueNoEstaActivoYCreaElUsuario()
        {
            string strImei = ImeiNuevo();
            string strMail = Ayudas.MailUnico("inactivo");
            // The reported mail belongs to no stored client. The server must log no DB error, send
            // the "no esta activo" notice, mail the user and add a client still waiting for
            // activation.
            AlmacenCon(ImeiNuevo(), "otro@cliente.example", false);
            int inLargoLog = Ayudas.LeerLog().Length;

            Enviar(JsonApp("ANDROID", strImei, strMail, null));

            Assert.DoesNotContain("Error Actualizando DB", Ayudas.LeerLog().Substring(inLargoLog));
            Assert.Single(Ayudas.MailsPara("activaruser@company.example"), m => m.TextBody.Contains("no esta activo") && m.TextBody.Contains(strImei));
            Assert.Single(Ayudas.MailsPara(strMail));
            Assert.Single(Ayudas.LeerAlmacen().Clientes, c => c.strMail == strMail && c.ActivaPorPrimeraVez);
        }

        [Fact]
        public void LaAppAndroidDelUsuarioExternoReenviaUnaTramaTK102()
        {
            string strImei = ImeiNuevo();
            AlmacenCon(strImei, "android@cliente.example", false);
            TcpListener objPlataforma = new TcpListener(IPAddress.Parse("127.0.0.2"), 5123);
            objPlataforma.Start();
            try
            {
                Enviar(JsonApp("ANDROID", strImei, "UsuarioExterno", null));

                using (TcpClient objConexion = objPlataforma.AcceptTcpClient())
                {
                    byte[] bytTrama = new byte[1024];
                    string strTrama = Encoding.ASCII.GetString(bytTrama, 0, objConexion.GetStream().Read(bytTrama, 0, bytTrama.Length));
                    // The frame carries the app position as degrees and minutes with hemisphere
                    // letters, the format checked in
                    // FormatearParaTK102DaGradosYMinutosConSusHemisferios.
                    Assert.Contains(",GPRMC,,A,3436.2233,S,05822.8955,W,", strTrama);
                    Assert.Contains("imei:" + strImei, strTrama);
                }
            }
            finally
            {
                // Stopping the listener in finally frees the port even when an assert fails.
                objPlataforma.Stop();
            }
            // A forwarded report stores no position.
            Assert.Empty(Ayudas.LeerAlmacen().Posiciones);
        }

        /// <summary>
        /// A new IMEI creates the user, its device and their link, stores the position and sends
        /// the notice.
        /// </summary>
        [Theory]
        [InlineData("ANDROID", "activaruser@tracking-server.example", "Nuevo Usuario Google Play")]
        [InlineData("IPHONE", "activation@tracker.example", "Nuevo Usuario IPhone")]
        public void UnImeiNuevoDeGooglePlayOIPhoneCreaElUsuario(string strId, string strAviso, string strTextoAviso)
        {
            string strImei = ImeiNuevo();
            string strMail = Ayudas.MailUnico("nuevo");
            AlmacenCon(ImeiNuevo(), "otro@cliente.example", false);

            Enviar(JsonApp(strId, strImei, strMail, "usuario"));

            AlmacenJalnedor objAlmacen = Ayudas.LeerAlmacen();
            // The store already holds another client and device, so the new ones are selected by
            // mail and IMEI.
            Cliente objCliente = objAlmacen.Clientes.Single(c => c.strMail == strMail);
            Equipo objEquipo = objAlmacen.Equipos.Single(e => e.strIMEI == strImei);
            Assert.Single(objAlmacen.Caballos, c => c.objCliente.intIdUsuario == objCliente.intIdUsuario && c.objEquipoCaballo.inIDEquipo == objEquipo.inIDEquipo);
            AssertPosicionApp(Assert.Single(objAlmacen.Posiciones), strImei);
            Assert.Single(Ayudas.MailsPara(strAviso), m => m.TextBody.Contains(strTextoAviso) && m.TextBody.Contains(strImei));
        }
    }
}
