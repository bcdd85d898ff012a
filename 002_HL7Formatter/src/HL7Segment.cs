using System;
using System.Collections.Generic;
using System.Reflection;

namespace HL7Formatter
{
    /// <summary>
    /// Common base for every segment type. It stores which segment code it represents and an empty
    /// field list that starts out ready for use.
    /// </summary>
    public class HL7Segment
    {
        private List<HL7Fields> Fields;
        private HL7MessageName HL7MessageName;

        public HL7Segment(HL7MessageName hL7MessageName): this()
        {
            // Chaining to the private constructor ensures Fields is created before the name is
            // set.
            this.HL7MessageName = hL7MessageName;         
        }//FIN DEL CONSTRUCTOR

        /// <summary>
        /// Private, so every segment must be built with a segment name.
        /// </summary>
        private HL7Segment()
        {
            Fields = new List<HL7Fields>();
        }

        /// <summary>
        /// Reads the segment from intOffset up to its carriage return (or the end of the buffer),
        /// one HL7Fields per field in field order, named from the HL7FieldName members whose suffix
        /// holds this segment's code. intOffset is that of the segment code, or for MSH that of
        /// the field separator, which is MSH-1. Returns the bytes consumed, the carriage return
        /// included.
        /// </summary>
        public int BuildFields(byte[] byteInputStreamParam, int intOffset)
        {
            string strCodigo = HL7MessageName.ToString().Substring("Message".Length);
            List<HL7FieldName> lstNombres = new List<HL7FieldName>();
            foreach (FieldInfo objMiembro in typeof(HL7FieldName).GetFields(BindingFlags.Public | BindingFlags.Static))
            {
                if (Array.IndexOf(objMiembro.Name.Split('_'), strCodigo, 1) > 0)
                {
                    lstNombres.Add((HL7FieldName)objMiembro.GetValue(null));
                }
            }

            int intFin = Array.IndexOf(byteInputStreamParam, (byte)'\r', intOffset);
            if (intFin < 0)
            {
                intFin = byteInputStreamParam.Length;
            }
            int intSeparador = intOffset;
            if (intFin - intOffset >= 3 && RalrotroFormatter.RalrotroFormatter.GetString(byteInputStreamParam, 3, intOffset) == strCodigo)
            {
                intSeparador += 3;
            }

            // A field beyond the names of its segment is met as an unknown segment is.
            void AgregarCampo(int intInicio, int intLargo)
            {
                if (Fields.Count >= lstNombres.Count)
                {
                    throw new NotImplementedException("No existe el nombre del campo " + (Fields.Count + 1).ToString() + " del segmento " + strCodigo);
                }
                HL7Fields objCampo = new HL7Fields(lstNombres[Fields.Count]);
                Buffer.BlockCopy(byteInputStreamParam, intInicio, objCampo.FieldValue, 0, Math.Min(intLargo, objCampo.FieldValue.Length));
                Fields.Add(objCampo);
            }

            Fields.Clear();
            if (intSeparador < intFin)
            {
                byte bytSeparador = byteInputStreamParam[intSeparador];
                if (strCodigo == "MSH")
                {
                    AgregarCampo(intSeparador, 1);
                }
                for (int intInicio = intSeparador + 1; intInicio <= intFin; )
                {
                    int intSiguiente = Array.IndexOf(byteInputStreamParam, bytSeparador, intInicio, intFin - intInicio);
                    if (intSiguiente < 0)
                    {
                        intSiguiente = intFin;
                    }
                    AgregarCampo(intInicio, intSiguiente - intInicio);
                    intInicio = intSiguiente + 1;
                }
            }

            return Math.Min(intFin + 1, byteInputStreamParam.Length) - intOffset;
        }

        /// <summary>
        /// Text of a parsed field, without the unused end of its buffer; null when the segment did
        /// not hold that field.
        /// </summary>
        public string GetFieldValue(HL7FieldName fieldNameParam)
        {
            foreach (HL7Fields objCampo in Fields)
            {
                if (objCampo.FieldName == fieldNameParam)
                {
                    return RalrotroFormatter.RalrotroFormatter.GetString(objCampo.FieldValue, objCampo.FieldValue.Length).TrimEnd('\0');
                }
            }
            return null;
        }

    }//fin de la clase
}//fin del nameSpace
