// Stand-in for the contract of the transaction host that loads formatters (that host can't be
// had): only the members that HL7Formatter implements or calls.
using System.Text;

namespace RalrotroFormatter
{
    public interface IFormatterStructureData
    {
    }

    public interface IFormatter
    {
        bool Assemble();
        bool Disassemble();
        bool IsMSHInRequest();
        IFormatterStructureData GetRequestStructure();
        IFormatterStructureData GetResponseStructure();
        void SetRequestStructure(IFormatterStructureData RequestStructureParam);
        void SetResponseStructure(IFormatterStructureData ResponseStructureParam);
        void SetRequestStream(int intBytesReadParam, byte[] byteInputStreamParam);
        byte[] GetResponseStream();
        int GetResponseStreamLength();
        byte[] GetRequestStream();
        int GetRequestStreamLength();
    }

    public static class RalrotroFormatter
    {
        public static string GetString(byte[] buffer, int length)
        {
            return GetString(buffer, length, 0);
        }

        public static string GetString(byte[] buffer, int length, int offset)
        {
            return Encoding.Default.GetString(buffer, offset, length);
        }
    }
}
