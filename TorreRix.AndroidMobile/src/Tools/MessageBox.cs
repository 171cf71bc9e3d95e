/*
 * Shows blocking alert dialogs and hands the user's answer back to a background caller. Each
 * dialog method returns early when the main activity is finishing, cancels any running
 * multi-scanner, and builds an AlertDialog.Builder on the context AndroidContext gives. It shows
 * the dialog through AndroidContext.RunOnUiThread, then blocks on a TaskCompletionSource that the
 * dialog's own handlers complete. Waiting on the main thread would stop the very thread that
 * delivers the clicks. So the question-style boxes throw there, while the OK box only logs and
 * returns without waiting.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Android.App;
using Android.Content;
using Android.Text;
using Android.Views;
using Android.Widget;
using TorreRix.Engine;
using TorreRix.Engine.Core.Tools;
using TorreRix.Engine.ViewModels;

namespace TorreRix.AndroidMobile.Tools
{
    /// <summary>
    /// Tools for showing modal message boxes
    /// </summary>
    internal static class MessageBox
    {
        /// <summary>
        /// Display modal message box with OK button
        /// </summary>
        private static void ModalOkButtonMessageBox(string message, string title, string okText, int image)
        {
            // A finishing activity cannot host a dialog, so nothing is shown and the call returns
            // at once.
            if (AndroidContext.Instance.MainActivity == null || AndroidContext.Instance.MainActivity.IsFinishing)
                return;

            AndroidPlatformSpecific.currentMultiScanner?.Cancel();
            var alertDialogBuilder = new AlertDialog.Builder(AndroidContext.GetAndroidContentContext());
            // Completed by the OK handler; the caller's thread waits on its task further down.
            var taskCompletionSource = new TaskCompletionSource<bool>();

            alertDialogBuilder.SetMessage(message)
                .SetTitle(title);
            alertDialogBuilder.SetIcon(image);
            // Not cancellable, so back or an outside touch cannot close the dialog without
            // completing the task, which would leave the waiting thread blocked.
            alertDialogBuilder.SetCancelable(false);

            alertDialogBuilder.SetPositiveButton(okText, (text, handler) =>
            {
                // TrySetResult rather than SetResult means a repeated completion cannot throw on
                // an already completed task.
                MiscTools.CallInSilent(() => taskCompletionSource.TrySetResult(true), false, null);
            });

            // Show must run on the UI thread, and RunOnUiThread without the async flag waits until
            // Show returns; the response carries any exception Show threw there.
            AndroidContext.Instance.RunOnUiThread(() => alertDialogBuilder.Show()).EnsureSuccess();
            
            // On the main thread the dialog stays visible but the call returns immediately, since
            // blocking here would keep the OK click from ever being handled.
            if (!AndroidContext.IsMainThread())
                AsyncTools.RunSync(() => taskCompletionSource.Task);
            else LoggingTools.LogError("[ANDROID THREADING ISSUE] PresentOkAlert(" + message + ") on MainThread", true, WorkflowManager.CurrentEngine.CreateWorkflowContext());
        }

        /// <summary>
        /// Display modal message box with OK button
        /// </summary>
        internal static void ModalInfoMessageBox(string message, string title, string okText)
        {
            ModalOkButtonMessageBox(message, title, okText, global::Android.Resource.Drawable.IcDialogInfo);
        }

        /// <summary>
        /// Display modal message box with OK button
        /// </summary>
        internal static void ModalErrorMessageBox(string message, string title, string okText)
        {
            ModalOkButtonMessageBox(message, title, okText, global::Android.Resource.Drawable.StatNotifyError);
        }

        /// <summary>
        /// Display modal message box with Yes/No button
        /// </summary>
        internal static bool ModalYesNoMessageBox(string question, string title, string yesText, string noText)
        {
            if (AndroidContext.Instance.MainActivity == null || AndroidContext.Instance.MainActivity.IsFinishing)
                return false;

            // Throws instead of returning false, because waiting here would deadlock the UI thread
            // that has to deliver the button click.
            if (AndroidContext.IsMainThread())
                throw new InvalidOperationException("[ANDROID THREADING ISSUE] ModalYesNoMessageBox MainThread");

            AndroidPlatformSpecific.currentMultiScanner?.Cancel();
            var alertDialogBuilder = new AlertDialog.Builder(AndroidContext.GetAndroidContentContext());
            var taskCompletionSource = new TaskCompletionSource<bool>();

            alertDialogBuilder.SetMessage(question)
                .SetTitle(title);
            alertDialogBuilder.SetIcon(global::Android.Resource.Drawable.IcMenuHelp);

            alertDialogBuilder.SetPositiveButton(yesText, (text, handler) =>
            {
                MiscTools.CallInSilent(() => { taskCompletionSource.TrySetResult(true); });
            });

            // Yes completes with true and No with false; with cancelling turned off these two
            // buttons are the only way the wait ends.
            alertDialogBuilder.SetNegativeButton(noText, (text, handler) =>
            {
                MiscTools.CallInSilent(() => { taskCompletionSource.TrySetResult(false); });
            });
            alertDialogBuilder.SetCancelable(false);

            AndroidContext.Instance.RunOnUiThread(() => alertDialogBuilder.Show()).EnsureSuccess();
            // Blocks until one of the two button handlers completes the task, then returns that
            // answer.
            return AsyncTools.RunSync(() => taskCompletionSource.Task);
        }

        /// <summary>
        /// Present a modal AlertDialog to choose an item
        /// </summary>
        /// <returns>Content of the selected item. Null if the user cancelled</returns>
        internal static ListItemViewModel ModalChooseItemBox(System.Collections.Generic.List<ListItemViewModel> items, bool canceledOnTouchOutside = false)
        {
            if (items == null)
                throw new ArgumentNullException(nameof(items));

            if (AndroidContext.Instance.MainActivity == null || AndroidContext.Instance.MainActivity.IsFinishing)
                return null;

            if (AndroidContext.IsMainThread())
                throw new InvalidOperationException($"[ANDROID THREADING ISSUE] {nameof(ModalChooseItemBox)} MainThread");

            AndroidPlatformSpecific.currentMultiScanner?.Cancel();
            var alertDialogBuilder = new AlertDialog.Builder(AndroidContext.GetAndroidContentContext());
            var taskCompletionSource = new TaskCompletionSource<bool>();
            // Only read when a click has completed the task with true, and that click writes the
            // index first, so the 0 default is never returned by itself.
            var selectedItemIndex = 0;
            alertDialogBuilder.SetItems(items.Select(i => i.DisplayName).ToArray(), (dialog, clickArgs) =>
            {
                MiscTools.CallInSilent(() =>
                {
                    selectedItemIndex = clickArgs.Which;
                    taskCompletionSource.TrySetResult(true);
                });
            });

            // With true the dialog can be cancelled, for example by the back key; the CancelEvent
            // handler below then completes the task with false so the method returns null.
            alertDialogBuilder.SetCancelable(canceledOnTouchOutside);

            AndroidContext.Instance.RunOnUiThread(() =>
            {
                var dialog = alertDialogBuilder.Show();
                // Subscribed on the UI thread right after Show, so a cancel from the very first
                // moment is caught.
                dialog.CancelEvent += (sender, args) => taskCompletionSource.TrySetResult(false);
            }).EnsureSuccess();
            var buttonClicked = AsyncTools.RunSync(() => taskCompletionSource.Task);

            // With items A, B, C and a tap on the second row, Which is 1 and B is returned; a
            // cancel returns null.
            return buttonClicked ? items[selectedItemIndex] : null;
        }

        /// <summary>
        /// Ask the user entering a single line of text in the modal popup
        /// </summary>
        internal static string ModalInputMessageBox(string instruction, string title, bool mandatory, WorkflowContext workflowContext)
        {
            if (AndroidContext.Instance.MainActivity == null || AndroidContext.Instance.MainActivity.IsFinishing)
                return null;

            if (AndroidContext.IsMainThread())
                throw new InvalidOperationException("[ANDROID THREADING ISSUE] ModalInputMessageBox MainThread");

            AndroidPlatformSpecific.currentMultiScanner?.Cancel();
            var taskCompletionSource = new TaskCompletionSource<bool>();
            var alertDialogBuilder = new AlertDialog.Builder(AndroidContext.GetAndroidContentContext());

            // Assigned inside the first synchronous UI-thread call, which has finished before the
            // second block and the final read use it.
            EditText userInput = null;
            AndroidContext.Instance.RunOnUiThread(() =>
            {
                userInput = new EditText(AndroidContext.GetAndroidContentContext());
                alertDialogBuilder.SetMessage(instruction)
                    .SetTitle(title);
                alertDialogBuilder.SetIcon(global::Android.Resource.Drawable.IcDialogInfo);
                alertDialogBuilder.SetView(userInput);
                // OK always completes with true; when input is mandatory the button starts
                // disabled until text is typed.
                alertDialogBuilder.SetPositiveButton(EmbeddedLocalization.GetTranslation("Dispatch.Shared.Basics.OK", workflowContext), (text, handler) =>
                {
                    taskCompletionSource.TrySetResult(true);
                });

                // Mandatory input gets no Cancel button, and with cancelling turned off the dialog
                // can only be closed by OK once text exists.
                if (!mandatory)
                    alertDialogBuilder.SetNegativeButton(EmbeddedLocalization.GetTranslation("Dispatch.Shared.Basics.Cancel", workflowContext), (text, handler) => { taskCompletionSource.TrySetResult(false); });
            }).EnsureSuccess(workflowContext);

            AndroidContext.Instance.RunOnUiThread(() =>
            {
                alertDialogBuilder.SetCancelable(false);

                // Create is used instead of Show so the window can be told to open the soft
                // keyboard before the dialog appears.
                var dialog = alertDialogBuilder.Create();
                dialog.Window.SetSoftInputMode(SoftInput.StateVisible);
                dialog.Show();

                if(!mandatory)
                    return;

                // The dialog's buttons exist only after Show, which is why the disabling comes
                // after it.
                dialog.GetButton((int) DialogButtonType.Positive).Enabled = false;

                userInput.TextChanged += (sender, e) =>
                {
                    // Typing "a" enables OK; deleting back to an empty field disables it again.
                    MiscTools.CallInSilent(() => dialog.GetButton((int) DialogButtonType.Positive).Enabled = e.Text != null && e.Text.Any(), true, workflowContext);
                };
            }).EnsureSuccess(workflowContext);

            // True means OK was pressed, so the typed text is returned; Cancel yields null.
            return AsyncTools.RunSync(() => taskCompletionSource.Task) ? userInput.Text : null;
        }
    }
}
