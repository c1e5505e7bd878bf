/*
 * Wraps a list of PatDataStruct records under the property patdata.
 */
using System.Collections.Generic;

namespace Garvedex.TIARAextension
{ 
    public class DataStructCollection
    {
        public List<PatDataStruct> patdata { get; set; }
    }
}
