/*
 * Gives HL7SegmentNK1 the NK1 name that drives HL7Segment's field parsing.
 */
namespace HL7Formatter
{
    public partial class HL7SegmentNK1 : HL7Segment, IHL7Segment
    {
        
        public HL7SegmentNK1() : base(HL7MessageName.MessageNK1)
        {
        }

    }
}
