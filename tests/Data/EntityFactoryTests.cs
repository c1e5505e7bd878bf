/*
 * Checks that a context made by EntityFactory.CreateEntities carries a connection string built
 * from the server, database and login set on Definintions.Instance just before the call.
 */
using Garvedex.Data;
using Garvedex.Global;
using Xunit;

namespace Garvedex.Tests.Data
{
    public class EntityFactoryTests
    {
        [Fact]
        public void CreateEntities_TargetsServerAndDatabaseOfDefinitions()
        {
            Definintions.Instance.CurrentServer = "labsql01";
            Definintions.Instance.CurrentDatabase = "BiobankTest";
            // Integrated security is off, so the user name is expected in the string as User ID.
            Definintions.Instance.IntegratedSecurity = false;
            Definintions.Instance.CurrentUserName = "lab";
            Definintions.Instance.CurrentUserPassword = "pw";

            using (var entities = new EntityFactory().CreateEntities())
            {
                string connection = entities.GetSqlConnectionString();
                Assert.Contains("Data Source=labsql01", connection);
                Assert.Contains("Initial Catalog=BiobankTest", connection);
                Assert.Contains("User ID=lab", connection);
            }
        }
    }
}
