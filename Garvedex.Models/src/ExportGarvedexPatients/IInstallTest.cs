/*
 * Contract for one check whose Test call reports its outcome as a bool.
 */
namespace Garvedex.Models.ExportGarvedexPatients
{
    public interface IInstallTest
    {
         bool Test();
    }
}
