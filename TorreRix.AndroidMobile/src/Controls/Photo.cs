/*
 * Lets the user take a photo by camera, document scanner or gallery, shows a preview in an
 * ImageView, and keeps the path of the saved JPEG. Attach builds the view on the UI thread with a
 * placeholder image and wires its tap to TakePhotoAndReplaceDefaultImage, which picks the source
 * from ModePrisePhoto. Results arrive through static entry points, so the requesting control is
 * parked in the static currentPhotoRequest before each launch. The SetPhotoResultFrom* methods
 * route into SetImageCaptured, which writes the JPEG, updates the preview and records
 * imageCaptured and capturedPhotoFilePath. GetPngPathOrName later reads that state, and
 * ResetControl and Attach clear it.
 */
using System;
using System.IO;
using System.Xml.Serialization;
using Android.App;
using Android.Content;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.OS;
using Android.Provider;
using Android.Runtime;
using Android.Support.V4.Content;
using Android.Widget;
using TorreRix.AndroidMobile.Layout;
using TorreRix.AndroidMobile.Tools;
using TorreRix.Engine;
using TorreRix.Engine.Controls;
using TorreRix.Engine.Core;
using TorreRix.Engine.Core.Interfaces;
using View = Android.Views.View;
using LoggingTools = TorreRix.Engine.LoggingTools;

namespace TorreRix.AndroidMobile.Controls
{
	[XmlRoot(ElementName = "Photo", Namespace = "", IsNullable = false)]
	public class Photo : PhotoAbstract
	{
		#region Fields

		/// <summary>
		/// Shared by every Photo instance: it holds the control that launched the latest capture,
		/// so results go only to that control, and a later launch from another control overwrites
		/// it.
		/// </summary>
		private static Photo currentPhotoRequest;

		[XmlIgnore]
		private bool photoFromGallery;

		[XmlIgnore]
		private bool imageCaptured;

		[XmlIgnore]
		private global::Android.Net.Uri currentCapturingPhotoFileUri;

		[XmlIgnore]
		private string capturedPhotoFilePath;

		[XmlIgnore]
		private ImageView control;

		#endregion

		#region Public Methods
		[XmlIgnore]
		public override object RootControl => control;

		/// <summary>
		/// The camera wrote straight into the temp file, so its path is both source and
		/// destination: the image is reloaded scaled against 1024 and re-saved over itself. Without
		/// a pending request it returns quietly, and failures are logged as warnings, not rethrown.
		/// </summary>
		internal static void SetPhotoResultFromCamera()
		{
			try
			{
				if (currentPhotoRequest == null || currentPhotoRequest.currentCapturingPhotoFileUri == null)
				{
					return;
				}

				currentPhotoRequest.SetImageCaptured(currentPhotoRequest.currentCapturingPhotoFileUri.Path, currentPhotoRequest.currentCapturingPhotoFileUri.Path);
			}
			catch (Exception exception)
			{
				new WorkflowResponse(exception) { UserFriendlyErrorMessage = "Photo::SetPhotoResultFromCamera" }.LogAsWarn(null);
			}
		}

		/// <summary>
		/// The scanner supplies a bitmap, which is saved into the temp file prepared by
		/// OpenCameraForDocument; any failure is logged as a warning.
		/// </summary>
		internal static void SetPhotoResultFromDocument(Bitmap bitmap)
		{
			try
			{
				currentPhotoRequest.SetImageCaptured(bitmap, currentPhotoRequest.currentCapturingPhotoFileUri.Path);
			}
			catch (Exception exception)
			{
				new WorkflowResponse(exception) { UserFriendlyErrorMessage = "Photo::SetPhotoResultFromDocument" }.LogAsWarn(null);
			}
		}

		/// <summary>
		/// The picked content Uri is resolved to a file path, and a scaled copy is written to a
		/// fresh temp JPEG, so the user's original file is only read, never written.
		/// </summary>
		internal static void SetPhotoResultFromGallery(global::Android.Net.Uri sourceUri)
		{
			try
			{
				if (currentPhotoRequest == null || sourceUri == null)
				{
					return;
				}

				// get temp file
				var outResponse = AndroidContext.Instance.GetTempFile(".jpg");
				if (!outResponse.Succeeded)
				{
					WorkflowEngine.PlatformSpecific.LogError(null, "Photo::SetPhotoResultFromGallery : Unable to get temp file");
					return;
				}

				// A null result means the Uri could not be mapped to a file, and nothing is
				// captured.
				var sourceFile = FileTools.GetRealPathFromUri(sourceUri);
				if (sourceFile == null)
				{
					WorkflowEngine.PlatformSpecific.LogError(null, "Photo::SetPhotoResultFromGallery : Unable to get real path from source uri");
					return;
				}

				currentPhotoRequest.SetImageCaptured(sourceFile, outResponse.Data.Path);
			}
			catch (Exception exception)
			{
				new WorkflowResponse(exception) { UserFriendlyErrorMessage = "Photo::SetPhotoResultFromGallery" }.LogAsWarn(null);
			}
		}

		/// <summary>
		/// Clears the captured state, so GetPngPathOrName yields null data afterwards, and restores
		/// the placeholder: the document icon in Document mode, the photo icon otherwise. A failed
		/// UI-thread call is returned to the caller.
		/// </summary>
		public override IWorkflowResponse ResetControl(WorkflowContext workflowContext)
		{
			capturedPhotoFilePath = null;
			imageCaptured = false;
			currentCapturingPhotoFileUri = null;

			var response = AndroidContext.Instance.RunOnUiThread(() =>
			{
				control.SetImageBitmap(ImageTools.GetImage(ModePrisePhoto == ModePrisePhotoEnum.Document ? EmbeddedMediasEnum.Document : EmbeddedMediasEnum.Photo, workflowContext));
				return;
			});
			if (!response.Succeeded)
			{
				return response;
			}

			return new WorkflowResponse { Succeeded = true };
		}

		/// <summary>
		/// State is cleared before base.Attach. The parent must be a DispatchLinearLayout, or this
		/// throws. The view is built on the UI thread, and camera permission is requested last,
		/// with its outcome ignored here because every tap checks permissions again.
		/// </summary>
		public override IWorkflowResponse Attach(FlowControl.AttachParameters parameters)
		{
			// Init all global variables here because for the moment Attach is done as first thing in engine process
			#region Init Global variables

			capturedPhotoFilePath = null;
			imageCaptured = false;
			currentCapturingPhotoFileUri = null;

			#endregion

			base.Attach(parameters);

			object parent = parameters.ParentSystemDependentControl;
			var parentView = parent as DispatchLinearLayout;
			if (parentView == null)
			{
				throw new InvalidOperationException("parent as DispatchLinearLayout is null");
			}

			// create image view
			var response = AndroidContext.Instance.RunOnUiThread(() =>
			{
				control = new ImageView(parentView.Context);
				control.SetImageBitmap(ImageTools.GetImage(this.ModePrisePhoto == ModePrisePhotoEnum.Document ? EmbeddedMediasEnum.Document : EmbeddedMediasEnum.Photo, parameters));
				// Center draws the placeholder at its own size, unscaled.
				control.SetScaleType(ImageView.ScaleType.Center);
				control.SetBackgroundColor(Color.White);
				control.Click += TakePhotoAndReplaceDefaultImage;

				// set layouts
				this.SetLayouts(parameters.ParentWorkflowControl);

				// add control for rendering
				parentView.AddView(control);

				return;
			});

			if (!response.Succeeded)
			{
				return response;
			}

			// Asked up front so the first tap is less likely to stop at a permission prompt.
			AndroidContext.Instance.MainActivity.TryRequestPermission(EmbeddedLocalization.GetTranslation("Dispatch.Mobile.Messages.Permission.Camera", parameters), global::Android.Manifest.Permission.Camera);

			return new WorkflowResponse(true);
		}

		/// <summary>
		/// The view is disposed on the UI thread, and a failure is reported through EnsureSuccess.
		/// </summary>
		protected override void Dettach(FlowControl.DettachParameters dettachParameters)
		{
			// do clean up
			AndroidContext.Instance.RunOnUiThread(() => FlowControl.DisposeControl(ref control)).EnsureSuccess(dettachParameters);
		}

		/// <summary>
		/// Returns a scaled JPEG copy of the capture, placed in TempFilesDirectoryPath under the
		/// same file name; for example /x/abc.jpg becomes &lt;temp dir&gt;/abc.jpg. If that copy
		/// already exists it is returned as is, so repeated calls do not rescale. If resizing
		/// throws, the unscaled capture is returned, still marked as succeeded.
		/// </summary>
		protected override WorkflowResponse<string> GetPngPathOrName()
		{
			AndroidContext.Instance.MainActivity.EnsurePermission(global::Android.Manifest.Permission.Camera);
			AndroidContext.Instance.MainActivity.EnsurePermission(global::Android.Manifest.Permission.ReadExternalStorage);

			// if image null then exit quietly
			if (this.imageCaptured == false || string.IsNullOrEmpty(this.capturedPhotoFilePath))
			{
				// No capture counts as success with null data, so callers see "no photo" rather
				// than an error.
				return new WorkflowResponse<string> { Succeeded = true, Data = null };
			}

			try
			{
				// resize the image
				var path = System.IO.Path.Combine(CommonModern.CommonModernContext.Instance.TempFilesDirectoryPath, System.IO.Path.GetFileName(this.capturedPhotoFilePath));
				if (!File.Exists(path))
				{
					if (!File.Exists(this.capturedPhotoFilePath))
					{
						// The captured file has vanished from disk, which is treated the same as
						// no capture.
						return new WorkflowResponse<string> { Succeeded = true, Data = null };
					}

					var response = ImageTools.LoadScaledBitmap(this.capturedPhotoFilePath, 1024);
					if (!response.Succeeded)
					{
						return new WorkflowResponse<string>(response);
					}

					var response1 = ImageTools.SaveBitmapIntoJpegFile(response.Data, path);
					if (!response1.Succeeded)
					{
						return new WorkflowResponse<string>(response1);
					}

					// Both files are registered as temporary, except the capture when
					// photoFromGallery is true.
					if (!this.photoFromGallery)
					{
						AddTemporaryFile(this.capturedPhotoFilePath);
					}

					AddTemporaryFile(path);
				}

				return new WorkflowResponse<string> { Succeeded = true, Data = path };
			}
			catch (Exception exception)
			{
				LoggingTools.LogError("Photo::GetPngPathOrName() the photo will not be resized", exception, true, CreateWorkflowContext());
				if (!this.photoFromGallery)
				{
					AddTemporaryFile(this.capturedPhotoFilePath);
				}

				return new WorkflowResponse<string> { Succeeded = true, Data = this.capturedPhotoFilePath };
			}
		}

		#endregion

		#region Private Methods

		/// <summary>
		/// Permissions are checked in order, and any EnsurePermission that returns false ends the
		/// tap without opening anything, so the user must tap again. The combined mode shows a
		/// dialog whose buttons call OpenCamera or OpenGallery. A mode not listed does nothing, and
		/// exceptions are only logged.
		/// </summary>
		private void TakePhotoAndReplaceDefaultImage(object sender, EventArgs e)
		{
			try
			{
				switch (ModePrisePhoto)
				{
					case ModePrisePhotoEnum.NouvellePhoto:
						if (!AndroidContext.Instance.MainActivity.EnsurePermission(global::Android.Manifest.Permission.ReadExternalStorage))
						{
							return;
						}

						if (!AndroidContext.Instance.MainActivity.EnsurePermission(global::Android.Manifest.Permission.Camera))
						{
							return;
						}

						OpenCamera();
						break;

					case ModePrisePhotoEnum.Document:
						if (!AndroidContext.Instance.MainActivity.EnsurePermission(global::Android.Manifest.Permission.ReadExternalStorage))
						{
							return;
						}

						OpenCameraForDocument();

						break;

					case ModePrisePhotoEnum.Galerie:
						if (!AndroidContext.Instance.MainActivity.EnsurePermission(global::Android.Manifest.Permission.ReadExternalStorage))
						{
							return;
						}

						OpenGallery();
						break;
					case ModePrisePhotoEnum.NouvellePhotoEtGalerie:
						if (!AndroidContext.Instance.MainActivity.EnsurePermission(global::Android.Manifest.Permission.ReadExternalStorage))
						{
							return;
						}

						if (!AndroidContext.Instance.MainActivity.EnsurePermission(global::Android.Manifest.Permission.Camera))
						{
							return;
						}

						var photoModeSelectorDialog = new PhotoModeSelectorDialog(AndroidContext.GetAndroidContentContext(), this, CreateWorkflowContext().Engine);
						photoModeSelectorDialog.Show();
						break;
				}
			}
			catch (Exception exception)
			{
				WorkflowEngine.PlatformSpecific.LogError(null, "Photo::TakePhotoAndReplaceDefaultImage", exception);
			}
		}

		/// <summary>
		/// currentPhotoRequest is set only after a temp file was obtained, so a failure leaves any
		/// earlier request in place. Request code 1888 is what separates a camera result from a
		/// gallery one (1889).
		/// </summary>
		private void OpenCamera()
		{
			this.photoFromGallery = false;

			// get temp file
			var outResponse = AndroidContext.Instance.GetTempFile(".jpg");
			if (!outResponse.Succeeded)
			{
				WorkflowEngine.PlatformSpecific.LogError(null, "Photo::OpenCamera : Unable to get temp file");
				return;
			}

			Intent intent = new Intent(MediaStore.ActionImageCapture);

			// add path information you can add as well
			if ((int)Build.VERSION.SdkInt >= 24)
			{
				currentCapturingPhotoFileUri = global::Android.Net.Uri.FromFile(outResponse.Data);
				intent.PutExtra(MediaStore.ExtraOutput,
					FileProvider.GetUriForFile(AndroidContext.GetAndroidContentContext(), AndroidContext.Instance.MainActivity.PackageName + ".provider.files", outResponse.Data));
				intent.AddFlags(ActivityFlags.GrantReadUriPermission | ActivityFlags.GrantWriteUriPermission);
			}
			else
			{
				currentCapturingPhotoFileUri = global::Android.Net.Uri.FromFile(outResponse.Data);
				intent.PutExtra(MediaStore.ExtraOutput, currentCapturingPhotoFileUri);
			}

			currentPhotoRequest = this;
			AndroidContext.Instance.MainActivity.StartActivityForResult(intent, 1888);
		}

		/// <summary>
		/// No intent is built here: the platform runs the scanner, and its bitmap comes back
		/// through SetPhotoResultFromDocument into this temp file.
		/// </summary>
		private void OpenCameraForDocument()
		{
			this.photoFromGallery = false;

			// get temp file
			var outResponse = AndroidContext.Instance.GetTempFile(".jpg");
			if (!outResponse.Succeeded)
			{
				WorkflowEngine.PlatformSpecific.LogError(null, "Photo::OpenCameraForDocument : Unable to get temp file");
				return;
			}

			currentCapturingPhotoFileUri = global::Android.Net.Uri.FromFile(outResponse.Data);
			currentPhotoRequest = this;

			WorkflowEngine.PlatformSpecific.LaunchDocumentScanning(CreateWorkflowContext());
		}

		/// <summary>
		/// Asks any app that handles ACTION_GET_CONTENT for an image; the temp copy is made only
		/// when the result arrives.
		/// </summary>
		private void OpenGallery()
		{
			this.photoFromGallery = true;

			Intent intent = new Intent(Intent.ActionGetContent);
			intent.SetType("image/*");

			currentPhotoRequest = this;
			AndroidContext.Instance.MainActivity.StartActivityForResult(intent, 1889);
		}

		/// <summary>
		/// If loading fails, it returns quietly and the preview and state stay unchanged; the
		/// result of the overload it calls is also discarded.
		/// </summary>
		private void SetImageCaptured(string sourceImagePath, string destinationImagePath)
		{
			var bitmapResponse = ImageTools.LoadScaledBitmap(sourceImagePath, 1024);
			if (!bitmapResponse.Succeeded)
			{
				return;
			}

			SetImageCaptured(bitmapResponse.Data, destinationImagePath);
		}

		/// <summary>
		/// When the control is visible but its view is gone, it asks the engine to stop the UI and
		/// reload the form. A hidden control is left alone, and a failed UI-thread call replaces
		/// the result.
		/// </summary>
		protected override IWorkflowResponse UpdateAndRefresh(FlowControl.UpdateAndRefreshParameters parameters)
		{
			IWorkflowResponse response = new WorkflowResponse(true);

			IWorkflowResponse findResponse = AndroidContext.Instance.RunOnUiThread(() =>
			{
				if (!ControlVisible)
				{
					return;
				}

				if (control == null)
				{
					response = new WorkflowResponse { StopUserInterface = true, ReloadCurrentForm = true, Succeeded = true };
				}

				return;
			});
			if (!findResponse.Succeeded)
			{
				response = findResponse;
			}

			return response;
		}

		/// <summary>
		/// The JPEG is saved before anything else, and the state fields are set only after save,
		/// resize and display all succeed, so a failure keeps any earlier capture in effect. The
		/// preview is sized to the view's current Width and Height. The source bitmap is disposed
		/// when the using block ends, and DoPhotoTaken then runs as a background task.
		/// </summary>
		private IWorkflowResponse SetImageCaptured(Bitmap sourceImage, string destinationImagePath)
		{
			if (sourceImage == null)
			{
				return new WorkflowResponse(false);
			}

			using (sourceImage)
			{
				// saving image to jpeg
				var saveResponse = ImageTools.SaveBitmapIntoJpegFile(sourceImage, destinationImagePath);
				if (!saveResponse.Succeeded)
				{
					return saveResponse;
				}

				// Loading preview bitmap
				var loadViewSizedBitmap = ImageTools.ResizeBitmap(sourceImage, control.Width, control.Height);
				if (!loadViewSizedBitmap.Succeeded)
				{
					return loadViewSizedBitmap;
				}

				// displaying preview
				var updateResponse = AndroidContext.Instance.RunOnUiThread(() =>
				{
					using (loadViewSizedBitmap.Data)
					{
						this.control.SetImageBitmap(loadViewSizedBitmap.Data);
					}

					return;
				});
				if (!updateResponse.Succeeded)
				{
					return updateResponse;
				}

				this.capturedPhotoFilePath = destinationImagePath;
				this.imageCaptured = true;
			}

			MiscTools.RunTask(() => { DoPhotoTaken(); }, "Photo taken");

			return new WorkflowResponse(true);
		}

		/// <summary>
		/// The view's Enabled flag is changed on the UI thread, so a disabled control ignores taps.
		/// </summary>
		protected override void SetActiveState(bool isEnabled, WorkflowContext workflowContext)
		{
			AndroidContext.Instance.RunOnUiThread(() => control.Enabled = isEnabled).EnsureSuccess(workflowContext);
		}

		#endregion

		/// <summary>
		/// Chooser dialog for the combined camera-and-gallery mode; each button dismisses it, then
		/// starts the matching capture on the owning control.
		/// </summary>
		public sealed class PhotoModeSelectorDialog : Dialog
		{
			private readonly Photo photoControl;

			/// <summary>
			/// JNI constructor used by Xamarin when Java creates the managed peer; photoControl and
			/// Engine remain unset on this path.
			/// </summary>
			public PhotoModeSelectorDialog(nint javaReference, JniHandleOwnership transfer)
				: base(javaReference, transfer)
			{
			}

			public PhotoModeSelectorDialog(Context context, Photo photoControlParam, WorkflowEngine workflowEngine)
				: base(context)
			{
				photoControl = photoControlParam ?? throw new ArgumentNullException(nameof(photoControlParam));
				Engine = workflowEngine;
				SetContentView(Resource.Layout.PhotoPicker);
			}

			/// <summary>
			/// Replaces the engine used for the dialog's translations and icons.
			/// </summary>
			internal void RebindDataSource(WorkflowEngine engine)
			{
				this.Engine = engine;
			}

			[XmlIgnore]
			internal WorkflowEngine Engine { get; private set; }

			/// <summary>
			/// A button missing from the PhotoPicker layout is simply skipped. SetCompoundDrawables
			/// draws using the drawable's own bounds, which is why each icon is given 60x60 bounds
			/// first.
			/// </summary>
			protected override void OnCreate(Bundle savedInstanceState)
			{
				try
				{
					SetTitle(EmbeddedLocalization.GetTranslation("Dispatch.Shared.Basics.PhotographyAbr", Engine.CreateWorkflowContext()));
					Android.Widget.Button cameraButton = FindViewById<Android.Widget.Button>(Resource.Id.photo_modeselector_camera);
					if (cameraButton != null)
					{
						Drawable cameraButtonIcon =
							new BitmapDrawable(AndroidContext.Instance.MainActivity.Resources,
								ImageTools.GetImage(EmbeddedMediasEnum.Photo, Engine.CreateWorkflowContext()));
						cameraButtonIcon.SetBounds(0, 0, 60, 60);
						cameraButton.SetCompoundDrawables(cameraButtonIcon, null, null, null);
						cameraButton.Text = EmbeddedLocalization.GetTranslation("Dispatch.Shared.Basics.Camera", Engine.CreateWorkflowContext());
						cameraButton.Click += CameraButtonClick;
					}

					Android.Widget.Button galleryButton = FindViewById<Android.Widget.Button>(Resource.Id.photo_modeselector_gallery);
					if (galleryButton != null)
					{
						Drawable cameraButtonIcon =
							new BitmapDrawable(AndroidContext.Instance.MainActivity.Resources,
								ImageTools.GetImage(EmbeddedMediasEnum.Gallery, Engine.CreateWorkflowContext()));
						cameraButtonIcon.SetBounds(0, 0, 60, 60);
						galleryButton.SetCompoundDrawables(cameraButtonIcon, null, null, null);
						galleryButton.Text = EmbeddedLocalization.GetTranslation("Dispatch.Mobile.Android.Gallery", Engine.CreateWorkflowContext());
						galleryButton.Click += GalleryButtonClick;
					}
				}
				catch (Exception exception)
				{
					WorkflowEngine.PlatformSpecific.LogError(null, "PhotoModeSelectorDialog::OnCreate", exception);
				}
			}

			/// <summary>
			/// The dialog is closed before the gallery opens, and the IsShowing check avoids
			/// dismissing a dialog that is already closed.
			/// </summary>
			private void GalleryButtonClick(object sender, EventArgs e)
			{
				try
				{
					if (IsShowing == true)
					{
						Dismiss();
					}

					photoControl.OpenGallery();
				}
				catch (Exception exception)
				{
					WorkflowEngine.PlatformSpecific.LogError(null, "PhotoModeSelectorDialog::GalleryButton_Click", exception);
				}
			}

			/// <summary>
			/// Same flow as the gallery button, but it ends in OpenCamera, which then sets
			/// currentPhotoRequest to the owning control.
			/// </summary>
			private void CameraButtonClick(object sender, EventArgs e)
			{
				try
				{
					if (IsShowing == true)
					{
						Dismiss();
					}

					photoControl.OpenCamera();
				}
				catch (Exception exception)
				{
					WorkflowEngine.PlatformSpecific.LogError(null, "PhotoModeSelectorDialog::CameraButton_Click", exception);
				}
			}
		}
	}
}
