/*
 * Gives HL7SegmentCTD the CTD name that drives HL7Segment's field parsing.
 */
namespace HL7Formatter
{
    public partial class HL7SegmentCTD : HL7Segment, IHL7Segment
    {
        
        public HL7SegmentCTD() : base(HL7MessageName.MessageCTD)
        {
        }

    }
}
