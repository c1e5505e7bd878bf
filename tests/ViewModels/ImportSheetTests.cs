/*
 * Runs the non-public sheet import methods of an ImportModuleViewModel built without its
 * constructor, feeding them MemorySheet objects and an entity context held in memory.
 * MemoryFactory hands out transparent proxies of one MemoryContext, whose Invoke answers the set
 * getters with MemorySet lists kept per entity type. Entities added by the location import are
 * therefore seen by the box import. Between the two imports the test sets the saved location's ID,
 * then checks how boxes find their location through ImportedID.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data.Entity;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;
using System.Runtime.Remoting.Messaging;
using System.Runtime.Remoting.Proxies;
using System.Runtime.Serialization;
using Garvedex.Data;
using Garvedex.ViewModels;
using Microsoft.Office.Interop.Excel;
using Xunit;

namespace Garvedex.Tests.ViewModels
{
    /// <summary>
    /// The sheet importers on sheets and a context held in memory: Excel and SQL Server are not
    /// on these machines, so the test hands the importer what the two would give it.
    /// </summary>
    public class ImportSheetTests
    {
        [Fact]
        public void Import_LocationsGetTowersAndRacks_BoxesPointAtTheSavedLocation_BlankRowsAreSkipped()
        {
            var context = new MemoryContext();
            // Fields with initializers stay null on an uninitialized object too, so the private
            // factory and the non-public sheet list are written by reflection.
            var vm = (ImportModuleViewModel)FormatterServices.GetUninitializedObject(typeof(ImportModuleViewModel));
            typeof(ImportModuleViewModel).GetField("m_entityFactory", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(vm, new MemoryFactory(context));
            typeof(ImportModuleViewModel).GetProperty("ExcelSheetsList", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(vm, new List<string> { "location", "boxes" });
            vm.TotalCount = 6;
            // The constructor, which starts Excel, is not run, so its field values are set here.
            typeof(ImportModuleViewModel).GetField("NamingAlphabetic").SetValue(vm, "alphabetical");
            typeof(ImportModuleViewModel).GetField("NamingRoman").SetValue(vm, "roman");
            // Calls a non-public method by name with null as its first argument and the sheet as
            // its second; anything it throws arrives wrapped in a TargetInvocationException.
            Func<string, MemorySheet, object> import = (name, sheet) => typeof(ImportModuleViewModel)
                .GetMethod(name, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(vm, new object[] { null, sheet });

            var locations = new MemorySheet("location", new object[,]
            {
                { "LocationPlace", "AmountTowers", "TowerNaming", "AmountRacksPerTower", "NamingRacksPerTower", "ImportedID" },
                { "Freezer 1", 2.0, "roman", 4.0, "alphabetical", 5.0 },
            });
            import("ImportStorageLocationsNew", locations);
            var location = context.Set<LookupBioLocations>().Single();
            Assert.Equal("0,1,2,2,4,1", context.TowersAndRacks.Single());
            // Deleted is set only by MemorySheet.Delete, so this checks that the import called
            // Delete on the sheet after reading it.
            Assert.True(locations.Deleted);

            // Plays the part of the key assigned on save: the box rows refer to the location by
            // its ImportedID 5, and B1 must come out with 17.
            location.LocationID = 17;
            var boxes = new MemorySheet("boxes", new object[,]
            {
                { "BoxName", "LocationID", "ImportedID" },
                { "B1", 5.0, 1.0 },
                { null, null, null },
                { "B2", 9.0, 2.0 },
            });
            import("ImportBoxesNew", boxes);
            // Of the three rows, the blank one is skipped, and B2, whose LocationID 9 matches no
            // imported location, is not added.
            Assert.Equal(new[] { "B1:17" }, context.Set<DataBioBoxes>().Select(b => b.BoxName + ":" + b.LocationID));
            Assert.Equal(2, vm.BoxesStatus);
            // Row numbers count the header as row 1, so B2, which follows B1 and the blank row, is
            // row 4.
            Assert.Equal(4, vm.ShowSheetErrors("boxes").Single(e => e.AdditionalComment_IsError).row);
            Assert.True(boxes.Deleted);
        }

        /// <summary>
        /// Serves as both Worksheet and Range, so UsedRange and Rows return the sheet itself;
        /// members the imports must not touch throw NotSupportedException.
        /// </summary>
        private sealed class MemorySheet : Worksheet, Range
        {
            private readonly object[,] m_values;

            public MemorySheet(string name, object[,] rows)
            {
                Name = name;
                // Excel returns Value2 of a multi-cell range as an object[,] whose bounds start at
                // 1, so the rows are copied into such an array; for the location sheet, [1,1]
                // holds LocationPlace and [2,6] holds 5.0.
                m_values = (object[,])Array.CreateInstance(typeof(object), new[] { rows.GetLength(0), rows.GetLength(1) }, new[] { 1, 1 });
                for (int r = 0; r < rows.GetLength(0); r++)
                    for (int c = 0; c < rows.GetLength(1); c++)
                        m_values[r + 1, c + 1] = rows[r, c];
            }

            public bool Deleted { get; private set; }
            public string Name { get; set; }
            public Range UsedRange => this;
            public Range Rows => this;
            /// <summary>
            /// Counts the header too, for example 4 for the box sheet.
            /// </summary>
            public int Count => m_values.GetLength(0);
            public dynamic Value2 { get => m_values; set => throw new NotSupportedException(); }
            public void Delete() => Deleted = true;

            public Range Cells => throw new NotSupportedException();
            public Range Columns => throw new NotSupportedException();
            public Range Range => throw new NotSupportedException();
            public object NumberFormat { get; set; }
            public int Row => 1;
            public int Column => 1;
            public dynamic this[object row, object column = null] { get => throw new NotSupportedException(); set => throw new NotSupportedException(); }
            public void SaveAs(string filename) => throw new NotSupportedException();
            public IEnumerator GetEnumerator() => m_values.GetEnumerator();
        }

        internal sealed class MemoryFactory : IEntityFactory
        {
            private readonly MemoryContext m_context;
            public MemoryFactory(MemoryContext context) { m_context = context; }
            /// <summary>
            /// Every call returns a proxy over the same MemoryContext, so all contexts the view
            /// model creates share one set of lists.
            /// </summary>
            public IGarvedexEntities CreateEntities() => (IGarvedexEntities)m_context.GetTransparentProxy();
        }

        /// <summary>
        /// Answers the sets with lists, SaveChanges with 0 and CreateLocationWithTowersRacks by
        /// noting its arguments; any other call fails the test.
        /// </summary>
        internal sealed class MemoryContext : RealProxy
        {
            /// <summary>
            /// Holds one MemorySet per entity type, created on first request and kept for the life
            /// of the context.
            /// </summary>
            private readonly Dictionary<Type, object> m_sets = new Dictionary<Type, object>();

            public MemoryContext() : base(typeof(IGarvedexEntities)) { }

            public List<string> TowersAndRacks { get; } = new List<string>();

            public MemorySet<T> Set<T>() where T : class, new()
            {
                if (!m_sets.TryGetValue(typeof(T), out object set))
                    m_sets[typeof(T)] = set = new MemorySet<T>();
                return (MemorySet<T>)set;
            }

            public override IMessage Invoke(IMessage msg)
            {
                var call = (IMethodCallMessage)msg;
                var method = (MethodInfo)call.MethodBase;
                object result;
                // A member whose return type is IDbSet<T> is answered by calling Set<T> through
                // reflection with the same T.
                if (method.ReturnType.IsGenericType && method.ReturnType.GetGenericTypeDefinition() == typeof(IDbSet<>))
                    result = GetType().GetMethod("Set").MakeGenericMethod(method.ReturnType.GetGenericArguments()).Invoke(this, null);
                else if (method.Name == "CreateLocationWithTowersRacks")
                {
                    // Records all arguments in call order as one comma-separated string, which the
                    // test compares against one expected value.
                    TowersAndRacks.Add(string.Join(",", call.Args));
                    result = 0;
                }
                else if (method.Name == "SaveChanges")
                    result = 0;
                else if (method.Name == "Dispose")
                    result = null;
                else
                    throw new NotSupportedException(method.Name);
                // A call not matched above has already thrown NotSupportedException with the
                // method name; Dispose answers null, so a using block around the context ends
                // normally.
                return new ReturnMessage(result, null, 0, call.LogicalCallContext, call);
            }
        }

        internal sealed class MemorySet<T> : IDbSet<T> where T : class, new()
        {
            private readonly ObservableCollection<T> m_items = new ObservableCollection<T>();

            public ObservableCollection<T> Local => m_items;
            public T Add(T entity) { m_items.Add(entity); return entity; }
            public T Attach(T entity) => Add(entity);
            public T Remove(T entity) { m_items.Remove(entity); return entity; }
            public T Create() => new T();
            public TDerived Create<TDerived>() where TDerived : class, T => Activator.CreateInstance<TDerived>();
            /// <summary>
            /// Any lookup by key fails the test; the importer must query the set instead.
            /// </summary>
            public T Find(params object[] keyValues) => throw new NotSupportedException();
            public Type ElementType => typeof(T);
            /// <summary>
            /// Expression and Provider come from AsQueryable over the collection, so Where, Single
            /// and similar queries run as LINQ to Objects over the current items.
            /// </summary>
            public Expression Expression => m_items.AsQueryable().Expression;
            public IQueryProvider Provider => m_items.AsQueryable().Provider;
            public IEnumerator<T> GetEnumerator() => m_items.GetEnumerator();
            IEnumerator IEnumerable.GetEnumerator() => m_items.GetEnumerator();
        }
    }
}
