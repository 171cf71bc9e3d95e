using System;
using Android.App;
using Android.Graphics;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using TorreRix.AndroidMobile.Controls;
using TorreRix.AndroidMobile.Layout;
using TorreRix.AndroidMobile.Tools;
using TorreRix.DocumentScanner.Android;
using TorreRix.Engine;
using Orientation = Android.Widget.Orientation;
using TorreRix.Engine.Core.ExtensionMethods;

namespace TorreRix.AndroidMobile.Fragments
{
	/// <summary>
	/// Document scanner fragment
	/// </summary>
	class PhotoDocumentFragment : AndroidFragment, IBackPressed
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="PhotoDocumentFragment"/> class.
		/// </summary>
		public PhotoDocumentFragment() : this(WorkflowManager.CurrentEngine)
		{

		}

		/// <summary>
		/// Initializes a new instance of the <see cref="PhotoDocumentFragment"/> class.
		/// </summary>
		public PhotoDocumentFragment(WorkflowEngine workflowEngine) : base(workflowEngine)
		{
			// The parameterless constructor chains here, so Init runs for both managed
			// constructors. The Java interop constructor below does not call Init and leaves the
			// views unset.
			Init(workflowEngine);
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="PhotoDocumentFragment"/> class.
		/// </summary>
		/// <remarks>WARNING : This constructor must be present for Java Interoperability</remarks>
		public PhotoDocumentFragment(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
		{
			Engine = WorkflowManager.CurrentEngine;
		}

		/// <summary>
		/// Gets the content view.
		/// </summary>
		/// <value>The content view.</value>
		internal DispatchLinearLayout ContentView { get; set; }

		/// <summary>
		/// Gets the scanner view.
		/// </summary>
		/// <value>The scanner view.</value>
		internal DocumentScannerView ScannerView { get; set; }

		/// <summary>
        /// Gets the main view.
        /// </summary>
        /// <value>The main view.</value>
        internal View MainView { get; private set; }

        /// <summary>
        /// Initialize the fragment
        /// </summary>
        private void Init(WorkflowEngine workflowEngine)
		{
            try
            {
                //Retrieve UI texts
                var workflowContext = workflowEngine.CreateWorkflowContext();
                // The labels are static, so they apply to every scanner view. If translation
                // fails, the labels keep their previous values.
                DocumentScannerView.ActivateTorchLabel = EmbeddedLocalization.GetTranslation("Dispatch.Mobile.Android.DocumentScanner.ActivateTorch", workflowContext);
                DocumentScannerView.CaptureInstructionLabel = EmbeddedLocalization.GetTranslation("Dispatch.Mobile.Android.DocumentScanner.CaptureInstruction", workflowContext);
                DocumentScannerView.TakePictureInstructionLabel = EmbeddedLocalization.GetTranslation("Dispatch.Mobile.Android.DocumentScanner.TakePictureInstruction", workflowContext);
                DocumentScannerView.ImageUnderAnalyzeLabel = EmbeddedLocalization.GetTranslation("Dispatch.Mobile.Android.DocumentScanner.ImageUnderAnalyze", workflowContext);
                DocumentScannerView.CropInstructionLabel = EmbeddedLocalization.GetTranslation("Dispatch.Mobile.Android.DocumentScanner.CropInstruction", workflowContext);
                DocumentScannerView.ManualModeLabel = EmbeddedLocalization.GetTranslation("Dispatch.Mobile.Android.DocumentScanner.ManualMode", workflowContext);
            }
            catch (Exception)
            {
			}

            try
            {
                ContentView = new DispatchLinearLayout(AndroidContext.GetAndroidContentContext())
                {
                    Orientation = Orientation.Vertical,

                    LayoutParameters = new LinearLayout.LayoutParams(
                        ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.MatchParent)
				};

				ScannerView = new DocumentScannerView(AndroidContext.GetAndroidContentContext())
				{
					LayoutParameters = new LinearLayout.LayoutParams(
						ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.MatchParent)
				};

				ContentView.AddView(ScannerView);
			}
			catch (Exception ex)
			{
				ex.IgnoreThisException();
				// If the content context cannot build the views, they are built again on the
				// application context.
				ContentView = new DispatchLinearLayout(Application.Context.ApplicationContext)
                {
                    Orientation = Orientation.Vertical,

                    LayoutParameters = new LinearLayout.LayoutParams(
						ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.MatchParent)
				};

				ScannerView = new DocumentScannerView(Application.Context.ApplicationContext)
				{
					LayoutParameters = new LinearLayout.LayoutParams(
						ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.MatchParent)
				};

				ContentView.AddView(ScannerView);
			}

			// The engine options are applied whichever context built the scanner view.
			ScannerView.UseProgressiveAlgorithm = workflowEngine.Options.DocumentScanning.UseProgressiveAlgorithm;
			ScannerView.UseTorchByDefault = workflowEngine.Options.DocumentScanning.UseTorchByDefault;

			ScannerView.DocumentEdgeSmoothingLevel = workflowEngine.Options.DocumentScanning.DocumentDetectionEdgeSmoothingLevel;
			ScannerView.OutputMaxHeight = 2736;

			// The value is 3 on Android 8.0 and later, 2 on 6.0 to 7.x, and 1 below that.
			ScannerView.MaxConfigurationTest = Build.VERSION.SdkInt >= BuildVersionCodes.O ? 3 : (Build.VERSION.SdkInt >= BuildVersionCodes.M ? 2 : 1);

			ScannerView.DocumentCaptured += ScannerView_DocumentCaptured;

			MainView = ContentView;

			// This must run after MainView is assigned, because the patch pads MainView.
			CipherLabTruncatedScreenPatch();
		}

        /// <summary>
        /// Handle the capture of document by the Document ScannerView
        /// </summary>
        private void ScannerView_DocumentCaptured(object sender, Bitmap bitmap)
		{
			// The result is stored before leaving, so it is set before the fragment is removed.
			Photo.SetPhotoResultFromDocument(bitmap);
			OnBackPressed();
		}

        /// <summary>
        /// Patch CipherLab displayed screen that do not include the lower right corner of the displayed view
        /// </summary>
        private void CipherLabTruncatedScreenPatch()
		{
			try
			{
				// The patch applies only to that build product in portrait. It adds 8 px of bottom
				// padding.
				if (Build.Product != "CipherLab_RS30" || AndroidContext.Instance.MainActivity.RequestedOrientation != Android.Content.PM.ScreenOrientation.Portrait)
				{
					return;
				}

				MainView.SetPadding(0, 0, 0, 8);
            }
            catch (Exception ex)
			{
				ex.IgnoreThisException();
			}
        }

        /// <summary>
        /// Fragment is pausing
        /// </summary>
        public override void OnPause()
		{
			// Any pause, including the app going to background, removes the fragment, so the
			// capture screen never survives a pause.
			OnBackPressed();
			base.OnPause();
		}

        /// <summary>
        /// Used to manage fragment clean up
        /// </summary>
        public override void OnDestroy()
		{
			// The scanner is stopped on destroy. The null check covers instances created by the
			// Java interop constructor, where Init did not run.
			ScannerView?.Stop();
			base.OnDestroy();
		}

        /// <summary>
        /// Raises the create event.
        /// </summary>
        /// <param name="savedInstanceState">Saved instance state.</param>
        public override void OnCreate(Bundle savedInstanceState)
		{
			// RetainInstance is set before base.OnCreate.
			RetainInstance = true;
			base.OnCreate(savedInstanceState);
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
			return MainView;
        }

        /// <summary>
        /// The wizard driver navigates back
        /// </summary>
		public void OnBackPressed()
		{
			try
			{
				// Removal errors are only logged, so back navigation and OnPause never throw from
				// here.
				AndroidContext.Instance.RemoveFragment(this);
			}
			catch (Exception e)
			{
				LoggingTools.LogError("PhotoDocumentFragment::OnBackPressed()", e);
			}
		}
	}
}
