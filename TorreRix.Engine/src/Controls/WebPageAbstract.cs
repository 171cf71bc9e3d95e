/*
 * Shows a web page in a flow control, where subclasses supply the four browser operations
 * (refresh, navigate, set HTML, wait for load). Its settings are serialized as XML attributes:
 * URL, HTML body, timeout and height expressions. UpdateAndRefresh calls LoadPage. LoadPage either
 * pushes the tag-resolved HtmlBody, or resolves the address through GetUri, then navigates or
 * refreshes depending on whether it matches currentUri, with a wait for page loading before and
 * after. ResetInternalFlagsBeforeAttach clears currentUri. DoNavigated, callable only from this
 * class or a subclass, runs the OnNavigated workflow with the reached address.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Xml.Serialization;

using TorreRix.Engine.ViewModels;
using TorreRix.Engine.Core;
using TorreRix.Engine.Core.ExtensionMethods;
using TorreRix.Engine.Core.Interfaces;
using TorreRix.Engine.Interfaces.Controls;

using Newtonsoft.Json;

namespace TorreRix.Engine.Controls
{
    public abstract class WebPageAbstract : FlowControl, ISlidableControl, ISizableControl, IHeightControl
    {
        /// <summary>
        /// Used as the default URL and as the fallback when the resolved URL is empty or
        /// whitespace.
        /// </summary>
        public static readonly string AboutBlank = "about:blank";
        /// <summary>
        /// Shared by the field initializer, the constructor and the DefaultValue attribute, so a
        /// Timeout equal to it is left out of the XML.
        /// </summary>
        private const int DefaultTimeout = 30;

        /// <summary>
        /// Last address LoadPage navigated to; null makes the next LoadPage navigate rather than
        /// refresh. It is kept out of XML and JSON, so it always starts null on a loaded control.
        /// </summary>
        [XmlIgnore]
        [JsonIgnore]
        protected Uri currentUri;

        protected WebPageAbstract()
        {
            this.URL = AboutBlank;
            this.Timeout = DefaultTimeout;
        }

        #region Public Properties
        private bool disableGoogleDocsSupport;
        [XmlAttribute]
        [DefaultValue(false)]
        public bool DisableGoogleDocsSupport
        {
            get { return this.disableGoogleDocsSupport; }
            set { this.disableGoogleDocsSupport = value; }
        }

        private string onNavigated;
        [XmlAttribute]
        public string OnNavigated
        {
            get { return this.onNavigated; }
            set { this.onNavigated = value; }
        }

        private bool autoFocus = false;
        [DefaultValue(false)]
        [XmlAttribute]
        public bool AutoFocus
        {
            get { return this.autoFocus; }
            set { this.autoFocus = value; }
        }

        private string url;
        /// <summary>
        /// The literal matches AboutBlank, so a control still on the default writes no URL
        /// attribute. The value may hold tags that GetUri resolves against DataSource.
        /// </summary>
        [DefaultValue("about:blank")]
        [XmlAttribute]
        public string URL
        {
            get
            {
                return this.url;
            }
            set
            {
                this.url = value;
            }
        }

        private int timeout = DefaultTimeout;
        [XmlAttribute]
        [DefaultValue(DefaultTimeout)]
        public int Timeout
        {
            get { return this.timeout; }
            set { this.timeout = value; }
        }

        private bool cookieRequired = false;
        [XmlAttribute]
        [DefaultValue(false)]
        public bool CookieRequired
        {
            get { return this.cookieRequired; }
            set { this.cookieRequired = value; }
        }

        /// <summary>
        /// When not blank, LoadPage shows this markup and ignores URL entirely.
        /// </summary>
        private string htmlBody;
        [XmlAttribute]
        public string HtmlBody
        {
            get
            {
                return this.htmlBody;
            }
            set
            {
                this.htmlBody = value;
            }
        }

        /// <summary>
        /// Holds an expression rather than a number; read the resolved value through
        /// ComputedFixedHeight.
        /// </summary>
        private string fixedHeight;
        [XmlAttribute]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public string FixedHeight
        {
            get { return this.fixedHeight; }
            set { this.fixedHeight = value; }
        }

        [XmlIgnore]
        [JsonIgnore]
        public int? ComputedFixedHeight
        {
            // Re-evaluated on every read: tags are replaced with a fresh workflow context and
            // DataSource, and the text is then converted through FlowNumeric to a nullable int.
            get { return (int?)(FlowNumeric)WorkflowEngine.ReplaceTagsInternal(this.CreateWorkflowContext(), this.FixedHeight, this.DataSource); }
        }

        private string heightPercent;
        /// <summary>
        /// Height rendered in percent of available space.
        /// </summary>
        [XmlAttribute]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public string HeightPercent
        {
            get { return this.heightPercent; }
            set { this.heightPercent = value; }
        }

        [XmlIgnore]
        [JsonIgnore]
        public int? ComputedHeightPercent
        {
            // Same resolution as ComputedFixedHeight, applied to HeightPercent.
            get { return (int?)(FlowNumeric)WorkflowEngine.ReplaceTagsInternal(this.CreateWorkflowContext(), this.HeightPercent, this.DataSource); }
        }

        private bool autoHeight;
        /// <summary>
        /// Not serialized, so it resets to false whenever the control is loaded from XML or JSON.
        /// </summary>
        [XmlIgnore]
        [JsonIgnore]
        public bool AutoHeight
        {
            get { return this.autoHeight; }
            set { this.autoHeight = value; }
        }

        #endregion

        #region Protected abstract methods to be implemented in derived classes
        /// <summary>
        /// Each result is checked by LoadPage, and a failed response ends the load at that step.
        /// </summary>
        protected abstract IWorkflowResponse RefreshPage();

        protected abstract IWorkflowResponse Navigate(Uri uri);

        protected abstract IWorkflowResponse SetHtmlPageContents(string html);

        protected abstract IWorkflowResponse WaitForPageLoading();
        #endregion

        #region Overridden method
        /// <summary>
        /// Reports success without binding anything; the page gets its content in LoadPage instead.
        /// </summary>
        internal override IWorkflowResponse FillData(FillDataContext workflowContext)
        {
            return new WorkflowResponse() { Succeeded = true };
        }

        internal override IWorkflowResponse FillData(FillDataContext workflowContext, IList viewModels)
        {
            throw new NotSupportedException();
        }
        #endregion

        #region Public and protected methods

        /// <summary>
        /// Resolves tags in URL against the data source. Empty or whitespace results become
        /// about:blank; document links are wrapped in the Google Docs viewer unless that is
        /// disabled; all other addresses are escaped, keeping what is escaped already.
        /// </summary>
        protected Uri GetUri()
        {
            string url = WorkflowEngine.ReplaceTagsInternal(this.CreateWorkflowContext(), this.URL, this.DataSource);
            if (url.IsNullOrWhiteSpace())
            {
                url = AboutBlank;
            }
            else
            {
                //modification for Google docs input: if the file is a google doc then we add a Google URL
                //at the beginning to view as a document.
                if ((!this.DisableGoogleDocsSupport) && IsGoogleDocCompatibleDocument(new Uri(url, UriKind.RelativeOrAbsolute)))
                    url = string.Format(CultureInfo.InvariantCulture, "https://docs.google.com/viewer?embedded=true&url={0}", RequestDispatcher.UrlEncode(url));
                else
                    url = Uri.TryCreate(url, UriKind.Absolute, out Uri absoluteUri) ? absoluteUri.AbsoluteUri : Uri.EscapeUriString(url);
            }

            return new Uri(url, UriKind.RelativeOrAbsolute);
        }

        private static bool IsGoogleDocCompatibleDocument(Uri uri)
        {
            // Decides on the last piece of the lowercased address after splitting it at '?'; an
            // empty split counts as not a document.
            List<string> list = uri.OriginalString.SafeToLower().SplitStrings('?', false, false);
            if (list.IsCollectionNullOrEmpty())
                return false;
            string fileName = list.Last();
            return fileName.SafeContains(".doc") ||
                fileName.SafeContains(".ppt") ||
                fileName.SafeContains(".xls") ||
                fileName.SafeContains(".pdf") ||
                fileName.SafeContains(".pages") ||
                fileName.SafeContains(".ai") ||
                fileName.SafeContains(".psd") ||
                fileName.SafeContains(".tiff");
        }

        internal override void ResetInternalFlagsBeforeAttach(WorkflowContext workflowContext)
        {
            // Clearing the address makes the first LoadPage after attaching navigate instead of
            // refreshing a page that may not be shown.
            this.currentUri = null;
            base.ResetInternalFlagsBeforeAttach(workflowContext);
        }

        protected void DoNavigated(Uri uri)
        {
            // Special case. When the IDM is used to fill the Login ID and Password in the browser, it
            // issues a "about:blank" for a destination URL.
            if ((uri == null) || uri.AbsoluteUri.IsNullOrWhiteSpace() || uri.AbsolutePath.SafeToLower() == AboutBlank)
                return;
            // The reached address becomes the view model's value, so the OnNavigated workflow can
            // read where the browser landed.
            WorkflowContext workflowContext = this.CreateWorkflowContext();
            SimpleValueViewModel viewModel = new SimpleValueViewModel(uri.AbsoluteUri, workflowContext);
            ViewModelBase.SetViewModelFlags(workflowContext, viewModel, this.DataSource);
            IWorkflowResponse response = WorkflowEngine.Exec(this.OnNavigated, workflowContext, viewModel);
            // The method returns nothing, so a failure that the workflow did not handle itself is
            // only logged.
            if (!response.Succeeded)
            {
                if (!response.Handled)
                    response.LogAsError(workflowContext);
            }
        }

        /// <summary>
        /// Order: skip if hidden, else HtmlBody wins, else wait, navigate or refresh, wait again.
        /// </summary>
        protected IWorkflowResponse LoadPage()
        {
            // When the code engine is refreshing the UI, all we need to do is to update the Status.
            if (!this.ControlVisible)
                return new WorkflowResponse() { Succeeded = true };

            if (!this.HtmlBody.IsNullOrWhiteSpace())
                return this.SetHtmlPageContents(WorkflowEngine.ReplaceTagsInternal(this.CreateWorkflowContext(), this.HtmlBody, this.DataSource));

            // A failure here ends the load before any navigation starts.
            IWorkflowResponse response = this.WaitForPageLoading();
            if (!response.Succeeded)
                return response;

            IWorkflowResponse loadPageResponse;

            try
            {
                Uri uri = this.GetUri();

                // In the case where we switch from one URL to another within the same control, we need
                // to navigate to the new URL.
                if ((this.currentUri == null) || (this.currentUri.AbsoluteUri != uri.AbsoluteUri))
                {
                    // Set before Navigate, so after a failed navigation a retry to the same
                    // address refreshes instead of navigating.
                    this.currentUri = uri;
                    loadPageResponse = this.Navigate(this.currentUri);
                    if (!loadPageResponse.Succeeded)
                        return loadPageResponse;
                }
                else
                {
                    // If the user is clicking on the same control over and over without setting the
                    // XAML response from the URL to something else, we need to at least refresh the browser control.
                    loadPageResponse = this.RefreshPage();
                    if (!loadPageResponse.Succeeded)
                        return loadPageResponse;
                }
            }
            catch (Exception e)
            {
                // Any exception from resolving the address or from the browser operations is
                // returned as a failed response, not thrown.
                loadPageResponse = new WorkflowResponse(e) { UserFriendlyErrorMessage = "The specified URL {0} cannot be loaded and displayed." };
                return loadPageResponse;
            }

            // The method's result is this final wait, so a page that fails to finish loading fails
            // the whole call.
            return this.WaitForPageLoading();
        }
        #endregion

        protected override IWorkflowResponse UpdateAndRefresh(FlowControl.UpdateAndRefreshParameters workflowContext)
        {
            // Hidden controls and controls with DisableAutoRefresh report success without loading
            // anything.
            if (!ControlVisible || this.DisableAutoRefresh)
                return new WorkflowResponse() { Succeeded = true };

            return this.LoadPage();
        }
    }
}
