/*
 * Gives HL7SegmentUB1 the UB1 name that drives HL7Segment's field parsing.
 */
namespace HL7Formatter
{
    public partial class HL7SegmentUB1 : HL7Segment, IHL7Segment
    {
        
        public HL7SegmentUB1() : base(HL7MessageName.MessageUB1)
        {
        }

    }
}
