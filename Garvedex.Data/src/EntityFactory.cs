namespace Garvedex.Data
{
    using System.Data.EntityClient;
    using System.Data.SqlClient;

    using Garvedex.Global;

    /// <summary>
    /// Represents a factory instance for entity model instances
    /// </summary>
    public class EntityFactory : IEntityFactory
    {
        /// <summary>
        /// Creates an new entity model instance
        /// </summary>
        /// <returns>New entity model type object</returns>
        public IGarvedexEntities CreateEntities()
        {
            EntityConnection connection = EntityFactory.CreateConnection();

            // Instantiate the entity object model class using the object 
            // connection string.
            return new GarvedexEntities(connection);
        }

        /// <summary>
        /// Reads of the connection settings from the current values of the <see cref="Definintions.Instance"/>
        /// and creates an ENTITY CONNECTION with all these settigs relevant for EF usage
        /// </summary>
        /// <returns></returns>
        private static EntityConnection CreateConnection()
        {
            // 1) DON'T choose an EntityClient data source to start with as this will use the http://schemas.microsoft.com/sqlserver/2008/12/edm namespace if you are using Add New Item\Data in VS.NET 2010.
            // 2) We will NOT be using a the SqlConnection directly, because the resulting EntityConnection MUST target the http://schemas.microsoft.com/ado/2009/02/edm/ssdl namespace as this is what .NET 4 supports!
            // 3) We also have to care of the only supported provider in dev studio = classid
            //    {b3ee9fb3-268c-42a9-9f93-a734c8c5b53b} which stands for "System.Data.SqlClient"!!
            //    With have to custom set this for EF usage to something different!!
            string providerName = "System.Data.SqlClient";

            // Only the SQL Server connection string is built here; it is then wrapped into an
            // EntityClient connection string further down.
            SqlConnectionStringBuilder sqlConnectionStringBuilder = new SqlConnectionStringBuilder();
            sqlConnectionStringBuilder.DataSource = Definintions.Instance.CurrentServer;
            sqlConnectionStringBuilder.InitialCatalog = Definintions.Instance.CurrentDatabase;
            // With IntegratedSecurity on, SQL Server ignores UserID and Password and the Windows
            // login is used.
            sqlConnectionStringBuilder.IntegratedSecurity = Definintions.Instance.IntegratedSecurity;
            sqlConnectionStringBuilder.UserID = Definintions.Instance.CurrentUserName;
            // MARS lets one connection keep several readers open, which EF needs when lazy loading
            // while a query is still being read.
            sqlConnectionStringBuilder.MultipleActiveResultSets = true;

            // Password is set only when one is given, so an empty password never lands in the
            // connection string.
            if (!string.IsNullOrEmpty(Definintions.Instance.CurrentUserPassword))
                sqlConnectionStringBuilder.Password = Definintions.Instance.CurrentUserPassword;

            string providerString = sqlConnectionStringBuilder.ConnectionString;

            EntityConnectionStringBuilder entityConnectionStringBuilder = new EntityConnectionStringBuilder();
            entityConnectionStringBuilder.Provider = providerName;
            entityConnectionStringBuilder.ProviderConnectionString = providerString;

            // The csdl, ssdl and msl metadata are loaded from embedded resources in any loaded
            // assembly; their names must match the model name.
            entityConnectionStringBuilder.Metadata = @"res://*/GarvedexEntities.csdl|res://*/GarvedexEntities.ssdl|res://*/GarvedexEntities.msl";

            return new EntityConnection(entityConnectionStringBuilder.ToString());
        }
    }
}
