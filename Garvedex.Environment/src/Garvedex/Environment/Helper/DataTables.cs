using Garvedex.Data;
using Garvedex.Environment.GarvedexObjects;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Garvedex.Global;

namespace Garvedex.Environment.Helper
{
    /// <summary>
    /// Builds DataTables from biobank records; column headers are localized and, for the aliquot
    /// tables, come from the selected rows of LookUpExcelColumnsAliquot.
    /// </summary>
    public static class DataTables
    {
        /// <summary>
        /// Returns null for a null list; an empty list gives a table with headers and no rows.
        /// </summary>
        public static DataTable GetDataTableProcessingSteps(List<ProcessingStep> m_steps)
        {
            if (m_steps == null)
                return null;

            var dt = new DataTable();
            // Values are written by position, so this header order must match the assignment order
            // in the row loop below.
            var columns = new[]
            {
                LanguageHelper.Translate("Garvedex.Environment:Strings:StepNo"),
                LanguageHelper.Translate("Garvedex.Environment:Strings:StepDescription"),
                LanguageHelper.Translate("Garvedex.Environment:Strings:StepDescriptionDE"),
                LanguageHelper.Translate("Garvedex.Environment:Strings:Value"),
                "SOP",
                LanguageHelper.Translate("Garvedex.Environment:Strings:Date"),
                LanguageHelper.Translate("Garvedex.Environment:Strings:Evaluation"),
                LanguageHelper.Translate("Garvedex.Environment:Strings:Comment"),
            };

            foreach (var item in columns)
            {
                dt.Columns.Add(item);
            }

            // Rows are sorted by StepNo, so the table order does not depend on the order of the
            // input list.
            foreach (var step in m_steps.OrderBy(s => s.StepNo).ToList())
            {
                // The index restarts at zero for each row and advances once per column, in header
                // order.
                var i = 0;
                var oRowItem = dt.NewRow();
                oRowItem[i++] = step.StepNo;
                oRowItem[i++] = step.Description;
                oRowItem[i++] = step.Description_DE;
                oRowItem[i++] = step.Value;
                oRowItem[i++] = step.SOPDone;
                // The date is formatted with a fixed "dd-MMM-yyyy" pattern; month names still
                // follow the current culture, and a null date gives an empty string.
                oRowItem[i++] = string.Format("{0:dd-MMM-yyyy}", step.ProcessingDate);
                oRowItem[i++] = step.SelectedEvaluation;
                oRowItem[i++] = step.Comment;
                dt.Rows.Add(oRowItem);
            }

            // The table name is set only here; the other builders leave it unset.
            dt.TableName = "GarveDexProcessingSteps";
            return dt;
        }

        /// <summary>
        /// Returns null for a null list, unlike GetDataTableStudyItems, which returns an empty
        /// table.
        /// </summary>
        public static DataTable GetDataTableAliquots(List<Aliquot> aliquots)
        {
            var dt = new DataTable();
            if (aliquots == null)
                return null;

            // Linked study IDs are loaded once, before the row loop, so the StudyPatientID column
            // can be filled for every aliquot without reloading.
            var laboratory = new LaboratoryHelper();
            laboratory.LoadLinkedStuyIds();

            // The configured column list drives both the headers and the row cells, so both use
            // the same list in the same Sort order.
            var columns = GetExcelcolumnsAliquot();
            // GetHeaders adds a header only under the de-DE and en-GB cultures; under any other
            // culture the table has no columns and writing the first cell throws.
            var headers = GetHeaders(columns);

            foreach (var item in headers)
            {
                dt.Columns.Add(item);
            }

            foreach (var aliquot in aliquots)
            {
                var i = 0;
                var oRowItem = dt.NewRow();
                // Each configured column writes exactly one cell in list order, keeping a cell
                // aligned with its header; a column ID with no case here writes nothing, so every
                // later cell moves one place left and the last ones overflow the column count.
                foreach (var column in columns)
                {
                    switch (column.ExcelColumnID)
                    {
                        case (int)AliquotExcelColumnType.CodeID:
                            oRowItem[i++] = aliquot.PatientID;
                            break;
                        case (int)AliquotExcelColumnType.Center:
                            oRowItem[i++] = Definintions.Instance.CurrentCenter;
                            break;
                        case (int)AliquotExcelColumnType.StudyPatientID:
                            oRowItem[i++] = laboratory.LinkedAliquotStudyToPatientStudyId(aliquot.PatientID, aliquot);
                            break;
                        case (int)AliquotExcelColumnType.Publicld:
                            oRowItem[i++] = aliquot.PublicID;
                            break;
                        case (int)AliquotExcelColumnType.SampleID:
                            oRowItem[i++] = aliquot.SampleID;
                            break;
                        case (int)AliquotExcelColumnType.AliquotCount:
                            oRowItem[i++] = aliquot.AmountOfAliquots;
                            break;
                        case (int)AliquotExcelColumnType.AliquotID:
                            oRowItem[i++] = aliquot.AliquotID;
                            break;
                        case (int)AliquotExcelColumnType.AliquotType:
                            oRowItem[i++] = aliquot.AliquotType;
                            break;
                        case (int)AliquotExcelColumnType.Container:
                            oRowItem[i++] = aliquot.Container;
                            break;
                        case (int)AliquotExcelColumnType.FreezeTemperature:
                            oRowItem[i++] = aliquot.Temperature;
                            break;
                        case (int)AliquotExcelColumnType.Tower:
                            oRowItem[i++] = aliquot.Tower;
                            break;
                        case (int)AliquotExcelColumnType.Rack:
                            oRowItem[i++] = aliquot.Rack;
                            break;
                        case (int)AliquotExcelColumnType.Box:
                            oRowItem[i++] = aliquot.BoxName;
                            break;
                        case (int)AliquotExcelColumnType.Place:
                            oRowItem[i++] = aliquot.PlaceName;
                            break;
                        case (int)AliquotExcelColumnType.SampleDate:
                            // Dates are converted to culture-dependent strings, so the cell holds
                            // text, not a DateTime.
                            oRowItem[i++] = aliquot.DateTakenFromSample.ToLocalizedShortDateString();
                            break;
                        case (int)AliquotExcelColumnType.Volume:
                            oRowItem[i++] = aliquot.AliquotAmountAndUnit;
                            break;
                        case (int)AliquotExcelColumnType.VolumeTotal:
                            oRowItem[i++] = aliquot.AliquotVolumeAmountAndUnit;
                            break;
                        case (int)AliquotExcelColumnType.Study:
                            oRowItem[i++] = aliquot.StudyName;
                            break;
                        case (int)AliquotExcelColumnType.GroupCode:
                            oRowItem[i++] = aliquot.StudyGroupName;
                            break;
                        case (int)AliquotExcelColumnType.Visit:
                            oRowItem[i++] = aliquot.VisitAndUnitExpression;
                            break;
                        case (int)AliquotExcelColumnType.Comment:
                            oRowItem[i++] = aliquot.Comment;
                            break;
                        case (int)AliquotExcelColumnType.Warning:
                            oRowItem[i++] = aliquot.Warning;
                            break;
                        case (int)AliquotExcelColumnType.Creator:
                            oRowItem[i++] = aliquot.Creator;
                            break;
                        case (int)AliquotExcelColumnType.Operator:
                            oRowItem[i++] = aliquot.Operator;
                            break;
                        case (int)AliquotExcelColumnType.Monitor:
                            oRowItem[i++] = aliquot.Monitor;
                            break;
                        case (int)AliquotExcelColumnType.Location:
                            oRowItem[i++] = aliquot.Location;
                            break;
                        case (int)AliquotExcelColumnType.IsDeleted:
                            oRowItem[i++] = aliquot.IsDeleted;
                            break;
                        case (int)AliquotExcelColumnType.IsAvailable:
                            oRowItem[i++] = aliquot.IsAvailable;
                            break;
                        case (int)AliquotExcelColumnType.HasBeenSend:
                            oRowItem[i++] = aliquot.HasBeenSend;
                            break;
                        case (int)AliquotExcelColumnType.IsImported:
                            oRowItem[i++] = aliquot.IsImported;
                            break;
                        case (int)AliquotExcelColumnType.SenderPatientStudyID:
                            oRowItem[i++] = aliquot.SenderPatientStudyID;
                            break;
                        case (int)AliquotExcelColumnType.SenderCenter:
                            oRowItem[i++] = aliquot.SenderCenter;
                            break;
                        case (int)AliquotExcelColumnType.LocationSender:
                            oRowItem[i++] = aliquot.LocationSender;
                            break;
                        case (int)AliquotExcelColumnType.AliquotIDSender:
                            oRowItem[i++] = aliquot.AliquotIDSender;
                            break;
                        case (int)AliquotExcelColumnType.SenderContact:
                            oRowItem[i++] = aliquot.ContactSender;
                            break;
                        case (int)AliquotExcelColumnType.SampleIDSender:
                            oRowItem[i++] = aliquot.SampleIDSender;
                            break;
                        case (int)AliquotExcelColumnType.StorageSender:
                            oRowItem[i++] = aliquot.StorageSender;
                            break;
                        case (int)AliquotExcelColumnType.StudyNameSender:
                            oRowItem[i++] = aliquot.StudyNameSender;
                            break;
                        case (int)AliquotExcelColumnType.StudySupervisorSender:
                            oRowItem[i++] = aliquot.StudySupervisorSender;
                            break;
                        case (int)AliquotExcelColumnType.TemperatureSender:
                            oRowItem[i++] = aliquot.TemperatureSender;
                            break;
                        case (int)AliquotExcelColumnType.ImportDate:
                            oRowItem[i++] = aliquot.ImportDate.ToLocalizedShortDateString();
                            break;
                        case (int)AliquotExcelColumnType.ExportDate:
                            oRowItem[i++] = aliquot.ExportDate.ToLocalizedShortDateString();
                            break;
                        case (int)AliquotExcelColumnType.ShippingAddressID:
                            oRowItem[i++] = aliquot.ShippingAddressID;
                            break;
                        case (int)AliquotExcelColumnType.ShippingDate:
                            oRowItem[i++] = aliquot.ShippingDate.ToLocalizedShortDateString();
                            break;
                        case (int)AliquotExcelColumnType.AmountOfAliquotsType:
                            oRowItem[i++] = aliquot.AmountOfAliquotsType;
                            break;
                        // The PartOfSetRange column is filled from TimesOfFreezing.
                        case (int)AliquotExcelColumnType.PartOfSetRange:
                            oRowItem[i++] = aliquot.TimesOfFreezing;
                            break;
                        case (int)AliquotExcelColumnType.LabID:
                            oRowItem[i++] = aliquot.LabID;
                            break;

                    }

                }

                dt.Rows.Add(oRowItem);
            }
            return dt;
        }

        /// <summary>
        /// Returns null for a null list; only columns marked for the milk view (MilkView_Int 1 or
        /// 2) are used.
        /// </summary>
        public static DataTable GetDataTableAliquotsNeoMilk(List<GetMilkDataNeoMilk_Result> aliquots)
        {
            var dt = new DataTable();
            if (aliquots == null)
                return null;

            var columns = GetExcelcolumnsAliquotNeoMilk();
            var headers = GetHeaders(columns);

            foreach (var item in headers)
            {
                dt.Columns.Add(item);
            }

            foreach (var aliquot in aliquots)
            {
                var i = 0;
                var oRowItem = dt.NewRow();
                // As in GetDataTableAliquots, an unmatched column ID writes no cell and shifts
                // every later value.
                foreach (var column in columns)
                {
                    switch (column.ExcelColumnID)
                    {
                        case (int)AliquotExcelColumnType.CodeID:
                            oRowItem[i++] = aliquot.PatientID;
                            break;
                        case (int)AliquotExcelColumnType.IsDonor:
                            oRowItem[i++] = aliquot.IsDonor;
                            break;
                        case (int)AliquotExcelColumnType.HasAnamnesis:
                            oRowItem[i++] = aliquot.HasAnamnesis;
                            break;
                        case (int)AliquotExcelColumnType.HasConsent:
                            oRowItem[i++] = aliquot.HasConsent;
                            break;
                        case (int)AliquotExcelColumnType.HasSerology:
                            oRowItem[i++] = aliquot.HasSerology;
                            break;
                        // Serology and HasSerology both show HasSerology.
                        case (int)AliquotExcelColumnType.Serology:
                            oRowItem[i++] = aliquot.HasSerology;
                            break;
                        case (int)AliquotExcelColumnType.IsDonorCMVStatus:
                            oRowItem[i++] = aliquot.CMVStatus;
                            break;
                        // DeniedCMVTest shows IsDonor.
                        case (int)AliquotExcelColumnType.DeniedCMVTest:
                            oRowItem[i++] = aliquot.IsDonor;
                            break;
                        case (int)AliquotExcelColumnType.Amount:
                            oRowItem[i++] = aliquot.Amount;
                            break;
                        case (int)AliquotExcelColumnType.BestBeforeDate:
                            // Milk dates are stored as raw values, unlike the aliquot tables,
                            // which write localized strings.
                            oRowItem[i++] = aliquot.BestBeforeDate;
                            break;
                        case (int)AliquotExcelColumnType.DrawnOn:
                            oRowItem[i++] = aliquot.DrawnOn;
                            break;
                        case (int)AliquotExcelColumnType.SampleStatus:
                            oRowItem[i++] = aliquot.SampleStatus;
                            break;
                        case (int)AliquotExcelColumnType.PumpedOn:
                            oRowItem[i++] = aliquot.PumpedOn;
                            break;
                        case (int)AliquotExcelColumnType.HasMicrobiology:
                            oRowItem[i++] = aliquot.HasMicrobiology;
                            break;
                        case (int)AliquotExcelColumnType.FirstMibiDate:
                            oRowItem[i++] = aliquot.FirstMibiDate;
                            break;
                        case (int)AliquotExcelColumnType.Usage:
                            oRowItem[i++] = aliquot.Usage;
                            break;
                        case (int)AliquotExcelColumnType.DurationPasteurization:
                            oRowItem[i++] = aliquot.DurationPasteurization;
                            break;
                        case (int)AliquotExcelColumnType.FrozenOn:
                            oRowItem[i++] = aliquot.FrozenOn;
                            break;
                        case (int)AliquotExcelColumnType.DefrostedOn:
                            oRowItem[i++] = aliquot.DefrostedOn;
                            break;
                        case (int)AliquotExcelColumnType.Discard:
                            oRowItem[i++] = aliquot.Discard;
                            break;
                        case (int)AliquotExcelColumnType.RecipientIDFirstChild:
                            oRowItem[i++] = aliquot.RecipientIDFirstChild;
                            break;
                        case (int)AliquotExcelColumnType.RecipientIDSecondChild:
                            oRowItem[i++] = aliquot.RecipientIDSecondChild;
                            break;
                        case (int)AliquotExcelColumnType.RecipientIDThirdChild:
                            oRowItem[i++] = aliquot.RecipientIDThirdChild;
                            break;
                        case (int)AliquotExcelColumnType.RecipientIDFourthChild:
                            oRowItem[i++] = aliquot.RecipientIDFourthChild;
                            break;
                        case (int)AliquotExcelColumnType.ApprovalBy:
                            oRowItem[i++] = aliquot.ApprovalBy;
                            break;
                        case (int)AliquotExcelColumnType.SecondMibiDate:
                            oRowItem[i++] = aliquot.SecondMibiDate;
                            break;
                        // PumpedDate and PumpedOn both show PumpedOn.
                        case (int)AliquotExcelColumnType.PumpedDate:
                            oRowItem[i++] = aliquot.PumpedOn;
                            break;
                        case (int)AliquotExcelColumnType.HasMicrobiologyAfterPasteurization:
                            oRowItem[i++] = aliquot.HasMicrobiologyAfterPasteurization;
                            break;
                        case (int)AliquotExcelColumnType.IssuesOn:
                            oRowItem[i++] = aliquot.IssuesOn;
                            break;
                        case (int)AliquotExcelColumnType.MilkSampleId:
                            oRowItem[i++] = aliquot.MilkSampleID;
                            break;
                        case (int)AliquotExcelColumnType.Pasteurisator:
                            oRowItem[i++] = aliquot.Pasteurisator;
                            break;
                    }

                }

                dt.Rows.Add(oRowItem);
            }
            return dt;
        }

        /// <summary>
        /// Returns null for a null list; the headers are a fixed list, not configured columns.
        /// </summary>
        public static DataTable GetDataTablePatientByPractice(List<FullPatientInfo> patients)
        {
            var dt = new DataTable();
            if (patients == null)
                return null;

            // The first header is a literal and is never translated; the two AdditionalInfo
            // headers get a suffix of 1 and 2.
            var columns = new[]
            {
                "Patient ID",
                LanguageHelper.Translate("Garvedex.Environment:Strings:StudyPID"),
                LanguageHelper.Translate("Garvedex.Environment:Strings:IDFromHiobs"),
                LanguageHelper.Translate("Garvedex.Environment:Strings:AdditionalInfo") + "1",
                LanguageHelper.Translate("Garvedex.Environment:Strings:AdditionalInfo") + "2",
                LanguageHelper.Translate("Garvedex.Environment:Strings:BirthDate"),
                LanguageHelper.Translate("Garvedex.Environment:Strings:AmountSamples"),
                LanguageHelper.Translate("Garvedex.Environment:Strings:Practice"),

            };

            foreach (var item in columns)
            {
                dt.Columns.Add(item);
            }

            foreach (var patient in patients)
            {
                var oRowItem = dt.NewRow();
                var i = 0;
                oRowItem[i++] = patient.PatientID;
                oRowItem[i++] = patient.StudyPatientID;
                oRowItem[i++] = patient.IDFromHiobs;
                oRowItem[i++] = patient.AdditionalInfo1;
                oRowItem[i++] = patient.AdditionalInfo2;
                // A missing birth date gives an empty string, not DBNull.
                oRowItem[i++] = patient.Birthdate.HasValue ? string.Format("{0:dd-MMM-yyyy}", patient.Birthdate) : string.Empty;
                oRowItem[i++] = patient.SampleAmount;
                oRowItem[i++] = patient.PracticeName;
                dt.Rows.Add(oRowItem);
            }
            return dt;
        }

        /// <summary>
        /// A null list gives an empty table with no columns, not null.
        /// </summary>
        public static DataTable GetDataTableStudyItems(List<QrCodeStudyItem> items)
        {
            var dt = new DataTable();
            if (items == null)
                return dt;

            var laboratory = new LaboratoryHelper();
            laboratory.LoadLinkedStuyIds();

            // This uses the same column configuration as GetDataTableAliquots, so both exports
            // share headers. Study items hold no LabID or TimesOfFreezing, so those cells stay
            // empty.
            var columns = GetExcelcolumnsAliquot();
            var headers = GetHeaders(columns);

            foreach (var item in headers)
            {
                dt.Columns.Add(item);
            }

            foreach (var aliquot in items)
            {
                var i = 0;
                var oRowItem = dt.NewRow();
                foreach (var column in columns)
                {
                    switch (column.ExcelColumnID)
                    {
                        case (int)AliquotExcelColumnType.CodeID:
                            oRowItem[i++] = aliquot.PatientID;
                            break;
                        case (int)AliquotExcelColumnType.Center:
                            oRowItem[i++] = Definintions.Instance.CurrentCenter;
                            break;
                        case (int)AliquotExcelColumnType.StudyPatientID:
                            oRowItem[i++] = laboratory.LinkedAliquotStudyToPatientStudyId(aliquot.PatientID, aliquot);
                            break;
                        case (int)AliquotExcelColumnType.Publicld:
                            oRowItem[i++] = aliquot.PublicID;
                            break;
                        case (int)AliquotExcelColumnType.SampleID:
                            oRowItem[i++] = aliquot.SampleID;
                            break;
                        case (int)AliquotExcelColumnType.AliquotCount:
                            oRowItem[i++] = aliquot.AmountAliquots;
                            break;
                        case (int)AliquotExcelColumnType.AliquotID:
                            oRowItem[i++] = aliquot.AliquotID;
                            break;
                        case (int)AliquotExcelColumnType.AliquotType:
                            oRowItem[i++] = aliquot.Type;
                            break;
                        case (int)AliquotExcelColumnType.Container:
                            oRowItem[i++] = aliquot.Container;
                            break;
                        case (int)AliquotExcelColumnType.FreezeTemperature:
                            oRowItem[i++] = aliquot.Temperature;
                            break;
                        case (int)AliquotExcelColumnType.Tower:
                            oRowItem[i++] = aliquot.Tower;
                            break;
                        case (int)AliquotExcelColumnType.Rack:
                            oRowItem[i++] = aliquot.Rack;
                            break;
                        case (int)AliquotExcelColumnType.Box:
                            oRowItem[i++] = aliquot.BoxName;
                            break;
                        case (int)AliquotExcelColumnType.Place:
                            oRowItem[i++] = aliquot.PlaceName;
                            break;
                        case (int)AliquotExcelColumnType.SampleDate:
                            oRowItem[i++] = aliquot.SampleDate.ToLocalizedShortDateString();
                            break;
                        case (int)AliquotExcelColumnType.Volume:
                            oRowItem[i++] = aliquot.AliquotAmountAndUnit;
                            break;
                        case (int)AliquotExcelColumnType.VolumeTotal:
                            oRowItem[i++] = aliquot.VolumeAndUnit;
                            break;
                        case (int)AliquotExcelColumnType.Study:
                            oRowItem[i++] = aliquot.StudyName;
                            break;
                        case (int)AliquotExcelColumnType.GroupCode:
                            oRowItem[i++] = aliquot.StudyGroupName;
                            break;
                        case (int)AliquotExcelColumnType.Visit:
                            oRowItem[i++] = aliquot.VisitExpression;
                            break;
                        case (int)AliquotExcelColumnType.Comment:
                            oRowItem[i++] = aliquot.Comment;
                            break;
                        case (int)AliquotExcelColumnType.Warning:
                            oRowItem[i++] = aliquot.Warning;
                            break;
                        case (int)AliquotExcelColumnType.Creator:
                            oRowItem[i++] = aliquot.Creator;
                            break;
                        case (int)AliquotExcelColumnType.Operator:
                            oRowItem[i++] = aliquot.Operator;
                            break;
                        case (int)AliquotExcelColumnType.Monitor:
                            oRowItem[i++] = aliquot.Monitor;
                            break;
                        case (int)AliquotExcelColumnType.Location:
                            // The Location column is filled from Storage on study items.
                            oRowItem[i++] = aliquot.Storage;
                            break;
                        case (int)AliquotExcelColumnType.IsDeleted:
                            oRowItem[i++] = aliquot.IsDeleted;
                            break;
                        case (int)AliquotExcelColumnType.IsAvailable:
                            oRowItem[i++] = aliquot.IsAvailable;
                            break;
                        case (int)AliquotExcelColumnType.HasBeenSend:
                            oRowItem[i++] = aliquot.HasBeenSend;
                            break;
                        case (int)AliquotExcelColumnType.IsImported:
                            oRowItem[i++] = aliquot.IsImported;
                            break;
                        case (int)AliquotExcelColumnType.SenderPatientStudyID:
                            oRowItem[i++] = aliquot.SenderPatientStudyID;
                            break;
                        case (int)AliquotExcelColumnType.SenderCenter:
                            oRowItem[i++] = aliquot.SenderCenter;
                            break;
                        case (int)AliquotExcelColumnType.LocationSender:
                            oRowItem[i++] = aliquot.LocationSender;
                            break;
                        case (int)AliquotExcelColumnType.AliquotIDSender:
                            oRowItem[i++] = aliquot.AliquotIDSender;
                            break;
                        case (int)AliquotExcelColumnType.SenderContact:
                            oRowItem[i++] = aliquot.ContactSender;
                            break;
                        case (int)AliquotExcelColumnType.SampleIDSender:
                            oRowItem[i++] = aliquot.SampleIDSender;
                            break;
                        case (int)AliquotExcelColumnType.StorageSender:
                            oRowItem[i++] = aliquot.StorageSender;
                            break;
                        case (int)AliquotExcelColumnType.StudyNameSender:
                            oRowItem[i++] = aliquot.StudyNameSender;
                            break;
                        case (int)AliquotExcelColumnType.StudySupervisorSender:
                            oRowItem[i++] = aliquot.StudySupervisorSender;
                            break;
                        case (int)AliquotExcelColumnType.TemperatureSender:
                            oRowItem[i++] = aliquot.TemperatureSender;
                            break;
                        case (int)AliquotExcelColumnType.ImportDate:
                            oRowItem[i++] = aliquot.ImportDate.ToLocalizedShortDateString();
                            break;
                        case (int)AliquotExcelColumnType.ExportDate:
                            oRowItem[i++] = aliquot.ExportDate.ToLocalizedShortDateString();
                            break;
                        case (int)AliquotExcelColumnType.ShippingAddressID:
                            oRowItem[i++] = aliquot.ShippingAddressID;
                            break;
                        case (int)AliquotExcelColumnType.ShippingDate:
                            oRowItem[i++] = aliquot.ShippingDate.ToLocalizedShortDateString();
                            break;
                        case (int)AliquotExcelColumnType.AmountOfAliquotsType:
                            oRowItem[i++] = aliquot.AmountAliquotsType;
                            break;
                        case (int)AliquotExcelColumnType.PartOfSetRange:
                        case (int)AliquotExcelColumnType.LabID:
                            i++;
                            break;

                    }

                }

                dt.Rows.Add(oRowItem);
            }
            return dt;
        }

        /// <summary>
        /// The list is fully built with ToList before the context is disposed, so callers can use
        /// it afterwards.
        /// </summary>
        private static List<LookUpExcelColumnsAliquot> GetExcelcolumnsAliquot()
        {
            using (IGarvedexEntities entities = new EntityFactory().CreateEntities())
            {
                // Only selected columns are returned, ordered by Sort; that order fixes the column
                // order of the table.
                var columns = entities.LookUpExcelColumnsAliquot.Where(s => s.IsSelected == 1).OrderBy(s => s.Sort).ToList();

                return columns;

            }
        }
        private static List<LookUpExcelColumnsAliquot> GetExcelcolumnsAliquotNeoMilk()
        {
            using (IGarvedexEntities entities = new EntityFactory().CreateEntities())
            {
                // This keeps only selected columns whose MilkView_Int is 1 or 2.
                var columns = entities.LookUpExcelColumnsAliquot.Where(s => s.IsSelected == 1 && (s.MilkView_Int == 1 || s.MilkView_Int == 2)).OrderBy(s=>s.Sort).ToList();

                return columns;

            }
        }

        /// <summary>
        /// Returns one header per selected column, named by culture and lab type: German names
        /// for de-DE, English names for every other culture.
        /// </summary>
        private static string[] GetHeaders(List<LookUpExcelColumnsAliquot> columns)
        {
            var headers = new List<string>();
            foreach (var item in columns)
            {
                // Columns that are not selected get no header; callers pass lists that are already
                // filtered, so the counts still match.
                if (item.IsSelected == 1)
                    if ((System.Globalization.CultureInfo.CurrentCulture.ToString()).ToUpper() == "DE-DE")
                    {
                        // The lab-type checks run in order: animal first, then cell, then milk,
                        // then the plain name.
                        if (Definintions.Instance.IsAnimal)
                        {
                            headers.Add(item.Name_DE_Animal);
                        }
                        else if (Definintions.Instance.IsCell)
                        {
                            headers.Add(item.Name_DE_Cell);
                        }
                        else if (Definintions.Instance.IsMilk)
                        {
                            headers.Add(item.Name_DE_NeoMilk);
                        }
                        else
                            headers.Add(item.Name_DE);
                    }
                    else
                    {
                        if (Definintions.Instance.IsAnimal)
                        {
                            headers.Add(item.Name_EN_Animal);
                        }
                        else if (Definintions.Instance.IsCell)
                        {
                            headers.Add(item.Name_EN_Cell);
                        }
                        else if (Definintions.Instance.IsMilk)
                        {
                            headers.Add(item.Name_EN_NeoMilk);
                        }
                        else
                            headers.Add(item.Name_EN);
                    }


            }

            return headers.ToArray();
        }
    }
}
