/*
 * Gives HL7SegmentDB1 the DB1 name that drives HL7Segment's field parsing.
 */
namespace HL7Formatter
{
    public partial class HL7SegmentDB1 : HL7Segment, IHL7Segment
    {
        
        public HL7SegmentDB1() : base(HL7MessageName.MessageDB1)
        {
        }

    }
}
