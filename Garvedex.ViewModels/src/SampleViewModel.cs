using System;
using System.Collections.Generic;
using System.Data.SqlTypes;
using System.Linq;
using System.Windows;
using System.Globalization;
using System.ComponentModel;
using MoreLinq;
using Garvedex.Utility;
using Garvedex.Environment;
using Garvedex.Environment.Helper;
using Garvedex.Environment.GarvedexObjects;
using Garvedex.Global;
using Garvedex.Data;

namespace Garvedex.ViewModels
{
    public partial class SampleViewModel : INotifyPropertyChanged
    {
		[Obsolete("we do not check anymore")]
        private bool StopIfNotValidated()
        {
            // Checks run in a fixed order and stop at the first failure, which makes its indicator
            // visible, sets AliquotDetailMessage and returns true; each check that passes
            // collapses its indicator and clears the message. SelectedSample is dereferenced with
            // no null check, so a sample must be selected before this runs.
            if (SelectedSample.SampleTypeID == 10)
            {
                TypeValidator = Visibility.Visible;
				AliquotDetailMessage = LanguageHelper.Translate("SelectSampleType");
				return true;
            }

            // The message is cleared before the next check, so an appended failure text always
            // starts with the separator, e.g. "; " followed by the translated SelectUnit text.
            TypeValidator = Visibility.Collapsed;
			AliquotDetailMessage = string.Empty;
			// A missing container and a container whose ID is 21 both fail this check.
			if (SelectedSampleContainer == null || SelectedSampleContainer.ContainerID == 21)
            {
                SampleContainerValidator = Visibility.Visible; 
				AliquotDetailMessage = AliquotDetailMessage + "; " + LanguageHelper.Translate("SelectSampleContainer");
				return true;
            }
			
            SampleContainerValidator = Visibility.Collapsed; 
			AliquotDetailMessage = string.Empty;
			if (SelectedSample.SamplingDateTimeBegin == DateTime.MinValue)
            {
                DateValidator = Visibility.Visible;
				AliquotDetailMessage = AliquotDetailMessage + "; " + LanguageHelper.Translate("SelectDate");
				return true;
            }

            DateValidator = Visibility.Collapsed;
			AliquotDetailMessage = string.Empty;
			if (SelectedSample.Amount == 0)
            {
                AmtValidator = Visibility.Visible;
				AliquotDetailMessage = AliquotDetailMessage + "; " + LanguageHelper.Translate("EnterAmount");
				return true;
            }

            AmtValidator = Visibility.Collapsed;
			AliquotDetailMessage = string.Empty;
			if (SelectedSampleUnit == null)
            {
                UnitValidator = Visibility.Visible;
				AliquotDetailMessage = AliquotDetailMessage + "; " + LanguageHelper.Translate("SelectUnit");
				return true;
            }
            UnitValidator = Visibility.Collapsed; 
			AliquotDetailMessage = string.Empty;
			// Aliquot checks run only when an aliquot is selected and its ID is neither 0 nor -1;
			// otherwise a sample that passes the checks above returns false.
			if (SelectedAliquot != null && SelectedAliquot.AliquotID != 0 && SelectedAliquot.AliquotID != -1)
            {
				// The residue calculation runs before the remaining aliquot checks, and any
				// message it produces stops validation. That message is shown through the aliquot
				// container indicator.
				var residueCalculation = new ResidueCalculation();
				residueCalculation.CalculateAliquotAmounts(SelectedSample, SelectedAliquot);

                if (!string.IsNullOrEmpty(residueCalculation.Message))
                {
                    AliquotContainerValidator = Visibility.Visible;
					AliquotDetailMessage = AliquotDetailMessage + "; " + residueCalculation.Message; 
					return true;
                }

				AliquotContainerValidator = Visibility.Collapsed; 
				AliquotDetailMessage = string.Empty;
				if (SelectedAliquotContainer == null || SelectedAliquotContainer.ContainerID == 21)
                {
                    AliquotContainerValidator = Visibility.Visible; 
					AliquotDetailMessage = AliquotDetailMessage + "; " + LanguageHelper.Translate("SelectAliquotContainer");
					return true;
                }
            	
				AliquotContainerValidator = Visibility.Collapsed;
				AliquotDetailMessage = string.Empty;
				if (SelectedAliquot.AliquotTypeID == 10)
                {
                    TypeValidatorAliquot = Visibility.Visible;
					AliquotDetailMessage = AliquotDetailMessage + "; " + LanguageHelper.Translate("SelectAliquot");
					return true;
                }
                TypeValidatorAliquot = Visibility.Collapsed;
				AliquotDetailMessage = string.Empty;
				if (SelectedAliquot.DateTakenFromSample == DateTime.MinValue)
                {
                    DateValidatorAliquot = Visibility.Visible;
					AliquotDetailMessage = AliquotDetailMessage + "; " + LanguageHelper.Translate("SelectDate"); 
					return true;
                }
                DateValidatorAliquot = Visibility.Collapsed;
				AliquotDetailMessage = string.Empty;
				if (SelectedAliquot.Amount == 0)
                {
                    AmtValidatorAliquot = Visibility.Visible; 
					AliquotDetailMessage = AliquotDetailMessage + "; " + LanguageHelper.Translate("EnterAmount");
					return true;
                }

                AmtValidatorAliquot = Visibility.Collapsed;
				AliquotDetailMessage = string.Empty;
				// The unit check fails when no unit is selected and also when the selected unit's
				// ID is 83.
				if (SelectedAliquotUnit == null || SelectedAliquotUnit.UnitID == 83)
                {
                    UnitValidatorAliquot = Visibility.Visible;
					AliquotDetailMessage = AliquotDetailMessage + "; " + LanguageHelper.Translate("SelectUnit"); 
					return true;
                }
                UnitValidatorAliquot = Visibility.Collapsed;
				AliquotDetailMessage = string.Empty;
			}
			
			// Reached only when every applicable check passed, so every indicator it touched is
			// collapsed and the message is empty.
			return false;
		}

        public void AddAliquot()
        {
		    // A sample with ID 0 is treated the same as no selection: the user gets an error box
		    // and nothing is added.
		    if (SelectedSample == null || SelectedSample.SampleID == 0)
		    {
				MessageBox.Show(LanguageHelper.Translate("NoSampleError"));
		        return;
		    }

            // The study's processing steps are captured here and passed to the helper together
            // with the sample when the aliquot is created.
            var address = SelectedStudyProcessingSteps;

            SwitchEditMode(false);
			// A false result from the helper means no aliquot was created, and the else branch
			// below shows a translated error.
			bool isAliquotSet = m_helper.AddAliquot(SelectedSample, address);

		    if (isAliquotSet)
		    {
		        // The list is reloaded from the helper before anything is selected, so the new
		        // aliquot is expected to appear in Aliquots.
		        LoadAliquots();
                // Last() throws on an empty sequence, so the count guard keeps an empty reload
                // from raising an exception.
                if (Aliquots.Count() > 0)
                {
                    // The last entry of the reloaded list is selected and expanded.
                    SelectedAliquot = Aliquots.Last();
                    SelectedAliquot.IsExanded = true;
                }
		    }
            else
                UserControlHelper.ShowMessageBoxErrorTranslated("AliquotError", "Error");
        }

        public void DeleteSample()
        {
            // Users who are not study admins get no message; the method simply does nothing.
            if (!Definintions.Instance.IsStudyAdmin)
                return;

            if (SelectedSample == null || SelectedSample.SampleID == 0)
            {
                AliquotDetailMessage = LanguageHelper.Translate("NoSampleSelected");
                return;
            }

            // The question shows the sample's ID, e.g. the translated question followed by " 42"
            // for sample 42.
            var message = LanguageHelper.Translate("DeleteSampleQuestion") + " " + SelectedSample.SampleID;
            var result = MessageBox.Show(message, LanguageHelper.Translate("Delete"), MessageBoxButton.YesNo,
                MessageBoxImage.Warning);


            // Any answer other than Yes, including closing the dialog, cancels the delete.
            if (result != MessageBoxResult.Yes) return;

            bool success = m_helper.DeleteSample(SelectedSample.SampleID);
            // Samples are reloaded whether or not the delete succeeded, so the list matches the
            // stored state in both cases.
            LoadSamples();

            // On failure the error box uses the EmailError translation key; on success the
            // confirmation goes to AliquotDetailMessage, not to a dialog.
            if (!success)
                UserControlHelper.ShowMessageBoxErrorTranslated("EmailError", "Error");
            else
                AliquotDetailMessage = LanguageHelper.Translate("SampleDeleted");
        }

        public void AddSample()
        {
            // Edit mode is switched off before the helper creates the sample, in the same way
            // AddAliquot does before creating an aliquot.
            SwitchEditMode(false);
            bool isSampleSet = m_helper.AddSample();
            if (isSampleSet)
            {
                LoadSamples();
                // As in AddAliquot, the count guard protects Last() on an empty list, and the last
                // sample is then selected and expanded.
                if (Samples.Count() > 0)
                {
                    SelectedSample = Samples.Last();
                    SelectedSample.IsExpanded = true;
                }
		    }
            else
                UserControlHelper.ShowMessageBoxErrorTranslated("AliquotError", "Error");
        }

        public int MassEditPlaceName(List<Aliquot>aliquots,  string startPos, out string _placeName, out List<Aliquot>restAliquots)
        {
		    // Both out parameters are assigned before the try block because C# requires them to be
		    // set on every return path, including the catch path that returns 3.
		    _placeName = string.Empty;
            restAliquots = new List<Aliquot>();
		    
            try
            {
                // The helper's count is passed through as the result unless the box turns out to
                // be full and the user accepts the prompt, in which case 10 is returned instead.
                int changedCells = BoxHelper.MassEditPlaceName(aliquots, startPos, SelectedBoxMassEdit,
                    out _placeName, out restAliquots);
                // Aliquots are reloaded whatever count came back, so the view reflects the
                // placements the helper made.
                LoadAliquots();

                // The full-box check runs only for the results 2 and 4.
                if (changedCells == 2 || changedCells == 4)
                {
                    var box = new BoxInfoHelper(SelectedBoxMassEdit);
                    if (box.IsFull)
                    {
                        int boxid = SelectedBoxMassEdit.BoxID;
                        // The box is marked with the value 1 through BoxHelper, and the boxes are
                        // reloaded from the repository.
                        BoxHelper.SetFullBox(box.Box.BoxID, 1);
                        GarvedexRepository.Instance.LoadBoxes();
                        // The selection is looked up again by the saved ID in Boxes after the
                        // reload. If no box matches, the BoxName access below throws, and the
                        // catch returns 3.
                        SelectedBoxMassEdit = Boxes.Where(b => b.BoxID == boxid).FirstOrDefault();

                        string message = string.Format(LanguageHelper.Translate("BoxFullCreateNewOne"), SelectedBoxMassEdit
                            .BoxName);
                        var result = MessageBox.Show(message, LanguageHelper.Translate("Warning"), MessageBoxButton.YesNo,
                            MessageBoxImage.Question);

                        // Yes returns 10 to the caller; No falls through and returns the helper's
                        // original count.
                        if (result == MessageBoxResult.Yes)
                           return 10;
                    }
                }
			    return changedCells;
            }
            catch (Exception exc)
            {
                // Every exception in the placement, the full-box handling or the prompt is logged
                // and reported as 3 rather than rethrown.
                Logger.Log(exc);
                return 3;
            }
        }

        public int PlaceAliquotIntoBox(DataBioBoxes box, Aliquot aliquot, string placeName)
        {
            // A null box and a box with ID 0 both return 11, before any aliquot check.
            if ((box?.BoxID ?? 0) == 0)
                return 11;

            // A null aliquot or an aliquot with ID 0 returns 3.
            if ((aliquot?.AliquotID ?? 0) == 0)
                return 3;

            int row = -1;
            int col = -1;

            var boxInfo = new BoxInfoHelper(box);
            // The aliquot's own ID is passed along with the place name when checking whether the
            // place is free; a place reported as taken returns 12 before any translation.
            if (!boxInfo.IsPlaceNameFree(placeName, aliquot.AliquotID))
                return 12;

            // TranslatePlaceName fills row and col through out. They start at -1 so an untouched
            // value never looks like a valid cell.
            int success = BoxHelper.TranslatePlaceName(placeName, box, out row, out col);
            // Only a result of 0 leads to the bounds check; any other code from TranslatePlaceName
            // is returned unchanged and the aliquot is left as it was.
            if (success == 0)
            {
                // A place name that translates but falls outside the box returns 5, again without
                // changing the aliquot.
                if (!boxInfo.IsWithinBox(row, col))
                    return 5;

                // The aliquot's position is changed only on the in-memory object; nothing is saved
                // in this method.
                aliquot.Column = col;
                aliquot.Row = row;
                aliquot.PlaceName = placeName;
            }
            return success;
		}

        public bool CheckBoxWouldBeInTwoLocation(DataBioBoxes box, List<int> aliquotIDs, out List<string> aliquotsInOtherLoc)
        {
            using (var garvedexEntities = m_entityFactory.CreateEntities())
            {
                // The query selects storage rows in this box whose aliquot is set and not in the
                // given list, i.e. aliquots other than those being placed. The box must be
                // non-null.
                var storages = garvedexEntities.DataBioStorages
                    .Where(s => s.BoxID == box.BoxID && s.AliquotID != null && !aliquotIDs.Contains((int)s.AliquotID)).ToList();

                // Each of those rows is reported through its ToString text.
                aliquotsInOtherLoc = new List<string>();

                foreach (var storage in storages)
                    aliquotsInOtherLoc.Add(storage.ToString());

                // Returns true when no such row exists. Example: the box stores aliquots 5 and 7
                // and aliquotIDs is [5]; the row for 7 remains, so the method returns false and
                // the out list holds one entry.
                bool isFullLocation = storages == null || storages.Count == 0;

                return isFullLocation;
            }
        }

        public int ChangedLocationDataFlag()
        {
			// The comparisons are checked in priority order, and the first difference wins. If
			// location and rack both changed, the result is 1; if only rack changed, 3; if nothing
			// changed, 0.
			if (m_selectedLocationMassEditPre != m_selectedLocationMassEdit)
                return 1;

			if (m_selectedTowerMassEdit != m_selectedTowerMassEditPre)
                return 2;

			if (m_selectedRackMassEditPre != m_selectedRackMassEdit)
				return 3;

		    return 0;
        }

        public void ClearApplyDrawingScheme()
        {
            // All four selections used to apply a drawing scheme are reset together, so no partial
            // choice is left over.
            SelectedSampleStudyDeclaration = null;
            SelectedSampleStudyGroup = null;
			DrawingSchemesSameNameAndVisit = null;
			SelectedDrawingSchemes = null;
        }

        public void LoadAliquots()
        {
			try
			{
				// The copied aliquots are cleared before the reload, even if the reload then
				// fails.
				AliquotsCopied = null;
				
				// The helper fills its own Aliquots list for the selected sample, and that list
				// becomes the view model's Aliquots. Exceptions are only logged, so after a
				// failure Aliquots keeps its previous value.
				m_helper.FillAliquotsSample(SelectedSample);
				Aliquots = m_helper.Aliquots;
				ExpandAllAliquots();
			}
        	catch (Exception exc)
        	{
                Logger.Log(exc);
        	}
		}

        public List<DataBioBoxes> GetBoxesFromAliquots(List<Aliquot> aliquots)
        {
            return BoxHelper.GetBoxesFromAliquots(aliquots);
        }
		
        public List<ProcessingStep> GetStudyProcessingSteps(int studyDeclarationID)
        {
            try
            {
                using (var garvedexEntities = m_entityFactory.CreateEntities())
                {
                    var studyProcessingSteps = new List<ProcessingStep>();
                    // The steps come from the entities' GetStudyProcessingSteps call; when it
                    // returns null, this method returns null rather than an empty list.
                    var procSteps = garvedexEntities.GetStudyProcessingSteps(studyDeclarationID);
                    if (procSteps == null)
                        return null;

                    foreach (var procStep in procSteps)
                    {
                        // StepNo.Value and StudyDeclarationID.Value throw when the column is null.
                        // That exception is caught below and the whole call returns null.
                        var processingStep = new ProcessingStep
                        {
                            ChemicalObject = new LookupBioChemicals(),
                            StudyProcessingStepsID = procStep.StudyProcessingStepsID,
                            VisibilityEvaluation = Visibility.Collapsed,
                            QualityEnabled = false,
                            Description = procStep.ProcessingTypeDescription,
                            Description_DE = procStep.ProcessingTypeDescription_DE,
                            ProcessingTypeID = procStep.ProcessingTypeID,
                            StepNo = procStep.StepNo.Value,
                            StudyDeclarationID = procStep.StudyDeclarationID.Value,
                            StudyDeclaration = procStep.StudyDeclarationName,
                            ProcessingStepVisibility = Visibility.Visible
                        };

                        // Steps that have an import date are collapsed in the view.
                        if (procStep.ImportDate.HasValue)
                            processingStep.ProcessingStepVisibility = Visibility.Collapsed;

                        if (procStep.QualityDescriptionID.HasValue)
                        {
                            // The culture name is lowercased before comparing, so "de-DE" matches.
                            // Only the German branch builds the list of quality choices and
                            // enables evaluation.
                            if (CultureInfo.CurrentCulture.ToString().ToLower() == "de-de")
                            {
                                processingStep.QualityDescription = procStep.QualityDescription_DE;
                                // Comma-separated entries are trimmed and any entry containing ';'
                                // is dropped. Example: "a, b;c , d" gives ["a", "d"].
                                var words = procStep.QualityDescription_DE.Split(',');
                                var result = new List<string>();
                                foreach (string w in words)
                                {
                                    if (!w.Contains(';'))
                                    {
                                        result.Add(w.Trim());
                                    }
                                }
                                processingStep.QualityDescriptions = result;
                                if (processingStep.QualityDescriptions.Count() > 0)
                                {
                                    processingStep.QualityEnabled = true;
                                    processingStep.VisibilityEvaluation = Visibility.Visible;
                                }
                            }
                            // For en-GB only the English description text is set, with no choice
                            // list, so evaluation stays collapsed and disabled. Other cultures
                            // leave the description unset.
                            if (CultureInfo.CurrentCulture.ToString().ToLower() == "en-gb")
                            {
                                processingStep.QualityDescription = procStep.QualityDescription;
                            }
                        }

                        studyProcessingSteps.Add(processingStep);
                    }
                    return studyProcessingSteps;
                }
            }
            catch (Exception exc)
            {
                Logger.Log(exc);
                // Callers get null both on an exception and when the call returns no result set,
                // so null has to be handled apart from an empty list.
                return null;
            }
        }

        public void LoadProcessingSteps(int studyDeclarationID)
        {
            try
            {
                using (var garvedexEntities = m_entityFactory.CreateEntities())
                {
                    var processingSteps = new List<ProcessingStep>();
                    // The step rows are read directly for the given study declaration, and their
                    // lookups are resolved against the repository's cached lists.
                    var steps = garvedexEntities.DataBioStudyProcessingSteps
                        .Where(p => p.StudyDeclarationID == studyDeclarationID).ToList();
                    var chemicals = GarvedexRepository.Instance.Chemicals;
                    foreach (var step in steps)
                    {
                        // A step whose processing type is not in the repository is skipped
                        // entirely and does not appear in ProcessingSteps.
                        var pType = GarvedexRepository.Instance.ProcessingTypes.Where(t => t.ProcessingTypeID == step.ProcessingTypeID).FirstOrDefault();
                        if (pType != null)
                        {
                            // The declaration name comes from SelectedStudyDeclaration rather than
                            // from studyDeclarationID, so a study declaration must be selected.
                            var processingStep = new ProcessingStep()
                            {
                                ChemicalObject = new LookupBioChemicals(),
                                StudyProcessingStepsID = step.StudyProcessingStepsID,
                                VisibilityEvaluation = Visibility.Collapsed,
                                Description = pType.Description,
                                Description_DE = pType.Description_DE,
                                ProcessingTypeID = pType.ProcessingTypeID,
                                StepNo = step.StepNo.Value,
                                StudyDeclarationID = step.StudyDeclarationID.Value,
                                StudyDeclaration = SelectedStudyDeclaration.Declaration,
                                ProcessingStepVisibility = Visibility.Visible
                            };

                            if (step.ImportDate.HasValue)
                                {
                                    processingStep.ProcessingStepVisibility = Visibility.Collapsed;
                                }

                            // The link table supplies this step's chemical IDs; the matching
                            // repository chemicals become the step's Chemicals list.
                            var chemicalIds = garvedexEntities.DataBioStudyProcessingStepChemicals.Where(s => s.StudyProcessingStepID == processingStep.StudyProcessingStepsID).Select(c => c.ChemicalID).ToList();
                            if (chemicalIds != null && chemicalIds.Count > 0)
                            {
                                processingStep.Chemicals = GarvedexRepository.Instance.Chemicals.Where(c => chemicalIds.Contains(c.LookupChemicalsID)).ToList();
                            }
                            if (step.ChemicalsID != null)
                            { 
                                processingStep.ChemicalID = (int)step.ChemicalsID;
                                // The step's own chemical is looked up separately. The ID is kept
                                // even when no repository chemical matches, in which case
                                // ChemicalObject stays the empty default.
                                LookupBioChemicals currentChemical = GarvedexRepository.Instance.Chemicals.Where(c => c.LookupChemicalsID == step.ChemicalsID).FirstOrDefault();
                                if (currentChemical != null)
                                {
                                    processingStep.ChemicalObject = currentChemical;
                                    // Produces text like "Buffer; Maker; LotNo. 12; C7;
                                    // <preparation date>; <expiration date>", with the dates in
                                    // their default string form.
                                    processingStep.Chemical = currentChemical.Name + "; "
                                        + currentChemical.Manufacturer + "; " +
                                                "LotNo. " + currentChemical.LotNo + "; " +
                                                "" + currentChemical.ChargeNo + "; " +
                                                currentChemical.PreparationDate + "; " +
                                                currentChemical.ExpirationDate;
                                }
                            }

                            if (step.MachineID != null)
                            {
                                processingStep.MachineID = (int)step.MachineID;
                                var currentMachine = GarvedexRepository.Instance.Machines.Where(m => m.LookupMachineID == step.MachineID).FirstOrDefault();
                                   
                                if (currentMachine != null)
                                {
                                    // The machine text is its name and room joined by "; "; as
                                    // with chemicals, the ID is kept even when no machine matches.
                                    processingStep.Machine = currentMachine.Name + "; " + currentMachine.Room;
                                }
                            }

                            if (step.QualityDescriptionID != null)
                            {
                                var quality = GarvedexRepository.QualityDescriptions.Where(q => q.QualityDescriptionID == step.QualityDescriptionID).FirstOrDefault();
                                if (quality != null)
                                {
                                    // Unlike GetStudyProcessingSteps, every culture other than
                                    // de-DE gets the English text, and the choice list is built
                                    // for all cultures.
                                    if (CultureInfo.CurrentCulture.ToString().ToLower() == "de-de")
                                    {
                                        processingStep.QualityDescription = quality.QualityDescription_DE;
                                    }
                                    else
                                    {
                                        processingStep.QualityDescription = quality.QualityDescription;
                                    }

                                    // The same split rule as in GetStudyProcessingSteps applies:
                                    // entries containing ';' are dropped, and the rest are
                                    // trimmed.
                                    var words = processingStep.QualityDescription.Split(',');
                                    var result = new List<string>();
                                    foreach (var w in words)
                                    {
                                        if (!w.Contains(';'))
                                        {
                                            result.Add(w.Trim());
                                        }
                                    }
                                    processingStep.QualityDescriptions = result;
                                    if (processingStep.QualityDescriptions.Count() > 0)
                                    {
                                        processingStep.QualityEnabled = true;
                                        processingStep.VisibilityEvaluation = Visibility.Visible;
                                    }
                                }
                            }
                            processingSteps.Add(processingStep);
                        }
                    }

                    // ProcessingSteps is replaced only after every step has been built, so an
                    // exception leaves the previous list in place and is only logged.
                    ProcessingSteps = processingSteps;
                }
            }
            catch (Exception exc)
            {
                Logger.Log(exc);
            }
        }
    }
}
