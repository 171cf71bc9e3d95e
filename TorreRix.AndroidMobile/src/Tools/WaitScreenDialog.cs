/*
 * Shows a modal please-wait dialog as a busy section, optionally with a cancel button. The
 * constructor builds the dialog on the UI thread, ShowAsync displays it there, and Close or
 * Dispose tears it down. When the dialog is cancelable, its button cancels the dialog, and the
 * cancel event sets IsCanceled and raises Canceled. UI-thread failures that aren't already handled
 * are logged through the platform logger.
 */
using System;
using Android.App;
using Android.Content;
using Android.Views;
using Android.Widget;
using TorreRix.Engine;
using TorreRix.Engine.Core.Interfaces;
using TorreRix.Engine.Core;
using TorreRix.Engine.Core.ExtensionMethods;

namespace TorreRix.AndroidMobile.Tools
{
    internal class WaitScreenDialog : IBusySection, IDisposable
    {
        /// <summary>
        /// Raised on each cancel event; IsCanceled stays true afterwards.
        /// </summary>
        public event Action Canceled;
        public bool IsCanceled { get; private set; }
        /// <summary>
        /// Assigned inside the UI-thread callback and set to null by Close, which makes a second
        /// Close do nothing.
        /// </summary>
        private AlertDialog dialog;
        private readonly bool isCancelable;

        public WaitScreenDialog(WorkflowContext workflowContext, bool cancelable = false, string msg = null)
        {
            this.isCancelable = cancelable;

            var result = AndroidContext.Instance.RunOnUiThread(() =>
            {
                var builder = new AlertDialog.Builder(AndroidContext.GetAndroidContentContext());
                // The back key and taps outside the dialog don't cancel it; the button added below
                // is the cancel path this class provides.
                builder.SetCancelable(false);
                var view = Android.Views.View.Inflate(AndroidContext.GetAndroidContentContext(), Resource.Layout.WaitScreenDialog, null);
                builder.SetView(view);

                dialog = builder.Create();

                // A null message falls back to the localized please-wait text; an empty string is
                // shown as is.
                view.FindViewById<TextView>(Resource.Id.message_content).Text = msg ?? EmbeddedLocalization.GetTranslation("Dispatch.Shared.Application.PleaseWait", workflowContext);

                if (cancelable)
                {
                    dialog.CancelEvent += this.DialogCancelEvent;
                    dialog.SetButton(EmbeddedLocalization.GetTranslation("Dispatch.Shared.Basics.Cancel", workflowContext), (sender, e) =>
                    {
                        MiscTools.CallInSilent(() =>
                        {
                            // Cancel, unlike Dismiss, fires CancelEvent, which is how the button
                            // reaches DialogCancelEvent.
                            this.dialog?.Cancel();
                        }, false, workflowContext);
                    });
                }
            });

            if (!result.Succeeded && result.Handled == false)
            {
                WorkflowEngine.PlatformSpecific.LogError(workflowContext, result.GetErrorMessage(workflowContext), result.Error);
            }
        }

        /// <summary>
        /// Exceptions thrown by Canceled handlers are swallowed so they don't escape the dialog's
        /// callback.
        /// </summary>
        private void DialogCancelEvent(object sender, EventArgs e)
        {
            try
            {
                this.IsCanceled = true;
                this.Canceled?.Invoke();
            }
            catch (Exception ex) { ex.DoNothing(); }
        }

        /// <summary>
        /// Shows the dialog through RunOnUiThread, using the dialog the constructor created.
        /// </summary>
        public void ShowAsync(WorkflowContext workflowContext)
        {
            var result = AndroidContext.Instance.RunOnUiThread(() =>
            {
                this.dialog.Show();
            });

            if (!result.Succeeded && result.Handled == false)
            {
                WorkflowEngine.PlatformSpecific.LogError(workflowContext, result.GetErrorMessage(workflowContext), result.Error);
            }
        }

        public void Dispose()
        {
            Close();
        }

        public void Close()
        {
            try
            {
                // Unhooks the handler added by the constructor, then dismisses the dialog only if
                // it is showing. Dismissal errors are ignored so that disposal still runs.
                if (this.dialog is not null)
                {
                    if (isCancelable)
                    {
                        dialog.CancelEvent -= this.DialogCancelEvent;
                    }
                    try
                    {
                        if (this.dialog.IsShowing)
                        {
                            this.dialog.Dismiss();
                        }
                    }
                    catch (Exception ex)
                    {
                        ex.DoNothing();
                    }
                    this.dialog.SafeDispose();
                    this.dialog = null;
                }
            }
            catch (Exception ex)
            {
                LoggingTools.LogError($"{nameof(WaitScreenDialog)}::Close()", ex, false);
            }
        }
    }
}
