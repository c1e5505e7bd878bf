using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;

namespace Garvedex.TIARAextension
{
    public partial class TiaraPatientDataToXML : INotifyPropertyChanged
    {
        //-----------------------------section Anti-infectives--------------------------------

        private bool HasAntibiotics(PatDataStruct SurveyStruct)
        {
            return HasMedicationOfType(SurveyStruct, 1);
        }

        private bool HasAntimyotics(PatDataStruct SurveyStruct)
        {
            return HasMedicationOfType(SurveyStruct, 2);
        }

        private bool HasVirostatics(PatDataStruct SurveyStruct)
        {
            return HasMedicationOfType(SurveyStruct, 3);
        }

        /// <summary>
        /// True when one of the patient's medications (by code or by name) is an anti-infective of
        /// the given MediType: 1 antibiotic, 2 antimycotic, 3 virostatic.
        /// </summary>
        private bool HasMedicationOfType(PatDataStruct SurveyStruct, int mediType)
        {
            List<string> given = GetMedications(SurveyStruct);
            return _antiinfectiva.Any(m => m.MediType == mediType && (given.Contains(m.MediIndex.ToString()) || given.Contains(m.MediName)));
        }

        /// <summary>
        /// The resistance of the pathogen in survey slot pathoIndex: its classification code stands in
        /// v_29857 + 2 * pathoIndex (the pairing Get_PathoEnviron uses). An unanswered code or class
        /// "None" leaves the resistance list empty.
        /// </summary>
        private List<Antibiogram> GetAntibiogramm(int pathoIndex, string pathoName, PatDataStruct SurveyStruct)
        {
            Antibiogram antibiogram = new Antibiogram() { Pathogen = pathoName, ResitList = new List<Resistance>() };
            try
            {
                string code = GetTiaraSurvElement(SurveyStruct, string.Format("v_29{0}", 857 + 2 * pathoIndex));
                string resistance = string.IsNullOrEmpty(code) || code.StartsWith("-") ? string.Empty : GetResistanceClassification(code);
                if (!string.IsNullOrEmpty(resistance) && resistance != "None")
                    antibiogram.ResitList.Add(new Resistance() { Antibiotic = resistance, ResultValue = code });
            }
            catch (Exception ex) { Message = ex.Message; }
            return new List<Antibiogram>() { antibiogram };
        }
    }
}
