/*
 * Gives HL7SegmentORC the ORC name that drives HL7Segment's field parsing.
 */
namespace HL7Formatter
{
    public partial class HL7SegmentORC : HL7Segment, IHL7Segment
    {
        
        public HL7SegmentORC() : base(HL7MessageName.MessageORC)
        {
        }

    }
}
