/*
 * Declares an empty public helper class that has no members or state.
 */
namespace Garvedex.Environment.DRAROTEC_VELNOVO
{
    public class DrarotecVelnovoHelper
    {
        
    }
}
