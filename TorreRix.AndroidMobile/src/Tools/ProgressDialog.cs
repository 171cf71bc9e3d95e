/*
 * Builds a non-cancelable alert dialog from the progress layout, with a localized downloading
 * message, and exposes its progress bar through Max and Progress. Setting Progress updates the bar
 * and both labels on the UI thread.
 */
using System;
using Android.App;
using Android.Content;
using Android.Views;
using Android.Widget;
using TorreRix.Engine;
using TorreRix.Engine.Core.Interfaces;

namespace TorreRix.AndroidMobile.Tools
{
    internal class ProgressDialog
    {
        /// <summary>
        /// Created but not shown here; callers show and dismiss it.
        /// </summary>
        public AlertDialog Dialog { get; set; }
        private readonly ProgressBar progressBar;
        private readonly TextView progressPercent;
        private readonly TextView progressFraction;

        public int Max { set => this.progressBar.Max = value; }
        public int Progress
        {
            get => this.progressBar.Progress;
            set
            {
                AndroidContext.Instance.RunOnUiThread(() =>
                {
                    this.progressBar.Progress = value;
                    // Example: Max 200 and Progress 50 give "50 %" and "50/200", since the percent
                    // label shows the raw value.
                    this.progressPercent.Text = $"{value} %";
                    this.progressFraction.Text = $"{value}/{this.progressBar.Max}";
                }).EnsureSuccess(null);
            }
        }

        public ProgressDialog(Context context, WorkflowContext workflowContext)
        {
            var builder = new AlertDialog.Builder(context);
            builder.SetCancelable(false);
            var view = View.Inflate(context, Resource.Layout.ProgressDialog, null);
            builder.SetView(view);

            this.Dialog = builder.Create();

            this.progressPercent = view.FindViewById<TextView>(Resource.Id.progress_percent);
            this.progressFraction = view.FindViewById<TextView>(Resource.Id.progress_fraction);
            this.progressBar = view.FindViewById<ProgressBar>(Resource.Id.progress_bar);
            view.FindViewById<TextView>(Resource.Id.message_content).Text = EmbeddedLocalization.GetTranslation("Dispatch.Mobile.Messages.Downloading", workflowContext);
        }
    }
}
