using System;
using System.Threading;
using System.Threading.Tasks;

namespace Zenlabex.Core.Threading
{
    /// <summary>
    /// Provides helper methods around async.
    /// </summary>
    public static class AsyncHelper
    {
        private static readonly TaskFactory _myTaskFactory = new TaskFactory(CancellationToken.None,
            TaskCreationOptions.None, TaskContinuationOptions.None, TaskScheduler.Default);

        /// <summary>
        /// Run async methods synchron.
        /// </summary>
        /// <typeparam name="TResult">Result type.</typeparam>
        /// <param name="func">Method.</param>
        /// <returns>Result.</returns>
        public static TResult RunSync<TResult>(Func<Task<TResult>> func)
        {
            try
            {
                // StartNew runs func on the default scheduler, so its awaits do not resume on the
                // caller's blocked context. Unwrap waits for the inner task rather than the outer
                // one.
                return _myTaskFactory.StartNew(func).Unwrap().GetAwaiter().GetResult();
            }
            catch (AggregateException ex)
            {
                // Rethrows only the first inner exception.
                throw ex.InnerException;
            }
        }

        /// <summary>
        /// Run async methods synchron.
        /// </summary>
        /// <param name="func">Method.</param>
        /// <returns>Result.</returns>
        public static void RunSync(Func<Task> func)
        {
            try
            {
                _myTaskFactory.StartNew(func).Unwrap().GetAwaiter().GetResult();
            }
            catch (AggregateException ex)
            {
                throw ex.InnerException;
            }
        }
    }
}
