/*
 * Runs an async delegate to completion from synchronous code. It starts the delegate through a
 * factory bound to the default thread-pool scheduler, unwraps the inner task and blocks on its
 * result.
 */
using System;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Threading.Tasks;

namespace TorreRix.Engine.Core.Tools
{
    public static class AsyncTools
    {
        /// <summary>
        /// Because the delegate starts on TaskScheduler.Default, its code runs on a pool thread
        /// rather than in the caller's synchronization context, and GetResult rethrows the task's
        /// exception directly rather than wrapped in an AggregateException.
        /// </summary>
        private static readonly TaskFactory _myTaskFactory = new TaskFactory(CancellationToken.None, TaskCreationOptions.None, TaskContinuationOptions.None, TaskScheduler.Default);
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static void RunSync(Func<Task> task)
            => _myTaskFactory.StartNew(task).Unwrap().GetAwaiter().GetResult();
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static TResult RunSync<TResult>(Func<Task<TResult>> task)
            => _myTaskFactory.StartNew(task).Unwrap().GetAwaiter().GetResult();
    }
}
