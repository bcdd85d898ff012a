/*
 * Tests ControlHorseData's conversions and its store update. Device text of the form ddmm.mmmm
 * turns into signed decimal degrees, and a list of GSM cells turns into one position averaged by
 * signal. Decimal degrees format back into TK102 degree-minute fields, and a new user is added as
 * a client, a device and their link.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using GoogleClassNamespace;
using RalleTia.ar.com.jalnedor;
using Xunit;

namespace RalleTia.Tests
{
    public class ControlHorseDataTests
    {
        [Theory]
        [InlineData("N", "E", 34.603666, 58.375)]
        [InlineData("S", "W", -34.603666, -58.375)]
        public void ObtenerCoordenadasDaGradosDecimalesConElSignoDelHemisferio(string strNorteSur, string strEsteOeste, double dbLatitud, double dbLongitud)
        {
            // "3436.2200" gives 34 + 36.22 / 60 = 34.603666, and "05822.5000" gives 58 + 22.5 / 60
            // = 58.375. N and E keep the sign positive, while S and W make it negative.
            CoordenadaGps objCoordenada = new ControlHorseData().obtenerCoordenadas("3436.2200", strNorteSur, "05822.5000", strEsteOeste);

            Assert.Equal(dbLatitud, objCoordenada.dbLatitud, 6);
            Assert.Equal(dbLongitud, objCoordenada.dbLongitud, 6);
        }

        /// <summary>
        /// Zeros inside the minutes must survive: "3403.0220" gives 34 + 3.022 / 60 = 34.050366,
        /// and "05802.7000" gives 58 + 2.7 / 60 = 58.045.
        /// </summary>
        [Theory]
        [InlineData("3403.0220", "05802.7000", -34.050366, -58.045)]
        [InlineData("3430.0000", "05803.0000", -34.5, -58.05)]
        public void ObtenerCoordenadasConservaLosCerosDeLaFraccionYDeLosMinutos(string strLatitud, string strLongitud, double dbLatitud, double dbLongitud)
        {
            CoordenadaGps objCoordenada = new ControlHorseData().obtenerCoordenadas(strLatitud, "S", strLongitud, "W");

            Assert.Equal(dbLatitud, objCoordenada.dbLatitud, 6);
            Assert.Equal(dbLongitud, objCoordenada.dbLongitud, 6);
        }

        [Fact]
        public void UnaCoordenadaMalFormadaLanzaExcepcion()
        {
            // The "X" inside the minutes must throw, and any exception type is accepted.
            Assert.ThrowsAny<Exception>(() => new ControlHorseData().obtenerCoordenadas("34X6.22", "S", "05822.5000", "W"));
        }

        /// <summary>
        /// Cell i sits at -34.6037 - 0.0113 i and -58.3816 - 0.0271 i with signal 10 (i + 1). For i
        /// = 1 that is "-34.615", "-58.4087" and "20", written with the invariant culture so the
        /// text has a decimal point.
        /// </summary>
        static List<GoogleCell> Celdas(int inCantidad)
        {
            return Enumerable.Range(0, inCantidad).Select(i => new GoogleCell
            {
                location = new GoogleLocation { latitude = (-34.6037 - 0.0113 * i).ToString(System.Globalization.CultureInfo.InvariantCulture), longitude = (-58.3816 - 0.0271 * i).ToString(System.Globalization.CultureInfo.InvariantCulture) },
                Signal = (10 * (i + 1)).ToString()
            }).ToList();
        }

        [Theory]
        [InlineData(2)]
        [InlineData(3)]
        [InlineData(4)]
        [InlineData(5)]
        [InlineData(6)]
        public void LaPosicionGSMEsElPromedioPesadoPorLaSenial(int inCantidad)
        {
            List<GoogleCell> lstCeldas = Celdas(inCantidad);
            // The expected value is the sum of coordinate times signal, divided by the total
            // signal. For two cells: (-34.6037 × 10 + -34.615 × 20) / 30 = -34.611233.
            double dbSenialTotal = Enumerable.Range(0, inCantidad).Sum(i => 10.0 * (i + 1));
            double dbLatitud = Enumerable.Range(0, inCantidad).Sum(i => (-34.6037 - 0.0113 * i) * 10 * (i + 1)) / dbSenialTotal;
            double dbLongitud = Enumerable.Range(0, inCantidad).Sum(i => (-58.3816 - 0.0271 * i) * 10 * (i + 1)) / dbSenialTotal;

            CoordenadaGps objCoordenada = new ControlHorseData().obtenerCoordenadasGPSdeviceGSM(lstCeldas);

            // The result is compared to 4 decimal places.
            Assert.Equal(dbLatitud, objCoordenada.dbLatitud, 4);
            Assert.Equal(dbLongitud, objCoordenada.dbLongitud, 4);
        }

        [Fact]
        public void ConUnaSolaCeldaNoHayPosicionGSM()
        {
            // A single cell yields null, while two to six cells yield the weighted average.
            Assert.Null(new ControlHorseData().obtenerCoordenadasGPSdeviceGSM(Celdas(1)));
        }

        [Theory]
        [InlineData("-34.60372", "58.38159", "3436.2232", "S", "05822.8954", "E")]
        [InlineData("34.06072", "-58.05059", "3403.6432", "N", "05803.0354", "W")]
        public void FormatearParaTK102DaGradosYMinutosConSusHemisferios(string strLatitud, string strLongitud, string strLatitudTK102, string strEjeLat, string strLongitudTK102, string strEjeLong)
        {
            // The result is comma-separated. Fields 5 to 8 hold the latitude, N or S, the
            // longitude and E or W; minutes are degrees times 60, with longitude degrees padded to
            // three digits. -34.60372 gives 34 and 0.60372 × 60 = 36.2232, that is "3436.2232"
            // "S", and 58.38159 gives "05822.8954" "E".
            string[] strCampos = new ControlHorseData().FormatearParaTK102("359710041234567", strLatitud, strLongitud, "12", "25").Split(',');

            Assert.Equal(new[] { strLatitudTK102, strEjeLat, strLongitudTK102, strEjeLong }, strCampos.Skip(5).Take(4));
            // One field must be exactly "imei:" followed by the IMEI.
            Assert.Contains("imei:359710041234567", strCampos);
        }

        [Fact]
        public void AgregarPosibleUsuarioNuevoCreaClienteEquipoYSuVinculo()
        {
            // Starting from an empty store makes the Single checks below count only what this call
            // added.
            Ayudas.EscribirAlmacen(new AlmacenJalnedor());

            Assert.True(new ControlHorseData().boAgregarPosibleUsuarioNuevo("juan", "C2026123", "juan@cliente.example", "359710041234567"));

            AlmacenJalnedor objAlmacen = Ayudas.LeerAlmacen();
            Cliente objCliente = Assert.Single(objAlmacen.Clientes);
            Equipo objEquipo = Assert.Single(objAlmacen.Equipos);
            Caballo objCaballo = Assert.Single(objAlmacen.Caballos);
            Assert.Equal("juan@cliente.example", objCliente.strMail);
            Assert.True(objCliente.ActivaPorPrimeraVez);
            Assert.Equal("359710041234567", objEquipo.strIMEI);
            // The link holds copies that carry only the ids, so the test matches the user and
            // device ids rather than references.
            Assert.Equal(objCliente.intIdUsuario, objCaballo.objCliente.intIdUsuario);
            Assert.Equal(objEquipo.inIDEquipo, objCaballo.objEquipoCaballo.inIDEquipo);
        }
    }
}
