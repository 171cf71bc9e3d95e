/*
 * Hosts an Android WebView inside a DispatchLinearLayout parent to display workflow web pages.
 * Attach creates and configures the WebView on the UI thread, installs a WebPageClient, adds the
 * view to the parent and then calls LoadPage. Navigate, RefreshPage and SetHtmlPageContents drive
 * the WebView on the UI thread; Navigate resolves addresses that are not http or https against the
 * workflow directory. When a page finishes loading, WebPageClient turns on cookies if needed and
 * raises the navigated handler. Dettach blanks the page, stops loading and disposes the client and
 * the view.
 */
using System;
using TorreRix.AndroidMobile.Layout;
using TorreRix.AndroidMobile.Tools;
using TorreRix.Engine;
using TorreRix.Engine.Controls;
using TorreRix.Engine.Core;
using TorreRix.Engine.Core.ExtensionMethods;
using System.Xml.Serialization;
using Android.Views;
using Android.Webkit;
using TorreRix.Engine.Core.Interfaces;
using System.IO;
using TorreRix.CommonModern;

namespace TorreRix.AndroidMobile.Controls
{
    [XmlRoot("WebPage", Namespace = "", IsNullable = false)]
    public class WebPage : WebPageAbstract
    {
        [XmlIgnore] WebView control;
        [XmlIgnore] WebPageClient client;

        /// <summary>
        /// JavaScript, DOM storage, content access and file access are on. Universal access from
        /// file URLs stays off, while file URLs may read other file URLs, so local workflow pages
        /// can load their sibling resources.
        /// </summary>
        internal static WebView CreateWebView(bool isGeoLocated)
        {
            // The WebView is built from AndroidContext.GetAndroidContentContext rather than from
            // the parent view's context.
            var webView = new WebView(AndroidContext.GetAndroidContentContext())
            {
                Clickable = true,
                FocusableInTouchMode = true,
                Focusable= true,
                Settings =
                {
                    DomStorageEnabled = true,
                    JavaScriptEnabled = true,
                    JavaScriptCanOpenWindowsAutomatically = true,
                    AllowContentAccess = true,
                    AllowFileAccess = true,
                    AllowFileAccessFromFileURLs = true,
                    BuiltInZoomControls = true,
                    AllowUniversalAccessFromFileURLs = false,
                    LoadsImagesAutomatically = true,
                    DatabaseEnabled=true,
                    SaveFormData=true
                }
            };

            // Geolocation is set after construction, following the value passed in.
            webView.Settings.SetGeolocationEnabled(isGeoLocated);
            return webView;
        }

        protected override IWorkflowResponse SetHtmlPageContents(string html)
        {
            IWorkflowResponse operationWorkflowResponse = AndroidContext.Instance.RunOnUiThread(() =>
            {
                // The HTML is passed as base64 of its UTF-8 bytes with the "base64" encoding, so
                // characters such as '#' or '%' and non-ASCII text are not read as URL syntax.
                this.control.LoadData(Convert.ToBase64String(System.Text.Encoding.UTF8.GetBytes(html)), "text/html; charset=utf-8", "base64");
            });
            if (!operationWorkflowResponse.Succeeded)
                return operationWorkflowResponse;

            return new WorkflowResponse(FlowBoolean.True);
        }

        public override IWorkflowResponse Attach(FlowControl.AttachParameters parameters)
        {
            IWorkflowResponse operationWorkflowResponse = AndroidContext.Instance.RunOnUiThread(() =>
            {
                // The parent must be a DispatchLinearLayout; otherwise the lambda throws before
                // any WebView is created.
                var control = parameters.ParentSystemDependentControl as DispatchLinearLayout;
                if (control == null)
                    throw new System.InvalidOperationException("parent as DispatchLinearLayout is null");

                this.control = CreateWebView(this.IsGeoLocated);

                // The client keeps a reference back to this page so that page-finished events can
                // reach its handlers.
                this.client = new WebPageClient(this);
                this.control.SetWebViewClient(client);
                this.SetLayouts(parameters.ParentWorkflowControl);
                control.AddView(this.control);
            });

            // LoadPage runs only after the WebView exists, has its client and has been added to
            // the parent.
            if (operationWorkflowResponse.Succeeded)
                return LoadPage();
            return operationWorkflowResponse;

        }

        protected override IWorkflowResponse Navigate(Uri uri)
        {
            // A hidden control skips navigation and reports success.
            if (!this.ControlVisible)
                return new WorkflowResponse(FlowBoolean.True);
            IWorkflowResponse operationWorkflowResponse = AndroidContext.Instance.RunOnUiThread(() =>
            {
                // Any load still in progress is stopped before the new address is loaded.
                Stop();
                // A non-web address is treated as relative to the workflow directory; for example,
                // "pages/a.html" is combined with that directory path and loaded as an absolute
                // file URI.
                if (uri.OriginalString.IsHttpOrHttpsUrl() == false)
                {
                    var filePathUri = new Uri(Path.Combine(CommonModernContext.Instance.GetWorkFlowDirectoryPath(this.CreateWorkflowContext().Engine), uri.OriginalString), UriKind.Absolute);
                    control.LoadUrl(filePathUri.AbsoluteUri);
                }
                else
                {
                    this.control.LoadUrl(uri.AbsoluteUri);
                }
            });
            if (!operationWorkflowResponse.Succeeded)
                return operationWorkflowResponse;
            return new WorkflowResponse(FlowBoolean.True);
        }

        /// <summary>
        /// Only acts when the control is visible, and it swallows every exception, so it never
        /// throws to its caller.
        /// </summary>
        void Stop()
        {
            try
            {
                if(this.ControlVisible)
                {
                    AndroidContext.Instance.RunOnUiThread(() => this.control.StopLoading()).EnsureSuccess();
                }
            }
            catch (System.Exception ex) { ex.DoNothing(); }
        }

        /// <summary>
        /// Hook for specific actions depending on the derived class type, such as waiting for the web page loading 
        /// </summary>
        /// <returns>True if success</returns>
        protected override IWorkflowResponse WaitForPageLoading()
        {
            // This implementation does not wait; it reports success immediately.
            return new WorkflowResponse(FlowBoolean.True);
        }

        protected override IWorkflowResponse RefreshPage()
        {
            if(!this.ControlVisible)
                return new WorkflowResponse(FlowBoolean.True);
            IWorkflowResponse operationWorkflowResponse = AndroidContext.Instance.RunOnUiThread(() => this.control.Reload());
            if(!operationWorkflowResponse.Succeeded)
                return operationWorkflowResponse;
            return new WorkflowResponse(FlowBoolean.True);
        }
        protected override void Dettach(FlowControl.DettachParameters dettachParameters)
        {
            // Nothing is released when Attach never created a WebView.
            if (control == null)
                return;

            AndroidContext.Instance.RunOnUiThread(() =>
            {
                // The page is replaced with AboutBlank before loading stops; the client is then
                // disposed before the view.
                this.control.LoadUrl(AboutBlank);
            }).EnsureSuccess(dettachParameters);
            Stop();
            FlowControl.DisposeControl(ref this.client);
            FlowControl.DisposeControl(ref this.control);
        }

        protected override void SetActiveState(bool isEnabled, WorkflowContext workflowContext)
        {
            AndroidContext.Instance.RunOnUiThread(() => this.control.Enabled = isEnabled).EnsureSuccess(workflowContext);
        }

        /// <summary>
        /// Graphic element returned by rootControl
        /// </summary>
        [XmlIgnore]
        public override object RootControl
        {
            get
            {
                return this.control;
            }
        }

        #region Nested classes
        /// <summary>
        /// Web page client.
        /// </summary>
        class WebPageClient : WebViewClient
        {
            /// <summary>
            /// The owning page, or null when the object is created through the JNI-handle
            /// constructor; OnPageFinished checks for null.
            /// </summary>
            readonly WebPage control;
            #region Constructor
            /// <summary>
            /// Required to overrides the default web view client
            /// </summary>
            /// <param name="javaReference"></param>
            /// <param name="transfer"></param>
            public WebPageClient(IntPtr javaReference, Android.Runtime.JniHandleOwnership transfer)
                : base(javaReference, transfer)
            {
            }

            /// <summary>
            /// Public constructor.
            /// </summary>
            public WebPageClient(WebPage c)
            {
                this.control = c;
            }
            #endregion

            #region WebViewClient
            public override void OnPageFinished(Android.Webkit.WebView view, string url)
            {
                if (control == null)
                    return;

                try
                {
                    // Cookie acceptance is enabled and the cookie store flushed after every
                    // finished load, but only when the page requires cookies.
                    if (control.CookieRequired)
                    {
                        Android.Webkit.CookieManager.Instance.SetAcceptCookie(true);
                        Android.Webkit.CookieManager.Instance.AcceptCookie();
                        Android.Webkit.CookieManager.Instance.Flush();
                    }
                    if (!string.IsNullOrEmpty(control.OnNavigated))
                    {
                        // DoNavigated receives the finished URL through MiscTools.RunTask, and
                        // only when an OnNavigated handler is named. Exceptions in this method are
                        // logged, not rethrown.
                        MiscTools.RunTask(() => control.DoNavigated(new Uri(url)), "DoNavigated");
                    }

                    base.OnPageFinished(view, url);
                }
                catch (System.Exception ex) { LoggingTools.LogError("WebPageClient::OnPageFinished()", ex, false); }
            }

            /// <summary>
            /// Returning false lets this WebView load every link itself; the two overloads cover
            /// the string-URL form and the request-based form of the callback.
            /// </summary>
            public override bool ShouldOverrideUrlLoading(Android.Webkit.WebView view, string url)
            {
                return false; // Always want to load the URL
            }

            public override bool ShouldOverrideUrlLoading(Android.Webkit.WebView view, IWebResourceRequest request)
            {
                return false; // Always want to load the URL
            }
            #endregion
        }
        #endregion
    }
}
