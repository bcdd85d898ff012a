/*
 * Gives HL7SegmentERR the ERR name that drives HL7Segment's field parsing.
 */
namespace HL7Formatter
{
    public partial class HL7SegmentERR : HL7Segment, IHL7Segment
    {
        
        public HL7SegmentERR() : base(HL7MessageName.MessageERR)
        {
        }

    }
}
