// Stand-in for the tracking web service JalnedorWebService (a web reference to a server that can't
// be had): its data types as the callers use them, and its calls kept in one XML file
// (appSettings jalnedorStoreFile).
using System;
using System.Collections.Generic;
using System.Configuration;
using System.IO;
using System.Linq;
using System.Xml.Serialization;

namespace RalleTia.ar.com.jalnedor
{
    public enum Operador { Personal }
    public enum RazaCaballo { Desconocida }
    public enum CategoriaCaballo { Desconocida }

    public class Cliente
    {
        public int intIdUsuario;
        public string strUsuario, strNombre, strApelido, strPassword, strMail, strLatitudCent, strLongitudCent, strPrimaryPhone;
        public bool ActivaPorPrimeraVez;
    }

    public class Equipo
    {
        public int inIDEquipo, inCantidadDeReparaciones;
        public string strSimCodArea, strTelefono, strCodeID, strCodeStatus, strUnitNumber, strUnitVersion, strNivelDeBateria, strOtraFuncionalidad, strIMEI;
        public DateTime dtFechaInstalacion;
        public Operador enumOperador;
    }

    public class Coordenada
    {
        public string strLatitud, strLongitud;
    }

    public class Caballo
    {
        public Cliente objCliente;
        public Equipo objEquipoCaballo;
        public string strNombre;
        public bool Habilitado;
        public Coordenada objPosicion;
        public DateTime dtUltimaActualizacion;
        public RazaCaballo enumRazaCaballo;
        public CategoriaCaballo enumCategoriaCaballo;
    }

    public class Transaccion
    {
        public string Tipo, InfoAdicional1;
    }

    public class Alerta
    {
        public string strModoAlerta;
    }

    public class Posicion
    {
        public int inIDEquipo;
        public DateTime dtFecha;
        public DatosGPS objDatos;
    }

    public class AlmacenJalnedor
    {
        public List<Cliente> Clientes = new List<Cliente>();
        public List<Equipo> Equipos = new List<Equipo>();
        public List<Caballo> Caballos = new List<Caballo>();
        public List<Posicion> Posiciones = new List<Posicion>();
        public List<Transaccion> Transacciones = new List<Transaccion>();
        public List<Alerta> Alertas = new List<Alerta>();
    }

    public class JalnedorWebService
    {
        private static readonly object objCandado = new object();
        private static readonly XmlSerializer objSerializador = new XmlSerializer(typeof(AlmacenJalnedor));

        private static T Operar<T>(Func<AlmacenJalnedor, T> fnOperacion, bool boGuardar = true)
        {
            lock (objCandado)
            {
                string strArchivo = ConfigurationManager.AppSettings["jalnedorStoreFile"] ?? "jalnedor.xml";
                AlmacenJalnedor objAlmacen = new AlmacenJalnedor();
                if (File.Exists(strArchivo))
                {
                    using (FileStream objArchivo = new FileStream(strArchivo, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
                    {
                        objAlmacen = (AlmacenJalnedor)objSerializador.Deserialize(objArchivo);
                    }
                }
                T objResultado = fnOperacion(objAlmacen);
                if (boGuardar)
                {
                    using (FileStream objArchivo = new FileStream(strArchivo, FileMode.Create, FileAccess.Write, FileShare.ReadWrite))
                    {
                        objSerializador.Serialize(objArchivo, objAlmacen);
                    }
                }
                return objResultado;
            }
        }

        public int AgregarCeloso(Cliente objCliente)
        {
            return Operar(a =>
            {
                objCliente.intIdUsuario = a.Clientes.Select(c => c.intIdUsuario).DefaultIfEmpty().Max() + 1;
                a.Clientes.Add(objCliente);
                return objCliente.intIdUsuario;
            });
        }

        public int AgregarCelularCelado(Equipo objEquipo)
        {
            return Operar(a =>
            {
                objEquipo.inIDEquipo = a.Equipos.Select(e => e.inIDEquipo).DefaultIfEmpty().Max() + 1;
                a.Equipos.Add(objEquipo);
                return objEquipo.inIDEquipo;
            });
        }

        public void AgregarCelado(Caballo objCaballo)
        {
            Operar(a => { a.Caballos.Add(objCaballo); return true; });
        }

        public bool ExisteImei(string strImei)
        {
            return Operar(a => a.Equipos.Any(e => e.strIMEI == strImei), false);
        }

        /// <summary>
        /// True when a client with that mail still waits for its first activation; its device then
        /// takes the IMEI and the client no longer waits.
        /// </summary>
        public bool ActivarUsuarioPorPrimeraVez(string strMail, string strImei)
        {
            return Operar(a =>
            {
                Cliente objCliente = a.Clientes.FirstOrDefault(c => c.strMail == strMail && c.ActivaPorPrimeraVez);
                if (objCliente == null)
                {
                    return false;
                }
                foreach (Caballo objCaballo in a.Caballos.Where(c => c.objCliente.intIdUsuario == objCliente.intIdUsuario))
                {
                    a.Equipos.First(e => e.inIDEquipo == objCaballo.objEquipoCaballo.inIDEquipo).strIMEI = strImei;
                }
                objCliente.ActivaPorPrimeraVez = false;
                return true;
            });
        }

        public void actualizarDatosGPSenDB(DatosGPS objDatosGPS)
        {
            Operar(a =>
            {
                Equipo objEquipo = a.Equipos.FirstOrDefault(e => e.strIMEI == objDatosGPS.strImei);
                if (objEquipo == null)
                {
                    throw new Exception("No existe un equipo con el IMEI " + objDatosGPS.strImei);
                }
                a.Posiciones.Add(new Posicion { inIDEquipo = objEquipo.inIDEquipo, dtFecha = DateTime.Now, objDatos = objDatosGPS });
                return true;
            });
        }

        public void AgregarTransaccion(Transaccion objTransaccion)
        {
            Operar(a => { a.Transacciones.Add(objTransaccion); return true; });
        }

        public Alerta[] obtenerAlarmasDisponibles()
        {
            return Operar(a => a.Alertas.ToArray(), false);
        }

        public void limpiarAlertasProcesadas(Alerta[] objAlertas)
        {
            Operar(a =>
            {
                foreach (Alerta objAlerta in objAlertas)
                {
                    a.Alertas.Remove(a.Alertas.FirstOrDefault(x => x.strModoAlerta == objAlerta.strModoAlerta));
                }
                return true;
            });
        }

        /// <summary>
        /// Drops the positions older than one day, keeping the latest of each device.
        /// </summary>
        public void limpiarDatosTrazabilidad()
        {
            Operar(a =>
            {
                List<Posicion> lstUltimas = a.Posiciones.GroupBy(p => p.inIDEquipo).Select(g => g.OrderBy(p => p.dtFecha).Last()).ToList();
                return a.Posiciones.RemoveAll(p => p.dtFecha < DateTime.Now.AddDays(-1) && !lstUltimas.Contains(p));
            });
        }
    }
}
