/*
 * Gives HL7SegmentALG the ALG name that drives HL7Segment's field parsing.
 */
namespace HL7Formatter
{
    public partial class HL7SegmentALG : HL7Segment, IHL7Segment
    {
        
        public HL7SegmentALG() : base(HL7MessageName.MessageALG)
        {
        }

    }
}
