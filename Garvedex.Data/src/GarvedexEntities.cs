/*
 * Gives Entity Framework 6 typed access to the Garvedex SQL Server database: tables through IDbSet
 * properties and stored procedures through wrapper methods. Every wrapper follows one pattern.
 * Each argument becomes an ObjectParameter, which carries a type but no value when the argument is
 * null. The set is passed by name to ObjectContext.ExecuteFunction, which returns either an int
 * from a non-query call or an ObjectResult of rows. The constructor taking an EntityConnection
 * rebuilds the store connection string from the settings in Definintions.Instance, and
 * GetSqlConnectionString and ChangeSqlConnectionString later read or replace that same string on
 * Database.Connection.
 */
using Garvedex.Global;
using System;
using System.Data.Entity;
using System.Data.Entity.Core.Objects;
using System.Data.Entity.Infrastructure;
using System.Data.EntityClient;
using System.Data.SqlClient;
namespace Garvedex.Data
{
    /// <summary>
    /// Database-first context: the model comes from the entity metadata named in the
    /// "GarvedexEntities" connection string entry, and every stored-procedure wrapper below maps to
    /// a function import in that model. A renamed procedure or parameter must be changed in both
    /// the model and the wrapper, or the call fails when it runs.
    /// </summary>
    public class GarvedexEntities : DbContext, IGarvedexEntities
    {
        /// <summary>
        /// Loads both the model metadata and the store connection from the configuration entry. If
        /// no entry of that name is in the application configuration, Entity Framework throws
        /// rather than creating a database by convention. This constructor keeps the configured
        /// store connection, while the EntityConnection overload further down replaces it.
        /// </summary>
        public GarvedexEntities()
            : base("name=GarvedexEntities")
        {
        }
        /// <summary>
        /// Runs only when Entity Framework has to build the model from code, which happens when the
        /// connection string carries no entity metadata. Throwing here makes that an immediate
        /// error. Otherwise the model would be inferred from the IDbSet properties and would not
        /// match the database-first mapping or its function imports.
        /// </summary>
        protected override void OnModelCreating(DbModelBuilder modelBuilder)
        {
            throw new UnintentionalCodeFirstException();
        }
        /// <summary>
        /// DbContext finds these properties by reflection when it is constructed and assigns a set
        /// to each one that has a public setter, IDbSet properties included, so none needs
        /// initializing here. Each is virtual and typed as the IDbSet interface, so a derived class
        /// can override it with another IDbSet implementation, such as an in-memory one.
        /// </summary>
        public virtual System.Data.Entity.IDbSet<DataBioSampleStorages> DataBioSampleStorages { get; set; }
        public virtual System.Data.Entity.IDbSet<LookupBioAliquotProcessingSteps> LookupBioAliquotProcessingSteps { get; set; }
        public virtual System.Data.Entity.IDbSet<LookupBioExaminerTeam> LookupBioExaminerTeam { get; set; }
        public virtual System.Data.Entity.IDbSet<LookupBioProcessingTypes> LookupBioProcessingTypes { get; set; }
        public virtual System.Data.Entity.IDbSet<LookupBioSampleContainer> LookupBioSampleContainer { get; set; }
        public virtual System.Data.Entity.IDbSet<LookupBioSampleTypes> LookupBioSampleTypes { get; set; }
        public virtual System.Data.Entity.IDbSet<LookupBioStudySupervisor> LookupBioStudySupervisor { get; set; }
        public virtual System.Data.Entity.IDbSet<LookupBioUnits> LookupBioUnits { get; set; }
        public virtual System.Data.Entity.IDbSet<LookupFamilyStatus> LookupFamilyStatus { get; set; }
        public virtual System.Data.Entity.IDbSet<LookupNationalities> LookupNationalities { get; set; }
        public virtual System.Data.Entity.IDbSet<LookupReligions> LookupReligions { get; set; }
        public virtual System.Data.Entity.IDbSet<LookupUniverstityHospitals> LookupUniverstityHospitals { get; set; }
        public virtual System.Data.Entity.IDbSet<LookupBioLocations> LookupBioLocations { get; set; }
        public virtual System.Data.Entity.IDbSet<LookupGender> LookupGender { get; set; }
        public virtual System.Data.Entity.IDbSet<LookupBioResponsibles> LookupBioResponsibles { get; set; }
        public virtual System.Data.Entity.IDbSet<DataBioShippingAddresses> DataBioShippingAddresses { get; set; }
        public virtual System.Data.Entity.IDbSet<DataBioAliquotProcessingSteps> DataBioAliquotProcessingSteps { get; set; }
        public virtual System.Data.Entity.IDbSet<SystemPatientsInUse> SystemPatientsInUse { get; set; }
        public virtual System.Data.Entity.IDbSet<LookupBioDinA4Receivers> LookupBioDinA4Receivers { get; set; }
        public virtual System.Data.Entity.IDbSet<DataBioBoxes> DataBioBoxes { get; set; }
        public virtual System.Data.Entity.IDbSet<LookupBioReasonForShippment> LookupBioReasonForShippment { get; set; }
        public virtual System.Data.Entity.IDbSet<LookupBioShippmentKind> LookupBioShippmentKind { get; set; }
        public virtual System.Data.Entity.IDbSet<DataBioAliquotShippment> DataBioAliquotShippment { get; set; }
        public virtual System.Data.Entity.IDbSet<DataBioStudyShippment> DataBioStudyShippment { get; set; }
        public virtual System.Data.Entity.IDbSet<LookupBioStudyDeclaration> LookupBioStudyDeclaration { get; set; }
        public virtual System.Data.Entity.IDbSet<DataBioDrawingSchemes> DataBioDrawingSchemes { get; set; }
        public virtual System.Data.Entity.IDbSet<DataBioStudyProcessingSteps> DataBioStudyProcessingSteps { get; set; }
        public virtual System.Data.Entity.IDbSet<LookupBioTissues> LookupBioTissues { get; set; }
        public virtual System.Data.Entity.IDbSet<DataBioStudyShippingAddresses> DataBioStudyShippingAddresses { get; set; }
        public virtual System.Data.Entity.IDbSet<SystemDBVersion> SystemDBVersion { get; set; }
        public virtual System.Data.Entity.IDbSet<DataBioRecords> DataBioRecords { get; set; }
        public virtual System.Data.Entity.IDbSet<DataBioStorages> DataBioStorages { get; set; }
        public virtual System.Data.Entity.IDbSet<DataBioStudy> DataBioStudy { get; set; }
        public virtual System.Data.Entity.IDbSet<DataBioPatientLinkedStudyIDs> DataBioPatientLinkedStudyIDs { get; set; }
        public virtual System.Data.Entity.IDbSet<LookupBioMachines> LookupBioMachines { get; set; }
        public virtual System.Data.Entity.IDbSet<LookupBioStudyGroups> LookupBioStudyGroups { get; set; }
        public virtual System.Data.Entity.IDbSet<LookupBioQualityDescriptions> LookupBioQualityDescriptions { get; set; }
        public virtual System.Data.Entity.IDbSet<LookupBioUnitKinds> LookupBioUnitKinds { get; set; }
        public virtual System.Data.Entity.IDbSet<LookupLabelElements> LookupLabelElements { get; set; }
        public virtual System.Data.Entity.IDbSet<DataLabelTemplateElements> DataLabelTemplateElements { get; set; }
        public virtual System.Data.Entity.IDbSet<DataLabelTemplates> DataLabelTemplates { get; set; }
        public virtual System.Data.Entity.IDbSet<DataAdditionPatientIdenfications> DataAdditionPatientIdenfications { get; set; }
        public virtual System.Data.Entity.IDbSet<LookupBioVisitExpression> LookupBioVisitExpression { get; set; }
        public virtual System.Data.Entity.IDbSet<DataBioStudyProcessingStepChemicals> DataBioStudyProcessingStepChemicals { get; set; }
        public virtual System.Data.Entity.IDbSet<LookupBioChemicals> LookupBioChemicals { get; set; }
        public virtual System.Data.Entity.IDbSet<DataBioAliquotDataSender> DataBioAliquotDataSender { get; set; }
        public virtual System.Data.Entity.IDbSet<LookupWarningClassification> LookupWarningClassification { get; set; }
        public virtual System.Data.Entity.IDbSet<DataBioLocationTowers> DataBioLocationTowers { get; set; }
        public virtual System.Data.Entity.IDbSet<DataBioRacks> DataBioRacks { get; set; }
        public virtual System.Data.Entity.IDbSet<LookupBioStorageTypes> LookupBioStorageTypes { get; set; }
        public virtual System.Data.Entity.IDbSet<LookupBioSampleContainerTypeRuleBook> LookupBioSampleContainerTypeRuleBook { get; set; }
        public virtual System.Data.Entity.IDbSet<DataPatientsAnonym> DataPatientsAnonym { get; set; }
        public virtual System.Data.Entity.IDbSet<SystemEmailAddresses> SystemEmailAddresses { get; set; }
        public virtual System.Data.Entity.IDbSet<LookupPractices> LookupPractices { get; set; }
        public virtual System.Data.Entity.IDbSet<DataAdresses> DataAdresses { get; set; }
        public virtual System.Data.Entity.IDbSet<DataPatients> DataPatients { get; set; }
        public virtual System.Data.Entity.IDbSet<DataBioDrawingSchemeSamples> DataBioDrawingSchemeSamples { get; set; }
        public virtual System.Data.Entity.IDbSet<DataBioSampleMaterial> DataBioSampleMaterial { get; set; }
        public virtual System.Data.Entity.IDbSet<DataUsers> DataUsers { get; set; }
        public virtual System.Data.Entity.IDbSet<DataBioSampling> DataBioSampling { get; set; }
        public virtual System.Data.Entity.IDbSet<DataBioSampleProcessing> DataBioSampleProcessing { get; set; }
        public virtual System.Data.Entity.IDbSet<DataSampleStorage> DataSampleStorage { get; set; }
        public virtual System.Data.Entity.IDbSet<LookupMilkStatus> LookupMilkStatus { get; set; }
        public virtual System.Data.Entity.IDbSet<LookupMilkUsage> LookupMilkUsage { get; set; }
        public virtual System.Data.Entity.IDbSet<DataMilkBankPatient> DataMilkBankPatient { get; set; }
        public virtual System.Data.Entity.IDbSet<DataMilkRecipient> DataMilkRecipient { get; set; }
        public virtual System.Data.Entity.IDbSet<LookupMilkUsageAfterPasteurisation> LookupMilkUsageAfterPasteurisation { get; set; }
        public virtual System.Data.Entity.IDbSet<LookupMilkPasteurisator> LookupMilkPasteurisator { get; set; }
        public virtual System.Data.Entity.IDbSet<LookupMilkSetting> LookupMilkSetting { get; set; }
        public virtual System.Data.Entity.IDbSet<LookupMilkCMVStatus> LookupMilkCMVStatus { get; set; }
        public virtual System.Data.Entity.IDbSet<SystemSettings> SystemSettings { get; set; }
        public virtual System.Data.Entity.IDbSet<DataMilkSample> DataMilkSample { get; set; }
        public virtual System.Data.Entity.IDbSet<DataBioAliquots> DataBioAliquots { get; set; }
        public virtual System.Data.Entity.IDbSet<LookUpExcelColumnsAliquot> LookUpExcelColumnsAliquot { get; set; }
        /// <summary>
        /// Like every int-returning wrapper here, this returns what the provider reports for the
        /// non-query call, usually the number of rows affected. A procedure that sets NOCOUNT ON
        /// reports -1, so the value is not a success flag unless the procedure's behaviour is
        /// known.
        /// </summary>
        public virtual int RemoveLabelTemplate(Nullable<int> labelTemplateID)
        {
            // A null ID still has to produce a parameter. The overload taking a Type creates one
            // with no value, which SQL Server receives as NULL. For example, labelTemplateID = 5
            // sends 5, while labelTemplateID = null sends a NULL int parameter, and the procedure
            // decides what NULL means.
            var labelTemplateIDParameter = labelTemplateID.HasValue ?
                new ObjectParameter("labelTemplateID", labelTemplateID) :
                new ObjectParameter("labelTemplateID", typeof(int));

            // ExecuteFunction looks the name up among the function imports of the model's entity
            // container and runs the procedure immediately, before this method returns; nothing is
            // deferred until SaveChanges.
            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction("RemoveLabelTemplate", labelTemplateIDParameter);
        }


        /// <summary>
        /// Rows come back as an ObjectResult read from an open data reader. The procedure runs when
        /// this method is called, and rows are materialized as the caller enumerates them. The
        /// result can be enumerated only once, so a caller that needs the rows twice must copy them
        /// first, for example with ToList.
        /// </summary>
        public virtual ObjectResult<ReasonsForShipmentBox> GetReasonsForShipmentBox(Nullable<int> boxID)
        {
            var boxIDParameter = boxID.HasValue ?
                new ObjectParameter("boxID", boxID) :
                new ObjectParameter("boxID", typeof(int));

            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction<ReasonsForShipmentBox>("GetReasonsForShipmentBox", boxIDParameter);
        }


        /// <summary>
        /// Forwards twenty optional values in one call. Nothing is validated or defaulted in C#, so
        /// every rule about which combinations of scheme, sample, box, location, rack and tower are
        /// required lives in the procedure. Many adjacent parameters share the type
        /// Nullable&lt;int&gt;, so reordering this method's arguments would change the meaning of
        /// existing calls without a compile error.
        /// </summary>
        public virtual int ApplyDrawingSchemeBrute(Nullable<int> drawingSchemeId, Nullable<int> sampleId, Nullable<int> studyGroupId, Nullable<int> studyDeclarationId, Nullable<int> userId, Nullable<int> recordId, Nullable<int> boxId, Nullable<int> iterations, Nullable<int> aliquotTypeId, string visit, Nullable<int> visitunit, Nullable<decimal> amount, Nullable<decimal> volumeAmount, Nullable<int> unit, Nullable<int> volumeUnit, Nullable<int> containerId, string rack, Nullable<int> locationId, Nullable<int> rackId, Nullable<int> towerId)
        {
            var drawingSchemeIdParameter = drawingSchemeId.HasValue ?
                new ObjectParameter("drawingSchemeId", drawingSchemeId) :
                new ObjectParameter("drawingSchemeId", typeof(int));

            var sampleIdParameter = sampleId.HasValue ?
                new ObjectParameter("sampleId", sampleId) :
                new ObjectParameter("sampleId", typeof(int));

            var studyGroupIdParameter = studyGroupId.HasValue ?
                new ObjectParameter("studyGroupId", studyGroupId) :
                new ObjectParameter("studyGroupId", typeof(int));

            var studyDeclarationIdParameter = studyDeclarationId.HasValue ?
                new ObjectParameter("studyDeclarationId", studyDeclarationId) :
                new ObjectParameter("studyDeclarationId", typeof(int));

            var userIdParameter = userId.HasValue ?
                new ObjectParameter("userId", userId) :
                new ObjectParameter("userId", typeof(int));

            var recordIdParameter = recordId.HasValue ?
                new ObjectParameter("recordId", recordId) :
                new ObjectParameter("recordId", typeof(int));

            var boxIdParameter = boxId.HasValue ?
                new ObjectParameter("boxId", boxId) :
                new ObjectParameter("boxId", typeof(int));

            var iterationsParameter = iterations.HasValue ?
                new ObjectParameter("iterations", iterations) :
                new ObjectParameter("iterations", typeof(int));

            var aliquotTypeIdParameter = aliquotTypeId.HasValue ?
                new ObjectParameter("aliquotTypeId", aliquotTypeId) :
                new ObjectParameter("aliquotTypeId", typeof(int));

            // Strings are tested only against null. An empty visit string is therefore sent as an
            // empty string value, not as NULL, and only a null reference becomes a NULL parameter
            // typed as string.
            var visitParameter = visit != null ?
                new ObjectParameter("visit", visit) :
                new ObjectParameter("visit", typeof(string));

            var visitunitParameter = visitunit.HasValue ?
                new ObjectParameter("visitunit", visitunit) :
                new ObjectParameter("visitunit", typeof(int));

            // The two decimal amounts travel as separate parameters alongside unit and volumeUnit.
            // The wrapper does not relate them, so keeping each amount with its intended unit ID
            // is up to the caller.
            var amountParameter = amount.HasValue ?
                new ObjectParameter("amount", amount) :
                new ObjectParameter("amount", typeof(decimal));

            var volumeAmountParameter = volumeAmount.HasValue ?
                new ObjectParameter("volumeAmount", volumeAmount) :
                new ObjectParameter("volumeAmount", typeof(decimal));

            var unitParameter = unit.HasValue ?
                new ObjectParameter("unit", unit) :
                new ObjectParameter("unit", typeof(int));

            var volumeUnitParameter = volumeUnit.HasValue ?
                new ObjectParameter("volumeUnit", volumeUnit) :
                new ObjectParameter("volumeUnit", typeof(int));

            var containerIdParameter = containerId.HasValue ?
                new ObjectParameter("containerId", containerId) :
                new ObjectParameter("containerId", typeof(int));

            // rack is sent as a string next to the integer rackId. The two pass through
            // independently, and the wrapper does not reconcile them if both are given.
            var rackParameter = rack != null ?
                new ObjectParameter("rack", rack) :
                new ObjectParameter("rack", typeof(string));

            var locationIdParameter = locationId.HasValue ?
                new ObjectParameter("locationId", locationId) :
                new ObjectParameter("locationId", typeof(int));

            var rackIdParameter = rackId.HasValue ?
                new ObjectParameter("rackId", rackId) :
                new ObjectParameter("rackId", typeof(int));

            var towerIdParameter = towerId.HasValue ?
                new ObjectParameter("towerId", towerId) :
                new ObjectParameter("towerId", typeof(int));

            // Each value is handed over as a named ObjectParameter, and Entity Framework binds it
            // to the function import by its name string. The literals above, not the C# argument
            // names, are what must match the model's parameter names.
            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction("ApplyDrawingSchemeBrute", drawingSchemeIdParameter, sampleIdParameter, studyGroupIdParameter, studyDeclarationIdParameter, userIdParameter, recordIdParameter, boxIdParameter, iterationsParameter, aliquotTypeIdParameter, visitParameter, visitunitParameter, amountParameter, volumeAmountParameter, unitParameter, volumeUnitParameter, containerIdParameter, rackParameter, locationIdParameter, rackIdParameter, towerIdParameter);
        }


        /// <summary>
        /// The parameter is named StudyId while the argument is studyId. The string literal is what
        /// reaches the model, so it is the one that must agree with the function import.
        /// </summary>
        public virtual ObjectResult<StudyProcessingSteps> GetStudyProcessingSteps(Nullable<int> studyId)
        {
            var studyIdParameter = studyId.HasValue ?
                new ObjectParameter("StudyId", studyId) :
                new ObjectParameter("StudyId", typeof(int));

            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction<StudyProcessingSteps>("GetStudyProcessingSteps", studyIdParameter);
        }


        /// <summary>
        /// All eight values pass through unchanged. hasProcessing is an int rather than a bool, so
        /// nothing limits it to 0 or 1 on the way to the database, and a null iterations count is
        /// sent as NULL, not as zero.
        /// </summary>
        public virtual int CopyAliquot(Nullable<int> aliquotCopyId, Nullable<int> studyDeclarationId, Nullable<int> sampleId, Nullable<int> iterations, Nullable<int> recordID, Nullable<int> responsibleId, Nullable<int> userId, Nullable<int> hasProcessing)
        {
            var aliquotCopyIdParameter = aliquotCopyId.HasValue ?
                new ObjectParameter("aliquotCopyId", aliquotCopyId) :
                new ObjectParameter("aliquotCopyId", typeof(int));

            var studyDeclarationIdParameter = studyDeclarationId.HasValue ?
                new ObjectParameter("studyDeclarationId", studyDeclarationId) :
                new ObjectParameter("studyDeclarationId", typeof(int));

            var sampleIdParameter = sampleId.HasValue ?
                new ObjectParameter("sampleId", sampleId) :
                new ObjectParameter("sampleId", typeof(int));

            var iterationsParameter = iterations.HasValue ?
                new ObjectParameter("iterations", iterations) :
                new ObjectParameter("iterations", typeof(int));

            var recordIDParameter = recordID.HasValue ?
                new ObjectParameter("recordID", recordID) :
                new ObjectParameter("recordID", typeof(int));

            var responsibleIdParameter = responsibleId.HasValue ?
                new ObjectParameter("responsibleId", responsibleId) :
                new ObjectParameter("responsibleId", typeof(int));

            var userIdParameter = userId.HasValue ?
                new ObjectParameter("userId", userId) :
                new ObjectParameter("userId", typeof(int));

            var hasProcessingParameter = hasProcessing.HasValue ?
                new ObjectParameter("hasProcessing", hasProcessing) :
                new ObjectParameter("hasProcessing", typeof(int));

            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction("CopyAliquot", aliquotCopyIdParameter, studyDeclarationIdParameter, sampleIdParameter, iterationsParameter, recordIDParameter, responsibleIdParameter, userIdParameter, hasProcessingParameter);
        }


        /// <summary>
        /// A null ID is sent as NULL. When the procedure returns no rows, the ObjectResult is empty
        /// rather than null, so callers can enumerate it without a null check.
        /// </summary>
        public virtual ObjectResult<AliquotProcessingSteps> GetAliquotProcessingSteps(Nullable<int> aliquotId)
        {
            var aliquotIdParameter = aliquotId.HasValue ?
                new ObjectParameter("aliquotId", aliquotId) :
                new ObjectParameter("aliquotId", typeof(int));

            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction<AliquotProcessingSteps>("GetAliquotProcessingSteps", aliquotIdParameter);
        }


        /// <summary>
        /// Sends both the numeric ID and the clinic PID string, each independently nullable. The
        /// wrapper requires neither, so which identifier is used, and what happens when both are
        /// NULL, is decided inside the procedure. userId is forwarded with them.
        /// </summary>
        public virtual int RemovePatient(Nullable<int> patientID, string clinicPid, Nullable<int> userId)
        {
            var patientIDParameter = patientID.HasValue ?
                new ObjectParameter("patientID", patientID) :
                new ObjectParameter("patientID", typeof(int));

            var clinicPidParameter = clinicPid != null ?
                new ObjectParameter("clinicPid", clinicPid) :
                new ObjectParameter("clinicPid", typeof(string));

            var userIdParameter = userId.HasValue ?
                new ObjectParameter("userId", userId) :
                new ObjectParameter("userId", typeof(int));

            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction("RemovePatient", patientIDParameter, clinicPidParameter, userIdParameter);
        }


        /// <summary>
        /// Takes only the aliquot ID. Unlike RemoveSample and RemovePatient, it passes no user ID,
        /// so nothing user-specific reaches the procedure from this call.
        /// </summary>
        public virtual int RestoreAliquot(Nullable<int> aliquotID)
        {
            var aliquotIDParameter = aliquotID.HasValue ?
                new ObjectParameter("aliquotID", aliquotID) :
                new ObjectParameter("aliquotID", typeof(int));

            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction("RestoreAliquot", aliquotIDParameter);
        }


        public virtual int RemoveSample(Nullable<int> sampleId, Nullable<int> userId)
        {
            var sampleIdParameter = sampleId.HasValue ?
                new ObjectParameter("sampleId", sampleId) :
                new ObjectParameter("sampleId", typeof(int));

            var userIdParameter = userId.HasValue ?
                new ObjectParameter("userId", userId) :
                new ObjectParameter("userId", typeof(int));

            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction("RemoveSample", sampleIdParameter, userIdParameter);
        }


        /// <summary>
        /// Identifies the scheme by a name string rather than an ID, along with a visit expression
        /// string. Both go through the null-only check, so an empty name is sent as an empty
        /// string, and the procedure has to deal with it.
        /// </summary>
        public virtual int ApplyDrawingScheme(string drawingSchemeName, Nullable<int> studyDeclarationId, string visitExpression, Nullable<int> sampleId, Nullable<int> studyGroupId, Nullable<int> userId, Nullable<int> recordId)
        {
            var drawingSchemeNameParameter = drawingSchemeName != null ?
                new ObjectParameter("drawingSchemeName", drawingSchemeName) :
                new ObjectParameter("drawingSchemeName", typeof(string));

            var studyDeclarationIdParameter = studyDeclarationId.HasValue ?
                new ObjectParameter("studyDeclarationId", studyDeclarationId) :
                new ObjectParameter("studyDeclarationId", typeof(int));

            var visitExpressionParameter = visitExpression != null ?
                new ObjectParameter("visitExpression", visitExpression) :
                new ObjectParameter("visitExpression", typeof(string));

            var sampleIdParameter = sampleId.HasValue ?
                new ObjectParameter("sampleId", sampleId) :
                new ObjectParameter("sampleId", typeof(int));

            var studyGroupIdParameter = studyGroupId.HasValue ?
                new ObjectParameter("studyGroupId", studyGroupId) :
                new ObjectParameter("studyGroupId", typeof(int));

            var userIdParameter = userId.HasValue ?
                new ObjectParameter("userId", userId) :
                new ObjectParameter("userId", typeof(int));

            var recordIdParameter = recordId.HasValue ?
                new ObjectParameter("recordId", recordId) :
                new ObjectParameter("recordId", typeof(int));

            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction("ApplyDrawingScheme", drawingSchemeNameParameter, studyDeclarationIdParameter, visitExpressionParameter, sampleIdParameter, studyGroupIdParameter, userIdParameter, recordIdParameter);
        }


        /// <summary>
        /// Forwards a source sample ID, a source record ID, a clinic PID and a user ID. The int
        /// returned is the provider's affected-row report, not an ID of anything created, because
        /// no output of the procedure is read back here.
        /// </summary>
        public virtual int CopySample(Nullable<int> sampleCopyId, Nullable<int> recordCopyId, string clinicPid, Nullable<int> userId)
        {
            var sampleCopyIdParameter = sampleCopyId.HasValue ?
                new ObjectParameter("sampleCopyId", sampleCopyId) :
                new ObjectParameter("sampleCopyId", typeof(int));

            var recordCopyIdParameter = recordCopyId.HasValue ?
                new ObjectParameter("recordCopyId", recordCopyId) :
                new ObjectParameter("recordCopyId", typeof(int));

            var clinicPidParameter = clinicPid != null ?
                new ObjectParameter("clinicPid", clinicPid) :
                new ObjectParameter("clinicPid", typeof(string));

            var userIdParameter = userId.HasValue ?
                new ObjectParameter("userId", userId) :
                new ObjectParameter("userId", typeof(int));

            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction("CopySample", sampleCopyIdParameter, recordCopyIdParameter, clinicPidParameter, userIdParameter);
        }


        /// <summary>
        /// withAliquots is an int passed as given. Nothing here maps a bool to it, so callers must
        /// pass the numeric value the procedure expects.
        /// </summary>
        public virtual int RestoreSample(Nullable<int> sampleID, Nullable<int> withAliquots)
        {
            var sampleIDParameter = sampleID.HasValue ?
                new ObjectParameter("sampleID", sampleID) :
                new ObjectParameter("sampleID", typeof(int));

            var withAliquotsParameter = withAliquots.HasValue ?
                new ObjectParameter("withAliquots", withAliquots) :
                new ObjectParameter("withAliquots", typeof(int));

            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction("RestoreSample", sampleIDParameter, withAliquotsParameter);
        }


        /// <summary>
        /// hasTower, towerNaming and rackNaming are ints whose meaning is set by the procedure.
        /// amountTowers and amountRacks are forwarded without range checks, so zero or negative
        /// counts reach the procedure as given.
        /// </summary>
        public virtual int CreateLocationWithTowersRacks(Nullable<int> locationId, Nullable<int> hasTower, Nullable<int> amountTowers, Nullable<int> towerNaming, Nullable<int> amountRacks, Nullable<int> rackNaming)
        {
            var locationIdParameter = locationId.HasValue ?
                new ObjectParameter("locationId", locationId) :
                new ObjectParameter("locationId", typeof(int));

            var hasTowerParameter = hasTower.HasValue ?
                new ObjectParameter("hasTower", hasTower) :
                new ObjectParameter("hasTower", typeof(int));

            var amountTowersParameter = amountTowers.HasValue ?
                new ObjectParameter("amountTowers", amountTowers) :
                new ObjectParameter("amountTowers", typeof(int));

            var towerNamingParameter = towerNaming.HasValue ?
                new ObjectParameter("towerNaming", towerNaming) :
                new ObjectParameter("towerNaming", typeof(int));

            var amountRacksParameter = amountRacks.HasValue ?
                new ObjectParameter("amountRacks", amountRacks) :
                new ObjectParameter("amountRacks", typeof(int));

            var rackNamingParameter = rackNaming.HasValue ?
                new ObjectParameter("rackNaming", rackNaming) :
                new ObjectParameter("rackNaming", typeof(int));

            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction("CreateLocationWithTowersRacks", locationIdParameter, hasTowerParameter, amountTowersParameter, towerNamingParameter, amountRacksParameter, rackNamingParameter);
        }


        /// <summary>
        /// Returns rows typed BoxData for one box. Like every ObjectResult here, it can be
        /// enumerated only once.
        /// </summary>
        public virtual ObjectResult<BoxData> GetBoxData(Nullable<int> boxID)
        {
            var boxIDParameter = boxID.HasValue ?
                new ObjectParameter("boxID", boxID) :
                new ObjectParameter("boxID", typeof(int));

            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction<BoxData>("GetBoxData", boxIDParameter);
        }


        /// <summary>
        /// Takes the rack count and rack naming only, while AddTowerRacksToLocation below also
        /// takes a tower count and tower naming. Each ends in a single procedure call, so the
        /// database receives the whole request in one round trip.
        /// </summary>
        public virtual int AddRacksToLocation(Nullable<int> locationId, Nullable<int> amountRacks, Nullable<int> rackNaming)
        {
            var locationIdParameter = locationId.HasValue ?
                new ObjectParameter("locationId", locationId) :
                new ObjectParameter("locationId", typeof(int));

            var amountRacksParameter = amountRacks.HasValue ?
                new ObjectParameter("amountRacks", amountRacks) :
                new ObjectParameter("amountRacks", typeof(int));

            var rackNamingParameter = rackNaming.HasValue ?
                new ObjectParameter("rackNaming", rackNaming) :
                new ObjectParameter("rackNaming", typeof(int));

            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction("AddRacksToLocation", locationIdParameter, amountRacksParameter, rackNamingParameter);
        }


        public virtual int AddTowerRacksToLocation(Nullable<int> locationId, Nullable<int> amountTowers, Nullable<int> towerNaming, Nullable<int> amountRacks, Nullable<int> rackNaming)
        {
            var locationIdParameter = locationId.HasValue ?
                new ObjectParameter("locationId", locationId) :
                new ObjectParameter("locationId", typeof(int));

            var amountTowersParameter = amountTowers.HasValue ?
                new ObjectParameter("amountTowers", amountTowers) :
                new ObjectParameter("amountTowers", typeof(int));

            var towerNamingParameter = towerNaming.HasValue ?
                new ObjectParameter("towerNaming", towerNaming) :
                new ObjectParameter("towerNaming", typeof(int));

            var amountRacksParameter = amountRacks.HasValue ?
                new ObjectParameter("amountRacks", amountRacks) :
                new ObjectParameter("amountRacks", typeof(int));

            var rackNamingParameter = rackNaming.HasValue ?
                new ObjectParameter("rackNaming", rackNaming) :
                new ObjectParameter("rackNaming", typeof(int));

            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction("AddTowerRacksToLocation", locationIdParameter, amountTowersParameter, towerNamingParameter, amountRacksParameter, rackNamingParameter);
        }


        /// <summary>
        /// Sends the same pair of optional identifiers as RemovePatient, the numeric ID and the
        /// clinic PID, but no user ID.
        /// </summary>
        public virtual int RestorePatient(Nullable<int> patientID, string clinicPid)
        {
            var patientIDParameter = patientID.HasValue ?
                new ObjectParameter("patientID", patientID) :
                new ObjectParameter("patientID", typeof(int));

            var clinicPidParameter = clinicPid != null ?
                new ObjectParameter("clinicPid", clinicPid) :
                new ObjectParameter("clinicPid", typeof(string));

            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction("RestorePatient", patientIDParameter, clinicPidParameter);
        }


        /// <summary>
        /// Builds seven optional filters, and each null becomes a typed NULL parameter. For
        /// example, GetAliquotData(null, 12, null, null, null, null, null) sends studyID = 12 and
        /// six NULLs. How NULL filters narrow or widen the result is left to the procedure.
        /// </summary>
        public virtual ObjectResult<AliquotData> GetAliquotData(Nullable<int> sampleID, Nullable<int> studyID, Nullable<int> locationID, Nullable<int> boxID, string clinicPID, Nullable<System.DateTime> dateFrom, Nullable<System.DateTime> dateTo)
        {
            var sampleIDParameter = sampleID.HasValue ?
                new ObjectParameter("sampleID", sampleID) :
                new ObjectParameter("sampleID", typeof(int));

            var studyIDParameter = studyID.HasValue ?
                new ObjectParameter("studyID", studyID) :
                new ObjectParameter("studyID", typeof(int));

            var locationIDParameter = locationID.HasValue ?
                new ObjectParameter("locationID", locationID) :
                new ObjectParameter("locationID", typeof(int));

            var boxIDParameter = boxID.HasValue ?
                new ObjectParameter("boxID", boxID) :
                new ObjectParameter("boxID", typeof(int));

            // The parameter name sent to the model is ClinicPID, although the argument is
            // clinicPID. As elsewhere, the literal string is what must match the import.
            var clinicPIDParameter = clinicPID != null ?
                new ObjectParameter("ClinicPID", clinicPID) :
                new ObjectParameter("ClinicPID", typeof(string));

            // Dates are sent as full DateTime values with whatever time of day they carry. Nothing
            // truncates them to whole days here, so a dateTo at midnight covers only up to that
            // instant if the procedure compares full timestamps.
            var dateFromParameter = dateFrom.HasValue ?
                new ObjectParameter("dateFrom", dateFrom) :
                new ObjectParameter("dateFrom", typeof(System.DateTime));

            var dateToParameter = dateTo.HasValue ?
                new ObjectParameter("dateTo", dateTo) :
                new ObjectParameter("dateTo", typeof(System.DateTime));

            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction<AliquotData>("GetAliquotData", sampleIDParameter, studyIDParameter, locationIDParameter, boxIDParameter, clinicPIDParameter, dateFromParameter, dateToParameter);
        }


        /// <summary>
        /// Shares the DrawingSchemeData row type with GetDrawingSchemeDataSamples, so a property
        /// added to or removed from that type must be matched in both procedures' result columns
        /// for materialization to succeed.
        /// </summary>
        public virtual ObjectResult<DrawingSchemeData> GetDrawingSchemeData(Nullable<int> studyDeclarationID)
        {
            var studyDeclarationIDParameter = studyDeclarationID.HasValue ?
                new ObjectParameter("studyDeclarationID", studyDeclarationID) :
                new ObjectParameter("studyDeclarationID", typeof(int));

            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction<DrawingSchemeData>("GetDrawingSchemeData", studyDeclarationIDParameter);
        }


        /// <summary>
        /// Full and short patient info are both fetched by practice name under the parameter name
        /// PracticeName. A null name is sent as NULL and an empty one as an empty string.
        /// </summary>
        public virtual ObjectResult<FullPatientInfo> GetFullPatientInfo(string practiceName)
        {
            var practiceNameParameter = practiceName != null ?
                new ObjectParameter("PracticeName", practiceName) :
                new ObjectParameter("PracticeName", typeof(string));

            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction<FullPatientInfo>("GetFullPatientInfo", practiceNameParameter);
        }


        /// <summary>
        /// ShortPatientInfo is also the row type of GetShortPatientInfoOwnLab, so its shape has to
        /// fit the columns of both procedures.
        /// </summary>
        public virtual ObjectResult<ShortPatientInfo> GetShortPatientInfo(string practiceName)
        {
            var practiceNameParameter = practiceName != null ?
                new ObjectParameter("PracticeName", practiceName) :
                new ObjectParameter("PracticeName", typeof(string));

            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction<ShortPatientInfo>("GetShortPatientInfo", practiceNameParameter);
        }


        public virtual ObjectResult<ShipmentKindsBox> GetShipmentKindsBox(Nullable<int> boxID)
        {
            var boxIDParameter = boxID.HasValue ?
                new ObjectParameter("boxID", boxID) :
                new ObjectParameter("boxID", typeof(int));

            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction<ShipmentKindsBox>("GetShipmentKindsBox", boxIDParameter);
        }


        /// <summary>
        /// Uses the same AliquotData row type as GetAliquotData, so both procedures must return
        /// columns that type can materialize.
        /// </summary>
        public virtual ObjectResult<AliquotData> GetAliquotDataSample(Nullable<int> sampleID)
        {
            var sampleIDParameter = sampleID.HasValue ?
                new ObjectParameter("sampleID", sampleID) :
                new ObjectParameter("sampleID", typeof(int));

            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction<AliquotData>("GetAliquotDataSample", sampleIDParameter);
        }


        /// <summary>
        /// Passes no parameters, so the function import must declare none; ExecuteFunction is
        /// called with an empty parameter array.
        /// </summary>
        public virtual ObjectResult<ShortPatientInfo> GetShortPatientInfoOwnLab()
        {
            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction<ShortPatientInfo>("GetShortPatientInfoOwnLab");
        }


        public virtual ObjectResult<PatientsWithStudies> GetPatientsWithStudies()
        {
            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction<PatientsWithStudies>("GetPatientsWithStudies");
        }


        /// <summary>
        /// patientId is a string here, not an int, and travels as the string parameter PatientId. A
        /// numeric ID must be formatted as text before it is passed.
        /// </summary>
        public virtual ObjectResult<SampleData> GetSampleData(string patientId)
        {
            var patientIdParameter = patientId != null ?
                new ObjectParameter("PatientId", patientId) :
                new ObjectParameter("PatientId", typeof(string));

            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction<SampleData>("GetSampleData", patientIdParameter);
        }


        /// <summary>
        /// Takes the same scheme-name and visit-expression inputs as ApplyDrawingScheme but sends
        /// no sample ID or study group ID.
        /// </summary>
        public virtual int ApplyDrawingSchemeSamples(string drawingSchemeName, Nullable<int> studyDeclarationId, string visitExpression, Nullable<int> userId, Nullable<int> recordId)
        {
            var drawingSchemeNameParameter = drawingSchemeName != null ?
                new ObjectParameter("drawingSchemeName", drawingSchemeName) :
                new ObjectParameter("drawingSchemeName", typeof(string));

            var studyDeclarationIdParameter = studyDeclarationId.HasValue ?
                new ObjectParameter("studyDeclarationId", studyDeclarationId) :
                new ObjectParameter("studyDeclarationId", typeof(int));

            var visitExpressionParameter = visitExpression != null ?
                new ObjectParameter("visitExpression", visitExpression) :
                new ObjectParameter("visitExpression", typeof(string));

            var userIdParameter = userId.HasValue ?
                new ObjectParameter("userId", userId) :
                new ObjectParameter("userId", typeof(int));

            var recordIdParameter = recordId.HasValue ?
                new ObjectParameter("recordId", recordId) :
                new ObjectParameter("recordId", typeof(int));

            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction("ApplyDrawingSchemeSamples", drawingSchemeNameParameter, studyDeclarationIdParameter, visitExpressionParameter, userIdParameter, recordIdParameter);
        }


        public virtual ObjectResult<DrawingSchemeData> GetDrawingSchemeDataSamples(Nullable<int> studyDeclarationID)
        {
            var studyDeclarationIDParameter = studyDeclarationID.HasValue ?
                new ObjectParameter("studyDeclarationID", studyDeclarationID) :
                new ObjectParameter("studyDeclarationID", typeof(int));

            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction<DrawingSchemeData>("GetDrawingSchemeDataSamples", studyDeclarationIDParameter);
        }


        /// <summary>
        /// Unlike the other apply methods, this returns rows typed MilkSamplesCreated instead of an
        /// affected-row count. The procedure runs at the call, but its output is read only when the
        /// caller enumerates the result. amount is an int here, not the decimal used by
        /// ApplyDrawingSchemeBrute.
        /// </summary>
        public virtual ObjectResult<MilkSamplesCreated> sp_ApplyDrawingSchemeSamplesMilk(Nullable<int> userId, Nullable<int> recordId, Nullable<int> amount)
        {
            var userIdParameter = userId.HasValue ?
                new ObjectParameter("userId", userId) :
                new ObjectParameter("userId", typeof(int));

            var recordIdParameter = recordId.HasValue ?
                new ObjectParameter("recordId", recordId) :
                new ObjectParameter("recordId", typeof(int));

            var amountParameter = amount.HasValue ?
                new ObjectParameter("amount", amount) :
                new ObjectParameter("amount", typeof(int));

            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction<MilkSamplesCreated>("sp_ApplyDrawingSchemeSamplesMilk", userIdParameter, recordIdParameter, amountParameter);
        }


        /// <summary>
        /// The C# method name and the import name are the same string, both with the sp_ prefix.
        /// Renaming the method does not require changing the model, but changing the literal does.
        /// </summary>
        public virtual ObjectResult<sp_ApplyDrawingSchemeMilk_Result> sp_ApplyDrawingSchemeMilk(Nullable<int> sampleId, Nullable<int> userId, Nullable<int> amountOFAliquots)
        {
            var sampleIdParameter = sampleId.HasValue ?
                new ObjectParameter("sampleId", sampleId) :
                new ObjectParameter("sampleId", typeof(int));

            var userIdParameter = userId.HasValue ?
                new ObjectParameter("userId", userId) :
                new ObjectParameter("userId", typeof(int));

            var amountOFAliquotsParameter = amountOFAliquots.HasValue ?
                new ObjectParameter("amountOFAliquots", amountOFAliquots) :
                new ObjectParameter("amountOFAliquots", typeof(int));

            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction<sp_ApplyDrawingSchemeMilk_Result>("sp_ApplyDrawingSchemeMilk", sampleIdParameter, userIdParameter, amountOFAliquotsParameter);
        }


        /// <summary>
        /// Type is a single int selector passed through unchanged; the values it accepts are
        /// defined by the procedure.
        /// </summary>
        public virtual ObjectResult<GetPatientTissueAliquotStudy_Result> GetPatientTissueAliquotStudy(Nullable<int> type)
        {
            var typeParameter = type.HasValue ?
                new ObjectParameter("Type", type) :
                new ObjectParameter("Type", typeof(int));

            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction<GetPatientTissueAliquotStudy_Result>("GetPatientTissueAliquotStudy", typeParameter);
        }


        /// <summary>
        /// The parameter names Von, Bis and IsDonor are capitalized, unlike dateStart, dateEnd and
        /// isDonor in GetMilkDataNeoMilk below. Each method must keep the spelling that its own
        /// import uses.
        /// </summary>
        public virtual ObjectResult<GetMilkSampleItems_Result> GetMilkSampleItems(Nullable<System.DateTime> von, Nullable<System.DateTime> bis, Nullable<int> isDonor)
        {
            var vonParameter = von.HasValue ?
                new ObjectParameter("Von", von) :
                new ObjectParameter("Von", typeof(System.DateTime));

            var bisParameter = bis.HasValue ?
                new ObjectParameter("Bis", bis) :
                new ObjectParameter("Bis", typeof(System.DateTime));

            // IsDonor is an int, not a bool, so a null argument becomes a NULL parameter rather
            // than false.
            var isDonorParameter = isDonor.HasValue ?
                new ObjectParameter("IsDonor", isDonor) :
                new ObjectParameter("IsDonor", typeof(int));

            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction<GetMilkSampleItems_Result>("GetMilkSampleItems", vonParameter, bisParameter, isDonorParameter);
        }


        public virtual ObjectResult<GetMilkDataNeoMilk_Result> GetMilkDataNeoMilk(Nullable<System.DateTime> dateStart, Nullable<System.DateTime> dateEnd, Nullable<int> isDonor)
        {
            var dateStartParameter = dateStart.HasValue ?
                new ObjectParameter("dateStart", dateStart) :
                new ObjectParameter("dateStart", typeof(System.DateTime));

            var dateEndParameter = dateEnd.HasValue ?
                new ObjectParameter("dateEnd", dateEnd) :
                new ObjectParameter("dateEnd", typeof(System.DateTime));

            var isDonorParameter = isDonor.HasValue ?
                new ObjectParameter("isDonor", isDonor) :
                new ObjectParameter("isDonor", typeof(int));

            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction<GetMilkDataNeoMilk_Result>("GetMilkDataNeoMilk", dateStartParameter, dateEndParameter, isDonorParameter);
        }

        #region "GarvedexEntities"
        /// <summary>
        /// Part of IGarvedexEntities. Use GetSqlConnectionString and ChangeSqlConnectionString to
        /// read or change the connection.
        /// </summary>
        public string ConnectionString
        {
            get => throw new NotImplementedException();
            set => throw new NotImplementedException();
        }

        /// <summary>
        /// Part of IGarvedexEntities. Change detection itself is controlled through Configuration
        /// on the DbContext.
        /// </summary>
        public bool AutoDetectChangedEnabled
        {
            get => throw new NotImplementedException();
            set => throw new NotImplementedException();
        }
        /// <summary>
        /// The base constructor still reads the configured entry, so model metadata comes from
        /// configuration. The argument is used only to check whether its ConnectionString is empty.
        /// Either way the store connection string is then replaced with one built from
        /// Definintions.Instance, so the server and database in the argument never reach the
        /// context. A null argument causes a NullReferenceException inside the try block.
        /// </summary>
        public GarvedexEntities(EntityConnection connection)
           : base("name=GarvedexEntities")
        {
            try
            {
                if (!string.IsNullOrEmpty(connection.ConnectionString))
                {
                    // Concatenates the string by hand, and bool.ToString writes True or False. For
                    // example, server S1, database D1, user U1 and integrated security off give
                    // Data Source=S1;Initial Catalog=D1;Integrated Security=False;User
                    // ID=U1;Password= followed by the stored password. With integrated security
                    // on, the Password part is left out but User ID is still written.
                    string connectionString = @"Data Source=" + Definintions.Instance.CurrentServer +
                            ";Initial Catalog=" + Definintions.Instance.CurrentDatabase +
                            ";Integrated Security=" + Definintions.Instance.IntegratedSecurity.ToString() +
                                ";User ID=" + Definintions.Instance.CurrentUserName +
                             (!Definintions.Instance.IntegratedSecurity ? ";Password=" + Definintions.Instance.CurrentUserPassword : "");
                    // Database.Connection is the store connection inside the context's
                    // EntityConnection, so assigning to it changes where queries go without
                    // touching the model metadata. Assignment requires a closed connection, which
                    // is the case in a constructor because nothing has opened it yet.
                    this.Database.Connection.ConnectionString = connectionString;
                }
                else
                {
                    // Formats the same settings with SqlConnectionStringBuilder, which quotes
                    // values containing separators, and sets the password even when integrated
                    // security is on. When Integrated Security is True, SqlClient authenticates
                    // with the Windows identity and ignores User ID and Password.
                    SqlConnectionStringBuilder sqlBuilder = new SqlConnectionStringBuilder();
                    sqlBuilder.DataSource = Definintions.Instance.CurrentServer;
                    sqlBuilder.InitialCatalog = Definintions.Instance.CurrentDatabase;
                    sqlBuilder.UserID = Definintions.Instance.CurrentUserName;
                    sqlBuilder.Password = Definintions.Instance.CurrentUserPassword;
                    // Starting from false and switching to true only when the setting is on leaves
                    // the builder's value equal to the IntegratedSecurity flag in both cases.
                    sqlBuilder.IntegratedSecurity = false;
                    if (Definintions.Instance.IntegratedSecurity)
                    {
                        sqlBuilder.IntegratedSecurity = true;
                    }
                    // ToString renders the builder's keys in SqlClient's keyword format, and the
                    // resulting text becomes the store connection string.
                    this.Database.Connection.ConnectionString = sqlBuilder.ToString();
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Returns the context's DbSet for any class T, not only the types exposed as properties
        /// above. If T is not mapped in the model, Entity Framework throws
        /// InvalidOperationException when the set is first used, not at this call.
        /// </summary>
        public DbSet<T> GetDbSet<T>() where T : class
        {
            return this.Set<T>();
        }
        /// <summary>
        /// Reads the live store connection string, as set by the constructor or
        /// ChangeSqlConnectionString. Once the connection has been opened, SqlClient leaves the
        /// password out of this value unless Persist Security Info is true, so the returned string
        /// cannot always be used to reconnect.
        /// </summary>
        public string GetSqlConnectionString()
        {
            return this.Database.Connection.ConnectionString.ToString();
        }

        /// <summary>
        /// Returns true when the assignment succeeds and false when the setter throws, for example
        /// because the string is malformed or the connection is open. The exception is discarded,
        /// so callers learn only that the change failed, not why.
        /// </summary>
        public bool ChangeSqlConnectionString(string newConnection)
        {
            try
            {
                this.Database.Connection.ConnectionString = newConnection;
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        public void ExecuteSqlCommand(string p, params object[] o)
        {
            throw new NotImplementedException();
        }

        public void ExecuteSqlCommand(string p)
        {
            throw new NotImplementedException();
        }
        #endregion

        #region IDbContext METHODS
        /// <summary>
        /// Explicit IDbContext implementation, reachable only through an IDbContext reference. It
        /// forwards to DbContext.Entry, which returns an entry without attaching the entity, so an
        /// untracked entity comes back in the Detached state.
        /// </summary>
        DbEntityEntry<TEntity> IDbContext.Entry<TEntity>(TEntity entity)
        {
            return Entry(entity);
        }

        /// <summary>
        /// Non-generic counterpart of the method above. Its DbEntityEntry exposes Entity as object,
        /// so callers that need typed property access use the generic overload.
        /// </summary>
        DbEntityEntry IDbContext.Entry(object entity)
        {
            return Entry(entity);
        }
        #endregion
    }
}
