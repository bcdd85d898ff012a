/*
 * Gives HL7SegmentIN3 the IN3 name that drives HL7Segment's field parsing.
 */
namespace HL7Formatter
{
    public partial class HL7SegmentIN3 : HL7Segment, IHL7Segment
    {
        
        public HL7SegmentIN3() : base(HL7MessageName.MessageIN3)
        {
        }

    }
}
