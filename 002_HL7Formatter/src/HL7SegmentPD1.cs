/*
 * Gives HL7SegmentPD1 the PD1 name that drives HL7Segment's field parsing.
 */
namespace HL7Formatter
{
    public partial class HL7SegmentPD1 : HL7Segment, IHL7Segment
    {
        
        public HL7SegmentPD1() : base(HL7MessageName.MessagePD1)
        {
        }

    }
}
