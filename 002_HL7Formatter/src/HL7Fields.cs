/*
 * Builds a descriptor for one message field from an HL7FieldName value. The constructor looks the
 * name up in a single switch and sets three things together: a zero-filled byte buffer whose
 * length depends on the name, an HL7TypeData tag, and a one-letter code from 'O', 'R', 'B' and
 * 'C'. The name and buffer are internal, so other code in the assembly can read the name and fill
 * or read the bytes. The tag and the letter are private and are set only here. Every length and
 * tag is a literal in its case, and a name with no case makes construction throw.
 */
using System;


namespace HL7Formatter
{
    /// <summary>
    /// Each instance describes one field and holds its own FieldValue array. There is no
    /// parameterless constructor, so an instance can only be built by passing a name that the
    /// switch below handles. Two instances built from the same name get separate arrays of equal
    /// length.
    /// </summary>
    public class HL7Fields
    {
        /// <summary>
        /// Set before the switch and never changed again by this class. Other code in the assembly
        /// can reassign it, which would leave FieldValue, Type and chOPT still describing the name
        /// given at construction.
        /// </summary>
        internal HL7FieldName FieldName;
        /// <summary>
        /// Length is the capacity chosen for the name. For example, PatientName_PID gets 251
        /// elements, indices 0 to 250, and writing at index 251 or higher throws
        /// IndexOutOfRangeException. New arrays are zero-filled, so until other code writes into
        /// them every byte reads as 0. Assigning a different array here bypasses the length chosen
        /// by the constructor.
        /// </summary>
        internal byte[] FieldValue;
        /// <summary>
        /// Private tag, set once in the matching case. Inside this class the simple name Type
        /// resolves to this field rather than to System.Type, so System.Type would have to be
        /// written out in full here.
        /// </summary>
        HL7TypeData Type;
        /// <summary>
        /// Private one-letter code, set next to the tag. Every case assigns one of 'O', 'R', 'B' or
        /// 'C', so a constructed instance never keeps the char default '\0'.
        /// </summary>
        char chOPT;


        /// <summary>
        /// Picks the buffer length, tag and code from fieldNameParam; the three values are always
        /// chosen together in one case. Changing a literal here changes the capacity for every
        /// caller that uses that name. If the name has no case, the constructor throws
        /// NotImplementedException and no instance is produced.
        /// </summary>
        public HL7Fields(HL7FieldName fieldNameParam)
        {

            // Assigned before the switch. If the default branch throws, this store has no visible
            // effect, because the constructor never hands back the object.
            this.FieldName = fieldNameParam;
            // C# does not require a switch statement over an enum to cover every member. A member
            // added to HL7FieldName without a matching case therefore compiles, and fails only at
            // run time in the default branch. Each case ends in break, and falling through into
            // the next case would not compile.
            switch (fieldNameParam)
            {
                //------------------------------------
                case HL7FieldName.FieldSeparator_MSH:
                    // Smallest buffer among the MSH cases: two elements, indices 0 and 1. The
                    // other MSH lengths are set on their own and do not follow from this one.
                    FieldValue = new byte[2];
                    Type = HL7TypeData.TypeST;
                    chOPT = 'O';
                    break;
                //------------------------------------
                case HL7FieldName.EncodingCharacters_MSH:
                    // Five bytes for another TypeST MSH field. Its code 'O' and tag match
                    // FieldSeparator_MSH, but the length is larger.
                    FieldValue = new byte[5];
                    Type = HL7TypeData.TypeST;
                    chOPT = 'O';
                    break;
                //-----------------------------------
                case HL7FieldName.SendingApplication_MSH:
                    // Length 228, tag TypeHD and code 'O'. SendingFacility_MSH,
                    // ReceivingFacility_MSH and ReceivingApplication_MSH below repeat exactly
                    // these values. Each case has its own three assignments, so changing one of
                    // the four leaves the others unchanged.
                    FieldValue = new byte[228];
                    Type = HL7TypeData.TypeHD;
                    chOPT = 'O';
                    break;
                //-------------------------------------
                case HL7FieldName.SendingFacility_MSH:
                    // Identical to SendingApplication_MSH. This switch never stacks labels, so
                    // every name repeats its own assignments even when they match a neighbour's.
                    FieldValue = new byte[228];
                    Type = HL7TypeData.TypeHD;
                    chOPT = 'O';
                    break;
                //--------------------------------------
                case HL7FieldName.ReceivingFacility_MSH:
                    FieldValue = new byte[228];
                    Type = HL7TypeData.TypeHD;
                    chOPT = 'O';
                    break;
                //----------------------------------------
                case HL7FieldName.ReceivingApplication_MSH:
                    // Appears after ReceivingFacility_MSH, but the order of cases has no effect on
                    // which branch runs, because matching is by enum value.
                    FieldValue = new byte[228];
                    Type = HL7TypeData.TypeHD;
                    chOPT = 'O';
                    break;
                //-----------------------------------------
                case HL7FieldName.DateTimeofMessage_MSH:
                    // First case with code 'R'. Length 27 is given to every TypeTS case in this
                    // switch, so changing the timestamp length means editing each of those cases
                    // by hand.
                    FieldValue = new byte[27];
                    Type = HL7TypeData.TypeTS;
                    chOPT = 'R';
                    break;
                //-----------------------------------------
                case HL7FieldName.Security_MSH:
                    // Forty-one bytes, the same length as LastUpdateFacility_PID, which is tagged
                    // TypeHD. Length and tag are chosen independently in each case.
                    FieldValue = new byte[41];
                    Type = HL7TypeData.TypeST;
                    chOPT = 'O';
                    break;
                //-----------------------------------------
                case HL7FieldName.MessageType_MSH:
                    // TypeMSG appears only in this case. Its 16 bytes give indices 0 to 15.
                    FieldValue = new byte[16];
                    Type = HL7TypeData.TypeMSG;
                    chOPT = 'R';
                    break;
                //----------------------------------------
                case HL7FieldName.MessageControlID_MSH:
                    // Twenty-one bytes with code 'R'. Other cases use 21 with the CX, IS, NM and
                    // ID tags, so a length alone does not identify a tag.
                    FieldValue = new byte[21];
                    Type = HL7TypeData.TypeST;
                    chOPT = 'R';
                    break;
                //-----------------------------------------
                case HL7FieldName.ProcessingID_MSH:
                    // The only TypePT case in the switch, with four bytes (indices 0 to 3) and
                    // code 'R'.
                    FieldValue = new byte[4];
                    Type = HL7TypeData.TypePT;
                    chOPT = 'R';
                    break;
                //-----------------------------------        
                case HL7FieldName.VersionID_MSH:
                    // TypeVID occurs only here. Its 61 bytes match several TypeST cases, such as
                    // the OBR placer and filler fields and NextofKinAssociatedPartiesJobTitle_NK1.
                    FieldValue = new byte[61];
                    Type = HL7TypeData.TypeVID;
                    chOPT = 'O';
                    break;
                //-----------------------------------
                case HL7FieldName.SequenceNumber_MSH:
                    // First TypeNM case. NM lengths vary by name: 16 here, 3 for BirthOrder_PID,
                    // 13 for the PV1 amounts and 21 for many pharmacy amounts. No single numeric
                    // width applies.
                    FieldValue = new byte[16];
                    Type = HL7TypeData.TypeNM;
                    chOPT = 'O';
                    break;
                //-----------------------------------
                case HL7FieldName.ContinuationPointer_MSH:
                    // Sets chOPT before Type, unlike most cases. The order does not matter,
                    // because neither assignment reads the other field.
                    FieldValue = new byte[181];
                    chOPT = 'O';
                    Type = HL7TypeData.TypeST;
                    break;
                //-----------------------------------
                case HL7FieldName.AcceptAknowledgmentType_MSH:
                    // Three-byte TypeID. ApplicationAknowledgmentType_MSH below has its own case
                    // with the same three values.
                    FieldValue = new byte[3];
                    Type = HL7TypeData.TypeID;
                    chOPT = 'O';
                    break;
                //-----------------------------------
                case HL7FieldName.ApplicationAknowledgmentType_MSH:
                    FieldValue = new byte[3];
                    Type = HL7TypeData.TypeID;
                    chOPT = 'O';
                    break;
                //-----------------------------------
                case HL7FieldName.CountryCode_MSH:
                    // TypeID lengths range from 2 to 31 bytes depending on the name: 4 here, 17
                    // for CharacterSet_MSH and 31 for TransportArranged_OBR.
                    FieldValue = new byte[4];
                    Type = HL7TypeData.TypeID;
                    chOPT = 'O';
                    break;
                //-----------------------------------
                case HL7FieldName.CharacterSet_MSH:
                    // Seventeen bytes. SSNNumberPatient_PID and the RQ1 catalog cases use the same
                    // length with TypeST instead of TypeID.
                    FieldValue = new byte[17];
                    Type = HL7TypeData.TypeID;
                    chOPT = 'O';
                    break;
                //------------------------------------
                case HL7FieldName.PrincipalLanguageofMessage_MSH:
                    // First TypeCE case. Most CE cases get 251 bytes, but CollectorsComment_OBR
                    // gets 201, so the tag alone does not fix a CE length.
                    FieldValue = new byte[251];
                    Type = HL7TypeData.TypeCE;
                    chOPT = 'O';
                    break;
                //------------------------------------
                case HL7FieldName.AlternateCharacterSetHandlingScheme_MSH:
                    // Twenty-one-byte TypeID; the next MSH case is far wider.
                    FieldValue = new byte[21];
                    Type = HL7TypeData.TypeID;
                    chOPT = 'O';
                    break;
                //----------------------------------
                case HL7FieldName.MessageProfileIdentifier_MSH:
                    // Largest buffer in the whole switch at 428 bytes. TypeEI is also used for
                    // PlacerOrderNumber_ORC and FillerOrderNumber_ORC with only 23 bytes, so this
                    // length belongs to the name, not the tag.
                    FieldValue = new byte[428];
                    Type = HL7TypeData.TypeEI;
                    chOPT = 'O';
                    break;
                //--------------------------------------
                case HL7FieldName.TypecodeEvent_EVN:
                    // First EVN case and the first to use code 'B'. The code is stored without any
                    // check against the tag or the length.
                    FieldValue = new byte[4];
                    Type = HL7TypeData.TypeID;
                    chOPT = 'B';
                    break;
                //--------------------------------------
                case HL7FieldName.RecordedDateTime_EVN:
                    // Code 'R' here, while DateTimePlannedEvent_EVN and EventOcurred_EVN get 'O'.
                    // All three share length 27.
                    FieldValue = new byte[27];
                    Type = HL7TypeData.TypeTS;
                    chOPT = 'R';
                    break;
                //--------------------------------------
                case HL7FieldName.DateTimePlannedEvent_EVN:
                    FieldValue = new byte[27];
                    Type = HL7TypeData.TypeTS;
                    chOPT = 'O';
                    break;
                //--------------------------------------
                case HL7FieldName.EventReasonCode_EVN:
                    // Four-byte TypeIS. EventFacility_EVN later in the EVN group gets a 242-byte
                    // buffer.
                    FieldValue = new byte[4];
                    Type = HL7TypeData.TypeIS;
                    chOPT = 'O';
                    break;
                //-----------------------------------------
                case HL7FieldName.OperatorID_EVN:
                    // TypeXCN with 251 bytes. Every XCN case uses this length except
                    // DispensingProvider_RXD, which gets 201.
                    FieldValue = new byte[251];
                    Type = HL7TypeData.TypeXCN;
                    chOPT = 'O';
                    break;
                //------------------------------------
                case HL7FieldName.EventOcurred_EVN:
                    FieldValue = new byte[27];
                    Type = HL7TypeData.TypeTS;
                    chOPT = 'O';
                    break;
                //------------------------------------
                case HL7FieldName.EventFacility_EVN:
                    // TypeHD here is 242 bytes. That differs from the 228 of the four MSH HD cases
                    // and the 41 of LastUpdateFacility_PID, so HD length depends on the name.
                    FieldValue = new byte[242];
                    Type = HL7TypeData.TypeHD;
                    chOPT = 'O';
                    break;
                //--------------------------------------
                case HL7FieldName.SetId_PID:
                    // Five-byte TypeSI. SetId_PV1, SetID_IN1, SetID_NK1, SetID_OBR and
                    // RequisitionLineNumber_RQD use the same tag and length. Only the IN1 and NK1
                    // ones get code 'R'.
                    FieldValue = new byte[5];
                    Type = HL7TypeData.TypeSI;
                    chOPT = 'O';
                    break;
                //------------------------------------
                case HL7FieldName.Patient_id_PID:
                    // TypeCX at 21 bytes with code 'B'. AlternatePatientID_PID matches it, while
                    // every other CX case uses 251 bytes.
                    FieldValue = new byte[21];
                    Type = HL7TypeData.TypeCX;
                    chOPT = 'B';
                    break;
                //------------------------------------
                case HL7FieldName.PatientIdentifierList_PID:
                    // Code 'R' with the 251-byte CX length. Although the name ends in List, the
                    // buffer is still one flat byte array of 251 elements, indices 0 to 250.
                    FieldValue = new byte[251];
                    Type = HL7TypeData.TypeCX;
                    chOPT = 'R';
                    break;
                //------------------------------------
                case HL7FieldName.AlternatePatientID_PID:
                    FieldValue = new byte[21];
                    Type = HL7TypeData.TypeCX;
                    chOPT = 'B';
                    break;
                //-------------------------------------
                case HL7FieldName.PatientName_PID:
                    // Code 'R', as with PatientIdentifierList_PID. Every other PID case uses 'O',
                    // 'B' or 'C'.
                    FieldValue = new byte[251];
                    Type = HL7TypeData.TypeXPN;
                    chOPT = 'R';
                    break;
                //---------------------------------------
                case HL7FieldName.MotherMaidenName_PID_NK1:
                    // The name lists both PID and NK1. This one member gets a single length, tag
                    // and code, whichever segment the caller builds it for.
                    FieldValue = new byte[251];
                    Type = HL7TypeData.TypeXPN;
                    chOPT = 'O';
                    break;
                //----------------------------------------
                case HL7FieldName.DateTimeofBirth_PID_NK1:
                    // Length 27, like every TypeTS case; this name is also listed for PID and NK1.
                    FieldValue = new byte[27];
                    Type = HL7TypeData.TypeTS;
                    chOPT = 'O';
                    break;
                //--------------------------------------
                case HL7FieldName.AdministrativeSex_PID_NK1:
                    // Two bytes, indices 0 and 1. InsuredAdministrativeSex_IN1 is a separate
                    // member with a case holding the same three values.
                    FieldValue = new byte[2];
                    Type = HL7TypeData.TypeIS;
                    chOPT = 'O';
                    break;
                //--------------------------------------
                case HL7FieldName.PatientAlias_PID:
                    // Same XPN length as PatientName_PID, but code 'B'.
                    FieldValue = new byte[251];
                    Type = HL7TypeData.TypeXPN;
                    chOPT = 'B';
                    break;
                //--------------------------------------
                case HL7FieldName.Race_PID_NK1:
                    FieldValue = new byte[251];
                    Type = HL7TypeData.TypeCE;
                    chOPT = 'O';
                    break;
                //-------------------------------------
                case HL7FieldName.PatientAddress_PID:
                    // First TypeXAD case. Every XAD case in this switch uses 251 bytes and code
                    // 'O'.
                    FieldValue = new byte[251];
                    Type = HL7TypeData.TypeXAD;
                    chOPT = 'O';
                    break;
                //-------------------------------------
                case HL7FieldName.CountyCode_PID:
                    // Five-byte TypeIS with code 'B'. IS lengths here range from 2 up to 31 bytes,
                    // depending on the name.
                    FieldValue = new byte[5];
                    Type = HL7TypeData.TypeIS;
                    chOPT = 'B';
                    break;
                //--------------------------------------
                case HL7FieldName.PhoneNumberHouse_PID:
                    // TypeXTN gets 251 bytes in every case, including the IN1, NK1 and OBR phone
                    // names.
                    FieldValue = new byte[251];
                    Type = HL7TypeData.TypeXTN;
                    chOPT = 'O';
                    break;
                //-------------------------------------
                case HL7FieldName.PhoneNumberBusiness_PID:
                    // Same values as PhoneNumberHouse_PID; each name keeps its own case.
                    FieldValue = new byte[251];
                    Type = HL7TypeData.TypeXTN;
                    chOPT = 'O';
                    break;
                //-------------------------------------
                case HL7FieldName.PrimaryLanguage_PID_NK1:
                    FieldValue = new byte[251];
                    Type = HL7TypeData.TypeCE;
                    chOPT = 'O';
                    break;
                //---------------------------------------
                case HL7FieldName.MaritalStatus_PID_NK1:
                    // Same 251-byte CE values as PrimaryLanguage_PID_NK1 just above.
                    FieldValue = new byte[251];
                    Type = HL7TypeData.TypeCE;
                    chOPT = 'O';
                    break;
                //--------------------------------------
                case HL7FieldName.Religion_PID_NK1:
                    FieldValue = new byte[251];
                    Type = HL7TypeData.TypeCE;
                    chOPT = 'O';
                    break;
                //--------------------------------
                case HL7FieldName.PatientAccountNumber_PID:
                    // The account number gets the 251-byte CX length, not the 21 bytes given to
                    // Patient_id_PID.
                    FieldValue = new byte[251];
                    Type = HL7TypeData.TypeCX;
                    chOPT = 'O';
                    break;
                //-------------------------------------
                case HL7FieldName.SSNNumberPatient_PID:
                    // Seventeen-byte TypeST with code 'B'. ContactPersonSocialSecurityNumber_NK1
                    // has the same length and tag but code 'O'.
                    FieldValue = new byte[17];
                    Type = HL7TypeData.TypeST;
                    chOPT = 'B';
                    break;
                //-----------------------------------------
                case HL7FieldName.DriverLicenseNumberPatient_PID:
                    // TypeDLN appears only in this case. Its 26 bytes match PatientValuables_PV2,
                    // which is tagged TypeST.
                    FieldValue = new byte[26];
                    Type = HL7TypeData.TypeDLN;
                    chOPT = 'B';
                    break;
                //----------------------------------------
                case HL7FieldName.MotherIdentifier_PID:
                    FieldValue = new byte[251];
                    Type = HL7TypeData.TypeCX;
                    chOPT = 'O';
                    break;
                //---------------------------------------------
                case HL7FieldName.EthnicGroup_PID_NK1:
                    // 251-byte CE; the name is also listed for NK1, and this single case serves
                    // both.
                    FieldValue = new byte[251];
                    Type = HL7TypeData.TypeCE;
                    chOPT = 'O';
                    break;
                //------------------------------------------------
                case HL7FieldName.BirthPlace_PID:
                    // TypeST with 251 bytes, much wider than most ST cases. InsuredBirthPlace_IN1
                    // repeats exactly these values.
                    FieldValue = new byte[251];
                    Type = HL7TypeData.TypeST;
                    chOPT = 'O';
                    break;
                //------------------------------------------------
                case HL7FieldName.MultipleBirthIndicator_PID:
                    // Two bytes, the size given to most of the ID-tagged indicator names here,
                    // such as PatientDeathIndicator_PID and IdentityUnknownIndicator_PID.
                    FieldValue = new byte[2];
                    Type = HL7TypeData.TypeID;
                    chOPT = 'O';
                    break;
                //-------------------------------------------------
                case HL7FieldName.BirthOrder_PID:
                    // Only three bytes, indices 0 to 2. Code that fills FieldValue must stay
                    // within that, because an array cannot grow after allocation.
                    FieldValue = new byte[3];
                    Type = HL7TypeData.TypeNM;
                    chOPT = 'O';
                    break;
                //------------------------------------------------------
                case HL7FieldName.Citizenship_PID_NK1:
                    // 251-byte CE with code 'O'. Nationality_PID_NK1 below differs only in its
                    // code.
                    FieldValue = new byte[251];
                    Type = HL7TypeData.TypeCE;
                    chOPT = 'O';
                    break;
                //----------------------------------------------------
                case HL7FieldName.VeteransMilitaryStatus_PID:
                    FieldValue = new byte[251];
                    Type = HL7TypeData.TypeCE;
                    chOPT = 'O';
                    break;
                //-----------------------------------------------------
                case HL7FieldName.Nationality_PID_NK1:
                    // Same CE values as Citizenship_PID_NK1, except code 'B'.
                    FieldValue = new byte[251];
                    Type = HL7TypeData.TypeCE;
                    chOPT = 'B';
                    break;
                //------------------------------------------------------
                case HL7FieldName.PatientDeathDateandTime_PID:
                    // Length 27, as for every TypeTS case.
                    FieldValue = new byte[27];
                    Type = HL7TypeData.TypeTS;
                    chOPT = 'O';
                    break;
                //-------------------------------------------------------
                case HL7FieldName.PatientDeathIndicator_PID:
                    FieldValue = new byte[2];
                    Type = HL7TypeData.TypeID;
                    chOPT = 'O';
                    break;
                //-----------------------------------------------
                case HL7FieldName.IdentityUnknownIndicator_PID:
                    FieldValue = new byte[2];
                    Type = HL7TypeData.TypeID;
                    chOPT = 'O';
                    break;
                //--------------------------------------------------
                case HL7FieldName.IdentityReliabilityCode_PID:
                    // Twenty-one bytes for a TypeIS, wider than the 2 to 5 bytes most IS cases
                    // get.
                    FieldValue = new byte[21];
                    Type = HL7TypeData.TypeIS;
                    chOPT = 'O';
                    break;
                //------------------------------------------------------
                case HL7FieldName.LastUpdateDateTime_PID:
                    FieldValue = new byte[27];
                    Type = HL7TypeData.TypeTS;
                    chOPT = 'O';
                    break;
                //---------------------------------------------------
                case HL7FieldName.LastUpdateFacility_PID:
                    // Only 41 bytes for a TypeHD, compared with 228 and 242 in the MSH and EVN HD
                    // cases.
                    FieldValue = new byte[41];
                    Type = HL7TypeData.TypeHD;
                    chOPT = 'O';
                    break;
                //------------------------------------------------
                case HL7FieldName.SpeciesCode_PID:
                    // Code 'C'. Within PID it is used only here and in BreedCode_PID.
                    FieldValue = new byte[251];
                    Type = HL7TypeData.TypeCE;
                    chOPT = 'C';
                    break;
                //-----------------------------------------------
                case HL7FieldName.BreedCode_PID:
                    FieldValue = new byte[251];
                    Type = HL7TypeData.TypeCE;
                    chOPT = 'C';
                    break;
                //-----------------------------------------------
                case HL7FieldName.Strain_PID:
                    // 81 bytes, the same length as every TypePL location case, although this one
                    // is tagged TypeST.
                    FieldValue = new byte[81];
                    Type = HL7TypeData.TypeST;
                    chOPT = 'O';
                    break;
                //-------------------------------------
                case HL7FieldName.ProductionClassCode_PID:
                    FieldValue = new byte[251];
                    Type = HL7TypeData.TypeCE;
                    chOPT = 'O';
                    break;
                //-----------------------------------------
                case HL7FieldName.SetId_PV1:
                    // First PV1 case; it repeats the SetId_PID values exactly.
                    FieldValue = new byte[5];
                    Type = HL7TypeData.TypeSI;
                    chOPT = 'O';
                    break;
                //---------------------------
                case HL7FieldName.PatientClass_PV1:
                    // The only PV1 case with code 'R'; two bytes.
                    FieldValue = new byte[2];
                    Type = HL7TypeData.TypeIS;
                    chOPT = 'R';
                    break;
                //------------------------------
                case HL7FieldName.AssignedPatientLocation_PV1:
                    // TypePL with 81 bytes. The same pair is used for PriodPatientLocation_PV1,
                    // TemporaryLocation_PV1, PendingLocation_PV1, PriorTemporaryLocation_PV1 and
                    // PriorPendingLocation_PV2.
                    FieldValue = new byte[81];
                    Type = HL7TypeData.TypePL;
                    chOPT = 'O';
                    break;
                //---------------------------
                case HL7FieldName.AdmisionType_PV1:
                    FieldValue = new byte[3];
                    Type = HL7TypeData.TypeIS;
                    chOPT = 'O';
                    break;
                //-------------------------
                case HL7FieldName.PreadmitNumber_PV1:
                    // 251-byte CX, matching VisitNumber_PV1 and AlternateVisitID_PV1.
                    FieldValue = new byte[251];
                    Type = HL7TypeData.TypeCX;
                    chOPT = 'O';
                    break;
                //-------------------------
                case HL7FieldName.PriodPatientLocation_PV1:
                    FieldValue = new byte[81];
                    Type = HL7TypeData.TypePL;
                    chOPT = 'O';
                    break;
                //-------------------------
                case HL7FieldName.AttendingDoctor_PV1:
                    // Same 251-byte XCN with 'O' as ReferingDoctor_PV1 and AdmittingDoctor_PV1.
                    FieldValue = new byte[251];
                    Type = HL7TypeData.TypeXCN;
                    chOPT = 'O';
                    break;
                //-----------------------
                case HL7FieldName.ReferingDoctor_PV1:
                    FieldValue = new byte[251];
                    Type = HL7TypeData.TypeXCN;
                    chOPT = 'O';
                    break;
                //---------------------
                case HL7FieldName.ConsultingDoctor_PV1:
                    // Same XCN values as the other PV1 doctor cases, except code 'B'.
                    FieldValue = new byte[251];
                    Type = HL7TypeData.TypeXCN;
                    chOPT = 'B';
                    break;
                //------------------
                case HL7FieldName.HospitalService_PV1:
                    FieldValue = new byte[4];
                    Type = HL7TypeData.TypeIS;
                    chOPT = 'O';
                    break;
                //-------------
                case HL7FieldName.TemporaryLocation_PV1:
                    FieldValue = new byte[81];
                    Type = HL7TypeData.TypePL;
                    chOPT = 'O';
                    break;
                //--------------------
                case HL7FieldName.PreadmitTestIndicator_PV1:
                    FieldValue = new byte[3];
                    Type = HL7TypeData.TypeIS;
                    chOPT = 'O';
                    break;
                //-------------------------
                case HL7FieldName.ReAdmissionIndicator_PV1:
                    FieldValue = new byte[3];
                    Type = HL7TypeData.TypeIS;
                    chOPT = 'O';
                    break;
                //-------------------------
                case HL7FieldName.AdmitSource_PV1:
                    // Seven-byte TypeIS, between the three-byte and eleven-byte IS cases of this
                    // segment.
                    FieldValue = new byte[7];
                    Type = HL7TypeData.TypeIS;
                    chOPT = 'O';
                    break;
                //--------------------------
                case HL7FieldName.AmbulatoryStatus_PV1_NK1:
                    // The name lists PV1 and NK1; one case serves both.
                    FieldValue = new byte[3];
                    Type = HL7TypeData.TypeIS;
                    chOPT = 'O';
                    break;
                //-----------------------
                case HL7FieldName.VIPIndicator_PV1:
                    // VIPIndicator_PV1 and VIPIndicator_IN1 are separate members with separate
                    // cases, both set to three-byte TypeIS with 'O'.
                    FieldValue = new byte[3];
                    Type = HL7TypeData.TypeIS;
                    chOPT = 'O';
                    break;
                //--------------------------
                case HL7FieldName.AdmittingDoctor_PV1:
                    FieldValue = new byte[251];
                    Type = HL7TypeData.TypeXCN;
                    chOPT = 'O';
                    break;
                //----------------------
                case HL7FieldName.PatientType_PV1:
                    FieldValue = new byte[3];
                    Type = HL7TypeData.TypeIS;
                    chOPT = 'O';
                    break;
                //----------------------
                case HL7FieldName.VisitNumber_PV1:
                    FieldValue = new byte[251];
                    Type = HL7TypeData.TypeCX;
                    chOPT = 'O';
                    break;
                //-------------------
                case HL7FieldName.FinancialClass_PV1:
                    // TypeFC appears only in this case, with 51 bytes. VisitDescription_PV2 also
                    // has 51 bytes but is tagged TypeST.
                    FieldValue = new byte[51];
                    Type = HL7TypeData.TypeFC;
                    chOPT = 'O';
                    break;
                //-------------------
                case HL7FieldName.ChargePriceIndicator_PV1:
                    FieldValue = new byte[3];
                    Type = HL7TypeData.TypeIS;
                    chOPT = 'O';
                    break;
                //----------------------
                case HL7FieldName.CourtesyCode_PV1:
                    FieldValue = new byte[3];
                    Type = HL7TypeData.TypeIS;
                    chOPT = 'O';
                    break;
                //---------------------
                case HL7FieldName.CreditRating_PV1:
                    FieldValue = new byte[3];
                    Type = HL7TypeData.TypeIS;
                    chOPT = 'O';
                    break;
                //--------------------
                case HL7FieldName.ContractCode_PV1:
                    FieldValue = new byte[3];
                    Type = HL7TypeData.TypeIS;
                    chOPT = 'O';
                    break;
                //--------------------
                case HL7FieldName.ContractEffectiveDate_PV1:
                    // Nine bytes, the length given to every TypeDT case in this switch.
                    FieldValue = new byte[9];
                    Type = HL7TypeData.TypeDT;
                    chOPT = 'O';
                    break;
                //--------------------------
                case HL7FieldName.ContractAmount_PV1:
                    // Thirteen-byte TypeNM. The PV1 money names use the same 13:
                    // BadDebtTransferAmount_PV1, BadDebtRecoveryAmount_PV1,
                    // CurrentPatientBalance_PV1 and the three Total cases.
                    FieldValue = new byte[13];
                    Type = HL7TypeData.TypeNM;
                    chOPT = 'O';
                    break;
                //---------------------------
                case HL7FieldName.ContractPeriod_PV1:
                    // Four bytes, although tagged TypeNM like the 13-byte amounts. The switch
                    // never derives a length from the tag.
                    FieldValue = new byte[4];
                    Type = HL7TypeData.TypeNM;
                    chOPT = 'O';
                    break;
                //------------------------
                case HL7FieldName.InterestCode_PV1:
                    FieldValue = new byte[3];
                    Type = HL7TypeData.TypeIS;
                    chOPT = 'O';
                    break;
                //---------------
                case HL7FieldName.TransfertoBadDebtCode_PV1:
                    FieldValue = new byte[5];
                    Type = HL7TypeData.TypeIS;
                    chOPT = 'O';
                    break;
                //-----------------------
                case HL7FieldName.TransfertoBadDebtDate_PV1:
                    FieldValue = new byte[9];
                    Type = HL7TypeData.TypeDT;
                    chOPT = 'O';
                    break;
                //----------------------
                case HL7FieldName.BadDebtAgencyCode_PV1:
                    // Eleven-byte TypeIS, wider than the other IS cases around it.
                    FieldValue = new byte[11];
                    Type = HL7TypeData.TypeIS;
                    chOPT = 'O';
                    break;
                //---------------------
                case HL7FieldName.BadDebtTransferAmount_PV1:
                    FieldValue = new byte[13];
                    Type = HL7TypeData.TypeNM;
                    chOPT = 'O';
                    break;
                //--------------------------
                case HL7FieldName.BadDebtRecoveryAmount_PV1:
                    FieldValue = new byte[13];
                    Type = HL7TypeData.TypeNM;
                    chOPT = 'O';
                    break;
                //-------------------------
                case HL7FieldName.DeleteAccountIndicator_PV1:
                    FieldValue = new byte[2];
                    Type = HL7TypeData.TypeIS;
                    chOPT = 'O';
                    break;
                //--------------------------
                case HL7FieldName.DeleteAccountDate_PV1:
                    // Nine bytes, as for every TypeDT case.
                    FieldValue = new byte[9];
                    Type = HL7TypeData.TypeDT;
                    chOPT = 'O';
                    break;
                //---------------------------
                case HL7FieldName.DischargeDisposition_PV1:
                    FieldValue = new byte[4];
                    Type = HL7TypeData.TypeIS;
                    chOPT = 'O';
                    break;
                //---------------------------
                case HL7FieldName.DischargedtoLocation_PV1:
                    // TypeDLD appears only here, and 48 bytes is a length no other case uses.
                    FieldValue = new byte[48];
                    Type = HL7TypeData.TypeDLD;
                    chOPT = 'O';
                    break;
                //------------------------
                case HL7FieldName.DietType_PV1:
                    FieldValue = new byte[251];
                    Type = HL7TypeData.TypeCE;
                    chOPT = 'O';
                    break;
                //---------------
                case HL7FieldName.ServicingFacility_PV1:
                    FieldValue = new byte[3];
                    Type = HL7TypeData.TypeIS;
                    chOPT = 'O';
                    break;
                //--------------------------
                case HL7FieldName.BedStatus_PV1:
                    // Code 'B' on a two-byte TypeIS.
                    FieldValue = new byte[2];
                    Type = HL7TypeData.TypeIS;
                    chOPT = 'B';
                    break;
                //-------------------------
                case HL7FieldName.AccountStatus_PV1:
                    FieldValue = new byte[3];
                    Type = HL7TypeData.TypeIS;
                    chOPT = 'O';
                    break;
                //-------------------------
                case HL7FieldName.PendingLocation_PV1:
                    FieldValue = new byte[81];
                    Type = HL7TypeData.TypePL;
                    chOPT = 'O';
                    break;
                //-------------------------
                case HL7FieldName.PriorTemporaryLocation_PV1:
                    FieldValue = new byte[81];
                    Type = HL7TypeData.TypePL;
                    chOPT = 'O';
                    break;
                //----------------------------
                case HL7FieldName.AdmitDate_Time_PV1:
                    // Length 27, matching DischargeDateTime_PV1 just after it.
                    FieldValue = new byte[27];
                    Type = HL7TypeData.TypeTS;
                    chOPT = 'O';
                    break;
                //------------------------------
                case HL7FieldName.DischargeDateTime_PV1:
                    FieldValue = new byte[27];
                    Type = HL7TypeData.TypeTS;
                    chOPT = 'O';
                    break;
                //---------------------------------
                case HL7FieldName.CurrentPatientBalance_PV1:
                    FieldValue = new byte[13];
                    Type = HL7TypeData.TypeNM;
                    chOPT = 'O';
                    break;
                //-------------------------------
                case HL7FieldName.TotalCharges_PV1:
                    FieldValue = new byte[13];
                    Type = HL7TypeData.TypeNM;
                    chOPT = 'O';
                    break;
                //-------------------------------
                case HL7FieldName.TotalAdjustments_PV1:
                    FieldValue = new byte[13];
                    Type = HL7TypeData.TypeNM;
                    chOPT = 'O';
                    break;
                //---------------------------------
                case HL7FieldName.TotalPayments_PV1:
                    FieldValue = new byte[13];
                    Type = HL7TypeData.TypeNM;
                    chOPT = 'O';
                    break;
                //-------------------------
                case HL7FieldName.AlternateVisitID_PV1:
                    FieldValue = new byte[251];
                    Type = HL7TypeData.TypeCX;
                    chOPT = 'O';
                    break;
                //-----------------------
                case HL7FieldName.VisitIndicator_PV1:
                    FieldValue = new byte[2];
                    Type = HL7TypeData.TypeIS;
                    chOPT = 'O';
                    break;
                //-------------------------
                case HL7FieldName.OtherHealthcareProvider_PV1:
                    // Last PV1 case. Code 'B', like ConsultingDoctor_PV1 and BedStatus_PV1.
                    FieldValue = new byte[251];
                    Type = HL7TypeData.TypeXCN;
                    chOPT = 'B';
                    break;
                //-------------------------
                case HL7FieldName.Insurance_PlanID_IN1:
                    // IN1 begins with three cases coded 'R': this one, SetID_IN1 and
                    // InsuranceCompanyID_IN1. The remaining IN1 cases use 'O' or 'B'.
                    FieldValue = new byte[251];
                    Type = HL7TypeData.TypeCE;
                    chOPT = 'R';
                    break;
                //-----------------------
                case HL7FieldName.SetID_IN1:
                    // Same five-byte SI values as the PID and PV1 set IDs, except code 'R'.
                    FieldValue = new byte[5];
                    Type = HL7TypeData.TypeSI;
                    chOPT = 'R';
                    break;
                //---------------------------
                case HL7FieldName.InsuranceCompanyID_IN1:
                    FieldValue = new byte[251];
                    Type = HL7TypeData.TypeCX;
                    chOPT = 'R';
                    break;
                //--------------------------
                case HL7FieldName.InsuranceCompanyName_IN1:
                    // TypeXON, which gets 251 bytes in every case here.
                    FieldValue = new byte[251];
                    Type = HL7TypeData.TypeXON;
                    chOPT = 'O';
                    break;
                //--------------------------
                case HL7FieldName.InsuranceCompanyAddress_IN1:
                    FieldValue = new byte[251];
                    Type = HL7TypeData.TypeXAD;
                    chOPT = 'O';
                    break;
                //--------------------
                case HL7FieldName.InsuranceCoContactPerson_IN1:
                    FieldValue = new byte[251];
                    Type = HL7TypeData.TypeXPN;
                    chOPT = 'O';
                    break;
                //------------
                case HL7FieldName.InsuranceCoPhoneNumber_IN1:
                    FieldValue = new byte[251];
                    Type = HL7TypeData.TypeXTN;
                    chOPT = 'O';
                    break;
                //-----------------------
                case HL7FieldName.GroupNumber_IN1:
                    // Only 13 bytes for a TypeST group number, while GroupName_IN1 next gets 251.
                    FieldValue = new byte[13];
                    Type = HL7TypeData.TypeST;
                    chOPT = 'O';
                    break;
                //-------------
                case HL7FieldName.GroupName_IN1:
                    FieldValue = new byte[251];
                    Type = HL7TypeData.TypeXON;
                    chOPT = 'O';
                    break;
                //--------------
                case HL7FieldName.InsuredGroupEmpID_IN1:
                    FieldValue = new byte[251];
                    Type = HL7TypeData.TypeCX;
                    chOPT = 'O';
                    break;
                //---------------------
                case HL7FieldName.InsuredGroupEmpName_IN1:
                    FieldValue = new byte[251];
                    Type = HL7TypeData.TypeXON;
                    chOPT = 'O';
                    break;
                //-------------------
                case HL7FieldName.PlanEffectiveDate_IN1:
                    // Nine bytes, shared with PlanExpirationDate_IN1 below.
                    FieldValue = new byte[9];
                    Type = HL7TypeData.TypeDT;
                    chOPT = 'O';
                    break;
                //----------------------
                case HL7FieldName.PlanExpirationDate_IN1:
                    FieldValue = new byte[9];
                    Type = HL7TypeData.TypeDT;
                    chOPT = 'O';
                    break;
                //------------------
                case HL7FieldName.AuthorizationInformation_IN1:
                    // TypeAUI appears only in this case, and 240 bytes is used nowhere else.
                    FieldValue = new byte[240];
                    Type = HL7TypeData.TypeAUI;
                    chOPT = 'O';
                    break;
                //-------------
                case HL7FieldName.PlanType_IN1:
                    FieldValue = new byte[4];
                    Type = HL7TypeData.TypeIS;
                    chOPT = 'O';
                    break;
                //---------------------
                case HL7FieldName.NameofInsured_IN1:
                    FieldValue = new byte[251];
                    Type = HL7TypeData.TypeXPN;
                    chOPT = 'O';
                    break;
                //-----------------
                case HL7FieldName.InsuredRelationshiptoPatient:
                    // Unlike its neighbours, this name has no segment suffix. Matching is by enum
                    // value, so the name's wording has no effect on the switch.
                    FieldValue = new byte[251];
                    Type = HL7TypeData.TypeCE;
                    chOPT = 'O';
                    break;
                //----------------
                case HL7FieldName.InsuredDateofbirth:
                    FieldValue = new byte[27];
                    Type = HL7TypeData.TypeTS;
                    chOPT = 'O';
                    break;
                //-----------------
                case HL7FieldName.InsuredAddress:
                    FieldValue = new byte[251];
                    Type = HL7TypeData.TypeXAD;
                    chOPT = 'O';
                    break;
                //--------------------
                case HL7FieldName.AssigmentsofBenefits:
                    // Three-byte TypeIS, shared with CoorinationofBenefits just after it.
                    FieldValue = new byte[3];
                    Type = HL7TypeData.TypeIS;
                    chOPT = 'O';
                    break;
                //-------------------
                case HL7FieldName.CoorinationofBenefits:
                    FieldValue = new byte[3];
                    Type = HL7TypeData.TypeIS;
                    chOPT = 'O';
                    break;
                //-------------------------
                case HL7FieldName.CoordinationofbenefitsPriority:
                    // Three bytes tagged TypeST, unlike the two TypeIS benefit cases above it.
                    FieldValue = new byte[3];
                    Type = HL7TypeData.TypeST;
                    chOPT = 'O';
                    break;
                //-----------------------------
                case HL7FieldName.NoticeofAdmissionFlag:
                    FieldValue = new byte[2];
                    Type = HL7TypeData.TypeID;
                    chOPT = 'O';
                    break;
                //------------
                case HL7FieldName.NoticeofAdmissionDate:
                    // Nine-byte TypeDT, like the other date names in IN1.
                    FieldValue = new byte[9];
                    Type = HL7TypeData.TypeDT;
                    chOPT = 'O';
                    break;
                //-----------------------
                case HL7FieldName.ReportofeligibilityFlag_IN1:
                    FieldValue = new byte[2];
                    Type = HL7TypeData.TypeID;
                    chOPT = 'O';
                    break;
                //-------------
                case HL7FieldName.ReportofeligibilityDate_IN1:
                    FieldValue = new byte[9];
                    Type = HL7TypeData.TypeDT;
                    chOPT = 'O';
                    break;
                //---------------------
                case HL7FieldName.ReleaseInformationCode_IN1:
                    FieldValue = new byte[3];
                    Type = HL7TypeData.TypeIS;
                    chOPT = 'O';
                    break;
                //---------------
                case HL7FieldName.PreadmitCert_IN1:
                    FieldValue = new byte[16];
                    Type = HL7TypeData.TypeST;
                    chOPT = 'O';
                    break;
                //---------------
                case HL7FieldName.VerificationDateTime_IN1:
                    // Length 27, as with every timestamp case.
                    FieldValue = new byte[27];
                    Type = HL7TypeData.TypeTS;
                    chOPT = 'O';
                    break;
                //------------------
                case HL7FieldName.VerificationBy_IN1:
                    FieldValue = new byte[251];
                    Type = HL7TypeData.TypeXCN;
                    chOPT = 'O';
                    break;
                //--------------
                case HL7FieldName.TypeofAgreementCode_IN1:
                    FieldValue = new byte[3];
                    Type = HL7TypeData.TypeIS;
                    chOPT = 'O';
                    break;
                //----------------------
                case HL7FieldName.BillingStatus_IN1:
                    FieldValue = new byte[3];
                    Type = HL7TypeData.TypeIS;
                    chOPT = 'O';
                    break;
                //---------------------
                case HL7FieldName.LifetimeReserveDays_IN1:
                    // Five-byte TypeNM. DelayBeforeLRDays_IN1 and PolicyLimitDays_IN1 use the same
                    // pair.
                    FieldValue = new byte[5];
                    Type = HL7TypeData.TypeNM;
                    chOPT = 'O';
                    break;
                //----------------
                case HL7FieldName.DelayBeforeLRDays_IN1:
                    FieldValue = new byte[5];
                    Type = HL7TypeData.TypeNM;
                    chOPT = 'O';
                    break;
                //-------------------
                case HL7FieldName.CompanyPlanCode_IN1:
                    // Nine bytes but tagged TypeID, so a nine-byte buffer does not always mean
                    // TypeDT.
                    FieldValue = new byte[9];
                    Type = HL7TypeData.TypeID;
                    chOPT = 'O';
                    break;
                //--------------
                case HL7FieldName.PolicyNumber_IN1:
                    FieldValue = new byte[16];
                    Type = HL7TypeData.TypeST;
                    chOPT = 'O';
                    break;
                //---------------------
                case HL7FieldName.PolicyDeductible_IN1:
                    // TypeCP is always paired with 13 bytes here: PolicyDeductible_IN1,
                    // PolicyLimitAmount_IN1 and both RoomRate cases.
                    FieldValue = new byte[13];
                    Type = HL7TypeData.TypeCP;
                    chOPT = 'O';
                    break;
                //-------------------
                case HL7FieldName.PolicyLimitAmount_IN1:
                    // Same as PolicyDeductible_IN1, except code 'B'.
                    FieldValue = new byte[13];
                    Type = HL7TypeData.TypeCP;
                    chOPT = 'B';
                    break;
                //----------------
                case HL7FieldName.PolicyLimitDays_IN1:
                    FieldValue = new byte[5];
                    Type = HL7TypeData.TypeNM;
                    chOPT = 'O';
                    break;
                //------------
                case HL7FieldName.RoomRateSemiPrivate_IN1:
                    // Code 'B', shared with RoomRatePrivate_IN1 below.
                    FieldValue = new byte[13];
                    Type = HL7TypeData.TypeCP;
                    chOPT = 'B';
                    break;
                //-----------
                case HL7FieldName.RoomRatePrivate_IN1:
                    FieldValue = new byte[13];
                    Type = HL7TypeData.TypeCP;
                    chOPT = 'B';
                    break;
                //---------
                case HL7FieldName.InsuredEmploymentStatus_IN1:
                    FieldValue = new byte[251];
                    Type = HL7TypeData.TypeCE;
                    chOPT = 'O';
                    break;
                //----------
                case HL7FieldName.InsuredAdministrativeSex_IN1:
                    FieldValue = new byte[2];
                    Type = HL7TypeData.TypeIS;
                    chOPT = 'O';
                    break;
                //--------------
                case HL7FieldName.InsuredEmployerAddress_IN1:
                    FieldValue = new byte[251];
                    Type = HL7TypeData.TypeXAD;
                    chOPT = 'O';
                    break;
                //---------------
                case HL7FieldName.VerificationStatus_IN1:
                    FieldValue = new byte[3];
                    Type = HL7TypeData.TypeST;
                    chOPT = 'O';
                    break;
                //------------
                case HL7FieldName.PriorInsurancePlanID_IN1:
                    // Nine bytes tagged TypeIS. The same length is given to TypeDT and TypeID
                    // cases elsewhere.
                    FieldValue = new byte[9];
                    Type = HL7TypeData.TypeIS;
                    chOPT = 'O';
                    break;
                //------------
                case HL7FieldName.CoverageType_IN1:
                    FieldValue = new byte[4];
                    Type = HL7TypeData.TypeIS;
                    chOPT = 'O';
                    break;
                //---------
                case HL7FieldName.Handicap_IN1_NK1:
                    // The name lists IN1 and NK1; one case serves both.
                    FieldValue = new byte[3];
                    Type = HL7TypeData.TypeIS;
                    chOPT = 'O';
                    break;
                //---------
                case HL7FieldName.InsuredIDNumber_IN1:
                    FieldValue = new byte[251];
                    Type = HL7TypeData.TypeCX;
                    chOPT = 'O';
                    break;
                //---------
                case HL7FieldName.SignatureCode_IN1:
                    FieldValue = new byte[2];
                    Type = HL7TypeData.TypeIS;
                    chOPT = 'O';
                    break;
                //---------
                case HL7FieldName.SignatureCodeDate_IN1:
                    FieldValue = new byte[9];
                    Type = HL7TypeData.TypeDT;
                    chOPT = 'O';
                    break;
                //---------
                case HL7FieldName.InsuredBirthPlace_IN1:
                    FieldValue = new byte[251];
                    Type = HL7TypeData.TypeST;
                    chOPT = 'O';
                    break;
                //---------
                case HL7FieldName.VIPIndicator_IN1:
                    // Same three values as VIPIndicator_PV1, held in a separate case.
                    FieldValue = new byte[3];
                    Type = HL7TypeData.TypeIS;
                    chOPT = 'O';
                    break;
                //-------
                case HL7FieldName.PriorPendingLocation_PV2:
                    // First PV2 case. Code 'C', with the 81-byte PL length shared by the PV1
                    // location cases.
                    FieldValue = new byte[81];
                    Type = HL7TypeData.TypePL;
                    chOPT = 'C';
                    break;
                //--------
                case HL7FieldName.AccommodationCode_PV2:
                    FieldValue = new byte[251];
                    Type = HL7TypeData.TypeCE;
                    chOPT = 'O';
                    break;
                //--------
                case HL7FieldName.AdmitReason_PV2:
                    FieldValue = new byte[251];
                    Type = HL7TypeData.TypeCE;
                    chOPT = 'O';
                    break;
                //-------
                case HL7FieldName.TransferReason_PV2:
                    FieldValue = new byte[251];
                    Type = HL7TypeData.TypeCE;
                    chOPT = 'O';
                    break;
                //---------
                case HL7FieldName.PatientValuables_PV2:
                    // 26-byte TypeST. PatientValuablesLocation_PV2 below repeats it.
                    FieldValue = new byte[26];
                    Type = HL7TypeData.TypeST;
                    chOPT = 'O';
                    break;
                //------
                case HL7FieldName.PatientValuablesLocation_PV2:
                    FieldValue = new byte[26];
                    Type = HL7TypeData.TypeST;
                    chOPT = 'O';
                    break;
                //----
                case HL7FieldName.VisitUserCode_PV2:
                    FieldValue = new byte[3];
                    Type = HL7TypeData.TypeIS;
                    chOPT = 'O';
                    break;
                //-----
                case HL7FieldName.ExpectedAdmitDateTime_PV2:
                    // Length 27, matching ExpectedDischargeDateTime_PV2 after it.
                    FieldValue = new byte[27];
                    Type = HL7TypeData.TypeTS;
                    chOPT = 'O';
                    break;
                //-----------
                case HL7FieldName.ExpectedDischargeDateTime_PV2:
                    FieldValue = new byte[27];
                    Type = HL7TypeData.TypeTS;
                    chOPT = 'O';
                    break;
                //-------------
                case HL7FieldName.EstimatedLengthofInpatientStay_PV2:
                    // Four-byte TypeNM, also used for ActualLengthofInpatientStay_PV2.
                    FieldValue = new byte[4];
                    Type = HL7TypeData.TypeNM;
                    chOPT = 'O';
                    break;
                //-----------
                case HL7FieldName.ActualLengthofInpatientStay_PV2:
                    FieldValue = new byte[4];
                    Type = HL7TypeData.TypeNM;
                    chOPT = 'O';
                    break;
                //-------
                case HL7FieldName.VisitDescription_PV2:
                    FieldValue = new byte[51];
                    Type = HL7TypeData.TypeST;
                    chOPT = 'O';
                    break;
                //--------
                case HL7FieldName.ReferralSourceCode_PV2:
                    FieldValue = new byte[251];
                    Type = HL7TypeData.TypeXCN;
                    chOPT = 'O';
                    break;
                //---------
                case HL7FieldName.PreviousServiceDate_PV2:
                    FieldValue = new byte[9];
                    Type = HL7TypeData.TypeDT;
                    chOPT = 'O';
                    break;
                //------
                case HL7FieldName.EmploymentIllnessRelatedIndicator_PV2:
                    FieldValue = new byte[2];
                    Type = HL7TypeData.TypeID;
                    chOPT = 'O';
                    break;
                //-------
                case HL7FieldName.PurgeStatusCode_PV2:
                    FieldValue = new byte[2];
                    Type = HL7TypeData.TypeIS;
                    chOPT = 'O';
                    break;
                //------
                case HL7FieldName.PurgeStatusDate_PV2:
                    FieldValue = new byte[9];
                    Type = HL7TypeData.TypeDT;
                    chOPT = 'O';
                    break;
                //---------
                case HL7FieldName.SpecialProgramCode_PV2:
                    FieldValue = new byte[3];
                    Type = HL7TypeData.TypeIS;
                    chOPT = 'O';
                    break;
                //---------
                case HL7FieldName.RetentionIndicator_PV2:
                    FieldValue = new byte[2];
                    Type = HL7TypeData.TypeID;
                    chOPT = 'O';
                    break;
                //------------
                case HL7FieldName.ExpectedNumberofInsurancePlans_PV2:
                    // Only two bytes for a TypeNM, indices 0 and 1.
                    FieldValue = new byte[2];
                    Type = HL7TypeData.TypeNM;
                    chOPT = 'O';
                    break;
                //-----------
                case HL7FieldName.VisitPublicityCode_PV2:
                    FieldValue = new byte[2];
                    Type = HL7TypeData.TypeIS;
                    chOPT = 'O';
                    break;
                //-----------
                case HL7FieldName.VisitProtectionIndicator_PV2:
                    FieldValue = new byte[2];
                    Type = HL7TypeData.TypeID;
                    chOPT = 'O';
                    break;
                //-------------
                case HL7FieldName.ClinicOrganizationName_PV2:
                    FieldValue = new byte[251];
                    Type = HL7TypeData.TypeXON;
                    chOPT = 'O';
                    break;
                //-----------
                case HL7FieldName.PatientStatusCode_PV2:
                    FieldValue = new byte[3];
                    Type = HL7TypeData.TypeIS;
                    chOPT = 'O';
                    break;
                //-----------
                case HL7FieldName.VisitPriorityCode_PV2:
                    FieldValue = new byte[2];
                    Type = HL7TypeData.TypeIS;
                    chOPT = 'O';
                    break;
                //-----------
                case HL7FieldName.PreviousTreatmentDate_PV2:
                    // Nine-byte TypeDT, like the other PV2 date names.
                    FieldValue = new byte[9];
                    Type = HL7TypeData.TypeDT;
                    chOPT = 'O';
                    break;
                //------------
                case HL7FieldName.ExpectedDischargeDisposition_PV2:
                    FieldValue = new byte[3];
                    Type = HL7TypeData.TypeIS;
                    chOPT = 'O';
                    break;
                //----------
                case HL7FieldName.SignatureonFileDate_PV2:
                    FieldValue = new byte[9];
                    Type = HL7TypeData.TypeDT;
                    chOPT = 'O';
                    break;
                //----------
                case HL7FieldName.FirstSimilarIllnessDate_PV2:
                    FieldValue = new byte[9];
                    Type = HL7TypeData.TypeDT;
                    chOPT = 'O';
                    break;
                //-------
                case HL7FieldName.PatientChargeAdjustmentCode_PV2:
                    FieldValue = new byte[251];
                    Type = HL7TypeData.TypeCE;
                    chOPT = 'O';
                    break;
                //--------
                case HL7FieldName.RecurringServiceCode_PV2:
                    FieldValue = new byte[3];
                    Type = HL7TypeData.TypeIS;
                    chOPT = 'O';
                    break;
                //---------
                case HL7FieldName.BillingMediaCode_PV2:
                    FieldValue = new byte[2];
                    Type = HL7TypeData.TypeID;
                    chOPT = 'O';
                    break;
                //---------
                case HL7FieldName.ExpectedSurgeryDateandTime_PV2:
                    FieldValue = new byte[27];
                    Type = HL7TypeData.TypeTS;
                    chOPT = 'O';
                    break;
                //-------
                case HL7FieldName.MilitaryPartnershipCode_PV2:
                    // Two-byte TypeID with 'O'. Several PV2 indicator names in this stretch use
                    // the same three values.
                    FieldValue = new byte[2];
                    Type = HL7TypeData.TypeID;
                    chOPT = 'O';
                    break;
                //-------
                case HL7FieldName.MilitaryNonAvailabilityCode_PV2:
                    FieldValue = new byte[2];
                    Type = HL7TypeData.TypeID;
                    chOPT = 'O';
                    break;
                //-------
                case HL7FieldName.NewbornBabyIndicator_PV2:
                    FieldValue = new byte[2];
                    Type = HL7TypeData.TypeID;
                    chOPT = 'O';
                    break;
                //------
                case HL7FieldName.BabyDetainedIndicator_PV2:
                    FieldValue = new byte[2];
                    Type = HL7TypeData.TypeID;
                    chOPT = 'O';
                    break;
                //-------
                case HL7FieldName.LivingWillCode_PV2:
                    FieldValue = new byte[3];
                    Type = HL7TypeData.TypeIS;
                    chOPT = 'O';
                    break;
                //------
                case HL7FieldName.OrganDonorCode_PV2:
                    FieldValue = new byte[3];
                    Type = HL7TypeData.TypeIS;
                    chOPT = 'O';
                    break;
                //------
                case HL7FieldName.ModeofArrivalCode_PV2:
                    FieldValue = new byte[251];
                    Type = HL7TypeData.TypeCE;
                    chOPT = 'O';
                    break;
                //------
                case HL7FieldName.RecreationalDrugUseCode_PV2:
                    FieldValue = new byte[251];
                    Type = HL7TypeData.TypeCE;
                    chOPT = 'O';
                    break;
                //------
                case HL7FieldName.AdmissionLevelofCareCode_PV2:
                    FieldValue = new byte[251];
                    Type = HL7TypeData.TypeCE;
                    chOPT = 'O';
                    break;
                //------
                case HL7FieldName.PrecautionCode_PV2:
                    FieldValue = new byte[251];
                    Type = HL7TypeData.TypeCE;
                    chOPT = 'O';
                    break;
                //------
                case HL7FieldName.PatientConditionCode_PV2:
                    FieldValue = new byte[251];
                    Type = HL7TypeData.TypeCE;
                    chOPT = 'O';
                    break;
                //------
                case HL7FieldName.AdvanceDirectiveCode_PV2:
                    FieldValue = new byte[251];
                    Type = HL7TypeData.TypeCE;
                    chOPT = 'O';
                    break;
                //------
                case HL7FieldName.PatientStatusEffectiveDate_PV2:
                    FieldValue = new byte[9];
                    Type = HL7TypeData.TypeDT;
                    chOPT = 'O';
                    break;
                //------
                case HL7FieldName.ExpectedLOAReturnDateTime_PV2:
                    // Last PV2 case; length 27, as for the other timestamps.
                    FieldValue = new byte[27];
                    Type = HL7TypeData.TypeTS;
                    chOPT = 'O';
                    break;
                //-------
                case HL7FieldName.JobStatus_NK1:
                    // First NK1-only case. It is a three-byte TypeIS, like LivingDependency_NK1
                    // and LivingArrangement_NK1 after it.
                    FieldValue = new byte[3];
                    Type = HL7TypeData.TypeIS;
                    chOPT = 'O';
                    break;
                //------
                case HL7FieldName.LivingDependency_NK1:
                    FieldValue = new byte[3];
                    Type = HL7TypeData.TypeIS;
                    chOPT = 'O';
                    break;
                //------
                case HL7FieldName.LivingArrangement_NK1:
                    FieldValue = new byte[3];
                    Type = HL7TypeData.TypeIS;
                    chOPT = 'O';
                    break;
                //-------
                case HL7FieldName.PublicityCode_NK1:
                    // 251-byte CE with 'O', like ContactReason_NK1 and the other NK1 coded names.
                    FieldValue = new byte[251];
                    Type = HL7TypeData.TypeCE;
                    chOPT = 'O';
                    break;
                //----------
                case HL7FieldName.ProtectionIndicator_NK1:
                    FieldValue = new byte[2];
                    Type = HL7TypeData.TypeID;
                    chOPT = 'O';
                    break;
                //------
                case HL7FieldName.StudentIndicator_NK1:
                    FieldValue = new byte[3];
                    Type = HL7TypeData.TypeIS;
                    chOPT = 'O';
                    break;
                //-----
                case HL7FieldName.ContactReason_NK1:
                    FieldValue = new byte[251];
                    Type = HL7TypeData.TypeCE;
                    chOPT = 'O';
                    break;
                //------
                case HL7FieldName.ContactPersonName_NK1:
                    FieldValue = new byte[251];
                    Type = HL7TypeData.TypeXPN;
                    chOPT = 'O';
                    break;
                //--------
                case HL7FieldName.ContactPersonTelephoneNumber_NK1:
                    FieldValue = new byte[251];
                    Type = HL7TypeData.TypeXTN;
                    chOPT = 'O';
                    break;
                //---------
                case HL7FieldName.ContactPersonAddress_NK1:
                    FieldValue = new byte[251];
                    Type = HL7TypeData.TypeXAD;
                    chOPT = 'O';
                    break;
                //---------
                case HL7FieldName.NextofKinAssociatedPartyIdentifiers_NK1:
                    FieldValue = new byte[251];
                    Type = HL7TypeData.TypeCX;
                    chOPT = 'O';
                    break;
                //------
                case HL7FieldName.ContactPersonSocialSecurityNumber_NK1:
                    // Seventeen-byte TypeST, the same length and tag as SSNNumberPatient_PID, but
                    // code 'O'.
                    FieldValue = new byte[17];
                    Type = HL7TypeData.TypeST;
                    chOPT = 'O';
                    break;
                //----
                case HL7FieldName.SetID_NK1:
                    // Comes after most NK1 names in the switch. It is the only case whose name
                    // ends in _NK1 that gets code 'R'.
                    FieldValue = new byte[5];
                    Type = HL7TypeData.TypeSI;
                    chOPT = 'R';
                    break;
                //---
                case HL7FieldName.Name_NK1:
                    FieldValue = new byte[251];
                    Type = HL7TypeData.TypeXPN;
                    chOPT = 'O';
                    break;
                //---
                case HL7FieldName.Relationship_NK1:
                    FieldValue = new byte[251];
                    Type = HL7TypeData.TypeCE;
                    chOPT = 'O';
                    break;
                //-------
                case HL7FieldName.Address_NK1:
                    FieldValue = new byte[251];
                    Type = HL7TypeData.TypeXAD;
                    chOPT = 'O';
                    break;
                //--------
                case HL7FieldName.PhoneNumber_NK1:
                    FieldValue = new byte[251];
                    Type = HL7TypeData.TypeXTN;
                    chOPT = 'O';
                    break;
                //----------
                case HL7FieldName.BusinessPhoneNumber_NK1:
                    FieldValue = new byte[251];
                    Type = HL7TypeData.TypeXTN;
                    chOPT = 'O';
                    break;
                //---------------
                case HL7FieldName.ContactRole_NK1:
                    FieldValue = new byte[251];
                    Type = HL7TypeData.TypeCE;
                    chOPT = 'O';
                    break;
                //------
                case HL7FieldName.StartDate_NK1:
                    // Nine-byte TypeDT, shared with EndDate_NK1.
                    FieldValue = new byte[9];
                    Type = HL7TypeData.TypeDT;
                    chOPT = 'O';
                    break;
                //------
                case HL7FieldName.EndDate_NK1:
                    FieldValue = new byte[9];
                    Type = HL7TypeData.TypeDT;
                    chOPT = 'O';
                    break;
                //-------
                case HL7FieldName.NextofKinAssociatedPartiesJobTitle_NK1:
                    FieldValue = new byte[61];
                    Type = HL7TypeData.TypeST;
                    chOPT = 'O';
                    break;
                //------
                case HL7FieldName.NextofKinAssociatedPartiesJobCodeClass_NK1:
                    // TypeJCC appears only here, with 21 bytes.
                    FieldValue = new byte[21];
                    Type = HL7TypeData.TypeJCC;
                    chOPT = 'O';
                    break;
                //--------
                case HL7FieldName.NextofKinAssociatedPartiesEmployeeNumber_NK1:
                    FieldValue = new byte[251];
                    Type = HL7TypeData.TypeCX;
                    chOPT = 'O';
                    break;
                //-----
                case HL7FieldName.OrganizationName_NK1:
                    FieldValue = new byte[251];
                    Type = HL7TypeData.TypeXON;
                    chOPT = 'O';
                    break;
                //-------
                case HL7FieldName.PlacerOrderNumber_ORC:
                    // The ORC order numbers get 23 bytes, TypeEI and code 'C'.
                    // FillerOrderNumber_ORC, which follows without a separator comment, is
                    // identical.
                    FieldValue = new byte[23];
                    Type = HL7TypeData.TypeEI;
                    chOPT = 'C';
                    break;
                // Shares all three values with PlacerOrderNumber_ORC.
                case HL7FieldName.FillerOrderNumber_ORC:
                    FieldValue = new byte[23];
                    Type = HL7TypeData.TypeEI;
                    chOPT = 'C';
                    break;
                //-----
                case HL7FieldName.SetID_OBR:
                    FieldValue = new byte[5];
                    Type = HL7TypeData.TypeSI;
                    chOPT = 'O';
                    break;
                //----------------------
                case HL7FieldName.UniversalServiceIdentifier_OBR:
                    // The only case with an OBR-suffixed name that gets code 'R'.
                    FieldValue = new byte[251];
                    Type = HL7TypeData.TypeCE;
                    chOPT = 'R';
                    break;
                // Three-byte TypeID with code 'B'.
                case HL7FieldName.Priority_OBR:
                    FieldValue = new byte[3];
                    Type = HL7TypeData.TypeID;
                    chOPT = 'B';
                    break;
                //-----
                case HL7FieldName.RequestedDateTime_OBR:
                    FieldValue = new byte[27];
                    Type = HL7TypeData.TypeTS;
                    chOPT = 'B';
                    break;
                //----
                case HL7FieldName.ObservationDateTime_OBR:
                    // Code 'C'. ObservationEndDateTime_OBR after it uses 'O' with the same 27
                    // bytes.
                    FieldValue = new byte[27];
                    Type = HL7TypeData.TypeTS;
                    chOPT = 'C';
                    break;

                //-----
                case HL7FieldName.ObservationEndDateTime_OBR:
                    FieldValue = new byte[27];
                    Type = HL7TypeData.TypeTS;
                    chOPT = 'O';
                    break;

                //--------
                case HL7FieldName.CollectionVolume_OBR:
                    // TypeCQ at 21 bytes. TotalDailyDose_RXO_RXE_RXD uses the same tag with 101
                    // bytes.
                    FieldValue = new byte[21];
                    Type = HL7TypeData.TypeCQ;
                    chOPT = 'O';
                    break;
                //----------
                case HL7FieldName.SpecimenActionCode_OBR:
                    FieldValue = new byte[2];
                    Type = HL7TypeData.TypeID;
                    chOPT = 'O';
                    break;

                //-------
                case HL7FieldName.DangerCode_OBR:
                    FieldValue = new byte[251];
                    Type = HL7TypeData.TypeCE;
                    chOPT = 'O';
                    break;

                //------------
                case HL7FieldName.RelevantClinicalInformation_OBR:
                    // 301 bytes, the widest TypeST buffer here. SpecimenSource_OBR below has the
                    // same 301 bytes as TypeCM.
                    FieldValue = new byte[301];
                    Type = HL7TypeData.TypeST;
                    chOPT = 'O';
                    break;
                //------------
                case HL7FieldName.SpecimenReceivedDateTime_OBR:
                    FieldValue = new byte[27];
                    Type = HL7TypeData.TypeTS;
                    chOPT = 'C';
                    break;
                //---------
                case HL7FieldName.SpecimenSource_OBR:
                    FieldValue = new byte[301];

                    // TypeCM length varies by name: 301 here, 41 for ChargetoPractice_OBR, 401 for
                    // ParentResult_OBR and 201 in several other cases.
                    Type = HL7TypeData.TypeCM;
                    chOPT = 'O';
                    break;
                //-----
                case HL7FieldName.OrderingProvider_ORC:
                    // A name ending in _ORC placed among the OBR cases. Its position in the switch
                    // does not affect matching.
                    FieldValue = new byte[251];
                    Type = HL7TypeData.TypeXCN;
                    chOPT = 'O';
                    break;
                //---------
                case HL7FieldName.OrderCallbackPhoneNumber_OBR:
                    FieldValue = new byte[251];
                    Type = HL7TypeData.TypeXTN;
                    chOPT = 'O';
                    break;
                //---------
                case HL7FieldName.PlacerField1_OBR:
                    FieldValue = new byte[61];
                    Type = HL7TypeData.TypeST;
                    chOPT = 'O';
                    break;
                //---------
                case HL7FieldName.PlacerField2_OBR:
                    FieldValue = new byte[61];
                    Type = HL7TypeData.TypeST;
                    chOPT = 'O';
                    break;
                //-----
                case HL7FieldName.FillerField1m_OBR:
                    FieldValue = new byte[61];
                    Type = HL7TypeData.TypeST;
                    chOPT = 'O';
                    break;
                //-----
                case HL7FieldName.FillerField2m_OBR:
                    FieldValue = new byte[61];
                    Type = HL7TypeData.TypeST;
                    chOPT = 'O';
                    break;
                //---------------------------
                case HL7FieldName.ResultsRptStatusChngDateTimem_OBR:
                    // Code 'C' with the 27-byte timestamp length.
                    FieldValue = new byte[27];
                    Type = HL7TypeData.TypeTS;
                    chOPT = 'C';
                    break;
                //-----
                case HL7FieldName.ChargetoPractice_OBR:
                    FieldValue = new byte[41];
                    Type = HL7TypeData.TypeCM;
                    chOPT = 'C';
                    break;
                //-------
                case HL7FieldName.DiagnosticServSectID_OBR:
                    // Eleven-byte TypeID with code 'C'.
                    FieldValue = new byte[11];
                    Type = HL7TypeData.TypeID;
                    chOPT = 'C';
                    break;
                //-------
                case HL7FieldName.ResultStatus_OBR:
                    FieldValue = new byte[2];
                    Type = HL7TypeData.TypeID;
                    chOPT = 'C';
                    break;
                //-------------
                case HL7FieldName.ParentResult_OBR:
                    // 401 bytes, the largest TypeCM buffer and second only to the 428 of
                    // MessageProfileIdentifier_MSH in the whole switch.
                    FieldValue = new byte[401];
                    Type = HL7TypeData.TypeCM;
                    chOPT = 'O';
                    break;
                //-------------
                case HL7FieldName.Parent_ORC:
                    FieldValue = new byte[201];
                    Type = HL7TypeData.TypeCM;
                    chOPT = 'O';
                    break;
                //-------------
                case HL7FieldName.QuantityTiming_ORC_OBR_RXE_RXG:
                    // TypeTQ appears only here, with 201 bytes. The name lists ORC, OBR, RXE and
                    // RXG, and this one case serves all of them.
                    FieldValue = new byte[201];
                    Type = HL7TypeData.TypeTQ;
                    chOPT = 'O';
                    break;
                //------------------
                case HL7FieldName.ResultCopiesTo_OBR:
                    FieldValue = new byte[251];
                    Type = HL7TypeData.TypeXCN;
                    chOPT = 'O';
                    break;
                //-------------
                case HL7FieldName.TransportationMode_OBR:
                    FieldValue = new byte[21];
                    Type = HL7TypeData.TypeID;
                    chOPT = 'O';
                    break;
                //------------
                case HL7FieldName.ReasonforStudy_OBR:
                    FieldValue = new byte[251];
                    Type = HL7TypeData.TypeCE;
                    chOPT = 'O';
                    break;
                //---------------
                case HL7FieldName.PrincipalResultInterpreter_OBR:
                    // From here, the principal and assistant interpreter, technician and
                    // transcriptionist cases all use 201-byte TypeCM with code 'O'.
                    FieldValue = new byte[201];
                    Type = HL7TypeData.TypeCM;
                    chOPT = 'O';
                    break;
                 //---------------------------
                case HL7FieldName.AssistantResultInterpreter_OBR:
                    FieldValue = new byte[201];
                    Type = HL7TypeData.TypeCM;
                    chOPT = 'O';
                    break;
                //--------------------
                case HL7FieldName.Technician_OBR:
                    FieldValue = new byte[201];
                    Type = HL7TypeData.TypeCM;
                    chOPT = 'O';
                    break;
                //------
                case HL7FieldName.Transcriptionist_OBR:
                    FieldValue = new byte[201];
                    Type = HL7TypeData.TypeCM;
                    chOPT = 'O';
                    break;
                //-----------------
                case HL7FieldName.ScheduledDateTime_OBR:
                    FieldValue = new byte[27];
                    Type = HL7TypeData.TypeTS;
                    chOPT = 'O';
                    break;
                //--------------
                case HL7FieldName.NumberofSampleContainers_OBR:
                    FieldValue = new byte[5];
                    Type = HL7TypeData.TypeNM;
                    chOPT = 'O';
                    break;
                 //-----------------
                case HL7FieldName.TransportLogisticsofCollectedSample_OBR:
                    FieldValue = new byte[251];
                    Type = HL7TypeData.TypeCE;
                    chOPT = 'O';
                    break;
                //-------------------
                case HL7FieldName.CollectorsComment_OBR:
                    // 201 bytes, unlike the 251 used by the other TypeCE cases around it.
                    FieldValue = new byte[201];
                    Type = HL7TypeData.TypeCE;
                    chOPT = 'O';
                    break;
                //-----------------------------------
                case HL7FieldName.TransportArrangementResponsibility_OBR:
                    FieldValue = new byte[251];
                    Type = HL7TypeData.TypeCE;
                    chOPT = 'O';
                    break;
                //--------------
                case HL7FieldName.TransportArranged_OBR:
                    // 31-byte TypeID, the widest ID buffer in this switch.
                    FieldValue = new byte[31];
                    Type = HL7TypeData.TypeID;
                    chOPT = 'O';
                    break;
                //-----------
                case HL7FieldName.EscortRequired_OBR:
                    FieldValue = new byte[2];
                    Type = HL7TypeData.TypeID;
                    chOPT = 'O';
                    break;
                //-------------
                case HL7FieldName.PlannedPatientTransportComment_OBR:
                    FieldValue = new byte[251];
                    Type = HL7TypeData.TypeCE;
                    chOPT = 'O';
                    break;
                // No separator comment comes before this case. It shares the 251-byte CE values
                // with the procedure and supplemental-information cases that follow.
                case HL7FieldName.ProcedureCode_OBR:
                    FieldValue = new byte[251];
                    Type = HL7TypeData.TypeCE;
                    chOPT = 'O';
                    break;
                //--------------
                case HL7FieldName.ProcedureCodeModifier_OBR:
                    FieldValue = new byte[251];
                    Type = HL7TypeData.TypeCE;
                    chOPT = 'O';
                    break;
                //-----------
                case HL7FieldName.PlacerSupplementalServiceInformation_OBR:
                    FieldValue = new byte[251];
                    Type = HL7TypeData.TypeCE;
                    chOPT = 'O';
                    break;
                //-----------
                case HL7FieldName.FillerSupplementalServiceInformation_OBR:
                    FieldValue = new byte[251];
                    Type = HL7TypeData.TypeCE;
                    chOPT = 'O';
                    break;
                //---------------
                case HL7FieldName.RequisitionLineNumber_RQD:
                    // The RQD cases start with a five-byte TypeSI line number, matching the set ID
                    // cases of other segments.
                    FieldValue = new byte[5];
                    Type = HL7TypeData.TypeSI;
                    chOPT = 'O';
                    break;
                //---------------
                case HL7FieldName.ItemCodeInternal_RQD:
                    // Three RQD item codes in a row use CE, 251 bytes and code 'C'.
                    FieldValue = new byte[251];
                    Type = HL7TypeData.TypeCE;
                    chOPT = 'C';
                    break;
                //----------
                case HL7FieldName.ItemCodeExternal_RQD:
                    FieldValue = new byte[251];
                    Type = HL7TypeData.TypeCE;
                    chOPT = 'C';
                    break;
                //----------
                case HL7FieldName.HospitalItemCode_RQD:
                    FieldValue = new byte[251];
                    Type = HL7TypeData.TypeCE;
                    chOPT = 'C';
                    break;
                //----------
                case HL7FieldName.RequisitionQuantity_RQD:
                    // Seven-byte TypeNM.
                    FieldValue = new byte[7];
                    Type = HL7TypeData.TypeNM;
                    chOPT = 'O';
                    break;
                //-------------
                case HL7FieldName.RequisitionUnitofMeasure_RQD:
                    FieldValue = new byte[251];
                    Type = HL7TypeData.TypeCE;
                    chOPT = 'O';
                    break;
                //--------------
                case HL7FieldName.DeptCostCenter_RQD:
                    // 31-byte TypeIS, shared with ItemNaturalAccountCode_RQD.
                    FieldValue = new byte[31];
                    Type = HL7TypeData.TypeIS;
                    chOPT = 'O';
                    break;
                //-------------
                case HL7FieldName.ItemNaturalAccountCode_RQD:
                    FieldValue = new byte[31];
                    Type = HL7TypeData.TypeIS;
                    chOPT = 'O';
                    break;
                //-------------
                case HL7FieldName.DeliverToID_RQD:
                    FieldValue = new byte[251];
                    Type = HL7TypeData.TypeCE;
                    chOPT = 'O';
                    break;
                //------------
                case HL7FieldName.DateNeeded_RQD:
                    FieldValue = new byte[9];
                    Type = HL7TypeData.TypeDT;
                    chOPT = 'O';
                    break;
                //-----------
                case HL7FieldName.AnticipatedPrice_RQ1:
                    // Eleven bytes tagged TypeST, while the next RQ1 cases are CE or 17-byte ST.
                    FieldValue = new byte[11];
                    Type = HL7TypeData.TypeST;
                    chOPT = 'O';
                    break;
                //---------------
                case HL7FieldName.ManufacturerIdentifier_RQ1:
                    // The RQ1 manufacturer and vendor identifier and catalog cases all carry code
                    // 'C'.
                    FieldValue = new byte[251];
                    Type = HL7TypeData.TypeCE;
                    chOPT = 'C';
                    break;
                //------------------
                case HL7FieldName.ManufacturerCatalog_RQ1:
                    FieldValue = new byte[17];
                    Type = HL7TypeData.TypeST;
                    chOPT = 'C';
                    break;
                //-----------------
                case HL7FieldName.VendorID_RQ1:
                    FieldValue = new byte[251];
                    Type = HL7TypeData.TypeCE;
                    chOPT = 'C';
                    break;
                //------------------
                case HL7FieldName.VendorCatalog_RQ1:
                    FieldValue = new byte[17];
                    Type = HL7TypeData.TypeST;
                    chOPT = 'C';
                    break;
                //-----------------
                case HL7FieldName.Taxable_RQ1:
                    // Two-byte TypeID with 'O', shared with SubstituteAllowed_RQ1.
                    FieldValue = new byte[2];
                    Type = HL7TypeData.TypeID;
                    chOPT = 'O';
                    break;
                //---------------
                case HL7FieldName.SubstituteAllowed_RQ1:
                    FieldValue = new byte[2];
                    Type = HL7TypeData.TypeID;
                    chOPT = 'O';
                    break;
                //---------------
                case HL7FieldName.RequestedGiveCode_RXO:
                    // Start of the RXO cases. Code 'C' here and on RequestedGiveAmountMinimum_RXO,
                    // while RequestedGiveAmountMaximum_RXO gets 'O'.
                    FieldValue = new byte[251];
                    Type = HL7TypeData.TypeCE;
                    chOPT = 'C';
                    break;
                //-------------
                case HL7FieldName.RequestedGiveAmountMinimum_RXO:
                    FieldValue = new byte[21];
                    Type = HL7TypeData.TypeNM;
                    chOPT = 'C';
                    break;
                //-------------
                case HL7FieldName.RequestedGiveAmountMaximum_RXO:
                    FieldValue = new byte[21];
                    Type = HL7TypeData.TypeNM;
                    chOPT = 'O';
                    break;
                //----------------
                case HL7FieldName.RequestedGiveUnits_RXO:
                    // Code 'C', shared with RequestedDosageForm_RXO.
                    FieldValue = new byte[251];
                    Type = HL7TypeData.TypeCE;
                    chOPT = 'C';
                    break;
                //-----------------
                case HL7FieldName.RequestedDosageForm_RXO:
                    FieldValue = new byte[251];
                    Type = HL7TypeData.TypeCE;
                    chOPT = 'C';
                    break;
                 //---------------------
                case HL7FieldName.ProvidersPharmacyTreatmentInstructions_RXO:
                    FieldValue = new byte[251];
                    Type = HL7TypeData.TypeCE;
                    chOPT = 'O';
                    break;
                 //---------------------
                case HL7FieldName.ProvidersAdministrationInstructions_RXO_RXE:
                    FieldValue = new byte[251];
                    Type = HL7TypeData.TypeCE;
                    chOPT = 'O';
                    break;
                 //------------------
                case HL7FieldName.DeliverToLocation_RXO_RXE:
                    // 201-byte TypeCM. DispensetoLocation_RXD_RXG and AdministeredatLocation_RXA
                    // use the same length and tag, with code 'C'.
                    FieldValue = new byte[201];
                    Type = HL7TypeData.TypeCM;
                    chOPT = 'O';
                    break;
                //-----------------
                case HL7FieldName.AllowSubstitutions_RXO:
                    FieldValue = new byte[2];
                    Type = HL7TypeData.TypeID;
                    chOPT = 'O';
                    break;
                //---------------
                case HL7FieldName.RequestedDispenseCode_RXO:
                    FieldValue = new byte[251];
                    Type = HL7TypeData.TypeCE;
                    chOPT = 'O';
                    break;
                 //-------------------
                case HL7FieldName.RequestedDispenseAmount_RXO:
                    FieldValue = new byte[21];
                    Type = HL7TypeData.TypeNM;
                    chOPT = 'O';
                    break;
                 //--------------------
                case HL7FieldName.RequestedDispenseUnits_RXO:
                    FieldValue = new byte[251];
                    Type = HL7TypeData.TypeCE;
                    chOPT = 'O';
                    break;
                 //----------------
                case HL7FieldName.NumberOfRefills_RXO_RXE:
                    // Four-byte TypeNM. NumberofRefillsRemaining_RXD_RXE is a different member
                    // with 21 bytes.
                    FieldValue = new byte[4];
                    Type = HL7TypeData.TypeNM;
                    chOPT = 'O';
                    break;
                 //--------------
                case HL7FieldName.OrderingProvidersDEANumber_RXO_RXE:
                    // 251-byte XCN with code 'C', shared with
                    // PharmacistTreatmentSuppliersVerifierID_RXO_RXE.
                    FieldValue = new byte[251];
                    Type = HL7TypeData.TypeXCN;
                    chOPT = 'C';
                    break;
                //------------------------
                case HL7FieldName.PharmacistTreatmentSuppliersVerifierID_RXO_RXE:
                    FieldValue = new byte[251];
                    Type = HL7TypeData.TypeXCN;
                    chOPT = 'C';
                    break;
                 //---------------
                case HL7FieldName.NeedsHumanReview_RXO_RXE_RXG_RXD:
                    // The name lists four segments; one two-byte ID case serves all of them.
                    FieldValue = new byte[2];
                    Type = HL7TypeData.TypeID;
                    chOPT = 'O';
                    break;
                //---------------
                case HL7FieldName.RequestedGivePerTimeUnit_RXO:
                    // 21 bytes tagged TypeST, matching GivePerTimeUnit_RXG_RXE and
                    // AdministeredPerTimeUnit_RXA.
                    FieldValue = new byte[21];
                    Type = HL7TypeData.TypeST;
                    chOPT = 'C';
                    break;
                 //-------------------
                case HL7FieldName.RequestedGiveStrength_RXO:
                    FieldValue = new byte[21];
                    Type = HL7TypeData.TypeNM;
                    chOPT = 'O';
                    break;
                //-------------
                case HL7FieldName.RequestedGiveStrengthUnits_RXO:
                    FieldValue = new byte[251];
                    Type = HL7TypeData.TypeCE;
                    chOPT = 'O';
                    break;
                 //-------------
                case HL7FieldName.Indication_RXO_RXD_RXG_RXA:
                    FieldValue = new byte[251];
                    Type = HL7TypeData.TypeCE;
                    chOPT = 'O';
                    break;
                //------------
                case HL7FieldName.RequestedGiveRateAmount_RXO:
                    // Seven bytes tagged TypeST, the same as GiveRateAmount_RXG_RXE.
                    FieldValue = new byte[7];
                    Type = HL7TypeData.TypeST;
                    chOPT = 'O';
                    break;
                //---------
                case HL7FieldName.RequestedGiveRateUnits_RXO:
                    FieldValue = new byte[251];
                    Type = HL7TypeData.TypeCE;
                    chOPT = 'O';
                    break;
                //-------------
                case HL7FieldName.TotalDailyDose_RXO_RXE_RXD:
                    // TypeCQ here is 101 bytes, compared with 21 for CollectionVolume_OBR.
                    FieldValue = new byte[101];
                    Type = HL7TypeData.TypeCQ;
                    chOPT = 'O';
                    break;
                //------------
                case HL7FieldName.SetID_OBX:
                    FieldValue = new byte[251];
                    Type = HL7TypeData.TypeXCN;
                    chOPT = 'C';
                    break;
                 //-------------
                case HL7FieldName.RXComponentType_RXC:
                    // The RXC cases begin. The first four get code 'R', and the strength pair
                    // after them gets 'O'.
                    FieldValue = new byte[2];
                    Type = HL7TypeData.TypeID;
                    chOPT = 'R';
                    break;
                //----------------
                case HL7FieldName.ComponentCode_RXC:
                    FieldValue = new byte[251];
                    Type = HL7TypeData.TypeCE;
                    chOPT = 'R';
                    break;
                 //--------------
                case HL7FieldName.ComponentAmount_RXC:
                    FieldValue = new byte[21];
                    Type = HL7TypeData.TypeNM;
                    chOPT = 'R';
                    break;
                 //---------------
                case HL7FieldName.ComponentUnits_RXC:
                    FieldValue = new byte[251];
                    Type = HL7TypeData.TypeCE;
                    chOPT = 'R';
                    break;
                 //-------------
                case HL7FieldName.ComponentStrength_RXC:
                    FieldValue = new byte[21];
                    Type = HL7TypeData.TypeNM;
                    chOPT = 'O';
                    break;
                //--------------
                case HL7FieldName.ComponentStrengthUnits_RXC:
                    FieldValue = new byte[251];
                    Type = HL7TypeData.TypeCE;
                    chOPT = 'O';
                    break;
                //-----------
                case HL7FieldName.GiveCode_RXE_RXG:
                    // For the RXE/RXG give cases, code 'R' goes to the code, minimum amount and
                    // units, and 'O' to the maximum amount and dosage form.
                    FieldValue = new byte[251];
                    Type = HL7TypeData.TypeCE;
                    chOPT = 'R';
                    break;
                 //---------
                case HL7FieldName.GiveAmountMinimum_RXE_RXG:
                    FieldValue = new byte[21];
                    Type = HL7TypeData.TypeNM;
                    chOPT = 'R';
                    break;
                 //--------
                case HL7FieldName.GiveAmountMaximum_RXE_RXG:
                    FieldValue = new byte[21];
                    Type = HL7TypeData.TypeNM;
                    chOPT = 'O';
                    break;
                 //--------
                case HL7FieldName.GiveUnits_RXE_RXG:
                    FieldValue = new byte[251];
                    Type = HL7TypeData.TypeCE;
                    chOPT = 'R';
                    break;
                 //------
                case HL7FieldName.GiveDosageForm_RXE_RXG:
                    FieldValue = new byte[251];
                    Type = HL7TypeData.TypeCE;
                    chOPT = 'O';
                    break;
                 //--------------
                case HL7FieldName.GiveStrength_RXG_RXE:
                    FieldValue = new byte[21];
                    Type = HL7TypeData.TypeNM;
                    chOPT = 'O';
                    break;
                 //-----------
                case HL7FieldName.GiveStrengthUnits_RXG_RXE:
                    FieldValue = new byte[251];
                    Type = HL7TypeData.TypeCE;
                    chOPT = 'O';
                    break;
                 //----------------
                case HL7FieldName.GiveIndication_RXE:
                    FieldValue = new byte[251];
                    Type = HL7TypeData.TypeCE;
                    chOPT = 'O';
                    break;
                 //---------------------
                case HL7FieldName.SubstanceLotNumber_RXD_RXG_RXA:
                    // 21-byte TypeST lot number. The expiration date and manufacturer after it use
                    // the timestamp and CE values.
                    FieldValue = new byte[21];
                    Type = HL7TypeData.TypeST;
                    chOPT = 'O';
                    break;
                //-------------
                case HL7FieldName.SubstanceExpirationDate_RXD_RXG_RXA:
                    FieldValue = new byte[27];
                    Type = HL7TypeData.TypeTS;
                    chOPT = 'O';
                    break;
                 //--------------
                case HL7FieldName.SubstanceManufacturerName_RXD_RXG_RXA:
                    FieldValue = new byte[251];
                    Type = HL7TypeData.TypeCE;
                    chOPT = 'O';
                    break;

                 //--------------
                case HL7FieldName.ActualStrength_RXD:
                    FieldValue = new byte[21];
                    Type = HL7TypeData.TypeNM;
                    chOPT = 'O';
                    break;
                 //-------------
                case HL7FieldName.ValuetypeID_OBX:
                    FieldValue = new byte[251];
                    Type = HL7TypeData.TypeCE;
                    chOPT = 'O';
                    break;
                 //---------
                case HL7FieldName.ObservationIdentifier_OBX:
                    FieldValue = new byte[251];
                    Type = HL7TypeData.TypeCE;
                    chOPT = 'O';
                    break;
                 //-----------
                case HL7FieldName.DispenseSubIDCounter_RXG_RXD:
                    FieldValue = new byte[251];
                    Type = HL7TypeData.TypeCE;
                    chOPT = 'O';
                    break;
                 //---------
                case HL7FieldName.DispensetoLocation_RXD_RXG:
                    FieldValue = new byte[201];
                    Type = HL7TypeData.TypeCM;
                    chOPT = 'C';
                    break;
                //-------------
                case HL7FieldName.DispenseGiveCode_RXD:
                    // Code 'R' on this case, DateTimeDispensed_RXD and ActualDispenseAmount_RXD.
                    // ActualDispenseUnits_RXD then gets 'C'.
                    FieldValue = new byte[251];
                    Type = HL7TypeData.TypeCE;
                    chOPT = 'R';
                    break;
                 //-------
                case HL7FieldName.DateTimeDispensed_RXD:
                    FieldValue = new byte[27];
                    Type = HL7TypeData.TypeTS;
                    chOPT = 'R';
                    break;
                 //---------
                case HL7FieldName.ActualDispenseAmount_RXD:
                    FieldValue = new byte[21];
                    Type = HL7TypeData.TypeNM;
                    chOPT = 'R';
                    break;
                 //--------
                case HL7FieldName.ActualDispenseUnits_RXD:
                    FieldValue = new byte[251];
                    Type = HL7TypeData.TypeCE;
                    chOPT = 'C';
                    break;
                 //------
                case HL7FieldName.ActualDosageForm_RXD:
                    FieldValue = new byte[251];
                    Type = HL7TypeData.TypeCE;
                    chOPT = 'O';
                    break;
                 //-----
                case HL7FieldName.DispenseNotes_RXD:
                    // 201 bytes, for both DispenseNotes_RXD and DispensingProvider_RXD.
                    FieldValue = new byte[201];
                    Type = HL7TypeData.TypeST;
                    chOPT = 'O';
                    break;
                 //-----
                case HL7FieldName.DispensingProvider_RXD:
                    FieldValue = new byte[201];
                    Type = HL7TypeData.TypeXCN;
                    chOPT = 'O';
                    break;
                 //--------------
                case HL7FieldName.SubstitutionStatus_RXD_RXE_RXG:
                    FieldValue = new byte[2];
                    Type = HL7TypeData.TypeID;
                    chOPT = 'O';
                    break;
                 //---------------
                case HL7FieldName.DispenseAmount_RXE:
                    // The RXE dispense and refill cases, from here through
                    // DTofMostRecentRefillorDoseDispensed_RXE, all use code 'C'.
                    FieldValue = new byte[21];
                    Type = HL7TypeData.TypeNM;
                    chOPT = 'C';
                    break;
                //------------------
                case HL7FieldName.DispenseUnits_RXE:
                    FieldValue = new byte[251];
                    Type = HL7TypeData.TypeCE;
                    chOPT = 'C';
                    break;
                 //-----------------
                case HL7FieldName.PrescriptionNumber_RXD_RXE:
                    FieldValue = new byte[21];
                    Type = HL7TypeData.TypeST;
                    chOPT = 'C';
                    break;
                //--------------------
                case HL7FieldName.NumberofRefillsRemaining_RXD_RXE:
                    FieldValue = new byte[21];
                    Type = HL7TypeData.TypeNM;
                    chOPT = 'C';
                    break;
                 //------------------
                case HL7FieldName.NumberofRefillsDosesDispensed_RXE:
                    FieldValue = new byte[21];
                    Type = HL7TypeData.TypeNM;
                    chOPT = 'C';
                    break;
                //--------------------
                case HL7FieldName.DTofMostRecentRefillorDoseDispensed_RXE:
                    FieldValue = new byte[27];
                    Type = HL7TypeData.TypeTS;
                    chOPT = 'C';
                    break;
                 //----------------------
                case HL7FieldName.PharmacyTreatmentSupplierSpecialDispensingInstructions_RXD_RXE:
                    FieldValue = new byte[251];
                    Type = HL7TypeData.TypeCE;
                    chOPT = 'O';
                    break;
                //-----------------
                case HL7FieldName.GivePerTimeUnit_RXG_RXE:
                    FieldValue = new byte[21];
                    Type = HL7TypeData.TypeST;
                    chOPT = 'C';
                    break;
                //--------------
                case HL7FieldName.GiveRateAmount_RXG_RXE:
                    // Seven-byte TypeST, the same as RequestedGiveRateAmount_RXO.
                    FieldValue = new byte[7];
                    Type = HL7TypeData.TypeST;
                    chOPT = 'O';
                    break;
                //----------
                case HL7FieldName.GiveRateUnits_RXG_RXE:
                    FieldValue = new byte[251];
                    Type = HL7TypeData.TypeCE;
                    chOPT = 'O';
                    break;
                //-------
                case HL7FieldName.DispensePackageSize_RXD_RXE:
                    FieldValue = new byte[21];
                    Type = HL7TypeData.TypeNM;
                    chOPT = 'O';
                    break;
                 //------------
                case HL7FieldName.DispensePackageSizeUnit_RXD_RXE:
                    FieldValue = new byte[251];
                    Type = HL7TypeData.TypeCE;
                    chOPT = 'O';
                    break;
                //--------------
                case HL7FieldName.DispensePackageMethod_RXD_RXE:
                    // Three-byte TypeID.
                    FieldValue = new byte[3];
                    Type = HL7TypeData.TypeID;
                    chOPT = 'O';
                    break;
                 //------------
                case HL7FieldName.GiveSubIDCounter_RXG_RXA:
                    // Five-byte TypeNM counter with 'O'. AdministrationSubIDCounter_RXA has the
                    // same length and tag, but 'R'.
                    FieldValue = new byte[5];
                    Type = HL7TypeData.TypeNM;
                    chOPT = 'O';
                    break;
                //------------
                case HL7FieldName.PharmacyTreatmentSupplierSpecialAdministrationInstructions_RXG:
                    FieldValue = new byte[251];
                    Type = HL7TypeData.TypeCE;
                    chOPT = 'O';
                    break;
                //--------
                case HL7FieldName.AdministrationSubIDCounter_RXA:
                    // The first five RXA cases use code 'R'; AdministeredUnits_RXA then gets 'C'.
                    FieldValue = new byte[5];
                    Type = HL7TypeData.TypeNM;
                    chOPT = 'R';
                    break;
                //--------
                case HL7FieldName.DateTimeStartofAdministration_RXA:
                    FieldValue = new byte[27];
                    Type = HL7TypeData.TypeTS;
                    chOPT = 'R';
                    break;
                //--------
                case HL7FieldName.DateTimeEndofAdministration_RXA:
                    FieldValue = new byte[27];
                    Type = HL7TypeData.TypeTS;
                    chOPT = 'R';
                    break;
                //--------------
                case HL7FieldName.AdministeredCode_RXA:
                    FieldValue = new byte[251];
                    Type = HL7TypeData.TypeCE;
                    chOPT = 'R';
                    break;
                //----------
                case HL7FieldName.AdministeredAmount_RXA:
                    FieldValue = new byte[21];
                    Type = HL7TypeData.TypeNM;
                    chOPT = 'R';
                    break;
                //--------
                case HL7FieldName.AdministeredUnits_RXA:
                    FieldValue = new byte[251];
                    Type = HL7TypeData.TypeCE;
                    chOPT = 'C';
                    break;
                //--------
                case HL7FieldName.AdministeredDosageForm_RXA:
                    FieldValue = new byte[251];
                    Type = HL7TypeData.TypeCE;
                    chOPT = 'O';
                    break;
                 //---------------
                case HL7FieldName.AdministrationNotes_RXG_RXA:
                    FieldValue = new byte[251];
                    Type = HL7TypeData.TypeCE;
                    chOPT = 'O';
                    break;
                //---------------
                case HL7FieldName.AdministeringProvider_RXA:
                    FieldValue = new byte[251];
                    Type = HL7TypeData.TypeXCN;
                    chOPT = 'O';
                    break;
                //---------
                case HL7FieldName.AdministeredatLocation_RXA:
                    FieldValue = new byte[201];
                    Type = HL7TypeData.TypeCM;
                    chOPT = 'C';
                    break;
                //---------------
                case HL7FieldName.AdministeredPerTimeUnit_RXA:
                    FieldValue = new byte[21];
                    Type = HL7TypeData.TypeST;
                    chOPT = 'C';
                    break;
                 //------------
                case HL7FieldName.AdministeredStrength_RXA:
                    FieldValue = new byte[21];
                    Type = HL7TypeData.TypeNM;
                    chOPT = 'O';
                    break;
                //------------
                case HL7FieldName.AdministeredStrengthUnits_RXA:
                    FieldValue = new byte[251];
                    Type = HL7TypeData.TypeST;
                    chOPT = 'O';
                    break;
                //-------------
                case HL7FieldName.SubstanceTreatmentRefusalReason_RXA:
                    FieldValue = new byte[251];
                    Type = HL7TypeData.TypeCE;
                    chOPT = 'O';
                    break;
                //---------
                case HL7FieldName.CompletionStatus_RXA:
                    // Three-byte TypeID, shared with ActionCodeRXA_RXA.
                    FieldValue = new byte[3];
                    Type = HL7TypeData.TypeID;
                    chOPT = 'O';
                    break;
                //-----------
                case HL7FieldName.ActionCodeRXA_RXA:
                    FieldValue = new byte[3];
                    Type = HL7TypeData.TypeID;
                    chOPT = 'O';
                    break;
                //------------
                case HL7FieldName.SystemEntryDateTime_RXA:
                    // Last case before default; 27 bytes, as for every timestamp.
                    FieldValue = new byte[27];
                    Type = HL7TypeData.TypeTS;
                    chOPT = 'O';
                    break;
                //------------
                default:
                    // Reached by any HL7FieldName value without a case, including a value cast
                    // from an int outside the defined members. Enum.ToString writes the member
                    // name, or the number for an undefined value, into the message. The exception
                    // leaves the constructor, so no instance is produced.
                    throw new NotImplementedException("No existe el nombre del campo " + fieldNameParam.ToString());
            }
        }

    }
}
