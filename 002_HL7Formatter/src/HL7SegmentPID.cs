/*
 * Gives HL7SegmentPID the PID name that drives HL7Segment's field parsing.
 */
namespace HL7Formatter
{
    public partial class HL7SegmentPID : HL7Segment, IHL7Segment
    {
        
        public HL7SegmentPID() : base(HL7MessageName.MessagePID)
        {
        }

    }
}
