using Garvedex.TPHIVextension;
using System.Collections.Generic;

namespace Garvedex.TIARAextension
{
    /// <summary>
    /// Output rows together with their variable descriptions.
    /// </summary>
    public class OutputStructs
    {
        public List<RowStruct> Pstr { get; set; }

        public List<VariableStruct> Vartructs { get; set; }
    }

    /// <summary>
    /// One patient's survey data and Garvedex data, keyed by PID.
    /// </summary>
    public class RowStruct
    {
        public string PID { get; set; }
        public PatDataStruct SurveyData { get; set; }
        public PatDataStruct GarvedexData { get; set; }

    }
}
