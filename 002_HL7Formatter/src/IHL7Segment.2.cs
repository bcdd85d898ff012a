using TransactionalBiographer;
using RalrotroFormatter;
using RalrotroLogger;

namespace HL7Formatter
{
    /// <summary>
    /// Each segment parser reads its own fields from a shared byte array, starting at a
    /// caller-supplied offset into that array.
    /// </summary>
    public interface IHL7Segment
    {
        /// <summary>
        /// The int returned is for the caller to use when continuing through the same array.
        /// </summary>
        int BuildFields(byte[] byteInputStreamParam, int intOffset);
    }
}
