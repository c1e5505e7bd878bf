using System;

namespace Garvedex.Environment
{
    /// <summary>
    /// Each helper catches every exception, logs it and continues. A failing call never propagates
    /// to the caller.
    /// </summary>
    public static class Handling
    {
        /// <summary>
        /// If an exception occurs inside the specified the function, the exception is handled and the function returns the specified default value instead.
        /// </summary>
        /// <param name="func">The function.</param>
        /// <param name="defaultValue">The value to return if an exception is caught.</param>
        /// <returns></returns>
        public static T HandleException<T>(Func<T> func, T defaultValue)
        {
            try
            {
                // When the function succeeds, its result is returned even if it equals
                // defaultValue, so callers cannot tell success from failure by the value.
                return func.Invoke();
            }
            catch (Exception ex)
            {
                Logger.Log(ex);
            }
            return defaultValue;
        }

        /// <summary>
        /// If an exception occurs inside the specified the function, the exception is handled and the function returns the specified default value instead.
        /// </summary>
        /// <param name="action">The action.</param>
        /// <param name="successValue">The value to return if the action is executed without error.</param>
        /// <param name="defaultValue">The value to return if an uncaught exception occurs.</param>
        /// <returns></returns>
        public static T HandleException<T>(Action action, T successValue, T defaultValue)
        {
            try
            {
                action();
                // successValue is returned only when the action completes without throwing.
                return successValue;
            }
            catch (Exception ex)
            {
                Logger.Log(ex);
            }
            return defaultValue;
        }

        /// <summary>
        /// Returns the function's result, or false after logging when it throws.
        /// </summary>
        public static bool HandleException(Func<bool> func) => HandleException(func, false);

        /// <summary>
        /// If an exception occurs inside the specified the function, the exception is handled and logged.
        /// </summary>
        /// <typeparam name="T">The result type of the function.</typeparam>
        /// <param name="func">The function to call.</param>
        public static void HandleException<T>(Func<T> func) => HandleException(() => { var result = func.Invoke(); });
        /// <summary>
        /// If an exception occurs inside the specified the action, the exception is handled and logged.
        /// </summary>
        /// <param name="action">The action to call.</param>
        public static bool HandleException(Action action)
        {
            try
            {
                action();
                return true;
            }
            catch (Exception ex)
            {
                // The exception is logged and swallowed; false tells the caller that the action
                // did not complete.
                Logger.Log(ex);
            }
            return false;
        }
    }
}
