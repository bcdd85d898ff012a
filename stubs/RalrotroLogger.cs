// Stand-in for the logger of the transaction host that loads formatters (that host can't be had):
// each entry goes to standard error with its time and level.
using System;

namespace RalrotroLogger
{
    public static class CRalrotroLogger
    {
        public const string ERROR = "ERROR";

        public static void Append(string strMensaje, string strNivel)
        {
            Console.Error.WriteLine(DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + " [" + strNivel + "] " + strMensaje);
        }
    }
}
