/*
 * Exercises the HL7 version 2.0 formatter on ASCII messages. Raw bytes go in through
 * SetRequestStream, Disassemble parses them, and the parsed MSH header is read back through
 * GetRequestStructure. The tests also walk segments one by one with DisassembleSegment, each
 * call's returned offset feeding the next call, and check that only the given byte count of a
 * larger buffer is kept.
 */
using System;
using System.Text;
using HL7Formatter;
using Xunit;

namespace HL7Formatter.Tests
{
    public class HL7FormatterTests
    {
        /// <summary>
        /// SetRequestStream must come before Disassemble, and here the length passed is the whole
        /// array.
        /// </summary>
        static HL7FormatterVer2_0.HL7Formatter Desensamblar(string strMensaje, out bool blnResultado)
        {
            byte[] bytMensaje = Encoding.ASCII.GetBytes(strMensaje);
            HL7FormatterVer2_0.HL7Formatter objFormatter = new HL7FormatterVer2_0.HL7Formatter();
            objFormatter.SetRequestStream(bytMensaje.Length, bytMensaje);
            blnResultado = objFormatter.Disassemble();
            return objFormatter;
        }

        [Fact]
        public void UnMensajeValidoDaTrueConSusCamposMSH()
        {
            bool blnResultado;
            // In MSH the separator "|" itself counts as the first field and "^~\\&" (one backslash
            // in C#) as the second. Empty fields between "||" still take their positions, so later
            // fields such as the message type keep their places.
            HL7FormatterVer2_0.HL7Formatter objFormatter = Desensamblar("MSH|^~\\&|LABSYS|HOSP|ADM|CLIN|20261214||ADT^A01|MSG1|P|2.3|||AL|NE\rPID|1\r", out blnResultado);

            Assert.True(blnResultado);
            HL7SegmentMSH objMSH = ((HL7FormatterVer2_0.HL7)objFormatter.GetRequestStructure()).MSH;
            Assert.Equal("|", objMSH.GetFieldValue(HL7FieldName.FieldSeparator_MSH));
            Assert.Equal("^~\\&", objMSH.GetFieldValue(HL7FieldName.EncodingCharacters_MSH));
            Assert.Equal("LABSYS", objMSH.GetFieldValue(HL7FieldName.SendingApplication_MSH));
            Assert.Equal("ADT^A01", objMSH.GetFieldValue(HL7FieldName.MessageType_MSH));
            Assert.Equal("MSG1", objMSH.GetFieldValue(HL7FieldName.MessageControlID_MSH));
            Assert.Equal("2.3", objMSH.GetFieldValue(HL7FieldName.VersionID_MSH));
            Assert.Equal("NE", objMSH.GetFieldValue(HL7FieldName.ApplicationAknowledgmentType_MSH));
            // The message stops at the field with "NE", so a field past its end reads as null
            // rather than as an empty string.
            Assert.Null(objMSH.GetFieldValue(HL7FieldName.CountryCode_MSH));
        }

        /// <summary>
        /// One case starts with a segment other than MSH; the other has fewer bytes than a
        /// three-letter segment name.
        /// </summary>
        [Theory]
        [InlineData("PID|1||12345\r")]
        [InlineData("MS")]
        public void SinCabeceraMSHDaFalse(string strMensaje)
        {
            bool blnResultado;
            Desensamblar(strMensaje, out blnResultado);
            Assert.False(blnResultado);
        }

        [Fact]
        public void DisassembleSegmentRecorreLosSegmentosYFallaConUnCodigoDesconocido()
        {
            byte[] bytMensaje = Encoding.ASCII.GetBytes("PID|1||12345^^^HC||PEREZ^JUAN\rPV1|1|I\rXYZ|1\r");
            HL7FormatterVer2_0.HL7 objHL7 = new HL7FormatterVer2_0.HL7();

            // Each call returns the offset just past the segment's "\r".
            // "PID|1||12345^^^HC||PEREZ^JUAN" is 29 characters, so its "\r" sits at index 29 and
            // the next segment starts at 30.
            int intOffset = objHL7.DisassembleSegment(bytMensaje, 0);
            Assert.Equal(30, intOffset);
            // "PV1|1|I" covers indices 30 to 36, its "\r" is at 37, and the next offset is
            // therefore 38.
            intOffset = objHL7.DisassembleSegment(bytMensaje, intOffset);
            Assert.Equal(38, intOffset);
            // The unknown segment code "XYZ" throws instead of being skipped.
            Assert.Throws<NotImplementedException>(() => objHL7.DisassembleSegment(bytMensaje, intOffset));
            Assert.Equal(HL7MessageName.MessageNPU, objHL7.GetSegmentName(Encoding.ASCII.GetBytes("NPU|1"), 0));
        }

        [Fact]
        public void SetRequestStreamGuardaSoloLosBytesLeidos()
        {
            byte[] bytBuffer = new byte[4096];
            Encoding.ASCII.GetBytes("MSH|^~\\&|A").CopyTo(bytBuffer, 0);
            HL7FormatterVer2_0.HL7Formatter objFormatter = new HL7FormatterVer2_0.HL7Formatter();

            // Only the first 10 of the 4096 bytes are passed, exactly the length of "MSH|^~\\&|A".
            objFormatter.SetRequestStream(10, bytBuffer);

            Assert.Equal(10, objFormatter.GetRequestStreamLength());
            // The stored stream holds just those 10 bytes, not the whole buffer.
            Assert.Equal("MSH|^~\\&|A", Encoding.ASCII.GetString(objFormatter.GetRequestStream()));
        }
    }
}
