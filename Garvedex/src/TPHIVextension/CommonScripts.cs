using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;
using System.Xml;

namespace Garvedex.TPHIVextension
{
    /// <summary>
    /// Connection string and biobank queries shared by the TIARA and TPHIV exports.
    /// </summary>
    public static class CommonScripts
    {
        private static string _server;
        private static string _database;
        private static string _user;
        private static string _pwd;

        /// <summary>
        /// Keeps the server, database and login the export was started with.
        /// </summary>
        public static void SetConnection(string server, string database, string user, string pwd)
        {
            _server = server;
            _database = database;
            _user = user;
            _pwd = pwd;
        }

        /// <summary>
        /// Without a server name, a local connection goes to the local SQL Express instance and a
        /// remote one to the default instance of this machine; without a user, Windows login is used.
        /// </summary>
        public static string GetConnString(ConnType type)
        {
            SqlConnectionStringBuilder builder = new SqlConnectionStringBuilder
            {
                DataSource = !string.IsNullOrEmpty(_server) ? _server : (type == ConnType.express ? @".\SQLEXPRESS" : "."),
                InitialCatalog = _database ?? string.Empty,
                IntegratedSecurity = string.IsNullOrEmpty(_user),
                MultipleActiveResultSets = true
            };
            if (!builder.IntegratedSecurity)
            {
                builder.UserID = _user;
                builder.Password = _pwd ?? string.Empty;
            }
            return builder.ConnectionString;
        }

        public static string GetConnString(TIARAextension.ConnType type)
        {
            return GetConnString((ConnType)(int)type);
        }

        /// <summary>
        /// The PIDs as one comma-separated value for the @PIDs parameter of the export queries.
        /// </summary>
        public static string CreateSQLarray(this List<string> pids)
        {
            return string.Join(",", pids ?? new List<string>());
        }

        public static SqlParameter PIDParameter(string PIDcsv)
        {
            return new SqlParameter("@PIDs", PIDcsv ?? string.Empty);
        }

        /// <summary>
        /// Samples and their aliquots of the given PIDs (@PIDs, comma-separated), PID first, with the
        /// columns DataCombining and the XML writers read.
        /// </summary>
        public static string GetTiaraDataForXMLExport(string PIDcsv)
        {
            return @"select
                isnull(rcx.ClinicPID,'') as PID,
                sam.BioSamplingID as SampleID,
                Format(sam.SamplingDateTimeBegin, 'yyyy-MM-ddTHH:mm:ss') as ExaminationStartDate,
                isnull(mat.SampleTypeID,0) as SampleTypeID,
                Format(sam.SamplingDateTimeEnd, 'yyyy-MM-ddTHH:mm:ss') as DecreaseDate,
                isnull(mat.ContainerID,0) as SampleContainerID,
                isnull(cast(cast(mat.Amount as float) as varchar(30)),'0') as InitialAmount,
                isnull(mat.UnitID,0) as InitialAmountUnitID,
                ali.AliquotID,
                isnull(ali.AliquotTypeID,0) as AliquotTypeID,
                isnull(ali.Amount,0.0) as AliAmount,
                isnull(ali.UnitID,0) as AliAmountUnitID,
                isnull(ali.ContainerID,0) as AliquotContainerID,
                Format(ali.DateTakenFromSample, 'yyyy-MM-ddTHH:mm:ss') as AliTakenFromSample,
                isnull(loc.Temperatur,'') as Temperatur,
                isnull(ali.IsAvailable,0) as IsAvailable
            from
                dbo.DataBioRecords rcx
                    inner join dbo.DataBioSampling sam
                    on sam.RecordID = rcx.RecordID
                        inner join dbo.DataBioSampleMaterial mat
                        on mat.BioSamplingID = sam.BioSamplingID
                            left join (dbo.DataBioAliquots ali
                                        left join (dbo.DataBioStorages dbs
                                                    left join dbo.LookupBioLocations loc
                                                    on loc.LocationID = dbs.LocationID)
                                        on dbs.AliquotID = ali.AliquotID)
                            on ali.SampleMaterialID = mat.SampleMaterialID and ali.DeleteDate is null
            where
                isnull(sam.IsDeleted,0) = 0 and
                ',' + @PIDs + ',' like '%,' + isnull(rcx.ClinicPID,'') + ',%'
            order by
                rcx.ClinicPID, sam.BioSamplingID, ali.AliquotID";
        }

        public static string GetTPHivDataForXMLExport(string PIDcsv)
        {
            return GetTiaraDataForXMLExport(PIDcsv);
        }

        /// <summary>
        /// The rows of a survey file as their XML nodes: the serializer reads each untyped row as an
        /// array of its child nodes.
        /// </summary>
        public static IEnumerable<XmlNode[]> AsEnumerable(this List<object> rows)
        {
            return rows.OfType<XmlNode[]>();
        }
    }
}
