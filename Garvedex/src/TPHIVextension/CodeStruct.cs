/*
 * A mutable pair holding a string Key and a string Value.
 */
namespace Garvedex.TPHIVextension
{
    public class CodeStruct
    {
        public string Key { get; set; }

        public string Value { get; set; }
    }
}
