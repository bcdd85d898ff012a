/*
 * Gives HL7SegmentPV2 the PV2 name that drives HL7Segment's field parsing.
 */
namespace HL7Formatter
{
    public partial class HL7SegmentPV2 : HL7Segment, IHL7Segment
    {
        
        public HL7SegmentPV2() : base(HL7MessageName.MessagePV2)
        {
        }

    }
}
