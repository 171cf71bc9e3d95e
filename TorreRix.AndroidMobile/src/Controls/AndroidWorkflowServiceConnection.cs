/*
 * Receives bind and unbind callbacks from the Android service and stores the bound
 * AndroidWorkflowServiceBinder on AndroidContext, or clears it when the service disconnects.
 */
using Android.Content;
using Android.OS;

namespace TorreRix.AndroidMobile.Controls
{
    internal sealed class AndroidWorkflowServiceConnection : Java.Lang.Object, IServiceConnection
    {
        /// <summary>
        /// Lazy creates the single shared instance on first access of Instance.
        /// </summary>
        private static readonly System.Lazy<AndroidWorkflowServiceConnection> Lazy = new System.Lazy<AndroidWorkflowServiceConnection>(() => new AndroidWorkflowServiceConnection());

        public static AndroidWorkflowServiceConnection Instance => Lazy?.Value;

#pragma warning disable RECS0044
        /// <summary>
        /// Used by the Android runtime to wrap an existing Java object.
        /// </summary>
        public AndroidWorkflowServiceConnection(System.IntPtr javaReference, Android.Runtime.JniHandleOwnership transfer) : base(javaReference, transfer)
#pragma warning restore RECS0044
        {
        }
        public AndroidWorkflowServiceConnection()
        {
        }

        public void OnServiceConnected(ComponentName name, IBinder service)
        {
            // The cast throws InvalidCastException if the service returns any other binder type.
            TorreRix.AndroidMobile.Tools.AndroidContext.Instance.ServiceBinder = (AndroidWorkflowService.AndroidWorkflowServiceBinder)service;
        }

        public void OnServiceDisconnected(ComponentName name)
        {
            TorreRix.AndroidMobile.Tools.AndroidContext.Instance.ServiceBinder = null;
        }

        /// <summary>
        /// A dead binding and a null binding are both ignored; ServiceBinder keeps its current
        /// value.
        /// </summary>
        public void OnBindingDied(ComponentName name)
        {
        }

        public void OnNullBinding(ComponentName name)
        {
        }
    }
}
