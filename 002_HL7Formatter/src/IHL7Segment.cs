namespace HL7Formatter
{
    /// <summary>
    /// Contract that every parsable segment type fulfils.
    /// </summary>
    public interface IHL7Segment
    {
        /// <summary>
        /// Parses fields starting at intOffset in the buffer and returns how many bytes were
        /// consumed, which callers add to their running offset.
        /// </summary>
        int BuildFields(byte[] byteInputStreamParam, int intOffset);
    }
}
