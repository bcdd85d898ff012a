/*
 * Gives HL7SegmentOBX the OBX name that drives HL7Segment's field parsing.
 */
namespace HL7Formatter
{
    public partial class HL7SegmentOBX : HL7Segment, IHL7Segment
    {
        
        public HL7SegmentOBX() : base(HL7MessageName.MessageOBX)
        {
        }

    }
}
