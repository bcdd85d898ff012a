/*
 * Names HL7 v2 segments, each member joining the prefix Message to a three-letter segment
 * identifier such as MSH or PID.
 */
namespace HL7Formatter
{
    /// <summary>
    /// Values are explicit and run without gaps from 0 to 38, so a member keeps its number if lines
    /// are reordered, and a new member needs 39.
    /// </summary>
    public enum HL7MessageName
    {
        MessageEVN = 0,
        MessageMSH = 1,
        MessagePID = 2,
        MessagePV1 = 3,
        MessageIN1 = 4,
        MessageNK1 = 5,
        MessageDB1 = 6,
        MessageALG = 7,
        MessageDG1 = 8,
        MessageDRG = 9,
        MessagePR1 = 10,
        MessageROL = 11,
        MessageGT1 = 12,
        MessageIN2 = 13,
        MessageIN3 = 14,
        MessageACC = 15,
        MessageCTI = 16,
        MessageBLG = 17,
        MessageMSA = 18,
        MessageERR = 19,
        MessageMRG = 20,
        MessageNPU = 21,
        MessagePV2 = 22,
        MessageOBX = 23,
        MessageAL1 = 24,
        MessageUB1 = 25,
        MessageUB2 = 26,
        MessageNTE = 27,
        MessageORC = 28,
        MessageOBR = 29,
        MessageZBR = 30,
        MessageRQD = 31,
        MessageRQ1 = 32,
        MessageRXO = 33,
        MessageODS = 34,
        MessageODT = 35,
        MessageDSC = 36,
        MessagePD1 = 37,
        MessageCTD = 38,
    }
}
