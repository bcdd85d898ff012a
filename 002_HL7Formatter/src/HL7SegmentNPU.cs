/*
 * Gives HL7SegmentNPU the NPU name that drives HL7Segment's field parsing.
 */
namespace HL7Formatter
{
    public partial class HL7SegmentNPU : HL7Segment, IHL7Segment
    {
        
        public HL7SegmentNPU() : base(HL7MessageName.MessageNPU)
        {
        }

    }
}
