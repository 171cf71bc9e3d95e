using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Threading;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Preferences;
using Android.Provider;
using Android.Support.V4.App;
using Android.Widget;
using TorreRix.AndroidMobile.Controls;
using TorreRix.Engine;
using TorreRix.Engine.Core;
using TorreRix.Engine.Core.Enums.Forms;
using TorreRix.Engine.Core.Interfaces;
using TorreRix.Engine.Core.Tools;
using TorreRix.Engine.Enums.Forms;
using Java.IO;
using Java.Lang;
using RuntimeException = Java.Lang.RuntimeException;
using Exception = System.Exception;
using Fragment = Android.Support.V4.App.Fragment;
using FragmentTransaction = Android.Support.V4.App.FragmentTransaction;
using TorreRix.Engine.Core.ExtensionMethods;

namespace TorreRix.AndroidMobile.Tools
{
    /// <summary>
    /// Singleton for a global access to the main activity handler
    /// </summary>
    internal sealed class AndroidContext
    {
        #region Instance

        /// <summary>
        /// Singleton lazy instance
        /// </summary>
        private static readonly Lazy<AndroidContext> Lazy = new Lazy<AndroidContext>(() => new AndroidContext());

        /// <summary>
        /// The singleton instance
        /// </summary>
        public static AndroidContext Instance => AndroidContext.Lazy?.Value;

        #endregion

        #region Properties

        /// <summary>
        /// Handler to the main activity
        /// </summary>
        private MainActivity mainActivity;
        /// <summary>
        /// Reading this property before it is assigned throws instead of returning null, so any
        /// caller that compares MainActivity to null must be prepared for the exception.
        /// </summary>
        public MainActivity MainActivity
        {
            get
            {
                if (mainActivity == null)
                    throw new NullReferenceException(
                        "Main activity is not set into AndroidContext. Please set this property on 'onCreate' method of MainActivity");
                return mainActivity;
            }

            set => mainActivity = value;
        }

        /// <summary>
        /// Standard density is 240
        /// </summary>
        public const int StandardAndroidDensity = 240;

        /// <summary>
        /// The current WorkflowService
        /// </summary>
        internal AndroidWorkflowService.AndroidWorkflowServiceBinder ServiceBinder { get; set; }

        #endregion

        #region Constructors

        /// <summary>
        /// Private constructor to avoid external creation
        /// </summary>
        private AndroidContext()
        {
        }

        #endregion

        #region Methods

        #region Static methods

        /// <summary>
        /// Get the shared preferences
        /// </summary>
        /// <returns></returns>
        public ISharedPreferences GetSharedPreferences()
        {
            //Android Q doesn't support Preferences storage anymore in the ResourcesManagement, fall back on preferences
            if ((int) Build.VERSION.SdkInt >= 29) return Instance.MainActivity.GetPreferences(FileCreationMode.Private);
            return PreferenceManager.GetDefaultSharedPreferences(AndroidContext.GetAndroidContentContext());
        }

        /// <summary>
        /// Get the current fragment in its frame
        /// </summary>
        public Fragment GetCurrentFragment()
        {
            return MainActivity.SupportFragmentManager.FindFragmentById(Resource.Id.FragmentFrame);
        }

        /// <summary>
        /// Remove the splashscreen
        /// </summary>
        public void RemoveSplashScreen()
        {
            // The lookup and RemoveAllViews must run on the UI thread, and this call blocks the
            // caller until they are done.
            this.RunOnUiThreadSync(() =>
            {
                //Remove the splashscreen that is forget at an application start
                var mainFrame =
                    (FrameLayout) ((Activity) MainActivity).Window.DecorView.RootView.FindViewById(
                        Resource.Id.FragmentFrame);
                mainFrame.RemoveAllViews();
            });
        }

        /// <summary>
        /// Replace the fragment in the frame
        /// </summary>
        /// <param name="newFragment"></param>
        /// <param name="animation"></param>
        /// <param name="addToBackStack"></param>
        public void SwitchFragment(Fragment newFragment, bool addToBackStack = false,
            FormTransitionAnimationEnum animation = FormTransitionAnimationEnum.None)
        {
            // The transaction is opened on whichever thread calls this method; nothing here
            // dispatches it to the UI thread.
            FragmentTransaction ft = MainActivity.SupportFragmentManager.BeginTransaction();

            //If animation is required
            switch (animation)
            {
                // The four resources are enter, exit, pop-enter and pop-exit, so a back-stack pop
                // plays the mirror of the forward animation.
                case FormTransitionAnimationEnum.FromRightToLeft:
                    ft.SetCustomAnimations(Resource.Animation.slide_in_left, Resource.Animation.slide_out_right,
                        Resource.Animation.slide_in_right, Resource.Animation.slide_out_left);
                    break;
                // This case swaps the resource pairs of RightToLeft, so its forward and back
                // directions are the reverse of that case.
                case FormTransitionAnimationEnum.FromLeftToRight:
                    ft.SetCustomAnimations(Resource.Animation.slide_in_right, Resource.Animation.slide_out_left,
                        Resource.Animation.slide_in_left, Resource.Animation.slide_out_right);
                    break;
                // Any other enum value also skips SetCustomAnimations, so the replacement is not
                // animated.
                case FormTransitionAnimationEnum.None:
                    break;
            }

            //Replace the fragment
            ft.Replace(Resource.Id.FragmentFrame, newFragment);

            //Add to the backstack if asked
            if (addToBackStack)
                ft.AddToBackStack(null);

            //Commit it
            ft.CommitAllowingStateLoss();
        }

        /// <summary>
        /// Add immediately a fragment in the frame
        /// </summary>
        /// <param name="newFragment"></param>
        /// <param name="tag"></param>
        public void AddFragment(Fragment newFragment, string tag)
        {
            // Add keeps whatever fragment is already in the frame and stacks the new one on top
            // under the given tag.
            FragmentTransaction ft = MainActivity.SupportFragmentManager.BeginTransaction();

            ft.Add(Resource.Id.FragmentFrame, newFragment, tag);
            //Commit it
            ft.Commit();
        }

        /// <summary>
        /// Remove the specified fragment
        /// </summary>
        /// <param name="fragment"></param>
        public void RemoveFragment(Fragment fragment)
        {
            // Commit, unlike CommitAllowingStateLoss in SwitchFragment, throws if the activity has
            // already saved its state.
            FragmentTransaction ft = MainActivity.SupportFragmentManager.BeginTransaction();

            ft.Remove(fragment);
            //Commit it
            ft.Commit();
        }

        /// <summary>
        /// Get the right looper, cannot be null since Android 5.0 in Xamarin Android
        /// </summary>
        /// <returns></returns>
        internal static Looper GetLooper()
        {
            // A thread without a looper gets the main looper, so work posted to the result can end
            // up on the UI thread.
            return Looper.MyLooper() ?? Looper.MainLooper;
        }

        /// <summary>
        /// Get the current context to take into account regain of services
        /// </summary>
        /// <returns></returns>
        internal static Context GetAndroidContentContext()
        {
            // Both the unset-activity exception from the MainActivity getter and a finishing
            // activity lead to the application context below.
            try
            {
                var mainActivity = AndroidContext.Instance.MainActivity;
                if (!mainActivity.IsFinishing)
                    return mainActivity;
            }
            catch (RuntimeException ex)
            {
                ex.IgnoreThisException();
            }
            catch (Exception ex)
            {
                ex.IgnoreThisException();
            }

            // This context is not an activity, so a caller that needs activity features, such as
            // showing a window, may fail with it.
            return global::Android.App.Application.Context;
        }

        /// <summary>
        /// Find the first task where the intent component has specified class name, if anything crash, cannot do anything special
        /// </summary>
        internal static void KillTaskByIntentComponentClassName(string className)
        {
            try
            {
                // Any failure in here is only logged, so a caller cannot tell whether a task was
                // finished.
                var activityManager = (ActivityManager) GetAndroidContentContext().GetSystemService(Context.ActivityService);

                if (activityManager == null || activityManager.AppTasks == null)
                    return;

                foreach (var appTask in activityManager.AppTasks)
                {
                    // The match is a case-insensitive suffix test, so "Main" would match both
                    // "x.MainActivity"-ending names and any class name ending in "main". Every
                    // matching task is finished, not only the first.
                    if (appTask.TaskInfo?.BaseIntent?.Component?.ClassName != null &&
                        appTask.TaskInfo.BaseIntent.Component.ClassName.SafeToLower().EndsWith(className.SafeToLower()))
                        appTask.FinishAndRemoveTask();
                }
            }
            catch (Exception ex)
            {
                LoggingTools.LogError($"{nameof(AndroidContext)}::{nameof(KillTaskByIntentComponentClassName)}({className})", ex);
            }
        }

        #endregion

        #region Action methods

        /// <summary>
        /// <para>Invokes an action by dispatching it to the appropriate thread,</para>
        /// <para>either synchronously (the method waits until the action is completed)</para>
        /// <para>or asynchronously (the method returns immediately).</para>
        /// </summary>
        /// <param name="action">Action to invoke</param>
        /// <param name="runAsynchronously">If <c>true</c>, runs the action asynchronously</param>
        /// <returns></returns>
        public IWorkflowResponse RunOnUiThread(Action action, bool runAsynchronously = false)
        {
            if (runAsynchronously)
                return RunOnUiThreadAsync(action);

            return RunOnUiThreadSync(action);
        }

        /// <summary>
        /// Get the height of the display, return default value if cannot access it since it could throw exception in non-modal windows
        /// </summary>
        public int GetDisplayHeightPixels()
        {
            // The fallback is returned unchanged when the UI-thread read fails, because DoNothing
            // discards the failed response.
            var toReturn = 1794;
            RunOnUiThreadSync(() => toReturn = MainActivity.Resources.DisplayMetrics.HeightPixels).DoNothing();
            return toReturn;
        }

        /// <summary>
        /// Get the width of the display, return default value if cannot access it since it could throw exception in non-modal windows
        /// </summary>
        public int GetDisplayWidthPixels()
        {
            var toReturn = 1080;
            RunOnUiThreadSync(() => toReturn = MainActivity.Resources.DisplayMetrics.WidthPixels).DoNothing();
            return toReturn;
        }

        /// <summary>
        /// Get the displayMetrics.densityDpi
        /// </summary>
        public float GetDisplayDensityDpi()
        {
            var toReturn = 420f;
            // DensityDpi is an enum and goes through int to reach the float; the fallback 420
            // pairs with the logical density fallback 2.625, since 420 / 160 = 2.625.
            RunOnUiThreadSync(() => toReturn = (int)MainActivity.Resources.DisplayMetrics.DensityDpi).DoNothing();
            return toReturn;
        }

        /// <summary>
        /// Get the displayMetrics.density
        /// </summary>
        public float GetDisplayLogicalDensity()
        {
            var toReturn = 2.625f;
            RunOnUiThreadSync(() => toReturn = MainActivity.Resources.DisplayMetrics.Density).DoNothing();
            return toReturn;
        }

        /// <summary>
        /// Can we install an APK? Need a special user preference
        /// </summary>
        /// <returns></returns>
        public bool IsNonGooglePlayApplicationAllowed()
        {
            // Below API 17 the install flag is read from Settings.Secure, and from API 17 up to 20
            // it is read from Settings.Global. A missing setting reads as 0, which means not
            // allowed.
            if ((int)Build.VERSION.SdkInt < 17) //OS 4.2
            { 
                return Settings.Secure.GetInt(MainActivity.ApplicationContext.ContentResolver, "install_non_market_apps", 0) == 1;
            }
            if ((int)Build.VERSION.SdkInt < 21) //OS 5
            { 
                return Settings.Global.GetInt(MainActivity.ApplicationContext.ContentResolver, "install_non_market_apps", 0) == 1;
            }
            // From API 26 the answer is the per-app permission from the package manager.
            if ((int)Build.VERSION.SdkInt >= 26) //OS 8
            { 
                return MainActivity.ApplicationContext.PackageManager.CanRequestPackageInstalls();
            }

            // API levels 21 to 25 are reported as allowed without any check.
            return true;
        }

        /// <summary>
        /// Get the application version code
        /// </summary>
        public int GetApplicationVersionCode()
        {
            // Below API 28 the int VersionCode is used. From API 28 the long value is cast to int,
            // so a version code above int.MaxValue would wrap around.
            if ((int)Build.VERSION.SdkInt < 28) return MainActivity.ApplicationContext.PackageManager.GetPackageInfo(MainActivity.ApplicationContext.PackageName, 0).VersionCode;
                
            return (int)MainActivity.ApplicationContext.PackageManager.GetPackageInfo(MainActivity.ApplicationContext.PackageName, 0).LongVersionCode;
        }
        
        /// <summary>
        /// Get the application version name
        /// </summary>
        public string GetApplicationVersionName()
        {
            return MainActivity.ApplicationContext.PackageManager.GetPackageInfo(MainActivity.ApplicationContext.PackageName, 0).VersionName;
        }
        
        /// <summary>
        /// GetTempFile
        /// </summary>
        public WorkflowResponse<File> GetTempFile(string extension, string forcedFilename = null)
        {
            try
            {
                // The match is exact and case-sensitive: ".PNG" or "png" without the dot is not
                // treated as an image.
                var imageFormat = extension == ".png" || extension == ".jpg" || extension == ".bmp" || extension == ".gif";

                // A given forcedFilename is used as is, so the same name returns the same path and
                // can overwrite an earlier file.
                var tempFile = forcedFilename ?? Guid.NewGuid().ToString();
                
                File feedbackFile;
                var requestedNewFilename = tempFile + extension;
                
                // From API 24, images go to the app's external Pictures folder and are made
                // readable and writable by everyone; everything else goes to the external cache.
                if (imageFormat && (int)Build.VERSION.SdkInt >= 24)
                {
                    // Only a File path is built here. Nothing is created on disk, and
                    // GetExternalFilesDir can return null when external storage is not available.
                    feedbackFile = new File(MainActivity.ApplicationContext.GetExternalFilesDir(global::Android.OS.Environment.DirectoryPictures), requestedNewFilename);
                    feedbackFile.SetWritable(true, false);
                    feedbackFile.SetReadable(true, false);
                }
                else
                {
                    feedbackFile = new File(CacheFilesDirectoryPath, requestedNewFilename);
                }
                
                return new WorkflowResponse<File>()
                {
                    Data = feedbackFile,
                    Succeeded = true
                };
            }
            catch (System.Exception ex)
            {
                WorkflowEngine.PlatformSpecific.LogError(null, nameof(GetTempFile), ex);
                return new WorkflowResponse<File>(ex);
            }
        }

        #endregion
        
        #region Private static helpers

        /// <summary>
        /// <para>Invokes an action by dispatching it to the appropriate thread,</para>
        /// <para>either synchronously (the method waits until the action is completed)</para>
        /// <para>or asynchronously (the method returns immediately).</para>
        /// </summary>
        /// <param name="action">Action to invoke</param>
        private IWorkflowResponse RunOnUiThreadSync(Action action)
        {
            try
            {
                //special case if we are on the UI thread already
                if (AndroidContext.IsMainThread())
                {
                    // On the UI thread the action runs inline. Posting it and then waiting would
                    // deadlock, because the posted action could never run while this thread waits.
                    action();
                    return new WorkflowResponse(true);
                }

                var remoteCommandDoneEvent = new AutoResetEvent(false);
                Exception catchedException = null;

                try
                {
                    MainActivity.RunOnUiThread(() =>
                    {
                        try
                        {
                            action();
                        }
                        catch (Exception ex)
                        {
                            catchedException = ex;
                        }

                        // Set runs even when the action throws. Otherwise WaitOne below would
                        // block the caller forever.
                        remoteCommandDoneEvent.Set();
                    });
                }
                catch (Exception ex)
                {
                    // If posting itself fails, the event is released here so the wait below
                    // returns at once.
                    remoteCommandDoneEvent.Set();
                    catchedException = ex;
                }

                remoteCommandDoneEvent.WaitOne();

                if (catchedException != null)
                    return new WorkflowResponse(catchedException);

                return new WorkflowResponse(true);
            }
            catch (Exception ex)
            {
                return new WorkflowResponse(ex);
            }
        }

        /// <summary>
        /// <para>Invokes an action by dispatching it to the appropriate thread,</para>
        /// <para>either synchronously (the method waits until the action is completed)</para>
        /// <para>or asynchronously (the method returns immediately).</para>
        /// </summary>
        /// <param name="action">Action to invoke</param>
        private IWorkflowResponse RunOnUiThreadAsync(Action action)
        {
            if (action == null)
                throw new ArgumentNullException(nameof(action));

            // The posted action normally runs after this method returns, so an exception it throws
            // is stored too late to be reported. Only a failure of the posting call itself reaches
            // the response.
            Exception catchedException = null;

            try
            {
                MainActivity.RunOnUiThread(() =>
                {
                    try
                    {
                        action();
                    }
                    catch (Exception ex)
                    {
                        catchedException = ex;
                    }
                });
            }
            catch (Exception ex)
            {
                catchedException = ex;
            }

            if (catchedException != null)
                return new WorkflowResponse(catchedException);

            return new WorkflowResponse(true);
        }

        /// <summary>
        /// Tells if the current thread is the main thread
        /// </summary>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        internal static bool IsMainThread()
        {
            // This compares this thread's looper with the main one; a thread without a looper is
            // never the main thread.
            return (Looper.MainLooper == Looper.MyLooper());
        }

        #endregion

        #region Properties

        /// <summary>
        /// Cache path, automatically cleared by the system as soon as needed
        /// </summary>
        public string CacheFilesDirectoryPath => MainActivity.ExternalCacheDir.Path;

        #endregion

        #region API Navigation bar

        internal static double GetNavigationBarHeight()
        {
            // In portrait the long side is height, so the variable named width holds the screen
            // length along the orientation.
            var width = (Instance.MainActivity.RequestedOrientation == global::Android.Content.PM.ScreenOrientation.Portrait) ?
                Instance.MainActivity.Application.ApplicationContext.Resources.DisplayMetrics.HeightPixels :
                Instance.MainActivity.Application.ApplicationContext.Resources.DisplayMetrics.WidthPixels;

            // This is integer division. For example, 1794 px at 420 dpi gives 4, and the result is
            // 1794 / 17.0 ≈ 105.5.
            var screenWidth = width / (int)Instance.MainActivity.Application.ApplicationContext.Resources.DisplayMetrics.DensityDpi;
            return width / (13.0 + screenWidth);
        }

        #endregion

        #endregion
    }
}
