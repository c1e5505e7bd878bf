/*
 * Estimates a birth date from a consent date and an age, and gathers medication names from
 * numbered survey fields; exceptions go to Message and the result built so far is returned.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;

namespace Garvedex.TIARAextension
{
    public partial class TiaraPatientDataToXML : INotifyPropertyChanged
    {
        private void Get_PTG_Antibiogramm_qualitativ(List<Antibiogram> anlst)
        {
        }


        private string GetDOBfromConsentDate(string consdate, string age)
        {
            string _res = string.Empty;
            DateTime _d = DateTime.Parse("01.01.1900 00:00:00");
            try
            {
                // Day and month are dropped: consent 15.06.2020 with age 40 gives 01.01.1980; an
                // unparsable consent date returns an empty string.
                if (DateTime.TryParse(consdate, out _d))
                {
                    int _inum = 0;
                    // The prefixed "-" makes the age a backward year offset; an empty or already
                    // negative age fails to parse, so the consent year is kept.
                    if (int.TryParse("-" + age, out _inum))
                        _res = _d.AddYears(_inum).ToString("01.01.yyyy");
                    else
                        _res = _d.ToString("01.01.yyyy");
                }
            }
            catch (Exception ex)
            {
                Message = ex.Message;
            }
            return _res;
        }

        /// <summary>
        /// Erstellt die Medikamentenliste
        /// </summary>
        private List<string> GetMedications(PatDataStruct SurveyStruct)
        {
            List<string> _res = new List<string>();
            try
            {
                // Reads keys v_39420 to v_39439 in order, keeping the first copy of each non-empty
                // value that does not start with "-".
                for (int i = 20; i < 40; i++)
                {
                    string _str = string.Empty;
                    _str = GetTiaraSurvElement(SurveyStruct, string.Format("v_394{0}", i));
                    if (!string.IsNullOrEmpty(_str))
                        if (!_res.Contains(_str))
                            if (!_str.StartsWith("-"))
                                _res.Add(_str);
                }
            }
            catch (Exception ex)
            {
                Message = ex.Message;
            }
            return _res;
        }

        private void GetVirostatika()
        {
        }
    }
}
