/*
 * Gives HL7SegmentCTI the CTI name that drives HL7Segment's field parsing.
 */
namespace HL7Formatter
{
    public partial class HL7SegmentCTI : HL7Segment, IHL7Segment
    {
        
        public HL7SegmentCTI() : base(HL7MessageName.MessageCTI)
        {
        }

    }
}
