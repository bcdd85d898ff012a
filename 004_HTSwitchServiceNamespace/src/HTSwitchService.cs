/*
 * Runs a COblaTec inside a Windows service. The constructor creates the instance and logs, OnStart
 * launches daily maintenance, priority maintenance, the server and new-user control in that order,
 * and OnStop stops new-user control first and the server last. Each step logs only after its call
 * returns.
 */
using System.ComponentModel;
using System.Linq;
using System.ServiceProcess;
using RalleTia;


namespace HTSwitchServiceNamespace
{
    /// <summary>
    /// Windows service wrapper: one COblaTec is created per service instance and driven by
    /// OnStart and OnStop.
    /// </summary>
    public class HTSwitchService : ServiceBase
    {
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Created once in the constructor and shared by OnStart and OnStop for the service's
        /// lifetime.
        /// </summary>
        private COblaTec srvHTSwitch;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        } 

        /// <summary>
        /// ServiceName is the name ServiceBase reports to the service control manager.
        /// </summary>
        void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.ServiceName = "Service1";
        }


        public HTSwitchService()
        {
            InitializeComponent();

            srvHTSwitch = new COblaTec();

            CLogger.Append(" Inicializando Servicio", CLogger.INFO);
        }

        protected override void OnStart(string[] args)
        {

            // If any launch throws, the launches after it never run and OnStart fails.
            srvHTSwitch.lanzarMantenimientoDiario();
            CLogger.Append(" Servicio Mantenimiento Diario", CLogger.INFO);

            srvHTSwitch.lanzarMantenimientoPrioritario();
            CLogger.Append(" Servicio Mantenimiento Prioritario", CLogger.INFO);

            srvHTSwitch.LanzarServer();
            CLogger.Append(" Servicio iniciado", CLogger.INFO);

            srvHTSwitch.lanzarControldeNuevosUsuarios();
            CLogger.Append(" Servicio Control de Nuevos Usuarios Iniciado", CLogger.INFO);
        }

        protected override void OnStop()
        {

            // The server is stopped only after the other three parts have been stopped.
            srvHTSwitch.stopControldeNuevosUsuarios();
            CLogger.Append(" Servicio Control de nuevos Usuarios detenido ", CLogger.INFO);

            srvHTSwitch.stopServerMantenimientoDiario();
            CLogger.Append(" Servicio detenido Mantenimiento Diario", CLogger.INFO);

            srvHTSwitch.stopServerMantenimientoPrioritario();
            CLogger.Append(" Servicio detenido Mantenimiento Prioritario", CLogger.INFO);


            srvHTSwitch.StopServer();
            CLogger.Append(" Servicio detenido", CLogger.INFO);



        }
        

    }
}
