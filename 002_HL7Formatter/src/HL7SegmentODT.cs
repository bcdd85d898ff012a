/*
 * Gives HL7SegmentODT the ODT name that drives HL7Segment's field parsing.
 */
namespace HL7Formatter
{
    public partial class HL7SegmentODT : HL7Segment, IHL7Segment
    {
        
        public HL7SegmentODT() : base(HL7MessageName.MessageODT)
        {
        }

    }
}
