using TransactionalBiographer;
using RalrotroFormatter;
using RalrotroLogger;

namespace HL7Formatter
{
    /// <summary>
    /// Contract that every parsable segment type fulfils.
    /// Each segment parser reads its own fields from a shared byte array, starting at a
    /// caller-supplied offset into that array.
    /// </summary>
    public interface IHL7Segment
    {
        /// <summary>
        /// Parses fields starting at intOffset in the buffer and returns how many bytes were
        /// consumed, which callers add to their running offset.
        /// The int returned is for the caller to use when continuing through the same array.
        /// </summary>
        int BuildFields(byte[] byteInputStreamParam, int intOffset);
    }
}
