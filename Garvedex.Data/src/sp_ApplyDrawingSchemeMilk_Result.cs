/*
 * Result row that carries one non-nullable AliquotID.
 */
namespace Garvedex.Data
{
    public partial class sp_ApplyDrawingSchemeMilk_Result
    {
        public int AliquotID { get; set; }
    }
}
