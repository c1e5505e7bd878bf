/*
 * Defines shared integer status codes for nothing, okay and errors, plus enums that choose how
 * samples or aliquots are grouped and what state a box has.
 */
using Garvedex.Data;

namespace Garvedex.ViewModels
{
    public static class StatusMode
    {
        public const int Nothing = 0;
        public const int Okay = 1;
        public const int Errors = 2;
    }

    public enum SampleGroupingEnum
    {
        None = 0,
        Date = 1,
        Visit = 2,
        VisitExpression = 3,
        /// <summary>
        /// Milk exists only for samples; the other grouping values match AliquotGroupingEnum.
        /// </summary>
        Milk = 4
    }

    public enum AliquotGroupingEnum
    {
        None = 0,
        Date = 1,
        Visit = 2,
        VisitExpression = 3
    }

    public enum BoxProperty
    {
        Activated = 0,
        Full = 1,
        None = 2 // default
    }
}
