/*
 * Gives HL7SegmentZBR the ZBR name that drives HL7Segment's field parsing.
 */
namespace HL7Formatter
{
    public partial class HL7SegmentZBR : HL7Segment, IHL7Segment
    {
        
        public HL7SegmentZBR() : base(HL7MessageName.MessageZBR)
        {
        }

    }
}
