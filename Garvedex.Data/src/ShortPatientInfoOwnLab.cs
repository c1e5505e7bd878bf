namespace Garvedex.Data
{
    public partial class ShortPatientInfoOwnLab
    {
    }
}
