/*
 * Gives HL7SegmentIN2 the IN2 name that drives HL7Segment's field parsing.
 */
namespace HL7Formatter
{
    public partial class HL7SegmentIN2 : HL7Segment, IHL7Segment
    {
        
        public HL7SegmentIN2() : base(HL7MessageName.MessageIN2)
        {
        }

    }
}
