/*
 * Names five record kinds: patient, sample, aliquot, process and study.
 */
namespace Garvedex.NortaDor
{
    public enum IDtarget
    {
        Patient,
        Sample,
        Aliquot,
        Process,
        Study,
    }
}
