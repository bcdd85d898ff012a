/*
 * Gives HL7SegmentPV1 the PV1 name that drives HL7Segment's field parsing.
 */
namespace HL7Formatter
{
    public partial class HL7SegmentPV1 : HL7Segment, IHL7Segment
    {
        
        public HL7SegmentPV1() : base(HL7MessageName.MessagePV1)
        {
        }

    }
}
