/*
 * Lists HL7 v2 data type codes, such as ST, TS, CX and XPN, each behind the prefix Type.
 */
namespace HL7Formatter
{
    /// <summary>
    /// Numbers run explicitly from 0 to 29 without gaps, so a new member would take 30.
    /// </summary>
    public enum HL7TypeData
    {
        TypeIS = 0,
        TypeID = 1,
        TypeSI = 2,
        TypeCX = 3,
        TypeEI = 4,
        TypeST = 5,
        TypeHD = 6,
        TypeTS = 7,
        TypeMSG = 8,
        TypePT = 9,
        TypeCE = 10,
        TypeVID = 11,
        TypeCP = 12,
        TypeNM = 13,
        TypeXCN = 14,
        TypeCN = 15,
        TypeDLN = 16,
        TypeXTN = 17,
        TypeXPN = 18,
        TypePL = 19,
        TypeFC = 20,
        TypeDT = 21,
        TypeDLD = 22,
        TypeXON = 23,
        TypeAUI = 24,
        TypeJCC = 25,
        TypeCQ = 26,
        TypeCM = 27,
        TypeTQ = 28,
        TypeXAD = 29,
    }
}
