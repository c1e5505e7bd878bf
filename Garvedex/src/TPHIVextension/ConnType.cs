/*
 * Three connection kinds, plus MsSqlLocal and MsSqlRemote sharing express's and w_match's values.
 */
namespace Garvedex.TPHIVextension
{
    public enum ConnType
    {
        w_match,
        express,
        develop,
        MsSqlLocal = express,
        MsSqlRemote = w_match
    }
}
