/*
 * Holds a machine's name, room, comment and unit, with MinValue and MaxValue stored as strings, so
 * any numeric comparison must parse them first.
 */
namespace Garvedex.Data
{
    using System;
    
    public partial class LookupBioMachines
    {
        public int LookupMachineID { get; set; }
        public string Name { get; set; }
        public string Unit { get; set; }
        public string MinValue { get; set; }
        public string MaxValue { get; set; }
        public string Room { get; set; }
        public string Comment { get; set; }
        public Nullable<int> UnitID { get; set; }
    }
}
