/*
 * Gives HL7SegmentROL the ROL name that drives HL7Segment's field parsing.
 */
namespace HL7Formatter
{
    public partial class HL7SegmentROL : HL7Segment, IHL7Segment
    {
        
        public HL7SegmentROL() : base(HL7MessageName.MessageROL)
        {
        }

    }
}
