/*
 * Turns raw HL7 bytes into segment objects. HL7Formatter parses the header directly into the
 * public MSH field, starting at offset 3 where the field separator sits. DisassembleSegment
 * handles any other segment: GetSegmentName reads the three-byte code at the given offset,
 * GetSegment creates a fresh typed segment for that code, and the segment's BuildFields parses up
 * to the carriage return. The offset it returns points just past that segment, so a caller can
 * walk a message one segment at a time. Unknown codes throw NotImplementedException instead of
 * being skipped.
 */
using System;
using System.Collections.Generic;
using System.Text;
using RalrotroFormatter;
using TransactionalBiographer;
using HL7Formatter;


namespace HL7FormatterVer2_0
{
    /// <summary>
    /// Clase principal del formato hl7.
    /// Esta es una clase contenedora que encapsula el formato HL7, es indique para el procesamiento batch.
    /// </summary>
    [BioProtocol("HL7", "V2.0.0")]
    public class HL7: IFormatterStructureData
    {
        #region "Atributos Implementados"
        /// <summary>
        /// Header segment, created in the constructor and filled by HL7Formatter.Disassemble; it is
        /// a different object from the new HL7SegmentMSH that GetSegment returns for an MSH code.
        /// </summary>
        public HL7SegmentMSH MSH;
        /// <summary>
        /// List of segment objects, created empty by the constructor so it is not null afterwards.
        /// </summary>
        private List<IHL7Segment> Segments;
        #endregion 

        /// <summary>
        /// Both members are built here so that HL7Formatter can call MSH.BuildFields on a new HL7
        /// without a null check. Until that call the MSH field list is empty, so GetFieldValue
        /// returns null for every header field.
        /// </summary>
        public HL7()
        {
            MSH = new HL7SegmentMSH();
            Segments = new List<IHL7Segment>();
        }

        /// <summary>
        /// Maps a segment enum value to a new instance of the matching HL7Segment subclass. Each
        /// call returns a new object whose fields stay empty until BuildFields runs on it.
        /// </summary>
        internal IHL7Segment GetSegment(HL7MessageName  messageNameParam)
        {
            IHL7Segment Segment = null;

            // Each case must stay paired with a case in GetSegmentName and with an HL7Segment
            // subclass built on the same enum value, because BuildFields picks its field names
            // from that value. Adding a segment means changing all three places plus the
            // HL7FieldName members that carry its code.
            switch (messageNameParam)
            {
                case HL7MessageName.MessageACC:
                    Segment = new HL7SegmentACC();
                break;
                case HL7MessageName.MessageAL1:
                    Segment = new HL7SegmentAL1();
                    break;
                case HL7MessageName.MessageALG:
                    Segment = new HL7SegmentALG();
                    break;
                case HL7MessageName.MessageBLG:
                    Segment = new HL7SegmentBLG();
                    break;
                case HL7MessageName.MessageCTD:
                    Segment = new HL7SegmentCTD();
                    break;
                case HL7MessageName.MessageCTI:
                    Segment = new HL7SegmentCTI();
                    break;
                case HL7MessageName.MessageDB1:
                    Segment = new HL7SegmentDB1();
                    break;
                case HL7MessageName.MessageDG1:
                    Segment = new HL7SegmentDG1();
                    break;
                case HL7MessageName.MessageDRG:
                    Segment = new HL7SegmentDRG();
                    break;
                case HL7MessageName.MessageDSC:
                    Segment = new HL7SegmentDSC();
                    break;
                case HL7MessageName.MessageERR:
                    Segment = new HL7SegmentERR();
                    break;
                case HL7MessageName.MessageEVN:
                    Segment = new HL7SegmentEVN();
                    break;
                case HL7MessageName.MessageGT1:
                    Segment = new HL7SegmentGT1();
                    break;
                case HL7MessageName.MessageIN1:
                    Segment = new HL7SegmentIN1();
                    break;
                case HL7MessageName.MessageIN2:
                    Segment = new HL7SegmentIN2();
                    break;
                case HL7MessageName.MessageIN3:
                    Segment = new HL7SegmentIN3();
                    break;
                case HL7MessageName.MessageMRG:
                    Segment = new HL7SegmentMRG();
                    break;
                case HL7MessageName.MessageMSA:
                    Segment = new HL7SegmentMSA();
                    break;
                case HL7MessageName.MessageMSH:
                    Segment = new HL7SegmentMSH();
                    break;
                case HL7MessageName.MessageNK1:
                    Segment = new HL7SegmentNK1();
                    break;
                case HL7MessageName.MessageNPU:
                    Segment = new HL7SegmentNPU();
                    break;
                case HL7MessageName.MessageNTE:
                    Segment = new HL7SegmentNTE();
                    break;
                case HL7MessageName.MessageOBR:
                    Segment = new HL7SegmentOBR();
                    break;
                case HL7MessageName.MessageOBX:
                    Segment = new HL7SegmentOBX();
                    break;
                case HL7MessageName.MessageODS:
                    Segment = new HL7SegmentODS();
                    break;
                case HL7MessageName.MessageODT:
                    Segment = new HL7SegmentODT();
                    break;
                case HL7MessageName.MessageORC:
                    Segment = new HL7SegmentORC();
                    break;
                case HL7MessageName.MessagePD1:
                    Segment = new HL7SegmentPD1();
                    break;
                case HL7MessageName.MessagePID:
                    Segment = new HL7SegmentPID();
                    break;
                case HL7MessageName.MessagePR1:
                    Segment = new HL7SegmentPR1();
                    break;
                case HL7MessageName.MessagePV1:
                    Segment = new HL7SegmentPV1();
                    break;
                case HL7MessageName.MessagePV2:
                    Segment = new HL7SegmentPV2();
                    break;
                case HL7MessageName.MessageROL:
                    Segment = new HL7SegmentROL();
                    break;
                case HL7MessageName.MessageRQ1:
                    Segment = new HL7SegmentRQ1();
                    break;
                case HL7MessageName.MessageRQD:
                    Segment = new HL7SegmentRQD();
                    break;
                case HL7MessageName.MessageRXO:
                    Segment = new HL7SegmentRXO();
                    break;
                case HL7MessageName.MessageUB1:
                    Segment = new HL7SegmentUB1();
                    break;
                case HL7MessageName.MessageUB2:
                    Segment = new HL7SegmentUB2();
                    break;
                case HL7MessageName.MessageZBR:
                    Segment = new HL7SegmentZBR();
                    break;
                // Enum values with no case here throw NotImplementedException naming the value, so
                // the method never returns a null segment.
                default:                    
                        throw new NotImplementedException("No existe la implementacion de ese Segmento " + messageNameParam.ToString());                    
            }
            return Segment;
        }
        /// <summary>
        /// selecciona el segmento hl7 a a partir del arreglo de datos
        /// </summary>
        /// <param name="byteInputStreamParam">buffer de entrada</param>
        /// <returns>nombre del segmento(no es el opjeto)</returns>
        internal HL7MessageName GetSegmentName(byte[] byteInputStreamParam, int intOffset)
        {
            string strField = string.Empty; 
            // The segment code is the three bytes starting at intOffset; for example, offset 8 of
            // "PID|1|X\rPV1|2" yields "PV1". intOffset must point at a segment's first byte, not
            // at its separator.
            strField = RalrotroFormatter.RalrotroFormatter.GetString(byteInputStreamParam,3, intOffset);
            // Matching is exact and case-sensitive, so "pv1", or a code preceded by a line feed
            // left after the previous carriage return, falls to the default case.
            switch (strField)
	        {
                case "ACC":
                    return HL7MessageName.MessageACC;                     
                case "AL1":
                    return HL7MessageName.MessageAL1;                     
                case "ALG":
                    return HL7MessageName.MessageALG;                     
                case "BLG":
                    return HL7MessageName.MessageBLG;                     
                case "CTD":
                    return HL7MessageName.MessageCTD;                     
                case "CTI":
                    return HL7MessageName.MessageCTI;                     
                case "DB1":
                    return HL7MessageName.MessageDB1;                     
                case "DG1":
                    return HL7MessageName.MessageDG1;                     
                case "DRG":
                    return HL7MessageName.MessageDRG;                     
                case "DSC":
                    return HL7MessageName.MessageDSC;                     
                case "ERR":
                    return HL7MessageName.MessageERR;                     
                case "EVN":
                    return HL7MessageName.MessageEVN;                     
                case "GT1":
                    return HL7MessageName.MessageGT1;                     
                case "IN1":
                    return HL7MessageName.MessageIN1;                     
                case "IN2":
                    return HL7MessageName.MessageIN2;                     
                case "IN3":
                    return HL7MessageName.MessageIN3;
                    
                case "MRG":
                    return HL7MessageName.MessageMRG;

                case "MSA":
                    return HL7MessageName.MessageMSA;

                case "MSH":
                    return HL7MessageName.MessageMSH;

                case "NK1":
                    return HL7MessageName.MessageNK1;

                case "NPU":
                    return HL7MessageName.MessageNPU;

                case "NTE":
                    return HL7MessageName.MessageNTE;

                case "OBR":
                    return HL7MessageName.MessageOBR;

                case "OBX":
                    return HL7MessageName.MessageOBX;

                case "ODS":
                    return HL7MessageName.MessageODS;

                case "ODT":
                    return HL7MessageName.MessageODT;

                case "ORC":
                    return HL7MessageName.MessageORC;

                case "PD1":
                    return HL7MessageName.MessagePD1;

                case "PID":
                    return HL7MessageName.MessagePID;

                case "PR1":
                    return HL7MessageName.MessagePR1;

                case "PV1":
                    return HL7MessageName.MessagePV1;

                case "PV2":
                    return HL7MessageName.MessagePV2;

                case "ROL":
                    return HL7MessageName.MessageROL;

                case "RQ1":
                    return HL7MessageName.MessageRQ1;

                case "RQD":
                    return HL7MessageName.MessageRQD;

                case "RXO":
                    return HL7MessageName.MessageRXO;

                case "UB1":
                    return HL7MessageName.MessageUB1;

                case "UB2":
                    return HL7MessageName.MessageUB2;

                case "ZBR":
                    return HL7MessageName.MessageZBR;

            // Unknown codes throw with the text that was read, which ends the caller's walk
            // through the message unless the caller catches the exception.
            default:
                    throw new NotImplementedException("No existe el nombre de mensaje " + strField);

	                
	        }
            
        }
        /// <summary>
        /// metodo generico para desensamblar un segmento
        /// </summary>
        internal int DisassembleSegment(byte[] byteInputStreamParam, int intLength)
        {
            // intLength holds the offset where this segment's code starts; it seeds the running
            // offset that is returned.
            int intOffset = intLength;
            // The code is read and resolved before any parsing, so an unknown code throws here
            // before any field is built. Both lookups throw NotImplementedException on failure,
            // and nothing in this method catches it.
            IHL7Segment Segment =  GetSegment(GetSegmentName(byteInputStreamParam, intLength));
            // BuildFields receives the offset of the code itself, not of the separator after it,
            // because it checks for the code and skips those three bytes on its own. It returns
            // the bytes consumed up to and including the carriage return, or up to the end of the
            // buffer when there is none. It also throws NotImplementedException when the segment
            // has more fields than HL7FieldName names for its code.
            intOffset += Segment.BuildFields(byteInputStreamParam, intOffset);

            // Example: for "PID|1|X\rPV1|2" with intLength 0, the carriage return is at 7, so
            // BuildFields returns 8 and so does this method, which is the start of "PV1". For a
            // last segment with no carriage return, the result equals the buffer length.
            return intOffset;
            
        }

        
    }//fin de la clase HL7
}//fin namespace
