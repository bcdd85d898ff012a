/*
 * Gives HL7SegmentMRG the MRG name that drives HL7Segment's field parsing.
 */
namespace HL7Formatter
{
    public partial class HL7SegmentMRG : HL7Segment, IHL7Segment
    {
        
        public HL7SegmentMRG() : base(HL7MessageName.MessageMRG)
        {
        }

    }
}
