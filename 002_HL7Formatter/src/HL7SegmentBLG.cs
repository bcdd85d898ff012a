/*
 * Gives HL7SegmentBLG the BLG name that drives HL7Segment's field parsing.
 */
namespace HL7Formatter
{
    public partial class HL7SegmentBLG : HL7Segment, IHL7Segment
    {
        
        public HL7SegmentBLG() : base(HL7MessageName.MessageBLG)
        {
        }

    }
}
