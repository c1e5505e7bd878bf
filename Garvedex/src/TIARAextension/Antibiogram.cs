/*
 * Plain data holder that pairs a pathogen string with a list of Resistance entries.
 */
using System.Collections.Generic;
namespace Garvedex.TIARAextension
{
    public class Antibiogram
    {
        public string Pathogen { get; set; }

        public List<Resistance> ResitList { get; set; }
    }
}
