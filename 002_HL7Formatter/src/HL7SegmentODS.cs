/*
 * Gives HL7SegmentODS the ODS name that drives HL7Segment's field parsing.
 */
namespace HL7Formatter
{
    public partial class HL7SegmentODS : HL7Segment, IHL7Segment
    {
        
        public HL7SegmentODS() : base(HL7MessageName.MessageODS)
        {
        }

    }
}
