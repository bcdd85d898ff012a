/*
 * Checks which handler ObtenerProtocolo picks for each sample message: a +CENG cell report, JSON
 * whose Id is IPHONE (with a User present), JSON whose Id is NOKIA, JSON whose Id is ANDROID with
 * and without User, and a plain comma-separated satellite report.
 */
using System;
using ProtocoloNameSpace;
using Xunit;

namespace RalleTia.Tests
{
    public class ProtocoloComunicacionTests
    {
        [Theory]
        [InlineData("359710041234567,1,+CENG: 0,0021,40,00,722,07,1001,5001,22,05", "DatosDispositivoGSM")]
        [InlineData("{\"Id\":\"IPHONE\",\"Lat\":\"-34.60\",\"Lng\":\"-58.38\",\"User\":\"u\"}", "Protocol_IPhoneGps")]
        [InlineData("{\"Id\":\"NOKIA\",\"Lat\":\"-34.60\",\"Lng\":\"-58.38\"}", "Protocol_NokiaGps")]
        [InlineData("{\"Id\":\"ANDROID\",\"Lat\":\"-34.60\",\"Lng\":\"-58.38\",\"User\":\"u\",\"Pass\":\"p\"}", "Protocol_AndroidForGooglePlayGps")]
        [InlineData(" {\"Id\":\"ANDROID\",\"Lat\":\"-34.60\",\"Lng\":\"-58.38\"}", "Protocol_AndroidGps")]
        [InlineData("359710041234567,1,0,1,A,3436.2200,S,05822.5000,W,0,0,1,120000 141226,1,90", "DatosDispositivoGPS")]
        public void ObtenerProtocoloEligeElManejadorDelMensaje(string strMensaje, string strManejador)
        {
            // Compares the bare type Name, so namespaces do not matter. The leading space in one
            // ANDROID sample tests that whitespace before "{" is ignored.
            Assert.Equal(strManejador, new ProtocoloComunicacion().ObtenerProtocolo(strMensaje).GetType().Name);
        }
    }
}
