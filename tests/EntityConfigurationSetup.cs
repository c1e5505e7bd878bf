using System.Runtime.CompilerServices;
using Garvedex.Data;

namespace System.Runtime.CompilerServices
{
    /// <summary>The compiler's marker for a module initializer; .NET Framework 4.8 does not ship it.</summary>
    [AttributeUsage(AttributeTargets.Method, Inherited = false)]
    internal sealed class ModuleInitializerAttribute : Attribute
    {
    }
}

namespace Garvedex.Tests
{
    /// <summary>
    /// Under Mono, the first code that touches System.Web's HttpRuntime (Entity Framework does when
    /// it loads a model, and so can other tests) replaces the configuration system, after which the
    /// "GarvedexEntities" entry of the test config is no longer found. Entity Framework keeps the
    /// connection strings it read first, so the entry is read once, before any test runs. The log
    /// folder, which the program's callers create, is made here too.
    /// </summary>
    internal static class EntityConfigurationSetup
    {
        [ModuleInitializer]
        internal static void ReadConnectionEntry()
        {
            using (var entities = new GarvedexEntities())
            {
                _ = entities.Database.Connection;
            }
            System.IO.Directory.CreateDirectory(Garvedex.Global.Definintions.Instance.LogFileFolderPathLogger);
        }
    }
}
