/*
 * Holds two integer flags: zero for no information, one to show it.
 */
namespace Garvedex.ViewModels
{
    /// <summary>
    /// Konstanten
    /// </summary>
    public static class ErrInfo
    {
        public const int NoInfo = 0;
        public const int ShowInfo = 1;
    }
}
