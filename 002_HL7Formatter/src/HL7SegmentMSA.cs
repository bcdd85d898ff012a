/*
 * Gives HL7SegmentMSA the MSA name that drives HL7Segment's field parsing.
 */
namespace HL7Formatter
{
    public partial class HL7SegmentMSA : HL7Segment, IHL7Segment
    {
        
        public HL7SegmentMSA() : base(HL7MessageName.MessageMSA)
        {
        }

    }
}
