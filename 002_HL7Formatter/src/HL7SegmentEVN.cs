/*
 * Gives HL7SegmentEVN the EVN name that drives HL7Segment's field parsing.
 */
namespace HL7Formatter
{
    public partial class HL7SegmentEVN : HL7Segment, IHL7Segment
    {
        
        public HL7SegmentEVN() : base(HL7MessageName.MessageEVN)
        {
        }

    }
}
