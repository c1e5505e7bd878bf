namespace BaseUpdateLib
{
    using System.Collections.Generic;
    using System.Xml.Serialization;

    /// <summary>
    /// Root of the structure description DB_AutoStruct.xml: one DataBase element per database in
    /// the update package.
    /// </summary>
    [XmlRoot(ElementName = "basedata")]
    public class DataBaseStructure
    {
        [XmlElement(ElementName = "DataBase")]
        public List<DataBase> database;
    }

    /// <summary>Key flags of one column.</summary>
    [XmlRoot(ElementName = "ColumnAttributes")]
    public class KeyAttributes
    {
        public bool IsPrimary { get; set; }
        public bool IsIdentity { get; set; }
        public int IdentityRange { get; set; }
    }

    /// <summary>The rows of a lookup table to insert, by the values of its prime column.</summary>
    [XmlRoot(ElementName = "RowContents")]
    public class FilledRows
    {
        public string PrimeName { get; set; }
        [XmlElement(ElementName = "RowID")]
        public List<string> RowIDs;
    }

    /// <summary>Initial file sizes of a new database.</summary>
    [XmlRoot(ElementName = "DatabaseAttribute")]
    public class DatabaseAttribute
    {
        public int InitialFileSizeKB { get; set; }
        public int InitialLogSizeKB { get; set; }
    }

    [XmlRoot(ElementName = "Trigger")]
    public class TriggerStruct
    {
        [XmlElement(ElementName = "TriggerData")]
        public List<TriggerData> TriggerData;
    }

    /// <summary>One trigger of a table; its script is in the packed trigger list.</summary>
    public class TriggerData
    {
        public string TableScheme { get; set; }
        public string TableName { get; set; }
        public string TriggerName { get; set; }
        public bool Valid { get; set; }
    }

    [XmlRoot(ElementName = "Procedures")]
    public class ProcedureStruct
    {
        [XmlElement(ElementName = "ProcedureData")]
        public List<ProcedureData> ProcedureData;
    }

    /// <summary>One stored procedure or function; its script is in the packed procedure list.</summary>
    public class ProcedureData
    {
        public string ProcedureName { get; set; }
        public bool Valid { get; set; }
    }

    [XmlRoot(ElementName = "ForeignKeys")]
    public class ForeignKeys
    {
        [XmlElement(ElementName = "FK")]
        public List<FK> ForeignKey;
    }

    /// <summary>One foreign key: the source table and column reference a column of RefTable.</summary>
    public class FK
    {
        public string SourceTableScheme { get; set; }
        public string ForeignKeyTable { get; set; }
        public string SourceColumn { get; set; }
        public string RefTableScheme { get; set; }
        public string RefTable { get; set; }
        public string RefColumn { get; set; }
        public bool Check { get; set; }
    }

    [XmlRoot(ElementName = "Renames")]
    public class RenameElements
    {
        [XmlElement(ElementName = "Element")]
        public List<RenameAttributes> Element;
    }

    /// <summary>An element renamed between versions; ElementTypeID 2 is a column.</summary>
    public class RenameAttributes
    {
        public string DatabaseName { get; set; }
        public int ElementTypeID { get; set; }
        public string TableName { get; set; }
        public string ElementName { get; set; }
        public string NewName { get; set; }
    }

    /// <summary>When a packed data-manipulation script runs.</summary>
    public enum ScriptUse
    {
        PostCreation,
        PostInstall,
        PreUpdate,
        PostUpdate
    }

    [XmlRoot(ElementName = "DMS")]
    public class DMScripts
    {
        [XmlElement(ElementName = "Script")]
        public List<ScriptAttributes> Script;
    }

    public class ScriptAttributes
    {
        public string ScriptName { get; set; }
        public ScriptUse ScriptPurpose { get; set; }
        public int OrderID { get; set; }
    }

    [XmlRoot(ElementName = "Reg")]
    public class RegEntries
    {
        [XmlElement(ElementName = "Entry")]
        public List<RegistryAttributes> Entries;
    }

    /// <summary>
    /// A registry value written under HKCU\RegistryPath; Context (Db, SRV, ConStr, CLIG) chooses
    /// what is written, Value names the source database where one is needed.
    /// </summary>
    public class RegistryAttributes
    {
        public string Context { get; set; }
        public string RegistryPath { get; set; }
        public string Key { get; set; }
        public string Value { get; set; }
    }

    public class Trigs
    {
        public string TriggerName { get; set; }
    }

    /// <summary>Tables whose rows come from their own archive.</summary>
    public enum tablesName
    {
        Condition
    }
}
