/*
 * Lets the user pick a file through Android's content chooser and keeps the chosen file's path for
 * the workflow. Attach shows a white upload icon whose click runs GetFile. GetFile records this
 * instance in the static CurrentFileRequest and starts the chooser activity. When the result
 * arrives, SetFileResultFromFilePicker must be called with the picked Uri: it stores the resolved
 * path on the recorded instance and runs DoFileChoosed, after which GetPngPathOrName reports that
 * path. Because the field is static, only one pending request is tracked at a time, and a later
 * click replaces the recorded instance.
 */
using Android.App;
using Android.Content;
using Android.Widget;
using TorreRix.AndroidMobile.Tools;
using TorreRix.Engine.Controls;
using TorreRix.Engine.Core.Interfaces;
using System;
using System.Xml.Serialization;
using TorreRix.AndroidMobile.Layout;
using Android.Graphics;
using TorreRix.Engine;
using Android.Net;

namespace TorreRix.AndroidMobile.Controls
{
    /// <summary>
    /// Bouton pour envoyer un fichier
    /// </summary>
    [XmlRoot("FileUpload", Namespace = "", IsNullable = false)]
    public class FileUpload : FileUploadAbstract
    {
        #region Private fields

        /// <summary>
        /// Shared by all FileUpload instances; it links the static picker callback back to the
        /// control whose icon was clicked.
        /// </summary>
        private static FileUpload CurrentFileRequest;

        /// <summary>
        /// Stays null until a file is picked, and is kept out of serialization.
        /// </summary>
        [NonSerialized, XmlIgnore] string path;

        #endregion

        #region Methods

        [XmlIgnore]
        private ImageView control;

        [XmlIgnore] public override object RootControl => control;

        /// <summary>
        /// Rendering of the control
        /// </summary>
        /// <param name="parameters">The Attach's parameters</param>
        public override IWorkflowResponse Attach(AttachParameters parameters)
        {
            //Control creation

            var tempParent = parameters.ParentSystemDependentControl;

            if (!(tempParent is DispatchLinearLayout parentView))
                throw new InvalidOperationException("parent as DispatchLinearLayout is null");

            // Cleared on each Attach, so a re-attached control reports no file until a new pick.
            path = null;

            var response = AndroidContext.Instance.RunOnUiThread(() =>
            {
                //We don't want to attach a sub-parent otherwise we won't be able to view children controls when the parent is out of the form or in an inlineDisplayableGroup.
                control = new ImageView(parentView.Context);
                control.SetImageBitmap(ImageTools.GetImage(TorreRix.Engine.EmbeddedMediasEnum.Upload, parameters));
                control.SetScaleType(ImageView.ScaleType.Center);
                control.SetBackgroundColor(Color.White);

                control.Click += GetFile;
                this.SetLayouts(parameters.ParentWorkflowControl);
                parentView.AddView(control);
            });

            if (!response.Succeeded)
                return response;

            // Write-storage permission is requested once the icon has been added; the prompt text
            // comes from the localization key.
            AndroidContext.Instance.MainActivity.TryRequestPermission(
                EmbeddedLocalization.GetTranslation("Dispatch.Mobile.Messages.Permission.WriteExternalStorage", parameters),
                "android.permission.WRITE_EXTERNAL_STORAGE");
            return new WorkflowResponse(true);
        }

        private void GetFile(object sender, EventArgs e)
        {
            try
            {
                // Without read-storage permission the click stops here, and no request is
                // recorded.
                if (!AndroidContext.Instance.MainActivity.EnsurePermission("android.permission.READ_EXTERNAL_STORAGE"))
                    return;

                // Set before the activity starts so the result callback finds this instance.
                FileUpload.CurrentFileRequest = this;

                Intent intent = new Intent(Intent.ActionGetContent);
                // The chooser for any file type is tried first; if no activity handles it,
                // ActivityNotFoundException leads to a second try limited to images, with the same
                // request code.
                try
                {
                    intent.SetType("*/*");
                    AndroidContext.Instance.MainActivity.StartActivityForResult(intent, 1890);
                }
                catch (ActivityNotFoundException)
                {
                    intent.SetType("image/*");
                    AndroidContext.Instance.MainActivity.StartActivityForResult(intent, 1890);
                }
            }
            catch (Exception ex)
            {
                // Any other failure, including one from the image retry, is logged and shown in a
                // modal box titled with the engine's display name instead of leaving the click
                // handler.
                WorkflowEngine.PlatformSpecific.LogError(null, "FileUpload::GetFile()", ex);
                var context = CreateWorkflowContext();
                WorkflowEngine.PlatformSpecific.ModalErrorMessageBox(ex.Message, context.Engine.DisplayName, context);
            }
        }

        public static void SetFileResultFromFilePicker(Android.Net.Uri sourceUri)
        {
            // A result that arrives when no click has recorded a request is treated as an error.
            if (CurrentFileRequest == null)
                throw new InvalidOperationException("FileUpload.CurrentFileRequest is null");

            // FileTools turns the content Uri into a file path, and DoFileChoosed then runs
            // through MiscTools.RunTask under the label "File choosed".
            CurrentFileRequest.path = FileTools.GetRealPathFromUri(sourceUri);
            MiscTools.RunTask(() => CurrentFileRequest.DoFileChoosed(), "File choosed");
        }

        protected override void Dettach(DettachParameters dettachParameters)
        {
            // The field is passed by ref so DisposeControl can act on the stored reference itself,
            // on the UI thread.
            AndroidContext.Instance.RunOnUiThread(() => { FlowControl.DisposeControl(ref control); }).EnsureSuccess(dettachParameters);
        }

        protected override WorkflowResponse<string> GetPngPathOrName()
        {
            // Always reports success; Data is null when no file has been picked since Attach.
            return new WorkflowResponse<string>
            {
                Succeeded = true,
                Data = path
            };
        }

        protected override void SetActiveState(bool isEnabled, WorkflowContext workflowContext)
        {
            AndroidContext.Instance.RunOnUiThread(() => control.Enabled = isEnabled).EnsureSuccess(workflowContext);
        }

        #endregion
    }
}
