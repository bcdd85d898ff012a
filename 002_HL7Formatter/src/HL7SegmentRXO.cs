/*
 * Gives HL7SegmentRXO the RXO name that drives HL7Segment's field parsing.
 */
namespace HL7Formatter
{
    public partial class HL7SegmentRXO : HL7Segment, IHL7Segment
    {
        
        public HL7SegmentRXO() : base(HL7MessageName.MessageRXO)
        {
        }

    }
}
