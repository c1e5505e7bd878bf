/*
 * Declares plain data holders with no behavior of their own, in two groups. The first group
 * carries patient records in memory: PatientList wraps PatientStruct entries, and each
 * PatientStruct owns lists of diagnoses, therapies and pauses. Beside these, MetaData and its
 * helper types MetaPause, MetaDiagnose and MetaFU hold Int32 index values named after those same
 * fields, and OutputStructs pairs two PatDataStruct values under one PID per row. The second
 * group, from FlexibleID down, is shaped for XmlSerializer: its attributes fix each element name
 * and, for most types, the namespace, so that Masterdata, Episode and DerivedSample hold
 * FlexibleDataSet entries, which in turn hold typed value elements. Dates, amounts and numbers in
 * the XML group are read as strings, which leaves all parsing to callers.
 */
using Garvedex.TIARAextension;
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace Garvedex.TPHIVextension
{
    /// <summary>
    /// Wraps the patient collection in one object. Patients has no initializer, so it is null until
    /// a caller assigns a list.
    /// </summary>
    public class PatientList
    {
        public List<PatientStruct> Patients { get; set; }
    }

    /// <summary>
    /// Holds one patient, with some values kept both as text and as a parsed value. DOBtxt sits
    /// next to DOBdate, and DOBdate is a non-nullable DateTime, so an unset birth date reads as
    /// DateTime.MinValue rather than null. The other dates are nullable and stay null when absent.
    /// </summary>
    public class PatientStruct
    {
        public String Ldnr { get; set; }
        public String PID { get; set; }
        public String DOBtxt { get; set; }
        public DateTime DOBdate { get; set; }
        /// <summary>
        /// Being an Int32, this reads 0 until it is assigned.
        /// </summary>
        public Int32 GenderID { get; set; }
        public DateTime? SeroConvDate { get; set; }
        public DateTime? FollupUntil { get; set; }
        public DateTime? ConsentDate { get; set; }
        /// <summary>
        /// These five values are held as plain strings, so no numeric or coded conversion happens
        /// in this type.
        /// </summary>
        public String InfectRisk { get; set; }
        public String InfectRiskHomoSex { get; set; }
        public String DecreaseFirst { get; set; }
        public String CD4 { get; set; }
        public String VirusLoad { get; set; }
        /// <summary>
        /// The three lists start out null, and the entries in them belong to this one patient.
        /// </summary>
        public List<DiagnosisStruct> Diagnosis { get; set; }
        public List<TherapyStruct> Therapy { get; set; }
        public List<MetaPauseStruct> Pause { get; set; }
        /// <summary>
        /// An array keeps the length it was created with, unlike the lists above, so adding entries
        /// means replacing the whole array.
        /// </summary>
        public String[] ResultEntry { get; set; }
    }

    /// <summary>
    /// Pairs the diagnosis date as text with a nullable parsed DiagDate, which stays null when no
    /// date was set.
    /// </summary>
    public class DiagnosisStruct
    {
        public String DiagDateTxt { get; set; }
        public DateTime? DiagDate { get; set; }
        public String DiagText { get; set; }
        public String ICD10 { get; set; }
    }


    /// <summary>
    /// Holds one therapy string per nullable date. Several therapies on one date must share the
    /// single Therapies string or become separate entries.
    /// </summary>
    public class TherapyStruct
    {
        public DateTime? TherapyDate { get; set; }
        public String Therapies { get; set; }
    }

    /// <summary>
    /// Either bound may be null on its own. Nothing here requires PauseBegin to come before
    /// PauseEnd.
    /// </summary>
    public class MetaPauseStruct
    {
        public DateTime? PauseBegin { get; set; }
        public DateTime? PauseEnd { get; set; }

        public String Pauses { get; set; }
    }

    /// <summary>
    /// Holds one Int32 index per single-valued patient field. Every index defaults to 0 until it is
    /// assigned. Repeating groups are described by lists instead: diagnoses, follow-ups and pauses
    /// each carry a number plus their own indexes. FieldsCount and Headers are set separately, and
    /// nothing here keeps FieldsCount equal to Headers.Count.
    /// </summary>
    public class MetaData
    {
        public Int32 IndexLfdn { get; set; }
        public Int32 IndexPID { get; set; }
        public Int32 IndexDOB { get; set; }
        public Int32 IndexGender { get; set; }
        public Int32 IndexSeroConv { get; set; }
        public Int32 IndexSecContactsHomo { get; set; }
        public Int32 IndexDrugUse { get; set; }
        public Int32 IndexHAEM { get; set; }
        public Int32 IndexTRAN { get; set; }
        public Int32 IndexHET { get; set; }
        public Int32 IndexENDE { get; set; }
        public Int32 IndexANR1 { get; set; }
        public Int32 IndexANR2 { get; set; }
        public Int32 IndexFollowUp { get; set; }
        public Int32 IndexDecreaseFirst { get; set; }
        public Int32 IndexConsentDate { get; set; }
        public Int32 IndexInfectRisk { get; set; }
        public Int32 IndexVirusLoad { get; set; }
        public Int32 IndexCD4 { get; set; }
        public Int32 IndexTherapy { get; set; }
        public Int32 IndexTherapyDate { get; set; }
        public List<MetaDiagnose> DiagnoseList { get; set; }
        public Int32 BloddTaken { get; set; }
        public List<MetaFU> FUlist { get; set; }
        public Int32 FieldsCount { get; set; }
        public List<String> Headers { get; set; }
        public List<MetaPause> PauseList { get; set; }


    }
    /// <summary>
    /// Describes one numbered pause as a pair of indexes, IndexPauseVon and IndexPauseBis.
    /// </summary>
    public class MetaPause
    {
        public Int32 PauseNumber { get; set; }
        public Int32 IndexPauseVon { get; set; }
        public Int32 IndexPauseBis { get; set; }

    }

    /// <summary>
    /// Gives each numbered diagnosis three indexes: one for the code, one for the text and one for
    /// the date.
    /// </summary>
    public class MetaDiagnose
    {
        public Int32 DiagnoseNumber { get; set; }
        public Int32 IndexDiagnose { get; set; }
        public Int32 IndexDiagnoseText { get; set; }
        public Int32 IndexDiagnoseDate { get; set; }
    }
    /// <summary>
    /// Maps one follow-up number to a single index.
    /// </summary>
    public class MetaFU
    {
        public Int32 FUnumber { get; set; }
        public Int32 IndexFU { get; set; }
    }

    /// <summary>
    /// Unlike DiagnosisStruct, every member here is a string, including the date, so no date
    /// parsing is implied.
    /// </summary>
    public class DiagnoseStruct
    {
        //meta
        public Int32 DiagnoseIndex { get; set; }
        public String Diagnose { get; set; }
        public String DiagnoseText { get; set; }
        public String DiagnoseDate { get; set; }
    }

    /// <summary>
    /// Both lists have no initializer and are null until assigned.
    /// </summary>
    public class OutputStructs
    {
        public List<RowStruct> Pstr { get; set; }

        public List<VariableStruct> Vartructs { get; set; }
    }

    /// <summary>
    /// Places two values of the same type side by side under one PID. Either value may be null when
    /// only one side has data.
    /// </summary>
    public class RowStruct
    {
        public String PID { get; set; }
        public PatDataStruct SurveyData { get; set; }
        public PatDataStruct GarvedexData { get; set; }
    }

    /// <summary>
    /// Holds only the two nullable bounds. It has no descriptive string, unlike MetaPauseStruct.
    /// </summary>
    public class PauseStruct
    {
        public DateTime? PauseVon { get; set; }
        public DateTime? PauseBis { get; set; }
    }




    /// <summary>
    /// XmlRoot takes effect only when this type is the document root. When the type is nested, the
    /// XmlElement attribute on the containing property sets the element name and namespace. Key and
    /// Value are read as raw text.
    /// </summary>
    [XmlRoot(ElementName = "FlexibleID", Namespace = "http://www.kairos-med.de")]
    public class FlexibleID
    {
        [XmlElement(ElementName = "key", Namespace = "http://www.kairos-med.de")]
        public String Key { get; set; }
        [XmlElement(ElementName = "value", Namespace = "http://www.kairos-med.de")]
        public String Value { get; set; }
    }

    /// <summary>
    /// Wraps a single FlexibleID. EpisodeIDContainer and SampleIDContainer have the same shape but
    /// are separate types, so each maps its own element name.
    /// </summary>
    [XmlRoot(ElementName = "IDContainer", Namespace = "http://www.kairos-med.de")]
    public class IDContainer
    {
        [XmlElement(ElementName = "FlexibleID", Namespace = "http://www.kairos-med.de")]
        public FlexibleID FlexibleID { get; set; }
    }

    /// <summary>
    /// Both Date and Precision are strings, so a malformed date does not stop deserialization and
    /// is passed through as text.
    /// </summary>
    [XmlRoot(ElementName = "DateOfBirth", Namespace = "http://www.kairos-med.de")]
    public class DateOfBirth
    {
        [XmlElement(ElementName = "Date", Namespace = "http://www.kairos-med.de")]
        public String Date { get; set; }
        [XmlElement(ElementName = "Precision", Namespace = "http://www.kairos-med.de")]
        public String Precision { get; set; }
    }


    /// <summary>
    /// The property is named date in lower case because C# does not allow a member to share its
    /// enclosing type's name. The XmlElement attribute still maps it to the element "Date", so the
    /// XML itself is unaffected.
    /// </summary>
    [XmlRoot(ElementName = "Date", Namespace = "http://www.kairos-med.de")]
    public class Date
    {
        [XmlElement(ElementName = "Date", Namespace = "http://www.kairos-med.de")]
        public String date { get; set; }
        [XmlElement(ElementName = "Precision", Namespace = "http://www.kairos-med.de")]
        public String Precision { get; set; }
    }

    /// <summary>
    /// Because XmlElement sits on a List, repeated UserDefinedCatalogEntryRef elements are read as
    /// sibling elements with no wrapper. For example, three such elements in a row give three
    /// strings in document order.
    /// </summary>
    [XmlRoot(ElementName = "EnumerationValue", Namespace = "http://www.kairos-med.de")]
    public class EnumerationValue
    {
        [XmlElement(ElementName = "FlexibleValueTypeRef", Namespace = "http://www.kairos-med.de")]
        public String FlexibleValueTypeRef { get; set; }
        [XmlElement(ElementName = "UserDefinedCatalogEntryRef", Namespace = "http://www.kairos-med.de")]
        public List<String> UserDefinedCatalogEntryRef { get; set; }
        [XmlElement(ElementName = "Value", Namespace = "http://www.kairos-med.de")]
        public String Value { get; set; }

    }

    /// <summary>
    /// Pairs a type reference with a single text value.
    /// </summary>
    [XmlRoot(ElementName = "StringValue", Namespace = "http://www.kairos-med.de")]
    public class StringValue
    {
        [XmlElement(ElementName = "FlexibleValueTypeRef", Namespace = "http://www.kairos-med.de")]
        public String FlexibleValueTypeRef { get; set; }
        [XmlElement(ElementName = "Value", Namespace = "http://www.kairos-med.de")]
        public String Value { get; set; }
    }

    /// <summary>
    /// Mixes single and repeated members. Date and StringValue hold one element each, while the
    /// List members gather every matching sibling element of that name.
    /// </summary>
    [XmlRoot(ElementName = "FlexibleDataSet", Namespace = "http://www.kairos-med.de")]
    public class FlexibleDataSet
    {
        [XmlElement(ElementName = "FlexibleDataSetTypeRef", Namespace = "http://www.kairos-med.de")]
        public String FlexibleDataSetTypeRef { get; set; }
        [XmlElement(ElementName = "InstanceName", Namespace = "http://www.kairos-med.de")]
        public String InstanceName { get; set; }
        /// <summary>
        /// Reuses the Date class, so the data set date is also kept as Date and Precision text.
        /// </summary>
        [XmlElement(ElementName = "Date", Namespace = "http://www.kairos-med.de")]
        public Date Date { get; set; }
        [XmlElement(ElementName = "EnumerationValue", Namespace = "http://www.kairos-med.de")]
        public List<EnumerationValue> EnumerationValue { get; set; }
        /// <summary>
        /// Unlike the other value kinds, this member is not a list, so it holds one StringValue per
        /// data set.
        /// </summary>
        [XmlElement(ElementName = "StringValue", Namespace = "http://www.kairos-med.de")]
        public StringValue StringValue { get; set; }
        [XmlElement(ElementName = "DateValue", Namespace = "http://www.kairos-med.de")]
        public List<DateValue> DateValue { get; set; }
        [XmlElement(ElementName = "IntegerValue", Namespace = "http://www.kairos-med.de")]
        public List<IntegerValue> IntegerValue { get; set; }
        [XmlElement(ElementName = "DecimalValue", Namespace = "http://www.kairos-med.de")]
        public List<DecimalValue> DecimalValue { get; set; }
    }

    /// <summary>
    /// Serves as the payload of DateValue, holding a date and its precision as text.
    /// </summary>
    [XmlRoot(ElementName = "Value", Namespace = "http://www.kairos-med.de")]
    public class Value
    {
        [XmlElement(ElementName = "Date", Namespace = "http://www.kairos-med.de")]
        public String Date { get; set; }
        [XmlElement(ElementName = "Precision", Namespace = "http://www.kairos-med.de")]
        public String Precision { get; set; }
    }

    /// <summary>
    /// Unlike IntegerValue, DecimalValue and StringValue, here Value is a nested object rather than
    /// a string, so the date is reached as DateValue.Value.Date.
    /// </summary>
    [XmlRoot(ElementName = "DateValue", Namespace = "http://www.kairos-med.de")]
    public class DateValue
    {
        [XmlElement(ElementName = "FlexibleValueTypeRef", Namespace = "http://www.kairos-med.de")]
        public String FlexibleValueTypeRef { get; set; }
        [XmlElement(ElementName = "Value", Namespace = "http://www.kairos-med.de")]
        public Value Value { get; set; }
    }

    /// <summary>
    /// The number stays text, so a value such as "12" arrives as the string "12" for callers to
    /// convert.
    /// </summary>
    [XmlRoot(ElementName = "IntegerValue", Namespace = "http://www.kairos-med.de")]
    public class IntegerValue
    {
        [XmlElement(ElementName = "FlexibleValueTypeRef", Namespace = "http://www.kairos-med.de")]
        public String FlexibleValueTypeRef { get; set; }
        [XmlElement(ElementName = "Value", Namespace = "http://www.kairos-med.de")]
        public String Value { get; set; }
    }

    /// <summary>
    /// Gender is plain text, and the FlexibleDataSet list gathers every data set element under the
    /// master data.
    /// </summary>
    [XmlRoot(ElementName = "Masterdata", Namespace = "http://www.kairos-med.de")]
    public class Masterdata
    {
        [XmlElement(ElementName = "DateOfBirth", Namespace = "http://www.kairos-med.de")]
        public DateOfBirth DateOfBirth { get; set; }
        [XmlElement(ElementName = "Gender", Namespace = "http://www.kairos-med.de")]
        public String Gender { get; set; }
        [XmlElement(ElementName = "FlexibleDataSet", Namespace = "http://www.kairos-med.de")]
        public List<FlexibleDataSet> FlexibleDataSet { get; set; }
    }

    [XmlRoot(ElementName = "EpisodeIDContainer", Namespace = "http://www.kairos-med.de")]
    public class EpisodeIDContainer
    {
        [XmlElement(ElementName = "FlexibleID", Namespace = "http://www.kairos-med.de")]
        public FlexibleID FlexibleID { get; set; }
    }


    /// <summary>
    /// Has the same Date and Precision text shape as the other date wrapper types.
    /// </summary>
    [XmlRoot(ElementName = "ValidFrom", Namespace = "http://www.kairos-med.de")]
    public class ValidFrom
    {
        [XmlElement(ElementName = "Date", Namespace = "http://www.kairos-med.de")]
        public String Date { get; set; }
        [XmlElement(ElementName = "Precision", Namespace = "http://www.kairos-med.de")]
        public String Precision { get; set; }
    }

    /// <summary>
    /// Value is not parsed, so no decimal separator or culture is applied when reading.
    /// </summary>
    [XmlRoot(ElementName = "DecimalValue", Namespace = "http://www.kairos-med.de")]
    public class DecimalValue
    {
        [XmlElement(ElementName = "FlexibleValueTypeRef", Namespace = "http://www.kairos-med.de")]
        public String FlexibleValueTypeRef { get; set; }
        [XmlElement(ElementName = "Value", Namespace = "http://www.kairos-med.de")]
        public String Value { get; set; }
    }

    /// <summary>
    /// Links to other records through the string references EpisodeRef, HabitationRef and
    /// StayTypeRef. It carries a list of data sets, one Surgery, a CHEMOTHERAPY text and a list of
    /// Pathogen entries.
    /// </summary>
    [XmlRoot(ElementName = "Episode", Namespace = "http://www.kairos-med.de")]
    public class Episode
    {
        [XmlElement(ElementName = "EpisodeIDContainer", Namespace = "http://www.kairos-med.de")]
        public EpisodeIDContainer EpisodeIDContainer { get; set; }
        [XmlElement(ElementName = "EpisodeRef", Namespace = "http://www.kairos-med.de")]
        public String EpisodeRef { get; set; }
        [XmlElement(ElementName = "HabitationRef", Namespace = "http://www.kairos-med.de")]
        public String HabitationRef { get; set; }
        [XmlElement(ElementName = "StayTypeRef", Namespace = "http://www.kairos-med.de")]
        public String StayTypeRef { get; set; }
        [XmlElement(ElementName = "ValidFrom", Namespace = "http://www.kairos-med.de")]
        public ValidFrom ValidFrom { get; set; }
        [XmlElement(ElementName = "FlexibleDataSet", Namespace = "http://www.kairos-med.de")]
        public List<FlexibleDataSet> FlexibleDataSet { get; set; }
        /// <summary>
        /// This attribute places the Surgery element itself in the declared namespace.
        /// </summary>
        [XmlElement(ElementName = "Surgery", Namespace = "http://www.kairos-med.de")]
        public Surgery Surgery { get; set; }
        [XmlElement(ElementName = "CHEMOTHERAPY", Namespace = "http://www.kairos-med.de")]
        public String CHEMOTHERAPY { get; set; }
        [XmlElement(ElementName = "Pathogen", Namespace = "http://www.kairos-med.de")]
        public List<Pathogen> Pathogen { get; set; }
    }

    /// <summary>
    /// Unlike nearly all other XML types here, neither the root nor the member attributes declare a
    /// namespace.
    /// </summary>
    [XmlRoot(ElementName = "Surgery")]
    public class Surgery
    {
        [XmlElement(ElementName = "SURGERY_CODE")]
        public String SURGERY_CODE { get; set; }
        [XmlElement(ElementName = "SURGERY_CODESYS")]
        public String SURGERY_CODESYS { get; set; }
        /// <summary>
        /// Reuses the Date class, so the surgery date stays as Date and Precision text.
        /// </summary>
        [XmlElement(ElementName = "SURGERY_DATE")]
        public Date SURGERY_DATE { get; set; }
    }

    /// <summary>
    /// Declares no namespace, like Surgery. The cultivation date reuses the Date class, and genus,
    /// species and antibiogram are plain text.
    /// </summary>
    [XmlRoot(ElementName = "Pathogen")]
    public class Pathogen
    {
        [XmlElement(ElementName = "PTG_CULTIVATION_DATE")]
        public Date PTG_CULTIVATION_DATE { get; set; }
        [XmlElement(ElementName = "PTG_GENUS")]
        public String PTG_GENUS { get; set; }
        [XmlElement(ElementName = "PTG_SPECIES")]
        public String PTG_SPECIES { get; set; }
        [XmlElement(ElementName = "PTG_ANTIBIOGRAMM")]
        public String PTG_ANTIBIOGRAMM { get; set; }
    }


    /// <summary>
    /// Kind and Version are plain text, with no check against any catalog.
    /// </summary>
    [XmlRoot(ElementName = "IcdCatalogRef", Namespace = "http://www.kairos-med.de")]
    public class IcdCatalogRef
    {
        [XmlElement(ElementName = "Kind", Namespace = "http://www.kairos-med.de")]
        public String Kind { get; set; }
        [XmlElement(ElementName = "Version", Namespace = "http://www.kairos-med.de")]
        public String Version { get; set; }
    }

    /// <summary>
    /// Pairs a code and its kind with a reference to the catalog it comes from.
    /// </summary>
    [XmlRoot(ElementName = "IcdEntryRef", Namespace = "http://www.kairos-med.de")]
    public class IcdEntryRef
    {
        [XmlElement(ElementName = "Code", Namespace = "http://www.kairos-med.de")]
        public String Code { get; set; }
        [XmlElement(ElementName = "Kind", Namespace = "http://www.kairos-med.de")]
        public String Kind { get; set; }
        [XmlElement(ElementName = "IcdCatalogRef", Namespace = "http://www.kairos-med.de")]
        public IcdCatalogRef IcdCatalogRef { get; set; }
    }

    /// <summary>
    /// Has the same members as Diagnosis except the DiagnosisChild list and Comments. This mapping
    /// therefore nests children only one level deep.
    /// </summary>
    [XmlRoot(ElementName = "DiagnosisChild", Namespace = "http://www.kairos-med.de")]
    public class DiagnosisChild
    {
        [XmlElement(ElementName = "DiagnosisCode", Namespace = "http://www.kairos-med.de")]
        public String DiagnosisCode { get; set; }
        [XmlElement(ElementName = "EpisodeRef", Namespace = "http://www.kairos-med.de")]
        public String EpisodeRef { get; set; }
        [XmlElement(ElementName = "Date", Namespace = "http://www.kairos-med.de")]
        public Date Date { get; set; }
        [XmlElement(ElementName = "MainDiagnosis", Namespace = "http://www.kairos-med.de")]
        public String MainDiagnosis { get; set; }
        [XmlElement(ElementName = "IcdEntryRef", Namespace = "http://www.kairos-med.de")]
        public IcdEntryRef IcdEntryRef { get; set; }
    }

    /// <summary>
    /// Holds a main diagnosis, the nested children under it and an optional Comments text.
    /// </summary>
    [XmlRoot(ElementName = "Diagnosis", Namespace = "http://www.kairos-med.de")]
    public class Diagnosis
    {
        [XmlElement(ElementName = "DiagnosisCode", Namespace = "http://www.kairos-med.de")]
        public String DiagnosisCode { get; set; }
        [XmlElement(ElementName = "EpisodeRef", Namespace = "http://www.kairos-med.de")]
        public String EpisodeRef { get; set; }
        [XmlElement(ElementName = "Date", Namespace = "http://www.kairos-med.de")]
        public Date Date { get; set; }
        [XmlElement(ElementName = "MainDiagnosis", Namespace = "http://www.kairos-med.de")]
        public String MainDiagnosis { get; set; }
        /// <summary>
        /// Repeated DiagnosisChild elements are read directly under Diagnosis with no wrapper
        /// element.
        /// </summary>
        [XmlElement(ElementName = "DiagnosisChild", Namespace = "http://www.kairos-med.de")]
        public List<DiagnosisChild> DiagnosisChild { get; set; }
        [XmlElement(ElementName = "IcdEntryRef", Namespace = "http://www.kairos-med.de")]
        public IcdEntryRef IcdEntryRef { get; set; }
        [XmlElement(ElementName = "Comments", Namespace = "http://www.kairos-med.de")]
        public String Comments { get; set; }
    }


    [XmlRoot(ElementName = "SampleIDContainer", Namespace = "http://www.kairos-med.de")]
    public class SampleIDContainer
    {
        [XmlElement(ElementName = "FlexibleID", Namespace = "http://www.kairos-med.de")]
        public FlexibleID FlexibleID { get; set; }
    }

    /// <summary>
    /// AmountRest, InitialAmount and AbstractionAmount share the same Volume and Unit text shape
    /// but are separate types, each with its own element name.
    /// </summary>
    [XmlRoot(ElementName = "AmountRest", Namespace = "http://www.kairos-med.de")]
    public class AmountRest
    {
        [XmlElement(ElementName = "Volume", Namespace = "http://www.kairos-med.de")]
        public String Volume { get; set; }
        [XmlElement(ElementName = "Unit", Namespace = "http://www.kairos-med.de")]
        public String Unit { get; set; }
    }

    [XmlRoot(ElementName = "InitialAmount", Namespace = "http://www.kairos-med.de")]
    public class InitialAmount
    {
        [XmlElement(ElementName = "Volume", Namespace = "http://www.kairos-med.de")]
        public String Volume { get; set; }
        [XmlElement(ElementName = "Unit", Namespace = "http://www.kairos-med.de")]
        public String Unit { get; set; }
    }

    /// <summary>
    /// SamplingDate, RepositionDate, FirstRepositionDate and AbstractionDate each use the same Date
    /// and Precision text pair.
    /// </summary>
    [XmlRoot(ElementName = "SamplingDate", Namespace = "http://www.kairos-med.de")]
    public class SamplingDate
    {
        [XmlElement(ElementName = "Date", Namespace = "http://www.kairos-med.de")]
        public String Date { get; set; }
        [XmlElement(ElementName = "Precision", Namespace = "http://www.kairos-med.de")]
        public String Precision { get; set; }
    }

    [XmlRoot(ElementName = "RepositionDate", Namespace = "http://www.kairos-med.de")]
    public class RepositionDate
    {
        [XmlElement(ElementName = "Date", Namespace = "http://www.kairos-med.de")]
        public String Date { get; set; }
        [XmlElement(ElementName = "Precision", Namespace = "http://www.kairos-med.de")]
        public String Precision { get; set; }
    }

    [XmlRoot(ElementName = "FirstRepositionDate", Namespace = "http://www.kairos-med.de")]
    public class FirstRepositionDate
    {
        [XmlElement(ElementName = "Date", Namespace = "http://www.kairos-med.de")]
        public String Date { get; set; }
        [XmlElement(ElementName = "Precision", Namespace = "http://www.kairos-med.de")]
        public String Precision { get; set; }
    }

    [XmlRoot(ElementName = "AbstractionAmount", Namespace = "http://www.kairos-med.de")]
    public class AbstractionAmount
    {
        [XmlElement(ElementName = "Volume", Namespace = "http://www.kairos-med.de")]
        public String Volume { get; set; }
        [XmlElement(ElementName = "Unit", Namespace = "http://www.kairos-med.de")]
        public String Unit { get; set; }
    }

    [XmlRoot(ElementName = "AbstractionDate", Namespace = "http://www.kairos-med.de")]
    public class AbstractionDate
    {
        [XmlElement(ElementName = "Date", Namespace = "http://www.kairos-med.de")]
        public String Date { get; set; }
        [XmlElement(ElementName = "Precision", Namespace = "http://www.kairos-med.de")]
        public String Precision { get; set; }
    }

    /// <summary>
    /// Maps only Precision. There is no Date member in this type.
    /// </summary>
    [XmlRoot(ElementName = "DerivalDate", Namespace = "http://www.kairos-med.de")]
    public class DerivalDate
    {
        [XmlElement(ElementName = "Precision", Namespace = "http://www.kairos-med.de")]
        public String Precision { get; set; }
    }

    /// <summary>
    /// Describes one sample, mostly through string references. Unlike Masterdata and Episode, it
    /// holds a single FlexibleDataSet rather than a list.
    /// </summary>
    [XmlRoot(ElementName = "DerivedSample", Namespace = "http://www.kairos-med.de")]
    public class DerivedSample
    {
        [XmlElement(ElementName = "SampleIDContainer", Namespace = "http://www.kairos-med.de")]
        public SampleIDContainer SampleIDContainer { get; set; }
        [XmlElement(ElementName = "SampleTypeCatalogueTypeRef", Namespace = "http://www.kairos-med.de")]
        public String SampleTypeCatalogueTypeRef { get; set; }
        [XmlElement(ElementName = "OrganisationUnitTypeRef", Namespace = "http://www.kairos-med.de")]
        public String OrganisationUnitTypeRef { get; set; }
        [XmlElement(ElementName = "SampleReceptacleTypeRef", Namespace = "http://www.kairos-med.de")]
        public String SampleReceptacleTypeRef { get; set; }
        /// <summary>
        /// Held as a string rather than a bool, so its text is kept exactly as read.
        /// </summary>
        [XmlElement(ElementName = "HasChildren", Namespace = "http://www.kairos-med.de")]
        public String HasChildren { get; set; }
        [XmlElement(ElementName = "AmountRest", Namespace = "http://www.kairos-med.de")]
        public AmountRest AmountRest { get; set; }
        [XmlElement(ElementName = "InitialAmount", Namespace = "http://www.kairos-med.de")]
        public InitialAmount InitialAmount { get; set; }
        [XmlElement(ElementName = "PostCentrifugationDelayRef", Namespace = "http://www.kairos-med.de")]
        public String PostCentrifugationDelayRef { get; set; }
        [XmlElement(ElementName = "PreCentrifugationDelayRef", Namespace = "http://www.kairos-med.de")]
        public String PreCentrifugationDelayRef { get; set; }
        [XmlElement(ElementName = "PrimarySampleContainerRef", Namespace = "http://www.kairos-med.de")]
        public String PrimarySampleContainerRef { get; set; }
        [XmlElement(ElementName = "SampleKind", Namespace = "http://www.kairos-med.de")]
        public String SampleKind { get; set; }
        [XmlElement(ElementName = "SampleLocationRef", Namespace = "http://www.kairos-med.de")]
        public String SampleLocationRef { get; set; }
        [XmlElement(ElementName = "SecondProcessingRef", Namespace = "http://www.kairos-med.de")]
        public String SecondProcessingRef { get; set; }
        [XmlElement(ElementName = "StockProcessingRef", Namespace = "http://www.kairos-med.de")]
        public String StockProcessingRef { get; set; }
        [XmlElement(ElementName = "UseSPREC", Namespace = "http://www.kairos-med.de")]
        public String UseSPREC { get; set; }
        [XmlElement(ElementName = "SamplingDate", Namespace = "http://www.kairos-med.de")]
        public SamplingDate SamplingDate { get; set; }
        [XmlElement(ElementName = "Concentration", Namespace = "http://www.kairos-med.de")]
        public Concentration Concentration { get; set; }
        [XmlElement(ElementName = "RepositionDate", Namespace = "http://www.kairos-med.de")]
        public RepositionDate RepositionDate { get; set; }
        [XmlElement(ElementName = "FirstRepositionDate", Namespace = "http://www.kairos-med.de")]
        public FirstRepositionDate FirstRepositionDate { get; set; }
        [XmlElement(ElementName = "DerivalDate", Namespace = "http://www.kairos-med.de")]
        public DerivalDate DerivalDate { get; set; }
        [XmlElement(ElementName = "SampleAbstraction", Namespace = "http://www.kairos-med.de")]
        public SampleAbstraction SampleAbstraction { get; set; }
        /// <summary>
        /// Holds a single data set, so it takes one FlexibleDataSet element per sample.
        /// </summary>
        [XmlElement(ElementName = "FlexibleDataSet", Namespace = "http://www.kairos-med.de")]
        public FlexibleDataSet FlexibleDataSet { get; set; }
    }






}
