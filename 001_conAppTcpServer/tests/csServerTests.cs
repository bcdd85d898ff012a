/*
 * Starts the built server under mono and checks its TCP exchange end to end. The test waits for
 * the server's ready line on standard output, connects on port 8001 and sends two ASCII messages,
 * reading back the fixed acknowledgement after each one. Once the client has closed, the server's
 * output must echo both messages and the process must exit within ten seconds.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Net.Sockets;
using System.Text;
using Xunit;

namespace conAppTcpServer.Tests
{
    public class csServerTests
    {
        const string strRecibo = "Se han recibido desde el servidor .";

        /// <summary>
        /// Reads exactly as many bytes as the acknowledgement text has, looping because a TCP read
        /// can return fewer bytes than asked for. If the peer closes first, Read returns 0 and the
        /// shorter text that comes back makes the caller's Equal fail rather than hang.
        /// </summary>
        static string LeerRecibo(NetworkStream stream)
        {
            byte[] buffer = new byte[strRecibo.Length];
            int inLeidos = 0;
            while (inLeidos < buffer.Length)
            {
                int i = stream.Read(buffer, inLeidos, buffer.Length - inLeidos);
                if (i == 0) break;
                inLeidos += i;
            }
            return Encoding.ASCII.GetString(buffer, 0, inLeidos);
        }

        [Fact]
        public void AcusaCadaMensajeYTerminaCuandoElClienteCierra()
        {
            ProcessStartInfo psi = new ProcessStartInfo("mono", Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "conAppTcpServer.exe"));
            psi.UseShellExecute = false;
            psi.RedirectStandardOutput = true;
            using (Process proceso = Process.Start(psi))
            {
                string strLinea;
                // Connecting only after a line starting with "Esperar" keeps the test from racing
                // the listener's start. A null line means standard output closed before that line
                // was seen.
                do { strLinea = proceso.StandardOutput.ReadLine(); } while (strLinea != null && !strLinea.StartsWith("Esperar"));

                using (TcpClient cliente = new TcpClient("127.0.0.1", 8001))
                {
                    NetworkStream stream = cliente.GetStream();
                    foreach (string strMensaje in new[] { "primer mensaje", "segundo mensaje" })
                    {
                        byte[] datos = Encoding.ASCII.GetBytes(strMensaje);
                        stream.Write(datos, 0, datos.Length);
                        Assert.Equal(strRecibo, LeerRecibo(stream));
                    }
                }

                // ReadToEnd returns only when the server closes its standard output, which is
                // expected once the client above has disconnected. WaitForExit then bounds the
                // shutdown at 10000 ms.
                string strSalida = proceso.StandardOutput.ReadToEnd();
                Assert.True(proceso.WaitForExit(10000));
                Assert.Contains("primer mensaje", strSalida);
                Assert.Contains("segundo mensaje", strSalida);
            }
        }
    }
}
