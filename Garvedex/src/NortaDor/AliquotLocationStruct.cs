/*
 * Carries an aliquot's storage location; DataDeploying reads only Temperatur from it and turns it
 * into the exported temperature entry.
 */
namespace Garvedex.NortaDor
{
    public class AliquotLocationStruct
    {
        public int AliquotID { get; set; }
        public int AliquotTypeID { get; set; }
        public string Description { get; set; }
        public int LocationID { get; set; }
        public string LocationDescription { get; set; }
        public string Temperatur { get; set; }
    }
}
