namespace Garvedex.TPHIVextension
{
    /// <summary>
    /// Selects which connection target the extension uses.
    /// </summary>
    public enum ConnType
    {
        w_match,
        express,
        develop
    }
}
