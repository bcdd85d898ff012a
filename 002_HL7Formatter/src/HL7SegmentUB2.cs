/*
 * Gives HL7SegmentUB2 the UB2 name that drives HL7Segment's field parsing.
 */
namespace HL7Formatter
{
    public partial class HL7SegmentUB2 : HL7Segment, IHL7Segment
    {
        
        public HL7SegmentUB2() : base(HL7MessageName.MessageUB2)
        {
        }

    }
}
