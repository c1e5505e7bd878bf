/*
 * Adds a Copy extension method on Sample that returns a new instance carrying over most of the
 * source's values, with SampleID set to -1.
 */
using System;

namespace Garvedex.Environment.GarvedexObjects
{
    public static class SampleHelper
    {
        /// <summary>
        /// A null source yields a fresh default Sample instead of an exception. ResponsibleIDs,
        /// ExaminerTeamIDs and MilkSample are assigned by reference, so the copy shares those
        /// objects with the source. Properties not listed, such as StudyDeclarationID,
        /// FirstFreezingDate, VisitExpression, VisitUnit, LabID, Folderpath, IsDonor and
        /// RecipientBirthday, keep their defaults in the copy.
        /// </summary>
        public static Sample Copy(this Sample sample)
        {
            if (sample == null) return new Sample();

            // Values pass through the setters, so Amount arrives already rounded to two decimals
            // by the source's getter, and negative clamping applies again.
            return new Sample()
            {
                Amount = sample.Amount,
                ApplyRulebook = sample.ApplyRulebook,
                ClinicPId = sample.ClinicPId,
                ContainerID = sample.ContainerID,
                Creator = sample.Creator,
                CreatorID = sample.CreatorID,
                DateTakenFromSampleDisplay = sample.DateTakenFromSampleDisplay,
                DecresseDate = sample.DecresseDate,
                DecresseDateComplete = sample.DecresseDateComplete,
                ExaminerTeamIDs = sample.ExaminerTeamIDs,
                ExportDate = sample.ExportDate,
                IsAvailable = sample.IsAvailable,
                IsTooltipFilled = sample.IsTooltipFilled,
                IsFromOwnLab = sample.IsFromOwnLab,
                Location = sample.Location,
                LocationID = sample.LocationID,
                Monitor = sample.Monitor,
                MonitorID = sample.MonitorID,
                Notes = sample.Notes,
                Operator = sample.Operator,
                OperatorID = sample.OperatorID,
                PreparationForMethod = sample.PreparationForMethod,
                PatientStudyID = sample.PatientStudyID,
                RecordID = sample.RecordID,
                Residue = sample.Residue,
                ResidueUnit = sample.ResidueUnit,
                ResidueUnitID = sample.ResidueUnitID,
                ResponsibleID = sample.ResponsibleID,
                ResponsibleIDs = sample.ResponsibleIDs,
                SampleContainer = sample.SampleContainer,
                SampleID = -1,
                SampleMaterialID = sample.SampleMaterialID,
                SampleStorageID = sample.SampleStorageID,
                SampleType = sample.SampleType,
                SampleTypeID = sample.SampleTypeID,
                SamplingDateTimeBegin = sample.SamplingDateTimeBegin,
                SamplingDateTimeEnd = sample.SamplingDateTimeEnd,
                Storage = sample.Storage,
                SenderCenter = sample.SenderCenter,
                Time = sample.Time,
                Tissue = sample.Tissue,
                TissueID = sample.TissueID,
                TimesOfFreezing = sample.TimesOfFreezing,
                Unit = sample.Unit,
                Unitid = sample.Unitid,
                Tooltip = sample.Tooltip,
                Comment = sample.Comment,
                MilkSample = sample.MilkSample
            };
        }
    }
}
