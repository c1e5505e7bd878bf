/*
 * Converts answers stored in a survey record into export values: a diagnosis date, a chemotherapy
 * flag, pathogen findings with cultivation dates, and resistance classes. Each method reads survey
 * variables by code through GetTiaraSurvElement and converts the answer strings. Most methods
 * catch exceptions, store the text in Message, and return a default or partial result instead of
 * throwing. The pathogen methods use 30 slots, where the i-th pathogen variable, cultivation date
 * variable and picture variable belong to the same finding.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Data.SqlClient;
using System.Globalization;
using System.Windows;
using Ude;
using System.Xml.Serialization;
using RestSharp;
using System.Security.Authentication;
using System.ComponentModel;

namespace Garvedex.TIARAextension
{
	#region NEW Tiara Pat Data to XML
	public partial class TiaraPatientDataToXML : INotifyPropertyChanged
	{
		/// <summary>
		/// Returns "yyyy-MM-01" built from a years-ago answer and a month answer, or an empty
		/// string when the years answer is missing, unparsable or not positive.
		/// </summary>
		private string GetMainDiagnoseDate(PatDataStruct SurveyStruct)
		{
			string MainDiagnoseDate=string.Empty;
			try
			{
				string YearsSinceMainDiagnose = GetTiaraSurvElement(SurveyStruct, "v_62810");
				if (!string.IsNullOrEmpty(YearsSinceMainDiagnose))
				{
					int TimeSinceDiag = int.Parse(YearsSinceMainDiagnose);
					// The diagnosis year is counted back from the current year, so an answer of 3
					// years in 2026 gives 2023.
					int YearOfDiag = DateTime.Now.Year - TimeSinceDiag;
					// Only a positive number of years passes this check, so 0 or a negative answer
					// leaves the result empty. The month comes from v_62807, so a month answer of
					// 5 gives "-05-01" after the year. A bad month answer throws, and the catch
					// leaves the result empty.
					if(YearOfDiag<DateTime.Now.Year)
						MainDiagnoseDate = string.Format("{0:0000}-{1:00}-01",YearOfDiag, int.Parse(GetTiaraSurvElement(SurveyStruct, "v_62807")));
				} 
			}
			catch (Exception ex) { Message = ex.Message; }
			return MainDiagnoseDate;
		}

		/// <summary>
		/// Returns "Y" or "N". A missing or non-numeric answer gives "N", and a parse failure also
		/// sets Message.
		/// </summary>
		private string GetChemoYesNo(PatDataStruct SurveyStruct)
		{
			string ChemoYesNo="N";
			try
			{
				string FirstChemoCycle = GetTiaraSurvElement(SurveyStruct, "v_43648");
				if (!string.IsNullOrEmpty(FirstChemoCycle))
				{
					int FCE = int.Parse(FirstChemoCycle);
					// Only answer codes 2 through 17 count as yes. An answer of 1 or 18 stays "N".
					if (FCE > 1 && FCE < 18)
						ChemoYesNo = "Y";
				}
			}
			catch (Exception ex) { Message = ex.Message; }
			return ChemoYesNo;
		}
		
		private string Get_Material()
		{
			string Material = string.Empty;
			return Material;
		}

		

		/// <summary>
		/// Walks the 30 finding slots and classifies each slot's resistance code. Nothing here
		/// catches exceptions.
		/// </summary>
		private void Get_PathoEnviron(PatDataStruct SurveyStruct)
		{
			List<string> PictureNames = new List<string>();
			List<string> ResistanceNames = new List<string> { "v_62802", "v_62813", "v_62814", "v_62815", "v_62816", "v_62817", "v_62818", "v_62819", "v_62820", "v_62821", "v_62822", "v_62823", "v_62824", "v_62825", "v_62826", "v_62827", "v_62840", "v_62839", "v_62841", "v_62838", "v_62837", "v_62834", "v_62833", "v_62836", "v_62835", "v_62832", "v_62831", "v_62829", "v_62830", "v_62828" };
			// Steps of 2 from 0 to 58 give 30 names, v_29857, v_29859 and so on up to v_29915, one
			// per slot.
			for (int i = 0; i < 59; i += 2)
			{
				PictureNames.Add(string.Format("v_29{0}",857 + i));
			} 

			int j = 0;
			foreach (string PictName in PictureNames)
			{
				string ResistanceCode = string.Empty;
				// The j-th picture name is paired by position with the j-th pathogen variable, so
				// both lists must keep the same order and length.
				string PathogenName = GetTiaraSurvElement(SurveyStruct, ResistanceNames[j]);
				ResistanceCode = GetTiaraSurvElement(SurveyStruct, PictName);
				string Resistance = GetResistanceClassification(ResistanceCode);
				j++;
			}
		}

		private string GetResistanceClassification(object classID)
		{
			int code_resclass = 0;
			// Accepts either a string or a boxed int. Any other type throws, and this method does
			// not catch it. An empty or non-numeric string counts as an unknown code.
			string typ3 = classID.GetType().Name;
			if (typ3.ToLower() == "string")
				code_resclass = int.TryParse((string)classID, out int parsed) ? parsed : -1;
			else code_resclass = (int)classID;
			string resistance_class = string.Empty;
			// Unknown codes and codes outside 0 to 7 return an empty string.
			switch (code_resclass)
			{
				case 1:
					resistance_class = "Methicillin-resistant S. aureus (MRSA)";
					break;
				case 2:
					resistance_class = "Third generation cephalosporin-resistant Enterobacterales (3GCR-E)";
					break;
				case 3:
					resistance_class = "Carbapenem-resistant Enterobacterales (CRE)";
					break;
				case 4:
					resistance_class = "Vancomycin-resistant enterococci (VRE)";
					break;
				case 5:
					resistance_class = "Pseudomonas aeruginosa resistant to ≥3 of 5 antibiotic classes (aminoglycosides, beta-lactam beta-lactamase inhibitor combinations, third generation cephalosporins, fluoroquinolones, carbapenems)";
					break;
				case 6:
					resistance_class = "Carbapenem-resistant Acinetobacter baumanii";
					break;
				// Codes 0 and 7 both map to "None", which is different from the empty string
				// returned for unknown codes.
				case 0:
				case 7:
					resistance_class = "None";
					break;
			}
			return resistance_class;
		}

		/// <summary>
		/// Builds one PathogenStruct per slot that has both a pathogen answer and a cultivation
		/// date answer. PathogenVars[i] and CultivationDates[i] belong to the same slot.
		/// </summary>
		private List<PathogenStruct> GetPathogens(PatDataStruct SurveyStruct)
		{
			List<string> PathogenVars = new List<string> { "v_62802", "v_62813", "v_62814", "v_62815", "v_62816", "v_62817", "v_62818", "v_62819", "v_62820", "v_62821", "v_62822", "v_62823", "v_62824", "v_62825", "v_62826", "v_62827", "v_62840", "v_62839", "v_62841", "v_62838", "v_62837", "v_62834", "v_62833", "v_62836", "v_62835", "v_62832", "v_62831", "v_62829", "v_62830", "v_62828" };
			List<string> CultivationDates = new List<string> { "v_28486", "v_28487", "v_28488", "v_28489", "v_28490", "v_28491", "v_28492", "v_28493", "v_28494", "v_28495", "v_28496", "v_28497", "v_28498", "v_28499", "v_28500", "v_28501", "v_28502", "v_28503", "v_28504", "v_28505", "v_28506", "v_28507", "v_28508", "v_28509", "v_28510", "v_28511", "v_28512", "v_28513", "v_28514", "v_28515" };

			List<PathogenStruct> pathos = new List<PathogenStruct>();
			try
			{
				for (int i = 0; i < 30; i++)
				{
					string temppath = string.Empty;
					string tempdate = string.Empty;
					temppath = GetTiaraSurvElement(SurveyStruct, PathogenVars[i]);
					tempdate = GetTiaraSurvElement(SurveyStruct, CultivationDates[i]);
					// Duplicate findings are skipped. If slots 0 and 4 hold the same pathogen name
					// and the same date, only slot 0 is added.
					if (!string.IsNullOrEmpty(temppath) && !string.IsNullOrEmpty(tempdate) && !pathos.Where(x => x.PathoCultDate == tempdate && x.PathoName == temppath).Any())
					{
						// PathoIndex keeps the original slot number, so indices in the result can
						// have gaps, such as 0, 3, 7.
						pathos.Add(new PathogenStruct{
							PathoIndex= i,
							PathoName = temppath ?? "",
							PathoCultDate = tempdate ?? ""
						});
					}
				}
			}
			catch (Exception ex) { Message = ex.Message; }
			// If an exception occurs part way through, the entries collected before it are still
			// returned.
			return pathos;
		}

		private List<string> GetPathoCultivationDate(PatDataStruct SurveyStruct)
		{
			List<string> CultivationDateList = new List<string>();

			try
			{
				for (int i = 0; i < 30; i++)
				{
					DateTime dt;
					string CultivationDate = string.Empty;
					// i+486 walks v_28486 to v_28515, the same 30 date variables that
					// CultivationDates lists in GetPathogens.
					CultivationDate = GetTiaraSurvElement(SurveyStruct, string.Format("v_28{0}", i+486));
					// Input is read as year-month-day, so "2024-03-15" becomes "15.03.2024 00:00".
					// Values that do not match are dropped, so the list can be shorter than 30 and
					// lose its slot positions.
					if (DateTime.TryParseExact(CultivationDate, "yyyy-MM-dd", System.Globalization.CultureInfo.InvariantCulture, System.Globalization.DateTimeStyles.None, out dt))
					{
						CultivationDateList.Add(dt.ToString("dd.MM.yyyy HH:mm"));
					}
				}
			}
			catch (Exception ex) { Message = ex.Message; }
			return CultivationDateList;
		}
	}
	#endregion
}
