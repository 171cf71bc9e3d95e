/*
 * Queues actions onto an Android looper through a Handler, now or after a delay. Uses the calling
 * thread's looper if it has one, otherwise the main looper. Exceptions from the action or from
 * posting are caught and dropped.
 */
using System;
using Android.App;
using Android.Content;
using Android.Graphics;
using Android.OS;
using Android.Views;

namespace TorreRix.DocumentScanner.Android
{
    public static partial class AndroidTools
    {
        internal static bool PostToMainLooperDelayed(Action action, long delayMilis)
        {
            var successfull = false;

            try
            {
                // The lambda runs later on the looper thread; the delay is in milliseconds, as
                // Handler.PostDelayed expects.
                new Handler(GetMainOrCurrentLooper()).PostDelayed(() =>
                {
                    try
                    {
                        // A null action is skipped but still marks success.
                        if (action != null)
                        {
                            action();
                        }

                        successfull = true;
                    }
                    catch (Exception)
                    {
                    }
                }, delayMilis);
            }
            catch (Exception)
            {
            }

            return successfull;
        }

        internal static bool PostToMainLooper(Action action)
        {
            var successfull = false;

            try
            {
                new Handler(GetMainOrCurrentLooper()).Post(() =>
                {
                    try
                    {
                        if (action != null)
                        {
                            action();
                        }

                        successfull = true;
                    }
                    catch (Exception)
                    {
                    }
                });
            }
            catch (Exception)
            {
            }

            return successfull;
        }

        /// <summary>
        /// A thread with its own looper keeps that looper; a plain worker thread, where MyLooper
        /// returns null, falls back to the main looper.
        /// </summary>
        internal static Looper GetMainOrCurrentLooper()
        {
            return Looper.MyLooper() ?? Looper.MainLooper;
        }
    }
}
