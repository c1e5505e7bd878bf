/*
 * Manages SQL Server connection settings for the application: it reads and replaces the connection
 * string held by an entity context obtained from the factory, and checks whether a server accepts
 * a connection. A connection can be built from server and database names, given as a ready string,
 * or made with SQL credentials. Apart from the constructor, every method catches all exceptions
 * and logs them. Failure is reported through the return value instead of throwing: null, false, or
 * the exception message.
 */
using System;
using System.Data.Entity;
using Garvedex.Data;
using System.Data.SqlClient;
using System.Security;


namespace Garvedex.Environment.Helper
{
    public class EFHelper
    {
        /// <summary>
        /// Created once per helper instance; each method asks it for a new entities object instead
        /// of keeping one open.
        /// </summary>
        private readonly IEntityFactory m_entityFactory;


        public EFHelper()
        {
            m_entityFactory = new EntityFactory();
        }

        public string GetSqlConnectionString()
        {
            try
            {
                // The using block disposes the entities object once the string has been read, even
                // though the value is returned from inside the block.
                using (var entities = m_entityFactory.CreateEntities())
                {
                    return entities.GetSqlConnectionString();
                }
            }
            catch (Exception err)
            {
                Logger.Log(err);
                return null;
            }
        }

        public string TestConnection(string database, string server)
        {
            try
            {
                string sqlConnectionString;
                // Both names are needed to add an initial catalog. If either one is missing, the
                // string names only the server, so the login's default database on that server is
                // used.
                if (!string.IsNullOrEmpty(server) && !string.IsNullOrEmpty(database))
                {
                    sqlConnectionString = string.Format(
                        @"data source={0};initial catalog={1};integrated security=true;MultipleActiveResultSets=True;App=EntityFramework",
                        server, database);
                }
                else
                {
                    // An empty server leaves "data source=" blank, so Open fails and its message
                    // is returned to the caller.
                    sqlConnectionString = string.Format(
                        @"data source={0};integrated security=true;MultipleActiveResultSets=True;App=EntityFramework",
                        server);
                }

                SqlConnection conn = new SqlConnection(sqlConnectionString);
                // Open throws when the server cannot be reached or the login is refused, which
                // sends control to the catch below. A successful open followed by close is the
                // whole test.
                conn.Open();
                conn.Close();
                // The caller reads an empty string as success and any other text as the reason for
                // the failure.
                return string.Empty;
            }
            catch (Exception err)
            {
                Logger.Log(err);
                return err.Message.ToString();
            }
        }

        public string TestConnection(string connection)
        {
            try
            {
                // The string is passed to SqlConnection unchanged, so a malformed string already
                // fails here and its parse error comes back as the message.
                SqlConnection conn = new SqlConnection(connection);
                conn.Open();
                conn.Close();
                return string.Empty;
            }
            catch (Exception err)
            {
                Logger.Log(err);
                return err.Message.ToString();
            }
        }

        public string TestConnection(string database, string server, string username, SecureString pwd)
        {
            try
            {
                // Integrated security is switched off so that the login comes only from the
                // SqlCredential set below; no user or password is put into the string.
                var sqlConnectionString = string.Format(@"data source={0};initial catalog={1};integrated security=False;MultipleActiveResultSets=True;App=EntityFramework" ,server, database);

                SqlConnection conn = new SqlConnection(sqlConnectionString);
                // SqlCredential requires a read-only SecureString; otherwise its constructor
                // throws, and that message is returned like a failed login.
                conn.Credential = new SqlCredential(username, pwd);
                conn.Open();
                conn.Close();
                return string.Empty;
            }
            catch (Exception err)
            {
                Logger.Log(err);
                return err.Message.ToString();
            }
        }

        public bool ChangeSqlConnection(string newConnection)
        {
            try
            {
                using (var entities = m_entityFactory.CreateEntities())
                {
                    // The result is whatever the entity context reports for the replacement; only
                    // an exception turns it into false.
                    return entities.ChangeSqlConnectionString(newConnection);
                }
                
            }
            catch (Exception err)
            {
                Logger.Log(err);
                return false;
            }
        }
    }
}
