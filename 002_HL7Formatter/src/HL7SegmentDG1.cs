/*
 * Gives HL7SegmentDG1 the DG1 name that drives HL7Segment's field parsing.
 */
namespace HL7Formatter
{
    public partial class HL7SegmentDG1 : HL7Segment, IHL7Segment
    {
        
        public HL7SegmentDG1() : base(HL7MessageName.MessageDG1)
        {
        }

    }
}
