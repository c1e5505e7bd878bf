/*
 * Defines the per-patient record and its parts. Dates that may be absent are nullable, repeated
 * groups such as diagnoses, therapies and pauses are lists, and coded answers stay strings.
 * PatientList only wraps the list of these records.
 */
using System;
using System.Collections.Generic;

namespace Garvedex.TIARAextension
{
    public class PatientList
    {
        public List<PatientStruct> Patients { get; set; }
    }

    public class PatientStruct
    {
        public string Ldnr { get; set; }
        public string PID { get; set; }
        public string DOBtxt { get; set; }
        public DateTime DOBdate { get; set; }
        public int GenderID { get; set; }
        public DateTime? SeroConvDate { get; set; }
        public DateTime? FollupUntil { get; set; }

        public DateTime? ConsentDate { get; set; }
        public string InfectRisk { get; set; }
        public string InfectRiskHomoSex { get; set; }
        public string DecreaseFirst { get; set; }

        public string CD4 { get; set; }
        public string VirusLoad { get; set; }

        public List<DiagnosisStruct> Diagnosis { get; set; }
        public List<TherapyStruct> Therapy { get; set; }
        public List<MetaPauseStruct> Pause { get; set; }

        public string[] ResultEntry { get; set; }
    }
    /// <summary>
    /// DiagDateTxt keeps the cell text next to DiagDate, which is null when that text does not
    /// parse.
    /// </summary>
    public class DiagnosisStruct
    {
        public string DiagDateTxt { get; set; }
        public DateTime? DiagDate { get; set; }
        public string DiagText { get; set; }
        public string ICD10 { get; set; }
    }
    public class TherapyStruct
    {
        public DateTime? TherapyDate { get; set; }
        public string Therapies { get; set; }
    }
    /// <summary>
    /// GetPauses fills only PauseBegin and PauseEnd, and always returns four such items.
    /// </summary>
    public class MetaPauseStruct
    {
        public DateTime? PauseBegin { get; set; }
        public DateTime? PauseEnd { get; set; }
        public string Pauses { get; set; }
    }
}
