/*
 * Hosts a Syncfusion PDF viewer in a workflow form. Attach builds a vertical LinearLayout on the
 * UI thread, holding an SfPdfViewer with navigation, form filling, links and toolbar turned off.
 * It adds that layout to the parent, then hands over to the base Initialize. OpenFile looks for
 * the file under the given path, then in the cache folder, then in the workflow and default
 * workflow directories. It copies hits from the last two into the cache and loads the result into
 * the viewer on the UI thread. Dettach unloads the viewer, and SetActiveState toggles it, so both
 * depend on the control field that Attach sets.
 */
using System;
using Android.Views;
using Syncfusion.SfPdfViewer.Android;
using System.IO;
using Android.Widget;
using TorreRix.AndroidMobile.Layout;
using TorreRix.AndroidMobile.Tools;
using TorreRix.Engine;
using TorreRix.Engine.Controls;
using TorreRix.Engine.Core;
using TorreRix.Engine.Core.Interfaces;
using TorreRix.Engine.Tools;
using TorreRix.CommonModern;
using Java.IO;
using System.Xml.Serialization;

namespace TorreRix.AndroidMobile.Controls
{
    /// <summary>
    /// Extension of flow pdf functionality to allow document be open
    /// </summary>
    [XmlRoot("Pdf", Namespace = "", IsNullable = false)]
    public class PdfViewerControl : PdfAbstract
    {
        /// <summary>
        /// These view and path fields hold runtime state only and are kept out of XML
        /// serialization.
        /// </summary>
        [XmlIgnore]
        SfPdfViewer control;
        [XmlIgnore]
        LinearLayout mainView;
        [XmlIgnore]
        string filePath;

        /// <inheritdoc />
        public override IWorkflowResponse Attach(AttachParameters parameters)
        {
            // View creation must happen on the UI thread. Failure is read from response.Succeeded,
            // and Initialize is skipped when the setup failed.
            var response = AndroidContext.Instance.RunOnUiThread(() =>
            {
                // Only a DispatchLinearLayout parent is accepted; null or any other type throws.
                if (!(parameters.ParentSystemDependentControl is DispatchLinearLayout parent))
                {
                    throw new InvalidOperationException($"parent as {nameof(DispatchLinearLayout)} is null");
                }

                mainView = new LinearLayout(parent.Context)
                {
                    LayoutParameters = new LinearLayout.LayoutParams(ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.MatchParent),
                    Orientation = Orientation.Vertical
                };

                control = new SfPdfViewer(parent.Context)
                {
                    BookmarkNavigationEnabled = false,
                    EnableFormFilling = false,
                    EnableScrollHead = false,
                    EnableDocumentLinkAnnotation = false,
                    AllowHyperlinkNavigation = false,
                    BookmarkPaneVisible = false,
                    ShowPageNumber = false,
                    PageViewMode = PageViewMode.Default,
                };
                // The toolbar is a separate object on the viewer, so it is disabled after
                // construction.
                control.Toolbar.Enabled = false;

                this.SetLayouts(parameters.ParentWorkflowControl);
                mainView.AddView(control);
                parent.AddView(mainView);
            });
            if (response.Succeeded == false)
            {
                return response;
            }
            return base.Initialize(parameters);
        }

        /// <summary>
        /// Open the pdf files
        /// </summary>
        /// <param name="localPath">the local path of the pdf</param>
        /// <param name="workflowContext">Полное описание рабочего процесса, включая его контроллер</param>
        /// <returns></returns>
        protected override IWorkflowResponse OpenFile(string localPath, WorkflowContext workflowContext)
        {
            // This check sits outside the try, so a null path throws instead of becoming a failed
            // response.
            if (localPath == null)
            {
                throw new ArgumentNullException(nameof(localPath));
            }

            try
            {
                // Set when the file is found only in a workflow directory; such a file is copied
                // into the cache before loading.
                bool isDevCopy = false;
                filePath = localPath;

                //Search in cache folder
                if (!System.IO.File.Exists(filePath))
                {
                    // Each fallback keeps only the file name. For example, a missing "docs/a.pdf"
                    // is next looked for as cache/a.pdf, then workflowDir/a.pdf.
                    filePath = Path.Combine(AndroidContext.Instance.CacheFilesDirectoryPath, Path.GetFileName(localPath));
                }

                //Search in workflow directory
                if (!System.IO.File.Exists(filePath))
                {
                    isDevCopy = true;
                    filePath = Path.Combine(CommonModernContext.Instance.GetWorkFlowDirectoryPath(workflowContext.Engine), Path.GetFileName(localPath));
                }

                //Search in default workflow directory
                if (!System.IO.File.Exists(filePath))
                {
                    isDevCopy = true;
                    filePath = Path.Combine(CommonModernContext.Instance.DefaultWorkFlowDirectoryPath, Path.GetFileName(localPath));
                }

                if (!System.IO.File.Exists(filePath))
                {
                    // A file found nowhere is reported as a failed response with a user-facing
                    // message, not an exception.
                    return new WorkflowResponse() { Succeeded = FlowBoolean.False, UserFriendlyErrorMessage = $"Fichier {Path.GetFileName(localPath)} introuvable" };
                }

                if (isDevCopy)
                {
                    var appPath = Path.Combine(AndroidContext.Instance.CacheFilesDirectoryPath, Path.GetFileName(localPath));
                    // An existing cache copy is reused without overwriting, and only a fresh copy
                    // is registered through AddTemporaryFile.
                    if (!System.IO.File.Exists(appPath))
                    {
                        CommonModernPlatformSpecific.CopyFile(filePath, appPath);
                        AddTemporaryFile(appPath);
                    }
                    filePath = appPath;
                }

                var javaFile = new Java.IO.File(filePath);
                // ownerOnly false makes the file readable by everyone, not just its owner.
                javaFile.SetReadable(true, false);

                var response = AndroidContext.Instance.RunOnUiThread(() =>
                {
                    try
                    {
                        control.LoadDocument(new FileStream(filePath, FileMode.Open));
                    }
                    catch (ArgumentNullException)
                    {
                        // The viewer's ArgumentNullException is reported as a password-protected
                        // document. The new exception surfaces through the UI-thread response
                        // checked below.
                        throw new InvalidOperationException("The PDF is protected by a password and cannot be opened");
                    }
                });
                if (!response.Succeeded)
                {
                    return response;
                }
            }
            catch (Exception e)
            {
                // Any other failure, such as a failed copy, is turned into a failed response.
                return new WorkflowResponse(e);
            }

            return new WorkflowResponse() { Succeeded = FlowBoolean.True };
        }

        /// <inheritdoc />
        protected override void Dettach(DettachParameters dettachParameters)
        {
            filePath = null;
            AndroidContext.Instance
                .RunOnUiThread(() =>
                {
                    // The null-conditional lets Dettach run even when Attach never created the
                    // viewer.
                    control?.Unload();
                    control = null;
                })
                .EnsureSuccess(dettachParameters);
        }

        /// <inheritdoc />
        protected override void SetActiveState(bool isEnabled, WorkflowContext workflowContext)
        {
            AndroidContext.Instance.RunOnUiThread(() =>
            {
                // There is no null check, so Attach must have created the viewer before this runs.
                control.Enabled = isEnabled;
            })
                .EnsureSuccess(workflowContext);
        }

        /// <summary>
        /// The viewer itself is exposed, not the LinearLayout wrapping it.
        /// </summary>
        [XmlIgnore]
        public override object RootControl => control;
    }
}
