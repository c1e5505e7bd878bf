/*
 * Maps fields of a patient DataRow to local lookup ids. Each getter reads one column, looks its
 * text up with a single-value query through SqlExecuter.SqlExec, and returns 0 when the lookup or
 * the parse fails. The column names sex, insurance, familystatus and country, and position 24 for
 * guidpatient, match the rows of the PageNavigator import query.
 */
using System;
using System.Data;
using System.Linq;
using Garvedex.Environment;
using Garvedex.Environment.Helper;
using Garvedex.Global;

namespace Garvedex.Models.ImportHiobsPatients
{
    public class HiobsPatientUpdater
    {
        public static void Update()
        {
        }


        /// <summary>
        /// Reads by position rather than by name, so the row must keep that column order; DBNull
        /// yields an empty string.
        /// </summary>
        public static string GetHiobsGuid(DataRow dr)
        {
            string hiobsGuid=string.Empty;
            hiobsGuid = dr[24].ToString();
            return hiobsGuid;
        }

        /// <summary>
        /// The null check does not catch DBNull, which becomes an empty string for the lookup. An
        /// unknown text, a missing result or a non-integer value all end in the empty catch and
        /// return 0, so 0 means unresolved. A missing sex column throws from the indexer, outside
        /// the try.
        /// </summary>
        public static int GetGenderId(DataRow dr)
        {
            int genderId = 0;
            var csex = dr["sex"];
            if(csex!=null)
            {
                string strSex = csex.ToString();
                SqlExecuter sqlExec=SqlExecuter.SqlExec;
                try
                {
                    genderId = int.Parse(sqlExec.ExecuteScalar("select [GenderID] from [LookupGender] where [German]='" + strSex.Replace("'", "''") + "'").ToString());
                }
                catch
                {

                }

            }
            return genderId;
        }

        public static int GetInsuranceId(DataRow dr)
        {
            int insuranceId = 0;
            var csex = dr["insurance"];
            if (csex != null)
            {
                string strInsurance = csex.ToString();
                SqlExecuter sqlExec = SqlExecuter.SqlExec;
                try
                {
                    insuranceId = int.Parse(sqlExec.ExecuteScalar("select [InsuranceID] from [DataInsurances] where [InsuranceName]='" + strInsurance.Replace("'", "''") + "'").ToString());
                }
                catch
                {

                }

            }
            return insuranceId;
        }

        public static int GetFamilyStatusId(DataRow dr)
        {
            int fsId = 0;
            var csex = dr["familystatus"];
            if (csex != null)
            {
                string strFs = csex.ToString();
                SqlExecuter sqlExec = SqlExecuter.SqlExec;
                try
                {
                    fsId = int.Parse(sqlExec.ExecuteScalar("select [FamilyStatusID] from [LookupFamilyStatus] where [German]='" + strFs.Replace("'", "''") + "'").ToString());
                }
                catch
                {

                }

            }
            return fsId;
        }

        /// <summary>
        /// Matches the country text against DescriptionDE in LookupNationalities and returns its
        /// NationalityID, with the same 0 fallback as the other getters.
        /// </summary>
        public static int GetCountryId(DataRow dr)
        {
            int contryId = 0;
            var csex = dr["country"];
            if (csex != null)
            {
                string strFs = csex.ToString();
                SqlExecuter sqlExec = SqlExecuter.SqlExec;
                try
                {
                    contryId = int.Parse(sqlExec.ExecuteScalar("select [NationalityID] from [LookupNationalities] where [DescriptionDE]='" + strFs.Replace("'", "''") + "'").ToString());
                }
                catch
                {

                }                
            }
            return contryId;
        }
    }
}
