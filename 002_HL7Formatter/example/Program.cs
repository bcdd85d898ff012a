/*
 * Loads the HL7Formatter assembly by reflection, takes the protocol name and version from its
 * BioProtocol-marked class, and creates the IFormatter in that class's namespace. It feeds the
 * formatter the bytes of the file named by the first argument, then prints the Disassemble result
 * and each non-null MSH field.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using HL7Formatter;
using RalrotroFormatter;
using TransactionalBiographer;

namespace EjemploHost
{
    /// <summary>
    /// Hace la parte del host de transacciones: carga el ensamblado HL7Formatter, halla su
    /// formatter por el atributo BioProtocol, le pasa el mensaje del archivo dado y muestra el
    /// resultado y los campos MSH.
    /// </summary>
    static class Program
    {
        static int Main(string[] args)
        {
            Assembly objEnsamblado = Assembly.Load("HL7Formatter");
            // First throws if no type carries the attribute directly, because inherited attributes
            // are not checked.
            Type tipoProtocolo = objEnsamblado.GetTypes().First(t => t.IsDefined(typeof(BioProtocolAttribute), false));
            BioProtocolAttribute objProtocolo = (BioProtocolAttribute)tipoProtocolo.GetCustomAttributes(typeof(BioProtocolAttribute), false)[0];
            // The formatter is the first IFormatter in the protocol class's namespace, and
            // CreateInstance needs it to have a public parameterless constructor.
            Type tipoFormatter = objEnsamblado.GetTypes().First(t => t.Namespace == tipoProtocolo.Namespace && typeof(IFormatter).IsAssignableFrom(t));
            IFormatter objFormatter = (IFormatter)Activator.CreateInstance(tipoFormatter);

            byte[] bytMensaje = File.ReadAllBytes(args[0]);
            objFormatter.SetRequestStream(bytMensaje.Length, bytMensaje);
            bool blnResultado = objFormatter.Disassemble();
            Console.WriteLine(objProtocolo.Protocol + " " + objProtocolo.Version + " " + tipoFormatter.FullName + ".Disassemble: " + blnResultado);

            // The cast throws unless the request structure is HL7FormatterVer2_0.HL7.
            HL7SegmentMSH objMSH = ((HL7FormatterVer2_0.HL7)objFormatter.GetRequestStructure()).MSH;
            foreach (string strNombre in Enum.GetNames(typeof(HL7FieldName)).Where(n => n.EndsWith("_MSH")))
            {
                string strValor = objMSH.GetFieldValue((HL7FieldName)Enum.Parse(typeof(HL7FieldName), strNombre));
                if (strValor != null)
                {
                    Console.WriteLine(strNombre + " = " + strValor);
                }
            }
            // The exit code is 0 when Disassemble succeeds and 1 when it fails.
            return blnResultado ? 0 : 1;
        }
    }
}
