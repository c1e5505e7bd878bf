namespace Garvedex.Environment.Languages {
    [System.CodeDom.Compiler.GeneratedCode("System.Resources.Tools.StronglyTypedResourceBuilder", "15.0.0.0")]
    [System.Diagnostics.DebuggerNonUserCode]
    internal class Strings {
        private static System.Resources.ResourceManager resourceMan;
        private static System.Globalization.CultureInfo resourceCulture;
        internal Strings() {
        }
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static System.Resources.ResourceManager ResourceManager {
            get {
                if (resourceMan == null) {
                    System.Resources.ResourceManager temp = new System.Resources.ResourceManager("Garvedex.Environment.Languages.Strings", typeof(Strings).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        internal static string A1BoxOutOfRangeError {
            get {
                return ResourceManager.GetString("A1BoxOutOfRangeError", resourceCulture);
            }
        }
        internal static string ABCBoxOutOfRangeError {
            get {
                return ResourceManager.GetString("ABCBoxOutOfRangeError", resourceCulture);
            }
        }
        internal static string About {
            get {
                return ResourceManager.GetString("About", resourceCulture);
            }
        }
        internal static string AccessDenied {
            get {
                return ResourceManager.GetString("AccessDenied", resourceCulture);
            }
        }
        internal static string ActiveStudy {
            get {
                return ResourceManager.GetString("ActiveStudy", resourceCulture);
            }
        }
        internal static string Add {
            get {
                return ResourceManager.GetString("Add", resourceCulture);
            }
        }
        internal static string AddAdressToStudy {
            get {
                return ResourceManager.GetString("AddAdressToStudy", resourceCulture);
            }
        }
        internal static string AddBox {
            get {
                return ResourceManager.GetString("AddBox", resourceCulture);
            }
        }
        internal static string AddDeleteChemicalsFailedError {
            get {
                return ResourceManager.GetString("AddDeleteChemicalsFailedError", resourceCulture);
            }
        }
        internal static string AddHospital {
            get {
                return ResourceManager.GetString("AddHospital", resourceCulture);
            }
        }
        internal static string AdditionalDescription {
            get {
                return ResourceManager.GetString("AdditionalDescription", resourceCulture);
            }
        }
        internal static string AdditionalInfo {
            get {
                return ResourceManager.GetString("AdditionalInfo", resourceCulture);
            }
        }
        internal static string AddNew {
            get {
                return ResourceManager.GetString("AddNew", resourceCulture);
            }
        }
        internal static string AddNewDrawingScheme {
            get {
                return ResourceManager.GetString("AddNewDrawingScheme", resourceCulture);
            }
        }
        internal static string AddNewDrawingSchemeName {
            get {
                return ResourceManager.GetString("AddNewDrawingSchemeName", resourceCulture);
            }
        }
        internal static string AddPatient {
            get {
                return ResourceManager.GetString("AddPatient", resourceCulture);
            }
        }
        internal static string AddProcessing {
            get {
                return ResourceManager.GetString("AddProcessing", resourceCulture);
            }
        }
        internal static string AddProcessingStepToStudy {
            get {
                return ResourceManager.GetString("AddProcessingStepToStudy", resourceCulture);
            }
        }
        internal static string Address {
            get {
                return ResourceManager.GetString("Address", resourceCulture);
            }
        }
        internal static string AddresseExistsAlready {
            get {
                return ResourceManager.GetString("AddresseExistsAlready", resourceCulture);
            }
        }
        internal static string AddUser {
            get {
                return ResourceManager.GetString("AddUser", resourceCulture);
            }
        }
        internal static string AdjustOrCreateSqlConnection {
            get {
                return ResourceManager.GetString("AdjustOrCreateSqlConnection", resourceCulture);
            }
        }
        internal static string Admin {
            get {
                return ResourceManager.GetString("Admin", resourceCulture);
            }
        }
        internal static string AdminRights {
            get {
                return ResourceManager.GetString("AdminRights", resourceCulture);
            }
        }
        internal static string AliquotAlreadyExist {
            get {
                return ResourceManager.GetString("AliquotAlreadyExist", resourceCulture);
            }
        }
        internal static string AliquotAlreadyPlaced {
            get {
                return ResourceManager.GetString("AliquotAlreadyPlaced", resourceCulture);
            }
        }
        internal static string AliquotAlreadyScanned {
            get {
                return ResourceManager.GetString("AliquotAlreadyScanned", resourceCulture);
            }
        }
        internal static string AliquotAmount {
            get {
                return ResourceManager.GetString("AliquotAmount", resourceCulture);
            }
        }
        internal static string AliquotChanged {
            get {
                return ResourceManager.GetString("AliquotChanged", resourceCulture);
            }
        }
        internal static string AliquotContained {
            get {
                return ResourceManager.GetString("AliquotContained", resourceCulture);
            }
        }
        internal static string AliquotCopyError {
            get {
                return ResourceManager.GetString("AliquotCopyError", resourceCulture);
            }
        }
        internal static string AliquotDeleted {
            get {
                return ResourceManager.GetString("AliquotDeleted", resourceCulture);
            }
        }
        internal static string AliquotDiscontinue {
            get {
                return ResourceManager.GetString("AliquotDiscontinue", resourceCulture);
            }
        }
        internal static string AliquotDiscontinued {
            get {
                return ResourceManager.GetString("AliquotDiscontinued", resourceCulture);
            }
        }
        internal static string AliquotError {
            get {
                return ResourceManager.GetString("AliquotError", resourceCulture);
            }
        }
        internal static string AliquotExportLocation {
            get {
                return ResourceManager.GetString("AliquotExportLocation", resourceCulture);
            }
        }
        internal static string AliquotGotPrintedMessage {
            get {
                return ResourceManager.GetString("AliquotGotPrintedMessage", resourceCulture);
            }
        }
        internal static string AliquotID {
            get {
                return ResourceManager.GetString("AliquotID", resourceCulture);
            }
        }
        internal static string AliquotIDSender {
            get {
                return ResourceManager.GetString("AliquotIDSender", resourceCulture);
            }
        }
        internal static string AliquotPlaced {
            get {
                return ResourceManager.GetString("AliquotPlaced", resourceCulture);
            }
        }
        internal static string AliquotProcessingStepsAreDiffrentError {
            get {
                return ResourceManager.GetString("AliquotProcessingStepsAreDiffrentError", resourceCulture);
            }
        }
        internal static string AliquotReplaced {
            get {
                return ResourceManager.GetString("AliquotReplaced", resourceCulture);
            }
        }
        internal static string AliquotReport {
            get {
                return ResourceManager.GetString("AliquotReport", resourceCulture);
            }
        }
        internal static string AliquotsDeleted {
            get {
                return ResourceManager.GetString("AliquotsDeleted", resourceCulture);
            }
        }
        internal static string AliquotType {
            get {
                return ResourceManager.GetString("AliquotType", resourceCulture);
            }
        }
        internal static string All {
            get {
                return ResourceManager.GetString("All", resourceCulture);
            }
        }
        internal static string AlreadyMapped {
            get {
                return ResourceManager.GetString("AlreadyMapped", resourceCulture);
            }
        }
        internal static string Amount {
            get {
                return ResourceManager.GetString("Amount", resourceCulture);
            }
        }
        internal static string AmountAliquots {
            get {
                return ResourceManager.GetString("AmountAliquots", resourceCulture);
            }
        }
        internal static string AmountAliquotsPerSample {
            get {
                return ResourceManager.GetString("AmountAliquotsPerSample", resourceCulture);
            }
        }
        internal static string AmountChangeSuccess {
            get {
                return ResourceManager.GetString("AmountChangeSuccess", resourceCulture);
            }
        }
        internal static string AmountRacksWarning {
            get {
                return ResourceManager.GetString("AmountRacksWarning", resourceCulture);
            }
        }
        internal static string AmountSamples {
            get {
                return ResourceManager.GetString("AmountSamples", resourceCulture);
            }
        }
        internal static string AmountTowerWarning {
            get {
                return ResourceManager.GetString("AmountTowerWarning", resourceCulture);
            }
        }
        internal static string AmountUnit {
            get {
                return ResourceManager.GetString("AmountUnit", resourceCulture);
            }
        }
        internal static string AnalysisKind {
            get {
                return ResourceManager.GetString("AnalysisKind", resourceCulture);
            }
        }
        internal static string Anamnese {
            get {
                return ResourceManager.GetString("Anamnese", resourceCulture);
            }
        }
        internal static string Animal {
            get {
                return ResourceManager.GetString("Animal", resourceCulture);
            }
        }
        internal static string AnimalPID {
            get {
                return ResourceManager.GetString("AnimalPID", resourceCulture);
            }
        }
        internal static string AnonymBy {
            get {
                return ResourceManager.GetString("AnonymBy", resourceCulture);
            }
        }
        internal static string AnonymDate {
            get {
                return ResourceManager.GetString("AnonymDate", resourceCulture);
            }
        }
        internal static string Anonymize {
            get {
                return ResourceManager.GetString("Anonymize", resourceCulture);
            }
        }
        internal static string AnonymizePatient {
            get {
                return ResourceManager.GetString("AnonymizePatient", resourceCulture);
            }
        }
        internal static string AnonymizePatientSuccess {
            get {
                return ResourceManager.GetString("AnonymizePatientSuccess", resourceCulture);
            }
        }
        internal static string AnonymizePatientTooltip {
            get {
                return ResourceManager.GetString("AnonymizePatientTooltip", resourceCulture);
            }
        }
        internal static string Anticoagulants {
            get {
                return ResourceManager.GetString("Anticoagulants", resourceCulture);
            }
        }
        internal static string Apply {
            get {
                return ResourceManager.GetString("Apply", resourceCulture);
            }
        }
        internal static string ApplyDrawingScheme {
            get {
                return ResourceManager.GetString("ApplyDrawingScheme", resourceCulture);
            }
        }
        internal static string ApplyDrawingSchemeSamples {
            get {
                return ResourceManager.GetString("ApplyDrawingSchemeSamples", resourceCulture);
            }
        }
        internal static string ApplyRulebook {
            get {
                return ResourceManager.GetString("ApplyRulebook", resourceCulture);
            }
        }
        internal static string AppovalAsDonor {
            get {
                return ResourceManager.GetString("AppovalAsDonor", resourceCulture);
            }
        }
        internal static string Attention {
            get {
                return ResourceManager.GetString("Attention", resourceCulture);
            }
        }
        internal static string AutomaticUpdate {
            get {
                return ResourceManager.GetString("AutomaticUpdate", resourceCulture);
            }
        }
        internal static string Available {
            get {
                return ResourceManager.GetString("Available", resourceCulture);
            }
        }
        internal static string AvailableSpace {
            get {
                return ResourceManager.GetString("AvailableSpace", resourceCulture);
            }
        }
        internal static string BarcodeStudyList {
            get {
                return ResourceManager.GetString("BarcodeStudyList", resourceCulture);
            }
        }
        internal static string BarcodeStudyListTitle {
            get {
                return ResourceManager.GetString("BarcodeStudyListTitle", resourceCulture);
            }
        }
        internal static string Biomaterial {
            get {
                return ResourceManager.GetString("Biomaterial", resourceCulture);
            }
        }
        internal static string BiomaterialAliquot {
            get {
                return ResourceManager.GetString("BiomaterialAliquot", resourceCulture);
            }
        }
        internal static string BirthCountry {
            get {
                return ResourceManager.GetString("BirthCountry", resourceCulture);
            }
        }
        internal static string BirthDate {
            get {
                return ResourceManager.GetString("BirthDate", resourceCulture);
            }
        }
        internal static string Birthday {
            get {
                return ResourceManager.GetString("Birthday", resourceCulture);
            }
        }
        internal static string BirthdayDonor {
            get {
                return ResourceManager.GetString("BirthdayDonor", resourceCulture);
            }
        }
        internal static string BirthdayRecipient {
            get {
                return ResourceManager.GetString("BirthdayRecipient", resourceCulture);
            }
        }
        internal static string Birthname {
            get {
                return ResourceManager.GetString("Birthname", resourceCulture);
            }
        }
        internal static string Blood {
            get {
                return ResourceManager.GetString("Blood", resourceCulture);
            }
        }
        internal static string BloodDiseases {
            get {
                return ResourceManager.GetString("BloodDiseases", resourceCulture);
            }
        }
        internal static string Bonn {
            get {
                return ResourceManager.GetString("Bonn", resourceCulture);
            }
        }
        internal static string BoxChangeSuccess {
            get {
                return ResourceManager.GetString("BoxChangeSuccess", resourceCulture);
            }
        }
        internal static string BoxDiscontinued {
            get {
                return ResourceManager.GetString("BoxDiscontinued", resourceCulture);
            }
        }
        internal static string BoxEdit {
            get {
                return ResourceManager.GetString("BoxEdit", resourceCulture);
            }
        }
        internal static string BoxError {
            get {
                return ResourceManager.GetString("BoxError", resourceCulture);
            }
        }
        internal static string BoxExists {
            get {
                return ResourceManager.GetString("BoxExists", resourceCulture);
            }
        }
        internal static string BoxFullCreateNewOne {
            get {
                return ResourceManager.GetString("BoxFullCreateNewOne", resourceCulture);
            }
        }
        internal static string BoxPlaceOccupied {
            get {
                return ResourceManager.GetString("BoxPlaceOccupied", resourceCulture);
            }
        }
        internal static string BoxWarning {
            get {
                return ResourceManager.GetString("BoxWarning", resourceCulture);
            }
        }
        internal static string Building {
            get {
                return ResourceManager.GetString("Building", resourceCulture);
            }
        }
        internal static string ByUser {
            get {
                return ResourceManager.GetString("ByUser", resourceCulture);
            }
        }
        internal static string CanCauseSevereDamageWarning {
            get {
                return ResourceManager.GetString("CanCauseSevereDamageWarning", resourceCulture);
            }
        }
        internal static string Cancel {
            get {
                return ResourceManager.GetString("Cancel", resourceCulture);
            }
        }
        internal static string CannotChangeImportedChemical {
            get {
                return ResourceManager.GetString("CannotChangeImportedChemical", resourceCulture);
            }
        }
        internal static string CannotChangePredefinedTemplates {
            get {
                return ResourceManager.GetString("CannotChangePredefinedTemplates", resourceCulture);
            }
        }
        internal static string CannotChangePredefinedVisitWarning {
            get {
                return ResourceManager.GetString("CannotChangePredefinedVisitWarning", resourceCulture);
            }
        }
        internal static string CannotEditTwoBoxes {
            get {
                return ResourceManager.GetString("CannotEditTwoBoxes", resourceCulture);
            }
        }
        internal static string CannotSaveAliquotSample {
            get {
                return ResourceManager.GetString("CannotSaveAliquotSample", resourceCulture);
            }
        }
        internal static string Cellline {
            get {
                return ResourceManager.GetString("Cellline", resourceCulture);
            }
        }
        internal static string CelllinePID {
            get {
                return ResourceManager.GetString("CelllinePID", resourceCulture);
            }
        }
        internal static string CenterSender {
            get {
                return ResourceManager.GetString("CenterSender", resourceCulture);
            }
        }
        internal static string ChangeAmount {
            get {
                return ResourceManager.GetString("ChangeAmount", resourceCulture);
            }
        }
        internal static string ChangeAmountTo {
            get {
                return ResourceManager.GetString("ChangeAmountTo", resourceCulture);
            }
        }
        internal static string ChangeAvailability {
            get {
                return ResourceManager.GetString("ChangeAvailability", resourceCulture);
            }
        }
        internal static string ChangeBox {
            get {
                return ResourceManager.GetString("ChangeBox", resourceCulture);
            }
        }
        internal static string ChangeBoxTo {
            get {
                return ResourceManager.GetString("ChangeBoxTo", resourceCulture);
            }
        }
        internal static string ChangeComment {
            get {
                return ResourceManager.GetString("ChangeComment", resourceCulture);
            }
        }
        internal static string ChangeCommentNote {
            get {
                return ResourceManager.GetString("ChangeCommentNote", resourceCulture);
            }
        }
        internal static string ChangeCommentTo {
            get {
                return ResourceManager.GetString("ChangeCommentTo", resourceCulture);
            }
        }
        internal static string ChangeConcentration {
            get {
                return ResourceManager.GetString("ChangeConcentration", resourceCulture);
            }
        }
        internal static string ChangeConcentrationTo {
            get {
                return ResourceManager.GetString("ChangeConcentrationTo", resourceCulture);
            }
        }
        internal static string ChangeContainer {
            get {
                return ResourceManager.GetString("ChangeContainer", resourceCulture);
            }
        }
        internal static string ChangeContainerTo {
            get {
                return ResourceManager.GetString("ChangeContainerTo", resourceCulture);
            }
        }
        internal static string ChangeDate {
            get {
                return ResourceManager.GetString("ChangeDate", resourceCulture);
            }
        }
        internal static string ChangeDateTo {
            get {
                return ResourceManager.GetString("ChangeDateTo", resourceCulture);
            }
        }
        internal static string ChangeDrawing {
            get {
                return ResourceManager.GetString("ChangeDrawing", resourceCulture);
            }
        }
        internal static string ChangeDrawingTo {
            get {
                return ResourceManager.GetString("ChangeDrawingTo", resourceCulture);
            }
        }
        internal static string ChangeHiobsDb {
            get {
                return ResourceManager.GetString("ChangeHiobsDb", resourceCulture);
            }
        }
        internal static string ChangeIsAvailable {
            get {
                return ResourceManager.GetString("ChangeIsAvailable", resourceCulture);
            }
        }
        internal static string ChangeLocation {
            get {
                return ResourceManager.GetString("ChangeLocation", resourceCulture);
            }
        }
        internal static string ChangeLocationBox {
            get {
                return ResourceManager.GetString("ChangeLocationBox", resourceCulture);
            }
        }
        internal static string ChangeLocationQuestion {
            get {
                return ResourceManager.GetString("ChangeLocationQuestion", resourceCulture);
            }
        }
        internal static string ChangeLocationTo {
            get {
                return ResourceManager.GetString("ChangeLocationTo", resourceCulture);
            }
        }
        internal static string ChangePlacename {
            get {
                return ResourceManager.GetString("ChangePlacename", resourceCulture);
            }
        }
        internal static string ChangeRack {
            get {
                return ResourceManager.GetString("ChangeRack", resourceCulture);
            }
        }
        internal static string ChangeRackTo {
            get {
                return ResourceManager.GetString("ChangeRackTo", resourceCulture);
            }
        }
        internal static string ChangeShippmentPlacementTo {
            get {
                return ResourceManager.GetString("ChangeShippmentPlacementTo", resourceCulture);
            }
        }
        internal static string ChangesSuccessfullySaved {
            get {
                return ResourceManager.GetString("ChangesSuccessfullySaved", resourceCulture);
            }
        }
        internal static string ChangeStorage {
            get {
                return ResourceManager.GetString("ChangeStorage", resourceCulture);
            }
        }
        internal static string ChangeStudy {
            get {
                return ResourceManager.GetString("ChangeStudy", resourceCulture);
            }
        }
        internal static string ChangeStudyTo {
            get {
                return ResourceManager.GetString("ChangeStudyTo", resourceCulture);
            }
        }
        internal static string ChangeTemperature {
            get {
                return ResourceManager.GetString("ChangeTemperature", resourceCulture);
            }
        }
        internal static string ChangeTowerTo {
            get {
                return ResourceManager.GetString("ChangeTowerTo", resourceCulture);
            }
        }
        internal static string ChangeVisit {
            get {
                return ResourceManager.GetString("ChangeVisit", resourceCulture);
            }
        }
        internal static string ChangeVisitTo {
            get {
                return ResourceManager.GetString("ChangeVisitTo", resourceCulture);
            }
        }
        internal static string ChangeVolume {
            get {
                return ResourceManager.GetString("ChangeVolume", resourceCulture);
            }
        }
        internal static string ChangeWarningComment {
            get {
                return ResourceManager.GetString("ChangeWarningComment", resourceCulture);
            }
        }
        internal static string ChangeWarningNote {
            get {
                return ResourceManager.GetString("ChangeWarningNote", resourceCulture);
            }
        }
        internal static string ChangStudyTo {
            get {
                return ResourceManager.GetString("ChangStudyTo", resourceCulture);
            }
        }
        internal static string ChargeNo {
            get {
                return ResourceManager.GetString("ChargeNo", resourceCulture);
            }
        }
        internal static string Chemical {
            get {
                return ResourceManager.GetString("Chemical", resourceCulture);
            }
        }
        internal static string ChemicalAdded {
            get {
                return ResourceManager.GetString("ChemicalAdded", resourceCulture);
            }
        }
        internal static string ChemicalDepractedNote {
            get {
                return ResourceManager.GetString("ChemicalDepractedNote", resourceCulture);
            }
        }
        internal static string Chemicals {
            get {
                return ResourceManager.GetString("Chemicals", resourceCulture);
            }
        }
        internal static string ChooseValidBox {
            get {
                return ResourceManager.GetString("ChooseValidBox", resourceCulture);
            }
        }
        internal static string ChooseValidBoxName {
            get {
                return ResourceManager.GetString("ChooseValidBoxName", resourceCulture);
            }
        }
        internal static string ChoseNameExisting {
            get {
                return ResourceManager.GetString("ChoseNameExisting", resourceCulture);
            }
        }
        internal static string City {
            get {
                return ResourceManager.GetString("City", resourceCulture);
            }
        }
        internal static string ClassNotFoundError {
            get {
                return ResourceManager.GetString("ClassNotFoundError", resourceCulture);
            }
        }
        internal static string ClinicalData {
            get {
                return ResourceManager.GetString("ClinicalData", resourceCulture);
            }
        }
        internal static string Close {
            get {
                return ResourceManager.GetString("Close", resourceCulture);
            }
        }
        internal static string CloseAfterPrinting {
            get {
                return ResourceManager.GetString("CloseAfterPrinting", resourceCulture);
            }
        }
        internal static string CMVpositive {
            get {
                return ResourceManager.GetString("CMVpositive", resourceCulture);
            }
        }
        internal static string CodedContent {
            get {
                return ResourceManager.GetString("CodedContent", resourceCulture);
            }
        }
        internal static string CodesFound {
            get {
                return ResourceManager.GetString("CodesFound", resourceCulture);
            }
        }
        internal static string Cologne {
            get {
                return ResourceManager.GetString("Cologne", resourceCulture);
            }
        }
        internal static string Column {
            get {
                return ResourceManager.GetString("Column", resourceCulture);
            }
        }
        internal static string Columns {
            get {
                return ResourceManager.GetString("Columns", resourceCulture);
            }
        }
        internal static string ColumnsRowsNotValid {
            get {
                return ResourceManager.GetString("ColumnsRowsNotValid", resourceCulture);
            }
        }
        internal static string Comment {
            get {
                return ResourceManager.GetString("Comment", resourceCulture);
            }
        }
        internal static string CommentAliquot {
            get {
                return ResourceManager.GetString("CommentAliquot", resourceCulture);
            }
        }
        internal static string CommentChangeSuccess {
            get {
                return ResourceManager.GetString("CommentChangeSuccess", resourceCulture);
            }
        }
        internal static string Concentration {
            get {
                return ResourceManager.GetString("Concentration", resourceCulture);
            }
        }
        internal static string ConfirgureEmailHost {
            get {
                return ResourceManager.GetString("ConfirgureEmailHost", resourceCulture);
            }
        }
        internal static string ConfirmDelete {
            get {
                return ResourceManager.GetString("ConfirmDelete", resourceCulture);
            }
        }
        internal static string ConfirmOverwriteTemplate {
            get {
                return ResourceManager.GetString("ConfirmOverwriteTemplate", resourceCulture);
            }
        }
        internal static string ConfirmSendMail {
            get {
                return ResourceManager.GetString("ConfirmSendMail", resourceCulture);
            }
        }
        internal static string Consent {
            get {
                return ResourceManager.GetString("Consent", resourceCulture);
            }
        }
        internal static string Contact {
            get {
                return ResourceManager.GetString("Contact", resourceCulture);
            }
        }
        internal static string ContactAdminSQL {
            get {
                return ResourceManager.GetString("ContactAdminSQL", resourceCulture);
            }
        }
        internal static string ContactPerson {
            get {
                return ResourceManager.GetString("ContactPerson", resourceCulture);
            }
        }
        internal static string Container {
            get {
                return ResourceManager.GetString("Container", resourceCulture);
            }
        }
        internal static string ContainerChangeSuccess {
            get {
                return ResourceManager.GetString("ContainerChangeSuccess", resourceCulture);
            }
        }
        internal static string ConversionError {
            get {
                return ResourceManager.GetString("ConversionError", resourceCulture);
            }
        }
        internal static string Copy {
            get {
                return ResourceManager.GetString("Copy", resourceCulture);
            }
        }
        internal static string CopyStrgC {
            get {
                return ResourceManager.GetString("CopyStrgC", resourceCulture);
            }
        }
        internal static string CouldNotRemoveChemicalError {
            get {
                return ResourceManager.GetString("CouldNotRemoveChemicalError", resourceCulture);
            }
        }
        internal static string CouldNotSavePatientError {
            get {
                return ResourceManager.GetString("CouldNotSavePatientError", resourceCulture);
            }
        }
        internal static string Country {
            get {
                return ResourceManager.GetString("Country", resourceCulture);
            }
        }
        internal static string CreateBoxSuccess {
            get {
                return ResourceManager.GetString("CreateBoxSuccess", resourceCulture);
            }
        }
        internal static string CreatedBy {
            get {
                return ResourceManager.GetString("CreatedBy", resourceCulture);
            }
        }
        internal static string CreateDefaultUser {
            get {
                return ResourceManager.GetString("CreateDefaultUser", resourceCulture);
            }
        }
        internal static string CreateDocument {
            get {
                return ResourceManager.GetString("CreateDocument", resourceCulture);
            }
        }
        internal static string CreateDrawingSchemeSuccess {
            get {
                return ResourceManager.GetString("CreateDrawingSchemeSuccess", resourceCulture);
            }
        }
        internal static string CreateLetter {
            get {
                return ResourceManager.GetString("CreateLetter", resourceCulture);
            }
        }
        internal static string CreateRandomID {
            get {
                return ResourceManager.GetString("CreateRandomID", resourceCulture);
            }
        }
        internal static string CreateUpdate {
            get {
                return ResourceManager.GetString("CreateUpdate", resourceCulture);
            }
        }
        internal static string CriterionForExclusion {
            get {
                return ResourceManager.GetString("CriterionForExclusion", resourceCulture);
            }
        }
        internal static string CtrlC {
            get {
                return ResourceManager.GetString("CtrlC", resourceCulture);
            }
        }
        internal static string CtrlP {
            get {
                return ResourceManager.GetString("CtrlP", resourceCulture);
            }
        }
        internal static string CtrlV {
            get {
                return ResourceManager.GetString("CtrlV", resourceCulture);
            }
        }
        internal static string CurrentAmount {
            get {
                return ResourceManager.GetString("CurrentAmount", resourceCulture);
            }
        }
        internal static string CurrentLine {
            get {
                return ResourceManager.GetString("CurrentLine", resourceCulture);
            }
        }
        internal static string CurrentMode {
            get {
                return ResourceManager.GetString("CurrentMode", resourceCulture);
            }
        }
        internal static string Darkness {
            get {
                return ResourceManager.GetString("Darkness", resourceCulture);
            }
        }
        internal static string Database {
            get {
                return ResourceManager.GetString("Database", resourceCulture);
            }
        }
        internal static string Date {
            get {
                return ResourceManager.GetString("Date", resourceCulture);
            }
        }
        internal static string DateChangeSuccess {
            get {
                return ResourceManager.GetString("DateChangeSuccess", resourceCulture);
            }
        }
        internal static string DateOfPrepare {
            get {
                return ResourceManager.GetString("DateOfPrepare", resourceCulture);
            }
        }
        internal static string DateTakenFromSample {
            get {
                return ResourceManager.GetString("DateTakenFromSample", resourceCulture);
            }
        }
        internal static string Day {
            get {
                return ResourceManager.GetString("Day", resourceCulture);
            }
        }
        internal static string DBCreate {
            get {
                return ResourceManager.GetString("DBCreate", resourceCulture);
            }
        }
        internal static string DeanonymizePatient {
            get {
                return ResourceManager.GetString("DeanonymizePatient", resourceCulture);
            }
        }
        internal static string DeAnonymizePatientSuccess {
            get {
                return ResourceManager.GetString("DeAnonymizePatientSuccess", resourceCulture);
            }
        }
        internal static string DeanonymizePatientTooltip {
            get {
                return ResourceManager.GetString("DeanonymizePatientTooltip", resourceCulture);
            }
        }
        internal static string DearLadysAndGentlemen {
            get {
                return ResourceManager.GetString("DearLadysAndGentlemen", resourceCulture);
            }
        }
        internal static string Declaration {
            get {
                return ResourceManager.GetString("Declaration", resourceCulture);
            }
        }
        internal static string DecressDate {
            get {
                return ResourceManager.GetString("DecressDate", resourceCulture);
            }
        }
        internal static string DecresseDate {
            get {
                return ResourceManager.GetString("DecresseDate", resourceCulture);
            }
        }
        internal static string DeepFreezer {
            get {
                return ResourceManager.GetString("DeepFreezer", resourceCulture);
            }
        }
        internal static string Delete {
            get {
                return ResourceManager.GetString("Delete", resourceCulture);
            }
        }
        internal static string DeleteAliquot {
            get {
                return ResourceManager.GetString("DeleteAliquot", resourceCulture);
            }
        }
        internal static string DeleteAliquotQuestion {
            get {
                return ResourceManager.GetString("DeleteAliquotQuestion", resourceCulture);
            }
        }
        internal static string DeleteAliquots {
            get {
                return ResourceManager.GetString("DeleteAliquots", resourceCulture);
            }
        }
        internal static string DeleteDate {
            get {
                return ResourceManager.GetString("DeleteDate", resourceCulture);
            }
        }
        internal static string DeletePatientWarning {
            get {
                return ResourceManager.GetString("DeletePatientWarning", resourceCulture);
            }
        }
        internal static string DeleteSampleQuestion {
            get {
                return ResourceManager.GetString("DeleteSampleQuestion", resourceCulture);
            }
        }
        internal static string DeleteTemplate {
            get {
                return ResourceManager.GetString("DeleteTemplate", resourceCulture);
            }
        }
        internal static string DeleteTemplateWarning {
            get {
                return ResourceManager.GetString("DeleteTemplateWarning", resourceCulture);
            }
        }
        internal static string Description {
            get {
                return ResourceManager.GetString("Description", resourceCulture);
            }
        }
        internal static string Description_DE {
            get {
                return ResourceManager.GetString("Description_DE", resourceCulture);
            }
        }
        internal static string Description_EN {
            get {
                return ResourceManager.GetString("Description_EN", resourceCulture);
            }
        }
        internal static string DesiredAliquotAmount {
            get {
                return ResourceManager.GetString("DesiredAliquotAmount", resourceCulture);
            }
        }
        internal static string DesiredAmountTooHight {
            get {
                return ResourceManager.GetString("DesiredAmountTooHight", resourceCulture);
            }
        }
        internal static string DetailedLoinc {
            get {
                return ResourceManager.GetString("DetailedLoinc", resourceCulture);
            }
        }
        internal static string Details {
            get {
                return ResourceManager.GetString("Details", resourceCulture);
            }
        }
        internal static string Development {
            get {
                return ResourceManager.GetString("Development", resourceCulture);
            }
        }
        internal static string DinA4Message {
            get {
                return ResourceManager.GetString("DinA4Message", resourceCulture);
            }
        }
        internal static string DiplayMemberPath {
            get {
                return ResourceManager.GetString("DiplayMemberPath", resourceCulture);
            }
        }
        internal static string DirekPrintMilk {
            get {
                return ResourceManager.GetString("DirekPrintMilk", resourceCulture);
            }
        }
        internal static string DiscontinueAliquot {
            get {
                return ResourceManager.GetString("DiscontinueAliquot", resourceCulture);
            }
        }
        internal static string DiscontinueBox {
            get {
                return ResourceManager.GetString("DiscontinueBox", resourceCulture);
            }
        }
        internal static string DiscontinueFromDB {
            get {
                return ResourceManager.GetString("DiscontinueFromDB", resourceCulture);
            }
        }
        internal static string DisplayMemberPath_DE {
            get {
                return ResourceManager.GetString("DisplayMemberPath_DE", resourceCulture);
            }
        }
        internal static string DisplayMemberPath_Lang {
            get {
                return ResourceManager.GetString("DisplayMemberPath_Lang", resourceCulture);
            }
        }
        internal static string DisplayMemberPathDE {
            get {
                return ResourceManager.GetString("DisplayMemberPathDE", resourceCulture);
            }
        }
        internal static string DisplayMemberPathGerman {
            get {
                return ResourceManager.GetString("DisplayMemberPathGerman", resourceCulture);
            }
        }
        internal static string DisplayMemberPathLang {
            get {
                return ResourceManager.GetString("DisplayMemberPathLang", resourceCulture);
            }
        }
        internal static string DisplayMemberPathQualityDescription {
            get {
                return ResourceManager.GetString("DisplayMemberPathQualityDescription", resourceCulture);
            }
        }
        internal static string DisplayMemberPathReasonForShippment {
            get {
                return ResourceManager.GetString("DisplayMemberPathReasonForShippment", resourceCulture);
            }
        }
        internal static string DisplayMemberPathReasonForShippment2 {
            get {
                return ResourceManager.GetString("DisplayMemberPathReasonForShippment2", resourceCulture);
            }
        }
        internal static string DisplayMemberPathShippmentKind {
            get {
                return ResourceManager.GetString("DisplayMemberPathShippmentKind", resourceCulture);
            }
        }
        internal static string DisplayMemberPathUnit {
            get {
                return ResourceManager.GetString("DisplayMemberPathUnit", resourceCulture);
            }
        }
        internal static string DisplayMemberPathVisitExpression {
            get {
                return ResourceManager.GetString("DisplayMemberPathVisitExpression", resourceCulture);
            }
        }
        internal static string DisplayPathLanguage {
            get {
                return ResourceManager.GetString("DisplayPathLanguage", resourceCulture);
            }
        }
        internal static string Dokumentfolder {
            get {
                return ResourceManager.GetString("Dokumentfolder", resourceCulture);
            }
        }
        internal static string Draw {
            get {
                return ResourceManager.GetString("Draw", resourceCulture);
            }
        }
        internal static string DrawingLocation {
            get {
                return ResourceManager.GetString("DrawingLocation", resourceCulture);
            }
        }
        internal static string DrawingLocationChangeSuccess {
            get {
                return ResourceManager.GetString("DrawingLocationChangeSuccess", resourceCulture);
            }
        }
        internal static string DrawingScheme {
            get {
                return ResourceManager.GetString("DrawingScheme", resourceCulture);
            }
        }
        internal static string DrawingSchemeApplied {
            get {
                return ResourceManager.GetString("DrawingSchemeApplied", resourceCulture);
            }
        }
        internal static string DrawingSchemeOnly {
            get {
                return ResourceManager.GetString("DrawingSchemeOnly", resourceCulture);
            }
        }
        internal static string DrawingSchemeSamples {
            get {
                return ResourceManager.GetString("DrawingSchemeSamples", resourceCulture);
            }
        }
        internal static string DRAROTECPwd {
            get {
                return ResourceManager.GetString("DRAROTECPwd", resourceCulture);
            }
        }
        internal static string Edit {
            get {
                return ResourceManager.GetString("Edit", resourceCulture);
            }
        }
        internal static string EditAborted {
            get {
                return ResourceManager.GetString("EditAborted", resourceCulture);
            }
        }
        internal static string EditPatientRecord {
            get {
                return ResourceManager.GetString("EditPatientRecord", resourceCulture);
            }
        }
        internal static string Elements {
            get {
                return ResourceManager.GetString("Elements", resourceCulture);
            }
        }
        internal static string EmailError {
            get {
                return ResourceManager.GetString("EmailError", resourceCulture);
            }
        }
        internal static string EmailHostSaved {
            get {
                return ResourceManager.GetString("EmailHostSaved", resourceCulture);
            }
        }
        internal static string EmailStudyTeam {
            get {
                return ResourceManager.GetString("EmailStudyTeam", resourceCulture);
            }
        }
        internal static string EmailStudyTeamProtected {
            get {
                return ResourceManager.GetString("EmailStudyTeamProtected", resourceCulture);
            }
        }
        internal static string EmailSuccess {
            get {
                return ResourceManager.GetString("EmailSuccess", resourceCulture);
            }
        }
        internal static string Employer {
            get {
                return ResourceManager.GetString("Employer", resourceCulture);
            }
        }
        internal static string EncodeStudyPatientID {
            get {
                return ResourceManager.GetString("EncodeStudyPatientID", resourceCulture);
            }
        }
        internal static string EndDate {
            get {
                return ResourceManager.GetString("EndDate", resourceCulture);
            }
        }
        internal static string EnterAmount {
            get {
                return ResourceManager.GetString("EnterAmount", resourceCulture);
            }
        }
        internal static string EnterPath {
            get {
                return ResourceManager.GetString("EnterPath", resourceCulture);
            }
        }
        internal static string EnterSearchTerm {
            get {
                return ResourceManager.GetString("EnterSearchTerm", resourceCulture);
            }
        }
        internal static string EntryDeleted {
            get {
                return ResourceManager.GetString("EntryDeleted", resourceCulture);
            }
        }
        internal static string EntryIsWriteProtected {
            get {
                return ResourceManager.GetString("EntryIsWriteProtected", resourceCulture);
            }
        }
        internal static string Error {
            get {
                return ResourceManager.GetString("Error", resourceCulture);
            }
        }
        internal static string ErrorFilteringLocalTerms {
            get {
                return ResourceManager.GetString("ErrorFilteringLocalTerms", resourceCulture);
            }
        }
        internal static string ErrorFirstPage {
            get {
                return ResourceManager.GetString("ErrorFirstPage", resourceCulture);
            }
        }
        internal static string ErrorHiobsExport {
            get {
                return ResourceManager.GetString("ErrorHiobsExport", resourceCulture);
            }
        }
        internal static string ErrorImportPatient {
            get {
                return ResourceManager.GetString("ErrorImportPatient", resourceCulture);
            }
        }
        internal static string ErrorLastPage {
            get {
                return ResourceManager.GetString("ErrorLastPage", resourceCulture);
            }
        }
        internal static string ErrorLoadingDefaultPatients {
            get {
                return ResourceManager.GetString("ErrorLoadingDefaultPatients", resourceCulture);
            }
        }
        internal static string ErrorLogin {
            get {
                return ResourceManager.GetString("ErrorLogin", resourceCulture);
            }
        }
        internal static string Errormapping {
            get {
                return ResourceManager.GetString("Errormapping", resourceCulture);
            }
        }
        internal static string ErrorNextPage {
            get {
                return ResourceManager.GetString("ErrorNextPage", resourceCulture);
            }
        }
        internal static string ErrorPreviousPage {
            get {
                return ResourceManager.GetString("ErrorPreviousPage", resourceCulture);
            }
        }
        internal static string ErrorRetrievingDetail {
            get {
                return ResourceManager.GetString("ErrorRetrievingDetail", resourceCulture);
            }
        }
        internal static string ErrorSearch {
            get {
                return ResourceManager.GetString("ErrorSearch", resourceCulture);
            }
        }
        internal static string Evaluation {
            get {
                return ResourceManager.GetString("Evaluation", resourceCulture);
            }
        }
        internal static string ExcelColumnSelectionAliquot {
            get {
                return ResourceManager.GetString("ExcelColumnSelectionAliquot", resourceCulture);
            }
        }
        internal static string ExcelColumnSelectionExplanation {
            get {
                return ResourceManager.GetString("ExcelColumnSelectionExplanation", resourceCulture);
            }
        }
        internal static string ExcelConfigurationSaved {
            get {
                return ResourceManager.GetString("ExcelConfigurationSaved", resourceCulture);
            }
        }
        internal static string ExcelExport {
            get {
                return ResourceManager.GetString("ExcelExport", resourceCulture);
            }
        }
        internal static string ExcelExportSuccess {
            get {
                return ResourceManager.GetString("ExcelExportSuccess", resourceCulture);
            }
        }
        internal static string ExcelFilePathError {
            get {
                return ResourceManager.GetString("ExcelFilePathError", resourceCulture);
            }
        }
        internal static string ExcelSelection {
            get {
                return ResourceManager.GetString("ExcelSelection", resourceCulture);
            }
        }
        internal static string Execute {
            get {
                return ResourceManager.GetString("Execute", resourceCulture);
            }
        }
        internal static string Expand {
            get {
                return ResourceManager.GetString("Expand", resourceCulture);
            }
        }
        internal static string ExpirationDate {
            get {
                return ResourceManager.GetString("ExpirationDate", resourceCulture);
            }
        }
        internal static string Export {
            get {
                return ResourceManager.GetString("Export", resourceCulture);
            }
        }
        internal static string ExportedSuccessful {
            get {
                return ResourceManager.GetString("ExportedSuccessful", resourceCulture);
            }
        }
        internal static string ExportFailed {
            get {
                return ResourceManager.GetString("ExportFailed", resourceCulture);
            }
        }
        internal static string ExportHiobs {
            get {
                return ResourceManager.GetString("ExportHiobs", resourceCulture);
            }
        }
        internal static string ExportInfo {
            get {
                return ResourceManager.GetString("ExportInfo", resourceCulture);
            }
        }
        internal static string ExportSuccess {
            get {
                return ResourceManager.GetString("ExportSuccess", resourceCulture);
            }
        }
        internal static string ExportSucessfull {
            get {
                return ResourceManager.GetString("ExportSucessfull", resourceCulture);
            }
        }
        internal static string ExportWithProcessingSteps {
            get {
                return ResourceManager.GetString("ExportWithProcessingSteps", resourceCulture);
            }
        }
        internal static string FailedLoadingLabelTemplatesErrorMessage {
            get {
                return ResourceManager.GetString("FailedLoadingLabelTemplatesErrorMessage", resourceCulture);
            }
        }
        internal static string FailedSavingLabelTemplateMessage {
            get {
                return ResourceManager.GetString("FailedSavingLabelTemplateMessage", resourceCulture);
            }
        }
        internal static string FailedToOverWriteTemplateError {
            get {
                return ResourceManager.GetString("FailedToOverWriteTemplateError", resourceCulture);
            }
        }
        internal static string FamilyStatus {
            get {
                return ResourceManager.GetString("FamilyStatus", resourceCulture);
            }
        }
        internal static string FeverThreeDays {
            get {
                return ResourceManager.GetString("FeverThreeDays", resourceCulture);
            }
        }
        internal static string File {
            get {
                return ResourceManager.GetString("File", resourceCulture);
            }
        }
        internal static string FileImport {
            get {
                return ResourceManager.GetString("FileImport", resourceCulture);
            }
        }
        internal static string FilePath {
            get {
                return ResourceManager.GetString("FilePath", resourceCulture);
            }
        }
        internal static string FilePathForMissingPatients {
            get {
                return ResourceManager.GetString("FilePathForMissingPatients", resourceCulture);
            }
        }
        internal static string FilterExampleAliquot {
            get {
                return ResourceManager.GetString("FilterExampleAliquot", resourceCulture);
            }
        }
        internal static string FilterExamplePatient {
            get {
                return ResourceManager.GetString("FilterExamplePatient", resourceCulture);
            }
        }
        internal static string FilterExplanation {
            get {
                return ResourceManager.GetString("FilterExplanation", resourceCulture);
            }
        }
        internal static string FilterFunction {
            get {
                return ResourceManager.GetString("FilterFunction", resourceCulture);
            }
        }
        internal static string FindByStorage {
            get {
                return ResourceManager.GetString("FindByStorage", resourceCulture);
            }
        }
        internal static string FindCode {
            get {
                return ResourceManager.GetString("FindCode", resourceCulture);
            }
        }
        internal static string FirstVisit {
            get {
                return ResourceManager.GetString("FirstVisit", resourceCulture);
            }
        }
        internal static string Floor {
            get {
                return ResourceManager.GetString("Floor", resourceCulture);
            }
        }
        internal static string FollowingTeam {
            get {
                return ResourceManager.GetString("FollowingTeam", resourceCulture);
            }
        }
        internal static string FollowingTeamSms {
            get {
                return ResourceManager.GetString("FollowingTeamSms", resourceCulture);
            }
        }
        internal static string FollowingWarning {
            get {
                return ResourceManager.GetString("FollowingWarning", resourceCulture);
            }
        }
        internal static string FollowUpEmail {
            get {
                return ResourceManager.GetString("FollowUpEmail", resourceCulture);
            }
        }
        internal static string Fontsize {
            get {
                return ResourceManager.GetString("Fontsize", resourceCulture);
            }
        }
        internal static string FotoThanks {
            get {
                return ResourceManager.GetString("FotoThanks", resourceCulture);
            }
        }
        internal static string Freezer {
            get {
                return ResourceManager.GetString("Freezer", resourceCulture);
            }
        }
        internal static string Frequency {
            get {
                return ResourceManager.GetString("Frequency", resourceCulture);
            }
        }
        internal static string From {
            get {
                return ResourceManager.GetString("From", resourceCulture);
            }
        }
        internal static string FurtherInfoManual {
            get {
                return ResourceManager.GetString("FurtherInfoManual", resourceCulture);
            }
        }
        internal static string Gender {
            get {
                return ResourceManager.GetString("Gender", resourceCulture);
            }
        }
        internal static string GoToPage {
            get {
                return ResourceManager.GetString("GoToPage", resourceCulture);
            }
        }
        internal static string Grouping {
            get {
                return ResourceManager.GetString("Grouping", resourceCulture);
            }
        }
        internal static string GroupName {
            get {
                return ResourceManager.GetString("GroupName", resourceCulture);
            }
        }
        internal static string Hamburg {
            get {
                return ResourceManager.GetString("Hamburg", resourceCulture);
            }
        }
        internal static string Hanover {
            get {
                return ResourceManager.GetString("Hanover", resourceCulture);
            }
        }
        internal static string HasBeenPrinted {
            get {
                return ResourceManager.GetString("HasBeenPrinted", resourceCulture);
            }
        }
        internal static string HasNotBeenPrinted {
            get {
                return ResourceManager.GetString("HasNotBeenPrinted", resourceCulture);
            }
        }
        internal static string hdCommentDeclare {
            get {
                return ResourceManager.GetString("hdCommentDeclare", resourceCulture);
            }
        }
        internal static string HeaderShippmentLetter {
            get {
                return ResourceManager.GetString("HeaderShippmentLetter", resourceCulture);
            }
        }
        internal static string Heidelberg {
            get {
                return ResourceManager.GetString("Heidelberg", resourceCulture);
            }
        }
        internal static string HideHiobsPatient {
            get {
                return ResourceManager.GetString("HideHiobsPatient", resourceCulture);
            }
        }
        internal static string HidePersonalData {
            get {
                return ResourceManager.GetString("HidePersonalData", resourceCulture);
            }
        }
        internal static string HidePersonalDataToolTip {
            get {
                return ResourceManager.GetString("HidePersonalDataToolTip", resourceCulture);
            }
        }
        internal static string Hint {
            get {
                return ResourceManager.GetString("Hint", resourceCulture);
            }
        }
        internal static string HiobsLoadPatientError {
            get {
                return ResourceManager.GetString("HiobsLoadPatientError", resourceCulture);
            }
        }
        internal static string HL7dataOrigin {
            get {
                return ResourceManager.GetString("HL7dataOrigin", resourceCulture);
            }
        }
        internal static string HL7Description {
            get {
                return ResourceManager.GetString("HL7Description", resourceCulture);
            }
        }
        internal static string HL7Mapping {
            get {
                return ResourceManager.GetString("HL7Mapping", resourceCulture);
            }
        }
        internal static string HL7ParserStartMessage {
            get {
                return ResourceManager.GetString("HL7ParserStartMessage", resourceCulture);
            }
        }
        internal static string HospitalName {
            get {
                return ResourceManager.GetString("HospitalName", resourceCulture);
            }
        }
        internal static string HouseNo {
            get {
                return ResourceManager.GetString("HouseNo", resourceCulture);
            }
        }
        internal static string ICD10 {
            get {
                return ResourceManager.GetString("ICD10", resourceCulture);
            }
        }
        internal static string IdentificationDonor {
            get {
                return ResourceManager.GetString("IdentificationDonor", resourceCulture);
            }
        }
        internal static string IdentificationRecipient {
            get {
                return ResourceManager.GetString("IdentificationRecipient", resourceCulture);
            }
        }
        internal static string IDFromHiobs {
            get {
                return ResourceManager.GetString("IDFromHiobs", resourceCulture);
            }
        }
        internal static string IDHiobs {
            get {
                return ResourceManager.GetString("IDHiobs", resourceCulture);
            }
        }
        internal static string IDOnLabel {
            get {
                return ResourceManager.GetString("IDOnLabel", resourceCulture);
            }
        }
        internal static string IDWarning {
            get {
                return ResourceManager.GetString("IDWarning", resourceCulture);
            }
        }
        internal static string Import {
            get {
                return ResourceManager.GetString("Import", resourceCulture);
            }
        }
        internal static string ImportData {
            get {
                return ResourceManager.GetString("ImportData", resourceCulture);
            }
        }
        internal static string ImportedStudyEditWarning {
            get {
                return ResourceManager.GetString("ImportedStudyEditWarning", resourceCulture);
            }
        }
        internal static string ImportedSuccessful {
            get {
                return ResourceManager.GetString("ImportedSuccessful", resourceCulture);
            }
        }
        internal static string ImportFailed {
            get {
                return ResourceManager.GetString("ImportFailed", resourceCulture);
            }
        }
        internal static string ImportLaboratory {
            get {
                return ResourceManager.GetString("ImportLaboratory", resourceCulture);
            }
        }
        internal static string ImportPath {
            get {
                return ResourceManager.GetString("ImportPath", resourceCulture);
            }
        }
        internal static string ImportPatientFromHiobs {
            get {
                return ResourceManager.GetString("ImportPatientFromHiobs", resourceCulture);
            }
        }
        internal static string ImportQuestion {
            get {
                return ResourceManager.GetString("ImportQuestion", resourceCulture);
            }
        }
        internal static string ImportStudy {
            get {
                return ResourceManager.GetString("ImportStudy", resourceCulture);
            }
        }
        internal static string ImportSuccess {
            get {
                return ResourceManager.GetString("ImportSuccess", resourceCulture);
            }
        }
        internal static string ImportVirology {
            get {
                return ResourceManager.GetString("ImportVirology", resourceCulture);
            }
        }
        internal static string InformViaEmail {
            get {
                return ResourceManager.GetString("InformViaEmail", resourceCulture);
            }
        }
        internal static string InformViaSms {
            get {
                return ResourceManager.GetString("InformViaSms", resourceCulture);
            }
        }
        internal static string InitialAmount {
            get {
                return ResourceManager.GetString("InitialAmount", resourceCulture);
            }
        }
        internal static string Input {
            get {
                return ResourceManager.GetString("Input", resourceCulture);
            }
        }
        internal static string InputNotEmptyError {
            get {
                return ResourceManager.GetString("InputNotEmptyError", resourceCulture);
            }
        }
        internal static string Instititute {
            get {
                return ResourceManager.GetString("Instititute", resourceCulture);
            }
        }
        internal static string Insurance {
            get {
                return ResourceManager.GetString("Insurance", resourceCulture);
            }
        }
        internal static string InvalidDate {
            get {
                return ResourceManager.GetString("InvalidDate", resourceCulture);
            }
        }
        internal static string InvalidFile {
            get {
                return ResourceManager.GetString("InvalidFile", resourceCulture);
            }
        }
        internal static string InvalidFileName {
            get {
                return ResourceManager.GetString("InvalidFileName", resourceCulture);
            }
        }
        internal static string InvalidPatientIDError {
            get {
                return ResourceManager.GetString("InvalidPatientIDError", resourceCulture);
            }
        }
        internal static string InvalidStudyError {
            get {
                return ResourceManager.GetString("InvalidStudyError", resourceCulture);
            }
        }
        internal static string InvalidSyntaxError {
            get {
                return ResourceManager.GetString("InvalidSyntaxError", resourceCulture);
            }
        }
        internal static string IsActive {
            get {
                return ResourceManager.GetString("IsActive", resourceCulture);
            }
        }
        internal static string IsAvailableChangeSuccess {
            get {
                return ResourceManager.GetString("IsAvailableChangeSuccess", resourceCulture);
            }
        }
        internal static string IsFromOwnLab {
            get {
                return ResourceManager.GetString("IsFromOwnLab", resourceCulture);
            }
        }
        internal static string IsFull {
            get {
                return ResourceManager.GetString("IsFull", resourceCulture);
            }
        }
        internal static string IsSelected {
            get {
                return ResourceManager.GetString("IsSelected", resourceCulture);
            }
        }
        internal static string IsShippmentPlacement {
            get {
                return ResourceManager.GetString("IsShippmentPlacement", resourceCulture);
            }
        }
        internal static string IsShippmentPlacementChangeSuccess {
            get {
                return ResourceManager.GetString("IsShippmentPlacementChangeSuccess", resourceCulture);
            }
        }
        internal static string IsWriteProtectedBy {
            get {
                return ResourceManager.GetString("IsWriteProtectedBy", resourceCulture);
            }
        }
        internal static string Label {
            get {
                return ResourceManager.GetString("Label", resourceCulture);
            }
        }
        internal static string LabelProperties {
            get {
                return ResourceManager.GetString("LabelProperties", resourceCulture);
            }
        }
        internal static string LabID {
            get {
                return ResourceManager.GetString("LabID", resourceCulture);
            }
        }
        internal static string Laboratory {
            get {
                return ResourceManager.GetString("Laboratory", resourceCulture);
            }
        }
        internal static string LaboratoryAssistant {
            get {
                return ResourceManager.GetString("LaboratoryAssistant", resourceCulture);
            }
        }
        internal static string LaboratoryAssistants {
            get {
                return ResourceManager.GetString("LaboratoryAssistants", resourceCulture);
            }
        }
        internal static string LaboratoryBlood {
            get {
                return ResourceManager.GetString("LaboratoryBlood", resourceCulture);
            }
        }
        internal static string LaboratoryRouteLetter {
            get {
                return ResourceManager.GetString("LaboratoryRouteLetter", resourceCulture);
            }
        }
        internal static string LaboratoryUrine {
            get {
                return ResourceManager.GetString("LaboratoryUrine", resourceCulture);
            }
        }
        internal static string LabRouteDate {
            get {
                return ResourceManager.GetString("LabRouteDate", resourceCulture);
            }
        }
        internal static string LargeLabelAliquotType {
            get {
                return ResourceManager.GetString("LargeLabelAliquotType", resourceCulture);
            }
        }
        internal static string LargeLabelComplete {
            get {
                return ResourceManager.GetString("LargeLabelComplete", resourceCulture);
            }
        }
        internal static string LargeLabelCompletePlusLocation {
            get {
                return ResourceManager.GetString("LargeLabelCompletePlusLocation", resourceCulture);
            }
        }
        internal static string LargeLabelCompleteVisit {
            get {
                return ResourceManager.GetString("LargeLabelCompleteVisit", resourceCulture);
            }
        }
        internal static string LastAliquotProcessingSteps {
            get {
                return ResourceManager.GetString("LastAliquotProcessingSteps", resourceCulture);
            }
        }
        internal static string LastChangedBy {
            get {
                return ResourceManager.GetString("LastChangedBy", resourceCulture);
            }
        }
        internal static string LastChangedDate {
            get {
                return ResourceManager.GetString("LastChangedDate", resourceCulture);
            }
        }
        internal static string LastEditBy {
            get {
                return ResourceManager.GetString("LastEditBy", resourceCulture);
            }
        }
        internal static string LastVisit {
            get {
                return ResourceManager.GetString("LastVisit", resourceCulture);
            }
        }
        internal static string lbDelComment {
            get {
                return ResourceManager.GetString("lbDelComment", resourceCulture);
            }
        }
        internal static string Linespacing {
            get {
                return ResourceManager.GetString("Linespacing", resourceCulture);
            }
        }
        internal static string List {
            get {
                return ResourceManager.GetString("List", resourceCulture);
            }
        }
        internal static string Load {
            get {
                return ResourceManager.GetString("Load", resourceCulture);
            }
        }
        internal static string LoadDefaultPatients {
            get {
                return ResourceManager.GetString("LoadDefaultPatients", resourceCulture);
            }
        }
        internal static string LoadPatient {
            get {
                return ResourceManager.GetString("LoadPatient", resourceCulture);
            }
        }
        internal static string LoadSamples {
            get {
                return ResourceManager.GetString("LoadSamples", resourceCulture);
            }
        }
        internal static string LocalPatient {
            get {
                return ResourceManager.GetString("LocalPatient", resourceCulture);
            }
        }
        internal static string LocalPatientSelection {
            get {
                return ResourceManager.GetString("LocalPatientSelection", resourceCulture);
            }
        }
        internal static string LocalTerms {
            get {
                return ResourceManager.GetString("LocalTerms", resourceCulture);
            }
        }
        internal static string Location {
            get {
                return ResourceManager.GetString("Location", resourceCulture);
            }
        }
        internal static string LocationAbbreviation {
            get {
                return ResourceManager.GetString("LocationAbbreviation", resourceCulture);
            }
        }
        internal static string LocationChangeSuccess {
            get {
                return ResourceManager.GetString("LocationChangeSuccess", resourceCulture);
            }
        }
        internal static string Login {
            get {
                return ResourceManager.GetString("Login", resourceCulture);
            }
        }
        internal static string LongCommonName {
            get {
                return ResourceManager.GetString("LongCommonName", resourceCulture);
            }
        }
        internal static string LotNo {
            get {
                return ResourceManager.GetString("LotNo", resourceCulture);
            }
        }
        internal static string LowerDetectionLimit {
            get {
                return ResourceManager.GetString("LowerDetectionLimit", resourceCulture);
            }
        }
        internal static string Machine {
            get {
                return ResourceManager.GetString("Machine", resourceCulture);
            }
        }
        internal static string MachineAdded {
            get {
                return ResourceManager.GetString("MachineAdded", resourceCulture);
            }
        }
        internal static string Machines {
            get {
                return ResourceManager.GetString("Machines", resourceCulture);
            }
        }
        internal static string Manual {
            get {
                return ResourceManager.GetString("Manual", resourceCulture);
            }
        }
        internal static string ManualSelection {
            get {
                return ResourceManager.GetString("ManualSelection", resourceCulture);
            }
        }
        internal static string Manufacturer {
            get {
                return ResourceManager.GetString("Manufacturer", resourceCulture);
            }
        }
        internal static string ManyItemsMayLeadToLongLoadTimeWarning {
            get {
                return ResourceManager.GetString("ManyItemsMayLeadToLongLoadTimeWarning", resourceCulture);
            }
        }
        internal static string Map {
            get {
                return ResourceManager.GetString("Map", resourceCulture);
            }
        }
        internal static string MapMethod {
            get {
                return ResourceManager.GetString("MapMethod", resourceCulture);
            }
        }
        internal static string Mapped {
            get {
                return ResourceManager.GetString("Mapped", resourceCulture);
            }
        }
        internal static string MappedLoincs {
            get {
                return ResourceManager.GetString("MappedLoincs", resourceCulture);
            }
        }
        internal static string MappedLoincTerms {
            get {
                return ResourceManager.GetString("MappedLoincTerms", resourceCulture);
            }
        }
        internal static string MappingChanged {
            get {
                return ResourceManager.GetString("MappingChanged", resourceCulture);
            }
        }
        internal static string MappingMissingData {
            get {
                return ResourceManager.GetString("MappingMissingData", resourceCulture);
            }
        }
        internal static string MappingRemoved {
            get {
                return ResourceManager.GetString("MappingRemoved", resourceCulture);
            }
        }
        internal static string MappingSuccessful {
            get {
                return ResourceManager.GetString("MappingSuccessful", resourceCulture);
            }
        }
        internal static string MassExportBiobankingData {
            get {
                return ResourceManager.GetString("MassExportBiobankingData", resourceCulture);
            }
        }
        internal static string MaxAmountLabelElementsReachedMessage {
            get {
                return ResourceManager.GetString("MaxAmountLabelElementsReachedMessage", resourceCulture);
            }
        }
        internal static string MaximumValue {
            get {
                return ResourceManager.GetString("MaximumValue", resourceCulture);
            }
        }
        internal static string MaxValue {
            get {
                return ResourceManager.GetString("MaxValue", resourceCulture);
            }
        }
        internal static string MeasuredValue {
            get {
                return ResourceManager.GetString("MeasuredValue", resourceCulture);
            }
        }
        internal static string Medication {
            get {
                return ResourceManager.GetString("Medication", resourceCulture);
            }
        }
        internal static string MethodRequestRKI {
            get {
                return ResourceManager.GetString("MethodRequestRKI", resourceCulture);
            }
        }
        internal static string Microbiology {
            get {
                return ResourceManager.GetString("Microbiology", resourceCulture);
            }
        }
        internal static string Milkbank {
            get {
                return ResourceManager.GetString("Milkbank", resourceCulture);
            }
        }
        internal static string MinimumValue {
            get {
                return ResourceManager.GetString("MinimumValue", resourceCulture);
            }
        }
        internal static string MinValue {
            get {
                return ResourceManager.GetString("MinValue", resourceCulture);
            }
        }
        internal static string MissingLoincs {
            get {
                return ResourceManager.GetString("MissingLoincs", resourceCulture);
            }
        }
        internal static string MissingPatientMsg {
            get {
                return ResourceManager.GetString("MissingPatientMsg", resourceCulture);
            }
        }
        internal static string Monitored {
            get {
                return ResourceManager.GetString("Monitored", resourceCulture);
            }
        }
        internal static string MonitoredBy {
            get {
                return ResourceManager.GetString("MonitoredBy", resourceCulture);
            }
        }
        internal static string MonitoredNot {
            get {
                return ResourceManager.GetString("MonitoredNot", resourceCulture);
            }
        }
        internal static string Month {
            get {
                return ResourceManager.GetString("Month", resourceCulture);
            }
        }
        internal static string MoreStudiesSelcted {
            get {
                return ResourceManager.GetString("MoreStudiesSelcted", resourceCulture);
            }
        }
        internal static string MoveFollowingBoxes {
            get {
                return ResourceManager.GetString("MoveFollowingBoxes", resourceCulture);
            }
        }
        internal static string MultiShipmentKindsMessage {
            get {
                return ResourceManager.GetString("MultiShipmentKindsMessage", resourceCulture);
            }
        }
        internal static string Munich {
            get {
                return ResourceManager.GetString("Munich", resourceCulture);
            }
        }
        internal static string MustChooseRacksOrTowerWarning {
            get {
                return ResourceManager.GetString("MustChooseRacksOrTowerWarning", resourceCulture);
            }
        }
        internal static string Name {
            get {
                return ResourceManager.GetString("Name", resourceCulture);
            }
        }
        internal static string Nationality {
            get {
                return ResourceManager.GetString("Nationality", resourceCulture);
            }
        }
        internal static string Networkprinter {
            get {
                return ResourceManager.GetString("Networkprinter", resourceCulture);
            }
        }
        internal static string New {
            get {
                return ResourceManager.GetString("New", resourceCulture);
            }
        }
        internal static string NewLabelTemplate {
            get {
                return ResourceManager.GetString("NewLabelTemplate", resourceCulture);
            }
        }
        internal static string NewName {
            get {
                return ResourceManager.GetString("NewName", resourceCulture);
            }
        }
        internal static string NitrogenTankTower {
            get {
                return ResourceManager.GetString("NitrogenTankTower", resourceCulture);
            }
        }
        internal static string NitrogenTankWithCarouselAndDecentralOpening {
            get {
                return ResourceManager.GetString("NitrogenTankWithCarouselAndDecentralOpening", resourceCulture);
            }
        }
        internal static string NoAliquotSelected {
            get {
                return ResourceManager.GetString("NoAliquotSelected", resourceCulture);
            }
        }
        internal static string NoAliquotSelectedError {
            get {
                return ResourceManager.GetString("NoAliquotSelectedError", resourceCulture);
            }
        }
        internal static string NoAliquotsFound {
            get {
                return ResourceManager.GetString("NoAliquotsFound", resourceCulture);
            }
        }
        internal static string NoBoxSelected {
            get {
                return ResourceManager.GetString("NoBoxSelected", resourceCulture);
            }
        }
        internal static string NoBoxSelectedWarning {
            get {
                return ResourceManager.GetString("NoBoxSelectedWarning", resourceCulture);
            }
        }
        internal static string NoColumnRowSelected {
            get {
                return ResourceManager.GetString("NoColumnRowSelected", resourceCulture);
            }
        }
        internal static string NoDatabaseFound {
            get {
                return ResourceManager.GetString("NoDatabaseFound", resourceCulture);
            }
        }
        internal static string NoDataExport {
            get {
                return ResourceManager.GetString("NoDataExport", resourceCulture);
            }
        }
        internal static string NoEmail {
            get {
                return ResourceManager.GetString("NoEmail", resourceCulture);
            }
        }
        internal static string NoFileSelected {
            get {
                return ResourceManager.GetString("NoFileSelected", resourceCulture);
            }
        }
        internal static string NoHiobsConfig {
            get {
                return ResourceManager.GetString("NoHiobsConfig", resourceCulture);
            }
        }
        internal static string NoLabLetter {
            get {
                return ResourceManager.GetString("NoLabLetter", resourceCulture);
            }
        }
        internal static string NoLocalPatient {
            get {
                return ResourceManager.GetString("NoLocalPatient", resourceCulture);
            }
        }
        internal static string NoLocationSelected {
            get {
                return ResourceManager.GetString("NoLocationSelected", resourceCulture);
            }
        }
        internal static string NoLocationSelectedWarning {
            get {
                return ResourceManager.GetString("NoLocationSelectedWarning", resourceCulture);
            }
        }
        internal static string None {
            get {
                return ResourceManager.GetString("None", resourceCulture);
            }
        }
        internal static string NoNumberForAliquotAmountError {
            get {
                return ResourceManager.GetString("NoNumberForAliquotAmountError", resourceCulture);
            }
        }
        internal static string NoNumberForAmountError {
            get {
                return ResourceManager.GetString("NoNumberForAmountError", resourceCulture);
            }
        }
        internal static string NoNumberForVolumeError {
            get {
                return ResourceManager.GetString("NoNumberForVolumeError", resourceCulture);
            }
        }
        internal static string NoOfAliquot {
            get {
                return ResourceManager.GetString("NoOfAliquot", resourceCulture);
            }
        }
        internal static string NoPathSelectedError {
            get {
                return ResourceManager.GetString("NoPathSelectedError", resourceCulture);
            }
        }
        internal static string NoPatientLoaded {
            get {
                return ResourceManager.GetString("NoPatientLoaded", resourceCulture);
            }
        }
        internal static string NoRackSelected {
            get {
                return ResourceManager.GetString("NoRackSelected", resourceCulture);
            }
        }
        internal static string NoReport {
            get {
                return ResourceManager.GetString("NoReport", resourceCulture);
            }
        }
        internal static string NoResponsilbeSelected {
            get {
                return ResourceManager.GetString("NoResponsilbeSelected", resourceCulture);
            }
        }
        internal static string NoResults {
            get {
                return ResourceManager.GetString("NoResults", resourceCulture);
            }
        }
        internal static string NoSampleError {
            get {
                return ResourceManager.GetString("NoSampleError", resourceCulture);
            }
        }
        internal static string NoSampleFoundImport {
            get {
                return ResourceManager.GetString("NoSampleFoundImport", resourceCulture);
            }
        }
        internal static string NoSampleSelected {
            get {
                return ResourceManager.GetString("NoSampleSelected", resourceCulture);
            }
        }
        internal static string NoSearchResult {
            get {
                return ResourceManager.GetString("NoSearchResult", resourceCulture);
            }
        }
        internal static string NoStorageSelected {
            get {
                return ResourceManager.GetString("NoStorageSelected", resourceCulture);
            }
        }
        internal static string NotANumberAdvancedError {
            get {
                return ResourceManager.GetString("NotANumberAdvancedError", resourceCulture);
            }
        }
        internal static string NotANumberError {
            get {
                return ResourceManager.GetString("NotANumberError", resourceCulture);
            }
        }
        internal static string NotAvailable {
            get {
                return ResourceManager.GetString("NotAvailable", resourceCulture);
            }
        }
        internal static string Note {
            get {
                return ResourceManager.GetString("Note", resourceCulture);
            }
        }
        internal static string NoTemplateSelected {
            get {
                return ResourceManager.GetString("NoTemplateSelected", resourceCulture);
            }
        }
        internal static string NoTemplateSelectedError {
            get {
                return ResourceManager.GetString("NoTemplateSelectedError", resourceCulture);
            }
        }
        internal static string NotSelected {
            get {
                return ResourceManager.GetString("NotSelected", resourceCulture);
            }
        }
        internal static string NotTagged {
            get {
                return ResourceManager.GetString("NotTagged", resourceCulture);
            }
        }
        internal static string NotValidNumberError {
            get {
                return ResourceManager.GetString("NotValidNumberError", resourceCulture);
            }
        }
        internal static string NotValidProcessingStepError {
            get {
                return ResourceManager.GetString("NotValidProcessingStepError", resourceCulture);
            }
        }
        internal static string NoUnitButAmountError {
            get {
                return ResourceManager.GetString("NoUnitButAmountError", resourceCulture);
            }
        }
        internal static string NoUnitButVolumeError {
            get {
                return ResourceManager.GetString("NoUnitButVolumeError", resourceCulture);
            }
        }
        internal static string NoUserSelected {
            get {
                return ResourceManager.GetString("NoUserSelected", resourceCulture);
            }
        }
        internal static string NoValidNumberForAliquotAmountError {
            get {
                return ResourceManager.GetString("NoValidNumberForAliquotAmountError", resourceCulture);
            }
        }
        internal static string NoValidNumberForAmountError {
            get {
                return ResourceManager.GetString("NoValidNumberForAmountError", resourceCulture);
            }
        }
        internal static string NoValidNumberForVolumeError {
            get {
                return ResourceManager.GetString("NoValidNumberForVolumeError", resourceCulture);
            }
        }
        internal static string NoVisitExpressionButVisitWarning {
            get {
                return ResourceManager.GetString("NoVisitExpressionButVisitWarning", resourceCulture);
            }
        }
        internal static string NullOrEmptyTableError {
            get {
                return ResourceManager.GetString("NullOrEmptyTableError", resourceCulture);
            }
        }
        internal static string Number {
            get {
                return ResourceManager.GetString("Number", resourceCulture);
            }
        }
        internal static string Occupied {
            get {
                return ResourceManager.GetString("Occupied", resourceCulture);
            }
        }
        internal static string OfflineMessage {
            get {
                return ResourceManager.GetString("OfflineMessage", resourceCulture);
            }
        }
        internal static string OfflineUpdate {
            get {
                return ResourceManager.GetString("OfflineUpdate", resourceCulture);
            }
        }
        internal static string OnlyAvailableAliquots {
            get {
                return ResourceManager.GetString("OnlyAvailableAliquots", resourceCulture);
            }
        }
        internal static string OnlyLabTeamMembers {
            get {
                return ResourceManager.GetString("OnlyLabTeamMembers", resourceCulture);
            }
        }
        internal static string OnlyPractitionerCanEditPersonalData {
            get {
                return ResourceManager.GetString("OnlyPractitionerCanEditPersonalData", resourceCulture);
            }
        }
        internal static string OpenFolder {
            get {
                return ResourceManager.GetString("OpenFolder", resourceCulture);
            }
        }
        internal static string OpenLabLetter {
            get {
                return ResourceManager.GetString("OpenLabLetter", resourceCulture);
            }
        }
        internal static string OrderIdentification {
            get {
                return ResourceManager.GetString("OrderIdentification", resourceCulture);
            }
        }
        internal static string Origin {
            get {
                return ResourceManager.GetString("Origin", resourceCulture);
            }
        }
        internal static string OutlookNotInstalledError {
            get {
                return ResourceManager.GetString("OutlookNotInstalledError", resourceCulture);
            }
        }
        internal static string OverwritePatients {
            get {
                return ResourceManager.GetString("OverwritePatients", resourceCulture);
            }
        }
        internal static string OwnLabPatients {
            get {
                return ResourceManager.GetString("OwnLabPatients", resourceCulture);
            }
        }
        internal static string Packaging {
            get {
                return ResourceManager.GetString("Packaging", resourceCulture);
            }
        }
        internal static string Page {
            get {
                return ResourceManager.GetString("Page", resourceCulture);
            }
        }
        internal static string PageNoGreaterLess {
            get {
                return ResourceManager.GetString("PageNoGreaterLess", resourceCulture);
            }
        }
        internal static string PageSize {
            get {
                return ResourceManager.GetString("PageSize", resourceCulture);
            }
        }
        internal static string ParserSaveFolder {
            get {
                return ResourceManager.GetString("ParserSaveFolder", resourceCulture);
            }
        }
        internal static string ParserSource {
            get {
                return ResourceManager.GetString("ParserSource", resourceCulture);
            }
        }
        internal static string ParsFolders {
            get {
                return ResourceManager.GetString("ParsFolders", resourceCulture);
            }
        }
        internal static string Password {
            get {
                return ResourceManager.GetString("Password", resourceCulture);
            }
        }
        internal static string PasswordError {
            get {
                return ResourceManager.GetString("PasswordError", resourceCulture);
            }
        }
        internal static string PasswordForgotten {
            get {
                return ResourceManager.GetString("PasswordForgotten", resourceCulture);
            }
        }
        internal static string PasswordRepeat {
            get {
                return ResourceManager.GetString("PasswordRepeat", resourceCulture);
            }
        }
        internal static string Paste {
            get {
                return ResourceManager.GetString("Paste", resourceCulture);
            }
        }
        internal static string PasteStrgV {
            get {
                return ResourceManager.GetString("PasteStrgV", resourceCulture);
            }
        }
        internal static string PateientDeleteError {
            get {
                return ResourceManager.GetString("PateientDeleteError", resourceCulture);
            }
        }
        internal static string PathoImportTool {
            get {
                return ResourceManager.GetString("PathoImportTool", resourceCulture);
            }
        }
        internal static string Patient {
            get {
                return ResourceManager.GetString("Patient", resourceCulture);
            }
        }
        internal static string PatientAlreadyExist {
            get {
                return ResourceManager.GetString("PatientAlreadyExist", resourceCulture);
            }
        }
        internal static string PatientAmount {
            get {
                return ResourceManager.GetString("PatientAmount", resourceCulture);
            }
        }
        internal static string PatientData {
            get {
                return ResourceManager.GetString("PatientData", resourceCulture);
            }
        }
        internal static string PatientDataNotFound {
            get {
                return ResourceManager.GetString("PatientDataNotFound", resourceCulture);
            }
        }
        internal static string PatientDeleteError {
            get {
                return ResourceManager.GetString("PatientDeleteError", resourceCulture);
            }
        }
        internal static string PatientDeleteSuccess {
            get {
                return ResourceManager.GetString("PatientDeleteSuccess", resourceCulture);
            }
        }
        internal static string PatientExportSuccess {
            get {
                return ResourceManager.GetString("PatientExportSuccess", resourceCulture);
            }
        }
        internal static string PatientID {
            get {
                return ResourceManager.GetString("PatientID", resourceCulture);
            }
        }
        internal static string PatientIDRecipient {
            get {
                return ResourceManager.GetString("PatientIDRecipient", resourceCulture);
            }
        }
        internal static string PatientImported {
            get {
                return ResourceManager.GetString("PatientImported", resourceCulture);
            }
        }
        internal static string PatientInfo {
            get {
                return ResourceManager.GetString("PatientInfo", resourceCulture);
            }
        }
        internal static string PatientIsInMultipleStudiesWarning {
            get {
                return ResourceManager.GetString("PatientIsInMultipleStudiesWarning", resourceCulture);
            }
        }
        internal static string PatientListHiobs {
            get {
                return ResourceManager.GetString("PatientListHiobs", resourceCulture);
            }
        }
        internal static string PatientNotExistError {
            get {
                return ResourceManager.GetString("PatientNotExistError", resourceCulture);
            }
        }
        internal static string PatientNotFound {
            get {
                return ResourceManager.GetString("PatientNotFound", resourceCulture);
            }
        }
        internal static string PatientNotFoundError {
            get {
                return ResourceManager.GetString("PatientNotFoundError", resourceCulture);
            }
        }
        internal static string Patients {
            get {
                return ResourceManager.GetString("Patients", resourceCulture);
            }
        }
        internal static string PatientsAnonymize {
            get {
                return ResourceManager.GetString("PatientsAnonymize", resourceCulture);
            }
        }
        internal static string PatientSaveError {
            get {
                return ResourceManager.GetString("PatientSaveError", resourceCulture);
            }
        }
        internal static string PatientSaveSuccess {
            get {
                return ResourceManager.GetString("PatientSaveSuccess", resourceCulture);
            }
        }
        internal static string PatientsDataRestore {
            get {
                return ResourceManager.GetString("PatientsDataRestore", resourceCulture);
            }
        }
        internal static string PatientStudyIDSender {
            get {
                return ResourceManager.GetString("PatientStudyIDSender", resourceCulture);
            }
        }
        internal static string PatientWriteProtection {
            get {
                return ResourceManager.GetString("PatientWriteProtection", resourceCulture);
            }
        }
        internal static string PhoneNo {
            get {
                return ResourceManager.GetString("PhoneNo", resourceCulture);
            }
        }
        internal static string PID {
            get {
                return ResourceManager.GetString("PID", resourceCulture);
            }
        }
        internal static string PIDDonor {
            get {
                return ResourceManager.GetString("PIDDonor", resourceCulture);
            }
        }
        internal static string Place {
            get {
                return ResourceManager.GetString("Place", resourceCulture);
            }
        }
        internal static string PlaceColumn {
            get {
                return ResourceManager.GetString("PlaceColumn", resourceCulture);
            }
        }
        internal static string PlaceDirectlyMessage {
            get {
                return ResourceManager.GetString("PlaceDirectlyMessage", resourceCulture);
            }
        }
        internal static string PlaceIsNotWithinBox {
            get {
                return ResourceManager.GetString("PlaceIsNotWithinBox", resourceCulture);
            }
        }
        internal static string PlacementError {
            get {
                return ResourceManager.GetString("PlacementError", resourceCulture);
            }
        }
        internal static string PlacementWarning {
            get {
                return ResourceManager.GetString("PlacementWarning", resourceCulture);
            }
        }
        internal static string PlaceName {
            get {
                return ResourceManager.GetString("PlaceName", resourceCulture);
            }
        }
        internal static string PlaceNumber {
            get {
                return ResourceManager.GetString("PlaceNumber", resourceCulture);
            }
        }
        internal static string PlaceRow {
            get {
                return ResourceManager.GetString("PlaceRow", resourceCulture);
            }
        }
        internal static string PlaceToShipment {
            get {
                return ResourceManager.GetString("PlaceToShipment", resourceCulture);
            }
        }
        internal static string Placing {
            get {
                return ResourceManager.GetString("Placing", resourceCulture);
            }
        }
        internal static string PossibleMethods {
            get {
                return ResourceManager.GetString("PossibleMethods", resourceCulture);
            }
        }
        internal static string PostalCode {
            get {
                return ResourceManager.GetString("PostalCode", resourceCulture);
            }
        }
        internal static string Practice {
            get {
                return ResourceManager.GetString("Practice", resourceCulture);
            }
        }
        internal static string PracticeAdded {
            get {
                return ResourceManager.GetString("PracticeAdded", resourceCulture);
            }
        }
        internal static string Practices {
            get {
                return ResourceManager.GetString("Practices", resourceCulture);
            }
        }
        internal static string Practitioner {
            get {
                return ResourceManager.GetString("Practitioner", resourceCulture);
            }
        }
        internal static string Prefix {
            get {
                return ResourceManager.GetString("Prefix", resourceCulture);
            }
        }
        internal static string PreparationForMethod {
            get {
                return ResourceManager.GetString("PreparationForMethod", resourceCulture);
            }
        }
        internal static string Print {
            get {
                return ResourceManager.GetString("Print", resourceCulture);
            }
        }
        internal static string PrintAliquotWithWarning {
            get {
                return ResourceManager.GetString("PrintAliquotWithWarning", resourceCulture);
            }
        }
        internal static string PrintArea {
            get {
                return ResourceManager.GetString("PrintArea", resourceCulture);
            }
        }
        internal static string PrintBarcode {
            get {
                return ResourceManager.GetString("PrintBarcode", resourceCulture);
            }
        }
        internal static string Printer {
            get {
                return ResourceManager.GetString("Printer", resourceCulture);
            }
        }
        internal static string PrinterColon {
            get {
                return ResourceManager.GetString("PrinterColon", resourceCulture);
            }
        }
        internal static string PrintingMode {
            get {
                return ResourceManager.GetString("PrintingMode", resourceCulture);
            }
        }
        internal static string PrintLabRoutLetter {
            get {
                return ResourceManager.GetString("PrintLabRoutLetter", resourceCulture);
            }
        }
        internal static string PrintQRBox {
            get {
                return ResourceManager.GetString("PrintQRBox", resourceCulture);
            }
        }
        internal static string PrintStrgP {
            get {
                return ResourceManager.GetString("PrintStrgP", resourceCulture);
            }
        }
        internal static string PrintSuccess {
            get {
                return ResourceManager.GetString("PrintSuccess", resourceCulture);
            }
        }
        internal static string Processing {
            get {
                return ResourceManager.GetString("Processing", resourceCulture);
            }
        }
        internal static string ProcessingAddedSuccess {
            get {
                return ResourceManager.GetString("ProcessingAddedSuccess", resourceCulture);
            }
        }
        internal static string ProcessingEndDate {
            get {
                return ResourceManager.GetString("ProcessingEndDate", resourceCulture);
            }
        }
        internal static string ProcessingName {
            get {
                return ResourceManager.GetString("ProcessingName", resourceCulture);
            }
        }
        internal static string ProcessingStartDate {
            get {
                return ResourceManager.GetString("ProcessingStartDate", resourceCulture);
            }
        }
        internal static string ProcessingStep {
            get {
                return ResourceManager.GetString("ProcessingStep", resourceCulture);
            }
        }
        internal static string ProcessingStepCategory {
            get {
                return ResourceManager.GetString("ProcessingStepCategory", resourceCulture);
            }
        }
        internal static string ProcessingStepExistsAlready {
            get {
                return ResourceManager.GetString("ProcessingStepExistsAlready", resourceCulture);
            }
        }
        internal static string ProcessingStepForUpdateNotFound {
            get {
                return ResourceManager.GetString("ProcessingStepForUpdateNotFound", resourceCulture);
            }
        }
        internal static string ProcessingStepRemoved {
            get {
                return ResourceManager.GetString("ProcessingStepRemoved", resourceCulture);
            }
        }
        internal static string Property {
            get {
                return ResourceManager.GetString("Property", resourceCulture);
            }
        }
        internal static string PropertyMeaning {
            get {
                return ResourceManager.GetString("PropertyMeaning", resourceCulture);
            }
        }
        internal static string Protocol {
            get {
                return ResourceManager.GetString("Protocol", resourceCulture);
            }
        }
        internal static string Pseudonymize {
            get {
                return ResourceManager.GetString("Pseudonymize", resourceCulture);
            }
        }
        internal static string PseudonymizePatient {
            get {
                return ResourceManager.GetString("PseudonymizePatient", resourceCulture);
            }
        }
        internal static string PseudonymizePatientSuccess {
            get {
                return ResourceManager.GetString("PseudonymizePatientSuccess", resourceCulture);
            }
        }
        internal static string PutInBox {
            get {
                return ResourceManager.GetString("PutInBox", resourceCulture);
            }
        }
        internal static string QRCodeArea {
            get {
                return ResourceManager.GetString("QRCodeArea", resourceCulture);
            }
        }
        internal static string QrCodeHasBeenFound {
            get {
                return ResourceManager.GetString("QrCodeHasBeenFound", resourceCulture);
            }
        }
        internal static string QrCodeHasNotBeenFound {
            get {
                return ResourceManager.GetString("QrCodeHasNotBeenFound", resourceCulture);
            }
        }
        internal static string QualityDescription {
            get {
                return ResourceManager.GetString("QualityDescription", resourceCulture);
            }
        }
        internal static string Query {
            get {
                return ResourceManager.GetString("Query", resourceCulture);
            }
        }
        internal static string RackChangeSuccess {
            get {
                return ResourceManager.GetString("RackChangeSuccess", resourceCulture);
            }
        }
        internal static string RackNamingConventionWarning {
            get {
                return ResourceManager.GetString("RackNamingConventionWarning", resourceCulture);
            }
        }
        internal static string ReasonForShippment {
            get {
                return ResourceManager.GetString("ReasonForShippment", resourceCulture);
            }
        }
        internal static string RecordsInCurrentPage {
            get {
                return ResourceManager.GetString("RecordsInCurrentPage", resourceCulture);
            }
        }
        internal static string Reduce {
            get {
                return ResourceManager.GetString("Reduce", resourceCulture);
            }
        }
        internal static string Refresh {
            get {
                return ResourceManager.GetString("Refresh", resourceCulture);
            }
        }
        internal static string Register {
            get {
                return ResourceManager.GetString("Register", resourceCulture);
            }
        }
        internal static string RegisterMessage {
            get {
                return ResourceManager.GetString("RegisterMessage", resourceCulture);
            }
        }
        internal static string Registration {
            get {
                return ResourceManager.GetString("Registration", resourceCulture);
            }
        }
        internal static string RegistrationError {
            get {
                return ResourceManager.GetString("RegistrationError", resourceCulture);
            }
        }
        internal static string RelatedNames {
            get {
                return ResourceManager.GetString("RelatedNames", resourceCulture);
            }
        }
        internal static string Religion {
            get {
                return ResourceManager.GetString("Religion", resourceCulture);
            }
        }
        internal static string Remove {
            get {
                return ResourceManager.GetString("Remove", resourceCulture);
            }
        }
        internal static string RemoveBox {
            get {
                return ResourceManager.GetString("RemoveBox", resourceCulture);
            }
        }
        internal static string RemoveBoxAndChangeLocationQuestion {
            get {
                return ResourceManager.GetString("RemoveBoxAndChangeLocationQuestion", resourceCulture);
            }
        }
        internal static string RemoveBoxPlacement {
            get {
                return ResourceManager.GetString("RemoveBoxPlacement", resourceCulture);
            }
        }
        internal static string RemoveBoxPlacementQuestion {
            get {
                return ResourceManager.GetString("RemoveBoxPlacementQuestion", resourceCulture);
            }
        }
        internal static string RemoveBoxPlacementSuccess {
            get {
                return ResourceManager.GetString("RemoveBoxPlacementSuccess", resourceCulture);
            }
        }
        internal static string RemoveBoxQuestion {
            get {
                return ResourceManager.GetString("RemoveBoxQuestion", resourceCulture);
            }
        }
        internal static string RemovePatient {
            get {
                return ResourceManager.GetString("RemovePatient", resourceCulture);
            }
        }
        internal static string Residue {
            get {
                return ResourceManager.GetString("Residue", resourceCulture);
            }
        }
        internal static string ResponsibilitySuccessfullyAdded {
            get {
                return ResourceManager.GetString("ResponsibilitySuccessfullyAdded", resourceCulture);
            }
        }
        internal static string Responsible {
            get {
                return ResourceManager.GetString("Responsible", resourceCulture);
            }
        }
        internal static string ResponsiblesAdded {
            get {
                return ResourceManager.GetString("ResponsiblesAdded", resourceCulture);
            }
        }
        internal static string Restore {
            get {
                return ResourceManager.GetString("Restore", resourceCulture);
            }
        }
        internal static string RestoreAliquotConfirm {
            get {
                return ResourceManager.GetString("RestoreAliquotConfirm", resourceCulture);
            }
        }
        internal static string RestoreAliquotError {
            get {
                return ResourceManager.GetString("RestoreAliquotError", resourceCulture);
            }
        }
        internal static string RestoreAliquotSuccess {
            get {
                return ResourceManager.GetString("RestoreAliquotSuccess", resourceCulture);
            }
        }
        internal static string RestorePatient {
            get {
                return ResourceManager.GetString("RestorePatient", resourceCulture);
            }
        }
        internal static string RestorePatientConfirm {
            get {
                return ResourceManager.GetString("RestorePatientConfirm", resourceCulture);
            }
        }
        internal static string RestorePatientError {
            get {
                return ResourceManager.GetString("RestorePatientError", resourceCulture);
            }
        }
        internal static string RestorePatientSuccess {
            get {
                return ResourceManager.GetString("RestorePatientSuccess", resourceCulture);
            }
        }
        internal static string RestoreSampleConfirm {
            get {
                return ResourceManager.GetString("RestoreSampleConfirm", resourceCulture);
            }
        }
        internal static string RestoreSampleError {
            get {
                return ResourceManager.GetString("RestoreSampleError", resourceCulture);
            }
        }
        internal static string RestoreSampleSuccess {
            get {
                return ResourceManager.GetString("RestoreSampleSuccess", resourceCulture);
            }
        }
        internal static string ResultCode {
            get {
                return ResourceManager.GetString("ResultCode", resourceCulture);
            }
        }
        internal static string ResultLimit {
            get {
                return ResourceManager.GetString("ResultLimit", resourceCulture);
            }
        }
        internal static string ResultsFound {
            get {
                return ResourceManager.GetString("ResultsFound", resourceCulture);
            }
        }
        internal static string ResultSubcode {
            get {
                return ResourceManager.GetString("ResultSubcode", resourceCulture);
            }
        }
        internal static string RiskFactors {
            get {
                return ResourceManager.GetString("RiskFactors", resourceCulture);
            }
        }
        internal static string RKIMethodRequest {
            get {
                return ResourceManager.GetString("RKIMethodRequest", resourceCulture);
            }
        }
        internal static string Room {
            get {
                return ResourceManager.GetString("Room", resourceCulture);
            }
        }
        internal static string Row {
            get {
                return ResourceManager.GetString("Row", resourceCulture);
            }
        }
        internal static string Rows {
            get {
                return ResourceManager.GetString("Rows", resourceCulture);
            }
        }
        internal static string RowsAdded {
            get {
                return ResourceManager.GetString("RowsAdded", resourceCulture);
            }
        }
        internal static string Sample {
            get {
                return ResourceManager.GetString("Sample", resourceCulture);
            }
        }
        internal static string SampleAlreadyExist {
            get {
                return ResourceManager.GetString("SampleAlreadyExist", resourceCulture);
            }
        }
        internal static string SampleAndAliquotID {
            get {
                return ResourceManager.GetString("SampleAndAliquotID", resourceCulture);
            }
        }
        internal static string SampleCopyError {
            get {
                return ResourceManager.GetString("SampleCopyError", resourceCulture);
            }
        }
        internal static string SampleDeleted {
            get {
                return ResourceManager.GetString("SampleDeleted", resourceCulture);
            }
        }
        internal static string SampleError {
            get {
                return ResourceManager.GetString("SampleError", resourceCulture);
            }
        }
        internal static string SampleID {
            get {
                return ResourceManager.GetString("SampleID", resourceCulture);
            }
        }
        internal static string SampleIDSender {
            get {
                return ResourceManager.GetString("SampleIDSender", resourceCulture);
            }
        }
        internal static string SampleLastStorageSender {
            get {
                return ResourceManager.GetString("SampleLastStorageSender", resourceCulture);
            }
        }
        internal static string SampleProperties {
            get {
                return ResourceManager.GetString("SampleProperties", resourceCulture);
            }
        }
        internal static string Samples {
            get {
                return ResourceManager.GetString("Samples", resourceCulture);
            }
        }
        internal static string SampleSource {
            get {
                return ResourceManager.GetString("SampleSource", resourceCulture);
            }
        }
        internal static string SamplesTab {
            get {
                return ResourceManager.GetString("SamplesTab", resourceCulture);
            }
        }
        internal static string SamplingPlace {
            get {
                return ResourceManager.GetString("SamplingPlace", resourceCulture);
            }
        }
        internal static string Save {
            get {
                return ResourceManager.GetString("Save", resourceCulture);
            }
        }
        internal static string SaveAliquotProcessingStepSuccess {
            get {
                return ResourceManager.GetString("SaveAliquotProcessingStepSuccess", resourceCulture);
            }
        }
        internal static string SaveAsCSV {
            get {
                return ResourceManager.GetString("SaveAsCSV", resourceCulture);
            }
        }
        internal static string SaveAsXPS {
            get {
                return ResourceManager.GetString("SaveAsXPS", resourceCulture);
            }
        }
        internal static string SaveChangesQuestion {
            get {
                return ResourceManager.GetString("SaveChangesQuestion", resourceCulture);
            }
        }
        internal static string SaveCopyToDB {
            get {
                return ResourceManager.GetString("SaveCopyToDB", resourceCulture);
            }
        }
        internal static string SaveCopyToDBSample {
            get {
                return ResourceManager.GetString("SaveCopyToDBSample", resourceCulture);
            }
        }
        internal static string SaveProtocollFirst {
            get {
                return ResourceManager.GetString("SaveProtocollFirst", resourceCulture);
            }
        }
        internal static string SaveSuccess {
            get {
                return ResourceManager.GetString("SaveSuccess", resourceCulture);
            }
        }
        internal static string SaveTemplate {
            get {
                return ResourceManager.GetString("SaveTemplate", resourceCulture);
            }
        }
        internal static string ScaleType {
            get {
                return ResourceManager.GetString("ScaleType", resourceCulture);
            }
        }
        internal static string ScanBarcode {
            get {
                return ResourceManager.GetString("ScanBarcode", resourceCulture);
            }
        }
        internal static string ScannedItem {
            get {
                return ResourceManager.GetString("ScannedItem", resourceCulture);
            }
        }
        internal static string ScanPattern {
            get {
                return ResourceManager.GetString("ScanPattern", resourceCulture);
            }
        }
        internal static string Scientist {
            get {
                return ResourceManager.GetString("Scientist", resourceCulture);
            }
        }
        internal static string Search {
            get {
                return ResourceManager.GetString("Search", resourceCulture);
            }
        }
        internal static string SearchError {
            get {
                return ResourceManager.GetString("SearchError", resourceCulture);
            }
        }
        internal static string SearchLoincTerm {
            get {
                return ResourceManager.GetString("SearchLoincTerm", resourceCulture);
            }
        }
        internal static string SearchMeassage {
            get {
                return ResourceManager.GetString("SearchMeassage", resourceCulture);
            }
        }
        internal static string SearchResult {
            get {
                return ResourceManager.GetString("SearchResult", resourceCulture);
            }
        }
        internal static string SelectAliquot {
            get {
                return ResourceManager.GetString("SelectAliquot", resourceCulture);
            }
        }
        internal static string SelectAliquotContainer {
            get {
                return ResourceManager.GetString("SelectAliquotContainer", resourceCulture);
            }
        }
        internal static string SelectDate {
            get {
                return ResourceManager.GetString("SelectDate", resourceCulture);
            }
        }
        internal static string SelectDrawingSchemeError {
            get {
                return ResourceManager.GetString("SelectDrawingSchemeError", resourceCulture);
            }
        }
        internal static string SelectEndAndStartDate {
            get {
                return ResourceManager.GetString("SelectEndAndStartDate", resourceCulture);
            }
        }
        internal static string SelectFolder {
            get {
                return ResourceManager.GetString("SelectFolder", resourceCulture);
            }
        }
        internal static string Selection {
            get {
                return ResourceManager.GetString("Selection", resourceCulture);
            }
        }
        internal static string SelectLocalTerm {
            get {
                return ResourceManager.GetString("SelectLocalTerm", resourceCulture);
            }
        }
        internal static string SelectLoincTerm {
            get {
                return ResourceManager.GetString("SelectLoincTerm", resourceCulture);
            }
        }
        internal static string SelectPatient {
            get {
                return ResourceManager.GetString("SelectPatient", resourceCulture);
            }
        }
        internal static string SelectPrinter {
            get {
                return ResourceManager.GetString("SelectPrinter", resourceCulture);
            }
        }
        internal static string SelectSampleContainer {
            get {
                return ResourceManager.GetString("SelectSampleContainer", resourceCulture);
            }
        }
        internal static string SelectSampleType {
            get {
                return ResourceManager.GetString("SelectSampleType", resourceCulture);
            }
        }
        internal static string SelectStudy {
            get {
                return ResourceManager.GetString("SelectStudy", resourceCulture);
            }
        }
        internal static string SelectUnit {
            get {
                return ResourceManager.GetString("SelectUnit", resourceCulture);
            }
        }
        internal static string Send {
            get {
                return ResourceManager.GetString("Send", resourceCulture);
            }
        }
        internal static string SendBarcode {
            get {
                return ResourceManager.GetString("SendBarcode", resourceCulture);
            }
        }
        internal static string SendBy {
            get {
                return ResourceManager.GetString("SendBy", resourceCulture);
            }
        }
        internal static string Sender {
            get {
                return ResourceManager.GetString("Sender", resourceCulture);
            }
        }
        internal static string SenderAddresse {
            get {
                return ResourceManager.GetString("SenderAddresse", resourceCulture);
            }
        }
        internal static string SenderData {
            get {
                return ResourceManager.GetString("SenderData", resourceCulture);
            }
        }
        internal static string SendErrorLog {
            get {
                return ResourceManager.GetString("SendErrorLog", resourceCulture);
            }
        }
        internal static string SendErrorLogMessage {
            get {
                return ResourceManager.GetString("SendErrorLogMessage", resourceCulture);
            }
        }
        internal static string SendFollowingTeamMessage {
            get {
                return ResourceManager.GetString("SendFollowingTeamMessage", resourceCulture);
            }
        }
        internal static string SendMail {
            get {
                return ResourceManager.GetString("SendMail", resourceCulture);
            }
        }
        internal static string Serology {
            get {
                return ResourceManager.GetString("Serology", resourceCulture);
            }
        }
        internal static string ServerName {
            get {
                return ResourceManager.GetString("ServerName", resourceCulture);
            }
        }
        internal static string ShipmentKindWarning {
            get {
                return ResourceManager.GetString("ShipmentKindWarning", resourceCulture);
            }
        }
        internal static string ShippingAddress {
            get {
                return ResourceManager.GetString("ShippingAddress", resourceCulture);
            }
        }
        internal static string ShippingAddressEntryMissingWarning {
            get {
                return ResourceManager.GetString("ShippingAddressEntryMissingWarning", resourceCulture);
            }
        }
        internal static string ShippingMessage {
            get {
                return ResourceManager.GetString("ShippingMessage", resourceCulture);
            }
        }
        internal static string Shippment {
            get {
                return ResourceManager.GetString("Shippment", resourceCulture);
            }
        }
        internal static string ShippmentComment {
            get {
                return ResourceManager.GetString("ShippmentComment", resourceCulture);
            }
        }
        internal static string ShippmentContainer {
            get {
                return ResourceManager.GetString("ShippmentContainer", resourceCulture);
            }
        }
        internal static string ShippmentDate {
            get {
                return ResourceManager.GetString("ShippmentDate", resourceCulture);
            }
        }
        internal static string ShippmentDryIce {
            get {
                return ResourceManager.GetString("ShippmentDryIce", resourceCulture);
            }
        }
        internal static string ShippmentKind {
            get {
                return ResourceManager.GetString("ShippmentKind", resourceCulture);
            }
        }
        internal static string ShippmentNitrogenContainer {
            get {
                return ResourceManager.GetString("ShippmentNitrogenContainer", resourceCulture);
            }
        }
        internal static string ShortName {
            get {
                return ResourceManager.GetString("ShortName", resourceCulture);
            }
        }
        internal static string ShowAnimalID {
            get {
                return ResourceManager.GetString("ShowAnimalID", resourceCulture);
            }
        }
        internal static string ShowCelllineID {
            get {
                return ResourceManager.GetString("ShowCelllineID", resourceCulture);
            }
        }
        internal static string ShowFullBox {
            get {
                return ResourceManager.GetString("ShowFullBox", resourceCulture);
            }
        }
        internal static string ShowInactiveBox {
            get {
                return ResourceManager.GetString("ShowInactiveBox", resourceCulture);
            }
        }
        internal static string ShowOnlyActiveStudies {
            get {
                return ResourceManager.GetString("ShowOnlyActiveStudies", resourceCulture);
            }
        }
        internal static string ShowOwnLabPatient {
            get {
                return ResourceManager.GetString("ShowOwnLabPatient", resourceCulture);
            }
        }
        internal static string ShowPatientID {
            get {
                return ResourceManager.GetString("ShowPatientID", resourceCulture);
            }
        }
        internal static string ShowPatientStudyID {
            get {
                return ResourceManager.GetString("ShowPatientStudyID", resourceCulture);
            }
        }
        internal static string ShowSpecies {
            get {
                return ResourceManager.GetString("ShowSpecies", resourceCulture);
            }
        }
        internal static string ShowUnloincables {
            get {
                return ResourceManager.GetString("ShowUnloincables", resourceCulture);
            }
        }
        internal static string SinglePlacement {
            get {
                return ResourceManager.GetString("SinglePlacement", resourceCulture);
            }
        }
        internal static string Size {
            get {
                return ResourceManager.GetString("Size", resourceCulture);
            }
        }
        internal static string Smoker {
            get {
                return ResourceManager.GetString("Smoker", resourceCulture);
            }
        }
        internal static string SmsNo {
            get {
                return ResourceManager.GetString("SmsNo", resourceCulture);
            }
        }
        internal static string SmsSuccess {
            get {
                return ResourceManager.GetString("SmsSuccess", resourceCulture);
            }
        }
        internal static string SOPDone {
            get {
                return ResourceManager.GetString("SOPDone", resourceCulture);
            }
        }
        internal static string Species {
            get {
                return ResourceManager.GetString("Species", resourceCulture);
            }
        }
        internal static string SQLConnection {
            get {
                return ResourceManager.GetString("SQLConnection", resourceCulture);
            }
        }
        internal static string SqlConnectionChanged {
            get {
                return ResourceManager.GetString("SqlConnectionChanged", resourceCulture);
            }
        }
        internal static string SqlConnectionSuccess {
            get {
                return ResourceManager.GetString("SqlConnectionSuccess", resourceCulture);
            }
        }
        internal static string SqlScriptInfo {
            get {
                return ResourceManager.GetString("SqlScriptInfo", resourceCulture);
            }
        }
        internal static string SQLServer {
            get {
                return ResourceManager.GetString("SQLServer", resourceCulture);
            }
        }
        internal static string Start {
            get {
                return ResourceManager.GetString("Start", resourceCulture);
            }
        }
        internal static string StartDate {
            get {
                return ResourceManager.GetString("StartDate", resourceCulture);
            }
        }
        internal static string StepDescription {
            get {
                return ResourceManager.GetString("StepDescription", resourceCulture);
            }
        }
        internal static string StepDescriptionDE {
            get {
                return ResourceManager.GetString("StepDescriptionDE", resourceCulture);
            }
        }
        internal static string StepNo {
            get {
                return ResourceManager.GetString("StepNo", resourceCulture);
            }
        }
        internal static string StillContinue {
            get {
                return ResourceManager.GetString("StillContinue", resourceCulture);
            }
        }
        internal static string Storage {
            get {
                return ResourceManager.GetString("Storage", resourceCulture);
            }
        }
        internal static string StorageAdded {
            get {
                return ResourceManager.GetString("StorageAdded", resourceCulture);
            }
        }
        internal static string StorageAliquot {
            get {
                return ResourceManager.GetString("StorageAliquot", resourceCulture);
            }
        }
        internal static string Storages {
            get {
                return ResourceManager.GetString("Storages", resourceCulture);
            }
        }
        internal static string StorageSender {
            get {
                return ResourceManager.GetString("StorageSender", resourceCulture);
            }
        }
        internal static string Street {
            get {
                return ResourceManager.GetString("Street", resourceCulture);
            }
        }
        internal static string Streetaddress {
            get {
                return ResourceManager.GetString("Streetaddress", resourceCulture);
            }
        }
        internal static string Studies {
            get {
                return ResourceManager.GetString("Studies", resourceCulture);
            }
        }
        internal static string StudiesAndSOPs {
            get {
                return ResourceManager.GetString("StudiesAndSOPs", resourceCulture);
            }
        }
        internal static string Study {
            get {
                return ResourceManager.GetString("Study", resourceCulture);
            }
        }
        internal static string StudyAim {
            get {
                return ResourceManager.GetString("StudyAim", resourceCulture);
            }
        }
        internal static string StudyAliquot {
            get {
                return ResourceManager.GetString("StudyAliquot", resourceCulture);
            }
        }
        internal static string StudyChangeSuccess {
            get {
                return ResourceManager.GetString("StudyChangeSuccess", resourceCulture);
            }
        }
        internal static string StudyContact {
            get {
                return ResourceManager.GetString("StudyContact", resourceCulture);
            }
        }
        internal static string StudyExportSuccess {
            get {
                return ResourceManager.GetString("StudyExportSuccess", resourceCulture);
            }
        }
        internal static string StudyGroup {
            get {
                return ResourceManager.GetString("StudyGroup", resourceCulture);
            }
        }
        internal static string StudyGroupAdded {
            get {
                return ResourceManager.GetString("StudyGroupAdded", resourceCulture);
            }
        }
        internal static string StudyImportSuccess {
            get {
                return ResourceManager.GetString("StudyImportSuccess", resourceCulture);
            }
        }
        internal static string StudyInactive {
            get {
                return ResourceManager.GetString("StudyInactive", resourceCulture);
            }
        }
        internal static string StudyLabelOne {
            get {
                return ResourceManager.GetString("StudyLabelOne", resourceCulture);
            }
        }
        internal static string StudyLabelOneAliquot {
            get {
                return ResourceManager.GetString("StudyLabelOneAliquot", resourceCulture);
            }
        }
        internal static string StudyLabelTwo {
            get {
                return ResourceManager.GetString("StudyLabelTwo", resourceCulture);
            }
        }
        internal static string StudyName {
            get {
                return ResourceManager.GetString("StudyName", resourceCulture);
            }
        }
        internal static string StudyPID {
            get {
                return ResourceManager.GetString("StudyPID", resourceCulture);
            }
        }
        internal static string StudyProtocoll {
            get {
                return ResourceManager.GetString("StudyProtocoll", resourceCulture);
            }
        }
        internal static string StudyQueryPattern {
            get {
                return ResourceManager.GetString("StudyQueryPattern", resourceCulture);
            }
        }
        internal static string StudySupervisor {
            get {
                return ResourceManager.GetString("StudySupervisor", resourceCulture);
            }
        }
        internal static string Submit {
            get {
                return ResourceManager.GetString("Submit", resourceCulture);
            }
        }
        internal static string SubscribeToNewsletter {
            get {
                return ResourceManager.GetString("SubscribeToNewsletter", resourceCulture);
            }
        }
        internal static string Substance {
            get {
                return ResourceManager.GetString("Substance", resourceCulture);
            }
        }
        internal static string SuccessfullyMapped {
            get {
                return ResourceManager.GetString("SuccessfullyMapped", resourceCulture);
            }
        }
        internal static string SuccessfullyUnmapped {
            get {
                return ResourceManager.GetString("SuccessfullyUnmapped", resourceCulture);
            }
        }
        internal static string SuccessSavingLabelTemplateMessage {
            get {
                return ResourceManager.GetString("SuccessSavingLabelTemplateMessage", resourceCulture);
            }
        }
        internal static string Suffix {
            get {
                return ResourceManager.GetString("Suffix", resourceCulture);
            }
        }
        internal static string Supervisor {
            get {
                return ResourceManager.GetString("Supervisor", resourceCulture);
            }
        }
        internal static string SupportedFormat {
            get {
                return ResourceManager.GetString("SupportedFormat", resourceCulture);
            }
        }
        internal static string Surname {
            get {
                return ResourceManager.GetString("Surname", resourceCulture);
            }
        }
        internal static string TagAsUnloincables {
            get {
                return ResourceManager.GetString("TagAsUnloincables", resourceCulture);
            }
        }
        internal static string Tagged {
            get {
                return ResourceManager.GetString("Tagged", resourceCulture);
            }
        }
        internal static string Temperature {
            get {
                return ResourceManager.GetString("Temperature", resourceCulture);
            }
        }
        internal static string TemperatureSender {
            get {
                return ResourceManager.GetString("TemperatureSender", resourceCulture);
            }
        }
        internal static string TestConnection {
            get {
                return ResourceManager.GetString("TestConnection", resourceCulture);
            }
        }
        internal static string TestUseId {
            get {
                return ResourceManager.GetString("TestUseId", resourceCulture);
            }
        }
        internal static string TextCodeArea {
            get {
                return ResourceManager.GetString("TextCodeArea", resourceCulture);
            }
        }
        internal static string Time {
            get {
                return ResourceManager.GetString("Time", resourceCulture);
            }
        }
        internal static string TimesOfFreezing {
            get {
                return ResourceManager.GetString("TimesOfFreezing", resourceCulture);
            }
        }
        internal static string To {
            get {
                return ResourceManager.GetString("To", resourceCulture);
            }
        }
        internal static string TotalAmountOfSamples {
            get {
                return ResourceManager.GetString("TotalAmountOfSamples", resourceCulture);
            }
        }
        internal static string TotalRecords {
            get {
                return ResourceManager.GetString("TotalRecords", resourceCulture);
            }
        }
        internal static string TowerNamingConventionWarning {
            get {
                return ResourceManager.GetString("TowerNamingConventionWarning", resourceCulture);
            }
        }
        internal static string Type {
            get {
                return ResourceManager.GetString("Type", resourceCulture);
            }
        }
        internal static string UndeleteAliquot {
            get {
                return ResourceManager.GetString("UndeleteAliquot", resourceCulture);
            }
        }
        internal static string UndeleteAliquots {
            get {
                return ResourceManager.GetString("UndeleteAliquots", resourceCulture);
            }
        }
        internal static string UndeleteAnimals {
            get {
                return ResourceManager.GetString("UndeleteAnimals", resourceCulture);
            }
        }
        internal static string UndeleteCellline {
            get {
                return ResourceManager.GetString("UndeleteCellline", resourceCulture);
            }
        }
        internal static string UndeletePatient {
            get {
                return ResourceManager.GetString("UndeletePatient", resourceCulture);
            }
        }
        internal static string UndeleteSample {
            get {
                return ResourceManager.GetString("UndeleteSample", resourceCulture);
            }
        }
        internal static string Unit {
            get {
                return ResourceManager.GetString("Unit", resourceCulture);
            }
        }
        internal static string UnitChangeSuccess {
            get {
                return ResourceManager.GetString("UnitChangeSuccess", resourceCulture);
            }
        }
        internal static string Units {
            get {
                return ResourceManager.GetString("Units", resourceCulture);
            }
        }
        internal static string Unmapped {
            get {
                return ResourceManager.GetString("Unmapped", resourceCulture);
            }
        }
        internal static string UnsuccessfullyUnmappedMisReason {
            get {
                return ResourceManager.GetString("UnsuccessfullyUnmappedMisReason", resourceCulture);
            }
        }
        internal static string UpdateBoxAndDrawingSchemeError {
            get {
                return ResourceManager.GetString("UpdateBoxAndDrawingSchemeError", resourceCulture);
            }
        }
        internal static string UpdateBoxError {
            get {
                return ResourceManager.GetString("UpdateBoxError", resourceCulture);
            }
        }
        internal static string UpdateBoxSuccess {
            get {
                return ResourceManager.GetString("UpdateBoxSuccess", resourceCulture);
            }
        }
        internal static string UpdateCreated {
            get {
                return ResourceManager.GetString("UpdateCreated", resourceCulture);
            }
        }
        internal static string UpdatedDate {
            get {
                return ResourceManager.GetString("UpdatedDate", resourceCulture);
            }
        }
        internal static string UpdateDone {
            get {
                return ResourceManager.GetString("UpdateDone", resourceCulture);
            }
        }
        internal static string UpdateDrawingSchemeError {
            get {
                return ResourceManager.GetString("UpdateDrawingSchemeError", resourceCulture);
            }
        }
        internal static string UpdateDrawingSchemeSuccess {
            get {
                return ResourceManager.GetString("UpdateDrawingSchemeSuccess", resourceCulture);
            }
        }
        internal static string UpdateInternet {
            get {
                return ResourceManager.GetString("UpdateInternet", resourceCulture);
            }
        }
        internal static string UpdateMessage {
            get {
                return ResourceManager.GetString("UpdateMessage", resourceCulture);
            }
        }
        internal static string UpdateOffline {
            get {
                return ResourceManager.GetString("UpdateOffline", resourceCulture);
            }
        }
        internal static string UpdateRights {
            get {
                return ResourceManager.GetString("UpdateRights", resourceCulture);
            }
        }
        internal static string UpdateSucessfull {
            get {
                return ResourceManager.GetString("UpdateSucessfull", resourceCulture);
            }
        }
        internal static string UploadExternalFiles {
            get {
                return ResourceManager.GetString("UploadExternalFiles", resourceCulture);
            }
        }
        internal static string UpperDetectionLimit {
            get {
                return ResourceManager.GetString("UpperDetectionLimit", resourceCulture);
            }
        }
        internal static string Urine {
            get {
                return ResourceManager.GetString("Urine", resourceCulture);
            }
        }
        internal static string UsedBoxNoEditWarning {
            get {
                return ResourceManager.GetString("UsedBoxNoEditWarning", resourceCulture);
            }
        }
        internal static string UsedSince {
            get {
                return ResourceManager.GetString("UsedSince", resourceCulture);
            }
        }
        internal static string User {
            get {
                return ResourceManager.GetString("User", resourceCulture);
            }
        }
        internal static string Userdefined {
            get {
                return ResourceManager.GetString("Userdefined", resourceCulture);
            }
        }
        internal static string Usermanagement {
            get {
                return ResourceManager.GetString("Usermanagement", resourceCulture);
            }
        }
        internal static string UserName {
            get {
                return ResourceManager.GetString("UserName", resourceCulture);
            }
        }
        internal static string UserNameTakenError {
            get {
                return ResourceManager.GetString("UserNameTakenError", resourceCulture);
            }
        }
        internal static string UserSuccessfullySaved {
            get {
                return ResourceManager.GetString("UserSuccessfullySaved", resourceCulture);
            }
        }
        internal static string UserSucessfullyCreated {
            get {
                return ResourceManager.GetString("UserSucessfullyCreated", resourceCulture);
            }
        }
        internal static string ValidPageNo {
            get {
                return ResourceManager.GetString("ValidPageNo", resourceCulture);
            }
        }
        internal static string Value {
            get {
                return ResourceManager.GetString("Value", resourceCulture);
            }
        }
        internal static string ValueSaved {
            get {
                return ResourceManager.GetString("ValueSaved", resourceCulture);
            }
        }
        internal static string VerifyLocation {
            get {
                return ResourceManager.GetString("VerifyLocation", resourceCulture);
            }
        }
        internal static string View {
            get {
                return ResourceManager.GetString("View", resourceCulture);
            }
        }
        internal static string ViewPatientRecord {
            get {
                return ResourceManager.GetString("ViewPatientRecord", resourceCulture);
            }
        }
        internal static string Virology {
            get {
                return ResourceManager.GetString("Virology", resourceCulture);
            }
        }
        internal static string VirologyAnalysisKind {
            get {
                return ResourceManager.GetString("VirologyAnalysisKind", resourceCulture);
            }
        }
        internal static string Visit {
            get {
                return ResourceManager.GetString("Visit", resourceCulture);
            }
        }
        internal static string VisitAdded {
            get {
                return ResourceManager.GetString("VisitAdded", resourceCulture);
            }
        }
        internal static string VisitChangeSuccess {
            get {
                return ResourceManager.GetString("VisitChangeSuccess", resourceCulture);
            }
        }
        internal static string VisitEdited {
            get {
                return ResourceManager.GetString("VisitEdited", resourceCulture);
            }
        }
        internal static string VisitEnglish {
            get {
                return ResourceManager.GetString("VisitEnglish", resourceCulture);
            }
        }
        internal static string VisitGerman {
            get {
                return ResourceManager.GetString("VisitGerman", resourceCulture);
            }
        }
        internal static string VisitIsAlreadyInUse {
            get {
                return ResourceManager.GetString("VisitIsAlreadyInUse", resourceCulture);
            }
        }
        internal static string Visits {
            get {
                return ResourceManager.GetString("Visits", resourceCulture);
            }
        }
        internal static string VisitUnit {
            get {
                return ResourceManager.GetString("VisitUnit", resourceCulture);
            }
        }
        internal static string VisitWord {
            get {
                return ResourceManager.GetString("VisitWord", resourceCulture);
            }
        }
        internal static string Volume {
            get {
                return ResourceManager.GetString("Volume", resourceCulture);
            }
        }
        internal static string VolumeChangeSuccess {
            get {
                return ResourceManager.GetString("VolumeChangeSuccess", resourceCulture);
            }
        }
        internal static string Volumn {
            get {
                return ResourceManager.GetString("Volumn", resourceCulture);
            }
        }
        internal static string VolumnOptional {
            get {
                return ResourceManager.GetString("VolumnOptional", resourceCulture);
            }
        }
        internal static string VolumnUnit {
            get {
                return ResourceManager.GetString("VolumnUnit", resourceCulture);
            }
        }
        internal static string Wait {
            get {
                return ResourceManager.GetString("Wait", resourceCulture);
            }
        }
        internal static string Warning {
            get {
                return ResourceManager.GetString("Warning", resourceCulture);
            }
        }
        internal static string WarningClassification {
            get {
                return ResourceManager.GetString("WarningClassification", resourceCulture);
            }
        }
        internal static string WarningMaxElementsReached {
            get {
                return ResourceManager.GetString("WarningMaxElementsReached", resourceCulture);
            }
        }
        internal static string WarningSampleDelete {
            get {
                return ResourceManager.GetString("WarningSampleDelete", resourceCulture);
            }
        }
        internal static string Week {
            get {
                return ResourceManager.GetString("Week", resourceCulture);
            }
        }
        internal static string WindowsAuthentication {
            get {
                return ResourceManager.GetString("WindowsAuthentication", resourceCulture);
            }
        }
        internal static string WouldYouLikeAnonymizePatient {
            get {
                return ResourceManager.GetString("WouldYouLikeAnonymizePatient", resourceCulture);
            }
        }
        internal static string WouldYouLikeDeAnonymizePatient {
            get {
                return ResourceManager.GetString("WouldYouLikeDeAnonymizePatient", resourceCulture);
            }
        }
        internal static string WrongMethodNameError {
            get {
                return ResourceManager.GetString("WrongMethodNameError", resourceCulture);
            }
        }
        internal static string WrongPattern {
            get {
                return ResourceManager.GetString("WrongPattern", resourceCulture);
            }
        }
        internal static string WrongPropertyNameError {
            get {
                return ResourceManager.GetString("WrongPropertyNameError", resourceCulture);
            }
        }
        internal static string XMLDataNotValidError {
            get {
                return ResourceManager.GetString("XMLDataNotValidError", resourceCulture);
            }
        }
        internal static string XMLExport {
            get {
                return ResourceManager.GetString("XMLExport", resourceCulture);
            }
        }
        internal static string XMLwithoutUpload {
            get {
                return ResourceManager.GetString("XMLwithoutUpload", resourceCulture);
            }
        }
        internal static string XPSExport {
            get {
                return ResourceManager.GetString("XPSExport", resourceCulture);
            }
        }
        internal static string Year {
            get {
                return ResourceManager.GetString("Year", resourceCulture);
            }
        }
        internal static string VELNOVOFunding {
            get {
                return ResourceManager.GetString("VELNOVOFunding", resourceCulture);
            }
        }
        internal static string VELNOVOInfo1 {
            get {
                return ResourceManager.GetString("VELNOVOInfo1", resourceCulture);
            }
        }
        internal static string VELNOVOInfo2 {
            get {
                return ResourceManager.GetString("VELNOVOInfo2", resourceCulture);
            }
        }
        internal static string VELNOVOInfo3 {
            get {
                return ResourceManager.GetString("VELNOVOInfo3", resourceCulture);
            }
        }
        internal static string VELNOVOUploadTool {
            get {
                return ResourceManager.GetString("VELNOVOUploadTool", resourceCulture);
            }
        }
    }
}
