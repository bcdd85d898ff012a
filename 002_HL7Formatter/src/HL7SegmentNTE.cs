/*
 * Gives HL7SegmentNTE the NTE name that drives HL7Segment's field parsing.
 */
namespace HL7Formatter
{
    public partial class HL7SegmentNTE : HL7Segment, IHL7Segment
    {
        
        public HL7SegmentNTE() : base(HL7MessageName.MessageNTE)
        {
        }

    }
}
