/*
 * Binds the Java class PrintOrigin, a point given by two doubles that the Java side calls inchX
 * and inchY, to .NET over JNI. The properties read and write the Java object's fields directly,
 * and the two constructors create the Java object before the managed wrapper is used. Unlike the
 * enum wrappers nearby, this class is not sealed and can be built from managed code.
 */
using Android.Runtime;
using Java.Interop;
using System;

namespace Com.Rendatix.Sdk.Common.Device.Printer
{
    // Metadata.xml XPath class reference: path="/api/package[@name='com.rendatix.sdk.common.device.printer']/class[@name='PrintOrigin']"
    [global::Android.Runtime.Register("com/rendatix/sdk/common/device/printer/PrintOrigin", DoNotGenerateAcw = true)]
    public partial class PrintOrigin : global::Java.Lang.Object
    {

        // Metadata.xml XPath field reference: path="/api/package[@name='com.rendatix.sdk.common.device.printer']/class[@name='PrintOrigin']/field[@name='inchX']"
        [Register("inchX")]
        public double InchX
        {
            // Reads the Java field inchX on each access; the managed wrapper stores no copy, so
            // Java-side changes show up immediately.
            get
            {
                return _members.InstanceFields.GetDoubleValue("inchX.D", this);
            }
            // Writes straight into the Java field, with no range or NaN check.
            set
            {
                _members.InstanceFields.SetValue("inchX.D", this, value);
            }
        }

        // Metadata.xml XPath field reference: path="/api/package[@name='com.rendatix.sdk.common.device.printer']/class[@name='PrintOrigin']/field[@name='inchY']"
        [Register("inchY")]
        public double InchY
        {
            // InchY mirrors InchX for the Java field inchY, under the descriptor D for double.
            get
            {
                return _members.InstanceFields.GetDoubleValue("inchY.D", this);
            }
            set
            {
                _members.InstanceFields.SetValue("inchY.D", this, value);
            }
        }

        /// <summary>
        /// JNI class handle for PrintOrigin from the shared member table.
        /// </summary>
        internal static new IntPtr class_ref
        {
            get
            {
                return _members.JniPeerType.PeerReference.Handle;
            }
        }

        /// <summary>
        /// Lets inherited Java.Lang.Object operations resolve against PrintOrigin's table.
        /// </summary>
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
        public override global::Java.Interop.JniPeerMembers JniPeerMembers
        {
            get
            {
                return _members;
            }
        }

        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
        protected override IntPtr ThresholdClass
        {
            get
            {
                return _members.JniPeerType.PeerReference.Handle;
            }
        }

        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
        protected override global::System.Type ThresholdType
        {
            get
            {
                return _members.ManagedPeerType;
            }
        }

        /// <summary>
        /// Wraps an existing Java PrintOrigin; transfer says whether the wrapper takes over the
        /// reference.
        /// </summary>
        protected PrintOrigin(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        static readonly JniPeerMembers _members = new XAPeerMembers("com/rendatix/sdk/common/device/printer/PrintOrigin", typeof(PrintOrigin));

        // Metadata.xml XPath constructor reference: path="/api/package[@name='com.rendatix.sdk.common.device.printer']/class[@name='PrintOrigin']/constructor[@name='PrintOrigin' and count(parameter)=0]"
        [Register(".ctor", "()V", "")]
        public unsafe PrintOrigin() : base(IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
        {
            // If a handle is already set, a Java object already exists for this wrapper, so the
            // constructor returns instead of creating a second one.
            if (((global::Java.Lang.Object)this).Handle != IntPtr.Zero)
                return;

            // "()V" selects the no-argument Java constructor, which leaves the Java fields to the
            // Java class's own defaults.
            const string __id = "()V";
            // Passing the runtime type lets a managed subclass get its own Java class instead of
            // plain PrintOrigin.
            var __rm = _members.InstanceMethods.StartCreateInstance(__id, ((object)this).GetType(), null);
            // The handle must be attached before FinishCreateInstance runs the Java constructor,
            // so that any callback from Java during construction finds this managed peer.
            SetHandle(__rm.Handle, JniHandleOwnership.TransferLocalRef);
            _members.InstanceMethods.FinishCreateInstance(__id, this, null);
        }

        // Metadata.xml XPath constructor reference: path="/api/package[@name='com.rendatix.sdk.common.device.printer']/class[@name='PrintOrigin']/constructor[@name='PrintOrigin' and count(parameter)=2 and parameter[1][@type='double'] and parameter[2][@type='double']]"
        [Register(".ctor", "(DD)V", "")]
        public unsafe PrintOrigin(double x, double y) : base(IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
        {
            // As in the parameterless constructor, an existing handle means the Java object
            // already exists and no new one is created.
            if (((global::Java.Lang.Object)this).Handle != IntPtr.Zero)
                return;

            // For new PrintOrigin(1.5, 2.0), slot 0 carries 1.5 and slot 1 carries 2.0, matching
            // the (DD)V signature of two doubles and a void return.
            JniArgumentValue* __args = stackalloc JniArgumentValue[2];
            __args[0] = new JniArgumentValue(x);
            __args[1] = new JniArgumentValue(y);
            const string __id = "(DD)V";
            var __rm = _members.InstanceMethods.StartCreateInstance(__id, ((object)this).GetType(), __args);
            SetHandle(__rm.Handle, JniHandleOwnership.TransferLocalRef);
            // The same args are passed again so the Java constructor receives x and y.
            _members.InstanceMethods.FinishCreateInstance(__id, this, __args);
        }
    }
}
