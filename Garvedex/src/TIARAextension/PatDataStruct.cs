/*
 * Plain data holder that links a PID string to sample rows, where each row is a list of ValueCell
 * entries.
 */
using Garvedex.TPHIVextension;
using System.Collections.Generic;

namespace Garvedex.TIARAextension
{
    public class PatDataStruct
    {
        public string PID { get; set; }
        public List<List<ValueCell>> SampleRows { get; set; }
    }
}
