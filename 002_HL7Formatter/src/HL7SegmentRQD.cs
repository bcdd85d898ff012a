/*
 * Gives HL7SegmentRQD the RQD name that drives HL7Segment's field parsing.
 */
namespace HL7Formatter
{
    public partial class HL7SegmentRQD : HL7Segment, IHL7Segment
    {
        
        public HL7SegmentRQD() : base(HL7MessageName.MessageRQD)
        {
        }

    }
}
