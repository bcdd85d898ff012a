/*
 * Gives HL7SegmentRQ1 the RQ1 name that drives HL7Segment's field parsing.
 */
namespace HL7Formatter
{
    public partial class HL7SegmentRQ1 : HL7Segment, IHL7Segment
    {
        
        public HL7SegmentRQ1() : base(HL7MessageName.MessageRQ1)
        {
        }

    }
}
