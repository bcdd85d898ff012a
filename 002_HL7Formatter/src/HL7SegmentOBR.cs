/*
 * Gives HL7SegmentOBR the OBR name that drives HL7Segment's field parsing.
 */
namespace HL7Formatter
{
    public partial class HL7SegmentOBR : HL7Segment, IHL7Segment
    {
        
        public HL7SegmentOBR() : base(HL7MessageName.MessageOBR)
        {
        }

    }
}
