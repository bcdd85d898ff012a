/*
 * Gives HL7SegmentGT1 the GT1 name that drives HL7Segment's field parsing.
 */
namespace HL7Formatter
{
    public partial class HL7SegmentGT1 : HL7Segment, IHL7Segment
    {
        
        public HL7SegmentGT1() : base(HL7MessageName.MessageGT1)
        {
        }

    }
}
