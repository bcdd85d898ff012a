/*
 * Runs the built service under mono-service in a new temporary folder and waits until the log
 * shows the protocol service started and a completed round of new-user control. It then sends
 * SIGTERM to the process id in the lock file and expects the process to end and the four stop
 * messages to be logged.
 */
using System;
using System.Diagnostics;
using System.IO;
using RalleTia.Tests;
using Xunit;

namespace RalleTia.Tests.Servicio
{
    public class HTSwitchServiceTests
    {
        /// <summary>
        /// Waits only for the launched command itself, not for the service that mono-service
        /// starts.
        /// </summary>
        static void Ejecutar(string strPrograma, string strArgumentos)
        {
            using (Process objProceso = Process.Start(new ProcessStartInfo(strPrograma, strArgumentos) { UseShellExecute = false }))
            {
                objProceso.WaitForExit();
            }
        }

        [Fact]
        public void MonoServiceLoArrancaYConSIGTERMDetieneSusCuatroTrabajos()
        {
            string strCarpeta = Path.Combine(Path.GetTempPath(), "htswitch-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(strCarpeta);
            string strLock = Path.Combine(strCarpeta, "htswitch.lock");
            string strLog = Path.Combine(strCarpeta, "HTSwitch.log");
            Func<string> fnLog = () => File.Exists(strLog) ? File.ReadAllText(strLog) : "";

            // "-l:" names the lock file that holds the process id, and "-d:" sets the working
            // folder.
            Ejecutar("mono-service", "-l:" + strLock + " -d:" + strCarpeta + " " + Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "HTSwitchService.exe"));
            // Once the new-user control has ended its first round, every loop is running.
            Assert.True(Ayudas.Esperar(() => fnLog().Contains("Servicio de protocolo de dispositivos levantado") && fnLog().Contains("DESCONECTADO successful")));

            string strPid = File.ReadAllText(strLock).Trim();
            Ejecutar("kill", "-TERM " + strPid);

            // On Linux the /proc entry disappears once the process has exited.
            Assert.True(Ayudas.Esperar(() => !Directory.Exists("/proc/" + strPid)));
            string strSalida = fnLog();
            Assert.Contains("Servicio Control de nuevos Usuarios detenido", strSalida);
            Assert.Contains("Servicio detenido Mantenimiento Diario", strSalida);
            Assert.Contains("Servicio detenido Mantenimiento Prioritario", strSalida);
            // Removing "\r" lets the check work with either line ending. "Servicio detenido\n"
            // matches only the final stop line, since the other stop lines carry more text after
            // those words.
            Assert.Contains("Servicio detenido\n", strSalida.Replace("\r", ""));
            // The folder is removed only when every assert has passed.
            Directory.Delete(strCarpeta, true);
        }
    }
}
