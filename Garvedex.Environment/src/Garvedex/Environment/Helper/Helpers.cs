using System;

namespace Garvedex.Environment.Helper
{
    /// <summary>
    /// Lower-case and mixed-case members are distinct enum values with their own numbers, so code
    /// that compares them must treat AND, and and And as the same operator itself.
    /// </summary>
    public enum LogicalOperator
    {
        /// <summary>
        /// and (as enum or function patameter (same result as LogicalOperator.AND)
        /// </summary>
        AND = 0,
        /// <summary>
        /// or (as enum or function patameter (same result as LogicalOperator.OR)
        /// </summary>
        OR,
        /// <summary>
        /// and (as function patameter or same result as LogicalOperator.AND)
        /// </summary>
        and,
        /// <summary>
        /// or (as function parameter or same result as LogicalOperator.OR)
        /// </summary>
        or,
        /// <summary>
        /// and (as an enum it means the same as LogicalOperator.AND)
        /// </summary>
        And,
        /// <summary>
        /// or (as an enum it means the same as LogicalOperator.OR)
        /// </summary>
        Or,
        /// <summary>
        /// XOR has no alias members, unlike AND and OR.
        /// </summary>
        XOR
    }
    /// <summary>
    /// None is the default value (0), so an uninitialised field means no comparison.
    /// </summary>
    public enum RelationalOperator
    {
        None,
        StartsWith,
        EndsWith,
        Equals,
        Contains
    }
}
