using System;
using System.Text;

namespace HL7FormatterVer2_0
{
    /// <summary>
    /// Formatter that reads an incoming message into an HL7 structure. Request and response each
    /// keep their own structure and byte buffer.
    /// </summary>
    public class HL7Formatter: RalrotroFormatter.IFormatter
    {
        /// <summary>
        /// Estructura con los datos del HL7
        /// 
        /// Esta forma de trabajar con el encapsulamiento 
        /// del buffer se adpto fue porque para poder serializar los datos
        /// se tiene que serializar la estructura en donde el buffer y los datos estan en el mismo objeto 
        /// </summary>
        private HL7 StructureRequest;
        private HL7 StructureResponse;
        /// <summary>
        /// Holds a private copy of the bytes given to SetRequestStream, sized to exactly the bytes
        /// read, so its Length is the message length.
        /// </summary>
        private byte[] RequestStream;
        private byte[] ResponseStream;
        private int ResponseStreamLength;

        /// <summary>
        /// Both structures exist from construction, so the getters never return null unless a
        /// setter replaces them.
        /// </summary>
        public HL7Formatter()
        {
            StructureRequest = new HL7();
            StructureResponse = new HL7();
        }

        /// <summary>
        /// metodo no implmentado por HL7Formatter
        /// </summary>
        public bool Assemble()
        {
            // Building an outgoing message is not supported, so this reports failure without
            // touching any buffer.
            return false;
        }

        /// <summary>
        /// Checks that the message starts with MSH, then parses the MSH fields starting right after
        /// that three-byte code. Any exception is logged here and not rethrown.
        /// </summary>
        public bool Disassemble()
        {
            bool blnReturnValue = false;

            //definimos el offset por coincidencia ya que siempre es []MSH|^~\&
            int intOfset = 3;

            try
            {
                // The header check must come first. BuildFields assumes the bytes at offset 3 are
                // the field separator and encoding characters after "MSH".
                if (IsMSHInRequest())
                {
                    //desensamblo el segmento MSH
                    intOfset += StructureRequest.MSH.BuildFields(RequestStream, intOfset);
                    blnReturnValue = true;
                }
                else
                {
                    // A missing header is turned into an exception so that it goes through the
                    // same logging path as a parse failure.
                    throw new Exception("No se encontro el segmento MSH");
                }

            }
            catch (Exception exp)
            {

                // Only the message is logged. The caller sees the failure only through the return
                // value.
                RalrotroLogger.CRalrotroLogger.Append("Excepcion desensamblando segmentos: " + exp.Message, RalrotroLogger.CRalrotroLogger.ERROR);
            }


            return blnReturnValue;
        }

        /// <summary>
        /// Compares the first three bytes of the request with "MSH". It throws when fewer than
        /// three bytes were read, so an empty request fails loudly rather than silently not
        /// matching.
        /// </summary>
        public bool IsMSHInRequest()
        {
            bool blnReturnValue = false;

            // Guards the three-byte read below from running past the end of a short buffer.
            if (RequestStream.Length < 3)
            {
                throw new Exception("La trama de entrada tiene " + RequestStream.Length.ToString() + " digitos, no se puede verificar el header MSH ");
            }

            if (RalrotroFormatter.RalrotroFormatter.GetString(RequestStream, 3) == "MSH")
            {
                blnReturnValue = true;
            }

            return blnReturnValue;
        }

        public RalrotroFormatter.IFormatterStructureData GetRequestStructure()
        {
            return StructureRequest;
        }

        public RalrotroFormatter.IFormatterStructureData GetResponseStructure()
        {
            return StructureResponse;
        }

        public void SetRequestStructure(RalrotroFormatter.IFormatterStructureData RequestStructureParam)
        {
            // The cast throws InvalidCastException if the structure passed in is not an HL7, so
            // only HL7 structures can be used with this formatter.
            StructureRequest = (HL7)RequestStructureParam;
        }

        public void SetResponseStructure(RalrotroFormatter.IFormatterStructureData ResponseStructureParam)
        {
            StructureResponse = (HL7)ResponseStructureParam;
        }

        /// <summary>
        /// Copies only the first intBytesReadParam bytes, so a larger reused receive buffer does
        /// not leak trailing data. Example: 512 bytes read into a 4096-byte buffer gives a 512-byte
        /// RequestStream.
        /// </summary>
        public void SetRequestStream(int intBytesReadParam, byte[] byteInputStreamParam)
        {
            RequestStream = new byte[intBytesReadParam];
            // Throws if intBytesReadParam is negative or larger than the source buffer.
            Buffer.BlockCopy(byteInputStreamParam, 0, RequestStream, 0, intBytesReadParam);
        }

        public byte[] GetResponseStream()
        {
            return ResponseStream;
        }

        public int GetResponseStreamLength()
        {
            return ResponseStreamLength;
        }

        public byte[] GetRequestStream()
        {
            return RequestStream;
        }

        public int GetRequestStreamLength()
        {
            // Throws NullReferenceException if it is called before SetRequestStream.
            return RequestStream.Length;
        }
    }//fin de la clase Formatter
}//fin de HL7FormatterVer2_0
