/*
 * Gives HL7SegmentPR1 the PR1 name that drives HL7Segment's field parsing.
 */
namespace HL7Formatter
{
    public partial class HL7SegmentPR1 : HL7Segment, IHL7Segment
    {
        
        public HL7SegmentPR1() : base(HL7MessageName.MessagePR1)
        {
        }

    }
}
