using System;
using Android.App;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using TorreRix.AndroidMobile.Tools;
using TorreRix.Engine;

namespace TorreRix.AndroidMobile.Fragments
{
    /// <summary>
    /// This fragment displays the last logs.
    /// </summary>
    class LogsFragment : AndroidFragment, IBackPressed
	{
        /// <summary>
		/// Gets or sets the TextView showing the logs
		/// </summary>
		private TextView logsTextView;

		/// <summary>
		/// Initializes a new instance of the <see cref="LogsFragment"/> class.
		/// </summary>
		/// <remarks>REMARK : This constructor is forced in xamarin design. Do not suppress</remarks>
		public LogsFragment() : base(WorkflowManager.CurrentEngine)
		{
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="LogsFragment"/> class.
		/// </summary>
		public LogsFragment(WorkflowEngine workflowEngine) : base(workflowEngine)
		{
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="LogsFragment"/> class.
		/// </summary>
		/// <remarks>WARNING : This constructor must be present for Java Interoperability</remarks>
		public LogsFragment(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
		{
			Engine = WorkflowManager.CurrentEngine;
		}

		/// <summary>
		/// Raises the create event.
		/// </summary>
		/// <param name="savedInstanceState">Saved instance state.</param>
		public override void OnCreate(Bundle savedInstanceState)
		{
			base.OnCreate(savedInstanceState);
			// Retaining the instance keeps the engine reference across configuration changes.
			RetainInstance = true;

			SetActionBar();
		}

        /// <summary>
        /// Raises the create view event.
        /// </summary>
        /// <returns>The create view.</returns>
        /// <param name="inflater">Inflater.</param>
        /// <param name="container">Container.</param>
        /// <param name="savedInstanceState">Saved instance state.</param>
        /// <remarks>Called to have the fragment instantiate its user interface view.</remarks>
        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
		{
			RetainInstance = true;

			var view = inflater.Inflate(Resource.Layout.dispatch_logs, container, false);

			// The field is kept so OnViewCreated can fill it once the view exists.
			logsTextView = view.GetViewById<TextView>(Resource.Id.viewLogsMessage);

			var buttonSendLogs = view.GetViewById<Button>(Resource.Id.buttonSendLogs);
			buttonSendLogs.Click += ButtonSendLogs_Click;

			var applicationExitCancelButton = view.GetViewById<Button>(Resource.Id.exitLogsButton);
			applicationExitCancelButton.Click += ExitLogsButton_Click;

			return view;
		}
        
        public override void OnViewCreated(View view, Bundle savedInstanceState)
        {
            base.OnViewCreated(view, savedInstanceState);
            
            // The logs are reread every time the view is created, so returning to this screen
            // shows fresh content.
            logsTextView.Text = AndroidFileLogger.Instance.GetLastLogs();
        }

        /// <summary>
        /// Process a click on the ExitLogsButton (ui button)
        /// </summary>
        private void ExitLogsButton_Click(object sender, EventArgs e)
		{
			OnBackPressed();
		}

        /// <summary>
        /// Process a click on the btnSendLogs button
        /// </summary>
        private void ButtonSendLogs_Click(object sender, EventArgs e)
		{
			// The clicked button is passed on, or null if the sender is not a Button.
			AndroidFileLogger.SendLogsAndCache(Engine, sender as Button);
		}

        /// <summary>
        /// Raises the resume event.
        /// </summary>
        public override void OnResume()
		{
			base.OnResume();
			// The title is set again on resume because another screen may have changed it.
			SetActionBar();
		}

		/// <summary>
		/// Called when the fragment is no longer attached to its activity. This
		/// is called after <see cref="M:Android.Support.V4.App.Fragment.OnDestroy" />.
		/// </summary>
		public override void OnDetach()
		{
			base.OnDetach();
			ActivityHasBeenDestroyedWorkaround();
		}

        /// <summary>
        /// Sets the action bar.
        /// </summary>
        private void SetActionBar()
		{
			var actionBar = ((Activity) Activity).ActionBar;

			if (actionBar == null)
			{
				return;
			}

			actionBar.Title = "Logs";
			actionBar.SetIcon(Android.Resource.Color.Transparent);
			actionBar.Show();
        }

        /// <summary>
        /// BackButton pressed
        /// </summary>
        public void OnBackPressed()
		{
			// Leaving pops the fragment manager's back stack rather than removing this fragment
			// directly.
			Activity.SupportFragmentManager.PopBackStack();
		}
	}
}
