namespace Privelia.Mobile.Connectors.SignalR
{
    using System;
    using System.Threading.Tasks;

    /// <summary>
    /// Task continuations of the SignalR HTTP client.
    /// </summary>
    internal static class TaskAsyncHelper
    {
        /// <summary>
        /// Continues a successful task with the successor; a failed or cancelled task stays failed or cancelled.
        /// </summary>
        /// <param name="task">The task to continue.</param>
        /// <param name="successor">Makes the result from the task's result.</param>
        /// <returns>The successor's result.</returns>
        public static async Task<TResult> Then<T, TResult>(this Task<T> task, Func<T, TResult> successor)
        {
            // The successor runs without the caller's captured context, so it must not touch the
            // UI. An exception from it faults the returned task.
            return successor(await task.ConfigureAwait(false));
        }
    }
}
