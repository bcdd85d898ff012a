/*
 * Gives HL7SegmentDSC the DSC name that drives HL7Segment's field parsing.
 */
namespace HL7Formatter
{
    public partial class HL7SegmentDSC : HL7Segment, IHL7Segment
    {
        
        public HL7SegmentDSC() : base(HL7MessageName.MessageDSC)
        {
        }

    }
}
