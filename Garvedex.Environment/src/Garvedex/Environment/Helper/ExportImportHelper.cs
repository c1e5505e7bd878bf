/*
 * Moves sample-related data between the database and XML files, using XmlSerializer in both
 * directions. The data covers study declarations, drawing schemes, processing steps, patients,
 * samples and aliquots. Export methods gather rows or take objects from the caller, clear or stamp
 * some fields, and write one file per object, mostly named after
 * Definintions.Instance.CurrentCenter. Import methods read such a file and insert new rows,
 * reusing lookup rows that match on field values; most inserts are committed one SaveChanges at a
 * time so a generated key can be read back and used by the next linked row. Failures are mostly
 * logged through Logger and returned as false, -1 or small integer status codes. Static methods
 * open contexts from a new EntityFactory each time, while instance methods share the factory made
 * in the constructor.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Serialization;

using Garvedex.Data;
using Garvedex.Global;
using Garvedex.Environment.GarvedexObjects;

namespace Garvedex.Environment.Helper
{
    /// <summary>
    /// Holds one entity factory for the instance methods; the static members need no instance. The
    /// sample and aliquot import runs from ImportXMLFile into SaveSampleToDB and ImportSample, or
    /// into ImportAliquot, and an aliquot import depends on the sender row that an earlier sample
    /// import wrote.
    /// </summary>
    public class ExportImportHelper
    {
        /// <summary>
        /// Created once in the constructor; each instance method opens its own context from it per
        /// call, so no context stays open between calls.
        /// </summary>
        private readonly IEntityFactory m_entityFactory;

        public ExportImportHelper()
        {
            m_entityFactory = new EntityFactory();
        }

        /// <summary>
        /// Builds a serializer for T and reads the whole file through a StreamReader. There is no
        /// try block here, so a missing file or malformed XML throws out to the public import
        /// method that called it; those callers still test the result for null before using it.
        /// </summary>
        private static T DeserializeXmlObject<T>(string path)
        {
            //deserialize
            var serializer = new XmlSerializer(typeof(T));
            var reader = new StreamReader(path);
            var deserialized = (T)serializer.Deserialize(reader);
            return deserialized;
        }

        /// <summary>
        /// Returns whatever Handling.HandleException reports for the wrapped export.
        /// ExportObjectToXml itself only returns true or throws, so any false result comes from the
        /// wrapper. T only types the parameter; the serializer type is taken from the object at run
        /// time.
        /// </summary>
        public static bool HandleXmlExport<T>(string path, T obj)
        {
            return Handling.HandleException(() => ExportObjectToXml(obj, path));
        }

        /// <summary>
        /// Replaces the file at path with the XML form of obj. A null obj or an empty path throws
        /// ArgumentNullException before the disk is touched. An existing file is deleted and then
        /// checked again, so a file that survives the delete raises an exception instead of being
        /// written over. Success returns true; every failure surfaces as an exception, never as
        /// false.
        /// </summary>
        public static bool ExportObjectToXml(object obj, string path)
        {
            if (obj == null || string.IsNullOrEmpty(path))
                throw new ArgumentNullException();
            //delete if already existing
            if (File.Exists(path))
                File.Delete(path);
            if (File.Exists(path))
                throw new Exception($"file {path} could not be deleted");
            //serialize
            var typeofobj = obj.GetType();
            // obj.GetType() lets callers pass anything as object, such as a
            // List<DataBioDrawingSchemes> or a StudyExport, and still serialize that concrete type
            // as the XML root.
            var serializer = new XmlSerializer(typeofobj);
            // File.Create opens a new file, since any old one is already gone. The stream is
            // closed after Serialize so the handle is released before the method returns.
            var writer = File.Create(path);
            serializer.Serialize(writer, obj);
            writer.Close();
            return true;
        }

        /// <summary>
        /// Writes every DataBioDrawingSchemes row whose DrawingSchemeName equals name as one XML
        /// list, in the format ImportDrawingScheme reads back. ToList runs the query while the
        /// context is still open and gives the serializer a concrete List. A name with no rows
        /// produces a file holding an empty list.
        /// </summary>
        public static bool ExportDrawingScheme(string name, string path)
        {
            using (var entities = new EntityFactory().CreateEntities())
            {
                var valuesToExport = entities.DataBioDrawingSchemes.Where(d => d.DrawingSchemeName == name).ToList();
                return HandleXmlExport(path, valuesToExport);
            }
        }

        /// <summary>
        /// Same export for DataBioDrawingSchemeSamples, matched on DrawingSchemeNameSample;
        /// ImportDrawingSchemeSamples reads the result back.
        /// </summary>
        public static bool ExportDrawingSchemeSamples(string name, string path)
        {
            using (var entities = new EntityFactory().CreateEntities())
            {
                var valuesToExport = entities.DataBioDrawingSchemeSamples.Where(d => d.DrawingSchemeNameSample == name).ToList();
                return HandleXmlExport(path, valuesToExport);
            }
        }

        /// <summary>
        /// Reads a list of ProcessingStep objects and stores them for studyID through
        /// SaveImportedProcessingStep, returning the wrapper's result. Only the storing runs under
        /// Handling.HandleException; a read or parse error in the file throws out of this method.
        /// </summary>
        public static bool ImportProcessingSteps(string path, int studyID)
        {
            var deserialized = DeserializeXmlObject<List<Garvedex.Environment.GarvedexObjects.ProcessingStep>>(path);
            if (deserialized == null)
                return false;

            var result = Handling.HandleException(() => SaveImportedProcessingStep(deserialized, studyID));

            return result;
        }

        /// <summary>
        /// Inserts a copy of each drawing scheme in the file under studyDeclarationID instead of
        /// the study the file refers to. Only the listed fields are copied, so row keys in the file
        /// are not reused. ImportDate is the current time and WarningAddedUserID is the current
        /// user, not the values stored in the file. An empty list inserts nothing and still returns
        /// true; a database error throws.
        /// </summary>
        public static bool ImportDrawingScheme(string path, int studyDeclarationID)
        {
            var deserialized = DeserializeXmlObject<List<DataBioDrawingSchemes>>(path);
            if (deserialized == null)
                return false;

            using (var entities = new EntityFactory().CreateEntities())
            {
                foreach (var valueToImport in deserialized)
                {
                    var importvalue = entities.DataBioDrawingSchemes.Create();

                    importvalue.Amount = valueToImport.Amount;
                    importvalue.AmountAliquots = valueToImport.AmountAliquots;
                    importvalue.ContainerID = valueToImport.ContainerID;
                    importvalue.DrawingSchemeName = valueToImport.DrawingSchemeName;
                    importvalue.StudyDeclarationID = studyDeclarationID;
                    importvalue.TypeID = valueToImport.TypeID;
                    importvalue.UnitID = valueToImport.UnitID;
                    importvalue.Visit = valueToImport.Visit;
                    importvalue.VisitExpression = valueToImport.VisitExpression;
                    importvalue.VisitUnit = valueToImport.VisitUnit;
                    importvalue.VolumnAmount = valueToImport.VolumnAmount;
                    importvalue.VolumnUnitID = valueToImport.VolumnUnitID;
                    importvalue.ImportDate = DateTime.Now;
                    importvalue.Warning = valueToImport.Warning;
                    importvalue.WarningAddedDate = valueToImport.WarningAddedDate;
                    importvalue.WarningAddedUserID = Definintions.Instance.CurrentUserId;

                    entities.DataBioDrawingSchemes.Add(importvalue);
                }
                // One SaveChanges commits the whole loop together, because no row here needs
                // another row's generated key, unlike the study and step imports.
                entities.SaveChanges();
            }
            return true;
        }

        /// <summary>
        /// Same import for the sample variant. Fields are copied from the file's
        /// DataBioDrawingSchemeSamples rows, the study ID comes from the parameter, ImportDate and
        /// WarningAddedUserID come from the clock and the current user, and one SaveChanges runs at
        /// the end.
        /// </summary>
        public static bool ImportDrawingSchemeSamples(string path, int studyDeclarationID)
        {
            var deserialized = DeserializeXmlObject<List<DataBioDrawingSchemeSamples>>(path);
            if (deserialized == null)
                return false;

            using (var entities = new EntityFactory().CreateEntities())
            {
                foreach (var valueToImport in deserialized)
                {
                    var importvalue = entities.DataBioDrawingSchemeSamples.Create();

                    importvalue.Amount = valueToImport.Amount;
                    importvalue.AmountAliquots = valueToImport.AmountAliquots;
                    importvalue.ContainerID = valueToImport.ContainerID;
                    importvalue.DrawingSchemeNameSample = valueToImport.DrawingSchemeNameSample;
                    importvalue.StudyDeclarationID = studyDeclarationID;
                    importvalue.TypeID = valueToImport.TypeID;
                    importvalue.UnitID = valueToImport.UnitID;
                    importvalue.Visit = valueToImport.Visit;
                    importvalue.VisitExpression = valueToImport.VisitExpression;
                    importvalue.VisitUnit = valueToImport.VisitUnit;
                    importvalue.VolumnAmount = valueToImport.VolumnAmount;
                    importvalue.VolumnUnitID = valueToImport.VolumnUnitID;
                    importvalue.ImportDate = DateTime.Now;
                    importvalue.Warning = valueToImport.Warning;
                    importvalue.WarningAddedDate = valueToImport.WarningAddedDate;
                    importvalue.WarningAddedUserID = Definintions.Instance.CurrentUserId;

                    entities.DataBioDrawingSchemeSamples.Add(importvalue);
                }
                entities.SaveChanges();
            }
            return true;
        }

        /// <summary>
        /// Imports one exported sample or aliquot file and returns a status code. The file name
        /// alone decides the type: a name containing "aliquot" in any case is read as an Aliquot,
        /// otherwise one containing "sample" as a Sample, otherwise 5 is returned. Aliquot results
        /// pass straight through from ImportAliquot. For samples, a 2 from SaveSampleToDB (sample
        /// already known) is reported as 4 so callers can tell the two duplicate cases apart.
        /// Exceptions are logged and give 1.
        /// </summary>
        public int ImportXMLFile(string fileName)
        {
            try
            {
                var aliquotDeserializer = new XmlSerializer(typeof(Aliquot));
                var sampleDeserializer = new XmlSerializer(typeof(Sample));
                var reader = new StreamReader(fileName);
                // Path.GetFileName strips the directory, so folder names containing "aliquot" or
                // "sample" do not affect the choice; "C1_Aliquot_7.xml" takes this branch.
                if (Path.GetFileName(fileName).ToLower().Contains("aliquot"))
                {
                    // ReadLine consumes the first line, and Deserialize then reads from the next
                    // line onward. Because of the return inside the loop, at most one object is
                    // read per file. An empty file skips the loop and falls through to the sample
                    // test, where it again finds no line and ends at 5.
                    while (reader.ReadLine() != null)
                    {
                        // ReSharper disable once PossibleNullReferenceException
                        var aliquotDeserialized = (Aliquot)aliquotDeserializer.Deserialize(reader);
                        // The file name without its directory is passed on and ends up in the
                        // imported aliquot's comment.
                        return ImportAliquot(aliquotDeserialized, Path.GetFileName(fileName));
                    }
                }
                // Reached only when the aliquot branch did not return, so a non-empty file whose
                // name contains both words is handled as an aliquot.
                if (Path.GetFileName(fileName).ToLower().Contains("sample"))
                {
                    while (reader.ReadLine() != null)
                    {
                        // ReSharper disable once PossibleNullReferenceException
                        var sampleDeserialized = (Sample)sampleDeserializer.Deserialize(reader);

                        var succesfullyImported = SaveSampleToDB(sampleDeserialized, Path.GetFileName(fileName));
                        // 0 stays 0 and 1 stays 1, while 2 becomes 4.
                        return succesfullyImported == 2 ? 4 : succesfullyImported;
                    }
                }
                // 5 means the name matched neither word, or the matching branch found no line to
                // read.
                return 5;
            }
            catch (Exception ex)
            {
                Logger.Log(ex);
                return 1;
            }
        }

        /// <summary>
        /// Reads a StudyExport file, stores it through SaveImportedStudy and returns the new
        /// StudyDeclarationID. It returns -1 when the file has no line or when storing fails. As in
        /// ImportXMLFile, the first line is consumed by ReadLine before Deserialize reads the rest.
        /// The loop repeats while ReadLine finds another line and returns the ID from the last
        /// pass. There is no try block, so a parse error throws to the caller.
        /// </summary>
        public static int ImportStudy(string path)
        {
            int studyID = -1;
            var serializer = new XmlSerializer(typeof(StudyExport));

            var reader = new StreamReader(path);
            while (reader.ReadLine() != null)
            {
                // ReSharper disable once PossibleNullReferenceException
                var deserialized = (StudyExport)serializer.Deserialize(reader);
                studyID = SaveImportedStudy(deserialized);
            }
            return studyID;
        }

        /// <summary>
        /// Stores each processing step of a study together with its processing type and chemicals.
        /// Lookup rows are reused when an existing row matches on all compared fields and are
        /// created otherwise. Types, steps, chemicals and links are committed one by one, so a
        /// failure in a later step leaves the earlier ones in place. Exceptions propagate to the
        /// caller.
        /// </summary>
        private static void SaveImportedProcessingStep(List<Garvedex.Environment.GarvedexObjects.ProcessingStep> steps, int studyID)
        {
            using (var entities = new EntityFactory().CreateEntities())
            {
                foreach (var step in steps)
                {
                    // The type must match on both the English and the German description; a type
                    // with the same English text but different German text gets a new row.
                    var stepType = entities.LookupBioProcessingTypes.Where(t => t.Description == step.Description && t.Description_DE == step.Description_DE).FirstOrDefault();
                    if (stepType == null)
                    {
                        stepType = entities.LookupBioProcessingTypes.Create();
                        stepType.Description = step.Description;
                        stepType.Description_DE = step.Description_DE;
                        entities.LookupBioProcessingTypes.Add(stepType);
                        // Saved at once so ProcessingTypeID is filled before the step row below
                        // uses it.
                        entities.SaveChanges();
                    }

                    int? qualityDescriptionID = null;
                    // The quality description ID is looked up only when the step carries a
                    // non-empty QualityDescriptions collection. The single QualityDescription text
                    // is compared first with the German entries of the cached
                    // GarvedexRepository.QualityDescriptions and then with the English ones. No
                    // match leaves the ID null.
                    if (step.QualityDescriptions != null && step.QualityDescriptions.Count() > 0)
                    {
                        var descr = GarvedexRepository.QualityDescriptions.Where(q => q.QualityDescription_DE == step.QualityDescription).FirstOrDefault();
                        if (descr == null)
                            descr = GarvedexRepository.QualityDescriptions.Where(q => q.QualityDescription == step.QualityDescription).FirstOrDefault();
                        qualityDescriptionID = descr?.QualityDescriptionID;
                    }
                    

                    var importedStep = entities.DataBioStudyProcessingSteps.Create();
                    importedStep.ImportDate = DateTime.Now;
                    importedStep.ProcessingTypeID = stepType.ProcessingTypeID;
                    importedStep.StepNo = step.StepNo;
                    importedStep.StudyDeclarationID = studyID;
                    importedStep.QualityDescriptionID = qualityDescriptionID ?? null;

                    entities.DataBioStudyProcessingSteps.Add(importedStep);
                    // Saved here so StudyProcessingStepsID exists for the chemical link rows
                    // below.
                    entities.SaveChanges();

                    // Chemicals come from two places: the single ChemicalObject, used only when it
                    // has a non-empty Name, and the Chemicals list. A chemical present in both is
                    // processed twice and gets two link rows, the second reusing the row the first
                    // pass created.
                    var chemicals = new List<LookupBioChemicals>();
                    if (step.ChemicalObject != null && !string.IsNullOrEmpty(step.ChemicalObject.Name))
                        chemicals.Add(step.ChemicalObject);
                    if (step.Chemicals != null && step.Chemicals.Count > 0)
                        chemicals.AddRange(step.Chemicals);

                    foreach (var chemicalToImport in chemicals)
                    {
                        // A chemical counts as known only when Manufacturer, Name, LotNo and
                        // ChargeNo all match, so a new lot of the same product is stored as a new
                        // row.
                        var validchemical = entities.LookupBioChemicals.Where(c => c.Manufacturer == chemicalToImport.Manufacturer
                                                                                  && c.Name == chemicalToImport.Name
                                                                                  && c.LotNo == chemicalToImport.LotNo
                                                                                  && c.ChargeNo == chemicalToImport.ChargeNo).FirstOrDefault();
                        if (validchemical == null)
                        {
                            validchemical = entities.LookupBioChemicals.Create();
                            validchemical.Manufacturer = chemicalToImport.Manufacturer;
                            validchemical.Name = chemicalToImport.Name;
                            validchemical.LotNo = chemicalToImport.LotNo;
                            validchemical.ChargeNo = chemicalToImport.ChargeNo;
                            // Chemicals created by an import are flagged with IsImported 1 and
                            // stamped with the current time as ImportDate.
                            validchemical.IsImported = 1;
                            validchemical.ImportDate = DateTime.Now;
                            entities.LookupBioChemicals.Add(validchemical);
                            entities.SaveChanges();

                            // After the insert, the chemical is re-read as the row with the
                            // highest LookupChemicalsID, and that row's key is what the link below
                            // uses.
                            validchemical = entities.LookupBioChemicals.OrderByDescending(p => p.LookupChemicalsID).FirstOrDefault();
                        }

                        // One link row per chemical, keyed by that chemical and the step just
                        // saved, committed inside the loop.
                        entities.DataBioStudyProcessingStepChemicals.Add(new DataBioStudyProcessingStepChemicals()
                        {
                            ChemicalID = validchemical.LookupChemicalsID,
                            StudyProcessingStepID = importedStep.StudyProcessingStepsID,
                        });
                        entities.SaveChanges();
                    }
                }
            }  
        }

        /// <summary>
        /// Inserts the drawing schemes of an imported study under the new studyID, with one
        /// SaveChanges per scheme. Unlike ImportDrawingScheme, the scheme name comes from Name and
        /// WarningAddedUserID is taken from the file. A null list throws at the foreach, and the
        /// exception goes to the caller.
        /// </summary>
        private static void SaveImportedDrawingSchemes(List<DrawingScheme> schemes, int studyID)
        {
            using (var entities = new EntityFactory().CreateEntities())
            {
                foreach (var scheme in schemes)
                {
                    var importedScheme = entities.DataBioDrawingSchemes.Create();
                    importedScheme.Amount = scheme.Amount;
                    importedScheme.AmountAliquots = scheme.AmountAliquots;
                    importedScheme.ContainerID = scheme.ContainerID;
                    importedScheme.DrawingSchemeName = scheme.Name;
                    importedScheme.StudyDeclarationID = studyID;
                    importedScheme.TypeID = scheme.TypeID;
                    importedScheme.UnitID = scheme.UnitID;
                    importedScheme.Visit = scheme.Visit;
                    importedScheme.VolumnAmount = scheme.VolumnAmount;
                    importedScheme.VolumnUnitID = scheme.VolumnUnitID;
                    importedScheme.VisitExpression = scheme.VisitExpression;
                    // VisitUnitID is converted with Convert.ToInt32 only when present; when it is
                    // null, VisitUnit keeps whatever value Create gave it.
                    if (scheme.VisitUnitID != null)
                        importedScheme.VisitUnit = Convert.ToInt32(scheme.VisitUnitID);
                    importedScheme.ImportDate = DateTime.Now;
                    importedScheme.Warning = scheme.Warning;
                    importedScheme.WarningAddedDate = scheme.WarningAddedDate;
                    importedScheme.WarningAddedUserID = scheme.WarningAddedUserID;

                    entities.DataBioDrawingSchemes.Add(importedScheme);
                    entities.SaveChanges();
                }
            }
        }

        /// <summary>
        /// Same mapping as SaveImportedDrawingSchemes, written to DataBioDrawingSchemeSamples with
        /// the name in DrawingSchemeNameSample.
        /// </summary>
        private static void SaveImportedDrawingSchemesSamples(List<DrawingScheme> schemes, int studyID)
        {
            using (var entities = new EntityFactory().CreateEntities())
            {
                foreach (var scheme in schemes)
                {
                    var importedScheme = entities.DataBioDrawingSchemeSamples.Create();
                    importedScheme.Amount = scheme.Amount;
                    importedScheme.AmountAliquots = scheme.AmountAliquots;
                    importedScheme.ContainerID = scheme.ContainerID;
                    importedScheme.DrawingSchemeNameSample = scheme.Name;
                    importedScheme.StudyDeclarationID = studyID;
                    importedScheme.TypeID = scheme.TypeID;
                    importedScheme.UnitID = scheme.UnitID;
                    importedScheme.Visit = scheme.Visit;
                    importedScheme.VolumnAmount = scheme.VolumnAmount;
                    importedScheme.VolumnUnitID = scheme.VolumnUnitID;
                    importedScheme.VisitExpression = scheme.VisitExpression;
                    if (scheme.VisitUnitID != null)
                        importedScheme.VisitUnit = Convert.ToInt32(scheme.VisitUnitID);
                    importedScheme.ImportDate = DateTime.Now;
                    importedScheme.Warning = scheme.Warning;
                    importedScheme.WarningAddedDate = scheme.WarningAddedDate;
                    importedScheme.WarningAddedUserID = scheme.WarningAddedUserID;

                    entities.DataBioDrawingSchemeSamples.Add(importedScheme);
                    entities.SaveChanges();
                }
            }
        }
        /// <summary>
        /// Stores a whole StudyExport and returns the new StudyDeclarationID, or -1 on any failure.
        /// The study row is saved first because the helper methods open their own contexts and link
        /// their rows by studyID. Addresses, drawing schemes, scheme samples, shipments, processing
        /// steps and groups then follow in that order. Every part commits separately, so a -1 after
        /// the study row is saved leaves that row, and every part before the failing one, in the
        /// database.
        /// </summary>
        private static int SaveImportedStudy(StudyExport deserialized)
        {
            try
            {
                using (var entities = new EntityFactory().CreateEntities())
                {
                    // Only the current imported copy of a declaration has NewerStudyImportDate null.
                    // Stamping it here means that after this import, the copy created below is the
                    // single current one for that declaration.
                    var studyToImport = entities.LookupBioStudyDeclaration.Where(s => s.Declaration == deserialized.Studydeclaration.Declaration + "_imported" && s.NewerStudyImportDate == null).FirstOrDefault();
                    if (studyToImport != null)
                    {
                        studyToImport.NewerStudyImportDate = DateTime.Now;
                        entities.SaveChanges();
                    }

                    var study = entities.LookupBioStudyDeclaration.Create();
                    study.Comment = deserialized.Studydeclaration.Comment;
                    study.CriterionForExclusion = deserialized.Studydeclaration.CriterionForExclusion;
                    // The "_imported" suffix keeps the new row apart from a local study with the
                    // same declaration; the lookup above matches the copies that earlier imports
                    // of the same file created.
                    study.Declaration = deserialized.Studydeclaration.Declaration + "_imported";
                    study.ImportDate = DateTime.Now;
                    study.LastChangedAt = DateTime.Now;
                    // LastChangedBy stores the current user ID as text.
                    study.LastChangedBy = Definintions.Instance.CurrentUserId.ToString();
                    study.OperationDateFrom = deserialized.Studydeclaration.OperationDateFrom;
                    study.OperationDateTo = deserialized.Studydeclaration.OperationDateTo;
                    study.StudyAim = deserialized.Studydeclaration.StudyAim;
                    // The plain team email list and the protected list are joined with a newline,
                    // and both end up in the protected field. An empty plain list leaves the value
                    // starting with the newline.
                    study.StudyTeamEmailsProtected = deserialized.Studydeclaration.StudyTeamEmails + "\n" + deserialized.Studydeclaration.StudyTeamEmailsProtected;
                    study.ExportDate = deserialized.Studydeclaration.ExportDate;
                    study.IsActive = 1;
                    entities.LookupBioStudyDeclaration.Add(study);
                    // Saved here so StudyDeclarationID is generated; it is copied into studyID so
                    // the lambdas below capture a plain int.
                    entities.SaveChanges();

                    int studyID = study.StudyDeclarationID;

                    // A null ShippingAddresses list throws here and is caught below, returning -1.
                    foreach (var shipmentAddress in deserialized.ShippingAddresses)
                    {
                        // An address is reused only when all seven fields match, so several
                        // imported studies that share an address link to one row.
                        var validshipment = entities.DataBioShippingAddresses.Where(s => s.HouseNo == shipmentAddress.HouseNo
                                                                                    && s.AdditionalDescription == shipmentAddress.AdditionalDescription
                                                                                    && s.City == shipmentAddress.City
                                                                                    && s.ContactPerson == shipmentAddress.ContactPerson
                                                                                    && s.InstituteName == shipmentAddress.InstituteName
                                                                                    && s.PostalCode == shipmentAddress.PostalCode
                                                                                    && s.Street == shipmentAddress.Street).FirstOrDefault();

                        if (validshipment == null)
                        {
                            validshipment = entities.DataBioShippingAddresses.Create();
                            validshipment.HouseNo = shipmentAddress.HouseNo;
                            validshipment.AdditionalDescription = shipmentAddress.AdditionalDescription;
                            validshipment.City = shipmentAddress.City;
                            validshipment.ContactPerson = shipmentAddress.ContactPerson;
                            validshipment.InstituteName = shipmentAddress.InstituteName;
                            validshipment.PostalCode = shipmentAddress.PostalCode;
                            validshipment.Street = shipmentAddress.Street;

                            entities.DataBioShippingAddresses.Add(validshipment);
                            entities.SaveChanges();
                        }

                        // Each address in the file gets its own link row, also when the address
                        // row itself is reused; an address listed twice gets two link rows.
                        var studyShipment = entities.DataBioStudyShippingAddresses.Create();
                        studyShipment.StudyDeclarationID = study.StudyDeclarationID;
                        studyShipment.ShippingAddressID = validshipment.ShippingAddressID;

                        entities.DataBioStudyShippingAddresses.Add(studyShipment);
                        entities.SaveChanges();
                    }

                    var schemes = deserialized.DrawingSchemes; //must be defined upfront for lamda expression
                    // A false result from the wrapped helper stops the import with -1; the scheme
                    // samples and processing steps below are handled the same way.
                    if (!Handling.HandleException(() => SaveImportedDrawingSchemes(schemes, studyID)))
                        return -1;                   
                    var schemessamples = deserialized.DrawingSchemesSamples;
                    if (!Handling.HandleException(() => SaveImportedDrawingSchemesSamples(schemessamples, studyID)))
                        return -1;
                   
                    // Each shipment's TypeID goes into AliquotTypeID. A null Shipments list throws
                    // and ends in -1.
                    foreach (var shippment in deserialized.Shipments)
                    {
                        var importedShipment = entities.DataBioStudyShippment.Create();
                        importedShipment.AliquotTypeID = shippment.TypeID;
                        importedShipment.Comment = shippment.Comment;
                        importedShipment.ImportDate = DateTime.Now;
                        importedShipment.ReasonForShippmentID = shippment.ReasonForShippmentID;
                        importedShipment.ShippmentKindID = shippment.ShippmentKindID;
                        importedShipment.StudyDeclarationID = study.StudyDeclarationID;

                        entities.DataBioStudyShippment.Add(importedShipment);
                        entities.SaveChanges();
                    }

                    var steps = deserialized.ProcessingSteps; //must be defined upfront for lamda expression
                    if (!Handling.HandleException(() => SaveImportedProcessingStep(steps, studyID)))
                        return -1;

                    // Each group name becomes a LookupBioStudyGroups row linked by ID to the new
                    // study. Its StudyDeclaration text, however, is the declaration from the file
                    // without the "_imported" suffix.
                    foreach (var group in deserialized.StudyGroups)
                    {
                        entities.LookupBioStudyGroups.Add(new LookupBioStudyGroups()
                        {
                            GroupName = group,
                            StudyDeclaration = deserialized.Studydeclaration.Declaration,
                            StudyDeclarationID = study.StudyDeclarationID,
                            ImportDate = DateTime.Now,
                        });
                        entities.SaveChanges();
                    }
                    return studyID;
                }
            }
            catch (Exception ex)
            {
                // Logged and reported as -1, the same value the helper failures return, so the
                // caller cannot tell them apart.
                Logger.Log(ex);
                return -1;
            }
        }

        /// <summary>
        /// Writes one study with its related lists to
        /// "&lt;folderpath&gt;\&lt;CurrentCenter&gt;_Study_&lt;Declaration&gt;.xml"; for example,
        /// folder "exports", center "C1" and declaration "ABC" give "exports\C1_Study_ABC.xml".
        /// Before wrapping, the caller's studyDeclaration object is changed in place. Follow-up
        /// email, SMS number and protocol path become empty, both notification flags become 0, the
        /// supervision link becomes null and LastChangedAt becomes now. The out parameter only
        /// echoes folderpath. Returns false after logging when any step throws.
        /// </summary>
        public bool ExportStudy(LookupBioStudyDeclaration studyDeclaration, List<Shippment> shippments, List<DrawingScheme> drawingSchemes, List<DrawingScheme> drawingSchemeSamples, List<ShippingAddresse> shippingAddresses, List<Garvedex.Environment.GarvedexObjects.ProcessingStep> processingSteps, List<string> studyGroups, string folderpath, out string folder)
        {
            folder = folderpath;
            try
            {
                var studyToExport = new StudyExport();
                studyToExport.ExportDate = DateTime.Now;

                studyDeclaration.FollowUpEmail = string.Empty;
                studyDeclaration.InformViaEmail = 0;
                studyDeclaration.InformViaSms = 0;
                studyDeclaration.LastChangedAt = DateTime.Now;
                studyDeclaration.StudyProtocolPath = string.Empty;
                studyDeclaration.StudySupervisionID = null;
                studyDeclaration.SmsNo = string.Empty;
                studyToExport.Studydeclaration = new StudyDeclarationExport(studyDeclaration);
                studyToExport.DrawingSchemes = drawingSchemes;
                studyToExport.DrawingSchemesSamples = drawingSchemeSamples;
                studyToExport.Shipments = shippments;
                studyToExport.ShippingAddresses = shippingAddresses;
                studyToExport.ProcessingSteps = processingSteps;
                studyToExport.StudyGroups = studyGroups;

                var path = folder + "\\" + Definintions.Instance.CurrentCenter + "_Study_" + studyDeclaration.Declaration + ".xml";
                // The bool result is not checked because ExportObjectToXml reports failure only by
                // throwing, which the catch below handles.
                ExportObjectToXml(studyToExport, path);
            }
            catch (Exception ex)
            {
                Logger.Log(ex);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Imports one exported patient. Returns 0 on success, 1 after a logged exception, 2 when
        /// the file deserializes to null, and 3 when a patient with the same clinic PID already
        /// exists. Hospital and practice are reused by name or created. Address, patient and
        /// identification rows are then inserted in that order, each saved so the next can use its
        /// key, and finally the study ID links from the file are created or updated. Each
        /// SaveChanges commits on its own, so a failure partway leaves the rows already saved.
        /// </summary>
        public int ImportPatients(string path)
        {
            int rtn;
            try
            {
                var serializer = new XmlSerializer(typeof(PatientExport));
                var reader = new StreamReader(path);
                var deserialized = (PatientExport)serializer.Deserialize(reader);
                if (deserialized == null)
                    return 2;
                using (var entities = m_entityFactory.CreateEntities())
                {
                    var patient = deserialized.FullPatientInfo;
                    // The file's PatientID is compared with ClinicPID, so the exporting site's
                    // patient ID serves as this site's clinic PID.
                    var existingPatient = entities.DataAdditionPatientIdenfications.Where(a => a.ClinicPID == patient.PatientID).FirstOrDefault();
                    if (existingPatient != null)
                    {
                        Logger.Log($"PatientID {patient.PatientID} already exists in db");
                        return 3;
                    }
                    // Hospitals are matched on HospitalName only; the physician fields from the
                    // file are used only when a new hospital is created.
                    var hospital = entities.LookupUniverstityHospitals.Where(h => h.HospitalName == patient.HospitalName).FirstOrDefault();
                    if (hospital == null)
                    {
                        hospital = entities.LookupUniverstityHospitals.Create();
                        hospital.HospitalName = patient.HospitalName;
                        hospital.PhysicianNumber = patient.PhysicianNumber;
                        hospital.PhysicianResponsible = patient.PhysicianResponsible;
                        entities.LookupUniverstityHospitals.Add(hospital);
                        entities.SaveChanges();

                        // After a new hospital is saved, the repository's cached center list is
                        // reloaded and the hospital is read again by name, taking the first row
                        // with that name.
                        GarvedexRepository.Instance.LoadCenters();
                        hospital = entities.LookupUniverstityHospitals.Where(h => h.HospitalName == patient.HospitalName).FirstOrDefault();
                    }

                    // Practices are matched on Name only. A new practice gets the file's address
                    // fields and the current user as creator, and the cached practice list is
                    // reloaded before the row is read back by name.
                    var practice = entities.LookupPractices.Where(p => p.Name == patient.PracticeName).FirstOrDefault();
                    if (practice == null)
                    {
                        practice = entities.LookupPractices.Create();
                        practice.Address = patient.PracticeAddress;
                        practice.City = patient.PracticeCity;
                        practice.ContactPerson = patient.PracticeContactPerson;
                        practice.Country = patient.PracticeCountry;
                        practice.CreatorID = Definintions.Instance.CurrentUserId;
                        practice.IsWriteProtected = 2;
                        practice.Name = patient.PracticeName;
                        practice.PostalCode = patient.PracticePostalCode;
                        entities.LookupPractices.Add(practice);
                        entities.SaveChanges();

                        GarvedexRepository.Instance.LoadPractices();
                        practice = entities.LookupPractices.Where(p => p.Name == patient.PracticeName).FirstOrDefault();
                    }

                    // The address ID is predicted as the current maximum plus one (1 for an empty
                    // table), then read back from the saved row.
                    int adressID = 1;
                    if (entities.DataAdresses != null && entities.DataAdresses.Count() != 0)
                    {
                        adressID = entities.DataAdresses.Select(a => a.AdressID).Max() + 1;
                    }
                    // Only city and the country, birth country, family status, nation status and
                    // religion IDs are copied into the new address, together with the operator and
                    // change time.
                    var validAdress = entities.DataAdresses.Create();
                    validAdress.BirthCountryID = patient.BirthCountryID;
                    validAdress.City = patient.City;
                    validAdress.CountryID = patient.CountryID;
                    validAdress.FamilyStatusID = patient.FamilyStatusID;
                    validAdress.LastChanged = DateTime.Now;
                    validAdress.NationStatusID = patient.NationStatusID;
                    validAdress.OperatorID = Definintions.Instance.CurrentUserId;
                    validAdress.ReligionID = patient.ReligionID;
                    entities.DataAdresses.Add(validAdress);
                    entities.SaveChanges();
                    adressID = validAdress.AdressID;

                    // The patient ID is predicted the same way, before the insert, and read back
                    // from the saved row to link the identification row below.
                    int validPatientID = 1;
                    if (entities.DataPatients != null && entities.DataPatients.Count() != 0)
                    {
                        validPatientID = entities.DataPatients.Select(d => d.PatientID).Max() + 1;
                    }

                    var validPatient = entities.DataPatients.Create();
                    validPatient.AdressID = adressID;
                    // When no hospital could be found, HospitalID is left unset, here and on the
                    // identification row below.
                    if (hospital != null)
                        validPatient.HospitalID = hospital.HospitalID;
                    validPatient.AdditionalInfo3 = patient.AdditionalInfo3;
                    validPatient.CreatorID = Definintions.Instance.CurrentUserId;
                    validPatient.DateBirth = patient.Birthdate;
                    validPatient.GenderID = patient.GenderID;
                    validPatient.PracticeID = practice.PracticeID;
                    validPatient.IsAddedViaGarvedex = patient.IsAddedViaGarvedex;
                    validPatient.LastChangedDate = DateTime.Now;
                    validPatient.AdditionalInfo2 = patient.AdditionalInfo2;
                    validPatient.OperatorID = Definintions.Instance.CurrentUserId;
                    validPatient.AdditionalInfo1 = patient.AdditionalInfo1;
                    validPatient.Comment = patient.Comment;
                    entities.DataPatients.Add(validPatient);
                    entities.SaveChanges();
                    validPatientID = validPatient.PatientID;

                    // Ties the file's PatientID (as ClinicPID), study PID, public ID and
                    // IDFromHiobs to the newly generated PatientID. This row is what makes a
                    // second import of the same file stop at the duplicate check above with 3.
                    var validID = entities.DataAdditionPatientIdenfications.Create();
                    validID.ClinicPID = patient.PatientID;
                    validID.PatientID = validPatientID;
                    validID.StudyPID = patient.StudyPatientID;
                    validID.PublicID = patient.PublicID;
                    validID.IDFromHiobs = patient.IDFromHiobs;
                    if (hospital != null)
                        validID.HospitalID = hospital.HospitalID;
                    entities.DataAdditionPatientIdenfications.Add(validID);
                    entities.SaveChanges();

                    // Link rows are matched on the PatientID and StudyDeclaration values from the
                    // file, not on the new local patient ID. A missing link is created; an
                    // existing one keeps its row and only takes the file's StudyID.
                    if (deserialized.StudyIDs != null && deserialized.StudyIDs.Count() > 0)
                    { 
                        foreach (var item in deserialized.StudyIDs)
                        {
                            var validitem = entities.DataBioPatientLinkedStudyIDs.Where(i => i.PatientID == item.PatientID && i.StudyDeclaration == item.StudyDeclaration).FirstOrDefault();
                            if (validitem == null)
                            {
                                validitem = entities.DataBioPatientLinkedStudyIDs.Create();
                                validitem.PatientID = item.PatientID;
                                validitem.StudyDeclaration = item.StudyDeclaration;
                                validitem.StudyDeclarationID = item.StudyDeclarationID;
                                validitem.StudyID = item.StudyID;
                                entities.DataBioPatientLinkedStudyIDs.Add(validitem);
                                entities.SaveChanges();
                            }
                            if (validitem != null)
                            {
                                validitem.StudyID = item.StudyID;
                                entities.SaveChanges();
                            }
                        }
                    }
                    entities.SaveChanges();
                }
                rtn = 0;
            }
            catch (Exception ex)
            {
                Logger.Log(ex);
                rtn = 1;
            }
            return rtn;
        }

        /// <summary>
        /// Writes each patient, with its study ID links, to
        /// "&lt;path&gt;\&lt;CurrentCenter&gt;_Patient_&lt;PatientID&gt;.xml". Returns 0 on
        /// success, 2 for an empty array, or 1 after a logged exception; files written before an
        /// exception stay on disk. The patients passed in are changed in place.
        /// </summary>
        public static int ExportPatients(FullPatientInfo[] patients, string path)
        {
            if (patients.Count() < 1)
                return 2;
            try
            {
                var patientIDs = patients.Select(p => p.PatientID).ToList();
                var slinks = new List<DataBioPatientLinkedStudyIDs>();
                using (var entities = new EntityFactory().CreateEntities())
                {
                    // All link rows for all the given patients are loaded in one query, and the
                    // context is closed before any file is written; the per-patient filter then
                    // runs in memory.
                    slinks = entities.DataBioPatientLinkedStudyIDs.Where(s => patientIDs.Contains(s.PatientID)).ToList();
                }

                foreach (var patient in patients)
                {
                    // The three additional info fields are overwritten with "n.a" in the caller's
                    // own objects, so the caller also sees "n.a" after the export.
                    var studylinks = slinks.Where(p => p.PatientID == patient.PatientID).ToList();
                    //anonymize patient
                    patient.AdditionalInfo3 = patient.AdditionalInfo2 = patient.AdditionalInfo1 = "n.a";

                    //export patient
                    var patientToExport = new PatientExport() { FullPatientInfo = patient, StudyIDs = studylinks };

                    var fullpath = path + "\\" + Definintions.Instance.CurrentCenter + "_Patient_" + patient.PatientID + ".xml";
                    ExportObjectToXml(patientToExport, fullpath);
                }
            }
            catch (Exception ex)
            {
                Logger.Log(ex);
                return 1;
            }
            return 0;
        }

        /// <summary>
        /// Exports each sample and aliquot pair as two XML files in folder and returns true. An
        /// empty list returns false without creating the folder. Each entry must hold the sample ID
        /// at index 0 and the aliquot ID at index 1; a shorter entry, or a null result from
        /// FindAliquotFromDB, throws and ends the export with false. Files written for earlier
        /// entries stay when a later entry fails.
        /// </summary>
        public bool ExportAliquotsAndSamples(List<List<int>> exportList, string folder)
        {
            try
            {
                if (exportList.Count != 0)
                {
                    if (!Directory.Exists(folder))
                    {
                        Directory.CreateDirectory(folder);
                    }
                    var serializerSample = new XmlSerializer(typeof(Sample));
                    var serializerAliquots = new XmlSerializer(typeof(Aliquot));
                    //export details are saved on sender site in: DataBioAliquotDataSender, if this text is changed please inform sender as well.
                    foreach (var entry in exportList)
                    {
                        var sampleID = entry[0];
                        var aliquotID = entry[1];

                        var tuple = FindAliquotFromDB(sampleID, aliquotID);

                        var sample = tuple.Item1;
                        // Sender IDs take the form "<CurrentCenter>_<local ID>", so center "C1"
                        // and sample 12 give "C1_12". ImportSample and ImportAliquot split on the
                        // first underscore to get the center back.
                        sample.SampleIDSender = Definintions.Instance.CurrentCenter + "_" + sample.SampleID.ToString();

                        var aliquot = tuple.Item2;
                        aliquot.AliquotIDSender = Definintions.Instance.CurrentCenter + "_" + aliquot.AliquotID.ToString();
                        // Study declaration, location and responsible IDs are written as 0 instead
                        // of the local values.
                        aliquot.StudyDeclarationID = 0;
                        aliquot.LocationID = 0;
                        sample.ResponsibleID = 0;

                        // A comment that is not blank is encrypted with the configured key.
                        // ImportAliquot decrypts it with
                        // Definintions.Instance.EncryriptionDecryptionKey, so both sides need the
                        // same key value.
                        if (!String.IsNullOrWhiteSpace(aliquot.Comment))
                            aliquot.Comment = EncryptionHelper.StringCipher.Encrypt(aliquot.Comment, Definintions.Instance.EncryriptionDecryptionKey);

                        var operatorString = DateTime.Now.ToString("yyyy-MM-dd hh:mm:ss");
                        aliquot.ExportDate = DateTime.Now;
                        sample.ExportDate = DateTime.Now;
                        // "Export/Shipment; " is appended after the processing step list built by
                        // FindAliquotFromDB, so the export becomes the last entry in that list.
                        aliquot.LastAliquotProcessingStepsSender = aliquot.LastAliquotProcessingStepsSender + "Export/Shipment; "; 
                        // Center "C1", aliquot 7 and sample 12 give "C1_Aliquot_7.xml" and
                        // "C1_Sample_12.xml"; ImportXMLFile later picks the type from these name
                        // parts.
                        var aliquotPath = folder + "\\" + Definintions.Instance.CurrentCenter + "_Aliquot_" + aliquot.AliquotID.ToString() + ".xml";
                        var samplePath = folder + "\\" + Definintions.Instance.CurrentCenter + "_Sample_" + sample.SampleID.ToString() + ".xml";

                        // Several aliquots of one sample share one sample file, which is written
                        // only if it is not already in the folder, including files left from
                        // earlier runs. Aliquot files are recreated every time.
                        if (!File.Exists(samplePath))
                        {
                            var writerSample = File.Create(samplePath);
                            serializerSample.Serialize(writerSample, sample);
                            writerSample.Close();
                        }
                        var writerAliquot = File.Create(aliquotPath);
                        serializerAliquots.Serialize(writerAliquot, aliquot);
                        writerAliquot.Close();
                    }
                    return true;
                }
                return false;
            }
            catch (Exception ex)
            {
                Logger.Log(ex);
                return false;
            }
        }

        /// <summary>
        /// Imports one aliquot whose sample was imported earlier. Returns 0 on success, -1 when the
        /// sample is unknown, 2 when the aliquot is already known, 3 when no sample ID could be
        /// set, and 1 after a logged exception. The sample is found through the
        /// DataBioAliquotDataSender row that ImportSample wrote. A new DataBioAliquots row is
        /// inserted first, then a sender row holding the aliquot's metadata and processing steps as
        /// text, then a storage row, a default study row and, when a matching record exists, an
        /// examiner team row.
        /// </summary>
        public int ImportAliquot(Aliquot aliquotDeserialized, string importfilename="")
        {
            try
            {
                using (var entities = m_entityFactory.CreateEntities())
                {
                    int sampleid = -1;
                    int aliquotid = -1;

                    // Rebuilds the sample's sender key from the center part of SampleIDSender and
                    // the numeric SampleID. SampleIDSender "C1_12" with SampleID 12 gives "C1_12",
                    // which matches the SampleIDSender that ImportSample stored for that sample.
                    var splitedSampleID = aliquotDeserialized.SampleIDSender.Split('_')[0];
                    var sampleIDSender = splitedSampleID + "_" + aliquotDeserialized.SampleID.ToString();
                    var aliquotexists = entities.DataBioAliquotDataSender.Where(a => a.SampleIDSender == sampleIDSender).FirstOrDefault();
                    // -1 means the sample has to be imported before its aliquots.
                    if (aliquotexists == null)
                        return -1;

                    // -100 stays as the sample reference when the sender row found above has no
                    // SampleID.
                    int validSampleID = -100;
                    if (aliquotexists.SampleID != null)
                        validSampleID = aliquotexists.SampleID.Value; //existing sample id is used to prvent duplications of samples

                    // aliquotexists is reused: from here it holds the sender row for this
                    // aliquot's AliquotIDSender, or null.
                    if (entities.DataBioAliquotDataSender.Count() > 0)
                        aliquotexists = entities.DataBioAliquotDataSender.Where(a => a.AliquotIDSender == aliquotDeserialized.AliquotIDSender).FirstOrDefault();
                    // A sender row with this AliquotIDSender but no AliquotID also counts as
                    // unknown, and the aliquot is inserted.
                    if (aliquotexists == null || aliquotexists.AliquotID == null) //if this aliquot is not already known
                    { 
                        var aliquot = entities.DataBioAliquots.Create();
                        // The key is set to -1 before the insert; the stored key is read back
                        // afterwards.
                        aliquot.AliquotID = aliquotid;
                        aliquot.SampleMaterialID = validSampleID;
                        aliquot.SampleTypeID = aliquotDeserialized.SampleTypeID;
                        var dateFrom = aliquotDeserialized.DateFrom;
                        aliquot.DateFrom = aliquotDeserialized.DateFrom;                        
                        var dateTaken = aliquotDeserialized.DateTakenFromSample;                        
                        aliquot.DateTakenFromSample = aliquotDeserialized.DateTakenFromSample;
                        var dateTo = aliquotDeserialized.DateTo;
                        aliquot.IsAvailable = aliquotDeserialized.IsAvailable;
                        aliquot.IsDeleted = aliquotDeserialized.IsDeleted;
                        aliquot.Amount = aliquotDeserialized.Amount;
                        aliquot.VolumeAmount = aliquotDeserialized.VolumeAmount;
                        aliquot.Comment = "ImportDatei: " + importfilename + "; ";
                        if (aliquotDeserialized.Comment != null)
                            aliquot.Comment += EncryptionHelper.StringCipher.Decrypt(aliquotDeserialized.Comment, Definintions.Instance.EncryriptionDecryptionKey);                        
                        aliquot.ContainerID = aliquotDeserialized.ContainerID;
                        aliquot.UnitID = aliquotDeserialized.UnitID;
                        aliquot.VolumeUnitID = aliquotDeserialized.VolumeUnitID;
                        aliquot.AliquotTypeID = aliquotDeserialized.AliquotTypeID;
                        aliquot.Visit = aliquotDeserialized.Visit.ToString();
                        aliquot.VisitUnitTag = aliquotDeserialized.VisitUnitTag;
                        // The two booleans are stored as 1 or 0.
                        aliquot.HasWarning = aliquotDeserialized.HasWarning ? 1 : 0;
                        aliquot.WarningClassificationID = aliquotDeserialized.WarningID;
                        aliquot.WarningMessage = aliquotDeserialized.Warning;
                        aliquot.IsProcessingStepsEdited = aliquotDeserialized.IsProcessingStepsEdited ? 1 : 0;
                        aliquot.ProcessingStepHash = aliquotDeserialized.ProcessingHashCode;

                        entities.DataBioAliquots.Add(aliquot);
                        entities.SaveChanges();

                        // The new aliquot is taken to be the row with the highest AliquotID, and
                        // that value becomes aliquotid for every row linked below.
                        var validAliquotID = entities.DataBioAliquots.Max(x => x.AliquotID);
                        aliquotid = validAliquotID;

                        var dataBioAliquotDataExport = entities.DataBioAliquotDataSender.Create();
                        if (dataBioAliquotDataExport != null)
                        {
                            // sampleid is read from the freshly created, still unfilled sender
                            // row: 1 when its SampleID is null, otherwise its value. This is what
                            // lets this path pass the check for -1 further down, unless that value
                            // is -1.
                            sampleid = dataBioAliquotDataExport.SampleID == null ? 1 : dataBioAliquotDataExport.SampleID.Value;
                            dataBioAliquotDataExport.AliquotID = validAliquotID;
                            dataBioAliquotDataExport.AliquotIDSender = aliquotDeserialized.AliquotIDSender;
                            dataBioAliquotDataExport.CenterSender = aliquotDeserialized.SenderCenter;
                            dataBioAliquotDataExport.Contact = aliquotDeserialized.ContactSender;
                            dataBioAliquotDataExport.SampleIDSender = aliquotDeserialized.SampleIDSender;
                            dataBioAliquotDataExport.StorageSender = aliquotDeserialized.LocationSender;
                            dataBioAliquotDataExport.StudyNameSender = aliquotDeserialized.StudyName;
                            dataBioAliquotDataExport.StudySupervisorSender = aliquotDeserialized.StudySuperviorCenter;
                            dataBioAliquotDataExport.TemperatureSender = aliquotDeserialized.TemperatureSender;
                            dataBioAliquotDataExport.LastAliquotProcessingSteps = aliquotDeserialized.LastAliquotProcessingStepsSender;
                            dataBioAliquotDataExport.ImportDate = DateTime.Now;
                            dataBioAliquotDataExport.ExportDate = aliquotDeserialized.ExportDate;
                            dataBioAliquotDataExport.SenderPatientStudyID = aliquotDeserialized.SenderPatientStudyID;

                            // Each processing step becomes one line of the form "StepNo;
                            // Description_DE; Description; Value; long date; long time;
                            // QualityDescription; Comment;". Line breaks inside the descriptions
                            // are turned into ", ", and the date and time formats follow the
                            // current culture. A null AliquotProcessingSteps list throws here, and
                            // the import returns 1.
                            string importStepsString = string.Empty;
                            foreach (var step in aliquotDeserialized.AliquotProcessingSteps)
                            {
                                importStepsString +=
                                    step.StepNo + "; " +
                                    this.RemoveNewLineWithCommaString(step.Description_DE) + "; " +
                                    this.RemoveNewLineWithCommaString(step.Description) + "; " +
                                    step.Value + "; " +
                                    step.ProcessingDate.ToLongDateString() + "; " +
                                    step.Time.ToLongTimeString() + "; " +
                                    step.QualityDescription + "; " +
                                    step.Comment + ";" + System.Environment.NewLine;
                            }

                            // Two newlines separate the step lines from the sender's chemical
                            // text.
                            importStepsString = importStepsString + "\n\n" + aliquotDeserialized.AliquotChemicalString;

                            dataBioAliquotDataExport.ImportedProcessingSteps = importStepsString;

                            entities.DataBioAliquotDataSender.Add(dataBioAliquotDataExport);
                            entities.SaveChanges();
                        }
                        else
                        {
                            // Finds the sample's sender row by the full SampleIDSender, copies its
                            // SampleID and takes sampleid from it. When no such row is found,
                            // nothing is written and sampleid stays -1, which returns 3 below.
                            var sampleDB = entities.DataBioAliquotDataSender.Where(a => a.SampleIDSender == aliquotDeserialized.SampleIDSender).FirstOrDefault();
                            if (sampleDB != null)
                            {
                                var dataBioAliquotDataExport2 = entities.DataBioAliquotDataSender.Create();
                                dataBioAliquotDataExport2.ImportDate = DateTime.Now;
                                dataBioAliquotDataExport2.AliquotID = aliquotid;
                                dataBioAliquotDataExport2.AliquotIDSender = aliquotDeserialized.AliquotIDSender;
                                dataBioAliquotDataExport2.CenterSender = aliquotDeserialized.SenderCenter;
                                dataBioAliquotDataExport2.Contact = aliquotDeserialized.ContactSender;
                                dataBioAliquotDataExport2.SampleIDSender = aliquotDeserialized.SampleIDSender;
                                dataBioAliquotDataExport2.StorageSender = aliquotDeserialized.LocationSender;
                                dataBioAliquotDataExport2.StudyNameSender = aliquotDeserialized.StudyName;
                                dataBioAliquotDataExport2.StudySupervisorSender = aliquotDeserialized.StudySuperviorCenter;
                                dataBioAliquotDataExport2.TemperatureSender = aliquotDeserialized.TemperatureSender;
                                dataBioAliquotDataExport2.LastAliquotProcessingSteps = aliquotDeserialized.LastAliquotProcessingStepsSender;
                                dataBioAliquotDataExport2.ImportDate = DateTime.Now;
                                dataBioAliquotDataExport2.ExportDate = aliquotDeserialized.ExportDate;
                                dataBioAliquotDataExport2.SampleID = sampleDB.SampleID;
                                dataBioAliquotDataExport2.SenderPatientStudyID = aliquotDeserialized.SenderPatientStudyID;

                                if (sampleDB.SampleID != null)
                                    sampleid = sampleDB.SampleID.Value;

                                string importStepsString = string.Empty;
                                foreach (var step in aliquotDeserialized.AliquotProcessingSteps)
                                {
                                    importStepsString +=
                                        step.StepNo + "; " +
                                        this.RemoveNewLineWithCommaString(step.Description_DE) + "; " +
                                        this.RemoveNewLineWithCommaString(step.Description) + "; " +
                                        step.Value + "; " +
                                        step.ProcessingDate.ToLongDateString() + "; " +
                                        step.Time.ToLongTimeString() + "; " +
                                        step.QualityDescription + "; " +
                                        step.Comment + ";" + System.Environment.NewLine;
                                }

                                importStepsString = importStepsString + "\n\n" + aliquotDeserialized.AliquotChemicalString;

                                dataBioAliquotDataExport2.ImportedProcessingSteps = importStepsString;
                                entities.DataBioAliquotDataSender.Add(dataBioAliquotDataExport2);
                                entities.SaveChanges();
                            }
                        }
                    }
                    else
                        return 2; //Aliquot already exists
                    // Reached after a new aliquot has been saved, so a 3 leaves that aliquot in
                    // the database without storage and study rows.
                    if (sampleid == -1)
                        return 3; //sample not properly imported

                    var sampleMaterial = entities.DataBioSampleMaterial.Where(m => m.ImportedID == aliquotDeserialized.SampleID).FirstOrDefault();
                    if (sampleMaterial == null)
                    {
                        sampleMaterial = entities.DataBioSampleMaterial.Create();
                        sampleMaterial.SampleMaterialID = 1; //in case the materialid does not exist
                    }

                    // The storage row starts and ends at the current time and holds only the
                    // aliquot link.
                    var validStorage = entities.DataBioStorages.Create();
                    validStorage.AliquotID = aliquotid;
                    validStorage.DateFrom = DateTime.Now;
                    validStorage.DateTo = DateTime.Now;
                    entities.DataBioStorages.Add(validStorage);
                    entities.SaveChanges();

                    //create default Study object
                    var validStudy = entities.DataBioStudy.Create();
                    // Only the aliquot link and the change stamp are set, with LastChangedBy
                    // holding the user ID as text; no study declaration is assigned.
                    validStudy.AliquotID = aliquotid;
                    validStudy.LastChangedAt = DateTime.Now;
                    validStudy.LastChangedBy = Global.Definintions.Instance.CurrentUserId.ToString();
                    entities.DataBioStudy.Add(validStudy);
                    entities.SaveChanges();

                    //create bloodskimming
                    var validRecord = entities.DataBioRecords.Where(r => r.ClinicPID == aliquotDeserialized.ClinicPId).FirstOrDefault();
                    // An examiner team row is added only when a DataBioRecords row has exactly the
                    // file's ClinicPId as its ClinicPID. It copies that record's RecordID and
                    // ResponsibleID and is committed by the SaveChanges that follows.
                    if (validRecord != null)
                    {
                        var bloodSkimming = entities.LookupBioExaminerTeam.Create();
                        bloodSkimming.RecordID = validRecord.RecordID;
                        bloodSkimming.ResponsibleID = validRecord.ResponsibleID;
                        entities.LookupBioExaminerTeam.Add(bloodSkimming);
                    }

                    entities.SaveChanges();

                    return 0;
                }
            }
            catch (Exception ex)
            {
                // Rows committed before the exception stay, so a 1 can follow a partly imported
                // aliquot.
                Logger.Log(ex);
                return 1;
            }
        }

        /// <summary>
        /// Turns multi-line text into one line for the semicolon-separated step list. Null becomes
        /// empty, then Environment.NewLine and any remaining "\n" become ", ". On Windows
        /// "a\r\nb\nc" gives "a, b, c"; replacing "\n" first would leave a stray "\r" behind.
        /// </summary>
        private string RemoveNewLineWithCommaString(string s)
        {
            return (s ?? string.Empty).Replace(System.Environment.NewLine, ", ").Replace("\n", ", ");
        }

        /// <summary>
        /// Creates a patient through PatientHelper.SaveNewPatient with clinic PID
        /// "&lt;CurrentCenter&gt;_&lt;ClinicPId&gt;" and the sample's patient study ID, then
        /// imports the sample. Returns ImportSample's code, or 1 after a logged exception. The
        /// patient is saved before ImportSample checks whether the sample is already known.
        /// </summary>
        private int SaveSampleToDB(Sample sample, string filename="")
        {
            try
            {
                using (var entities = m_entityFactory.CreateEntities())
                {
                    var patientHelper = new PatientHelper();
                    var valuesPatient = new DataPatients();
                    valuesPatient.OperatorID = Definintions.Instance.CurrentUserId;
                    valuesPatient.IsAddedViaGarvedex = 1;
                    var valuesAdress = new DataAdresses();
                    var additionalStudies = new List<AdditionalStudyID>();
                    
                    var patientID = patientHelper.SaveNewPatient(valuesPatient, valuesAdress, Definintions.Instance.CurrentCenter + "_" + sample.ClinicPId, sample.PatientStudyID, Definintions.Instance.CurrentPublicID, string.Empty, additionalStudies, null, null);
                    var result = ImportSample(sample, filename);
                    return result;
                }
            }
            catch (Exception ex)
            {
                Logger.Log(ex);
                return 1;
            }
        }

        /// <summary>
        /// Same steps as SaveSampleToDB but with an empty file name, so the imported notes and
        /// comment carry nothing between "Importdatei: " and the sender text.
        /// </summary>
        private int SaveSampleFromDataImporterToDB(Sample sample)
        {
            try
            {
                using (var entities = m_entityFactory.CreateEntities())
                {
                    var patientHelper = new PatientHelper();
                    var valuesPatient = new DataPatients();
                    valuesPatient.OperatorID = Definintions.Instance.CurrentUserId;
                    valuesPatient.IsAddedViaGarvedex = 1;
                    var valuesAdress = new DataAdresses();
                    var additionalStudies = new List<AdditionalStudyID>();
                    
                    var patientID = patientHelper.SaveNewPatient(valuesPatient, valuesAdress, Definintions.Instance.CurrentCenter + "_" + sample.ClinicPId, sample.PatientStudyID, Definintions.Instance.CurrentPublicID, string.Empty, additionalStudies, null, null);
                    var result = ImportSample(sample, "");
                    return result;
                }
            }
            catch (Exception ex)
            {
                Logger.Log(ex);
                return 1;
            }
        }

        /// <summary>
        /// Inserts one imported sample as a record, a sampling row and a sample material row, then
        /// a sender row that marks the sample as known. Returns 0 on success, 2 when the
        /// SampleIDSender is already in the sender table, or 1 after a logged exception. Sampling
        /// and material IDs are assigned here as the current maximum plus one and used directly as
        /// foreign keys, not read back after saving.
        /// </summary>
        private int ImportSample(Sample sample, string filename)
        {
            try
            {
                using (var entities = m_entityFactory.CreateEntities())
                {   
                    //Check if Sample is already known
                    var isKnown = entities.DataBioAliquotDataSender.Where(d => d.SampleIDSender == sample.SampleIDSender).FirstOrDefault();
                    if (isKnown != null)
                        return 2;

                    //Record adding
                    int recordID;
                    // The center is the part of SampleIDSender before the first underscore, or the
                    // whole string when there is none. SampleIDSender "C1_12" with ClinicPId "P7"
                    // gives the record key "C1_P7".
                    var splitedCenterID = sample.SampleIDSender.Split('_')[0];
                    var clinicPidSender = splitedCenterID + "_" + sample.ClinicPId;
                    if (entities.DataBioRecords.Where(r => r.ClinicPID == clinicPidSender).Count() == 0)
                    {
                        var valueRecords = entities.DataBioRecords.Create();
                        valueRecords.ClinicPID = clinicPidSender;
                        valueRecords.ExaminationStartDate = sample.SamplingDateTimeBegin;
                        // RecordID is set explicitly to the current maximum plus one, or 1 for an
                        // empty table, and is read back after saving.
                        int validRecordID = 1;
                        if (entities.DataBioRecords != null && entities.DataBioRecords.Count() != 0)
                        {
                            validRecordID = entities.DataBioRecords.Select(r => r.RecordID).Max() + 1;
                        }
                        valueRecords.RecordID = validRecordID;
                        valueRecords.ResponsibleID = Definintions.Instance.CurrentUserId;
                        entities.DataBioRecords.Add(valueRecords);
                        entities.SaveChanges();
                        recordID = valueRecords.RecordID;
                    }
                    else
                    {
                        // An existing record with the same key is reused, so several samples of
                        // one patient share one record.
                        recordID = entities.DataBioRecords.Where(r => r.ClinicPID == clinicPidSender).FirstOrDefault().RecordID;
                    }

                    //sampling adding
                    int samplingid = 1;
                    // samplingid is also used as the material's BioSamplingID and as the sender
                    // row's SampleID below, so the value set here has to be the key that is
                    // stored; with existing IDs 1 to 4 it becomes 5.
                    if (entities.DataBioSampling != null && entities.DataBioSampling.Count() != 0)
                    {
                        samplingid = entities.DataBioSampling.Select(m => m.BioSamplingID).Max() + 1;
                    }
                    var validSampling = entities.DataBioSampling.Create();
                    validSampling.RecordID = recordID;
                    validSampling.BioSamplingID = samplingid;
                    validSampling.SamplingDateTimeBegin = sample.SamplingDateTimeBegin;
                    validSampling.SamplingDateTimeEnd = sample.SamplingDateTimeEnd;
                    validSampling.IsDeleted = false;
                    // "Importdatei: " is followed directly by the file name and then the sender's
                    // notes, with no separator between them.
                    validSampling.Notes = "Importdatei: " + filename + sample.Notes;
                    validSampling.Time = sample.Time;
                    // ImportedID keeps the sender's own sample ID next to the local sampling ID.
                    validSampling.ImportedID = sample.SampleID;
                    entities.DataBioSampling.Add(validSampling);
                    entities.SaveChanges();

                    //sampleMaterial
                    int materialid = 1;
                    if (entities.DataBioSampleMaterial != null && entities.DataBioSampleMaterial.Count() != 0)
                    {
                        materialid = entities.DataBioSampleMaterial.Select(m => m.SampleMaterialID).Max() + 1;
                    }
                    var material = entities.DataBioSampleMaterial.Create();
                    material.BioSamplingID = samplingid;
                    material.SampleMaterialID = materialid;
                    material.Amount = sample.Amount;
                    material.AmountFreezing = sample.TimesOfFreezing;
                    material.ContainerID = sample.ContainerID;
                    // Residue arrives as text and is converted with Convert.ToDecimal in the
                    // current culture. An empty value leaves Residue unset, which matches the
                    // empty string FindAliquotFromDB writes for a missing residue.
                    if (sample.Residue != null && !String.IsNullOrEmpty(sample.Residue))
                        material.Residue = Convert.ToDecimal(sample.Residue);
                    material.ResidueUnitID = sample.ResidueUnitID;
                    material.SampleTypeID = sample.SampleTypeID;
                    material.UnitID = sample.Unitid;
                    material.Comment = "Importdatei: " + filename + sample.Comment;
                    material.TissueID = sample.TissueID;
                    // Dates before the year 1900, such as DateTime.MinValue from a value that was
                    // never set, are stored as null.
                    material.FirstFreezingDate = sample.FirstFreezingDate.Year < 1900 ? (DateTime?)null : sample.FirstFreezingDate;
                    entities.DataBioSampleMaterial.Add(material);
                    entities.SaveChanges();

                    //DataExportImport
                    var dataBioAliquotDataExport = entities.DataBioAliquotDataSender.Create();
                    dataBioAliquotDataExport.SampleIDSender = sample.SampleIDSender;
                    // The sender row's SampleID is the local sampling ID. ImportAliquot later
                    // finds this row by SampleIDSender and uses that value as the aliquot's sample
                    // reference. The row also makes a repeat import of the same sample return 2.
                    dataBioAliquotDataExport.SampleID = samplingid;
                    dataBioAliquotDataExport.SampleStorageSender = sample.StorageSender;
                    dataBioAliquotDataExport.ExportDate = sample.ExportDate;
                    entities.DataBioAliquotDataSender.Add(dataBioAliquotDataExport);

                    entities.SaveChanges();
                    return 0;
                }
            }
            catch (Exception ex)
            {
                Logger.Log(ex);
                return 1;
            }
        }

        /// <summary>
        /// Builds the Sample and Aliquot objects for one export from local data and returns them as
        /// a pair, or null after a logged exception. Sender IDs and the sending center text are set
        /// first. The sampling is then found with sampleID as its BioSamplingID, and record,
        /// patient identification and material data are filled only along that chain; the static
        /// overload adds storage, study and step details for the aliquot. The DataBioAliquots row
        /// is read again at the end for type and visit fields.
        /// </summary>
        private Tuple<Sample, Aliquot> FindAliquotFromDB(int sampleID, int aliquotID)
        {
            try
            {
                using (var entities = m_entityFactory.CreateEntities())
                {
                    var sample = new Sample();
                    sample.SampleID = sampleID;
                    var aliquot = new Aliquot();
                    aliquot.AliquotID = aliquotID;
                    aliquot.SampleID = sampleID;
                    aliquot.AliquotIDSender = Definintions.Instance.CurrentCenter + "_" + aliquotID.ToString();
                    aliquot.SampleIDSender = Definintions.Instance.CurrentCenter + "_" + sampleID.ToString();
                    sample.SampleIDSender = Definintions.Instance.CurrentCenter + "_" + sampleID.ToString();
                    aliquot.HasBeenSend = true;

                    //SenderCenter
                    var shippingAddress = entities.DataBioShippingAddresses.Where(l => l.ShippingAddressID == Definintions.Instance.SendingShippingAddress).FirstOrDefault();
                    // The sending center text comes from the shipping address whose ID is
                    // Definintions.Instance.SendingShippingAddress. It joins institute,
                    // description, contact, city, postal code, street and house number with "; ".
                    if (shippingAddress != null)
                    {
                        var sendingcenter = shippingAddress.InstituteName + "; " + shippingAddress.AdditionalDescription + "; "
                            + shippingAddress.ContactPerson + "; "
                            + shippingAddress.City + "; " + shippingAddress.PostalCode + "; "
                            + shippingAddress.Street + "; " + shippingAddress.HouseNo;
                        sample.SenderCenter = sendingcenter;
                        aliquot.SenderCenter = sendingcenter;
                    }
                        

                    //Sample
                    var sampling = entities.DataBioSampling.Where(s => s.BioSamplingID == sampleID).FirstOrDefault();
                    // The exported sample ID is a BioSamplingID, the same kind of ID ImportSample
                    // stores as SampleID in the receiver's sender row.
                    if (sampling != null)
                    {
                        if (sampling.SamplingDateTimeBegin.HasValue)
                        {
                            // DecresseDate holds the begin time as culture-formatted text, and
                            // DateTakenFromSampleDisplay holds the same day with the time set to
                            // midnight.
                            sample.DecresseDateComplete = sampling.SamplingDateTimeBegin.Value;
                            sample.SamplingDateTimeBegin = sampling.SamplingDateTimeBegin.Value;
                            sample.DecresseDate = sampling.SamplingDateTimeBegin.ToString();
                            var date = sampling.SamplingDateTimeBegin.Value;
                            sample.DateTakenFromSampleDisplay = new DateTime(date.Year, date.Month, date.Day, 0, 0, 0);
                        }
                        if (sampling.SamplingDateTimeEnd.HasValue)
                        {
                            sample.SamplingDateTimeEnd = sampling.SamplingDateTimeEnd.Value;
                        }
                        //Aliquot: patientid
                        var record = entities.DataBioRecords.Where(r => r.RecordID == sampling.RecordID).FirstOrDefault();
                        if (record != null)
                        {
                            aliquot.PatientID = record.ClinicPID;
                            sample.ClinicPId = record.ClinicPID;
                            
                            // With a matching identification row, the patient study ID is sent as
                            // "<CurrentCenter>_<StudyPID>".
                            var additionID = entities.DataAdditionPatientIdenfications.Where(p => p.ClinicPID == aliquot.PatientID).FirstOrDefault();
                            if (additionID != null)
                            { 
                                aliquot.SenderPatientStudyID = Definintions.Instance.CurrentCenter + "_" + additionID.StudyPID;
                            }
                            //Material
                            var material = entities.DataBioSampleMaterial.Where(m => m.BioSamplingID == sampling.BioSamplingID).FirstOrDefault();
                            // Takes the first material row of the sampling; the fields below are
                            // copied only where they have values.
                            if (material != null)
                            {
                                if (material.Amount.HasValue)
                                {
                                    sample.Amount = material.Amount.Value;
                                }
                                if (material.AmountFreezing.HasValue)
                                {
                                    sample.TimesOfFreezing = material.AmountFreezing.Value;
                                }
                                // A null Residue becomes an empty string here.
                                sample.Residue = material.Residue.ToString();
                                if (material.ContainerID.HasValue)
                                {
                                    sample.ContainerID = material.ContainerID.Value;
                                }
                                if (material.TissueID.HasValue)
                                {
                                    sample.TissueID = material.TissueID.Value;
                                }

                                if (material.SampleTypeID.HasValue)
                                {
                                    sample.SampleTypeID = material.SampleTypeID.Value;
                                }
                                if (material.UnitID.HasValue)
                                {
                                    sample.Unitid = material.UnitID.Value;
                                }
                                sample.Comment = material.Comment;
                                // Unit and sample type details come from the cached
                                // GarvedexRepository lists, and the sample type text is the German
                                // description.
                                LookupBioUnits unit = GarvedexRepository.Units.Where(u => u.UnitID == material.UnitID).FirstOrDefault();
                                if (unit != null)
                                {
                                    sample.Unit = unit.Unit;
                                    sample.Unitid = unit.UnitID;
                                }

                                var sampletype = GarvedexRepository.SampleTypes.Where(l => l.SampleTypeID == material.SampleTypeID).FirstOrDefault();
                                if (sampletype != null)
                                {
                                    sample.SampleTypeID = sampletype.SampleTypeID;
                                    sample.SampleType = sampletype.Description_DE;
                                    aliquot.SampleTypeID = sampletype.SampleTypeID;
                                    aliquot.Type = sampletype.Description_DE;
                                }

                                // The location is reached only when the material has both a
                                // storage whose row exists and a location ID. Temperature text is
                                // cut at '°' before conversion, so "-80°C" gives -80, while text
                                // without '°' is converted whole. Non-numeric text throws, and the
                                // method then returns null. StorageSender joins building, floor
                                // and room with "; ".
                                if (material.SampleStorageID.HasValue)
                                {
                                    var validStorage = entities.DataBioSampleStorages.Where(s => s.SampleStorageID == material.SampleStorageID).FirstOrDefault();
                                    if (validStorage != null)
                                    {
                                        if (material.LocationID.HasValue)
                                        {
                                            var validLocation = GarvedexRepository.Instance.Locations.Where(l => l.LocationID == material.LocationID).FirstOrDefault();
                                            if (validLocation != null)
                                            {
                                                if (validLocation.Temperatur != null)
                                                {
                                                    var temp = validLocation.Temperatur;
                                                    if (temp.Contains('°'))
                                                    {
                                                        var temp2 = temp.Split('°');
                                                        if (temp2.First() != null)
                                                            sample.TemperatureSender = Convert.ToDecimal(temp2.First().ToString());
                                                    }
                                                    else
                                                    {
                                                        if (temp != null)
                                                            sample.TemperatureSender = Convert.ToDecimal(temp);
                                                    }
                                                }
                                                if (validLocation.LocationPlace != null)
                                                {
                                                    sample.Storage = validLocation.LocationPlace;
                                                }
                                                sample.StorageSender = validLocation.Building + "; " + validLocation.Floor + "; " + validLocation.Room;                                          
                                            }
                                        }
                                    }
                                }

                                // The material is passed so the aliquot row must match both the
                                // aliquot ID and this material.
                                unit = FindAliquotFromDB(aliquotID, entities, aliquot, material, unit);
                            }
                        }
                    }
                    //Aliquot

                    var aliquots = entities.DataBioAliquots.Where(a => a.AliquotID == aliquotID).FirstOrDefault();
                    // Read by aliquotID alone, so type and visit fields are filled even when the
                    // sampling chain above found nothing.
                    if (aliquots != null)
                    {
                        if (aliquots.AliquotTypeID.HasValue)
                        {
                            aliquot.AliquotTypeID = aliquots.AliquotTypeID.Value;
                        }
                        if (aliquots.Visit != null || aliquots.Visit != "")
                        {
                            aliquot.Visit = aliquots.Visit;
                        }
                        if (aliquots.VisitUnitTag.HasValue)
                        {
                            aliquot.VisitUnitTag = aliquots.VisitUnitTag.Value;
                        }
                    }
                    aliquot.IsAvailable = true;
                    return new Tuple<Sample, Aliquot>(sample, aliquot);
                }
            }
            catch (Exception ex)
            {
                Logger.Log(ex);
                return null;
            }
        }

        /// <summary>
        /// Copies the details of one aliquot into the export object and returns the last unit
        /// looked up. The aliquot row must match both aliquotID and the material's
        /// SampleMaterialID; without such a row nothing changes and the unit passed in is returned.
        /// Storage, location, study, supervisor, group and processing step data are added from
        /// their own tables or from the cached repository lists.
        /// </summary>
        private static LookupBioUnits FindAliquotFromDB(int aliquotID, IGarvedexEntities entities, Aliquot aliquot,
            DataBioSampleMaterial material, LookupBioUnits unit)
        {
            var aliquots = entities.DataBioAliquots.Where(a => a.AliquotID == aliquotID && a.SampleMaterialID == material.SampleMaterialID).FirstOrDefault();
            if (aliquots != null)
            {
                if (aliquots.Amount.HasValue)
                    aliquot.Amount = aliquots.Amount.Value;
                if (aliquots.VolumeAmount.HasValue)
                    aliquot.VolumeAmount = aliquots.VolumeAmount.Value;

                // unit is reused, first for the amount unit and then for the volume unit, so the
                // value returned is the volume unit lookup result, or null when that unit is not
                // found.
                unit = GarvedexRepository.Units.Where(u => u.UnitID == aliquots.UnitID).FirstOrDefault();
                if (unit != null)
                {
                    aliquot.AliquotUnit_DE = unit.Unit;
                    aliquot.AliquotUnit_EN = unit.Unit_EN;
                }

                unit = GarvedexRepository.Units.Where(u => u.UnitID == aliquots.VolumeUnitID).FirstOrDefault();
                if (unit != null)
                {
                    aliquot.VolumeUnit_DE = unit.Unit;
                    aliquot.VolumeUnit_EN = unit.Unit_EN;
                }

                if (aliquots.UnitID.HasValue)
                    aliquot.UnitID = aliquots.UnitID.Value;
                if (aliquots.VolumeUnitID.HasValue)
                    aliquot.VolumeUnitID = aliquots.VolumeUnitID.Value;
                if (aliquots.DateFrom.HasValue)
                    aliquot.DateFrom = aliquots.DateFrom.Value;
                if (aliquots.DateTo.HasValue)
                    aliquot.DateTo = aliquots.DateTo.Value;

                // A missing ResponsibleID is sent as 0.
                aliquot.ResponsibleId = aliquots.ResponsibleID ?? 0;

                if (aliquots.DateTakenFromSample.HasValue)
                {
                    aliquot.DateTakenFromSample = aliquots.DateTakenFromSample.Value;
                    aliquot.DecresseDate = aliquots.DateTakenFromSample.ToString();
                }
                if (aliquots.ContainerID.HasValue)
                {
                    aliquot.ContainerID = aliquots.ContainerID.Value;
                }
                aliquot.Comment = aliquots.Comment;

                var storage = entities.DataBioStorages.Where(t => t.AliquotID == aliquotID && t.StorageID == aliquots.StorageID).FirstOrDefault();
                if (storage != null)
                {
                    aliquot.Rack = storage.RackName;
                    aliquot.Tower = storage.TowerName;

                    // The storage temperature is set first; when the location has temperature
                    // text, TemperatureSender is overwritten with the value parsed from that text.
                    if (storage.Temperature.HasValue)
                    {
                        aliquot.Temperature = storage.Temperature.Value;
                        aliquot.TemperatureSender = (double)storage.Temperature.Value;
                    }

                    var locations = GarvedexRepository.Instance.Locations.Where(l => l.LocationID == storage.LocationID).FirstOrDefault();
                    if (locations != null)
                    {
                        // LocationSender joins building, floor, room and location place with "; ".
                        aliquot.LocationSender = locations.Building + "; " + locations.Floor + "; " + locations.Room + "; " + locations.LocationPlace;

                        if (locations.Temperatur != null)
                        {
                            // Parsed as a double: "-80°C" gives -80.0, and non-numeric text
                            // throws, so the outer method returns null.
                            if (locations.Temperatur.Contains('°'))
                            {
                                var temp = locations.Temperatur.Split('°');
                                if (temp.First() != null)
                                    aliquot.TemperatureSender = Convert.ToDouble(temp.First().ToString());
                            }
                            else
                            {
                                if (locations.Temperatur != null)
                                    aliquot.TemperatureSender = Convert.ToDouble(locations.Temperatur);
                            }
                        }
                        aliquot.Storage = locations.LocationPlace;
                    }

                    // The container ID is taken from the storage row only when that container
                    // exists in the cached container list.
                    var validcontainer = GarvedexRepository.Containers.Where(c => c.ContainerID == storage.ContainerID).FirstOrDefault();
                    if (validcontainer != null)
                    {
                        aliquot.ContainerID = validcontainer.ContainerID;
                    }

                }

                //StudyInformation
                var study = entities.DataBioStudy.Where(s => s.AliquotID == aliquotID).FirstOrDefault();
                // The study declaration name is copied to both StudyName and StudyNameSender, and
                // the supervisor contact is joined as name, phone and email with "; ".
                if (study != null)
                {
                    var declaration = entities.LookupBioStudyDeclaration.Where(d => d.StudyDeclarationID == study.StudyDeclarationID).FirstOrDefault();
                    if (declaration != null)
                    {
                        aliquot.StudyName = declaration.Declaration;
                        aliquot.StudyNameSender = declaration.Declaration;

                        var supervisor = entities.LookupBioStudySupervisor.Where(s => s.StudySupervisionID == declaration.StudySupervisionID).FirstOrDefault();
                        if (supervisor != null)
                        {
                            aliquot.StudySuperviorCenter = supervisor.SupervisorName + "; " + supervisor.PhoneNumber + "; " + supervisor.eMailAdresss;
                        }
                    }

                    // The group is looked up in the cached StudyGroups list by the study's
                    // StudyGroupID.
                    var group = GarvedexRepository.Instance.StudyGroups.Where(s => s.StudyGroupID == study.StudyGroupID).FirstOrDefault();
                    if (group != null)
                    {
                        aliquot.StudyGroupID = group.StudyGroupID;
                        aliquot.StudyGroupName = group.GroupName;
                    }
                }

                // Steps are matched on aliquot.AliquotID, which the calling overload set to
                // aliquotID.
                var steps = entities.DataBioAliquotProcessingSteps.Where(p => p.AliquotID == aliquot.AliquotID).ToList();
                if (steps != null)
                {
                    foreach (var step in steps)
                    {
                        var stepType =
                            GarvedexRepository.Instance.ProcessingTypes.Where(
                                    t => t.ProcessingTypeID == step.ProcessingTypeID)
                                .FirstOrDefault();
                        if (stepType != null)
                        {
                            // Each step's German description is put in front of the text built so
                            // far, so steps read as A then B give "B; A; ". The export later
                            // appends "Export/Shipment; " to this text.
                            aliquot.LastAliquotProcessingStepsSender = stepType.Description_DE + "; " + aliquot.LastAliquotProcessingStepsSender;
                        }
                    }
                }
            }
            return unit;
        }
    }
}
