/*
 * Loads the GarvedexEntities model without reaching a database and checks its metadata, the SQL
 * that LINQ queries translate to, and that a stored-procedure call gets as far as opening a
 * connection. Each test builds its context through Entities(), whose server name under .invalid
 * cannot resolve.
 */
using System;
using System.Data.Entity.Core;
using System.Data.Entity.Core.Metadata.Edm;
using System.Data.Entity.Infrastructure;
using System.Linq;
using Garvedex.Data;
using Xunit;

namespace Garvedex.Tests.Data
{
    public class EntityModelTests
    {
        private static GarvedexEntities Entities()
        {
            Garvedex.Global.Definintions.Instance.CurrentServer = "sql.invalid";
            Garvedex.Global.Definintions.Instance.CurrentDatabase = "Garvedex";
            Garvedex.Global.Definintions.Instance.CurrentUserName = "lab";
            return (GarvedexEntities)new EntityFactory().CreateEntities();
        }

        [Fact]
        public void Model_LoadsWithEverySetAndFunctionImport()
        {
            using (var entities = Entities())
            {
                var workspace = ((IObjectContextAdapter)entities).ObjectContext.MetadataWorkspace;
                // CSpace is the conceptual side with entity sets and function imports; the SSpace
                // lookups below read the store side with schemas and database procedures.
                var container = workspace.GetEntityContainer("GarvedexEntities", DataSpace.CSpace);
                // These counts pin the model's size, so adding or removing a set or import must
                // update them.
                Assert.Equal(74, container.EntitySets.Count);
                Assert.Equal(33, container.FunctionImports.Count);

                var patients = workspace.GetItem<EntityType>("GarvedexModel.DataPatients", DataSpace.CSpace);
                Assert.Equal("DataAdresses", patients.NavigationProperties["DataAdresses"].ToEndMember.GetEntityType().Name);
                Assert.Equal(new[] { "PatientId" }, container.FunctionImports.Single(f => f.Name == "GetSampleData").Parameters.Select(p => p.Name));
                // Index 4 is the fifth parameter; the store procedure itself takes 7.
                Assert.Equal("ClinicPID", container.FunctionImports.Single(f => f.Name == "GetAliquotData").Parameters[4].Name);
                var procedure = workspace.GetItems<EdmFunction>(DataSpace.SSpace).Single(f => f.Name == "GetAliquotData");
                Assert.Equal("dbo", procedure.Schema);
                Assert.Equal(7, procedure.Parameters.Count);

                var identification = workspace.GetItem<EntityType>("GarvedexModel.Store.DataAdditionPatientIdenfications", DataSpace.SSpace);
                var key = (EdmProperty)identification.KeyMembers.Single();
                Assert.Equal("PatientIdenficationID", key.Name);
                // Identity means the database generates the key, so EF reads it back after an
                // insert rather than sending it.
                Assert.Equal(StoreGeneratedPattern.Identity, key.StoreGeneratedPattern);
            }
        }

        [Fact]
        public void UserQuery_TurnsIntoSqlOverDataUsers()
        {
            using (var entities = Entities())
            {
                string username = "Lab", passwordMD5 = "abc";
                // ToString on an EF6 query gives its SQL without running it, so no server is
                // needed; ToLower on both sides becomes LOWER in the SQL.
                string sql = entities.DataUsers.Where(u => u.Username.ToLower() == username.ToLower() && u.Password.Equals(passwordMD5, StringComparison.OrdinalIgnoreCase) && u.IsActive != 0).ToString();
                Assert.Contains("FROM [dbo].[DataUsers]", sql);
                Assert.Contains("LOWER([Extent1].[Username])", sql);
                Assert.Contains("LEFT OUTER JOIN [dbo].[DataAdresses]", System.Data.Entity.QueryableExtensions.Include(entities.DataPatients, "DataAdresses").ToString());
            }
        }

        [Fact]
        public void StoredProcedure_IsCalledWithItsParametersUntilTheServer()
        {
            using (var entities = Entities())
            {
                // ToList makes EF open the connection, which fails against the unresolvable server
                // and comes back wrapped as an EntityException.
                var error = Assert.ThrowsAny<Exception>(() => entities.GetSampleData("P-1").ToList());
                Assert.IsType<EntityException>(error);
                Assert.Contains("Open", error.Message);
            }
        }
    }
}
