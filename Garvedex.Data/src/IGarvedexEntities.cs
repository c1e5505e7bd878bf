/*
 * Declares an Entity Framework 6 data-access contract. IDbContext carries saving, entry tracking,
 * raw SQL and the connection string. IGarvedexEntities extends it with one IDbSet per table and
 * typed methods that return ObjectResult<T> rows or int results. IEntityFactory hands out
 * IGarvedexEntities instances. Because callers see only interfaces, any class implementing them,
 * such as a test double, can stand in for the real context. Every instance is disposable, so
 * whoever obtains one from CreateEntities should dispose it once its work is saved.
 */
using System;
using System.Data.Entity;
using System.Data.Entity.Infrastructure;
using System.Data.SqlClient;
using System.Data.Entity.Core.Objects;
using System.Data.Entity.Core.Objects.DataClasses;
using System.Linq;

namespace Garvedex.Data
{
    /// <summary>
    /// SaveChanges and both Entry overloads have the same signatures as EF's DbContext members, so
    /// a class deriving from DbContext satisfies them without restating them; the connection, flag
    /// and SQL members have to be written by the implementer.
    /// </summary>
    public interface IDbContext : IDisposable
    {
        int SaveChanges();
        /// <summary>
        /// The generic overload gives a typed entry whose Property and Reference accessors take
        /// lambdas; the non-generic one below serves callers that hold the entity only as object.
        /// </summary>
        DbEntityEntry<TEntity> Entry<TEntity>(TEntity entity) where TEntity : class;
        DbEntityEntry Entry(object entity);
        string ConnectionString { get; set; }

        /// <summary>
        /// No DbContext member carries this name, so an implementer must supply it, and what
        /// setting it changes is decided there.
        /// </summary>
        bool AutoDetectChangedEnabled { get; set; }
        /// <summary>
        /// Both overloads return void, so callers get no affected-row count back from a raw
        /// command.
        /// </summary>
        void ExecuteSqlCommand(string p, params object[] o);
        void ExecuteSqlCommand(string p);
    }

    /// <summary>
    /// Callers obtain contexts through this factory instead of constructing them, and own and
    /// dispose each instance they receive.
    /// </summary>
    public interface IEntityFactory
    {
        IGarvedexEntities CreateEntities();
    }

    public interface IGarvedexEntities : IDbContext, IDisposable
    {
        /// <summary>
        /// Tables are typed as IDbSet&lt;T&gt; rather than DbSet&lt;T&gt;, so an implementation can
        /// supply its own set objects, and every set has a setter, so a set can also be replaced
        /// after construction.
        /// </summary>
        IDbSet<DataAdditionPatientIdenfications> DataAdditionPatientIdenfications { get; set; }
        IDbSet<DataAdresses> DataAdresses { get; set; }
        IDbSet<DataPatients> DataPatients { get; set; }
        IDbSet<DataUsers> DataUsers { get; set; }
        IDbSet<SystemPatientsInUse> SystemPatientsInUse { get; set; }
        IDbSet<SystemDBVersion> SystemDBVersion { get; set; }

        IDbSet<DataMilkBankPatient> DataMilkBankPatient { get; set; }
        IDbSet<DataMilkSample> DataMilkSample { get; set; }
        IDbSet<DataMilkRecipient> DataMilkRecipient { get; set; }

        IDbSet<LookupMilkPasteurisator> LookupMilkPasteurisator { get; set; }
        IDbSet<LookupMilkUsage> LookupMilkUsage { get; set; }
        IDbSet<LookupMilkUsageAfterPasteurisation> LookupMilkUsageAfterPasteurisation { get; set; }
        IDbSet<LookupMilkSetting> LookupMilkSetting { get; set; }
        IDbSet<LookupMilkCMVStatus> LookupMilkCMVStatus { get; set; }

        IDbSet<LookupFamilyStatus> LookupFamilyStatus { get; set; }
        IDbSet<LookupGender> LookupGender { get; set; }
        IDbSet<LookupNationalities> LookupNationalities { get; set; }
        IDbSet<LookupReligions> LookupReligions { get; set; }
        IDbSet<LookupUniverstityHospitals> LookupUniverstityHospitals { get; set; }

        IDbSet<DataBioRecords> DataBioRecords { get; set; }
        IDbSet<DataBioSampleMaterial> DataBioSampleMaterial { get; set; }
        IDbSet<DataBioSampling> DataBioSampling { get; set; }
        IDbSet<DataBioAliquots> DataBioAliquots { get; set; }
        IDbSet<DataBioStorages> DataBioStorages { get; set; }
        IDbSet<DataBioStudy> DataBioStudy { get; set; }
        IDbSet<DataBioSampleStorages> DataBioSampleStorages { get; set; }
        IDbSet<DataBioAliquotProcessingSteps> DataBioAliquotProcessingSteps { get; set; }
        IDbSet<DataBioShippingAddresses> DataBioShippingAddresses { get; set; }
        IDbSet<DataBioStudyShippingAddresses> DataBioStudyShippingAddresses { get; set; }
        IDbSet<DataBioAliquotDataSender> DataBioAliquotDataSender { get; set; }
        IDbSet<DataBioDrawingSchemes> DataBioDrawingSchemes { get; set; }
        IDbSet<DataBioDrawingSchemeSamples> DataBioDrawingSchemeSamples { get; set; }
        IDbSet<DataBioBoxes> DataBioBoxes { get; set; }
        IDbSet<DataBioAliquotShippment> DataBioAliquotShippment { get; set; }
        IDbSet<DataBioStudyShippment> DataBioStudyShippment { get; set; }
        IDbSet<DataBioPatientLinkedStudyIDs> DataBioPatientLinkedStudyIDs { get; set; }
        IDbSet<DataBioRacks> DataBioRacks { get; set; }
        IDbSet<DataBioLocationTowers> DataBioLocationTowers { get; set; }
        IDbSet<LookupBioExaminerTeam> LookupBioExaminerTeam { get; set; }
        IDbSet<LookupBioProcessingTypes> LookupBioProcessingTypes { get; set; }
        IDbSet<LookupBioResponsibles> LookupBioResponsibles { get; set; }
        IDbSet<LookupBioSampleContainer> LookupBioSampleContainer { get; set; }
        IDbSet<LookupBioSampleTypes> LookupBioSampleTypes { get; set; }
        IDbSet<LookupBioUnits> LookupBioUnits { get; set; }
        IDbSet<LookupBioLocations> LookupBioLocations { get; set; }
        IDbSet<LookupBioStudySupervisor> LookupBioStudySupervisor { get; set; }
        IDbSet<LookupBioAliquotProcessingSteps> LookupBioAliquotProcessingSteps { get; set; }
        IDbSet<LookupBioStudyDeclaration> LookupBioStudyDeclaration { get; set; }
        IDbSet<DataBioStudyProcessingSteps> DataBioStudyProcessingSteps { get; set; }
        IDbSet<LookupBioDinA4Receivers> LookupBioDinA4Receivers { get; set; }
        IDbSet<LookupBioVisitExpression> LookupBioVisitExpression { get; set; }
        IDbSet<LookupBioReasonForShippment> LookupBioReasonForShippment { get; set; }
        IDbSet<LookupBioShippmentKind> LookupBioShippmentKind { get; set; }
        IDbSet<LookupBioTissues> LookupBioTissues { get; set; }
        IDbSet<LookupBioMachines> LookupBioMachines { get; set; }
        IDbSet<LookupBioChemicals> LookupBioChemicals { get; set; }
        IDbSet<LookupBioQualityDescriptions> LookupBioQualityDescriptions { get; set; }
        IDbSet<LookupBioStorageTypes> LookupBioStorageTypes { get; set; }
        IDbSet<LookupBioSampleContainerTypeRuleBook> LookupBioSampleContainerTypeRuleBook { get; set; }
        IDbSet<LookupBioStudyGroups> LookupBioStudyGroups { get; set; }

        IDbSet<LookupLabelElements> LookupLabelElements { get; set; }
        IDbSet<DataLabelTemplateElements> DataLabelTemplateElements { get; set; }
        IDbSet<DataLabelTemplates> DataLabelTemplates { get; set; }

        IDbSet<LookupPractices> LookupPractices { get; set; }
        IDbSet<DataBioStudyProcessingStepChemicals> DataBioStudyProcessingStepChemicals { get; set; }
        IDbSet<LookupWarningClassification> LookupWarningClassification { get; set; }
        IDbSet<LookUpExcelColumnsAliquot> LookUpExcelColumnsAliquot { get; set; }
        IDbSet<DataPatientsAnonym> DataPatientsAnonym { get; set; }

        /// <summary>
        /// SystemEmailAddresses, SystemSettings and SystemPatientsInUse above are the plain classes
        /// declared in GeneralModels.cs.
        /// </summary>
        IDbSet<SystemEmailAddresses> SystemEmailAddresses { get; set; }
        IDbSet<SystemSettings> SystemSettings { get; set; }

        /// <summary>
        /// ObjectResult&lt;T&gt; can be enumerated only once, so a caller needing the rows twice
        /// must copy them first, for example with ToList. Every filter here is nullable, and how a
        /// null filter is treated is up to the implementation.
        /// </summary>
        ObjectResult<AliquotData> GetAliquotData(int? sampleID, int? studyID, int? locationID, int? boxID, string clinicPID, DateTime? dateFrom, DateTime? dateTo);
        ObjectResult<PatientsWithStudies> GetPatientsWithStudies();
        ObjectResult<SampleData> GetSampleData(string patientName);
        ObjectResult<ReasonsForShipmentBox> GetReasonsForShipmentBox(int? boxID);
        ObjectResult<ShipmentKindsBox> GetShipmentKindsBox(int? boxID);
        ObjectResult<StudyProcessingSteps> GetStudyProcessingSteps(int? studyId);
        ObjectResult<AliquotProcessingSteps> GetAliquotProcessingSteps(int? aliquotId);
        ObjectResult<BoxData> GetBoxData(int? boxID);
        ObjectResult<DrawingSchemeData> GetDrawingSchemeData(int? studyDeclarationID);
        /// <summary>
        /// Returns the same row type as GetDrawingSchemeData, so one piece of code can handle both
        /// results.
        /// </summary>
        ObjectResult<DrawingSchemeData> GetDrawingSchemeDataSamples(int? studyDeclarationID);
        /// <summary>
        /// Unlike ApplyDrawingSchemeSamples below, which returns a single int, this variant hands
        /// back rows typed MilkSamplesCreated.
        /// </summary>
        ObjectResult<MilkSamplesCreated> sp_ApplyDrawingSchemeSamplesMilk(int? userId, int? recordId, int? amount);
        ObjectResult<sp_ApplyDrawingSchemeMilk_Result> sp_ApplyDrawingSchemeMilk(int? sampleID, int? userID, int? amountOFAliquots);
        ObjectResult<GetPatientTissueAliquotStudy_Result> GetPatientTissueAliquotStudy(int? AliquotTypeID);
        ObjectResult<GetMilkSampleItems_Result> GetMilkSampleItems(DateTime? from, DateTime? to, int? isDonorMilk);
        ObjectResult<GetMilkDataNeoMilk_Result> GetMilkDataNeoMilk(DateTime? from, DateTime? to, int? isDonorMilk);

        /// <summary>
        /// These members return int instead of rows; the contract does not say what the number
        /// means, so check the implementation before reading it as a count.
        /// </summary>
        int CopyAliquot(int? aliquotCopyId, int? studyDeclarationId, int? sampleId, int? iterations, int? recordID, int? responsibleId, int? userId, int? hasProcessing);
        int CopySample(int? sampleCopyId, int? recordCopyId, string clinicPid, int? userId);
        int RemoveLabelTemplate(int? labelTemplateID);
        int RemovePatient(int? patientID, string clinicPi, int? userId);
        int RemoveSample(int? sampleId, int? userId);
        int RestorePatient(int? patientID, string clinicPid);
        int RestoreSample(int? sampleID, int? withAliquots);
        int RestoreAliquot(int? aliquotID);
        int ApplyDrawingScheme(string drawingSchemeName, int? studyDeclarationId, string visitExpression, int? sampleId, int? studyGroupId, int? userId, int? recordId);
        int ApplyDrawingSchemeSamples(string drawingSchemeName, int? studyDeclarationId, string visitExpression, int? userId, int? recordId);
        /// <summary>
        /// Takes twenty positional arguments, many of them int?, so swapping neighbours such as
        /// rackId and towerId still compiles; named arguments at call sites guard against that.
        /// </summary>
        int ApplyDrawingSchemeBrute(int? drawingSchemeId, int? sampleId, int? studyGroupId, int? studyDeclarationId, int? userId, int? recordId, int? boxId, int? iterations, int? aliquotTypeId, string visit, int? visitunit, decimal? amount, decimal? volumeAmount, int? unit, int? volumeUnit, int? containerId, string rack, int? locationId, int? rackId, int? towerId);
        /// <summary>
        /// The three location methods share amountTowers, towerNaming, amountRacks and rackNaming
        /// in the same order; this one adds hasTower, and AddRacksToLocation keeps only the rack
        /// pair.
        /// </summary>
        int CreateLocationWithTowersRacks(int? locationId, int? hasTower, int? amountTowers, int? towerNaming, int? amountRacks, int? rackNaming);
        int AddTowerRacksToLocation(int? locationId, int? amountTowers, int? towerNaming, int? amountRacks, int? rackNaming);
        int AddRacksToLocation(int? locationId, int? amountRacks, int? rackNaming);

        /// <summary>
        /// Connection details are reachable three ways: the inherited ConnectionString property,
        /// this getter and ChangeSqlConnectionString. The contract does not state that they stay in
        /// step, so check the implementation before mixing them.
        /// </summary>
        string GetSqlConnectionString();
        /// <summary>
        /// Gives a set for any class T, including types with no named property above, and returns
        /// the concrete DbSet&lt;T&gt;, which also offers members such as AddRange and RemoveRange
        /// that IDbSet&lt;T&gt; lacks.
        /// </summary>
        DbSet<T> GetDbSet<T>() where T : class;
        bool ChangeSqlConnectionString(string newConnection);
    }

}
