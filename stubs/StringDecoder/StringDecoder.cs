// STAND-IN: the runtime of the string-hiding tool that the shipped build of BaseUpdateLib was
// processed with. That runtime is not part of this repository. This stand-in decodes nothing:
// every call returns an empty string, so code that builds text, SQL or property names from hidden
// strings gets empty pieces (see README, "Stand-ins").

/// <summary>Stand-in for the hidden-string lookup used by DataBaseNamesStruct.</summary>
public static class StringDecoder
{
    /// <summary>Decodes nothing: returns an empty string for every id.</summary>
    public static string Decode(int id) => string.Empty;
}

namespace oHGhFsByhgvX4gt5rc5
{
    /// <summary>Stand-in for the hidden-string lookup used by ServerData, SQLWriting, SQLstrings and TransferClass.</summary>
    public static class lK0HYYBxVePXhhwsYsY
    {
        /// <summary>Decodes nothing: returns an empty string for every id.</summary>
        public static string l4TMWGMEw8(int id) => string.Empty;
    }
}
