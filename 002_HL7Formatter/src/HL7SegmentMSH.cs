/*
 * Gives HL7SegmentMSH the MSH name, so parsing stores the separator first.
 */
namespace HL7Formatter
{
    public partial class HL7SegmentMSH : HL7Segment, IHL7Segment
    {
        
        public HL7SegmentMSH() : base(HL7MessageName.MessageMSH)
        {
        }

    }
}
