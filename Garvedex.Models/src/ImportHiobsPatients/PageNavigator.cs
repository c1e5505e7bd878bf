/*
 * Pages through patient versions in the Hiobs database that are not yet listed in the local
 * imported-patient table, applying optional search filters. The constructor turns SearchByFields
 * into a SQL condition string, counts the matching patients once and derives the page count. The
 * navigation methods then move CurrentPage and fetch that window of rows by ROW_NUMBER through
 * SqlExecuter.SqlExec. Both database names are read from Definintions.Instance each time a query
 * is built. CurrentPage starts at 0, so calling NextPage first also yields page 1.
 */
using System;
using System.Linq;
using Garvedex.Environment;
using Garvedex.Global;
using System.Data.SqlClient;
using System.Data;
using Garvedex.Environment.Helper;

namespace Garvedex.Models.ImportHiobsPatients
{
    /// <summary>
    /// Selects only which SetClause branch runs; queries and counts are built the same way for both
    /// values.
    /// </summary>
    public enum HiobsExchangeType
    { 
        import, 
        export
    }
    public class PageNavigator
    {
        SearchByFields _fields;
        HiobsExchangeType _type;
        /// <summary>
        /// Setting Fields appends to clause rather than replacing it. Because Fields is private and
        /// assigned only in the constructor, clause is built once.
        /// </summary>
        private SearchByFields Fields
        {
            get
            {
                return this._fields;
            }
            set
            {
                this._fields = value;
                SetClause();
            }
        }

        /// <summary>
        /// Counted once in the constructor; later imports or new patients change neither it nor
        /// TotalPages until a new navigator is made.
        /// </summary>
        public int TotalCount
        {
            get;
            private set;
        }

        public int Pagesize
        {
            get;
            private set;
        }

        /// <summary>
        /// Page number used for the rn window. It is 0 before any page is fetched, or after
        /// FirstPage finds no rows.
        /// </summary>
        public int CurrentPage
        {
            get;
            private set;
        }



        /// <summary>
        /// Kept as a double from Math.Ceiling: 45 patients at Pagesize 20 give 2.25, rounded up to
        /// 3, and 0 patients give 0.
        /// </summary>
        public double TotalPages
        {
            get;
            private set;
        }

        /// <summary>
        /// Accumulated filter text in which every condition starts with " and ". The count query
        /// appends it after its own condition, and the page query strips the first " and ".
        /// </summary>
        string clause = string.Empty;

        /// <summary>
        /// _type is set before Fields because the Fields setter calls SetClause, which reads it.
        /// Clause must exist before the count, and Pagesize before TotalPages.
        /// </summary>
        public PageNavigator(SearchByFields fields, int pagesize,HiobsExchangeType type)
        {
            this._type = type;
            // A zero Pagesize would make TotalPages infinite, or NaN with no patients, and every
            // rn window empty.
            if (pagesize == 0)
                throw new Exception("Page size cannot be zero.");
            this.Fields = fields;
            this.Pagesize = pagesize;
            TotalCount = GetTotalCount();
            TotalPages = Math.Ceiling((double)TotalCount / (double)Pagesize);
        }

        public DataTable FirstPage()
        {
            CurrentPage = 1;
            SqlExecuter sql = SqlExecuter.SqlExec;
            var tblFirstPatients = sql.ExecuteQuery(GetQuery(), true);
            // An empty result resets CurrentPage to 0, so with TotalPages 0 a later NextPage or
            // PreviousPage returns null.
            if (tblFirstPatients.Rows.Count < 1) CurrentPage = 0;
            return tblFirstPatients;
        }

        /// <summary>
        /// Returns null once CurrentPage has reached TotalPages, leaving CurrentPage unchanged;
        /// from page 0 it fetches page 1.
        /// </summary>
        public DataTable NextPage()
        {
            if (CurrentPage < TotalPages)
            {
                CurrentPage += 1;
                SqlExecuter sql = SqlExecuter.SqlExec;
                return sql.ExecuteQuery(GetQuery(), true);
            }
            return null;
        }

        /// <summary>
        /// There is no range check here. A page below 1 or above TotalPages still sets CurrentPage,
        /// and the rn window then matches no rows, giving an empty table.
        /// </summary>
        public DataTable GoToPage(int pageno)
        {            
            CurrentPage = pageno;
            SqlExecuter sql = SqlExecuter.SqlExec;
            return sql.ExecuteQuery(GetQuery(), true);
        }
        /// <summary>
        /// Returns null on page 1 or below, without changing CurrentPage.
        /// </summary>
        public DataTable PreviousPage()
        {
            if (CurrentPage > 1)
            {
                CurrentPage -= 1;
                SqlExecuter sql = SqlExecuter.SqlExec;
                return sql.ExecuteQuery(GetQuery(), true);
            }
            return null;
        }

        /// <summary>
        /// TotalPages already holds a whole number, so the cast loses nothing. With no patients it
        /// sets page 0 and returns an empty table.
        /// </summary>
        public DataTable LastPage()
        {
            CurrentPage = (int)TotalPages;
            SqlExecuter sql = SqlExecuter.SqlExec;
            return sql.ExecuteQuery(GetQuery(), true);
        }


        /// <summary>
        /// Each non-empty field appends its condition to clause, in this order: hospital, first
        /// name, last name, external id, birth date. Quotes are doubled before the values are
        /// embedded in the SQL. Both types name the columns of the import query, which both use.
        /// </summary>
        private void SetClause()
        {
            if (Fields != null)
            {
                if (_type == HiobsExchangeType.import)
                {
                    if (!string.IsNullOrEmpty(Fields.HospitalName))
                        clause += " and hospitalname like '%" + Fields.HospitalName.Replace("'", "''") + "%'";
                    if (!string.IsNullOrEmpty(Fields.FirstName))
                        clause += " and Firstname like'%" + Fields.FirstName.Replace("'", "''") + "%'";
                    if (!string.IsNullOrEmpty(Fields.LastName))
                        clause += " and Lastname like '%" + Fields.LastName.Replace("'", "''") + "%'";
                    if (!string.IsNullOrEmpty(Fields.ExternalId))
                        clause += " and ExternalId='" + Fields.ExternalId.Replace("'", "''") + "'";
                    if (Fields.DateOfBirth.HasValue && Fields.DateOfBirth.HasValue)
                        clause += " and convert(nvarchar(10),Birthday,104) ='" + LanguageHelper.ToLocalizedShortDateString(Fields.DateOfBirth) + "'";
                }
                else
                {
                    if (!string.IsNullOrEmpty(Fields.HospitalName))
                        clause += " and hospitalname like'%" + Fields.HospitalName.Replace("'", "''") + "%'";
                    if (!string.IsNullOrEmpty(Fields.FirstName))
                        clause += " and Firstname like'%" + Fields.FirstName.Replace("'", "''") + "%'";
                    if (!string.IsNullOrEmpty(Fields.LastName))
                        clause += " and Lastname like '%" + Fields.LastName.Replace("'", "''") + "%'";
                    if (!string.IsNullOrEmpty(Fields.ExternalId))
                        clause += " and ExternalId='" + Fields.ExternalId.Replace("'", "''") + "'";
                    if (Fields.DateOfBirth.HasValue && Fields.DateOfBirth.HasValue)
                        clause += " and convert(nvarchar(10),Birthday,104) ='" + LanguageHelper.ToLocalizedShortDateString(Fields.DateOfBirth) + "'";
                }
            }
        }
        /// <summary>
        /// Returns the import query whatever _type is.
        /// </summary>
        private string GetQuery()
        {       
            return GetQueryImport();
        }


        /// <summary>
        /// Returns the import count for both types.
        /// </summary>
        private int GetTotalCount()
        {           
            return GetTotalCountImport();
        }

        /// <summary>
        /// Hospitals are matched across the two databases with COLLATE DATABASE_DEFAULT on both
        /// sides, so differing database collations do not raise a collation conflict.
        /// </summary>
        private string GetQueryImport()
        {
            //Resolve dbname
            string hiobsdb = Definintions.Instance.CurrentHiobsDatabase;
            string henrydb = Definintions.Instance.CurrentDatabase;                     

            // The RESULTS CTE joins each patient version to its patient, external id, lookup
            // values and local hospital row. It numbers rows by pv.id ascending and drops patients
            // whose guid is already in datahiobsimportedpatients. With clause " and Lastname like
            // '%ab%'", Substring removes the leading " and " to give where Lastname like '%ab%'
            // and p.GuidPatient not in (...). With no clause it is just where p.GuidPatient not in
            // (...). For page 3 at size 20 the outer select keeps rn 41 to 60, then orders only
            // those rows by CreatedAt descending.
            return @"; WITH RESULTS AS
                         (
                             select  
                                ep.ExternalId,
                                ep.Center,
                                h.hospitalname,
                                pv.Firstname,
                                pv.Lastname,
                                pv.Birthday,
                                g.value sex,
                                isnull(pv.Street,'') + ' ' + isnull(pv.zipcode,'') + ' ' + isnull(pv.place,'') + ' ' + isnull(c1.Value,'') FullAddress,
                                pv.phone,
                                c2.Value Nationality,
                                pv.FirstVisitDate,
                                pv.LastVisitDate,
                                pv.FirstPosHIVTestDate,
                                tt.Value FirstPositiveHIVTestType,
                                pv.LastNegHIVTestDate,
                                v.Value LastNegHIVTestValidity,
                                isnull(pv.Street,'') street,
                                isnull(pv.zipcode,'') zipcode,
                                isnull(pv.place,'') city,
                                isnull(c1.Value,'') country,
                                i.value insurance,fs.value familystatus,pv.createdat,pv.birthname,p.guidpatient,pv.id idpatientversion,H.HOSPITALID,
                                ROW_NUMBER() 
                                    OVER (
                                        ORDER BY pv.id ASC)  rn 
                                    from [" + hiobsdb + @"].[Data].PatientVersion pv  
                                inner join [" + hiobsdb + @"].[Data].patient p  on pv.IdPatient=p.Id                                        
                                left join [" + hiobsdb + @"].[Data].PatientExternalId ep on  ep.GuidPatient=p.GuidPatient                                      
                                left join [" + hiobsdb + @"].[Data].[AnamnesisHistory] ah on ah.idpatientversion=pv.id
                                left join [" + hiobsdb + @"].[Lookup].insurance i on ah.insurance=i.id
                                left join [" + hiobsdb + @"].[Lookup].[FamilyStatus] fs on fs.id=ah.FamilyStatus
                                left join [" + hiobsdb + @"].[Lookup].Gender g on pv.Sex=g.Id
                                left join [" + hiobsdb + @"].[Lookup].Country c1 on c1.Id=pv.[State]
                                left join [" + hiobsdb + @"].[Lookup].Country c2 on c2.Id=pv.Nationality
                                left join [" + hiobsdb + @"].[Lookup].TestType tt on tt.Id=pv.FirstPosHIVTestType
                                left join [" + hiobsdb + @"].[Lookup].Validity v on v.Id=pv.LastNegHIVTestValidity
                                left join [" + henrydb + @"].[dbo].LookupUniverstityHospitals h on h.physiciannumber COLLATE DATABASE_DEFAULT=ep.Center COLLATE DATABASE_DEFAULT
                                left join [" + henrydb + @"].[dbo].datahiobsimportedpatients hip on hip.hiobsguidpatient=p.guidpatient
                                " + (string.IsNullOrEmpty(clause) ? " where " : " where " + clause.Substring(" and ".Length) + " and ") + " p.GuidPatient not in (select xq.hiobsguidpatient from [" + henrydb + @"].[dbo].datahiobsimportedpatients xq))
                                SELECT * FROM RESULTS a WHERE rn BETWEEN 1 + ((" + CurrentPage.ToString() + @" - 1) *" + this.Pagesize.ToString() +
                                    @") AND 
                            " + this.CurrentPage.ToString() + "*" + this.Pagesize.ToString() + " order by CreatedAt desc";
        }
      
        /// <summary>
        /// Counts current versions (IsCurrent=1) of patients that have no datahiobsimportedpatients
        /// row, with clause appended after that condition as written. It returns 0 when either
        /// database is absent or the scalar is null. It also returns 0 when the query or the parse
        /// throws, after logging the exception.
        /// </summary>
        private int GetTotalCountImport()
        {
            int startIndex = 0;
             //Resolve dbname
            string hiobsdb = Definintions.Instance.CurrentHiobsDatabase;
            string henrydb = Definintions.Instance.CurrentDatabase;  

            // DB_ID returns NULL for a database the server does not know, so the else branch
            // answers 0 instead of failing on the three-part names.
            string importCountSql=@"IF DB_ID('"+hiobsdb+@"') IS NOT NULL and DB_ID('"+henrydb+@"') IS NOT NULL
	                            begin
                                    select 
                                        count(*) as totalcount 
                                    from  
                                        ["+hiobsdb+ @"].data.PatientVersion pv  
                                            inner join [" + hiobsdb + @"].data.patient p  on pv.IdPatient=p.Id
                                            left join [" + hiobsdb + @"].data.PatientExternalId ep on  ep.GuidPatient=p.GuidPatient   
                                            left join [" + henrydb + @"].dbo.datahiobsimportedpatients hip on hip.hiobsguidpatient=p.guidpatient
                                            left join [" + henrydb + @"].dbo.LookupUniverstityHospitals h on h.physiciannumber COLLATE DATABASE_DEFAULT=ep.Center COLLATE DATABASE_DEFAULT
                                    where 
                                        hip.patientid is null and pv.IsCurrent=1 " + clause + @" 
                                end else begin
                                    select 0 as totalcount
                                end";
            try
            {
                object count = SqlExecuter.SqlExec.ExecuteScalar(importCountSql);
                if (count != null)
                    startIndex = Int32.Parse(count.ToString());
                return startIndex;
            }
            catch (Exception ex)
            {
                Logger.Log(ex);
                return startIndex;
            }
        }
    }


}
