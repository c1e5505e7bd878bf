using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.Entity;
using System.Data.SqlClient;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Windows;
using Garvedex.Data;
using Garvedex.Environment.Helper;
using Garvedex.Environment.GarvedexObjects;
using Garvedex.Global;

namespace Garvedex.Environment
{
    public class LaboratoryHelper
    {
        private readonly IEntityFactory m_entityFactory;
        public static List<DataBioAliquotProcessingSteps> AliquotProcessingSteps { get; set; }
        public static List<DataBioPatientLinkedStudyIDs> LinkedStudyIDs { get; set; }

        public LaboratoryHelper()
        {
            m_entityFactory = new EntityFactory();
        }
        public List<Aliquot> Aliquots { get; set; }
        /// <summary>
        /// Returns null when the aliquot does not exist or has no sample material.
        /// </summary>
        public int? GetAliquotsSampleID(int aliquotid)
        {
            using (var context = m_entityFactory.CreateEntities())
            {
                var query = context.DataBioAliquots.Where(a => a.AliquotID == aliquotid).FirstOrDefault();
                return query != null && query.SampleMaterialID != null ? (int?) Convert.ToInt32(query.SampleMaterialID) : null;
            }
        }
        /// <summary>
        /// Saves against the current user, not a passed id. Returns false when that user row is
        /// missing.
        /// </summary>
        public bool SaveSampleGroupingSetting(string sampleGroupingEnum)
        {
            using (var context = m_entityFactory.CreateEntities())
            {
                var query = context.DataUsers.Where(u => u.UserID == Definintions.Instance.CurrentUserId).FirstOrDefault();
                if (query != null)
                {
                    query.GroupingSamples = sampleGroupingEnum;
                    context.SaveChanges();
                    return true;
                }
                else
                {
                    return false;
                }
            }
        }
        public bool SaveAliquotGroupingSetting(string aliquotGroupingEnum)
        {
            using (var context = m_entityFactory.CreateEntities())
            {
                var query = context.DataUsers.Where(u => u.UserID == Definintions.Instance.CurrentUserId).FirstOrDefault();
                if (query != null)
                {
                    query.GroupingAliquots = aliquotGroupingEnum;
                    context.SaveChanges();
                    return true;
                }
                else
                {
                    return false;
                }
            }
        }
        /// <summary>
        /// The userID parameter is not used. The current user's setting is read. A missing user
        /// gives an empty string.
        /// </summary>
        public string LoadSampleGroupingSetting(int userID)
        {
            using (var context = m_entityFactory.CreateEntities())
            {
                var query = context.DataUsers.Where(u => u.UserID == Definintions.Instance.CurrentUserId).FirstOrDefault();
                return query != null ? query.GroupingSamples : string.Empty;
            }
        }
        public string LoadAliquotGroupingSetting(int userID)
        {            
            using (var context = m_entityFactory.CreateEntities())
            {
                var query = context.DataUsers.Where(u => u.UserID == Definintions.Instance.CurrentUserId).FirstOrDefault();
                return query != null ? query.GroupingAliquots : string.Empty;
            }
        }
        /// <summary>
        /// Loads non-deleted samples of a clinic patient id. An empty id, or any failure, returns
        /// an empty or partial list, and failures are logged.
        /// </summary>
        public List<Sample> GetSamples(string pID)
        {
            var samples = new List<Sample>();
            if (string.IsNullOrEmpty(pID))
            {
                return samples;
            }
            try
            {                
            using (var context = m_entityFactory.CreateEntities())
            {

                var sampleData =
                    context.GetSampleData(pID)
                        .ToList()
                        .Where(s => s.IsDeleted != true).ToList();
                // Examiner teams are loaded in one query for all records. Each sample then filters
                // them in memory.
                var sampleIDs = sampleData.Select(s => s.RecordID).Distinct().ToList();
                var examinerTeams =
                    context.LookupBioExaminerTeam.Where(e => sampleIDs.Contains(e.RecordID)).ToList();

                foreach (var item in sampleData)
                {
                    var sample = new Sample()
                    {
                        SampleID = item.SampleID.Value,
                        LabID = item.LabID,
                        SampleMaterialID = item.SampleMaterialID,
                        RecordID = item.RecordID.GetValueOrDefault(),
                        ContainerID = item.ContainerID.GetValueOrDefault(),
                        ClinicPId = item.ClinicPID ?? string.Empty
                    };

                    if (item.IsAvailable.HasValue)
                        sample.IsAvailable = item.IsAvailable.Value;

                    if (item.IsFromOwnLab != null)
                        sample.IsFromOwnLab = item.IsFromOwnLab == 1;

                    sample.Time = item.Time;
                    sample.TissueID = item.TissueID.GetValueOrDefault();
                    sample.VisitExpression = item.VisitExpression;
                    if (item.VisitUnit != null)
                        sample.VisitUnit = item.VisitUnit.Value;
                    if (item.VisitUnit != null)
                        sample.VisitUnit = item.VisitUnit.Value;
                    if (item.StudyDeclarationID != null)
                        sample.StudyDeclarationID = item.StudyDeclarationID.Value;

                    if (item.TissueID != null)
                        sample.Tissue = GetTissueDescription((int)item.TissueID);

                    if (item.LocationID != null)                        
                        sample.LocationID = item.LocationID.Value;

                    sample.TimesOfFreezing = item.TimesOfFreezing.GetValueOrDefault();
                    if (item.FirstFreezingDate.HasValue)
                        sample.FirstFreezingDate = item.FirstFreezingDate.Value;
                    sample.Folderpath = item.Folderpath;
                    sample.Notes = item.Notes;
                    
                    if (item.ResponsibleID != null)
                        sample.ResponsibleID = item.ResponsibleID.Value;
                    
                    if (item.SamplingDateTimeBegin != null)
                    {
                        sample.DecresseDateComplete = item.SamplingDateTimeBegin.Value;
                        sample.SamplingDateTimeBegin = item.SamplingDateTimeBegin.Value;
                        // DecresseDate holds the end time as text, although it sits in the
                        // begin-date branch. It is empty when there is no end.
                        sample.DecresseDate = item.SamplingDateTimeEnd.ToString();
                        var date = item.SamplingDateTimeBegin.Value;
                        // The display date drops the time, so grouping by day works.
                        sample.DateTakenFromSampleDisplay = new DateTime(date.Year, date.Month, date.Day);
                    }
                    if (item.SamplingDateTimeEnd != null)
                        sample.SamplingDateTimeEnd = item.SamplingDateTimeEnd.Value;                       
                                
                    sample.Residue = item.Residue != null ? item.Residue.GetValueOrDefault().ToString() : null;
                    sample.Amount = item.Amount.GetValueOrDefault();
                    sample.Comment = item.Comment;
                    sample.HasBeenPrinted = item.HasBeenPrinted.GetValueOrDefault();
                    if (item.ResidueUnitID != null)
                    {
                        sample.ResidueUnit = item.ResidueUnit_DE;
                        sample.ResidueUnitID = item.ResidueUnitID.Value;
                    }

                    sample.ApplyRulebook = item.ApplyRulebook.GetValueOrDefault() == 1;
                    if (item.MonitorID != null)
                    {
                        sample.Monitored = true;
                        sample.MonitorID = item.MonitorID.Value;
                        sample.Monitor = item.Monitor;
                    }                      
                    if (item.CreatorID != null)
                    {
                        sample.CreatorID = item.CreatorID.Value;
                        sample.Creator = item.Creator;
                    }

                    if (item.OperatorID != null)
                    {
                        sample.OperatorID = item.OperatorID != null ? (int)item.OperatorID : -1;
                        sample.Operator = item.Operator;
                    }
                    sample.StorageSender = item.StorageSender;
                   
                    if (item.UnitID != null)
                    {
                        sample.Unit = item.Unit_DE;
                        sample.Unitid = item.UnitID.Value;
                    }

                    if (item.ContainerID != null)
                    {
                        // Container and type texts are set only for de-DE and en-GB cultures.
                        if (CultureInfo.CurrentCulture.ToString().ToLower() == "de-de")
                        {
                        sample.SampleContainer = item.SampleContainerDescription_DE;
                        }
                        else if (CultureInfo.CurrentCulture.ToString().ToLower() == "en-gb")
                        {
                            sample.SampleContainer = item.SampleContainerDescription;
                        }
                    }

                    sample.SampleStorageID = item.SampleStorageID.GetValueOrDefault();
                    if (item.LocationID != null)
                        sample.Storage = item.Storage;

                    // The tooltip is never empty, because the labels are always present, so
                    // IsTooltipFilled is always set for samples.
                    sample.Tooltip = ("Building: " + item.Building + "; Floor: " + item.Floor + "; Room: " + item.Room);
                    if (item.SampleTypeID != null)
                    {
                        sample.SampleTypeID = (int)item.SampleTypeID;
                        if (CultureInfo.CurrentCulture.ToString().ToLower() == "de-de")
                        {
                            sample.SampleType = item.SampleTypeDescription_DE;
                        }
                        else if (CultureInfo.CurrentCulture.ToString().ToLower() == "en-gb")
                        {
                            sample.SampleType = item.SampleTypeDescription;
                        }
                    }

                    var sampleExaminerTeam = examinerTeams.Where(t => t.RecordID == item.RecordID).ToList();

                    if (sampleExaminerTeam != null)
                    {
                        sample.ResponsibleIDs = new List<int>();
                        sample.ExaminerTeamIDs = new List<int>();
                        foreach (var team in sampleExaminerTeam)
                        {
                            sample.ExaminerTeamIDs.Add(team.ExaminerTeamID);
                            if (team.ResponsibleID != null)
                                sample.ResponsibleIDs.Add((int)team.ResponsibleID);
                        }
                    }
                    
                    if (String.IsNullOrEmpty(sample.Tooltip) == false)
                    {
                        sample.IsTooltipFilled = true;
                    }

                    // Each sample triggers its own milk query, and it may insert a row.
                    sample.MilkSample = GetMilkSample(sample.SampleID);
                    samples.Add(sample);
                }
            }
            }
            catch (Exception ex)
            {
                Logger.Log(ex);
            }
            return samples;
        }

        /// <summary>
        /// Returns the milk data for a sampling. If none exists, a row is inserted with status and
        /// person ids of 1 and then read back. On failure, a blank MilkSample is returned and the
        /// error is logged.
        /// </summary>
        private MilkSample GetMilkSample(int biosampleID)
        {
            var milkSample = new MilkSample();

            try
            {
                using (var context = m_entityFactory.CreateEntities())
                {                    
                    var msample = context.DataMilkSample.Where(s => s.BioSamplingID == biosampleID).FirstOrDefault();
                    if (msample == null)
                    {
                        msample = context.DataMilkSample.Create();
                        msample.BioSamplingID = biosampleID;
			            msample.DiscardingPersonID = 1;
                        msample.DrawingPersonID = 1;
                        msample.SampleStatusID = 1;
                        context.DataMilkSample.Add(msample);
                        context.SaveChanges();

                        // The row is read back to obtain the key the database assigned.
                        msample = context.DataMilkSample.Where(s => s.BioSamplingID == biosampleID).FirstOrDefault();
                    }
               
                    milkSample.MilkSampleID = msample.MilkSampleID;
                    milkSample.BioSamplingID = biosampleID;
                    milkSample.SampleStatus = (int)msample.SampleStatusID;
                    if (msample.DefrostedOn != null)
                        milkSample.DefrostedOn = msample.DefrostedOn.Value;

                    if (msample.IssuesOn != null)
                        milkSample.IssuedOn = msample.IssuesOn.Value;

                    if (msample.FrozenOn != null)
                        milkSample.FrozenOn = msample.FrozenOn.Value;

                    if (msample.PumpedOn != null)
                        milkSample.PumpedOn = msample.PumpedOn.Value;

                    if (msample.DrawnOn != null)
                        milkSample.DrawnOn = msample.DrawnOn.Value;

                    if (msample.BestBeforeDate != null)
                        milkSample.BestBeforeDate = msample.BestBeforeDate.Value;

                    if (msample.DiscardingPersonID != null)
                        milkSample.DiscardingPersonID = msample.DiscardingPersonID.Value;

                    if (msample.Discard != null)
                        milkSample.Discard = msample.Discard.Value;

                    if (msample.Released != null)
                        milkSample.Released = msample.Released.Value;

                    if (msample.HasMicrobiology != null)
                        milkSample.HasMicrobiology = Convert.ToBoolean(msample.HasMicrobiology);

                    if (msample.IsFedRaw != null)
                        milkSample.IsFedRaw = Convert.ToBoolean(msample.IsFedRaw);

                    if (msample.DrawingPersonID != null)
                        milkSample.DrawingPersonID = msample.DrawingPersonID.Value;

                    if (msample.HasMicrobiologyAfterPasteurization != null)
                        milkSample.HasMicrobiologyAfterPasteurization = Convert.ToBoolean(msample.HasMicrobiologyAfterPasteurization);

                    if (msample.FrozenAfterPasteurizationOn != null)
                        milkSample.FrozenAfterPastorizationOn = msample.FrozenAfterPasteurizationOn.Value;

                    if (msample.DefrostedAfterPasteurizationOn != null)
                        milkSample.DefrostedAfterPasteurizationOn = msample.DefrostedAfterPasteurizationOn.Value;

                    if (msample.UseAfterPasteurization != null)
                        milkSample.UseAfterPasteurization = msample.UseAfterPasteurization.Value;

                    if (msample.PasteurisatorID != null)
                        milkSample.PasteurisatorID = msample.PasteurisatorID.Value;

                    if (msample.UsageID != null)
                        milkSample.UsageID = msample.UsageID.Value;

                    if (msample.RecipientPatientID != null)
                        milkSample.RecipientPatientID = msample.RecipientPatientID;

                    if (msample.RecipientID != null)
                        milkSample.MilkRecipientID = msample.RecipientID.Value;

                    if (msample.SecondMibiDate != null)
                        milkSample.SecondMibiDate = msample.SecondMibiDate.Value;

                    if (msample.HasSecondMibi != null)
                        milkSample.HasSecondMibi = Convert.ToBoolean(msample.HasSecondMibi);

                    if (msample.MibiDate != null)
                        milkSample.MibiDate = msample.MibiDate.Value; 
                    
                    if (msample.PasteurizationDate != null)
                        milkSample.PasteurizationDate = msample.PasteurizationDate.Value;

                    if (msample.RecipientIDSecondChild != null)
                        milkSample.SecondRecipientID = (int)msample.RecipientIDSecondChild;
                    
                    if (msample.RecipientIDThirdChild != null)
                        milkSample.ThirdRecipientID = (int)msample.RecipientIDThirdChild;

                    if (msample.RecipientIDFourthChild != null)
                        milkSample.FourthRecipientID = (int)msample.RecipientIDFourthChild;

                    if (msample.RecipientIDForeignChild != null)
                        milkSample.ForeignRecipientID = (int)msample.RecipientIDForeignChild;

                    if (msample.DurationPasteurization != null)
                        milkSample.DurationPasteurization = msample.DurationPasteurization.Value;

                    milkSample.Temperature = msample.Temperature;
                }
            }
            catch (Exception ex)
            {
                Logger.Log(ex);                
            }

            return milkSample;
        }

        /// <summary>
        /// Returns a text only for positive ids in the de-DE culture. Otherwise it returns an empty
        /// string.
        /// </summary>
        public string GetTissueDescription(int tissueID)
        {
            var description = string.Empty;
            using (var context = m_entityFactory.CreateEntities())
            {
                if (tissueID > 0)
                {
                    var tissue = context.LookupBioTissues.Where(t => t.LookupBioTissueID == tissueID).FirstOrDefault();
                    if (CultureInfo.CurrentCulture.ToString().ToLower() == "de-de")
                    {
                        description = tissue.DescriptionDE;
                    }
                }
                
                return description;
            }
        }

        /// <summary>
        /// Loads all aliquots of the owning sample material, then picks the one requested. Returns
        /// null when the aliquot or its sample material is unknown.
        /// </summary>
        public QrCodeStudyItem GetQrCodeItem(int aliquotID)
        {
            int? sampleMaterialID = null;
            using (var context = m_entityFactory.CreateEntities())
            {
                sampleMaterialID =
                    context.DataBioAliquots.Where(a => a.AliquotID == aliquotID).Select(a => a.SampleMaterialID)
                        .FirstOrDefault();
            }
            
            if (sampleMaterialID == null)
                return null;

            var aliquots = GetAliquotsFromDataBase(null,null, null, sampleMaterialID.Value);
            var aliquot =
                aliquots.Where(a => a.AliquotID == aliquotID).FirstOrDefault();
            var result = aliquot == null ? null : TransformAliquotToQrcodeStudyItem(aliquot);

            return result;
        }

        /// <summary>
        /// Converts one loaded aliquot into a label item. The aliquot must not be null. Sender
        /// fields are filled only for imported aliquots.
        /// </summary>
        public QrCodeStudyItem TransformAliquotToQrcodeStudyItem(AliquotData aliquot)
        {
            // store the information of the external lab, if aliquot was imported
            var qrcodeItem = new QrCodeStudyItem();
            if (aliquot.AliquotIDSender != null)
            {
                qrcodeItem.HasBeenSend = true;
                qrcodeItem.AliquotIDSender = aliquot.AliquotIDSender;
                qrcodeItem.CenterSender = aliquot.CenterSender;

                if (aliquot.SampleIDSender != null)
                    qrcodeItem.SampleIDSender = aliquot.SampleIDSender;

                // StorageSender takes the sender's location, because no separate sender storage
                // value is read.
                qrcodeItem.StorageSender = aliquot.LocationSender;
                qrcodeItem.LocationSender = aliquot.LocationSender;                
                qrcodeItem.StudyNameSender = aliquot.StudyNameSender;
                qrcodeItem.StudySupervisorSender = aliquot.StudySupervisorSender;
                qrcodeItem.ContactSender = aliquot.ContactSender;
                qrcodeItem.SenderPatientStudyID = aliquot.SenderPatientStudyID;
                qrcodeItem.LastAliquotProcessingStepsSender = aliquot.LastAliquotProcessingStepsSender;
                qrcodeItem.ImportedProcessingSteps = aliquot.ImportedProcessingSteps;

                if (aliquot.ImportDate.HasValue)
                    qrcodeItem.ImportDate = aliquot.ImportDate.Value;
                if (aliquot.ExportDate.HasValue)
                    qrcodeItem.ExportDate = aliquot.ExportDate.Value;
                if (aliquot.TemperatureSender.HasValue)
                    qrcodeItem.TemperatureSender = (double) aliquot.TemperatureSender.Value;
            }

            qrcodeItem.AliquotID = aliquot.AliquotID;

            if (aliquot.Amount.HasValue)
                qrcodeItem.Amount = aliquot.Amount.Value;
            qrcodeItem.Unit_DE = aliquot.AliquotUnit_DE;
            qrcodeItem.Unit_EN = aliquot.AliquotUnit_EN;

            if (aliquot.VolumeAmount.HasValue)
                qrcodeItem.Volume = aliquot.VolumeAmount.Value;
            qrcodeItem.VolumeUnit_DE = aliquot.VolumeUnit_DE;
            qrcodeItem.VolumeUnit_EN = aliquot.VolumeUnit_EN;
            qrcodeItem.AmountAliquots = aliquot.AliquotAmount ?? 0;

            qrcodeItem.AmountAliquotsType = aliquot.AliquotAmountPerType ?? 0;
            qrcodeItem.Comment = aliquot.Comment;
            qrcodeItem.Warning = aliquot.WarningMessage;
            qrcodeItem.HasWarning = aliquot.HasWarning == 1;
            qrcodeItem.WarningId = aliquot.WarningClassificationID ?? 0;

            if (aliquot.DateTakenFromSample.HasValue)
                qrcodeItem.TakenFromSample = LanguageHelper.ToLocalizedShortDateString(aliquot.DateTakenFromSample);
            qrcodeItem.BoxName = aliquot.BoxName;
            // When a visit is present, the localized visit text is appended after "Visit - ".
            // Other cultures get only the prefix.
            qrcodeItem.VisitExpression = string.IsNullOrEmpty(aliquot.Visit) ? string.Empty : aliquot.Visit + " - ";
            qrcodeItem.TypeID = aliquot.AliquotTypeID ?? 0;

            switch (CultureInfo.CurrentCulture.ToString().ToLower())
            {
                case "de-de":
                       qrcodeItem.Container = aliquot.ContainerDescription_DE;
                       qrcodeItem.Type = aliquot.AliquotType_DE;
                        qrcodeItem.VisitExpression += aliquot.VisitExpression_DE;           
                    break;
                case "en-gb":
                       qrcodeItem.Container = aliquot.ContainerDescription;
                       qrcodeItem.Type = aliquot.AliquotType;
                        qrcodeItem.VisitExpression += aliquot.VisitExpression;          
                    break;
            }

            qrcodeItem.HospitalID = Definintions.Instance.CurrentCenter;
            qrcodeItem.Operator = aliquot.Operator;
            qrcodeItem.OperatorID = aliquot.OperatorID ?? 0;
            qrcodeItem.Creator = aliquot.Creator;
            qrcodeItem.CreatorID = aliquot.CreatorID ?? 0;
            qrcodeItem.Monitor = aliquot.Monitor;
            qrcodeItem.MonitorID = aliquot.MonitorID ?? 0;
            // A missing IsDeleted is reported as 0 (not deleted), as in FillAliquotsSP. A missing
            // IsAvailable is reported as 1 (available).
            qrcodeItem.IsDeleted = ((aliquot.IsDeleted ?? false) ? 1 : 0);
            qrcodeItem.IsAvailable = ((aliquot.IsAvailable ?? true) ? 1 : 0);
            qrcodeItem.ShippingAddressID = aliquot.ShippingAddressID ?? 0;
            qrcodeItem.ShippingDate = aliquot.ShippingDate;

            if (aliquot.SampleID != null)  qrcodeItem.SampleID = (int)aliquot.SampleID;
            if (aliquot.DateTakenFromSample != null) qrcodeItem.SampleDate = aliquot.DateTakenFromSample.Value;
            qrcodeItem.PatientID = aliquot.PatientID;
            qrcodeItem.StudyPID = aliquot.StudyPID;
            qrcodeItem.PublicID = aliquot.PublicID;
            qrcodeItem.Rack = aliquot.Rack;
            qrcodeItem.Tower = aliquot.Tower;
            qrcodeItem.Storage = aliquot.Storage;
            qrcodeItem.Temperature = aliquot.Temperature;
            if (aliquot.StudyDeclarationID != null) qrcodeItem.StudyDeclarationID = aliquot.StudyDeclarationID.Value;
            qrcodeItem.StudyName = aliquot.StudyName;
            qrcodeItem.StudyGroupName = aliquot.StudyGroupName;
            if (aliquot.Row != null) qrcodeItem.Row = aliquot.Row.Value;
            if (aliquot.Column != null) qrcodeItem.Column = aliquot.Column.Value;        
            qrcodeItem.PlaceName = aliquot.PlaceName;
            return qrcodeItem;
        }

        public void FillAliquotsSample(Sample selectedSample)
        {
            var aliquots = GetAliquotsFromDataBase(null,null, null, selectedSample.SampleMaterialID);

            Aliquots = new List<Aliquot>();
            FillAliquotsSP(Aliquots, aliquots);
        }

        public List<Aliquot> FillAliquotsDateRange(DateTime from, DateTime to)
        {
            var aliquots = GetAliquotsFromDataBase(null, from, to);

            var AliquotList = new List<Aliquot>();
            FillAliquotsSP(AliquotList, aliquots);
            return AliquotList;
        }

        /// <summary>
        /// feedback codes: 0 means ok, 2 means an exception and 3 means no data. A non-zero code
        /// from the filter parser skips the fill and is passed through.
        /// </summary>
        public List<Aliquot> FillAliquotsStudy(int? studyDeclarationID, int? studyGroupID, int? aliquotTypeID, string filterString, out int feedback)
        {
            feedback = 0; // ohne Fehler
            var AliquotList = new List<Aliquot>();
            try
            {                
                var studyID = studyDeclarationID ?? -1;
                // A missing study becomes -1, which loads aliquots of all studies.
                var aliquots = GetAliquotsFromDataBase(null,null, null,-1,studyID);

                if (studyGroupID.HasValue)
                    aliquots = aliquots.Where(s => s.StudyGroupID == studyGroupID).ToList();

                if (aliquotTypeID.HasValue)
                    aliquots = aliquots.Where(s => s.AliquotTypeID == aliquotTypeID).ToList();

                // Group and type filters are applied before the text filter, so the filter sees
                // the reduced list.
                if (String.IsNullOrWhiteSpace(filterString) == false)
                    aliquots = LinqFilterHelper.ApplyFilterRules(aliquots, filterString, typeof(AliquotData), out feedback).ToList();

                if (feedback == 0)
                    FillAliquotsSP(AliquotList, aliquots);

                if (AliquotList == null)
                    feedback = 3; // keine Daten
            }
            catch (Exception ex)
            {
                Logger.Log(ex);
                feedback = 2; // Absturz
            }
            return AliquotList;
        }

        public List<Aliquot> FillSamplesNeoMilk(string filterString, Monitor monitor, out int feedback)
        {
            feedback = 0; // ohne Fehler
            var SampleList = new List<Aliquot>();
            try
            {
                var aliquots = GetAliquotsFromDataBase(null,null, null);

                // "Monitored" means a monitor name or a monitor id. "Not monitored" needs both to
                // be absent.
                if (monitor == Monitor.OnlyMonitored)
                    aliquots = aliquots.Where(s => s.Monitor != null || s.MonitorID.HasValue).ToList();
                else
                    if (monitor == Monitor.OnlyNotMonitored)
                        aliquots = aliquots.Where(s => s.Monitor == null && s.MonitorID.HasValue == false).ToList();

                if (filterString != null && filterString != string.Empty)
                    aliquots = LinqFilterHelper.ApplyFilterRules(aliquots, filterString, typeof(AliquotData), out feedback).ToList();

                if (feedback == 0)
                    FillAliquotsSP(SampleList, aliquots);

                if (SampleList == null)
                    feedback = 3; // keine Daten
            }
            catch (Exception ex)
            {
                Logger.Log(ex);
                feedback = 2; // Absturz
            }
            return SampleList;
        }
        public List<Aliquot> FillAliquotsFilterMonitor(string filterString, Monitor monitor, out int feedback)
        {
            feedback = 0; // ohne Fehler
            var AliquotList = new List<Aliquot>();
            try
            {
                var aliquots = GetAliquotsFromDataBase(null,null,null);

                if (monitor == Monitor.OnlyMonitored)
                    aliquots = aliquots.Where(s => s.Monitor != null || s.MonitorID.HasValue).ToList();
                else
                    if (monitor == Monitor.OnlyNotMonitored)
                        aliquots = aliquots.Where(s => s.Monitor == null && s.MonitorID.HasValue == false).ToList();

                if (filterString != null && filterString != string.Empty)
                    aliquots = LinqFilterHelper.ApplyFilterRules(aliquots, filterString, typeof(AliquotData), out feedback).ToList();

                if (feedback == 0)
                    FillAliquotsSP(AliquotList, aliquots);

                if (AliquotList == null)
                    feedback = 3; // keine Daten
            }
            catch (Exception ex)
            {
                Logger.Log(ex);
                feedback = 2; // Absturz
            }
            return AliquotList;
        }
        /// <summary>
        /// feedback: 0 means ok and 2 means an exception. On an exception, the partially filled
        /// list is returned.
        /// </summary>
        public List<GetMilkDataNeoMilk_Result> FillSampesFilterNeoMilk(DateTime? datefrom, DateTime? dateto, bool? isDonor, out int feedback)
        {
            feedback = 0; // ohne Fehler
            var SampleList = new List<GetMilkDataNeoMilk_Result>();
            try
            {
                SampleList = GetMilkDataNeoMilk(datefrom, dateto, isDonor);               

                if (SampleList == null)
                    feedback = 3; // keine Daten
                return SampleList;
            }
            catch (Exception ex)
            {
                Logger.Log(ex);
                feedback = 2; // Absturz
                return SampleList;
            }
        }
        public List<Aliquot> FillAliquotsLocation(int locationID)
        {
            var aliquots = GetAliquotsFromDataBase(null,null,null, -1, -1, locationID);
            var AliquotList = new List<Aliquot>();
            FillAliquotsSP(AliquotList, aliquots);
            return AliquotList;
        }
        public List<Aliquot> FillAliquotsPatient(string patientID)
        {
            var aliquots = GetAliquotsFromDataBase(patientID, null, null);
            var AliquotList = new List<Aliquot>();
            FillAliquotsSP(AliquotList, aliquots);
            return AliquotList;
        }

        public List<GetMilkDataNeoMilk_Result> GetMilkDataNeoMilk_OLD(DateTime? from, DateTime? to, bool? isDonor)
        {
            var milksamples = new List<GetMilkDataNeoMilk_Result>();

            using (var context = m_entityFactory.CreateEntities())
            {

            milksamples = context.GetMilkDataNeoMilk(from, to, Convert.ToInt32(isDonor)).ToList();                
                return milksamples;
            }
        }

        /// <summary>
        /// Runs the stored procedure directly over SqlClient, with the catalog forced to the
        /// current database. Null cells are mapped through the DBNull helpers, so missing numbers
        /// are 0 and missing dates are 1900-01-01.
        /// </summary>
        public List<GetMilkDataNeoMilk_Result> GetMilkDataNeoMilk(DateTime? from, DateTime? to, bool? isDonor)
        {
            var milksamples = new List<GetMilkDataNeoMilk_Result>();

            var strConnection = new SqlConnectionStringBuilder(Definintions.Instance.CurrentSqlConnection) { InitialCatalog = Definintions.Instance.CurrentDatabase };
            SqlConnection sqlConnection1;
            sqlConnection1 = new SqlConnection(strConnection.ToString());

            // The connection is closed only after a successful run. An exception leaves it open.
            if (sqlConnection1.State != ConnectionState.Open)
                sqlConnection1.Open();

            using (SqlCommand cmd = new SqlCommand("GetMilkDataNeoMilk", sqlConnection1))
            {
                cmd.CommandType = CommandType.StoredProcedure;

                cmd.Parameters.Add(new SqlParameter("@dateStart", SqlDbType.DateTime) { Value = from });
                cmd.Parameters.Add(new SqlParameter("@dateEnd", SqlDbType.DateTime) { Value = to });
                // A null isDonor is sent as 0, the same as false.
                cmd.Parameters.Add(new SqlParameter("@IsDonor", SqlDbType.Int) { Value = isDonor == true ? 1 : 0 });

                var da = new SqlDataAdapter(cmd);
                var dt = new DataTable();
                da.Fill(dt);

                foreach (DataRow dr in dt.Rows)
                {
                    milksamples.Add(new GetMilkDataNeoMilk_Result
                    {
                        MilkPatientID = IntDBNull(dr["MilkPatientID"]),
                        PatientID = IntDBNull(dr["PatientID"]),
                        PatientIDRecipient = IntDBNull(dr["PatientIDRecipient"]),
                        HasAnamnesis = IntDBNull(dr["HasAnamnesis"]),
                        HasSerology = IntDBNull(dr["HasSerology"]),
                        CMVStatus = StringDBNull(dr["CMVStatus"]),
                        IsDonor = IntDBNull(dr["IsDonor"]),
                        ReleasesBy = IntDBNull(dr["ReleasesBy"]),
                        HasConsent = IntDBNull(dr["HasConsent"]),
                        ApprovalBy = StringDBNull(dr["ApprovalBy"]),
                        MilkRecipientID = IntDBNull(dr["MilkRecipientID"]),
                        RecipientID = StringDBNull(dr["RecipientID"]),
                        Birthday = DateDBNull(dr["Birthday"]),
                        IsOwnChild = IntDBNull(dr["IsOwnChild"]),
                        RecipientIDFirstChild = StringDBNull(dr["RecipientIDFirstChild"]),
                        RecipientIDSecondChild = IntDBNull(dr["RecipientIDSecondChild"]),
                        RecipientIDThirdChild = IntDBNull(dr["RecipientIDThirdChild"]),
                        RecipientIDFourthChild = IntDBNull(dr["RecipientIDFourthChild"]),
                        RecipientIDForeignChild = IntDBNull(dr["RecipientIDForeignChild"]),
                        BioSamplingID = IntDBNull(dr["BioSamplingID"]),
                        SamplingDateTimeBegin = DateDBNull(dr["SamplingDateTimeBegin"]),
                        SamplingDateTimeEnd = DateDBNull(dr["SamplingDateTimeEnd"]),
                        SampleMaterialID = IntDBNull(dr["SampleMaterialID"]),
                        Amount = DecimalDBNull(dr["Amount"]),
                        UnitID = IntDBNull(dr["UnitID"]),
                        Unit = StringDBNull(dr["Unit"]),
                        TissueID = IntDBNull(dr["TissueID"]),
                        SampleTypeID = IntDBNull(dr["SampleTypeID"]),
                        SampleType = StringDBNull(dr["SampleType"]),
                        ContainerID = IntDBNull(dr["ContainerID"]),
                        Container = StringDBNull(dr["Container"]),
                        LocationID = IntDBNull(dr["LocationID"]),
                        MilkSampleID = IntDBNull(dr["MilkSampleID"]),
                        SampleStatusID = IntDBNull(dr["SampleStatusID"]),
                        SampleStatus = StringDBNull(dr["SampleStatus"]),
                        IsFedRaw = IntDBNull(dr["IsFedRaw"]),
                        FrozenOn = DateDBNull(dr["FrozenOn"]),
                        DefrostedOn = DateDBNull(dr["DefrostedOn"]),
                        IssuesOn = DateDBNull(dr["IssuesOn"]),
                        PumpedOn = DateDBNull(dr["PumpedOn"]),
                        DrawnOn = DateDBNull(dr["DrawnOn"]),
                        DrawingPersonID = IntDBNull(dr["DrawingPersonID"]),
                        DrawingPerson = StringDBNull(dr["DrawingPerson"]),
                        DiscardingPersonID = IntDBNull(dr["DiscardingPersonID"]),
                        Discard = IntDBNull(dr["Discard"]),
                        Released = DateDBNull(dr["Released"]),
                        BestBeforeDate = DateDBNull(dr["BestBeforeDate"]),
                        PasteurisatorID = IntDBNull(dr["PasteurisatorID"]),
                        Pasteurisator = StringDBNull(dr["Pasteurisator"]),
                        PasteurizationDate = DateDBNull(dr["PasteurizationDate"]),
                        DurationPasteurization = DateDBNull(dr["DurationPasteurization"]),
                        FrozenAfterPasteurizationOn = DateDBNull(dr["FrozenAfterPasteurizationOn"]),
                        DefrostedAfterPasteurizationOn = DateDBNull(dr["DefrostedAfterPasteurizationOn"]),
                        UsageID = IntDBNull(dr["UsageID"]),
                        Usage = StringDBNull(dr["Usage"]),
                        UseAfterPasteurization = IntDBNull(dr["UseAfterPasteurization"]),
                        HasMicrobiology = IntDBNull(dr["HasMicrobiology"]),
                        HasMicrobiologyAfterPasteurization = IntDBNull(dr["HasMicrobiologyAfterPasteurization"]),
                        FirstMibiDate = DateDBNull(dr["FirstMibiDate"]),
                        HasSecondMibi = IntDBNull(dr["HasSecondMibi"]),
                        MicrobiologyAfterPasteurization = DateDBNull(dr["MicrobiologyAfterPasteurization"]),
                        SecondMibiDate = DateDBNull(dr["SecondMibiDate"]),
                    });
                }
            }

            sqlConnection1.Close();
            return milksamples;
        }

        /// <summary>
        /// Maps a cell to an int. DBNull, non-numeric text and overflow all become 0, so 0 is
        /// ambiguous for the caller.
        /// </summary>
        private int IntDBNull(object dr)
        {
            int result = 0;
            int i = 0;
            try
            {
                result = int.TryParse(((dr == DBNull.Value) ? 0 : dr).ToString(), out i) == true ? i : 0;
            }
            catch
            {
            }

            return result;
        }

        /// <summary>
        /// DBNull becomes the string "0", not an empty string. Callers that test for empty text
        /// will see "0" instead.
        /// </summary>
        private string StringDBNull(object dr)
        {
            string result = string.Empty;
            try
            {
                result = ((dr == DBNull.Value) ? 0 : dr).ToString();
            }
            catch
            {
            }

            return result;
        }

        /// <summary>
        /// Maps a cell to a DateTime. DBNull and unparsable values both become 1900-01-01 00:00, so
        /// callers cannot tell "missing" from "bad". The parse follows the current culture.
        /// </summary>
        private DateTime DateDBNull(object dr)
        {
            string errordate = "01.01.1900 00:00:00";
            DateTime resulterrordate = DateTime.Parse(errordate);
            DateTime resultDate = resulterrordate;
            DateTime d = resulterrordate;
            try
            {
                resultDate = DateTime.TryParse(((dr == DBNull.Value) ? errordate : dr).ToString(), out d) == true ? d : resulterrordate;
            }
            catch
            {
            }

            return resultDate;
        }

        /// <summary>
        /// DBNull or unparsable text becomes 0m. Parsing goes through ToString, so it follows the
        /// current culture's decimal separator.
        /// </summary>
        private decimal DecimalDBNull(object dr)
        {
            decimal result = 0;
            decimal i = 0;
            try
            {
                result = decimal.TryParse(((dr == DBNull.Value) ? 0 : dr).ToString(), out i) == true ? i : result;
            }
            catch
            {
            }

            return result;
        }

        /// <summary>
        /// Lists properties as "Name [type]". Generic types are reduced to their first type
        /// argument, and a "?" marks Nullable. For example, an int? property Age becomes "Age
        /// [int?]".
        /// </summary>
        private List<string> GetObjectProperties(object obj)
        {
            var result = new List<string>();
            PropertyInfo[] piList = obj.GetType().GetProperties();

            foreach (var propInfo in piList)
            {
                var info = propInfo.PropertyType.Name;
                if (propInfo.PropertyType.GenericTypeArguments != null && propInfo.PropertyType.GenericTypeArguments.Count() > 0) 
                    info = propInfo.PropertyType.GenericTypeArguments[0].Name;

                switch (info.ToLower())
                {
                    case "int32":
                        info = "int";
                        break;
                    case "boolean":
                        info = "bool";
                        break;
                    case "string":
                        info = "string";
                        break;
                }

                result.Add(propInfo.Name + " [" + info + ((propInfo.PropertyType.Name.StartsWith("null", StringComparison.OrdinalIgnoreCase)) ? "?" : "") + "]");
            }
            return result;
        }

        /// <summary>
        /// Returns false instead of throwing when no writable property matches or the value cannot
        /// be assigned. propName is compared with lower-cased property names.
        /// </summary>
        private bool SetObjectProperty(object p, string propName, object value)
        {
            var pt = p.GetType();
            var ret = false;
            try
            {
                PropertyInfo propInfo = pt.GetProperties().Where(x => x.Name.ToLower() == propName && x.CanWrite).FirstOrDefault();
                propInfo.SetValue(p, value, null);
                ret = true;
            }
            catch
            {
                //Das darf schon mal passieren
            }

            return ret;
        }

        private T GetObjData<T>(object obj, DataRow dr)
        {
            var datarecs = GetObjectProperties(obj);

            foreach (var item in datarecs)
            {
                int le = -1;
                int value = 0;
                if (item.StartsWith("int", StringComparison.OrdinalIgnoreCase))
                {
                    le = item.IndexOf(' ');
                    value = IntDBNull(dr[item.Substring(0, le)]);
                }

                SetObjectProperty(obj, (item.Substring(0, le)), value);
            }

            return (T)obj;
        }

        /// <summary>
        /// Also refreshes the static AliquotProcessingSteps cache from the full table on every
        /// call. FillAliquotsSP relies on it. A value of -1 or null means "no filter" for that
        /// parameter. Soft-deleted rows are removed here.
        /// </summary>
        public List<AliquotData> GetAliquotsFromDataBase(string patientID,DateTime? dateFrom, DateTime? dateTo, int sampleMaterialID = -1, int studyID = -1, int locationID = -1, int boxID = -1)
        {
            using (var context = m_entityFactory.CreateEntities())
            {
                AliquotProcessingSteps = context.DataBioAliquotProcessingSteps.ToList();
                var aliquotData = context.GetAliquotData(sampleMaterialID, studyID, locationID, boxID, patientID, dateFrom, dateTo);
                // The deleted filter and Distinct run in memory after the whole result is loaded.
                return aliquotData.ToList().Where(a => a.IsDeleted != true).Distinct().ToList();

            }
        }

        /// <summary>
        /// Maps stored aliquot rows into the Aliquot list passed in. A row that throws is logged
        /// with its id and skipped, so the output can be shorter than the input.
        /// </summary>
        public static void FillAliquotsSP(List<Aliquot> aliquotList, List<AliquotData> aliquots)
        {
            try
            {
                string idhelp = string.Empty;
                foreach (var aliquot in aliquots)
                {
                    int timesOfFreezing = 0;
                    if (aliquot.TimesOfFreezing != null)
                        timesOfFreezing = (int)aliquot.TimesOfFreezing;

                    try
                    {
                        var ali = new Aliquot
                        {
                            AliquotID = aliquot.AliquotID,
                            Visit = aliquot.Visit,                     
                            Comment = aliquot.Comment,
                            WarningID = aliquot.WarningClassificationID ?? 0,
                            Warning = aliquot.WarningMessage,
                            HasWarning = aliquot.HasWarning == 1,
                            ConcentrationFormat = aliquot.AliquotConcentrationFormat == 1 ? ConcentrationFormatType.FullNumbers : ConcentrationFormatType.Decimal,
                            VolumeFormat = aliquot.AliquotVolumeFormat == 1 ? ConcentrationFormatType.FullNumbers : ConcentrationFormatType.Decimal,
                            IsProcessingStepsEdited = aliquot.IsProcessingStepsEdited == 1,
                            TimesOfFreezing = 0,
                            IsVisibleForSearch = Convert.ToBoolean(aliquot.IsVisibleForSearch)
                        };

                        var aliquotItem = ali;

                        // Kept outside the per-row try, so the catch can log which aliquot failed.
                        idhelp = aliquot.AliquotID.ToString();

                        aliquotItem.AmountOfAliquots = aliquot.AliquotAmount ?? 0;
                        aliquotItem.AmountOfAliquotsType = aliquot.AliquotAmountPerType ?? 0;

                        if (aliquot.ProcessingStepHash != null)
                            aliquotItem.ProcessingHashCode = (int)aliquot.ProcessingStepHash;

                        aliquotItem.ResponsibleId = aliquot.ResponsibleID ?? 0;
                        aliquotItem.PatientID = aliquot.PatientID;
                        aliquotItem.PublicID = aliquot.PublicID;
                        aliquotItem.StudyPID = aliquot.StudyPID;
                        aliquotItem.ClinicPId = aliquot.PatientID;
                        aliquotItem.SampleMaterialID = aliquot.SampleMaterialID ?? 0;
                        aliquotItem.TimesOfFreezing = timesOfFreezing;
                        aliquotItem.LabID = aliquot.LabID;
                        aliquotItem.Mutation = aliquot.Mutation;
                        aliquotItem.IsVisibleForSearch = Convert.ToBoolean(aliquot.IsVisibleForSearch);

                        aliquotItem.IsDelivery = Convert.ToBoolean(aliquot.IsDelivery);
                        aliquotItem.DeliveryComment = aliquot.DeliveryComment;
                       
                        if (aliquot.AmountRest != null)
                            aliquotItem.AmountRest = (decimal)aliquot.AmountRest;

                        //overwrite information if aliquot has been imported
                        if (aliquot.AliquotIDSender != null)
                        {
                            ali.HasBeenSend = true;
                            ali.AliquotIDSender = aliquot.AliquotIDSender;
                            ali.CenterSender = aliquot.CenterSender;

                            if (aliquot.SampleIDSender != null)
                                ali.SampleIDSender = aliquot.SampleIDSender;

                            ali.StorageSender = aliquot.LocationSender;
                            ali.LocationSender = aliquot.LocationSender;
                            ali.StudyNameSender = aliquot.StudyNameSender;
                            ali.StudySupervisorSender = aliquot.StudySupervisorSender;
                            ali.ContactSender = aliquot.ContactSender;
                            ali.SenderPatientStudyID = aliquot.SenderPatientStudyID;
                            ali.LastAliquotProcessingStepsSender = aliquot.LastAliquotProcessingStepsSender;
                            ali.ImportedProcessingSteps = aliquot.ImportedProcessingSteps;
                            if (aliquot.ImportDate.HasValue)
                                ali.ImportDate = aliquot.ImportDate.Value;
                            if (aliquot.ExportDate.HasValue)
                                ali.ExportDate = aliquot.ExportDate.Value;
                            if (aliquot.TemperatureSender.HasValue)
                                ali.TemperatureSender = (double)aliquot.TemperatureSender.Value;

                        }
                        if (aliquot.MonitorID != null)
                        {
                            aliquotItem.Monitored = true;
                            aliquotItem.MonitorID = aliquot.MonitorID.Value;
                            aliquotItem.Monitor = aliquot.Monitor;
                        }
                       
                        if (aliquot.CreatorID != null)
                        {
                            aliquotItem.CreatorID = aliquot.CreatorID.Value;
                            aliquotItem.Creator = aliquot.Creator;
                        }
                        if (aliquot.OperatorID != null)
                        {
                            aliquotItem.OperatorID = aliquot.OperatorID.Value;
                            aliquotItem.Operator = aliquot.Operator;
                        }

                        // Visibility is set only for printed rows. Unprinted rows keep whatever
                        // defaults the Aliquot class sets.
                        if (aliquot.HasBeenPrinted == 1)
                        {
                            aliquotItem.VisibilityPrinted = Visibility.Visible;
                            aliquotItem.VisibilityNotPrinted = Visibility.Collapsed;
                        }

                        aliquotItem.HasBeenPrinted = aliquot.HasBeenPrinted.GetValueOrDefault();
                        aliquotItem.ProcessingTypeID = aliquot.ProcessingTypeID ?? 0;

                        if (aliquot.VisitUnitTag != null)
                        {
                            aliquotItem.VisitUnitTag = aliquot.VisitUnitTag.Value;
                            // Display texts are chosen by exact culture. Cultures other than de-DE
                            // and en-GB leave the text empty.
                            if (CultureInfo.CurrentCulture.ToString().ToLower() == "de-de")
                                aliquotItem.VisitExpression = aliquot.VisitExpression_DE;

                            if (CultureInfo.CurrentCulture.ToString().ToLower() == "en-gb")
                                aliquotItem.VisitExpression = aliquot.VisitExpression;

                        }

                        if (aliquot.AliquotTypeID != null)
                        {
                            aliquotItem.AliquotTypeID = aliquot.AliquotTypeID.Value;
                            if (CultureInfo.CurrentCulture.ToString().ToLower() == "de-de")
                                aliquotItem.AliquotType = aliquot.AliquotType_DE;
                            else if (CultureInfo.CurrentCulture.ToString().ToLower() == "en-gb")
                                aliquotItem.AliquotType = aliquot.AliquotType;
                        }

                        if (aliquot.SampleID != null)
                        {
                            aliquotItem.SampleID = aliquot.SampleID.Value;
                        }

                        if (aliquot.Amount != null)
                        {
                            aliquotItem.Amount = aliquot.Amount.GetValueOrDefault();
                        }
                        if (aliquot.VolumeAmount != null)
                            aliquotItem.VolumeAmount = aliquot.VolumeAmount.GetValueOrDefault();

                        
                        if (aliquot.ShippingAddressID != null)
                            aliquotItem.ShippingAddressID = aliquot.ShippingAddressID.Value;

                        aliquotItem.ShippingDate = aliquot.ShippingDate;

                        if (aliquot.DateFrom != null)
                        {
                            aliquotItem.DateFrom = aliquot.DateFrom.Value;
                        }

                        if (aliquot.DateTo != null)
                        {
                            aliquotItem.DateTo = aliquot.DateTo.Value;
                        }

                        if (aliquot.DateTakenFromSample != null)
                        {
                            aliquotItem.DateTakenFromSample = aliquot.DateTakenFromSample.Value;
                            var date = aliquot.DateTakenFromSample.Value;
                            aliquotItem.DateTakenFromSampleDisplay = new DateTime(date.Year, date.Month, date.Day);
                        }

                        aliquotItem.IsDeleted = (aliquot.IsDeleted ?? false);

                        if (aliquot.IsAvailable != null)
                        {
                            aliquotItem.IsAvailable = aliquot.IsAvailable.Value;
                        }

                        if (aliquot.UnitID != null)
                        {
                            aliquotItem.AliquotUnit_DE = aliquot.AliquotUnit_DE;
                            aliquotItem.AliquotUnit_EN = aliquot.AliquotUnit_EN;
                            aliquotItem.UnitID = aliquot.UnitID.Value;
                        }

                        if (aliquot.UnitRestID != null)
                        {
                            aliquotItem.AliquotUnitRest_DE = aliquot.AliquotRestUnit_DE;
                            aliquotItem.AliquotUnitRest_EN = aliquot.AliquoResttUnit_EN;
                            aliquotItem.UnitRestID = aliquot.UnitRestID.Value;
                        }
                        if (aliquot.VolumeUnitID != null)
                        {
                            aliquotItem.VolumeUnit_DE = aliquot.VolumeUnit_DE;
                            aliquotItem.VolumeUnit_EN = aliquot.VolumeUnit_EN;
                            aliquotItem.VolumeUnitID = aliquot.VolumeUnitID.Value;
                        }
                        // Storage, box, rack, tower, temperature and type are filled only for
                        // aliquots with a sample material.
                        if (aliquot.SampleMaterialID != null)
                        {
                            if (aliquot.ContainerID != null)
                            {
                                aliquotItem.ContainerID = aliquot.ContainerID.Value;
                                if (CultureInfo.CurrentCulture.ToString().ToLower() == "en-gb")
                                    aliquotItem.Container = aliquot.ContainerDescription;
                                if (CultureInfo.CurrentCulture.ToString().ToLower() == "de-de")
                                    aliquotItem.Container = aliquot.ContainerDescription_DE;
                            }

                            if (aliquot.StorageID != null)
                            {
                                aliquotItem.StorageID = aliquot.StorageID.Value;
                            }

                            aliquotItem.BoxName = aliquot.BoxName;

                            if (aliquot.BoxID != null)
                            {
                                aliquotItem.BoxId = aliquot.BoxID.Value;
                            }
                            aliquotItem.PlaceName = aliquot.PlaceName;

                            if (aliquot.Row != null)
                            {
                                aliquotItem.Row = aliquot.Row.Value;
                            }
                            if (aliquot.Column != null)
                            {
                                aliquotItem.Column = aliquot.Column.Value;
                            }
                            if (aliquot.LocationID != null)
                            {
                                aliquotItem.LocationID = aliquot.LocationID.Value;
                                aliquotItem.Location = aliquot.Storage;
                                aliquotItem.Storage = aliquot.Storage;
                                // For local aliquots, LocationSender is reused to carry the
                                // aggregated location. Imported aliquots keep the sender's value.
                                if (aliquotItem.HasBeenSend == false)
                                    aliquotItem.LocationSender = aliquot.LocationAggregated;
                            }
                            aliquotItem.RackID = aliquot.RackId ?? 0;
                            aliquotItem.Rack = aliquot.Rack;
                            aliquotItem.TowerID = aliquot.TowerId ?? 0;
                            aliquotItem.Tower = aliquot.Tower;
                            decimal j;
                            // A temperature that is not parseable gives 0. Parsing follows the
                            // current culture.
                            decimal.TryParse(aliquot.Temperature, out j);

                            aliquotItem.Temperature = j;

                            if (aliquot.SampleTypeID != null)
                            {
                                aliquotItem.SampleTypeID = aliquot.SampleTypeID.Value;
                                if (CultureInfo.CurrentCulture.ToString().ToLower() == "de-de")
                                    aliquotItem.Type = aliquot.Type_DE;
                                else
                                    if (CultureInfo.CurrentCulture.ToString().ToLower() == "en-gb")
                                    aliquotItem.Type = aliquot.Type;
                            }
                        }

                        // Study fields need both StudyID and StudyDeclarationID. The group fields
                        // need only StudyID.
                        if (aliquot.StudyID != null)
                        {
                            if (aliquot.StudyDeclarationID != null)
                            {
                                aliquotItem.StudyID = aliquot.StudyID.Value;

                                if (aliquot.StudyDeclarationID != null)
                                    aliquotItem.StudyDeclarationID = aliquot.StudyDeclarationID.Value;

                                aliquotItem.StudyName = aliquot.StudyName;
                                
                                if (aliquot.StudySupervisionID != null)
                                {
                                    aliquotItem.StudySupervisionID = aliquot.StudySupervisionID.Value;
                                    if (aliquotItem.HasBeenSend == false)
                                    {
                                        aliquotItem.StudySuperviorCenter = aliquot.SupervisorName;
                                    }
                                }
                                
                            }

                            if (aliquot.StudyGroupID != null)
                            {
                                aliquotItem.StudyGroupID = aliquot.StudyGroupID.Value;
                                aliquotItem.StudyGroupName = aliquot.StudyGroupName;
                            }
                        }
                        if (aliquotItem.HasBeenSend == false)
                        {
                            // Uses the static step cache, so GetAliquotsFromDataBase must have
                            // filled it first. Otherwise this throws and the row is skipped
                            // through the inner catch.
                            var steps = LaboratoryHelper.AliquotProcessingSteps.Where(a => a.AliquotID == aliquot.AliquotID).ToList();
                            // Steps are summarised only when there are at least two. A single step
                            // leaves both the step text and the last step empty.
                            if (steps != null && steps.Count > 1)
                            {
                                foreach (var step in steps)
                                {
                                    var type = GarvedexRepository.Instance.ProcessingTypes.Where(t => t.ProcessingTypeID == step.ProcessingTypeID).FirstOrDefault();
                                    if (type != null)
                                    {
                                        // The list is always built from the German descriptions
                                        // and starts with "; ".
                                        aliquotItem.LastAliquotProcessingStepsSender = aliquotItem.LastAliquotProcessingStepsSender + "; " + type.Description_DE;
                                    }
                                }

                                // The latest step by Date is used. On equal dates, the one later
                                // in the list wins.
                                var stepp = steps.OrderBy(s => s.Date).Last();

                                var lastStepDescription = GarvedexRepository.Instance.ProcessingTypes.Where(p => p.ProcessingTypeID == stepp.ProcessingTypeID).FirstOrDefault();

                                switch (CultureInfo.CurrentCulture.ToString().ToLower())
                                {
                                    case "de-de":
                                        aliquotItem.AliquotProcessingStep = lastStepDescription?.Description_DE;
                                        break;
                                    case "en-gb":
                                        aliquotItem.AliquotProcessingStep = lastStepDescription?.Description;
                                        break;
                                }
                            }
                            
                        }
                        if (String.IsNullOrEmpty(aliquotItem.Tooltip) == false)
                        {
                            aliquotItem.IsTooltipFilled = true;
                        }

                        aliquotItem.SampleDrawing = aliquot.drawingLocation;
                        aliquotItem.SampleType = aliquot.samppleType;
                        aliquotList.Add(aliquotItem);
                    }
                    catch (Exception ex)
                    {
                        Logger.Log(ex);
                        Logger.Log("Error aliquot:" + idhelp);
                    }
                }

            }
            catch (Exception ex)
            {
                Logger.Log(ex);
            }
        }

        /// <summary>
        /// Executes the given Store Procedure
        /// </summary>
        /// <returns>The created milk samples</returns>
        public List<MilkSamplesCreated> ApplyDrawingSchemeMilk(int amount, int record)
        {
            var list = new List<MilkSamplesCreated>();
            try
            {
                list = Exec_sp_ApplyDrawingSchemeSamplesMilk(amount, record);
            }
            catch (Exception ex)
            {
                Logger.Log(ex.InnerException);
            }
            return list;
        }

        /// <summary>
        /// Runs the milk drawing scheme for one sample and returns the ids of the created aliquots
        /// from the first result column. Errors are logged and give an empty or partial list.
        /// </summary>
        public List<sp_ApplyDrawingSchemeMilk_Result> Exec_sp_ApplyDrawingSchemeMilk(int sampleID, int CurrUserID, int amount)
        {
            var list = new List<sp_ApplyDrawingSchemeMilk_Result>();
            try
            {
                var strConnection = new SqlConnectionStringBuilder(Definintions.Instance.CurrentSqlConnection) { InitialCatalog = Definintions.Instance.CurrentDatabase };
                SqlConnection sqlConnection1;
                sqlConnection1 = new SqlConnection(strConnection.ToString());

                if (sqlConnection1.State != ConnectionState.Open)
                    sqlConnection1.Open();

                using (SqlCommand cmd = new SqlCommand("sp_ApplyDrawingSchemeMilk", sqlConnection1))
                {
                    cmd.CommandType = CommandType.StoredProcedure;

                    cmd.Parameters.Add(new SqlParameter("@sampleId", SqlDbType.Int) { Value = sampleID });
                    cmd.Parameters.Add(new SqlParameter("@userId", SqlDbType.Int) { Value = CurrUserID });
                    cmd.Parameters.Add(new SqlParameter("@amountOFAliquots", SqlDbType.Int) { Value = amount });
                    var da = new SqlDataAdapter(cmd);
                    var dt = new DataTable();
                    da.Fill(dt);
                    foreach (DataRow dr in dt.Rows)
                    {
                        list.Add(new sp_ApplyDrawingSchemeMilk_Result
                        {
                            AliquotID = int.Parse(dr[0].ToString()),                       
                        });
                    }
                }
                sqlConnection1.Close();
            }
            catch (Exception ex)
            {
                Logger.Log(ex);
            }

            return list;
        }
        /// <summary>
        /// Creates milk samplings for a record under the current user. The ids come from the first
        /// result column.
        /// </summary>
        public List<MilkSamplesCreated> Exec_sp_ApplyDrawingSchemeSamplesMilk(int amount, int record)
        {
            var list = new List<MilkSamplesCreated>();
            try
            {
                var strConnection = new SqlConnectionStringBuilder(Definintions.Instance.CurrentSqlConnection) { InitialCatalog = Definintions.Instance.CurrentDatabase };
                SqlConnection sqlConnection1;
                sqlConnection1 = new SqlConnection(strConnection.ToString());

                if (sqlConnection1.State != ConnectionState.Open)
                    sqlConnection1.Open();

                using (SqlCommand cmd = new SqlCommand("sp_ApplyDrawingSchemeSamplesMilk", sqlConnection1))
                {
                    cmd.CommandType = CommandType.StoredProcedure;

                    cmd.Parameters.Add(new SqlParameter("@userId", SqlDbType.Int) { Value = Definintions.Instance.CurrentUserId });
                    cmd.Parameters.Add(new SqlParameter("@recordId", SqlDbType.Int) { Value = record });
                    cmd.Parameters.Add(new SqlParameter("@amount", SqlDbType.Int) { Value = amount });

                    var da = new SqlDataAdapter(cmd);
                    var dt = new DataTable();
                    da.Fill(dt);
                    foreach (DataRow dr in dt.Rows)
                    {
                        list.Add(new MilkSamplesCreated
                        {
                            BioSamplingID = int.Parse(dr[0].ToString())
                        });
                    }
                }
                sqlConnection1.Close();
            }
            catch (Exception ex)
            {
                Logger.Log(ex);
            }

            return list;
        }
        public List<sp_ApplyDrawingSchemeMilk_Result> ApplyAliquotsDrawingSchemeMilk(int amount, int sampleID)
        {
            var list = new List<sp_ApplyDrawingSchemeMilk_Result>();
            try
            {
                list = Exec_sp_ApplyDrawingSchemeMilk(sampleID, Definintions.Instance.CurrentUserId, amount);
            }
            catch (Exception ex)
            {
                Logger.Log(ex.InnerException);
            }
            return list;
        }

        /// <summary>
        /// Returns true only when the procedure ran without an exception. The helper signals
        /// success with -1 and failure with 0.
        /// </summary>
        public bool ApplyDrawingSchemeSP(int recordID, int sampleMaterialID, int studyDeclarationID, string drawingSchemeName, string visitExpression, int? studyGroupId)
        {
            try
            {
                var result = Exec_sp_ApplyDrawingScheme(drawingSchemeName, studyDeclarationID, visitExpression.ToString(), sampleMaterialID, studyGroupId ?? 0, Definintions.Instance.CurrentUserId, recordID);
                return (result == -1);
            }
            catch (Exception ex)
            {
                Logger.Log(ex);
                return false;
            }
        }
        /// <summary>
        /// Returns -1 on success and 0 on any exception. The list declared below is not used.
        /// </summary>
        public int Exec_sp_ApplyDrawingScheme(string drawingSchemeName, int studyDeclarationID, string visitExpression, int sampleMaterialID, int? studyGroupId, int CurrentUserId, int recordID)
        {
            var list = new List<MilkSamplesCreated>();
            try
            {
                var strConnection = new SqlConnectionStringBuilder(Definintions.Instance.CurrentSqlConnection) { InitialCatalog = Definintions.Instance.CurrentDatabase };
                SqlConnection sqlConnection1;
                sqlConnection1 = new SqlConnection(strConnection.ConnectionString);

                if (sqlConnection1.State != ConnectionState.Open)
                    sqlConnection1.Open();

                using (SqlCommand cmd = new SqlCommand("sp_ApplyDrawingScheme", sqlConnection1))
                {
                    cmd.CommandType = CommandType.StoredProcedure;

                    cmd.Parameters.Add(new SqlParameter("@drawingSchemeName", SqlDbType.NVarChar, 255) { Value = drawingSchemeName });
                    cmd.Parameters.Add(new SqlParameter("@studyDeclarationId", SqlDbType.Int) { Value = studyDeclarationID });
                    cmd.Parameters.Add(new SqlParameter("@visitExpression", SqlDbType.NVarChar, 255) { Value = visitExpression });
                    // This @sampleId parameter receives the sample material id.
                    cmd.Parameters.Add(new SqlParameter("@sampleId", SqlDbType.Int) { Value = sampleMaterialID });
                    cmd.Parameters.Add(new SqlParameter("@studyGroupId", SqlDbType.Int) { Value = studyGroupId });
                    cmd.Parameters.Add(new SqlParameter("@userId", SqlDbType.Int) { Value = CurrentUserId });
                    cmd.Parameters.Add(new SqlParameter("@recordId", SqlDbType.Int) { Value = recordID });
                    cmd.ExecuteNonQuery();                
                }

                sqlConnection1.Close();
            }
            catch (Exception ex)
            {
                Logger.Log(ex);
                return 0;
            }

            return -1;
        }

        /// <summary>
        /// Loads the request table through SqlClient. A DateTakenFromSample that is missing or
        /// unparsable keeps the previous row's date, because the variable is declared outside the
        /// loop.
        /// </summary>
        public static List<GetPatientTissueAliquotStudy_Result> Exec_GetPatientTissueAliquotStudy()
        {
            var list = new List<GetPatientTissueAliquotStudy_Result>();
            try
            {
                var strConnection = new SqlConnectionStringBuilder(Definintions.Instance.CurrentSqlConnection) { InitialCatalog = Definintions.Instance.CurrentDatabase };
                SqlConnection sqlConnection1;
                sqlConnection1 = new SqlConnection(strConnection.ConnectionString);

                if (sqlConnection1.State != ConnectionState.Open)
                    sqlConnection1.Open();

                using (SqlCommand cmd = new SqlCommand("GetPatientTissueAliquotStudy", sqlConnection1))
                {
                    cmd.CommandType = CommandType.StoredProcedure;                
                    SqlDataAdapter da = new SqlDataAdapter(cmd);
                    DataTable dt = new DataTable();
                    da.Fill(dt);

                    DateTime? dateTakenFromSample = null;
                    foreach (DataRow dr in dt.Rows)
                    {
                        DateTime dt1;
                        if (DateTime.TryParse(dr["DateTakenFromSample"].ToString(), out dt1))
                            dateTakenFromSample = dt1;

                        list.Add(new GetPatientTissueAliquotStudy_Result()
                        {
                            PatientID = dr["PatientID"] == DBNull.Value ? 0 : int.Parse(dr["PatientID"].ToString()),
                            GenderID = dr["GenderID"] == DBNull.Value ? 0 : int.Parse(dr["GenderID"].ToString()),
                            Gender = (dr["Gender"]).ToString(),
                            TissueID = dr["TissueID"] == DBNull.Value ? 0 : int.Parse(dr["TissueID"].ToString()),
                            Tissue = (dr["Tissue"]).ToString(),
                            AliquotID = dr["AliquotID"] == DBNull.Value ? 0 : int.Parse(dr["AliquotID"] == null ? "0" :dr["AliquotID"].ToString()),
                            AliquotTypeID = dr["AliquotTypeID"] == DBNull.Value ? 0 : int.Parse(dr["AliquotTypeID"].ToString()),
                            AliquotType = (dr["AliquotType"]).ToString(),
                            DateTakenFromSample = dateTakenFromSample,
                            StudyID = dr["StudyID"] == DBNull.Value ? 0 : int.Parse(dr["StudyID"].ToString()),
                            Study = (dr["Study"]).ToString(),
                        });
                    }
                }

                sqlConnection1.Close();
            }
            catch (Exception ex)
            {
                Logger.Log(ex);
            }
            return list;            
        }
        /// <summary>
        /// Creates a record for a clinic patient, starting now, with the current user responsible.
        /// No check is made for an existing record.
        /// </summary>
        public bool CreatePatientRecord(string patientID)
        {
            try
            {
                using (var context = m_entityFactory.CreateEntities())
                {
                    var record = context.DataBioRecords.Create();

                    if (record != null)
                    {
                        record.ClinicPID = patientID;
                        record.ExaminationStartDate = DateTime.Now;
                        record.ResponsibleID = Definintions.Instance.CurrentUserId;
                        context.DataBioRecords.Add(record);
                        context.SaveChanges();
                        return true;
                    }
                    return false;
                }
            }
            catch (Exception ex)
            {
                Logger.Log(ex);
                return false;
            }
        }
        /// <summary>
        /// Returns the record id, -1 when none exists, or -2 on an error.
        /// </summary>
        public int ExistsPatientRecord(string patientID)
        {
            try
            {
                using (var context = m_entityFactory.CreateEntities())
                {
                    var record = context.DataBioRecords.Where(x => x.ClinicPID == patientID).FirstOrDefault();
                    if (record != null)
                        return record.RecordID;
                    else
                        return -1;
                }
            }
            catch (Exception ex)
            {
                Logger.Log(ex);
                return -2;
            }
        }

        public bool ApplyDrawingSchemeSamplesSP(int studyDeclarationID, string drawingSchemeName, string visitExpression, int? studyGroupId, DateTime time, int recordId)
        {
            try
            {
                // -1 is the "no record" value returned by ExistsPatientRecord.
                if (recordId == -1)
                    return false;

                var result = Exec_sp_ApplyDrawingSchemeSamples(drawingSchemeName, studyDeclarationID, visitExpression, Definintions.Instance.CurrentUserId, recordId);
                return (result == -1);
            }
            catch (Exception ex)
            {
                Logger.Log(ex);
                return false;
            }
        }

        public int Exec_sp_ApplyDrawingSchemeSamples(string drawingSchemeName, int studyDeclarationID, string visitExpression, int CurrentUserId, int recordId)
        {
            var list = new List<MilkSamplesCreated>();
            try
            {
                // Unlike the other procedure calls, this uses the connection string as configured,
                // without forcing the current database.
                var strConnection = Definintions.Instance.CurrentSqlConnection;
                SqlConnection sqlConnection1;
                sqlConnection1 = new SqlConnection(strConnection);

                if (sqlConnection1.State != ConnectionState.Open)
                    sqlConnection1.Open();

                using (SqlCommand cmd = new SqlCommand("sp_ApplyDrawingSchemeSamples", sqlConnection1))
                {
                    cmd.CommandType = CommandType.StoredProcedure;

                    cmd.Parameters.Add(new SqlParameter("@drawingSchemeName", SqlDbType.NVarChar, 255) { Value = drawingSchemeName });
                    cmd.Parameters.Add(new SqlParameter("@studyDeclarationId", SqlDbType.Int) { Value = studyDeclarationID });
                    cmd.Parameters.Add(new SqlParameter("@visitExpression", SqlDbType.NVarChar, 255) { Value = visitExpression });
                    cmd.Parameters.Add(new SqlParameter("@userId", SqlDbType.Int) { Value = CurrentUserId });
                    cmd.Parameters.Add(new SqlParameter("@recordId", SqlDbType.Int) { Value = recordId });
                    cmd.ExecuteNonQuery();          
                }

                sqlConnection1.Close();
            }
            catch (Exception ex)
            {
                Logger.Log(ex);
                return 0;
            }
            return -1;
        }

        public bool ExistsLabroutLetter(int studydeclarationID)
        {
            try
            {
                using (var context = m_entityFactory.CreateEntities())
                {
                    var count = context.DataBioStudyProcessingSteps.Where(a => a.StudyDeclarationID == studydeclarationID).Count();                        

                    if (count > 0)
                       return true;
                    else
                        return false;
                }
            }
            catch (Exception ex)
            {               
                Logger.Log(ex);
                return false;
            }
        }

        /// <summary>
        /// Each aliquot is saved in its own context, so a failure midway leaves the earlier ones
        /// marked as printed. The UI state is changed only after a successful save.
        /// </summary>
        public bool SavePrintingInformation(List<Aliquot> aliquots)
        {
            try
            {
                foreach (var aliquot in aliquots)
                {
                    using (var context = m_entityFactory.CreateEntities())
                    {
                        var aliq = context.DataBioAliquots.Where(a => a.AliquotID == aliquot.AliquotID).FirstOrDefault();
                        aliq.HasBeenPrinted = (int?)1;
                        aliq.PrintedByOperator = Definintions.Instance.CurrentUserId;
                        context.SaveChanges();
                        aliquot.VisibilityNotPrinted = Visibility.Collapsed;
                        aliquot.VisibilityPrinted = Visibility.Visible;
                    }
                }
                return true;
            }
            catch (Exception ex)
            {
                Logger.Log(ex);
                return false;
            }
        }
        public bool SavePrintingInformation(List<Sample> samples)
        {
            try
            {
                foreach (var sample in samples)
                {
                    using (var context = m_entityFactory.CreateEntities())
                    {
                        var samp = context.DataBioSampleMaterial.Where(a => a.SampleMaterialID == sample.SampleMaterialID).FirstOrDefault();
                        samp.HasBeenPrinted = (int?)1;
                        samp.PrintedByOperator = Definintions.Instance.CurrentUserId;
                        context.SaveChanges();
                        sample.VisibilityNotPrinted = Visibility.Collapsed;
                        sample.VisibilityPrinted = Visibility.Visible;
                    }
                }
                return true;
            }
            catch (Exception ex)
            {
                Logger.Log(ex);
                return false;
            }
        }

        /// <summary>
        /// Creates the current patient's record when it is missing, then adds a sampling and a
        /// material, with keys taken as max+1.
        /// </summary>
        public bool AddSample()
        {
            try
            {
                using (var context = m_entityFactory.CreateEntities())
                {
                    var recordCount = 1;
                    DataBioRecords record;
                    if (context.DataBioRecords.Where(r => r.ClinicPID == Definintions.Instance.CurrentPatientID.ToString()).Count() == 0)
                    {
                        record = context.DataBioRecords.Create();
                        record.ClinicPID = Definintions.Instance.CurrentPatientID.ToString();
                        record.ExaminationStartDate = DateTime.Now;

                        int recdID = 1;

                        if (context.DataBioRecords != null && context.DataBioRecords.Count() != 0)
                        {
                            // New keys are taken as max+1 inside one context, with no lock. Two
                            // clients saving at once can compute the same id.
                            recdID = context.DataBioRecords.Max(r => r.RecordID) + 1;
                        }

                        record.RecordID = recdID;
                        context.DataBioRecords.Add(record);
                    }
                    else
                    {
                        //ich will diesen, er ist aktuell
                        record = context.DataBioRecords.Where(r => r.ClinicPID == Definintions.Instance.CurrentPatientID.ToString()).FirstOrDefault();
                    }

                    if (context.DataBioSampling != null && context.DataBioSampling.Count() != 0)
                    {
                        // The same max+1 scheme is used for BioSamplingID. The sampling row and
                        // the material row share this value, which links them.
                        recordCount = context.DataBioSampling.Max(m => m.BioSamplingID) + 1;
                    }

                    var bioSample = context.DataBioSampling.Create();
                    bioSample.RecordID = record.RecordID;                   
                    bioSample.BioSamplingID = recordCount;
                    bioSample.SamplingDateTimeBegin = DateTime.Now;
                    bioSample.SamplingDateTimeEnd = DateTime.Now;
                    bioSample.IsAvailable = true;
                    bioSample.CreatorID = Definintions.Instance.CurrentUserId;
                    bioSample.OperatorID = Definintions.Instance.CurrentUserId;
                    context.DataBioSampling.Add(bioSample);

                    var id = 1;
                    if (context.DataBioSampleMaterial != null && context.DataBioSampleMaterial.Count() != 0)
                    {
                        id = context.DataBioSampleMaterial.Max(m => m.SampleMaterialID) + 1;
                    }
                    var material = context.DataBioSampleMaterial.Create();
                    material.BioSamplingID = recordCount;
                    material.ApplyRulebook = 0;
                    material.SampleMaterialID = id;
                    material.OperatorId = Definintions.Instance.CurrentUserId;
                    context.DataBioSampleMaterial.Add(material);

                    var milksample = context.DataMilkSample.Create();
                    milksample.BioSamplingID = recordCount;

                    context.SaveChanges();
                    return true;
                }
            }
            catch (Exception ex)
            {
                Logger.Log(ex);
                return false;
            }
        }
        /// <summary>
        /// Status codes: 0 means success and 1 means an exception. 21 and 22 mean saving or copying
        /// the sample failed. 31 and 32 mean saving or copying the aliquot failed.
        /// </summary>
        public int SaveEditedSampleAliquot(Aliquot aliquot, Sample sample, ProcessingStep processing, List<ProcessingStep> processingSteps, int aliquotNumber = 0)
        {
            try
            {
                // SampleID -1 marks a new sample to copy. Any other value marks an existing sample
                // to update.
                if (sample != null && sample.SampleID != -1)
                {
                    if (!SaveSample(sample))
                        return 21;
                }
                if (sample != null && sample.SampleID == -1)
                {
                    if (!AddSampleCopy(sample))
                        return 22;
                }

                // AliquotID -1 marks a new aliquot to copy. Both 0 and -1 skip the plain save.
                if (aliquot != null && aliquot.AliquotID != 0 && aliquot.AliquotID != -1)
                {
                    if (!SaveAliquot(aliquot, processing))
                        return 31;
                }
                // aliquotNumber sets how many copies AddCopy makes. With the default 0, no row is
                // created.
                if (aliquot != null && aliquot.AliquotID == -1)
                {
                    if (!AddCopy(aliquot, sample, aliquotNumber, processingSteps))
                        return 32;
                }

                return 0;
            }
            catch (Exception ex)
            {
                Logger.Log(ex);
                return 1;
            }
        }

        /// <summary>
        /// Returns the highest MilkRecipientID after saving, which is assumed to be the new row. It
        /// returns -1 on an error.
        /// </summary>
        public int SaveForeinRecipient(DataMilkRecipient recipient)
        {
            try
            {
                using (var context = m_entityFactory.CreateEntities())
                {
                    var record = context.DataMilkRecipient.Create();

                    record.Birthday = recipient.Birthday;
                    record.IsOwnChild = recipient.IsOwnChild;
                    record.MilkPatientID = Definintions.Instance.CurrentInternalPatientID;
                    record.MilkRecipientID = recipient.MilkRecipientID;
                    record.PatientIDRecipient = recipient.PatientIDRecipient;
                    record.RecipientID = recipient.RecipientID;

                    context.DataMilkRecipient.Add(record);
                    context.SaveChanges();

                    var max = context.DataMilkRecipient.Max(x => x.MilkRecipientID);
                    return max;
                }
            }
            catch (Exception ex)
            {
                Logger.Log(ex);
                return -1;
            }
        }

        /// <summary>
        /// The CopySample procedure result is treated as success only when it is -1.
        /// </summary>
        public bool AddSampleCopySP(Sample sample)
        {
            try
            {
                using (var context = m_entityFactory.CreateEntities())
                {
                    int result = context.CopySample(sample.SampleMaterialID, sample.RecordID, sample.ClinicPId, Definintions.Instance.CurrentUserId);
                    return (result == -1);
                }
                
            }
            catch (Exception ex)
            {
                Logger.Log(ex);
                return false;
            }
        }
        public bool AddSampleCopy(Sample sample)
        {
            try
            {
                using (var context = m_entityFactory.CreateEntities())
                {
                    int recordCount = 1;
                    int idBio = 1;

                    // The lookup uses the current patient, but a newly created record takes its
                    // ClinicPID from the sample passed in.
                    if (context.DataBioRecords.Where(r => r.ClinicPID == Definintions.Instance.CurrentPatientID.ToString()).Count() == 0)
                    {
                        var record = context.DataBioRecords.Create();
                        record.ClinicPID = sample.ClinicPId;
                        record.ExaminationStartDate = sample.DecresseDateComplete;                        
                        record.ResponsibleID = sample.ResponsibleID;

                        if (context.DataBioRecords != null)
                        {
                            // This Max runs only when the table is not null, which the context
                            // property always is. An empty table therefore throws here, and the
                            // method returns false.
                            idBio = context.DataBioRecords.Max(r => r.RecordID) + 1;
                        }
                        record.RecordID = idBio;
                        context.DataBioRecords.Add(record);
                    }
                    else
                    {
                        var record = context.DataBioRecords.Where(r => r.ClinicPID == Definintions.Instance.CurrentPatientID.ToString()).FirstOrDefault();
                        idBio = record.RecordID;
                    }

                    if (context.DataBioSampling != null)
                    {
                        recordCount = context.DataBioSampling.Max(m => m.BioSamplingID) + 1;
                    }

                    var bioSample = context.DataBioSampling.Create();
                    bioSample.RecordID = idBio;                   
                    bioSample.BioSamplingID = recordCount;
                    bioSample.SamplingDateTimeBegin = sample.SamplingDateTimeBegin;
                    bioSample.SamplingDateTimeEnd = sample.SamplingDateTimeEnd;
                    bioSample.Notes = sample.Notes;
                    bioSample.OperatorID = Definintions.Instance.CurrentUserId;
                    bioSample.CreatorID = Definintions.Instance.CurrentUserId;
                    bioSample.VisitExpression = sample.VisitExpression;
                    bioSample.VisitUnit = sample.VisitUnit;
                    context.DataBioSampling.Add(bioSample);

                    var id = 1;
                    if (context.DataBioSampleMaterial != null)
                    {
                        id = context.DataBioSampleMaterial.Max(m => m.SampleMaterialID) + 1;
                    }

                    var material = context.DataBioSampleMaterial.Create();
                    material.BioSamplingID = recordCount;
                    material.SampleMaterialID = id;
                    material.Amount = sample.Amount;
                    material.AmountFreezing = sample.TimesOfFreezing;
                    material.ContainerID = sample.ContainerID;
                    material.LocationID = sample.LocationID;
                    // An empty Residue leaves the column unset. A null Residue also passes this
                    // test and converts to 0, and non-numeric text throws.
                    if (sample.Residue != String.Empty)
                        material.Residue = Convert.ToDecimal(sample.Residue);
                    material.ResidueUnitID = sample.ResidueUnitID;
                    material.SampleStorageID = sample.SampleStorageID;
                    material.SampleTypeID = sample.SampleTypeID;
                    material.UnitID = sample.Unitid;
                    material.Comment = sample.Comment;
                    material.TissueID = sample.TissueID;
                    context.DataBioSampleMaterial.Add(material);

                    var milksample = context.DataMilkSample.Create();
                    milksample.BestBeforeDate = sample.MilkSample.BestBeforeDate;
                    milksample.BioSamplingID = recordCount;
                    milksample.DefrostedAfterPasteurizationOn = sample.MilkSample.DefrostedAfterPasteurizationOn;
                    milksample.DefrostedOn = sample.MilkSample.DefrostedOn;
                    milksample.Discard = sample.MilkSample.Discard;
                    milksample.DiscardingPersonID = sample.MilkSample.DiscardingPersonID;
                    milksample.DrawingPersonID = sample.MilkSample.DrawingPersonID;
                    milksample.DrawnOn = sample.MilkSample.DrawnOn;
                    milksample.FrozenAfterPasteurizationOn = sample.MilkSample.FrozenAfterPastorizationOn;
                    milksample.FrozenOn = sample.MilkSample.FrozenOn;
                    milksample.HasMicrobiology = Convert.ToInt32(sample.MilkSample.HasMicrobiology);
                    milksample.HasMicrobiologyAfterPasteurization = Convert.ToInt32(sample.MilkSample.HasMicrobiologyAfterPasteurization);
                    milksample.IsFedRaw = Convert.ToInt32(sample.MilkSample.IsFedRaw);
                    milksample.IssuesOn = sample.MilkSample.IssuedOn;
                    milksample.MilkSampleID = sample.MilkSample.MilkSampleID;
                    milksample.PumpedOn = sample.MilkSample.PumpedOn;
                    milksample.Released = sample.MilkSample.Released;
                    milksample.SampleStatusID = sample.MilkSample.SampleStatus;
                    milksample.UseAfterPasteurization = sample.MilkSample.UseAfterPasteurization;
                    milksample.UsageID = sample.MilkSample.UsageID;
                    milksample.PasteurisatorID = sample.MilkSample.PasteurisatorID;
                    milksample.DurationPasteurization = sample.MilkSample.DurationPasteurization;
                    context.DataMilkSample.Add(milksample);

                    context.SaveChanges();
                    return true;
                }
            }
            catch (Exception ex)
            {
                Logger.Log(ex);
                return false;
            }
        }

        /// <summary>
        /// Updates the record, the sampling, the material and, in milk mode, the milk row, saving
        /// after each step. A later failure does not undo the earlier saves.
        /// </summary>
        public bool SaveSample(Sample sample)
        {
            try
            {
                using (var context = m_entityFactory.CreateEntities())
                {
                    var record = context.DataBioRecords.Where(r => r.RecordID == sample.RecordID).FirstOrDefault();
                    if (record != null)
                    {
                        record.ClinicPID = sample.ClinicPId;
                        record.ResponsibleID = sample.ResponsibleID;
                        context.SaveChanges();
                    }

                    // The sampling is matched on both its id and the record id, so a sample moved
                    // to another record is not updated.
                    var bioSample = context.DataBioSampling.Where(s => s.BioSamplingID == sample.SampleID && s.RecordID == sample.RecordID).FirstOrDefault();
                    if (bioSample != null)
                    {
                        bioSample.Notes = sample.Notes;
                        if (Definintions.Instance.IsMilk)
                        {
                            // Begin and end dates with year 1801 or year 1 are not written, so the
                            // stored values are kept. Non-milk mode below writes them
                            // unconditionally.
                            if (sample.SamplingDateTimeBegin.Year != 1801 && sample.SamplingDateTimeBegin.Year != 1)
                                bioSample.SamplingDateTimeBegin = sample.SamplingDateTimeBegin;

                            if (sample.SamplingDateTimeEnd.Year != 1801 && sample.SamplingDateTimeEnd.Year != 1)
                                bioSample.SamplingDateTimeEnd = sample.SamplingDateTimeEnd;
                        }
                        if (Definintions.Instance.IsNotMilk)
                        {                           
                            bioSample.SamplingDateTimeBegin = sample.SamplingDateTimeBegin;
                            bioSample.SamplingDateTimeEnd = sample.SamplingDateTimeEnd;
                        }
                        bioSample.IsAvailable = sample.IsAvailable;
                        bioSample.IsFromOwnLab = sample.IsFromOwnLab ? 1 : 0;
                        bioSample.Time = sample.Time;
                        bioSample.LabID = sample.LabID;
                        bioSample.Folderpath = sample.Folderpath;
                        bioSample.VisitUnit = sample.VisitUnit;
                        bioSample.VisitExpression = sample.VisitExpression;
                        context.SaveChanges();
                    }
                    var material = context.DataBioSampleMaterial.Where(m => m.BioSamplingID == sample.SampleID).FirstOrDefault();
                    if (material != null)
                    {
                        material.Amount = sample.Amount;
                        material.ApplyRulebook = sample.ApplyRulebook ? 1 : 0;
                        material.ContainerID = sample.ContainerID;
                        material.ResidueUnitID = sample.ResidueUnitID;
                        // The material is found by BioSamplingID, and the sample's material id is
                        // then written back into it.
                        material.SampleMaterialID = sample.SampleMaterialID;
                        material.SampleStorageID = sample.SampleStorageID;
                        material.SampleTypeID = sample.SampleTypeID;
                        material.UnitID = sample.Unitid;
                        material.AmountFreezing = sample.TimesOfFreezing;
                        material.LocationID = sample.LocationID;
                        material.Comment = sample.Comment;
                        material.TissueID = sample.TissueID;
                        // A FirstFreezingDate with year 1 is the default DateTime. It is skipped
                        // so that it never overwrites a stored date.
                        if (sample.FirstFreezingDate.Year != 1)
                            material.FirstFreezingDate = sample.FirstFreezingDate;                        
                        context.SaveChanges();
                    }
                    if (Definintions.Instance.IsMilk)
                    {
                        var milksample = context.DataMilkSample.Where(x => x.BioSamplingID == sample.SampleID).FirstOrDefault();
                        if (milksample == null)
                        {
                            // A missing milk row is created and re-read first, so the fields below
                            // always have a target.
                            var item = context.DataMilkSample.Create();
                            item.BioSamplingID = sample.SampleID;
                            context.DataMilkSample.Add(item);
                            context.SaveChanges();

                            milksample = context.DataMilkSample.Where(c => c.BioSamplingID == sample.SampleID).FirstOrDefault();
                        }
                        if (milksample != null)
                        {
                            // Every milk date in this block is written only when its year is
                            // neither 1801 nor 1. An unset date in the UI therefore never
                            // overwrites a stored date.
                            if (sample.MilkSample.BestBeforeDate.Year.ToString() != "1801" && sample.MilkSample.BestBeforeDate.Year.ToString() != "1")
                                milksample.BestBeforeDate = sample.MilkSample.BestBeforeDate;

                            milksample.BioSamplingID = sample.MilkSample.BioSamplingID;

                            if (sample.MilkSample.DefrostedAfterPasteurizationOn.Year.ToString() != "1801" && sample.MilkSample.DefrostedAfterPasteurizationOn.Year.ToString() != "1")
                                milksample.DefrostedAfterPasteurizationOn = sample.MilkSample.DefrostedAfterPasteurizationOn;
                            if (sample.MilkSample.DefrostedOn.Year.ToString() != "1801" && sample.MilkSample.DefrostedOn.Year.ToString() != "1")
                                milksample.DefrostedOn = sample.MilkSample.DefrostedOn;

                            milksample.Discard = sample.MilkSample.Discard;
                            milksample.DiscardingPersonID = sample.MilkSample.DiscardingPersonID;
                            milksample.DrawingPersonID = sample.MilkSample.DrawingPersonID;

                            if (sample.MilkSample.DrawnOn.Year.ToString() != "1801" && sample.MilkSample.DrawnOn.Year.ToString() != "1")
                                milksample.DrawnOn = sample.MilkSample.DrawnOn;

                            if (sample.MilkSample.FrozenAfterPastorizationOn.Year.ToString() != "1801" && sample.MilkSample.FrozenAfterPastorizationOn.Year.ToString() != "1")
                                milksample.FrozenAfterPasteurizationOn = sample.MilkSample.FrozenAfterPastorizationOn;

                            if (sample.MilkSample.FrozenOn.Year.ToString() != "1801" && sample.MilkSample.FrozenOn.Year.ToString() != "1")
                                milksample.FrozenOn = sample.MilkSample.FrozenOn;

                            milksample.HasMicrobiology = Convert.ToInt32(sample.MilkSample.HasMicrobiology);
                            milksample.HasMicrobiologyAfterPasteurization = Convert.ToInt32(sample.MilkSample.HasMicrobiologyAfterPasteurization);
                            milksample.IsFedRaw = Convert.ToInt32(sample.MilkSample.IsFedRaw);
 
                            if (sample.MilkSample.IssuedOn.Year.ToString() != "1801" && sample.MilkSample.IssuedOn.Year.ToString() != "1")
                                milksample.IssuesOn = sample.MilkSample.IssuedOn;

                            if (sample.MilkSample.PumpedOn.Year.ToString() != "1801" && sample.MilkSample.PumpedOn.Year.ToString() != "1")
                                milksample.PumpedOn = sample.MilkSample.PumpedOn;

                            if (sample.MilkSample.Released.Year.ToString() != "1801" && sample.MilkSample.Released.Year.ToString() != "1")
                                milksample.Released = sample.MilkSample.Released;
                            
                            milksample.SampleStatusID = sample.MilkSample.SampleStatus;
                            milksample.UseAfterPasteurization = sample.MilkSample.UseAfterPasteurization;
                            milksample.PasteurisatorID = sample.MilkSample.PasteurisatorID;
                            milksample.UsageID = sample.MilkSample.UsageID;
                            if (sample.MilkSample.MibiDate.Year.ToString() != "1801" && sample.MilkSample.MibiDate.Year.ToString() != "1")
                                milksample.MibiDate = sample.MilkSample.MibiDate;

                            if (sample.MilkSample.SecondMibiDate.Year.ToString() != "1801" && sample.MilkSample.SecondMibiDate.Year.ToString() != "1")
                                milksample.SecondMibiDate = sample.MilkSample.SecondMibiDate;

                            milksample.HasMicrobiology = Convert.ToInt32(sample.MilkSample.HasMicrobiology);

                            if (sample.MilkSample.PasteurizationDate.Year.ToString() != "1801" && sample.MilkSample.PasteurizationDate.Year.ToString() != "1")
                                milksample.PasteurizationDate = sample.MilkSample.PasteurizationDate;

                            if (sample.MilkSample.MicrobiologyAfterPasteurization.Year.ToString() != "1801" && sample.MilkSample.MicrobiologyAfterPasteurization.Year.ToString() != "1")
                                milksample.MicrobiologyAfterPasteurization = sample.MilkSample.MicrobiologyAfterPasteurization;

                            // DurationPasteurization is stored as a time of day on the 1900-01-01
                            // base date, not as the date the user picked. Only the hours and
                            // minutes survive.
                            milksample.DurationPasteurization = AddTime(sample.MilkSample.DurationPasteurization);
 
                            milksample.Temperature = sample.MilkSample.Temperature;
                            milksample.RecipientID = sample.MilkSample.MilkRecipientID;
                            milksample.RecipientIDSecondChild = sample.MilkSample.SecondRecipientID;
                            milksample.RecipientIDThirdChild = sample.MilkSample.ThirdRecipientID;
                            milksample.RecipientIDFourthChild = sample.MilkSample.FourthRecipientID;
                            milksample.RecipientIDForeignChild = sample.MilkSample.ForeignRecipientID;
                            milksample.RecipientID = sample.MilkSample.MilkRecipientID;
                        }                        
                        context.SaveChanges();
                    }
                    return true;
                }
            }
            catch (Exception ex)
            {
                Logger.Log(ex);
                return false;
            }
        }

        /// <summary>
        /// Builds a time-only value on a fixed 1900-01-01 base date. Only the time of day of the
        /// input is kept. For example, 2024-05-03 00:30 becomes 1900-01-01 00:30. A null input
        /// gives midnight of that base date. The parse assumes a day-first date format.
        /// </summary>
        private DateTime AddTime(DateTime? dt)
        {
            DateTime result = DateTime.Parse("01.01.1900 00:00:00");
            try
            {
                if (dt != null)
                    result = result + ((DateTime)dt).TimeOfDay;
            }
            catch
            {
            }
            return result;
        }

        public bool SaveAliquot(Aliquot aliqout, ProcessingStep processingStep)
        {
            try
            {
                if (aliqout != null)
                {
                    aliqout.IsExanded = true;
                    // A SampleID of 0 stops the save, but IsExanded has already been set.
                    if (aliqout.SampleID == 0)
                        return false;
                    using (var context = m_entityFactory.CreateEntities())
                    {
                        // The match needs both AliquotID and SampleMaterialID. If either differs,
                        // the aliquot fields are not updated, but the storage, study and step
                        // updates below still run.
                        var aliquot = context.DataBioAliquots.Where(a => a.AliquotID == aliqout.AliquotID && a.SampleMaterialID == aliqout.SampleMaterialID).FirstOrDefault();
                        if (aliquot != null)
                        {
                            aliquot.Amount = aliqout.Amount;
                            aliquot.VolumeAmount = aliqout.VolumeAmount;
                            aliquot.Comment = aliqout.Comment;
                            aliquot.HasWarning = ((String.IsNullOrEmpty(aliqout.Warning) == false || aliqout.WarningID != 0) ? 1 : 0);
                            aliquot.WarningMessage = aliqout.Warning;
                            aliquot.WarningClassificationID = aliqout.WarningID;
                            aliquot.ContainerID = aliqout.ContainerID;

                            aliquot.DateFrom = aliqout.DateFrom;
                            aliquot.DateTakenFromSample = aliqout.DateTakenFromSample;
                            // DateTo is written only when it is not before the stored DateFrom,
                            // which was set on the line above. An earlier end date keeps the old
                            // value.
                            if (aliqout.DateTo >= aliquot.DateFrom)
                            {
                                aliquot.DateTo = aliqout.DateTo;
                            }
                            aliquot.IsAvailable = aliqout.IsAvailable;
                            aliquot.ProcessingTypeID = aliqout.ProcessingTypeID;
                            aliquot.SampleTypeID = aliqout.SampleTypeID;
                            aliquot.StorageID = aliqout.StorageID;
                            aliquot.UnitID = aliqout.UnitID;
                            aliquot.VolumeUnitID = aliqout.VolumeUnitID;
                            aliquot.ShippingAddressID = aliqout.ShippingAddressID;
                            aliquot.Visit = aliqout.Visit;
                            aliquot.VisitUnitTag = aliqout.VisitUnitTag;
                            aliquot.AliquotTypeID = aliqout.AliquotTypeID;
                            aliquot.ProcessingStepHash = aliqout.ProcessingHashCode;
                            aliquot.TimesOfFreezing = aliqout.TimesOfFreezing;
                            aliquot.Mutation = aliqout.Mutation;
                            aliquot.IsDelivery = Convert.ToInt32(aliqout.IsDelivery);
                            aliquot.DeliveryComment = aliqout.DeliveryComment;
                            aliquot.IsVisibleForSearch = Convert.ToInt32(aliqout.IsVisibleForSearch);
                            aliquot.AmountRest = aliqout.AmountRest;
                            aliquot.UnitRestID = aliqout.UnitRestID;
                            context.SaveChanges();
                        }

                        var storage = context.DataBioStorages.Where(s => s.AliquotID == aliqout.AliquotID).FirstOrDefault();
                        if (storage != null)
                        {
                            // A LocationID of 0 leaves the location, rack and tower unchanged.
                            // Within a location, a rack or tower id of 0 also leaves that part
                            // unchanged.
                            if ((aliqout.LocationID != 0))
                            {                               
                                storage.LocationID = aliqout.LocationID;
                                if (aliqout.RackID != 0)
                                {
                                    storage.RackId = aliqout.RackID;
                                    storage.RackName = aliqout.Rack;
                                }
                                if (aliqout.TowerID != 0)
                                {
                                    storage.TowerId = aliqout.TowerID;
                                    storage.TowerName = aliqout.Tower;
                                }
                            }

                            storage.ContainerID = aliqout.ContainerID;
                            storage.DateFrom = aliqout.DateFrom;
                            // This compares against the aliquot entity. If no aliquot row matched,
                            // it is null and the catch returns false.
                            if (aliqout.DateTo >= aliquot.DateFrom)
                            {
                                storage.DateTo = aliqout.DateTo;
                            }
                            storage.BoxID = aliqout.BoxId;
                            storage.BoxName = aliqout.BoxName;
                            // With no place name, the position is cleared completely, so an
                            // aliquot never keeps a row or column without a place.
                            if (!String.IsNullOrEmpty(aliqout.PlaceName))
                            {
                                storage.PlaceName = aliqout.PlaceName;
                                storage.Column = aliqout.Column;
                                storage.Row = aliqout.Row;
                            }
                            else
                            {
                                storage.PlaceName = null;
                                storage.Column = null;
                                storage.Row = null;
                            }

                            if (aliqout.ResponsiblesList != null && aliqout.ResponsiblesList.Count() > 0)
                            {
                                // Only the last responsible in the list is stored.
                                storage.ResponsibleID = aliqout.ResponsiblesList.Last();
                            }

                            context.SaveChanges();
                        }

                        var select = context.DataBioStudy.Where(s => s.AliquotID == aliqout.AliquotID).FirstOrDefault();
                        if (select != null)
                        {
                            select.AliquotID = aliqout.AliquotID;
                            select.StudyDeclarationID = aliqout.StudyDeclarationID;
                            select.StudyGroupID = aliqout.StudyGroupID;
                        }

                        // A processing step is appended on every save. It is timestamped now and
                        // attributed to the current user, not to the step's own responsible.
                        if (processingStep != null)
                        {
                            var step = context.DataBioAliquotProcessingSteps.Create();
                            step.AliquotID = aliqout.AliquotID;
                            step.Comment = processingStep.Comment;
                            step.Date = DateTime.Now;
                            step.ProcessingTypeID = processingStep.ProcessingTypeID;
                            step.ResponsibleID = Definintions.Instance.CurrentUserId;
                            step.StudyDeclarationID = processingStep.StudyDeclarationID;
                            step.ProcessingDate = processingStep.ProcessingDate;
                            step.ProcessingTime = processingStep.ProcessingTime;

                            context.DataBioAliquotProcessingSteps.Add(step);
                            context.SaveChanges();
                        }
                        context.SaveChanges();


                        return true;
                    }
                }
                return false;
            }
            catch (Exception ex)
            {
                Logger.Log(ex);
                return false;
            }
        }

        public bool AddCopySP(Aliquot aliquot, Sample selectedSample, int iterations)
        {
            try
            {
                using (var context = m_entityFactory.CreateEntities())
                {
                    int result = context.CopyAliquot(aliquot.AliquotID, aliquot.StudyDeclarationID, aliquot.SampleID, iterations, selectedSample.RecordID, selectedSample.ResponsibleID, Definintions.Instance.CurrentUserId, aliquot.IsProcessingStepsEdited ? 1 : 0);
                    return (result == -1);
                }
            }
            catch (Exception ex)
            {
                Logger.Log(ex);
                return false;
            }
        }

        public bool AddCopy(Aliquot aliquotCopy, Sample selectedSample, int aliquotNumber, List<ProcessingStep> processingStep)
        {
            try
            {
                using (var context = m_entityFactory.CreateEntities())
                {
                    // id starts at the current maximum and is incremented before each use. With
                    // max 120 and aliquotNumber 3, the storage and study rows get 121, 122 and
                    // 123.
                    int id = 1;
                    if (context.DataBioAliquots != null)
                    {
                        // Max on an empty table throws. The catch then returns false and nothing
                        // is saved.
                        id = context.DataBioAliquots.Max(a => a.AliquotID);
                    }

                    for (int i = 0; i < aliquotNumber; i++)
                    {
                        id++;

                        var aliquot = context.DataBioAliquots.Create();
                        aliquot.SampleMaterialID = aliquotCopy.SampleID;
                        aliquot.SampleTypeID = aliquotCopy.SampleTypeID;
                        aliquot.SampleMaterialID = aliquotCopy.SampleMaterialID;
                        aliquot.AliquotTypeID = aliquotCopy.AliquotTypeID;
                        aliquot.DateFrom = aliquotCopy.DateFrom;
                        aliquot.DateTakenFromSample = aliquotCopy.DateTakenFromSample;
                        // A DateTo with year 1801 is left unset on both the aliquot and its
                        // storage row.
                        if (aliquotCopy.DateTo.Year.ToString() != "1801")
                        {
                            aliquot.DateTo = aliquotCopy.DateTo;
                        }
                        aliquot.IsAvailable = aliquotCopy.IsAvailable;
                        aliquot.Amount = aliquotCopy.Amount;
                        aliquot.VolumeAmount = aliquotCopy.VolumeAmount;
                        aliquot.UnitID = aliquotCopy.UnitID;
                        aliquot.VolumeUnitID = aliquotCopy.VolumeUnitID;
                        aliquot.Comment = aliquotCopy.Comment;
                        aliquot.Visit = aliquotCopy.Visit;
                        aliquot.VisitUnitTag = aliquotCopy.VisitUnitTag;
                        aliquot.ContainerID = aliquotCopy.ContainerID;
                        aliquot.ProcessingStepHash = aliquotCopy.ProcessingHashCode;
                        aliquot.OperatorID = Definintions.Instance.CurrentUserId;
                        aliquot.CreatorID = Definintions.Instance.CurrentUserId;
                        aliquot.Mutation = aliquotCopy.Mutation;
                        context.DataBioAliquots.Add(aliquot);


                        var storage = context.DataBioStorages.Create();
                        // Storage and study rows are linked by this computed id, not by the key
                        // the database assigns to the aliquot. The two match only if the database
                        // hands out max+1.
                        storage.AliquotID = id;
                        storage.DateFrom = aliquotCopy.DateFrom;
                        storage.ContainerID = aliquotCopy.ContainerID;
                        if (aliquotCopy.DateTo.Year.ToString() != "1801")
                        {
                            storage.DateTo = aliquotCopy.DateTo;
                        }
                        storage.BoxName = aliquotCopy.BoxName;
                        storage.BoxID = aliquotCopy.BoxId;
                        storage.LocationDescription = aliquotCopy.Location;
                        storage.LocationID = aliquotCopy.LocationID;
                        storage.RackName = aliquotCopy.Rack;
                        storage.RackId = aliquotCopy.RackID;
                        storage.Temperature = aliquotCopy.Temperature;
                        storage.ResponsibleID = aliquotCopy.ResponsibleId;
                        storage.TowerId = aliquotCopy.TowerID;
                        storage.TowerName = aliquotCopy.Tower;                        
                        context.DataBioStorages.Add(storage);

                        var select = context.DataBioStudy.Create();
                        select.AliquotID = id;
                        select.LastChangedAt = DateTime.Now;
                        select.LastChangedBy = Definintions.Instance.CurrentUserId.ToString();
                        select.Comment = aliquotCopy.StudyComment;
                        select.StudyDeclarationID = aliquotCopy.StudyDeclarationID;
                        select.StudyGroupID = aliquotCopy.StudyGroupID;
                        context.DataBioStudy.Add(select);
                        // Saving inside the loop commits each copy on its own. A failure partway
                        // through leaves the earlier copies in place.
                        context.SaveChanges();

                        var team = context.LookupBioExaminerTeam.Create();
                        team.RecordID = selectedSample.RecordID;
                        team.ResponsibleID = selectedSample.ResponsibleID;
                        context.LookupBioExaminerTeam.Add(team);

                        if (processingStep != null)
                        {
                            foreach (var step in processingStep)
                            {
                                var stepEntry = context.DataBioAliquotProcessingSteps.Create();
                                stepEntry.AccordingToSOP = (int)Convert.ToInt16(step.SOPDone);
                                stepEntry.AliquotID = id;
                                stepEntry.ChemicalID = step.ChemicalID;
                                if (step.ChemicalObject != null)
                                {
                                    if (step.ChemicalObject.ExpirationDate.HasValue)
                                        stepEntry.ChemicalExpirationDate = step.ChemicalObject.ExpirationDate;

                                    stepEntry.ChemicalLotNo = step.ChemicalObject.LotNo;

                                    if (step.ChemicalObject.PreparationDate.HasValue)
                                        stepEntry.ChemicalPreparationDate = step.ChemicalObject.PreparationDate;
                                }
                                stepEntry.Comment = step.Comment;

                                // The default DateTime (year 1) is stored as 1900-01-01 instead.
                                stepEntry.ProcessingDate = (step.ProcessingDate == new DateTime(1,1,1) ? new DateTime(1900,1,1) : step.ProcessingDate);

                                stepEntry.ProcessingTime = step.Time.ToString();

                                stepEntry.ProcessingTypeID = step.ProcessingTypeID;
                                stepEntry.ResponsibleID = step.ResponsibleID;
                                stepEntry.StudyDeclarationID = step.StudyDeclarationID;
                                stepEntry.Validation = step.SelectedEvaluation;
                                stepEntry.Value = step.Value;
                                context.DataBioAliquotProcessingSteps.Add(stepEntry);

                                context.SaveChanges();
                            }
                        }
                        context.SaveChanges();
                    }

                    // After the loop this holds the id of the last copy. If aliquotNumber is 0 it
                    // holds the previous maximum.
                    Definintions.Instance.CurrentAliquotID = id;

                    return true;
                }
            }
            catch (Exception ex)
            {
                Logger.Log(ex);
                return false;
            }
        }

        /// <summary>
        /// Throws if the list contains nulls, because there is no catch here. The method always
        /// returns true when it finishes.
        /// </summary>
        public bool ChangeSampleLocation(LookupBioLocations location, List<int> sampleIDs)
        {
            using (var context = m_entityFactory.CreateEntities())
            {
                var samples =
                    context.DataBioSampleMaterial.Where(s => sampleIDs.Contains((int)s.BioSamplingID)).ToList();
                samples.ForEach(s => s.LocationID = location.LocationID);
                context.SaveChanges();
            }
            return true;
        }
        public bool ChangeSampleLocationdDrawing(LookupBioTissues dawing, List<int> sampleIDs)
        {
            using (var context = m_entityFactory.CreateEntities())
            {
                var samples =
                    context.DataBioSampleMaterial.Where(s => sampleIDs.Contains((int)s.BioSamplingID)).ToList();
                samples.ForEach(s => s.TissueID = dawing.LookupBioTissueID);
                context.SaveChanges();
            }
            return true;
        }


        /// <summary>
        /// A value of -1 keeps the current volume, and a null unit keeps the current unit.
        /// </summary>
        public bool ChangeAliquotVolume(LookupBioUnits unit, decimal volumeAmount, List<int> aliquotIDs)
        {
            try
            {
                using (var context = m_entityFactory.CreateEntities())
                {
                    var aliquots = context.DataBioAliquots.Where(a => aliquotIDs.Contains(a.AliquotID)).ToList();
                    foreach (var aliquot in aliquots)
                    {
                        if (unit != null)
                            aliquot.VolumeUnitID = unit.UnitID;
                        if (volumeAmount != -1)
                            aliquot.VolumeAmount = volumeAmount;
                    }

                    context.SaveChanges();
                }
                return true;
            }
            catch (Exception ex)
            {
                Logger.Log(ex);
                return false;
            }      
        }

        /// <summary>
        /// A value of -1 keeps the current amount, and a null unit keeps the current unit.
        /// </summary>
        public bool ChangeAliquotAmountUnit(LookupBioUnits unit, decimal amount, List<int> aliquotIDs)
        {
            try
            {
                using (var context = m_entityFactory.CreateEntities())
                {
                    var aliquots = context.DataBioAliquots.Where(a => aliquotIDs.Contains(a.AliquotID)).ToList();

                    aliquots.ForEach(a =>
                    {
                        if (unit != null)
                            a.UnitID = unit.UnitID;
                        if (amount != -1)
                            a.Amount = amount;
                    });

                    context.SaveChanges();
                }
                return true;
            }
            catch (Exception ex)
            {
                Logger.Log(ex);
                return false;
            }
        }

        public bool ChangeIsAvailable(bool available, List<int> aliquotIDs)
        {
            try
            {
                using (var context = m_entityFactory.CreateEntities())
                {
                    var aliquots = context.DataBioAliquots.Where(a => aliquotIDs.Contains(a.AliquotID)).ToList();

                    aliquots.ForEach(a =>
                    {
                        a.IsAvailable = available;
                    });

                    context.SaveChanges();
                }
                return true;
            }
            catch (Exception ex)
            {
                Logger.Log(ex);
                return false;
            }
        }

        /// <summary>
        /// One step is added per aliquot, each saved separately. Only the date, the time text, the
        /// type and the study are stored.
        /// </summary>
        public bool AddProcessingMassEdit(ProcessingStep step, DateTime date, DateTime time, List<int> aliquotIDs)
        {
            try
            {
                using (var context = m_entityFactory.CreateEntities())
                {
                    foreach (var id in aliquotIDs)
                    {
                        var stepEntry = context.DataBioAliquotProcessingSteps.Create();
                        stepEntry.AliquotID = id;
                        stepEntry.ProcessingDate = date;
                        stepEntry.ProcessingTime = time.ToString();
                        stepEntry.ProcessingTypeID = step.ProcessingTypeID;
                        stepEntry.ResponsibleID = Definintions.Instance.CurrentUserId;
                        stepEntry.StudyDeclarationID = step.StudyDeclarationID;
                        context.DataBioAliquotProcessingSteps.Add(stepEntry);
                        context.SaveChanges();
                    }
                }
                return true;
            }
            catch (Exception ex)
            {
                Logger.Log(ex);
                return false;
            }
        }
        public bool DeleteProcessingStep(ProcessingStep processingStep, int aliquotID)
        {
            try
            {
                using (var context = m_entityFactory.CreateEntities())
                {
                    var step = context.DataBioAliquotProcessingSteps.Where(p => p.AliquotID == aliquotID && p.AliquotProcessingStepID == processingStep.AliquotProcessingStepID).FirstOrDefault();
                    if (step != null)
                    {
                        context.DataBioAliquotProcessingSteps.Remove(step);
                        context.SaveChanges();
                        return true;
                    }
                    return false;
                }
            }
            catch (Exception ex)
            {
                Logger.Log(ex);
                return false;
            }
        }
        public bool ChangeRack(string rack, List<int> aliquotIDs)
        {
            try
            {
                using (var context = m_entityFactory.CreateEntities())
                {
                    var storages = context.DataBioStorages.Where(s => aliquotIDs.Contains((int)s.AliquotID)).ToList();
                    storages.ForEach(a => a.RackName = (rack));
                    context.SaveChanges();
                }
                return true;
            }
            catch (Exception ex)
            {
                Logger.Log(ex);
                return false;
            }
        }

        /// <summary>
        /// An unknown box changes nothing but still returns true. Moving into a box clears the
        /// place and the shipment placement, so aliquots land unplaced.
        /// </summary>
        public bool ChangeBox(int boxID, List<int> aliquotIDs)
        {
            try
            {
                using (var context = m_entityFactory.CreateEntities())
                {
                    var box = context.GetBoxData(boxID).FirstOrDefault();
                    if (box != null)
                        context.DataBioStorages.Where(s => aliquotIDs.Contains((int)s.AliquotID)).ToList().ForEach(s =>
                        {
                            s.BoxID = box.BoxID;
                            s.BoxName = box.BoxName;
                            s.AmountBoxColumns = box.AmountBoxColumns;
                            s.AmountBoxRows = box.AmountBoxRows;
                            s.LocationID = box.LocationID;
                            s.TowerId = box.TowerID;
                            s.TowerName = box.TowerName;
                            s.RackId = box.RackID;
                            s.RackName = box.RackName;
                            s.Row = null;
                            s.Column = null;
                            s.PlaceName = null;
                            s.IsShippmentPlacement=null;
                        });
                    context.SaveChanges();
                }
                return true;
            }
            catch (Exception ex)
            {
                Logger.Log(ex);
                return false;
            }
        }

        public bool ChangeAmount(string amount, List<int> aliquotIDs)
        {
            try
            {
                using (var context = m_entityFactory.CreateEntities())
                {

                    var aliquots = context.DataBioAliquots.Where(a => aliquotIDs.Contains(a.AliquotID)).ToList();
                    // The amount is parsed in the current culture. Text that cannot be parsed
                    // throws before anything is saved.
                    aliquots.ForEach(a => a.Amount = Convert.ToDecimal(amount));

                    context.SaveChanges();
                }
                return true;
            }
            catch (Exception ex)
            {
                Logger.Log(ex);
                return false;
            }
        }

        public bool ChangeDate(string date, List<int> aliquotIDs)
        {
            try
            {
                using (var context = m_entityFactory.CreateEntities())
                {
                    var aliquots = context.DataBioAliquots.Where(a => aliquotIDs.Contains(a.AliquotID)).ToList();
                    aliquots.ForEach(a =>
                    {
                        a.DateTakenFromSample = Convert.ToDateTime(date);
                        a.DateFrom = Convert.ToDateTime(date);
                    });

                    context.SaveChanges();
                }
                return true;
            }
            catch (Exception ex)
            {
                Logger.Log(ex);
                return false;
            }
        }

        /// <summary>
        /// Blank comment or warning text keeps the stored text. The classification is always
        /// overwritten, and a null clears it.
        /// </summary>
        public bool ChangeComment(List<int> aliquotIDs, string comment, string warning, LookupWarningClassification warningClass)
        {
            try
            {
                using (var context = m_entityFactory.CreateEntities())
                {
                    var aliquots = context.DataBioAliquots.Where(a => aliquotIDs.Contains(a.AliquotID)).ToList();
                    aliquots.ForEach(a =>
                    {
                        if (String.IsNullOrWhiteSpace(comment) == false)
                            a.Comment = comment;
                        if (String.IsNullOrWhiteSpace(warning) == false)
                            a.WarningMessage = warning;
                        a.WarningClassificationID = warningClass?.WarningID;
                    });
                    
                    context.SaveChanges();
                }
                return true;
            }
            catch (Exception ex)
            {
                Logger.Log(ex);
                return false;
            }
        }

        public bool ChangeContainer(LookupBioSampleContainer container, List<int> aliquotIDs)
        {
            try
            {
                using (var context = m_entityFactory.CreateEntities())
                {
                    var aliquots = context.DataBioAliquots.Where(a => aliquotIDs.Contains(a.AliquotID)).ToList();
                    aliquots.ForEach(a => a.ContainerID = container.ContainerID);
                    context.SaveChanges();
                }
                return true;
            }
            catch (Exception ex)
            {
                Logger.Log(ex);
                return false;
            }
        }

        /// <summary>
        /// Changing the study clears the study group, because groups belong to a study.
        /// </summary>
        public bool ChangeStudy(LookupBioStudyDeclaration study, List<int> aliquotIDs)
        {
            try
            {
                using (var context = m_entityFactory.CreateEntities())
                {
                    var aliquots = context.DataBioStudy.Where(a => aliquotIDs.Contains((int)a.AliquotID)).ToList();
                    aliquots.ForEach(a =>
                    {
                        a.StudyDeclarationID = study.StudyDeclarationID;
                        a.StudyGroupID = null;
                    });
                    context.SaveChanges();
                }
                return true;
            }
            catch (Exception ex)
            {
                Logger.Log(ex);
                return false;
            }
        }

        public bool ChangeVisit(string _visit, LookupBioVisitExpression expression, List<int> aliquotIDs)
        {
            try
            {
                using (var context = m_entityFactory.CreateEntities())
                {
                    var aliquots = context.DataBioAliquots.Where(a => aliquotIDs.Contains(a.AliquotID)).ToList();

                    aliquots.ForEach(a =>
                    {
                        a.Visit = _visit;
                        a.VisitUnitTag = expression.VisitExpressionUid;
                    });
                    context.SaveChanges();
                }
                return true;
            }
            catch (Exception ex)
            {
                Logger.Log(ex);
                return false;
            }
        }

        /// <summary>
        /// The rack must not be null. A null tower clears the tower fields.
        /// </summary>
        public bool ChangeAliquotLocation(List<Aliquot> aliquots, LookupBioLocations location, DataBioLocationTowers tower, DataBioRacks rack)
        {
            try
            {
                var aliquotIDs = aliquots.Select(b => b.AliquotID).ToList();
                using (var context = m_entityFactory.CreateEntities())
                {
                    var storages =
                    context.DataBioStorages.Where(s => s.AliquotID != null && aliquotIDs.Contains((int)s.AliquotID)).ToList();

                    storages.ForEach(s =>
                    {
                        s.LocationID = location.LocationID;
                        s.RackId = rack.RackID;
                        s.RackName = rack.Name;
                        s.TowerId = tower?.TowerID;
                        s.TowerName = tower?.Name;
                    });

                    context.SaveChanges();
                }

                return true;
            }
            catch (Exception ex)
            {
                Logger.Log(ex);
                return false;
            }
        }

        /// <summary>
        /// The monitored flag is not used. The given user id is always stored as the monitor.
        /// </summary>
        public bool SaveMoninitoring(bool monitored, int userID, int aliquotId)
        {
            try
            {
                using (var context = m_entityFactory.CreateEntities())
                {
                    var aliquot = context.DataBioAliquots.Where(a => a.AliquotID == aliquotId).FirstOrDefault();
                    if (aliquot != null)
                    {
                        aliquot.MonitorID = userID;
                        context.SaveChanges();
                        return (true);
                    }
                    return false;
                }
            }
            catch (Exception ex)
            {
                Logger.Log(ex);
                return false;
            }
        }

        public bool SaveMoninitoringSample(bool monitored, int userID, int sampleID)
        {
            try
            {
                using (var context = m_entityFactory.CreateEntities())
                {
                    var sample = context.DataBioSampling.Where(s => s.BioSamplingID == sampleID).FirstOrDefault();
                    if (sample != null)
                    {
                        sample.MonitorID = userID;
                        context.SaveChanges();
                        return (true);
                    }
                    return false;
                }
            }
            catch (Exception ex)
            {
                Logger.Log(ex);
                return false;
            }
        }

        /// <summary>
        /// The new aliquot gets today's dates, and its storage and study rows use the max+1 id. The
        /// static step cache is reloaded afterwards.
        /// </summary>
        public bool AddAliquot(Sample sample, ProcessingStep processingStep)
        {
            try
            {
                using (var context = m_entityFactory.CreateEntities())
                {
                    var id = 1;
                    if (context.DataBioAliquots != null && context.DataBioAliquots.Count() != 0)
                    {
                        id = context.DataBioAliquots.Max(a => a.AliquotID) + 1;
                    }

                    var aliquot = context.DataBioAliquots.Create();
                    aliquot.SampleMaterialID = sample.SampleID;
                    aliquot.SampleTypeID = sample.SampleTypeID;
                    aliquot.SampleMaterialID = sample.SampleMaterialID;
                    aliquot.DateFrom = DateTime.Now;
                    aliquot.DateTakenFromSample = DateTime.Now;
                    aliquot.DateTo = DateTime.Now;
                    aliquot.IsAvailable = true;
                    aliquot.OperatorID = Definintions.Instance.CurrentUserId;
                    aliquot.CreatorID = Definintions.Instance.CurrentUserId;
                    aliquot.TimesOfFreezing = aliquot.TimesOfFreezing;
                    aliquot.IsDelivery = 0;
                    aliquot.DeliveryComment = string.Empty;

                    context.DataBioAliquots.Add(aliquot);

                    var storage = context.DataBioStorages.Create();
                    storage.AliquotID = id;
                    storage.DateFrom = DateTime.Now;                    
                    storage.DateTo = DateTime.Now;
                    context.DataBioStorages.Add(storage);

                    var select = context.DataBioStudy.Create();
                    select.AliquotID = id;
                    select.LastChangedAt = DateTime.Now;
                    select.LastChangedBy = Definintions.Instance.CurrentUserId.ToString();
                    context.DataBioStudy.Add(select);
                    context.SaveChanges();

                    var team = context.LookupBioExaminerTeam.Create();
                    team.RecordID = sample.RecordID;
                    team.ResponsibleID = sample.ResponsibleID;
                    context.LookupBioExaminerTeam.Add(team);

                    if (processingStep != null)
                    {
                        var step = context.DataBioAliquotProcessingSteps.Create();
                        step.AliquotID = aliquot.AliquotID;
                        step.Comment = processingStep.Comment;
                        
                        step.Date = DateTime.Now;
                        step.ProcessingTypeID = processingStep.ProcessingTypeID;

                        step.ResponsibleID = Definintions.Instance.CurrentUserId;
                        step.StudyDeclarationID = processingStep.StudyDeclarationID;
                        context.DataBioAliquotProcessingSteps.Add(step);
                        context.SaveChanges();
                    }

                    context.SaveChanges();
                    AliquotProcessingSteps = context.DataBioAliquotProcessingSteps.ToList();
                    return true;
                }
            }
            catch (Exception ex)
            {
                Logger.Log(ex);
                return false;
            }
        }

        /// <summary>
        /// Aliquots are soft-deleted with the user and date, then freed from their box positions.
        /// The two saves are separate steps.
        /// </summary>
        public bool DeleteAliquots(List<int> aliquotIDs)
        {
            try
            {
                using (var context = m_entityFactory.CreateEntities())
                {
                    var aliquots = context.DataBioAliquots.Where(a => aliquotIDs.Contains(a.AliquotID)).ToList();

                    aliquots.ForEach(a =>
                    {
                        a.IsDeleted = true;
                        a.DeleteUserId = Definintions.Instance.CurrentUserId;
                        a.DeleteDate = DateTime.Today;
                    });

                    context.SaveChanges();

                    var storages = context.DataBioStorages.Where(a => aliquotIDs.Contains((int)a.AliquotID)).ToList();
                    storages.ForEach(s =>
                                {
                                    s.PlaceName = null;
                                    s.Row = null;
                                    s.Column = null;
                                    s.AmountBoxRows = null;
                                    s.AmountBoxColumns = null;
                                });
                    context.SaveChanges();
                }
                return true;
            }
            catch (Exception ex)
            {
                Logger.Log(ex);
                return false;
            }
        }

        /// <summary>
        /// Deletion is done by the RemoveSample procedure, and -1 means success.
        /// </summary>
        public bool DeleteSample(int sampleId)
        {
            try
            {
                using (var context = m_entityFactory.CreateEntities())
                {
                    int result = context.RemoveSample(sampleId, Definintions.Instance.CurrentUserId);
                    return (result == -1);
                }
            }
            catch (Exception ex)
            {
                Logger.Log(ex);
                return false;
            }
        }
        /// <summary>
        /// Marks the aliquot as unavailable and records the address. A null address clears it.
        /// </summary>
        public bool DiscontinueAliquot(int aliqoutId, int? shippingAddesseID)
        {
            try
            {
                using (var context = m_entityFactory.CreateEntities())
                {
                    var aliquot = context.DataBioAliquots.Where(a => a.AliquotID == aliqoutId).FirstOrDefault();

                    if (aliquot != null)
                    {
                        aliquot.IsAvailable = false;
                        aliquot.ShippingAddressID = shippingAddesseID;
                        context.SaveChanges();
                        return true;
                    }
                    return false;
                }
            }
            catch (Exception ex)
            {
                Logger.Log(ex);
                return false;
            }
        }
        public void LoadLinkedStuyIds()
        {
            using (var context = m_entityFactory.CreateEntities())
            {
                LinkedStudyIDs = context.DataBioPatientLinkedStudyIDs.ToList();
            }
        }

        /// <summary>
        /// Falls back to the aliquot's own study PID unless a linked id exists for this patient and
        /// declaration. LoadLinkedStuyIds must have run first.
        /// </summary>
        public string LinkedAliquotStudyToPatientStudyId(string patientClinicId, Aliquot aliquot)
        {
            try
            {
                using (var context = m_entityFactory.CreateEntities())
                {
                    var pid = aliquot.StudyPID;

                    var declaration =
                        GarvedexRepository.Instance.StudyDeclarations.Where(s => s.StudyDeclarationID == aliquot.StudyDeclarationID)
                            .Select(s => s.Declaration)
                            .FirstOrDefault();

                    if (declaration != null)
                    {
                        var pa = LaboratoryHelper.LinkedStudyIDs.Where(i => i.PatientID == patientClinicId && i.StudyDeclaration == declaration).FirstOrDefault();
                        if (pa != null)
                            pid = pa.StudyID;
                    }

                    return pid;
                }
            }
            catch (Exception ex)
            {
                Logger.Log(ex);
                return Definintions.Instance.CurrentPatientStudyID;
            }
        }
        public string LinkedAliquotStudyToPatientStudyId(string patientClinicId, QrCodeStudyItem aliquot)
        {
            try
            {
                using (var context = m_entityFactory.CreateEntities())
                {
                    var pid = aliquot.StudyPID;

                    var declaration =
                        GarvedexRepository.Instance.StudyDeclarations.Where(s => s.StudyDeclarationID == aliquot.StudyDeclarationID)
                            .Select(s => s.Declaration)
                            .FirstOrDefault();

                    if (declaration != null)
                    {
                        var pa = LaboratoryHelper.LinkedStudyIDs.Where(i => i.PatientID == patientClinicId && i.StudyDeclaration == declaration).FirstOrDefault();
                        if (pa != null)
                            pid = pa.StudyID;
                    }

                    return pid;
                }
            }
            catch (Exception ex)
            {
                Logger.Log(ex);
                return Definintions.Instance.CurrentPatientStudyID;
            }
        }

        /// <summary>
        /// Creates a shipment row or updates the existing one, dated today. Only a new row is
        /// added to the context.
        /// </summary>
        public bool DiscontinueAliquot(int aliqoutId, ShippingAddresse shippingAddess, LookupBioShippmentKind shippmentKind, LookupBioReasonForShippment reasonsForShippment, string shippmentComment)
        {
            try
            {
                using (var context = m_entityFactory.CreateEntities())
                {
                    var aliquot = context.DataBioAliquots.Where(a => a.AliquotID == aliqoutId).FirstOrDefault();

                    if (aliquot != null)
                    {
                        aliquot.IsAvailable = false;
                        aliquot.ShippingAddressID = shippingAddess?.ShippingAddressID;

                        context.SaveChanges();

                        var shipment =
                            context.DataBioAliquotShippment.Where(a => a.AliquotID == aliqoutId).FirstOrDefault();

                        if (shipment == null)
                            shipment = context.DataBioAliquotShippment.Add(context.DataBioAliquotShippment.Create());

                        shipment.AliquotID = aliqoutId;
                        shipment.Comment = shippmentComment;
                        shipment.ReasonForShippmentID = reasonsForShippment?.ReasonForShippmentID;
                        shipment.ShippmentKindID = shippmentKind?.ShippmentKindID;
                        shipment.ShippingDate = DateTime.Today;
                        shipment.UserID = Definintions.Instance.CurrentUserId;

                        context.SaveChanges();

                        return true;
                    }
                    return false;
                }
            }
            catch (Exception ex)
            {
                Logger.Log(ex);
                return false;
            }
        }

        /// <summary>
        /// Only aliquots that have a place in the box are shipped. Unplaced entries in the box stay
        /// available.
        /// </summary>
        public bool DiscontinueBox(DataBioBoxes box, LookupBioShippmentKind shippingKind, LookupBioReasonForShippment shippingReason, ShippingAddresse adress, string shippingComment)
        {
            if (box == null)
                return false;
            try
            {
                using (var context = m_entityFactory.CreateEntities())
                {

                    var aliquotIDs = context.DataBioStorages.Where(s => s.BoxID == box.BoxID && !string.IsNullOrEmpty(s.PlaceName)).ToList().Select(s => s.AliquotID).ToList();

                    context.DataBioAliquots.Where(a => aliquotIDs.Contains(a.AliquotID)).ToList().ForEach(a =>
                    {
                        a.IsAvailable = false;
                        a.ShippingAddressID = adress?.ShippingAddressID;
                    });
                    context.SaveChanges();

                    foreach (var item in aliquotIDs)
                    {
                        int aID = (int)item;

                        var shipment = context.DataBioAliquotShippment.Where(a => a.AliquotID == aID).FirstOrDefault();

                        if (shipment == null)
                            shipment = context.DataBioAliquotShippment.Add(context.DataBioAliquotShippment.Create());

                        shipment.AliquotID = aID;
                        shipment.Comment = shippingComment;
                        shipment.ReasonForShippmentID = shippingReason?.ReasonForShippmentID;
                        shipment.ShippmentKindID = shippingKind?.ShippmentKindID;
                        shipment.ShippingDate = DateTime.Today;
                        shipment.UserID = Definintions.Instance.CurrentUserId;
                        context.SaveChanges();
                    }

                    context.SaveChanges();
                    return true;
                }
            }
            catch (Exception ex)
            {
                Logger.Log(ex);
                return false;
            }
        }

        /// <summary>
        /// -1 asks the procedure for all types.
        /// </summary>
        public List<GetPatientTissueAliquotStudy_Result> FillTabelForRequestWindow()
        {
            var list = new List<GetPatientTissueAliquotStudy_Result>();
            using (var context = m_entityFactory.CreateEntities())
            {
                return context.GetPatientTissueAliquotStudy(-1).ToList();
            }
        }

        public List<GetPatientTissueAliquotStudy_Result> FillTabelForRequestWindow(int typeID)
        {
            var list = new List<GetPatientTissueAliquotStudy_Result>();
            using (var context = m_entityFactory.CreateEntities())
            {
                return context.GetPatientTissueAliquotStudy(typeID).ToList();
            }
        }
    }
}
