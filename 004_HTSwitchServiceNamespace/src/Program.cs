using System.ServiceProcess;

namespace HTSwitchServiceNamespace
{
    /// <summary>
    /// Entry point that hands the service instance to the Service Control Manager rather than
    /// running it directly.
    /// </summary>
    static class Program
    {

        /// <summary>
        /// Punto de entrada principal para la aplicación.
        /// </summary>
        static void Main()
        {
            ServiceBase[] ServicesToRun;
            ServicesToRun = new ServiceBase[] 
			{ 
				new HTSwitchService() 
			};
            // Blocks until every service in the array has stopped; returns immediately with an
            // error if not launched by the SCM.
            ServiceBase.Run(ServicesToRun);
        }
    }
}
