/*
 * Gives HL7SegmentIN1 the IN1 name that drives HL7Segment's field parsing.
 */
namespace HL7Formatter
{
    public partial class HL7SegmentIN1 : HL7Segment, IHL7Segment
    {
        
        public HL7SegmentIN1() : base(HL7MessageName.MessageIN1)
        {
        }

    }
}
