/*
 * Describes a database for XmlSerializer. DataBase is the root: four scalar elements come first,
 * then repeated child elements for attributes, tables, triggers, procedures, foreign keys,
 * renames, DMS and Reg entries, and each table in turn nests columns, index groups and row
 * contents. XmlElement Order values, not declaration order, fix the sequence of elements in both
 * directions. The remaining classes carry no XML attributes and are plain property holders. The
 * lists are not initialized in any constructor, so they start as null.
 */
namespace BaseUpdateLib
{
    using System;
    using System.Diagnostics;
    using System.Runtime.CompilerServices;
    using System.Xml.Serialization;

    /// <summary>
    /// The XmlRoot name only takes effect when an IndexAttributes is serialized as the document
    /// root. Nested inside dTables, each instance is written under that field's element name,
    /// "Indices".
    /// </summary>
    [XmlRoot(ElementName="IndexColumn")]
    public class IndexAttributes
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private System.Collections.Generic.List<Idx> indexColumn;

        public IndexAttributes()
        {
        }

        /// <summary>
        /// With XmlElement on a list, each Idx becomes a repeated "Index" element directly inside
        /// the parent, with no wrapper element. A null list writes no such elements.
        /// </summary>
        [XmlElement(Order=0, ElementName="Index")]
        public System.Collections.Generic.List<Idx> IndexColumn
        {
            get
            {
                return this.indexColumn;
            }
            set
            {
                this.indexColumn = value;
            }
        }
    }

    /// <summary>
    /// This type differs from DTables further down only by letter case. C# treats the two as
    /// distinct, unrelated types.
    /// </summary>
    [XmlRoot(ElementName="dTables")]
    public class dTables
    {
        /// <summary>
        /// Public fields are serialized alongside properties. Orders 4 to 6 place them after the
        /// properties numbered 0 to 3, so a table is written as TableDomain, TableName, Valid,
        /// Contents, Column, Indices, RowContents.
        /// </summary>
        [XmlElement(Order=4, ElementName="Column")]
        public System.Collections.Generic.List<ColumnAttributes> Column;
        [XmlElement(Order=5, ElementName="Indices")]
        public System.Collections.Generic.List<IndexAttributes> Indices;
        [XmlElement(Order=6, ElementName="RowContents")]
        public FilledRows RowContents;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string tableDomain;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string tableName;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private int valid;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string contents;

        public dTables()
        {
        }

        [XmlElement(Order=0, ElementName="TableDomain")]
        public string TableDomain
        {
            get
            {
                return this.tableDomain;
            }
            set
            {
                this.tableDomain = value;
            }
        }

        [XmlElement(Order=1, ElementName="TableName")]
        public string TableName
        {
            get
            {
                return this.tableName;
            }
            set
            {
                this.tableName = value;
            }
        }

        /// <summary>
        /// Valid is an int, so on reading, the element text must parse as an integer or
        /// deserialization fails.
        /// </summary>
        [XmlElement(Order=2, ElementName="Valid")]
        public int Valid
        {
            get
            {
                return this.valid;
            }
            set
            {
                this.valid = value;
            }
        }

        [XmlElement(Order=3, ElementName="Contents")]
        public string Contents
        {
            get
            {
                return this.contents;
            }
            set
            {
                this.contents = value;
            }
        }
    }

    [XmlRoot(ElementName="DataBase")]
    public class DataBase
    {
        /// <summary>
        /// Every serialized member here, fields and properties alike, carries an Order.
        /// XmlSerializer rejects a type where only some members do, so any new serialized member
        /// needs an Order value too, for example 12 to follow Reg.
        /// </summary>
        [XmlElement(Order=4, ElementName="DatabaseAttribute")]
        public System.Collections.Generic.List<DatabaseAttribute> dAttributes;
        [XmlElement(Order=5, ElementName="Table")]
        public System.Collections.Generic.List<dTables> Table;
        [XmlElement(Order=6, ElementName="Trigger")]
        public System.Collections.Generic.List<TriggerStruct> Trigger;
        [XmlElement(Order=7, ElementName="Procedures")]
        public System.Collections.Generic.List<ProcedureStruct> Procedures;
        [XmlElement(Order=8, ElementName="ForeignKeys")]
        public System.Collections.Generic.List<ForeignKeys> FKeys;
        [XmlElement(Order=9, ElementName="Renames")]
        public System.Collections.Generic.List<RenameElements> Renames;
        [XmlElement(Order=10, ElementName="DMS")]
        public System.Collections.Generic.List<DMScripts> DMS;
        [XmlElement(Order=11, ElementName="Reg")]
        public System.Collections.Generic.List<RegEntries> Reg;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string dataBaseName;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string dataBaseVersion;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string compatibility;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string recoveryMode;

        public DataBase()
        {
        }

        /// <summary>
        /// Order 0 makes DataBaseName the first child element of the root, ahead of the version,
        /// compatibility and recovery mode (orders 1 to 3).
        /// </summary>
        [XmlElement(Order=0, ElementName="DataBaseName")]
        public string DataBaseName
        {
            get
            {
                return this.dataBaseName;
            }
            set
            {
                this.dataBaseName = value;
            }
        }

        [XmlElement(Order=1, ElementName="DataBaseVersion")]
        public string DataBaseVersion
        {
            get
            {
                return this.dataBaseVersion;
            }
            set
            {
                this.dataBaseVersion = value;
            }
        }

        [XmlElement(Order=2, ElementName="Compatibility")]
        public string Compatibility
        {
            get
            {
                return this.compatibility;
            }
            set
            {
                this.compatibility = value;
            }
        }

        [XmlElement(Order=3, ElementName="RecoveryMode")]
        public string RecoveryMode
        {
            get
            {
                return this.recoveryMode;
            }
            set
            {
                this.recoveryMode = value;
            }
        }
    }

    /// <summary>
    /// Pairs an index name with its column list, held as a single string. There are no
    /// serialization attributes, so this type is filled and read only in code.
    /// </summary>
    public class IdxListStruct
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string idxName;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string columns;

        public IdxListStruct()
        {
        }

        public string IdxName
        {
            get
            {
                return this.idxName;
            }
            set
            {
                this.idxName = value;
            }
        }

        public string Columns
        {
            get
            {
                return this.columns;
            }
            set
            {
                this.columns = value;
            }
        }
    }

    /// <summary>
    /// Holds a source database name, a target database name and a version, all as plain strings
    /// with no validation or defaults.
    /// </summary>
    public class DBases
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string databaseName;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string targetbaseName;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string databaseVersion;

        public DBases()
        {
        }

        public string DatabaseName
        {
            get
            {
                return this.databaseName;
            }
            set
            {
                this.databaseName = value;
            }
        }

        public string TargetbaseName
        {
            get
            {
                return this.targetbaseName;
            }
            set
            {
                this.targetbaseName = value;
            }
        }

        public string DatabaseVersion
        {
            get
            {
                return this.databaseVersion;
            }
            set
            {
                this.databaseVersion = value;
            }
        }
    }

    /// <summary>
    /// Describes one table by database, schema, name and primary-key name, plus the primary-key IDs
    /// to insert, held as one string.
    /// </summary>
    public class DTables
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string databaseName;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string tableScheme;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string tableName;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string primKeyName;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string primIDsToInsert;

        public DTables()
        {
        }

        public string DatabaseName
        {
            get
            {
                return this.databaseName;
            }
            set
            {
                this.databaseName = value;
            }
        }

        public string TableScheme
        {
            get
            {
                return this.tableScheme;
            }
            set
            {
                this.tableScheme = value;
            }
        }

        public string TableName
        {
            get
            {
                return this.tableName;
            }
            set
            {
                this.tableName = value;
            }
        }

        public string PrimKeyName
        {
            get
            {
                return this.primKeyName;
            }
            set
            {
                this.primKeyName = value;
            }
        }

        public string PrimIDsToInsert
        {
            get
            {
                return this.primIDsToInsert;
            }
            set
            {
                this.primIDsToInsert = value;
            }
        }
    }

    /// <summary>
    /// Has the same five string properties as DTables plus IsIdentity. The two types share no base
    /// type, so converting one into the other means copying each property.
    /// </summary>
    public class InsertTables
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string databaseName;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string tableScheme;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string tableName;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string primKeyName;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string primIDsToInsert;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private bool isIdentity;

        public InsertTables()
        {
        }

        public string DatabaseName
        {
            get
            {
                return this.databaseName;
            }
            set
            {
                this.databaseName = value;
            }
        }

        public string TableScheme
        {
            get
            {
                return this.tableScheme;
            }
            set
            {
                this.tableScheme = value;
            }
        }

        public string TableName
        {
            get
            {
                return this.tableName;
            }
            set
            {
                this.tableName = value;
            }
        }

        public string PrimKeyName
        {
            get
            {
                return this.primKeyName;
            }
            set
            {
                this.primKeyName = value;
            }
        }

        public string PrimIDsToInsert
        {
            get
            {
                return this.primIDsToInsert;
            }
            set
            {
                this.primIDsToInsert = value;
            }
        }

        /// <summary>
        /// Defaults to false until it is set, because the constructor assigns nothing.
        /// </summary>
        public bool IsIdentity
        {
            get
            {
                return this.isIdentity;
            }
            set
            {
                this.isIdentity = value;
            }
        }
    }

    /// <summary>
    /// Declares no members, so creating an instance has no effect beyond allocation.
    /// </summary>
    public class DataStructures
    {
        public DataStructures()
        {
        }
    }
}
