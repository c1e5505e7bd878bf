namespace Garvedex.Data
{
    public partial class ShortPatientInfo
    {
    }
}
