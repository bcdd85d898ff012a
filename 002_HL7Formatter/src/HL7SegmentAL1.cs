/*
 * Gives HL7SegmentAL1 the AL1 name that drives HL7Segment's field parsing.
 */
namespace HL7Formatter
{
    public partial class HL7SegmentAL1 : HL7Segment, IHL7Segment
    {
        
        public HL7SegmentAL1() : base(HL7MessageName.MessageAL1)
        {
        }

    }
}
