using System;
using Android.Runtime;
using Com.Syncfusion.Navigationdrawer;
using TorreRix.AndroidMobile.Forms;
using TorreRix.AndroidMobile.Layout;
using TorreRix.AndroidMobile.Tools;
using TorreRix.Engine;
using TorreRix.Engine.Core.ExtensionMethods;
using TorreRix.Engine.Core.Interfaces;
using TorreRix.Engine.Forms;
using Android.Widget;
using Android.Content.PM;
using Android.OS;
using Android.Views;
using Java.Interop;

namespace TorreRix.AndroidMobile.Fragments
{
    /// <summary>
    /// Manage each tab content
    /// </summary>
    internal class AndroidWorkflowFragment : AndroidFragment, IBackPressed
    {
        /// <summary>
        /// Gets the view containing all controls
        /// </summary>
        internal View MainView { get; private set; }

        /// <summary>
        /// Layout that receives every control of the form. It becomes the drawer's content view
        /// when a side menu is available, otherwise it is the main view.
        /// </summary>
        internal DispatchLinearLayout ContentView { get; set; } = null;

        /// <summary>
        /// Layout that holds the side menu controls and is bound as the drawer content view.
        /// </summary>
        internal DispatchLinearLayout NavContentView { get; set; } = null;

        /// <summary>
        /// Indicates whether the side navigation drawer is available
        /// </summary>
        internal bool IsNavigationAvailable
        {
            // True only when the menu set-up succeeded and this fragment's drawer exists, so a
            // stale flag cannot expose a null drawer.
            get => isNavigationDrawerInstanciated && navigationDrawer != null;
            set => isNavigationDrawerInstanciated = value;
        }
        /// <summary>
        /// This fragment's own drawer, created when it has a menu; it is then its main view.
        /// </summary>
        internal SfNavigationDrawer navigationDrawer;

        private bool isNavigationDrawerInstanciated = false;

        /// <summary>
        /// Default constructor
        /// </summary>
        public AndroidWorkflowFragment() : base(WorkflowManager.CurrentEngine)
        {
            // With no menu given, Init always falls back to the plain content layout without a
            // drawer.
            Init();
        }

        /// <summary>
        /// Android instantiation constructor
        /// </summary>
        /// <param name="javaReference"></param>
        /// <param name="transfer"></param>
        public AndroidWorkflowFragment(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
            //This constructor can create an instance required by C#
            Engine = WorkflowManager.CurrentEngine;
        }

        /// <summary>
        /// Fragment constructor with specific engine
        /// </summary>
        /// <param name="workflowEngine">Engine used by this Fragment</param>
        /// <param name="menu">Menu configuration</param>
        public AndroidWorkflowFragment(WorkflowEngine workflowEngine, FlowFormAbstract menu = null) : base(workflowEngine)
        {
            Init(menu);
        }

        /// <summary>
        /// Builds both layouts, then decides whether MainView is the drawer or the bare content
        /// layout. MainView is set before OnCreateView returns it.
        /// </summary>
        private void Init(FlowFormAbstract menu = null)
        {
            // All controls added to a form are stored in this internal layout
            try
            {
                ContentView = new DispatchLinearLayout(AndroidContext.GetAndroidContentContext())
                {
                    Orientation = Orientation.Vertical,
                    LayoutParameters = new LinearLayout.LayoutParams(ViewGroup.LayoutParams.MatchParent,
                        ViewGroup.LayoutParams.MatchParent)
                };

                NavContentView = new DispatchLinearLayout(AndroidContext.GetAndroidContentContext())
                {
                    Orientation = Orientation.Vertical,
                    LayoutParameters = new LinearLayout.LayoutParams(ViewGroup.LayoutParams.MatchParent,
                        ViewGroup.LayoutParams.MatchParent)
                };
            }
            catch (Exception e)
            {
                // If the activity context cannot be obtained, the layouts are built on the
                // application context so the fragment still has views.
                e.IgnoreThisException();
                ContentView = new DispatchLinearLayout(global::Android.App.Application.Context.ApplicationContext)
                {
                    Orientation = Orientation.Vertical,
                    LayoutParameters = new LinearLayout.LayoutParams(ViewGroup.LayoutParams.MatchParent,
                        ViewGroup.LayoutParams.MatchParent)
                };
                NavContentView = new DispatchLinearLayout(global::Android.App.Application.Context.ApplicationContext)
                {
                    Orientation = Orientation.Vertical,
                    LayoutParameters = new LinearLayout.LayoutParams(ViewGroup.LayoutParams.MatchParent,
                        ViewGroup.LayoutParams.MatchParent)
                };
            }

            // A side menu needs both a menu form and platform support; otherwise the drawer is
            // skipped and only a warning is logged when the workflow declares a menu form.
            if (menu == null || !WorkflowEngine.PlatformSpecific.IsBurgerMenuSupported())
            {
                if (!string.IsNullOrWhiteSpace(Engine?.Workflow?.MenuForm))
                {
                    LoggingTools.LogWarn("Syncfusion NavigationDrawer is not supported. The side menu will not be accessible.", Engine.CreateWorkflowContext());
                }
                IsNavigationAvailable = false;
            }
            else
            {
                // Each fragment gets its own drawer, sized from its own menu.
                var response = CreateNavigationDrawer(menu);
                if (!response.Succeeded)
                {
                    response.LogAsError();
                    IsNavigationAvailable = false;
                }
                else
                {
                    IsNavigationAvailable = true;
                }
            }

            if (IsNavigationAvailable == true)
            {
                // Uses this fragment's drawer, which was checked as non-null through
                // IsNavigationAvailable.
                MainView = navigationDrawer;
            }
            else
            {
                MainView = ContentView;
            }

            // Runs after MainView is assigned because it pads MainView.
            CipherLabTruncatedScreenPatch();
        }

        private IWorkflowResponse CreateNavigationDrawer(FlowFormAbstract menu)
        {
            // Display width in pixels; with 80 percent on a 1080 px screen the drawer gets 864 px
            // before conversion to dip.
            int width = AndroidContext.Instance.GetDisplayWidthPixels();

            return AndroidContext.Instance.RunOnUiThread(() =>
            {
                navigationDrawer = new SfNavigationDrawer(AndroidContext.GetAndroidContentContext())
                {
                    Position = global::Com.Syncfusion.Navigationdrawer.Position.Left,
                    Transition = global::Com.Syncfusion.Navigationdrawer.Transition.SlideOnTop,
                    DrawerWidth = AndroidExtensionMethods.PixelsToDip(width * (menu.MenuWidthPercent / 100f)),
                    TouchThreshold = FlowFormAbstract.DefaultMenuTouchThreshold,
                    DrawerContentView = NavContentView,
                    ContentView = this.ContentView
                };
            });
        }
        /// <summary>
        /// Adds 8 px of bottom padding only on the CipherLab RS30 in portrait; any failure here is
        /// ignored so it never blocks the screen.
        /// </summary>
        private void CipherLabTruncatedScreenPatch()
        {
            try
            {
                //******************  HACK to prevent the bottom of the screen being cut-off on CipherLab devices  *****
                if (global::Android.OS.Build.Product == "CipherLab_RS30" && AndroidContext.Instance.MainActivity.RequestedOrientation == ScreenOrientation.Portrait)
                {
                    MainView.SetPadding(0, 0, 0, 8);
                }
            }
            catch (Exception e)
            {
                e.IgnoreThisException();
            }
        }
       
        /// <summary>
        ///     Raises the create event.
        /// </summary>
        /// <param name="savedInstanceState">Saved instance state.</param>
        public override void OnCreate(global::Android.OS.Bundle savedInstanceState)
        {
            try
            {
                // RetainInstance keeps this fragment and its prebuilt MainView across activity
                // recreation.
                base.OnCreate(savedInstanceState);
                // Retain this fragment
                this.RetainInstance = true;
                // hide title bar
                this.Activity?.ActionBar?.Hide();
            }
            catch (Exception e)
            {
                LoggingTools.LogError("AndroidWorkflowFragment::OnCreate()", e);
            }
        }

        /// <summary>
        ///     Raises the create view event.
        /// </summary>
        /// <returns>The create view.</returns>
        /// <param name="inflater">Inflater.</param>
        /// <param name="container">Container.</param>
        /// <param name="savedInstanceState">Saved instance state.</param>
        public override View OnCreateView(LayoutInflater inflater, ViewGroup container,
            global::Android.OS.Bundle savedInstanceState)
        {
            // Returns the same view built in the constructor rather than inflating a new one each
            // time.
            return MainView;
        }

        /// <summary>
        ///     Raises the detach event.
        /// </summary>
        public override void OnDetach()
        {
            base.OnDetach();
            // Called after the base detach so the workaround runs once the fragment has left the
            // activity.
            ActivityHasBeenDestroyedWorkaround();
        }

        /// <summary>
        ///     Raises the resume event.
        /// </summary>
        public override void OnResume()
        {
            try
            {
                base.OnResume();
                // hide title bar
                this.Activity?.ActionBar?.Hide();
            }
            catch (Exception e)
            {
                LoggingTools.LogError("AndroidWorkflowFragment::OnResume()", e);
            }
        }

        #region IBackPressed
        /// <summary>
        /// Back key pressed
        /// </summary>
        public void OnBackPressed()
        {
            try
            {
                // Back button of device is pressed
                var form = Engine?.ScreenController?.CurrentScreen.Form as FlowForm;
                // The form handles back off the UI thread; a missing form or screen controller
                // makes this a no-op.
                MiscTools.RunTask(() =>
                {
                    form?.BackPressed();
                }, "OnBackPressed");
            }
            catch (Exception e)
            {
                LoggingTools.LogError("AndroidWorkflowFragment::OnBackPressed()", e);
            }

        }

        #endregion //IBackPressed
    }
}
