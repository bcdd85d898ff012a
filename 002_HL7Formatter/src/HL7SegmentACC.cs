/*
 * Gives HL7SegmentACC the ACC name that drives HL7Segment's field parsing.
 */
namespace HL7Formatter
{
    public partial class HL7SegmentACC : HL7Segment, IHL7Segment
    {
        
        public HL7SegmentACC() : base(HL7MessageName.MessageACC)
        {
        }

    }
}
