using System.Collections.Generic;

namespace Garvedex.TPHIVextension
{
    /// <summary>
    /// One variable of a survey file: its position in the file, name, label, data type and code list.
    /// </summary>
    public class VariableStruct
    {
        public int Index { get; set; }
        public string Name { get; set; }
        public string Label { get; set; }
        public string DataType { get; set; }
        public List<CodeStruct> Codes { get; set; }
    }
}
