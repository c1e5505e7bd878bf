/*
 * Three connection kinds, w_match, express and develop, numbered zero to two.
 */
namespace Garvedex.TIARAextension
{
    public enum ConnType
    {
        w_match,
        express,
        develop
    }
}
