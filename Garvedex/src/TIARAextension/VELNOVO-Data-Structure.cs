/*
 * Holds the column map that GetMetaData builds from a header row. Each single Index property gives
 * the position of one column, and the lists describe repeated groups of columns for follow-ups,
 * diagnoses and pauses. Every index is a zero-based position in the row array, and -1 means the
 * header was not found.
 */
using System.Collections.Generic;
using System.Xml.Serialization;
using Ude;

namespace Garvedex.TIARAextension
{
    public class MetaData
    {
        public int IndexLfdn { get; set; }
        public int IndexPID { get; set; }
        public int IndexDOB { get; set; }
        public int IndexGender { get; set; }
        public int IndexSeroConv { get; set; }

        public int IndexSecContactsHomo { get; set; }
        public int IndexDrugUse { get; set; }
        public int IndexHAEM { get; set; }
        public int IndexTRAN { get; set; }
        public int IndexHET { get; set; }
        public int IndexENDE { get; set; }
        public int IndexANR1 { get; set; }
        public int IndexANR2 { get; set; }

        public int IndexFollowUp { get; set; }
        public int IndexDecreaseFirst { get; set; }
        public int IndexConsentDate { get; set; }
        public int IndexInfectRisk { get; set; }
        public int IndexVirusLoad { get; set; }
        public int IndexCD4 { get; set; }

        public int IndexTherapy { get; set; }
        public int IndexTherapyDate { get; set; }
        public List<MetaDiagnose> DiagnoseList { get; set; }
        public int BloddTaken { get; set; }
        /// <summary>
        /// erhebungszeitpunkt
        /// 0, 1, 3, 12, 24, 36
        /// </summary>
        public List<MetaFU> FUlist { get; set; }
        /// <summary>
        /// FieldsCount is the number of header columns seen when the map was built.
        /// </summary>
        public int FieldsCount { get; set; }
        public List<string> Headers { get; set; }

        public List<MetaPause> PauseList { get; set; }
    }
    /// <summary>
    /// One pause slot. GetMetaData numbers these 1 to 4.
    /// </summary>
    public class MetaPause
    {
        public int PauseNumber { get; set; }
        public int IndexPauseVon { get; set; }
        public int IndexPauseBis { get; set; }
    }
    /// <summary>
    /// One diagnosis slot with three column positions: code, free text and date.
    /// </summary>
    public class MetaDiagnose
    {
        public int DiagnoseNumber { get; set; }
        public int IndexDiagnose { get; set; }
        public int IndexDiagnoseText { get; set; }
        public int IndexDiagnoseDate { get; set; }
    }
    /// <summary>
    /// Links a follow-up month number to the column that holds its counter.
    /// </summary>
    public class MetaFU
    {
        public int FUnumber { get; set; }
        public int IndexFU { get; set; }
    }
}
