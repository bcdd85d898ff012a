/*
 * Gives HL7SegmentDRG the DRG name that drives HL7Segment's field parsing.
 */
namespace HL7Formatter
{
    public partial class HL7SegmentDRG : HL7Segment, IHL7Segment
    {
        
        public HL7SegmentDRG() : base(HL7MessageName.MessageDRG)
        {
        }

    }
}
