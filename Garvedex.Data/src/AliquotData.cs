/*
 * Holds one aliquot as a single flat record. It sets its amounts, storage place, sample, patient
 * and study details, and the data from a sending site side by side in plain settable properties.
 * It has no methods, constructor or navigation properties, so it carries only what a caller copies
 * into it. Any property left unassigned stays null, or 0 for AliquotID. Several text properties
 * come in pairs that differ only by an _DE or _EN suffix. The Sender block repeats the columns of
 * DataBioAliquotDataSender under slightly different names.
 */
using System;

namespace Garvedex.Data
{
    public class AliquotData
    {
        /// <summary>
        /// The only non-nullable property. A new instance reads 0 here until it is set, so code
        /// that looks for an unassigned record has to treat 0 that way.
        /// </summary>
        public int AliquotID { get; set; }
        /// <summary>
        /// Amount is a decimal with its unit kept apart in UnitID, while AliquotAmount further down
        /// is an int. The two are not interchangeable: converting 2.5m to int truncates it to 2.
        /// </summary>
        public Nullable<decimal> Amount { get; set; }
        public Nullable<int> UnitID { get; set; }
        public Nullable<int> AliquotConcentrationFormat { get; set; }
        public Nullable<decimal> VolumeAmount { get; set; }
        public Nullable<int> VolumeUnitID { get; set; }
        public Nullable<System.DateTime> DateTo { get; set; }
        public Nullable<int> AliquotVolumeFormat { get; set; }
        public Nullable<System.DateTime> DateTakenFromSample { get; set; }
        /// <summary>
        /// HasBeenPrinted, HasWarning and the other Has and Is values typed Nullable&lt;int&gt; can
        /// hold null or any int. A test such as == 1 therefore treats null and every other number
        /// alike as false.
        /// </summary>
        public Nullable<int> HasBeenPrinted { get; set; }
        public Nullable<int> ProcessingTypeID { get; set; }
        public Nullable<int> ShippingAddressID { get; set; }
        public string Visit { get; set; }
        public Nullable<int> VisitUnitTag { get; set; }
        public Nullable<int> AliquotTypeID { get; set; }
        /// <summary>
        /// IsDeleted and IsAvailable are nullable bools, so an if statement cannot take them
        /// directly. IsDeleted == true is false for both false and null, which means null counts as
        /// not deleted under that test.
        /// </summary>
        public Nullable<bool> IsDeleted { get; set; }
        public string AliquotType { get; set; }
        public string AliquotType_DE { get; set; }
        public Nullable<System.DateTime> DateFrom { get; set; }
        public Nullable<int> StorageID { get; set; }
        public string Comment { get; set; }
        public Nullable<bool> IsAvailable { get; set; }
        public Nullable<int> ProcessingStepHash { get; set; }
        public Nullable<int> ResponsibleID { get; set; }
        public Nullable<int> HasWarning { get; set; }
        public string WarningMessage { get; set; }
        public Nullable<int> WarningClassificationID { get; set; }
        public Nullable<int> MonitorID { get; set; }
        public string Monitor { get; set; }
        public Nullable<int> CreatorID { get; set; }
        public string Creator { get; set; }
        public Nullable<int> OperatorID { get; set; }
        public string Operator { get; set; }

        /// <summary>
        /// The location fields from here on give names such as BoxName and Rack beside ids such as
        /// BoxID, RackId and TowerId. Names and ids are separate properties, so setting one leaves
        /// the other unchanged.
        /// </summary>
        public string BoxName { get; set; }
        public Nullable<int> BoxID { get; set; }
        public string PlaceName { get; set; }
        /// <summary>
        /// This type puts no range on Row and Column. Any check against a box's AmountBoxRows and
        /// AmountBoxColumns has to happen where these values are set.
        /// </summary>
        public Nullable<int> Row { get; set; }
        public Nullable<int> Column { get; set; }

        public string Rack { get; set; }
        public Nullable<int> IsShippmentPlacement { get; set; }
        public Nullable<int> LocationID { get; set; }
        public string LocationDescription { get; set; }
        public string LocationAggregated { get; set; }
        public string Storage { get; set; }

        /// <summary>
        /// Temperature is text here, while TemperatureSender is a double, so comparing the two
        /// first needs the text parsed into a number.
        /// </summary>
        public string Temperature { get; set; }
        public string ContainerDescription { get; set; }
        public string ContainerDescription_DE { get; set; }
        public Nullable<int> SampleID { get; set; }
        public Nullable<int> SampleMaterialID { get; set; }
        public Nullable<System.DateTime> SamplingDateTimeBegin { get; set; }
        public Nullable<int> SampleTypeID { get; set; }
        public string Type { get; set; }
        public string Type_DE { get; set; }
        public Nullable<int> ContainerID { get; set; }

        public string PatientID { get; set; }
        public string StudyPID { get; set; }
        public string PublicID { get; set; }
        public string VisitExpression { get; set; }
        public string VisitExpression_DE { get; set; }
        public Nullable<int> StudyID { get; set; }
        public Nullable<int> StudyDeclarationID { get; set; }
        public string StudyName { get; set; }
        public Nullable<int> StudyGroupID { get; set; }
        public string StudyGroupName { get; set; }
        public Nullable<int> StudySupervisionID { get; set; }
        public string SupervisorName { get; set; }

        /// <summary>
        /// The Sender fields mirror DataBioAliquotDataSender, with some names changed; for example,
        /// its Contact and LastAliquotProcessingSteps appear here as ContactSender and
        /// LastAliquotProcessingStepsSender.
        /// </summary>
        public string CenterSender { get; set; }
        public string ContactSender { get; set; }
        public Nullable<System.DateTime> ImportDate { get; set; }
        public string StudySupervisorSender { get; set; }
        public Nullable<System.DateTime> ExportDate { get; set; }
        public Nullable<double> TemperatureSender { get; set; }
        public string LastAliquotProcessingStepsSender { get; set; }
        public string SenderPatientStudyID { get; set; }
        public string StudyNameSender { get; set; }
        public string SampleIDSender { get; set; }
        public string AliquotIDSender { get; set; }
        public string LocationSender { get; set; }
        public string ImportedProcessingSteps { get; set; }
        public Nullable<int> AliquotAmount { get; set; }
        public string AliquotUnit_DE { get; set; }
        public string AliquotUnit_EN { get; set; }
        public string VolumeUnit_DE { get; set; }
        public string VolumeUnit_EN { get; set; }
        public Nullable<System.DateTime> ShippingDate { get; set; }
        public Nullable<int> TimesOfFreezing { get; set; }
        public Nullable<int> IsProcessingStepsEdited { get; set; }
        public Nullable<int> RackId { get; set; }
        public Nullable<int> TowerId { get; set; }
        public string Tower { get; set; }
        public string LabID { get; set; }
        public string samppleType { get; set; }
        public string drawingLocation { get; set; }
        public Nullable<int> AliquotAmountPerType { get; set; }
        public string Mutation { get; set; }
        /// <summary>
        /// AmountRest, UnitRestID and the two rest unit texts form a second amount-and-unit group
        /// beside Amount and UnitID. Each group needs its own unit when the two amounts are
        /// compared or subtracted.
        /// </summary>
        public Nullable<decimal> AmountRest { get; set; }
        public Nullable<int> UnitRestID { get; set; }
        public Nullable<int> IsDelivery { get; set; }
        public string DeliveryComment { get; set; }
        public Nullable<int> IsVisibleForSearch { get; set; }
        public string AliquotRestUnit_DE { get; set; }
        public string AliquoResttUnit_EN { get; set; }
    }
}
