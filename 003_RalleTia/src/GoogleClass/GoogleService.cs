/*
 * Finds a cell tower's position from its identifiers by querying the OpenCellID service over HTTP
 * and reading the "lat" and "lon" of its JSON reply. The result is a GoogleCell whose location
 * holds both coordinates as strings, with the signal passed through unchanged. The other lookup,
 * GetCellInfo, performs no request and always throws.
 */
using System;
using System.Configuration;
using System.Globalization;
using System.Net;
using Newtonsoft.Json.Linq;

namespace GoogleClassNamespace
{
    public class GoogleLocation
    {
        /// <summary>
        /// Coordinates are kept as text, so each consumer parses them back into numbers.
        /// </summary>
        public string latitude;
        public string longitude;
    }

    public class GoogleCell
    {
        public GoogleLocation location;
        public string Signal;
    }

    public class GoogleService
    {
        /// <summary>
        /// Busca la celda en OpenCellID (appSettings openCellIdUrl y openCellIdKey). Las coordenadas
        /// vuelven como texto con punto decimal; una celda desconocida lanza la excepcion.
        /// </summary>
        public GoogleCell GetCellInfo_OpenCellID(string strCellId, string strMnc, string strMcc, string strLac, string strSignal)
        {
            // Every value is escaped, so a character such as "&" or a space cannot break the
            // query. A missing key setting becomes "" through "??". The query puts mcc before mnc,
            // while the method takes strMnc before strMcc, so callers must mind the argument
            // order.
            string strUrl = ConfigurationManager.AppSettings["openCellIdUrl"] + "/cell/get?key=" + Uri.EscapeDataString(ConfigurationManager.AppSettings["openCellIdKey"] ?? "") +
                            "&mcc=" + Uri.EscapeDataString(strMcc) + "&mnc=" + Uri.EscapeDataString(strMnc) + "&lac=" + Uri.EscapeDataString(strLac) +
                            "&cellid=" + Uri.EscapeDataString(strCellId) + "&format=json";
            using (WebClient objWebClient = new WebClient())
            {
                JObject objRespuesta = JObject.Parse(objWebClient.DownloadString(strUrl));
                GoogleCell objCelda = new GoogleCell();
                objCelda.location = new GoogleLocation();
                // The invariant culture yields, for example, "-34.6037" rather than "-34,6037"
                // whatever the culture of the machine.
                objCelda.location.latitude = ((double)objRespuesta["lat"]).ToString(CultureInfo.InvariantCulture);
                objCelda.location.longitude = ((double)objRespuesta["lon"]).ToString(CultureInfo.InvariantCulture);
                objCelda.Signal = strSignal;
                return objCelda;
            }
        }

        public GoogleCell GetCellInfo(string strCellId, string strMnc, string strMcc, string strLac, string strSignal)
        {
            // Callers that need a position have to use GetCellInfo_OpenCellID.
            throw new NotSupportedException("La busqueda de celdas de Google no esta disponible");
        }
    }
}
