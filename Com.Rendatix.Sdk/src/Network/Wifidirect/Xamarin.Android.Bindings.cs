using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Rendatix.Sdk.Network.Wifidirect
{
  // Metadata.xml XPath class reference: path="/api/package[@name='com.rendatix.sdk.network.wifidirect']/class[@name='WifiDirectDeviceManagerInterface']"
  [global::Android.Runtime.Register ("com/rendatix/sdk/network/wifidirect/WifiDirectDeviceManagerInterface", DoNotGenerateAcw=true)]
  public abstract partial class WifiDirectDeviceManagerInterface : global::Java.Lang.Object {

    /// <summary>
    /// Static JNI member table for the Java class. It resolves and caches the class reference and
    /// the field and method IDs that every JNI call in this type uses, so all instances share one
    /// lookup cache.
    /// </summary>
    static readonly JniPeerMembers _members = new XAPeerMembers ("com/rendatix/sdk/network/wifidirect/WifiDirectDeviceManagerInterface", typeof (WifiDirectDeviceManagerInterface));

    /// <summary>
    /// Raw JNI handle of the Java class, read from the shared member table. It is internal so that
    /// other bindings in the same assembly can pass it to raw JNIEnv calls.
    /// </summary>
    internal static IntPtr class_ref {
      get { return _members.JniPeerType.PeerReference.Handle; }
    }

    [global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
    [global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
    public override global::Java.Interop.JniPeerMembers JniPeerMembers {
      get { return _members; }
    }

    [global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
    [global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
    protected override IntPtr ThresholdClass {
      get { return _members.JniPeerType.PeerReference.Handle; }
    }

    [global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
    [global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
    protected override global::System.Type ThresholdType {
      get { return _members.ManagedPeerType; }
    }

    /// <summary>
    /// Used by the runtime to wrap a Java object that already exists. The transfer argument decides
    /// whether the wrapper takes over the passed reference (TransferLocalRef) or only copies it
    /// (DoNotTransfer).
    /// </summary>
    protected WifiDirectDeviceManagerInterface (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
    {
    }

    // Metadata.xml XPath constructor reference: path="/api/package[@name='com.rendatix.sdk.network.wifidirect']/class[@name='WifiDirectDeviceManagerInterface']/constructor[@name='WifiDirectDeviceManagerInterface' and count(parameter)=0]"
    [global::Android.Runtime.Register (".ctor", "()V", "")]
    public unsafe WifiDirectDeviceManagerInterface ()
      : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
    {
      // A nonzero handle here means the Java object already exists, for instance when Java created
      // it and this managed peer is being activated for it. In that case a second Java instance
      // must not be created.
      if (((global::Java.Lang.Object) this).Handle != IntPtr.Zero)
        return;

      // Passing the runtime type rather than this class lets a managed subclass get its own Java
      // counterpart class, so its overrides can be reached from Java.
      var __r = _members.InstanceMethods.StartCreateInstance ("()V", ((object) this).GetType (), null);
      // The handle is attached before the Java constructor runs. If that constructor calls an
      // overridden method, the runtime can then find this managed peer instead of trying to create
      // another one.
      SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
      // Runs the Java no-argument constructor on the object allocated above. Without this step the
      // Java object would exist but never be initialized.
      _members.InstanceMethods.FinishCreateInstance ("()V", this, null);
    }

    // Metadata.xml XPath class reference: path="/api/package[@name='com.rendatix.sdk.network.wifidirect']/class[@name='WifiDirectDeviceManagerInterface.ConnectionState']"
    [global::Android.Runtime.Register ("com/rendatix/sdk/network/wifidirect/WifiDirectDeviceManagerInterface$ConnectionState", DoNotGenerateAcw=true)]
    public sealed class ConnectionState : global::Java.Lang.Enum {

      /// <summary>
      /// Member table for the nested Java enum. The $ in the name is the JNI spelling of a class
      /// nested inside WifiDirectDeviceManagerInterface.
      /// </summary>
      static readonly JniPeerMembers _members = new XAPeerMembers ("com/rendatix/sdk/network/wifidirect/WifiDirectDeviceManagerInterface$ConnectionState", typeof (ConnectionState));

      /// <summary>
      /// Reads a static enum constant by name. The JNI field key is the name, a dot, then the type
      /// descriptor, so "CONNECTED" becomes
      /// "CONNECTED.Lcom/.../WifiDirectDeviceManagerInterface$ConnectionState;".
      /// </summary>
      static ConnectionState GetField (string name)
      {
        // The key must spell the field's exact type descriptor. A mismatch only shows up at run
        // time, when the field lookup fails.
        var __v = _members.StaticFields.GetObjectValue (name + ".Lcom/rendatix/sdk/network/wifidirect/WifiDirectDeviceManagerInterface$ConnectionState;");
        // TransferLocalRef hands the local reference from the field read to the returned peer,
        // which then owns it. The ! only silences nullable warnings and adds no check.
        return global::Java.Lang.Object.GetObject<ConnectionState> (__v.Handle, JniHandleOwnership.TransferLocalRef)!;
      }

      /// <summary>
      /// Each constant property performs a fresh JNI field read on every access and caches nothing.
      /// Keep the result in a local when it is used repeatedly in a loop.
      /// </summary>
      [global::Android.Runtime.Register ("CONNECTED")]
      public static ConnectionState Connected {
        get { return GetField ("CONNECTED"); }
      }

      [global::Android.Runtime.Register ("CONNECTION_FAILED")]
      public static ConnectionState ConnectionFailed {
        get { return GetField ("CONNECTION_FAILED"); }
      }

      /// <summary>
      /// The Register string and the GetField argument must match the Java constant name exactly,
      /// including the long underscored form, because the field is looked up by that string.
      /// </summary>
      [global::Android.Runtime.Register ("ESTABLISHED_WITH_ANOTHER_OLD_RENDATIX_DEVICE_PEER")]
      public static ConnectionState EstablishedWithAnotherOldRendatixDevicePeer {
        get { return GetField ("ESTABLISHED_WITH_ANOTHER_OLD_RENDATIX_DEVICE_PEER"); }
      }

      [global::Android.Runtime.Register ("ESTABLISHED_WITH_ANOTHER_PEER")]
      public static ConnectionState EstablishedWithAnotherPeer {
        get { return GetField ("ESTABLISHED_WITH_ANOTHER_PEER"); }
      }

      [global::Android.Runtime.Register ("NO_PEER_DISCOVERED")]
      public static ConnectionState NoPeerDiscovered {
        get { return GetField ("NO_PEER_DISCOVERED"); }
      }

      [global::Android.Runtime.Register ("NO_STATUS")]
      public static ConnectionState NoStatus {
        get { return GetField ("NO_STATUS"); }
      }

      [global::Android.Runtime.Register ("WIFI_OFF")]
      public static ConnectionState WifiOff {
        get { return GetField ("WIFI_OFF"); }
      }

      /// <summary>
      /// Same shared class handle as the outer type's, but for the nested enum class.
      /// </summary>
      internal static IntPtr class_ref {
        get { return _members.JniPeerType.PeerReference.Handle; }
      }

      [global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
      [global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
      public override global::Java.Interop.JniPeerMembers JniPeerMembers {
        get { return _members; }
      }

      [global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
      [global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
      protected override IntPtr ThresholdClass {
        get { return _members.JniPeerType.PeerReference.Handle; }
      }

      [global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
      [global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
      protected override global::System.Type ThresholdType {
        get { return _members.ManagedPeerType; }
      }

      /// <summary>
      /// The constructor is internal, so only the runtime and this assembly wrap enum instances.
      /// Other code gets values through the constant properties, ValueOf or Values.
      /// </summary>
      internal ConnectionState (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
      {
      }

      /// <summary>
      /// Converts the managed name to a Java string, calls the enum's static valueOf and wraps the
      /// constant it returns. A name with no matching constant makes the Java call throw, and the
      /// caller receives that as an exception.
      /// </summary>
      [global::Android.Runtime.Register ("valueOf", "(Ljava/lang/String;)Lcom/rendatix/sdk/network/wifidirect/WifiDirectDeviceManagerInterface$ConnectionState;", "")]
      public static unsafe ConnectionState ValueOf (string name)
      {
        IntPtr native_name = JNIEnv.NewString (name);
        try {
          // A single argument slot on the stack, so the call needs no heap allocation or pinning.
          JniArgumentValue* __args = stackalloc JniArgumentValue [1];
          __args [0] = new JniArgumentValue (native_name);
          var __rm = _members.StaticMethods.InvokeObjectMethod ("valueOf.(Ljava/lang/String;)Lcom/rendatix/sdk/network/wifidirect/WifiDirectDeviceManagerInterface$ConnectionState;", __args);
          // The local reference returned by valueOf now belongs to the peer returned here.
          return global::Java.Lang.Object.GetObject<ConnectionState> (__rm.Handle, JniHandleOwnership.TransferLocalRef)!;
        } finally {
          // Runs even when valueOf throws, so the Java string's local reference is always freed.
          // Otherwise repeated failing calls on one thread could fill its local reference table.
          JNIEnv.DeleteLocalRef (native_name);
        }
      }

      /// <summary>
      /// Java's values() returns a new array on every call. GetArray takes ownership of that array
      /// reference and copies its elements into a managed array of peers, so writing to the result
      /// does not change the Java enum.
      /// </summary>
      [global::Android.Runtime.Register ("values", "()[Lcom/rendatix/sdk/network/wifidirect/WifiDirectDeviceManagerInterface$ConnectionState;", "")]
      public static unsafe ConnectionState[] Values ()
      {
        var __rm = _members.StaticMethods.InvokeObjectMethod ("values.()[Lcom/rendatix/sdk/network/wifidirect/WifiDirectDeviceManagerInterface$ConnectionState;", null);
        return (ConnectionState[]) JNIEnv.GetArray (__rm.Handle, JniHandleOwnership.TransferLocalRef, typeof (ConnectionState))!;
      }
    }

    // Metadata.xml XPath class reference: path="/api/package[@name='com.rendatix.sdk.network.wifidirect']/class[@name='WifiDirectDeviceManagerInterface.MFCDeviceType']"
    [global::Android.Runtime.Register ("com/rendatix/sdk/network/wifidirect/WifiDirectDeviceManagerInterface$MFCDeviceType", DoNotGenerateAcw=true)]
    public sealed class MFCDeviceType : global::Java.Lang.Enum {

      /// <summary>
      /// Member table for the nested MFCDeviceType enum, shared by all its constants and static
      /// calls.
      /// </summary>
      static readonly JniPeerMembers _members = new XAPeerMembers ("com/rendatix/sdk/network/wifidirect/WifiDirectDeviceManagerInterface$MFCDeviceType", typeof (MFCDeviceType));

      /// <summary>
      /// Same field-read pattern as ConnectionState.GetField, keyed with this enum's descriptor.
      /// </summary>
      static MFCDeviceType GetField (string name)
      {
        var __v = _members.StaticFields.GetObjectValue (name + ".Lcom/rendatix/sdk/network/wifidirect/WifiDirectDeviceManagerInterface$MFCDeviceType;");
        return global::Java.Lang.Object.GetObject<MFCDeviceType> (__v.Handle, JniHandleOwnership.TransferLocalRef)!;
      }

      /// <summary>
      /// The three constant properties here look up the Java fields DCP, HL and MFC by name on
      /// every access.
      /// </summary>
      [global::Android.Runtime.Register ("DCP")]
      public static MFCDeviceType Dcp {
        get { return GetField ("DCP"); }
      }

      [global::Android.Runtime.Register ("HL")]
      public static MFCDeviceType Hl {
        get { return GetField ("HL"); }
      }

      [global::Android.Runtime.Register ("MFC")]
      public static MFCDeviceType Mfc {
        get { return GetField ("MFC"); }
      }

      /// <summary>
      /// Class handle of the nested enum, exposed inside the assembly for raw JNI calls.
      /// </summary>
      internal static IntPtr class_ref {
        get { return _members.JniPeerType.PeerReference.Handle; }
      }

      [global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
      [global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
      public override global::Java.Interop.JniPeerMembers JniPeerMembers {
        get { return _members; }
      }

      [global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
      [global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
      protected override IntPtr ThresholdClass {
        get { return _members.JniPeerType.PeerReference.Handle; }
      }

      [global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
      [global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
      protected override global::System.Type ThresholdType {
        get { return _members.ManagedPeerType; }
      }

      /// <summary>
      /// Internal, like ConnectionState's constructor, so enum peers come only from the runtime or
      /// from the static lookups below.
      /// </summary>
      internal MFCDeviceType (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
      {
      }

      /// <summary>
      /// Maps an int to a constant by calling the Java static fromValue. Which ints map to which
      /// constants, and what happens for an int with no match, is decided entirely on the Java
      /// side.
      /// </summary>
      [global::Android.Runtime.Register ("fromValue", "(I)Lcom/rendatix/sdk/network/wifidirect/WifiDirectDeviceManagerInterface$MFCDeviceType;", "")]
      public static unsafe MFCDeviceType FromValue (int v)
      {
        JniArgumentValue* __args = stackalloc JniArgumentValue [1];
        // The int is passed by value in the JNI argument slot. The managed side does no range
        // check or conversion.
        __args [0] = new JniArgumentValue (v);
        var __rm = _members.StaticMethods.InvokeObjectMethod ("fromValue.(I)Lcom/rendatix/sdk/network/wifidirect/WifiDirectDeviceManagerInterface$MFCDeviceType;", __args);
        // The returned reference is taken over by the peer. A null result is not checked here.
        return global::Java.Lang.Object.GetObject<MFCDeviceType> (__rm.Handle, JniHandleOwnership.TransferLocalRef)!;
      }

      /// <summary>
      /// Sends the device name to Java as a string and returns Java's boolean answer unchanged. The
      /// matching rule lives entirely in the Java method.
      /// </summary>
      [global::Android.Runtime.Register ("isKindsOfMFC", "(Ljava/lang/String;)Z", "")]
      public static unsafe bool IsKindsOfMFC (string deviceName)
      {
        IntPtr native_deviceName = JNIEnv.NewString (deviceName);
        try {
          JniArgumentValue* __args = stackalloc JniArgumentValue [1];
          __args [0] = new JniArgumentValue (native_deviceName);
          // A boolean comes back as a plain value, so only the argument string needs releasing
          // afterwards.
          return _members.StaticMethods.InvokeBooleanMethod ("isKindsOfMFC.(Ljava/lang/String;)Z", __args);
        } finally {
          // Frees the Java copy of deviceName whether or not the call threw.
          JNIEnv.DeleteLocalRef (native_deviceName);
        }
      }

      /// <summary>
      /// Asks this Java constant for its int code through an instance JNI call on this peer's
      /// handle.
      /// </summary>
      [global::Android.Runtime.Register ("toValue", "()I", "")]
      public unsafe int ToValue ()
      {
        return _members.InstanceMethods.InvokeAbstractInt32Method ("toValue.()I", this, null);
      }

      /// <summary>
      /// Same name-to-constant lookup as ConnectionState.ValueOf. The string reference is released
      /// in finally.
      /// </summary>
      [global::Android.Runtime.Register ("valueOf", "(Ljava/lang/String;)Lcom/rendatix/sdk/network/wifidirect/WifiDirectDeviceManagerInterface$MFCDeviceType;", "")]
      public static unsafe MFCDeviceType ValueOf (string name)
      {
        IntPtr native_name = JNIEnv.NewString (name);
        try {
          JniArgumentValue* __args = stackalloc JniArgumentValue [1];
          __args [0] = new JniArgumentValue (native_name);
          var __rm = _members.StaticMethods.InvokeObjectMethod ("valueOf.(Ljava/lang/String;)Lcom/rendatix/sdk/network/wifidirect/WifiDirectDeviceManagerInterface$MFCDeviceType;", __args);
          return global::Java.Lang.Object.GetObject<MFCDeviceType> (__rm.Handle, JniHandleOwnership.TransferLocalRef)!;
        } finally {
          JNIEnv.DeleteLocalRef (native_name);
        }
      }

      /// <summary>
      /// Returns a fresh managed copy of the Java constants on each call, as in
      /// ConnectionState.Values.
      /// </summary>
      [global::Android.Runtime.Register ("values", "()[Lcom/rendatix/sdk/network/wifidirect/WifiDirectDeviceManagerInterface$MFCDeviceType;", "")]
      public static unsafe MFCDeviceType[] Values ()
      {
        var __rm = _members.StaticMethods.InvokeObjectMethod ("values.()[Lcom/rendatix/sdk/network/wifidirect/WifiDirectDeviceManagerInterface$MFCDeviceType;", null);
        return (MFCDeviceType[]) JNIEnv.GetArray (__rm.Handle, JniHandleOwnership.TransferLocalRef, typeof (MFCDeviceType))!;
      }
    }

    // Metadata.xml XPath class reference: path="/api/package[@name='com.rendatix.sdk.network.wifidirect']/class[@name='WifiDirectDeviceManagerInterface.WifiP2pDeviceCategory']"
    [global::Android.Runtime.Register ("com/rendatix/sdk/network/wifidirect/WifiDirectDeviceManagerInterface$WifiP2pDeviceCategory", DoNotGenerateAcw=true)]
    public abstract class WifiP2pDeviceCategory : global::Java.Lang.Enum {

      /// <summary>
      /// Member table for the abstract enum class. The invoker below keeps a separate table for the
      /// same Java class.
      /// </summary>
      static readonly JniPeerMembers _members = new XAPeerMembers ("com/rendatix/sdk/network/wifidirect/WifiDirectDeviceManagerInterface$WifiP2pDeviceCategory", typeof (WifiP2pDeviceCategory));

      /// <summary>
      /// Delegate that Java uses to call support(boolean) on managed subclasses. It stays null
      /// until GetSupport_ZHandler first runs, then is reused.
      /// </summary>
      static Delegate? cb_support_Z;
      /// <summary>
      /// Same lazy cache for the toValue callback delegate.
      /// </summary>
      static Delegate? cb_toValue;

      /// <summary>
      /// The declared return type is abstract. For abstract bound types the runtime wraps each Java
      /// constant in the matching Invoker type, here WifiP2pDeviceCategoryInvoker.
      /// </summary>
      static WifiP2pDeviceCategory GetField (string name)
      {
        var __v = _members.StaticFields.GetObjectValue (name + ".Lcom/rendatix/sdk/network/wifidirect/WifiDirectDeviceManagerInterface$WifiP2pDeviceCategory;");
        return global::Java.Lang.Object.GetObject<WifiP2pDeviceCategory> (__v.Handle, JniHandleOwnership.TransferLocalRef)!;
      }

      /// <summary>
      /// The Java constants of this enum use mixed-case names (Copier, Fax, Printer, Scanner)
      /// besides MFC. The Register and GetField strings must match that casing exactly.
      /// </summary>
      [global::Android.Runtime.Register ("Copier")]
      public static WifiP2pDeviceCategory Copier {
        get { return GetField ("Copier"); }
      }

      [global::Android.Runtime.Register ("Fax")]
      public static WifiP2pDeviceCategory Fax {
        get { return GetField ("Fax"); }
      }

      [global::Android.Runtime.Register ("MFC")]
      public static WifiP2pDeviceCategory Mfc {
        get { return GetField ("MFC"); }
      }

      [global::Android.Runtime.Register ("Printer")]
      public static WifiP2pDeviceCategory Printer {
        get { return GetField ("Printer"); }
      }

      [global::Android.Runtime.Register ("Scanner")]
      public static WifiP2pDeviceCategory Scanner {
        get { return GetField ("Scanner"); }
      }

      /// <summary>
      /// Class handle of the abstract enum, available inside the assembly for raw JNI calls.
      /// </summary>
      internal static IntPtr class_ref {
        get { return _members.JniPeerType.PeerReference.Handle; }
      }

      [global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
      [global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
      public override global::Java.Interop.JniPeerMembers JniPeerMembers {
        get { return _members; }
      }

      [global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
      [global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
      protected override IntPtr ThresholdClass {
        get { return _members.JniPeerType.PeerReference.Handle; }
      }

      [global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
      [global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
      protected override global::System.Type ThresholdType {
        get { return _members.ManagedPeerType; }
      }

      /// <summary>
      /// Protected so that the invoker and managed subclasses can wrap existing Java instances.
      /// There is no public constructor because Java enum constants cannot be created from outside
      /// the enum.
      /// </summary>
      protected WifiP2pDeviceCategory (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
      {
      }

      /// <summary>
      /// Same Java-side int-to-constant lookup as MFCDeviceType.FromValue, returning the abstract
      /// type.
      /// </summary>
      [global::Android.Runtime.Register ("fromValue", "(I)Lcom/rendatix/sdk/network/wifidirect/WifiDirectDeviceManagerInterface$WifiP2pDeviceCategory;", "")]
      public static unsafe WifiP2pDeviceCategory FromValue (int v)
      {
        JniArgumentValue* __args = stackalloc JniArgumentValue [1];
        __args [0] = new JniArgumentValue (v);
        var __rm = _members.StaticMethods.InvokeObjectMethod ("fromValue.(I)Lcom/rendatix/sdk/network/wifidirect/WifiDirectDeviceManagerInterface$WifiP2pDeviceCategory;", __args);
        return global::Java.Lang.Object.GetObject<WifiP2pDeviceCategory> (__rm.Handle, JniHandleOwnership.TransferLocalRef)!;
      }

#pragma warning disable 0169
      /// <summary>
      /// Named in the Register attribute on Support. The runtime calls it when it registers native
      /// methods for a managed subclass, and it builds the JNI-callable delegate once, then hands
      /// back the cached one.
      /// </summary>
      static Delegate GetSupport_ZHandler ()
      {
        // Creation is lazy, so no delegate exists until some Java class actually binds support to
        // managed code.
        if (cb_support_Z == null)
          cb_support_Z = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPZ_Z) n_Support_Z);
        return cb_support_Z;
      }

      /// <summary>
      /// Entry point when Java calls support on an object backed by a managed subclass. It finds
      /// the managed peer for the Java this, runs its override and returns the boolean to Java.
      /// </summary>
      static bool n_Support_Z (IntPtr jnienv, IntPtr native__this, bool p0)
      {
        // DoNotTransfer because the reference belongs to the calling JNI frame. Taking it over
        // would release a reference Java still uses.
        WifiP2pDeviceCategory __this = global::Java.Lang.Object.GetObject<WifiP2pDeviceCategory> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
        return __this.Support (p0);
      }
#pragma warning restore 0169

      /// <summary>
      /// Abstract, so every managed subclass must implement it. For plain Java constants, the
      /// invoker's override forwards the call to Java.
      /// </summary>
      [global::Android.Runtime.Register ("support", "(Z)Z", "GetSupport_ZHandler")]
      public abstract bool Support (bool p0);

#pragma warning disable 0169
      /// <summary>
      /// Handler getter for toValue, named in the Register attribute on ToValue. It caches its
      /// delegate the same way GetSupport_ZHandler does.
      /// </summary>
      static Delegate GetToValueHandler ()
      {
        if (cb_toValue == null)
          cb_toValue = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_I) n_ToValue);
        return cb_toValue;
      }

      /// <summary>
      /// Java entry point for toValue. It resolves the managed peer without taking the reference
      /// and returns its ToValue result, which may be a managed override.
      /// </summary>
      static int n_ToValue (IntPtr jnienv, IntPtr native__this)
      {
        WifiP2pDeviceCategory __this = global::Java.Lang.Object.GetObject<WifiP2pDeviceCategory> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
        return __this.ToValue ();
      }
#pragma warning restore 0169

      /// <summary>
      /// Calls Java's toValue through a virtual JNI call. A managed override of this method is
      /// reached from Java through n_ToValue, so the override takes effect in both directions.
      /// </summary>
      [global::Android.Runtime.Register ("toValue", "()I", "GetToValueHandler")]
      public virtual unsafe int ToValue ()
      {
        return _members.InstanceMethods.InvokeVirtualInt32Method ("toValue.()I", this, null);
      }

      /// <summary>
      /// Name lookup through the Java valueOf. It returns the abstract type, which the runtime
      /// fills with an invoker instance.
      /// </summary>
      [global::Android.Runtime.Register ("valueOf", "(Ljava/lang/String;)Lcom/rendatix/sdk/network/wifidirect/WifiDirectDeviceManagerInterface$WifiP2pDeviceCategory;", "")]
      public static unsafe WifiP2pDeviceCategory ValueOf (string name)
      {
        IntPtr native_name = JNIEnv.NewString (name);
        try {
          JniArgumentValue* __args = stackalloc JniArgumentValue [1];
          __args [0] = new JniArgumentValue (native_name);
          var __rm = _members.StaticMethods.InvokeObjectMethod ("valueOf.(Ljava/lang/String;)Lcom/rendatix/sdk/network/wifidirect/WifiDirectDeviceManagerInterface$WifiP2pDeviceCategory;", __args);
          return global::Java.Lang.Object.GetObject<WifiP2pDeviceCategory> (__rm.Handle, JniHandleOwnership.TransferLocalRef)!;
        } finally {
          JNIEnv.DeleteLocalRef (native_name);
        }
      }

      /// <summary>
      /// Copies the Java constants into a new managed array of peers on each call.
      /// </summary>
      [global::Android.Runtime.Register ("values", "()[Lcom/rendatix/sdk/network/wifidirect/WifiDirectDeviceManagerInterface$WifiP2pDeviceCategory;", "")]
      public static unsafe WifiP2pDeviceCategory[] Values ()
      {
        var __rm = _members.StaticMethods.InvokeObjectMethod ("values.()[Lcom/rendatix/sdk/network/wifidirect/WifiDirectDeviceManagerInterface$WifiP2pDeviceCategory;", null);
        return (WifiP2pDeviceCategory[]) JNIEnv.GetArray (__rm.Handle, JniHandleOwnership.TransferLocalRef, typeof (WifiP2pDeviceCategory))!;
      }
    }

    /// <summary>
    /// Concrete wrapper registered under the same Java name as the abstract class. It lets the
    /// runtime build a managed object for a Java constant even though WifiP2pDeviceCategory itself
    /// cannot be instantiated.
    /// </summary>
    [global::Android.Runtime.Register ("com/rendatix/sdk/network/wifidirect/WifiDirectDeviceManagerInterface$WifiP2pDeviceCategory", DoNotGenerateAcw=true)]
    internal class WifiP2pDeviceCategoryInvoker : WifiP2pDeviceCategory {

      /// <summary>
      /// Member table keyed to the invoker type, although it names the same Java class as the base
      /// type's table.
      /// </summary>
      static readonly JniPeerMembers _members = new XAPeerMembers ("com/rendatix/sdk/network/wifidirect/WifiDirectDeviceManagerInterface$WifiP2pDeviceCategory", typeof (WifiP2pDeviceCategoryInvoker));

      /// <summary>
      /// Called by the runtime with a handle to an existing Java constant. The constructor adds no
      /// logic of its own.
      /// </summary>
      public WifiP2pDeviceCategoryInvoker (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer)
      {
      }

      [global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
      [global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
      public override global::Java.Interop.JniPeerMembers JniPeerMembers {
        // Returns the invoker's own member table, so calls made through this peer use its cached
        // IDs.
        get { return _members; }
      }

      [global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
      [global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
      protected override global::System.Type ThresholdType {
        // Reports the invoker type as the threshold type, which marks this instance as a plain
        // wrapper rather than a managed subclass.
        get { return _members.ManagedPeerType; }
      }

      /// <summary>
      /// Forwards support(boolean) to the wrapped Java object. The JNI call dispatches virtually,
      /// so a constant-specific Java body, if there is one, is the one that runs.
      /// </summary>
      [global::Android.Runtime.Register ("support", "(Z)Z", "GetSupport_ZHandler")]
      public override unsafe bool Support (bool p0)
      {
        // One boolean argument slot, allocated on the stack.
        JniArgumentValue* __args = stackalloc JniArgumentValue [1];
        __args [0] = new JniArgumentValue (p0);
        // The boolean result is returned straight to the caller, with no managed-side processing.
        return _members.InstanceMethods.InvokeAbstractBooleanMethod ("support.(Z)Z", this, __args);
      }
    }
  }

  public partial class WifiDirectDeviceManagerInterface {

    // Metadata.xml XPath interface reference: path="/api/package[@name='com.rendatix.sdk.network.wifidirect']/class[@name='WifiDirectDeviceManagerInterface.OnConnectionCheckListener']"
    [Register("com/rendatix/sdk/network/wifidirect/WifiDirectDeviceManagerInterface$OnConnectionCheckListener", "", "Com.Rendatix.Sdk.Network.Wifidirect.WifiDirectDeviceManagerInterface/IOnConnectionCheckListenerInvoker")]
    public interface IOnConnectionCheckListener : IJavaObject, IJavaPeerable
    {

      // Metadata.xml XPath method reference: path="/api/package[@name='com.rendatix.sdk.network.wifidirect']/class[@name='WifiDirectDeviceManagerInterface.OnConnectionCheckListener']/method[@name='onCompleted' and count(parameter)=1 and parameter[1][@type='com.rendatix.sdk.network.wifidirect.WifiDirectDeviceManagerInterface.ConnectionState']]"
      [Register("onCompleted", "(Lcom/rendatix/sdk/network/wifidirect/WifiDirectDeviceManagerInterface$ConnectionState;)V", "GetOnCompleted_Lcom_rendatix_sdk_network_wifidirect_WifiDirectDeviceManagerInterface_ConnectionState_Handler:Com.Rendatix.Sdk.Network.Wifidirect.WifiDirectDeviceManagerInterface/IOnConnectionCheckListenerInvoker, TorreRix.Android.BindingLibrary.Rendatix")]
      void OnCompleted(global::Com.Rendatix.Sdk.Network.Wifidirect.WifiDirectDeviceManagerInterface.ConnectionState p0);
    }

    // Metadata.xml XPath interface reference: path="/api/package[@name='com.rendatix.sdk.network.wifidirect']/class[@name='WifiDirectDeviceManagerInterface.OnConnectionCheckListener']"
    [global::Android.Runtime.Register ("com/rendatix/sdk/network/wifidirect/WifiDirectDeviceManagerInterface$OnConnectionCheckListener", DoNotGenerateAcw=true)]
    internal class IOnConnectionCheckListenerInvoker : global::Java.Lang.Object, IOnConnectionCheckListener {

      /// <summary>
      /// Member table keyed to the Java listener interface, used here only to find the interface
      /// class for Validate.
      /// </summary>
      static readonly JniPeerMembers _members = new XAPeerMembers ("com/rendatix/sdk/network/wifidirect/WifiDirectDeviceManagerInterface$OnConnectionCheckListener", typeof (IOnConnectionCheckListenerInvoker));

      /// <summary>
      /// Handle of the Java interface type itself, used only for the instanceof test in Validate.
      /// It is a separate value from the per-instance class_ref.
      /// </summary>
      static IntPtr java_class_ref {
        get { return _members.JniPeerType.PeerReference.Handle; }
      }

      [global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
      [global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
      public override global::Java.Interop.JniPeerMembers JniPeerMembers {
        get { return _members; }
      }

      [global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
      [global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
      protected override IntPtr ThresholdClass {
        // Returns the concrete Java class of the wrapped object rather than the interface, so this
        // value differs from instance to instance.
        get { return class_ref; }
      }

      [global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
      [global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
      protected override global::System.Type ThresholdType {
        get { return _members.ManagedPeerType; }
      }

      /// <summary>
      /// Global reference to the concrete Java class of the wrapped object. The constructor sets it
      /// and Dispose releases it, and the method IDs below are looked up against it.
      /// </summary>
      IntPtr class_ref;

      /// <summary>
      /// Wraps a raw handle as the listener interface, either reusing an existing peer or letting
      /// the runtime create an invoker. transfer has the same meaning as in the constructors.
      /// </summary>
      public static IOnConnectionCheckListener GetObject (IntPtr handle, JniHandleOwnership transfer)
      {
        return global::Java.Lang.Object.GetObject<IOnConnectionCheckListener> (handle, transfer)!;
      }

      /// <summary>
      /// Runs as the base-constructor argument, so a handle of the wrong type throws before any
      /// peer is registered. The exception message names the object's actual Java class.
      /// </summary>
      static IntPtr Validate (IntPtr handle)
      {
        if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
          throw new InvalidCastException ("Unable to convert instance of type '" + JNIEnv.GetClassNameFromInstance (handle) + "' to type 'com.rendatix.sdk.network.wifidirect.WifiDirectDeviceManagerInterface.OnConnectionCheckListener'.");
        return handle;
      }

      protected override void Dispose (bool disposing)
      {
        // The zero check together with the reset below makes a second Dispose skip the
        // global-reference release instead of deleting a freed reference.
        if (this.class_ref != IntPtr.Zero)
          JNIEnv.DeleteGlobalRef (this.class_ref);
        this.class_ref = IntPtr.Zero;
        // The base class releases the object handle itself, after the class reference has been
        // dropped.
        base.Dispose (disposing);
      }

      public IOnConnectionCheckListenerInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
      {
        // Local references become invalid when the current JNI frame returns. class_ref has to
        // last as long as the wrapper, so the local class reference is promoted to a global one.
        IntPtr local_ref = JNIEnv.GetObjectClass (((global::Java.Lang.Object) this).Handle);
        this.class_ref = JNIEnv.NewGlobalRef (local_ref);
        // The local reference is no longer needed once the global reference exists.
        JNIEnv.DeleteLocalRef (local_ref);
      }

      /// <summary>
      /// Cached delegate for Java-to-managed onCompleted calls. It is created on first use by the
      /// handler getter below.
      /// </summary>
      static Delegate? cb_onCompleted_Lcom_rendatix_sdk_network_wifidirect_WifiDirectDeviceManagerInterface_ConnectionState_;
#pragma warning disable 0169
      /// <summary>
      /// Named in the Register attribute on IOnConnectionCheckListener.OnCompleted. The runtime
      /// calls it when a managed class implementing the interface is registered with Java.
      /// </summary>
      static Delegate GetOnCompleted_Lcom_rendatix_sdk_network_wifidirect_WifiDirectDeviceManagerInterface_ConnectionState_Handler ()
      {
        if (cb_onCompleted_Lcom_rendatix_sdk_network_wifidirect_WifiDirectDeviceManagerInterface_ConnectionState_ == null)
          cb_onCompleted_Lcom_rendatix_sdk_network_wifidirect_WifiDirectDeviceManagerInterface_ConnectionState_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_OnCompleted_Lcom_rendatix_sdk_network_wifidirect_WifiDirectDeviceManagerInterface_ConnectionState_);
        return cb_onCompleted_Lcom_rendatix_sdk_network_wifidirect_WifiDirectDeviceManagerInterface_ConnectionState_;
      }

      /// <summary>
      /// Java calling onCompleted on a managed listener lands here. Both the listener and the state
      /// argument are wrapped without taking ownership of their references.
      /// </summary>
      static void n_OnCompleted_Lcom_rendatix_sdk_network_wifidirect_WifiDirectDeviceManagerInterface_ConnectionState_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
      {
        global::Com.Rendatix.Sdk.Network.Wifidirect.WifiDirectDeviceManagerInterface.IOnConnectionCheckListener __this = global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Network.Wifidirect.WifiDirectDeviceManagerInterface.IOnConnectionCheckListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
        global::Com.Rendatix.Sdk.Network.Wifidirect.WifiDirectDeviceManagerInterface.ConnectionState? p0 = global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Network.Wifidirect.WifiDirectDeviceManagerInterface.ConnectionState> (native_p0, JniHandleOwnership.DoNotTransfer)!;
        // Calls through the interface, so the managed implementation's OnCompleted, such as the
        // implementor's, receives the state.
        __this.OnCompleted (p0);
      }
#pragma warning restore 0169

      /// <summary>
      /// Method ID cached per instance after the first call. Zero means it has not been looked up
      /// yet.
      /// </summary>
      IntPtr id_onCompleted_Lcom_rendatix_sdk_network_wifidirect_WifiDirectDeviceManagerInterface_ConnectionState_;
      /// <summary>
      /// Looks up onCompleted once against the concrete class, then calls it on the wrapped Java
      /// object with the state's handle.
      /// </summary>
      public unsafe void OnCompleted (global::Com.Rendatix.Sdk.Network.Wifidirect.WifiDirectDeviceManagerInterface.ConnectionState p0)
      {
        if (id_onCompleted_Lcom_rendatix_sdk_network_wifidirect_WifiDirectDeviceManagerInterface_ConnectionState_ == IntPtr.Zero)
          id_onCompleted_Lcom_rendatix_sdk_network_wifidirect_WifiDirectDeviceManagerInterface_ConnectionState_ = JNIEnv.GetMethodID (class_ref, "onCompleted", "(Lcom/rendatix/sdk/network/wifidirect/WifiDirectDeviceManagerInterface$ConnectionState;)V");
        JValue* __args = stackalloc JValue [1];
        // A null state is sent to Java as a null reference rather than by dereferencing p0.
        __args [0] = new JValue (p0 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
        // CallVoidMethod dispatches virtually, so the Java object's own implementation runs.
        JNIEnv.CallVoidMethod  (Handle, id_onCompleted_Lcom_rendatix_sdk_network_wifidirect_WifiDirectDeviceManagerInterface_ConnectionState_, __args);
      }
    }

    /// <summary>
    /// Passes the state received by onCompleted on to event subscribers. P0 cannot change after
    /// construction.
    /// </summary>
    public class ConnectionCheckEventArgs : global::System.EventArgs {
      public ConnectionCheckEventArgs (global::Com.Rendatix.Sdk.Network.Wifidirect.WifiDirectDeviceManagerInterface.ConnectionState p0)
      {
        this.p0 = p0;
      }

      global::Com.Rendatix.Sdk.Network.Wifidirect.WifiDirectDeviceManagerInterface.ConnectionState p0;
      public global::Com.Rendatix.Sdk.Network.Wifidirect.WifiDirectDeviceManagerInterface.ConnectionState P0 {
        get { return p0; }
      }
    }

    /// <summary>
    /// The mono/ Java class is this implementor's Java-side counterpart. Java holds that object as
    /// the listener, and its callbacks arrive in this managed instance.
    /// </summary>
    [global::Android.Runtime.Register ("mono/com/rendatix/sdk/network/wifidirect/WifiDirectDeviceManagerInterface_OnConnectionCheckListenerImplementor")]
    internal sealed class IOnConnectionCheckListenerImplementor : global::Java.Lang.Object, IOnConnectionCheckListener {

      /// <summary>
      /// Object reported as the sender of every raised event. It is set once in the constructor.
      /// </summary>
      object sender;

      /// <summary>
      /// Allocates the Java counterpart and lets this peer take over its local reference.
      /// FinishCreateInstance then runs the Java constructor, the same two-step order that
      /// WifiDirectDeviceManagerInterface's constructor uses.
      /// </summary>
      public IOnConnectionCheckListenerImplementor (object sender)
        : base (
            global::Android.Runtime.JNIEnv.StartCreateInstance ("mono/com/rendatix/sdk/network/wifidirect/WifiDirectDeviceManagerInterface_OnConnectionCheckListenerImplementor", "()V"),
            JniHandleOwnership.TransferLocalRef)
      {
        global::Android.Runtime.JNIEnv.FinishCreateInstance (((global::Java.Lang.Object) this).Handle, "()V");
        // sender is stored only after the Java object exists. A callback that fired during
        // construction would therefore see a null sender.
        this.sender = sender;
      }


#pragma warning disable 0649
      /// <summary>
      /// A public field rather than an event, so subscribers are added or removed by delegate
      /// combination on the field. Null means no subscriber.
      /// </summary>
      public global::System.EventHandler<ConnectionCheckEventArgs>? Handler;
#pragma warning restore 0649

      public void OnCompleted (global::Com.Rendatix.Sdk.Network.Wifidirect.WifiDirectDeviceManagerInterface.ConnectionState p0)
      {
        // Copying the field into a local first means that a handler removed on another thread
        // between the check and the call cannot cause a NullReferenceException.
        var __h = Handler;
        // With no subscriber the callback is dropped and no EventArgs is allocated.
        if (__h != null)
          __h (sender, new ConnectionCheckEventArgs (p0));
      }

      /// <summary>
      /// Returns true when no handler is attached, telling whether this listener still has any
      /// subscriber.
      /// </summary>
      internal static bool __IsEmpty (IOnConnectionCheckListenerImplementor value)
      {
        return value.Handler == null;
      }
    }
  }

  public partial class WifiDirectDeviceManagerInterface {

    // Metadata.xml XPath interface reference: path="/api/package[@name='com.rendatix.sdk.network.wifidirect']/class[@name='WifiDirectDeviceManagerInterface.OnConnectionResultListener']"
    [Register("com/rendatix/sdk/network/wifidirect/WifiDirectDeviceManagerInterface$OnConnectionResultListener", "", "Com.Rendatix.Sdk.Network.Wifidirect.WifiDirectDeviceManagerInterface/IOnConnectionResultListenerInvoker")]
    public interface IOnConnectionResultListener : IJavaObject, IJavaPeerable
    {

      // Metadata.xml XPath method reference: path="/api/package[@name='com.rendatix.sdk.network.wifidirect']/class[@name='WifiDirectDeviceManagerInterface.OnConnectionResultListener']/method[@name='onConnectionResult' and count(parameter)=1 and parameter[1][@type='boolean']]"
      [Register("onConnectionResult", "(Z)V", "GetOnConnectionResult_ZHandler:Com.Rendatix.Sdk.Network.Wifidirect.WifiDirectDeviceManagerInterface/IOnConnectionResultListenerInvoker, TorreRix.Android.BindingLibrary.Rendatix")]
      void OnConnectionResult(bool p0);
    }

    // Metadata.xml XPath interface reference: path="/api/package[@name='com.rendatix.sdk.network.wifidirect']/class[@name='WifiDirectDeviceManagerInterface.OnConnectionResultListener']"
    [global::Android.Runtime.Register ("com/rendatix/sdk/network/wifidirect/WifiDirectDeviceManagerInterface$OnConnectionResultListener", DoNotGenerateAcw=true)]
    internal class IOnConnectionResultListenerInvoker : global::Java.Lang.Object, IOnConnectionResultListener {

      /// <summary>
      /// Member table for the OnConnectionResultListener interface, serving the Validate type
      /// check.
      /// </summary>
      static readonly JniPeerMembers _members = new XAPeerMembers ("com/rendatix/sdk/network/wifidirect/WifiDirectDeviceManagerInterface$OnConnectionResultListener", typeof (IOnConnectionResultListenerInvoker));

      /// <summary>
      /// Interface class handle for the instanceof test, kept separate from the concrete class held
      /// in class_ref.
      /// </summary>
      static IntPtr java_class_ref {
        get { return _members.JniPeerType.PeerReference.Handle; }
      }

      [global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
      [global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
      public override global::Java.Interop.JniPeerMembers JniPeerMembers {
        get { return _members; }
      }

      [global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
      [global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
      protected override IntPtr ThresholdClass {
        // Per-instance concrete class, as in the other listener invokers.
        get { return class_ref; }
      }

      [global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
      [global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
      protected override global::System.Type ThresholdType {
        get { return _members.ManagedPeerType; }
      }

      /// <summary>
      /// Global class reference owned by this invoker. It is valid from the constructor until
      /// Dispose and is the basis for the method ID below.
      /// </summary>
      IntPtr class_ref;

      /// <summary>
      /// Turns a raw handle into the listener interface through the runtime's peer lookup.
      /// </summary>
      public static IOnConnectionResultListener GetObject (IntPtr handle, JniHandleOwnership transfer)
      {
        return global::Java.Lang.Object.GetObject<IOnConnectionResultListener> (handle, transfer)!;
      }

      /// <summary>
      /// Throws InvalidCastException for a handle whose object does not implement
      /// OnConnectionResultListener, before the base constructor stores it.
      /// </summary>
      static IntPtr Validate (IntPtr handle)
      {
        if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
          throw new InvalidCastException ("Unable to convert instance of type '" + JNIEnv.GetClassNameFromInstance (handle) + "' to type 'com.rendatix.sdk.network.wifidirect.WifiDirectDeviceManagerInterface.OnConnectionResultListener'.");
        return handle;
      }

      protected override void Dispose (bool disposing)
      {
        // Releases the global class reference at most once. After the reset a repeated Dispose
        // skips the release.
        if (this.class_ref != IntPtr.Zero)
          JNIEnv.DeleteGlobalRef (this.class_ref);
        this.class_ref = IntPtr.Zero;
        base.Dispose (disposing);
      }

      public IOnConnectionResultListenerInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
      {
        // Gets the object's class as a local reference. It is promoted below so that it outlives
        // the current JNI frame.
        IntPtr local_ref = JNIEnv.GetObjectClass (((global::Java.Lang.Object) this).Handle);
        this.class_ref = JNIEnv.NewGlobalRef (local_ref);
        JNIEnv.DeleteLocalRef (local_ref);
      }

      /// <summary>
      /// Delegate cache for Java calling onConnectionResult on managed code. It stays null until
      /// first requested.
      /// </summary>
      static Delegate? cb_onConnectionResult_Z;
#pragma warning disable 0169
      /// <summary>
      /// Referenced by name from the interface's Register attribute. It creates the delegate once
      /// and returns the same instance afterwards.
      /// </summary>
      static Delegate GetOnConnectionResult_ZHandler ()
      {
        if (cb_onConnectionResult_Z == null)
          cb_onConnectionResult_Z = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPZ_V) n_OnConnectionResult_Z);
        return cb_onConnectionResult_Z;
      }

      /// <summary>
      /// The boolean arrives as a plain value, so only the listener itself needs wrapping, borrowed
      /// rather than owned.
      /// </summary>
      static void n_OnConnectionResult_Z (IntPtr jnienv, IntPtr native__this, bool p0)
      {
        global::Com.Rendatix.Sdk.Network.Wifidirect.WifiDirectDeviceManagerInterface.IOnConnectionResultListener __this = global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Network.Wifidirect.WifiDirectDeviceManagerInterface.IOnConnectionResultListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
        __this.OnConnectionResult (p0);
      }
#pragma warning restore 0169

      /// <summary>
      /// Cached onConnectionResult method ID for this instance, looked up lazily on the first call.
      /// </summary>
      IntPtr id_onConnectionResult_Z;
      /// <summary>
      /// Calls onConnectionResult on the wrapped Java listener, looking up the method ID only on
      /// the first call.
      /// </summary>
      public unsafe void OnConnectionResult (bool p0)
      {
        if (id_onConnectionResult_Z == IntPtr.Zero)
          id_onConnectionResult_Z = JNIEnv.GetMethodID (class_ref, "onConnectionResult", "(Z)V");
        JValue* __args = stackalloc JValue [1];
        // The bool is passed directly as a JNI boolean value.
        __args [0] = new JValue (p0);
        JNIEnv.CallVoidMethod  (Handle, id_onConnectionResult_Z, __args);
      }
    }

    /// <summary>
    /// Holds the boolean reported by onConnectionResult for event subscribers.
    /// </summary>
    public class ConnectionResultEventArgs : global::System.EventArgs {
      public ConnectionResultEventArgs (bool p0)
      {
        this.p0 = p0;
      }

      bool p0;
      public bool P0 {
        get { return p0; }
      }
    }

    /// <summary>
    /// Java-side counterpart class for managed subscribers of OnConnectionResultListener. Java
    /// invokes it, and the runtime routes each call here.
    /// </summary>
    [global::Android.Runtime.Register ("mono/com/rendatix/sdk/network/wifidirect/WifiDirectDeviceManagerInterface_OnConnectionResultListenerImplementor")]
    internal sealed class IOnConnectionResultListenerImplementor : global::Java.Lang.Object, IOnConnectionResultListener {

      /// <summary>
      /// Sender value passed to every ConnectionResultEventArgs handler.
      /// </summary>
      object sender;

      /// <summary>
      /// Same create, attach, then initialize order as the other implementors, so the peer is
      /// linked before the Java constructor runs.
      /// </summary>
      public IOnConnectionResultListenerImplementor (object sender)
        : base (
            global::Android.Runtime.JNIEnv.StartCreateInstance ("mono/com/rendatix/sdk/network/wifidirect/WifiDirectDeviceManagerInterface_OnConnectionResultListenerImplementor", "()V"),
            JniHandleOwnership.TransferLocalRef)
      {
        global::Android.Runtime.JNIEnv.FinishCreateInstance (((global::Java.Lang.Object) this).Handle, "()V");
        this.sender = sender;
      }


#pragma warning disable 0649
      /// <summary>
      /// Subscriber delegate for connection results. Assigning null detaches every subscriber at
      /// once.
      /// </summary>
      public global::System.EventHandler<ConnectionResultEventArgs>? Handler;
#pragma warning restore 0649

      public void OnConnectionResult (bool p0)
      {
        // Reading the field once protects against a concurrent unsubscribe between the null check
        // and the call.
        var __h = Handler;
        // Each callback creates a new EventArgs, and only when a subscriber is attached.
        if (__h != null)
          __h (sender, new ConnectionResultEventArgs (p0));
      }

      /// <summary>
      /// True when Handler is null, meaning nothing would observe the callbacks.
      /// </summary>
      internal static bool __IsEmpty (IOnConnectionResultListenerImplementor value)
      {
        return value.Handler == null;
      }
    }
  }

  public partial class WifiDirectDeviceManagerInterface {

    // Metadata.xml XPath interface reference: path="/api/package[@name='com.rendatix.sdk.network.wifidirect']/class[@name='WifiDirectDeviceManagerInterface.OnConnectionValidateListener']"
    [Register("com/rendatix/sdk/network/wifidirect/WifiDirectDeviceManagerInterface$OnConnectionValidateListener", "", "Com.Rendatix.Sdk.Network.Wifidirect.WifiDirectDeviceManagerInterface/IOnConnectionValidateListenerInvoker")]
    public interface IOnConnectionValidateListener : IJavaObject, IJavaPeerable
    {

      // Metadata.xml XPath method reference: path="/api/package[@name='com.rendatix.sdk.network.wifidirect']/class[@name='WifiDirectDeviceManagerInterface.OnConnectionValidateListener']/method[@name='onValidationResult' and count(parameter)=1 and parameter[1][@type='boolean']]"
      [Register("onValidationResult", "(Z)V", "GetOnValidationResult_ZHandler:Com.Rendatix.Sdk.Network.Wifidirect.WifiDirectDeviceManagerInterface/IOnConnectionValidateListenerInvoker, TorreRix.Android.BindingLibrary.Rendatix")]
      void OnValidationResult(bool p0);
    }

    // Metadata.xml XPath interface reference: path="/api/package[@name='com.rendatix.sdk.network.wifidirect']/class[@name='WifiDirectDeviceManagerInterface.OnConnectionValidateListener']"
    [global::Android.Runtime.Register ("com/rendatix/sdk/network/wifidirect/WifiDirectDeviceManagerInterface$OnConnectionValidateListener", DoNotGenerateAcw=true)]
    internal class IOnConnectionValidateListenerInvoker : global::Java.Lang.Object, IOnConnectionValidateListener {

      /// <summary>
      /// Member table for the OnConnectionValidateListener interface, used to locate the interface
      /// class for Validate.
      /// </summary>
      static readonly JniPeerMembers _members = new XAPeerMembers ("com/rendatix/sdk/network/wifidirect/WifiDirectDeviceManagerInterface$OnConnectionValidateListener", typeof (IOnConnectionValidateListenerInvoker));

      /// <summary>
      /// Interface-level class handle, used only by the instanceof test.
      /// </summary>
      static IntPtr java_class_ref {
        get { return _members.JniPeerType.PeerReference.Handle; }
      }

      [global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
      [global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
      public override global::Java.Interop.JniPeerMembers JniPeerMembers {
        get { return _members; }
      }

      [global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
      [global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
      protected override IntPtr ThresholdClass {
        get { return class_ref; }
      }

      [global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
      [global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
      protected override global::System.Type ThresholdType {
        get { return _members.ManagedPeerType; }
      }

      /// <summary>
      /// Global reference to the wrapped object's concrete class. Dispose zeroes it after releasing
      /// it.
      /// </summary>
      IntPtr class_ref;

      /// <summary>
      /// Peer lookup that returns the validation listener interface for a raw handle.
      /// </summary>
      public static IOnConnectionValidateListener GetObject (IntPtr handle, JniHandleOwnership transfer)
      {
        return global::Java.Lang.Object.GetObject<IOnConnectionValidateListener> (handle, transfer)!;
      }

      /// <summary>
      /// Rejects any handle whose object is not an OnConnectionValidateListener. The message
      /// includes the real class name to help diagnosis.
      /// </summary>
      static IntPtr Validate (IntPtr handle)
      {
        if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
          throw new InvalidCastException ("Unable to convert instance of type '" + JNIEnv.GetClassNameFromInstance (handle) + "' to type 'com.rendatix.sdk.network.wifidirect.WifiDirectDeviceManagerInterface.OnConnectionValidateListener'.");
        return handle;
      }

      protected override void Dispose (bool disposing)
      {
        // Guarded release, so disposing twice does not delete the global reference twice.
        if (this.class_ref != IntPtr.Zero)
          JNIEnv.DeleteGlobalRef (this.class_ref);
        this.class_ref = IntPtr.Zero;
        base.Dispose (disposing);
      }

      public IOnConnectionValidateListenerInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
      {
        // The concrete class is fetched from the object, not from the interface, so GetMethodID
        // can resolve the implementation's method.
        IntPtr local_ref = JNIEnv.GetObjectClass (((global::Java.Lang.Object) this).Handle);
        this.class_ref = JNIEnv.NewGlobalRef (local_ref);
        JNIEnv.DeleteLocalRef (local_ref);
      }

      /// <summary>
      /// Delegate cache for onValidationResult calls arriving from Java.
      /// </summary>
      static Delegate? cb_onValidationResult_Z;
#pragma warning disable 0169
      /// <summary>
      /// Builds the callback delegate for onValidationResult on first request and reuses it
      /// afterwards.
      /// </summary>
      static Delegate GetOnValidationResult_ZHandler ()
      {
        if (cb_onValidationResult_Z == null)
          cb_onValidationResult_Z = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPZ_V) n_OnValidationResult_Z);
        return cb_onValidationResult_Z;
      }

      /// <summary>
      /// Borrowed lookup of the managed listener, followed by a direct call with the boolean
      /// validation result.
      /// </summary>
      static void n_OnValidationResult_Z (IntPtr jnienv, IntPtr native__this, bool p0)
      {
        global::Com.Rendatix.Sdk.Network.Wifidirect.WifiDirectDeviceManagerInterface.IOnConnectionValidateListener __this = global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Network.Wifidirect.WifiDirectDeviceManagerInterface.IOnConnectionValidateListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
        __this.OnValidationResult (p0);
      }
#pragma warning restore 0169

      /// <summary>
      /// Per-instance method ID for onValidationResult. Zero until the first call.
      /// </summary>
      IntPtr id_onValidationResult_Z;
      /// <summary>
      /// Forwards the validation result to the wrapped Java listener through a virtual JNI call.
      /// </summary>
      public unsafe void OnValidationResult (bool p0)
      {
        if (id_onValidationResult_Z == IntPtr.Zero)
          id_onValidationResult_Z = JNIEnv.GetMethodID (class_ref, "onValidationResult", "(Z)V");
        JValue* __args = stackalloc JValue [1];
        __args [0] = new JValue (p0);
        JNIEnv.CallVoidMethod  (Handle, id_onValidationResult_Z, __args);
      }
    }

    /// <summary>
    /// Holds the boolean from onValidationResult for subscribers. The value is fixed at
    /// construction.
    /// </summary>
    public class ConnectionValidateEventArgs : global::System.EventArgs {
      public ConnectionValidateEventArgs (bool p0)
      {
        this.p0 = p0;
      }

      bool p0;
      public bool P0 {
        get { return p0; }
      }
    }

    /// <summary>
    /// Java counterpart class for managed subscribers to validation results.
    /// </summary>
    [global::Android.Runtime.Register ("mono/com/rendatix/sdk/network/wifidirect/WifiDirectDeviceManagerInterface_OnConnectionValidateListenerImplementor")]
    internal sealed class IOnConnectionValidateListenerImplementor : global::Java.Lang.Object, IOnConnectionValidateListener {

      /// <summary>
      /// Sender value that every validation event reports.
      /// </summary>
      object sender;

      /// <summary>
      /// Creates the Java counterpart, links it to this peer and runs its constructor, in that
      /// order.
      /// </summary>
      public IOnConnectionValidateListenerImplementor (object sender)
        : base (
            global::Android.Runtime.JNIEnv.StartCreateInstance ("mono/com/rendatix/sdk/network/wifidirect/WifiDirectDeviceManagerInterface_OnConnectionValidateListenerImplementor", "()V"),
            JniHandleOwnership.TransferLocalRef)
      {
        global::Android.Runtime.JNIEnv.FinishCreateInstance (((global::Java.Lang.Object) this).Handle, "()V");
        this.sender = sender;
      }


#pragma warning disable 0649
      /// <summary>
      /// Single delegate field holding every validation-result subscriber. Null means none.
      /// </summary>
      public global::System.EventHandler<ConnectionValidateEventArgs>? Handler;
#pragma warning restore 0649

      public void OnValidationResult (bool p0)
      {
        // The local copy keeps the null check and the call consistent even if Handler changes on
        // another thread.
        var __h = Handler;
        if (__h != null)
          __h (sender, new ConnectionValidateEventArgs (p0));
      }

      /// <summary>
      /// Reports whether any validation subscriber is attached.
      /// </summary>
      internal static bool __IsEmpty (IOnConnectionValidateListenerImplementor value)
      {
        return value.Handler == null;
      }
    }
  }

  public partial class WifiDirectDeviceManagerInterface {

    // Metadata.xml XPath interface reference: path="/api/package[@name='com.rendatix.sdk.network.wifidirect']/class[@name='WifiDirectDeviceManagerInterface.OnDeviceConnectionListener']"
    [Register("com/rendatix/sdk/network/wifidirect/WifiDirectDeviceManagerInterface$OnDeviceConnectionListener", "", "Com.Rendatix.Sdk.Network.Wifidirect.WifiDirectDeviceManagerInterface/IOnDeviceConnectionListenerInvoker")]
    public interface IOnDeviceConnectionListener : IJavaObject, IJavaPeerable
    {

      // Metadata.xml XPath method reference: path="/api/package[@name='com.rendatix.sdk.network.wifidirect']/class[@name='WifiDirectDeviceManagerInterface.OnDeviceConnectionListener']/method[@name='onConnectionFailure' and count(parameter)=0]"
      [Register("onConnectionFailure", "()V", "GetOnConnectionFailureHandler:Com.Rendatix.Sdk.Network.Wifidirect.WifiDirectDeviceManagerInterface/IOnDeviceConnectionListenerInvoker, TorreRix.Android.BindingLibrary.Rendatix")]
      void OnConnectionFailure();

      // Metadata.xml XPath method reference: path="/api/package[@name='com.rendatix.sdk.network.wifidirect']/class[@name='WifiDirectDeviceManagerInterface.OnDeviceConnectionListener']/method[@name='onDeviceConnected' and count(parameter)=1 and parameter[1][@type='com.rendatix.sdk.common.IConnector']]"
      [Register("onDeviceConnected", "(Lcom/rendatix/sdk/common/IConnector;)V", "GetOnDeviceConnected_Lcom_rendatix_sdk_common_IConnector_Handler:Com.Rendatix.Sdk.Network.Wifidirect.WifiDirectDeviceManagerInterface/IOnDeviceConnectionListenerInvoker, TorreRix.Android.BindingLibrary.Rendatix")]
      void OnDeviceConnected(global::Com.Rendatix.Sdk.Common.IConnector p0);
    }

    // Metadata.xml XPath interface reference: path="/api/package[@name='com.rendatix.sdk.network.wifidirect']/class[@name='WifiDirectDeviceManagerInterface.OnDeviceConnectionListener']"
    [global::Android.Runtime.Register ("com/rendatix/sdk/network/wifidirect/WifiDirectDeviceManagerInterface$OnDeviceConnectionListener", DoNotGenerateAcw=true)]
    internal class IOnDeviceConnectionListenerInvoker : global::Java.Lang.Object, IOnDeviceConnectionListener {

      /// <summary>
      /// Member table for the OnDeviceConnectionListener interface, which has two callback methods.
      /// </summary>
      static readonly JniPeerMembers _members = new XAPeerMembers ("com/rendatix/sdk/network/wifidirect/WifiDirectDeviceManagerInterface$OnDeviceConnectionListener", typeof (IOnDeviceConnectionListenerInvoker));

      /// <summary>
      /// Interface class handle used for the type check in Validate.
      /// </summary>
      static IntPtr java_class_ref {
        get { return _members.JniPeerType.PeerReference.Handle; }
      }

      [global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
      [global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
      public override global::Java.Interop.JniPeerMembers JniPeerMembers {
        get { return _members; }
      }

      [global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
      [global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
      protected override IntPtr ThresholdClass {
        get { return class_ref; }
      }

      [global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
      [global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
      protected override global::System.Type ThresholdType {
        get { return _members.ManagedPeerType; }
      }

      /// <summary>
      /// Global reference to the concrete class. Both method IDs in this invoker are resolved
      /// against it.
      /// </summary>
      IntPtr class_ref;

      /// <summary>
      /// Wraps a raw handle as the two-method device connection listener.
      /// </summary>
      public static IOnDeviceConnectionListener GetObject (IntPtr handle, JniHandleOwnership transfer)
      {
        return global::Java.Lang.Object.GetObject<IOnDeviceConnectionListener> (handle, transfer)!;
      }

      /// <summary>
      /// Checks that the object implements OnDeviceConnectionListener and throws
      /// InvalidCastException before wrapping if it does not.
      /// </summary>
      static IntPtr Validate (IntPtr handle)
      {
        if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
          throw new InvalidCastException ("Unable to convert instance of type '" + JNIEnv.GetClassNameFromInstance (handle) + "' to type 'com.rendatix.sdk.network.wifidirect.WifiDirectDeviceManagerInterface.OnDeviceConnectionListener'.");
        return handle;
      }

      protected override void Dispose (bool disposing)
      {
        // The global class reference is freed once. Resetting it lets a repeated Dispose skip the
        // release.
        if (this.class_ref != IntPtr.Zero)
          JNIEnv.DeleteGlobalRef (this.class_ref);
        this.class_ref = IntPtr.Zero;
        base.Dispose (disposing);
      }

      public IOnDeviceConnectionListenerInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
      {
        // The class reference is made global here so that it stays valid for later lazy method
        // lookups.
        IntPtr local_ref = JNIEnv.GetObjectClass (((global::Java.Lang.Object) this).Handle);
        this.class_ref = JNIEnv.NewGlobalRef (local_ref);
        JNIEnv.DeleteLocalRef (local_ref);
      }

      /// <summary>
      /// Delegate cache for the no-argument onConnectionFailure callback.
      /// </summary>
      static Delegate? cb_onConnectionFailure;
#pragma warning disable 0169
      /// <summary>
      /// Builds the delegate for the zero-argument marshaling signature once and reuses it
      /// afterwards.
      /// </summary>
      static Delegate GetOnConnectionFailureHandler ()
      {
        if (cb_onConnectionFailure == null)
          cb_onConnectionFailure = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_V) n_OnConnectionFailure);
        return cb_onConnectionFailure;
      }

      /// <summary>
      /// Java-to-managed entry for onConnectionFailure. No arguments need converting, only the
      /// borrowed listener reference.
      /// </summary>
      static void n_OnConnectionFailure (IntPtr jnienv, IntPtr native__this)
      {
        global::Com.Rendatix.Sdk.Network.Wifidirect.WifiDirectDeviceManagerInterface.IOnDeviceConnectionListener __this = global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Network.Wifidirect.WifiDirectDeviceManagerInterface.IOnDeviceConnectionListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
        __this.OnConnectionFailure ();
      }
#pragma warning restore 0169

      /// <summary>
      /// Method ID for onConnectionFailure, cached per instance after the first call.
      /// </summary>
      IntPtr id_onConnectionFailure;
      public void OnConnectionFailure ()
      {
        if (id_onConnectionFailure == IntPtr.Zero)
          id_onConnectionFailure = JNIEnv.GetMethodID (class_ref, "onConnectionFailure", "()V");
        // With no arguments, the overload without an argument array is used.
        JNIEnv.CallVoidMethod (Handle, id_onConnectionFailure);
      }

      /// <summary>
      /// Delegate cache for onDeviceConnected, which carries an IConnector.
      /// </summary>
      static Delegate? cb_onDeviceConnected_Lcom_rendatix_sdk_common_IConnector_;
#pragma warning disable 0169
      /// <summary>
      /// Creates the onDeviceConnected callback delegate on first request and returns the cached
      /// one afterwards.
      /// </summary>
      static Delegate GetOnDeviceConnected_Lcom_rendatix_sdk_common_IConnector_Handler ()
      {
        if (cb_onDeviceConnected_Lcom_rendatix_sdk_common_IConnector_ == null)
          cb_onDeviceConnected_Lcom_rendatix_sdk_common_IConnector_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_OnDeviceConnected_Lcom_rendatix_sdk_common_IConnector_);
        return cb_onDeviceConnected_Lcom_rendatix_sdk_common_IConnector_;
      }

      /// <summary>
      /// Both the listener and the connector are wrapped with DoNotTransfer, because their
      /// references belong to Java's calling frame.
      /// </summary>
      static void n_OnDeviceConnected_Lcom_rendatix_sdk_common_IConnector_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
      {
        global::Com.Rendatix.Sdk.Network.Wifidirect.WifiDirectDeviceManagerInterface.IOnDeviceConnectionListener __this = global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Network.Wifidirect.WifiDirectDeviceManagerInterface.IOnDeviceConnectionListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
        global::Com.Rendatix.Sdk.Common.IConnector? p0 = global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Common.IConnector> (native_p0, JniHandleOwnership.DoNotTransfer)!;
        __this.OnDeviceConnected (p0);
      }
#pragma warning restore 0169

      /// <summary>
      /// Lazily looked-up method ID for onDeviceConnected on this instance's concrete class.
      /// </summary>
      IntPtr id_onDeviceConnected_Lcom_rendatix_sdk_common_IConnector_;
      public unsafe void OnDeviceConnected (global::Com.Rendatix.Sdk.Common.IConnector p0)
      {
        if (id_onDeviceConnected_Lcom_rendatix_sdk_common_IConnector_ == IntPtr.Zero)
          id_onDeviceConnected_Lcom_rendatix_sdk_common_IConnector_ = JNIEnv.GetMethodID (class_ref, "onDeviceConnected", "(Lcom/rendatix/sdk/common/IConnector;)V");
        JValue* __args = stackalloc JValue [1];
        // The connector is cast to Java.Lang.Object to read its handle. A null connector is sent
        // as a null reference.
        __args [0] = new JValue (p0 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
        JNIEnv.CallVoidMethod  (Handle, id_onDeviceConnected_Lcom_rendatix_sdk_common_IConnector_, __args);
      }
    }

    /// <summary>
    /// Passes the IConnector received by onDeviceConnected on to subscribers.
    /// </summary>
    public class DeviceConnectedEventArgs : global::System.EventArgs {
      public DeviceConnectedEventArgs (global::Com.Rendatix.Sdk.Common.IConnector p0)
      {
        this.p0 = p0;
      }

      global::Com.Rendatix.Sdk.Common.IConnector p0;
      public global::Com.Rendatix.Sdk.Common.IConnector P0 {
        get { return p0; }
      }
    }

    /// <summary>
    /// Java counterpart class for a managed listener that raises an event for each of the two
    /// callbacks.
    /// </summary>
    [global::Android.Runtime.Register ("mono/com/rendatix/sdk/network/wifidirect/WifiDirectDeviceManagerInterface_OnDeviceConnectionListenerImplementor")]
    internal sealed class IOnDeviceConnectionListenerImplementor : global::Java.Lang.Object, IOnDeviceConnectionListener {

      /// <summary>
      /// Sender value used by both events this implementor raises.
      /// </summary>
      object sender;

      /// <summary>
      /// Same create, attach, initialize order as the other implementors, keeping the peer link in
      /// place before the Java constructor runs.
      /// </summary>
      public IOnDeviceConnectionListenerImplementor (object sender)
        : base (
            global::Android.Runtime.JNIEnv.StartCreateInstance ("mono/com/rendatix/sdk/network/wifidirect/WifiDirectDeviceManagerInterface_OnDeviceConnectionListenerImplementor", "()V"),
            JniHandleOwnership.TransferLocalRef)
      {
        global::Android.Runtime.JNIEnv.FinishCreateInstance (((global::Java.Lang.Object) this).Handle, "()V");
        this.sender = sender;
      }


#pragma warning disable 0649
      /// <summary>
      /// Subscribers for connection failures. A plain EventHandler is used because the callback
      /// carries no data.
      /// </summary>
      public global::System.EventHandler? OnConnectionFailureHandler;
#pragma warning restore 0649

      public void OnConnectionFailure ()
      {
        // Local copy before the check, so a concurrent removal cannot turn the call into a null
        // dereference.
        var __h = OnConnectionFailureHandler;
        if (__h != null)
          __h (sender, new global::System.EventArgs ());
      }

#pragma warning disable 0649
      /// <summary>
      /// Subscribers for successful connections. Each receives the connector in
      /// DeviceConnectedEventArgs.
      /// </summary>
      public global::System.EventHandler<DeviceConnectedEventArgs>? OnDeviceConnectedHandler;
#pragma warning restore 0649

      public void OnDeviceConnected (global::Com.Rendatix.Sdk.Common.IConnector p0)
      {
        // Read once so that the checked delegate is the one that is invoked.
        var __h = OnDeviceConnectedHandler;
        if (__h != null)
          __h (sender, new DeviceConnectedEventArgs (p0));
      }

      /// <summary>
      /// Empty only when both handler fields are null. With only OnDeviceConnectedHandler set, for
      /// example, this returns false.
      /// </summary>
      internal static bool __IsEmpty (IOnDeviceConnectionListenerImplementor value)
      {
        return value.OnConnectionFailureHandler == null && value.OnDeviceConnectedHandler == null;
      }
    }
  }

  public partial class WifiDirectDeviceManagerInterface {

    // Metadata.xml XPath interface reference: path="/api/package[@name='com.rendatix.sdk.network.wifidirect']/class[@name='WifiDirectDeviceManagerInterface.OnDeviceQueryListener']"
    [Register("com/rendatix/sdk/network/wifidirect/WifiDirectDeviceManagerInterface$OnDeviceQueryListener", "", "Com.Rendatix.Sdk.Network.Wifidirect.WifiDirectDeviceManagerInterface/IOnDeviceQueryListenerInvoker")]
    public interface IOnDeviceQueryListener : IJavaObject, IJavaPeerable
    {

      // Metadata.xml XPath method reference: path="/api/package[@name='com.rendatix.sdk.network.wifidirect']/class[@name='WifiDirectDeviceManagerInterface.OnDeviceQueryListener']/method[@name='onDeviceFound' and count(parameter)=1 and parameter[1][@type='com.rendatix.sdk.network.wifidirect.WifiDirectInfo']]"
      [Register("onDeviceFound", "(Lcom/rendatix/sdk/network/wifidirect/WifiDirectInfo;)V", "GetOnDeviceFound_Lcom_rendatix_sdk_network_wifidirect_WifiDirectInfo_Handler:Com.Rendatix.Sdk.Network.Wifidirect.WifiDirectDeviceManagerInterface/IOnDeviceQueryListenerInvoker, TorreRix.Android.BindingLibrary.Rendatix")]
      void OnDeviceFound(global::Com.Rendatix.Sdk.Network.Wifidirect.WifiDirectInfo p0);

      // Metadata.xml XPath method reference: path="/api/package[@name='com.rendatix.sdk.network.wifidirect']/class[@name='WifiDirectDeviceManagerInterface.OnDeviceQueryListener']/method[@name='onQueryStopped' and count(parameter)=0]"
      [Register("onQueryStopped", "()V", "GetOnQueryStoppedHandler:Com.Rendatix.Sdk.Network.Wifidirect.WifiDirectDeviceManagerInterface/IOnDeviceQueryListenerInvoker, TorreRix.Android.BindingLibrary.Rendatix")]
      void OnQueryStopped();
    }

    // Metadata.xml XPath interface reference: path="/api/package[@name='com.rendatix.sdk.network.wifidirect']/class[@name='WifiDirectDeviceManagerInterface.OnDeviceQueryListener']"
    [global::Android.Runtime.Register ("com/rendatix/sdk/network/wifidirect/WifiDirectDeviceManagerInterface$OnDeviceQueryListener", DoNotGenerateAcw=true)]
    internal class IOnDeviceQueryListenerInvoker : global::Java.Lang.Object, IOnDeviceQueryListener {

      /// <summary>
      /// Member table for the OnDeviceQueryListener interface, which reports found devices and the
      /// end of a query.
      /// </summary>
      static readonly JniPeerMembers _members = new XAPeerMembers ("com/rendatix/sdk/network/wifidirect/WifiDirectDeviceManagerInterface$OnDeviceQueryListener", typeof (IOnDeviceQueryListenerInvoker));

      /// <summary>
      /// Interface class handle for the instanceof check in Validate.
      /// </summary>
      static IntPtr java_class_ref {
        get { return _members.JniPeerType.PeerReference.Handle; }
      }

      [global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
      [global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
      public override global::Java.Interop.JniPeerMembers JniPeerMembers {
        get { return _members; }
      }

      [global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
      [global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
      protected override IntPtr ThresholdClass {
        get { return class_ref; }
      }

      [global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
      [global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
      protected override global::System.Type ThresholdType {
        get { return _members.ManagedPeerType; }
      }

      /// <summary>
      /// Global reference to the wrapped object's class. Both query callbacks look up their IDs
      /// against it.
      /// </summary>
      IntPtr class_ref;

      /// <summary>
      /// Returns the device query listener peer for a raw handle, reusing an existing peer where
      /// the runtime has one.
      /// </summary>
      public static IOnDeviceQueryListener GetObject (IntPtr handle, JniHandleOwnership transfer)
      {
        return global::Java.Lang.Object.GetObject<IOnDeviceQueryListener> (handle, transfer)!;
      }

      /// <summary>
      /// Fails early with InvalidCastException for objects that do not implement
      /// OnDeviceQueryListener.
      /// </summary>
      static IntPtr Validate (IntPtr handle)
      {
        if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
          throw new InvalidCastException ("Unable to convert instance of type '" + JNIEnv.GetClassNameFromInstance (handle) + "' to type 'com.rendatix.sdk.network.wifidirect.WifiDirectDeviceManagerInterface.OnDeviceQueryListener'.");
        return handle;
      }

      protected override void Dispose (bool disposing)
      {
        // Releases the class reference once. The zero reset keeps repeated disposal harmless for
        // this field.
        if (this.class_ref != IntPtr.Zero)
          JNIEnv.DeleteGlobalRef (this.class_ref);
        this.class_ref = IntPtr.Zero;
        base.Dispose (disposing);
      }

      public IOnDeviceQueryListenerInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
      {
        // Looks up the concrete class once per invoker and keeps it as a global reference for
        // later lazy method lookups.
        IntPtr local_ref = JNIEnv.GetObjectClass (((global::Java.Lang.Object) this).Handle);
        this.class_ref = JNIEnv.NewGlobalRef (local_ref);
        JNIEnv.DeleteLocalRef (local_ref);
      }

      /// <summary>
      /// Delegate cache for the onDeviceFound callback from Java.
      /// </summary>
      static Delegate? cb_onDeviceFound_Lcom_rendatix_sdk_network_wifidirect_WifiDirectInfo_;
#pragma warning disable 0169
      /// <summary>
      /// Creates the onDeviceFound delegate on first request and returns the cached instance
      /// afterwards.
      /// </summary>
      static Delegate GetOnDeviceFound_Lcom_rendatix_sdk_network_wifidirect_WifiDirectInfo_Handler ()
      {
        if (cb_onDeviceFound_Lcom_rendatix_sdk_network_wifidirect_WifiDirectInfo_ == null)
          cb_onDeviceFound_Lcom_rendatix_sdk_network_wifidirect_WifiDirectInfo_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_OnDeviceFound_Lcom_rendatix_sdk_network_wifidirect_WifiDirectInfo_);
        return cb_onDeviceFound_Lcom_rendatix_sdk_network_wifidirect_WifiDirectInfo_;
      }

      /// <summary>
      /// Wraps the listener and the WifiDirectInfo without taking their references, then passes the
      /// info to the managed implementation.
      /// </summary>
      static void n_OnDeviceFound_Lcom_rendatix_sdk_network_wifidirect_WifiDirectInfo_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
      {
        global::Com.Rendatix.Sdk.Network.Wifidirect.WifiDirectDeviceManagerInterface.IOnDeviceQueryListener __this = global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Network.Wifidirect.WifiDirectDeviceManagerInterface.IOnDeviceQueryListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
        global::Com.Rendatix.Sdk.Network.Wifidirect.WifiDirectInfo? p0 = global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Network.Wifidirect.WifiDirectInfo> (native_p0, JniHandleOwnership.DoNotTransfer)!;
        __this.OnDeviceFound (p0);
      }
#pragma warning restore 0169

      /// <summary>
      /// Per-instance cached method ID for onDeviceFound.
      /// </summary>
      IntPtr id_onDeviceFound_Lcom_rendatix_sdk_network_wifidirect_WifiDirectInfo_;
      public unsafe void OnDeviceFound (global::Com.Rendatix.Sdk.Network.Wifidirect.WifiDirectInfo p0)
      {
        if (id_onDeviceFound_Lcom_rendatix_sdk_network_wifidirect_WifiDirectInfo_ == IntPtr.Zero)
          id_onDeviceFound_Lcom_rendatix_sdk_network_wifidirect_WifiDirectInfo_ = JNIEnv.GetMethodID (class_ref, "onDeviceFound", "(Lcom/rendatix/sdk/network/wifidirect/WifiDirectInfo;)V");
        JValue* __args = stackalloc JValue [1];
        // The handle is read straight from the WifiDirectInfo peer. A null info becomes a null
        // Java reference.
        __args [0] = new JValue (p0 == null ? IntPtr.Zero : p0.Handle);
        JNIEnv.CallVoidMethod  (Handle, id_onDeviceFound_Lcom_rendatix_sdk_network_wifidirect_WifiDirectInfo_, __args);
      }

      /// <summary>
      /// Delegate cache for the argument-free onQueryStopped callback.
      /// </summary>
      static Delegate? cb_onQueryStopped;
#pragma warning disable 0169
      /// <summary>
      /// Builds the zero-argument callback delegate once and returns the cached one afterwards.
      /// </summary>
      static Delegate GetOnQueryStoppedHandler ()
      {
        if (cb_onQueryStopped == null)
          cb_onQueryStopped = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_V) n_OnQueryStopped);
        return cb_onQueryStopped;
      }

      /// <summary>
      /// Java-to-managed entry for onQueryStopped. Only the listener needs resolving.
      /// </summary>
      static void n_OnQueryStopped (IntPtr jnienv, IntPtr native__this)
      {
        global::Com.Rendatix.Sdk.Network.Wifidirect.WifiDirectDeviceManagerInterface.IOnDeviceQueryListener __this = global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Network.Wifidirect.WifiDirectDeviceManagerInterface.IOnDeviceQueryListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
        __this.OnQueryStopped ();
      }
#pragma warning restore 0169

      /// <summary>
      /// Method ID for onQueryStopped, looked up on the first call and reused afterwards.
      /// </summary>
      IntPtr id_onQueryStopped;
      public void OnQueryStopped ()
      {
        if (id_onQueryStopped == IntPtr.Zero)
          id_onQueryStopped = JNIEnv.GetMethodID (class_ref, "onQueryStopped", "()V");
        // Calls the no-argument overload because onQueryStopped takes no parameters.
        JNIEnv.CallVoidMethod (Handle, id_onQueryStopped);
      }
    }

    /// <summary>
    /// Passes the WifiDirectInfo received by onDeviceFound on to subscribers.
    /// </summary>
    public class DeviceFoundEventArgs : global::System.EventArgs {
      public DeviceFoundEventArgs (global::Com.Rendatix.Sdk.Network.Wifidirect.WifiDirectInfo p0)
      {
        this.p0 = p0;
      }

      global::Com.Rendatix.Sdk.Network.Wifidirect.WifiDirectInfo p0;
      public global::Com.Rendatix.Sdk.Network.Wifidirect.WifiDirectInfo P0 {
        get { return p0; }
      }
    }

    /// <summary>
    /// Java counterpart class for a managed query listener exposing the found and stopped
    /// notifications as events.
    /// </summary>
    [global::Android.Runtime.Register ("mono/com/rendatix/sdk/network/wifidirect/WifiDirectDeviceManagerInterface_OnDeviceQueryListenerImplementor")]
    internal sealed class IOnDeviceQueryListenerImplementor : global::Java.Lang.Object, IOnDeviceQueryListener {

      /// <summary>
      /// Sender reported by both query events.
      /// </summary>
      object sender;

      /// <summary>
      /// Allocates the Java counterpart and takes over its local reference, then runs its
      /// constructor and records the sender.
      /// </summary>
      public IOnDeviceQueryListenerImplementor (object sender)
        : base (
            global::Android.Runtime.JNIEnv.StartCreateInstance ("mono/com/rendatix/sdk/network/wifidirect/WifiDirectDeviceManagerInterface_OnDeviceQueryListenerImplementor", "()V"),
            JniHandleOwnership.TransferLocalRef)
      {
        global::Android.Runtime.JNIEnv.FinishCreateInstance (((global::Java.Lang.Object) this).Handle, "()V");
        this.sender = sender;
      }


#pragma warning disable 0649
      /// <summary>
      /// Subscribers for each device found. A query that reports several devices raises this once
      /// per device.
      /// </summary>
      public global::System.EventHandler<DeviceFoundEventArgs>? OnDeviceFoundHandler;
#pragma warning restore 0649

      public void OnDeviceFound (global::Com.Rendatix.Sdk.Network.Wifidirect.WifiDirectInfo p0)
      {
        // The local copy guards against the field becoming null between the check and the call.
        var __h = OnDeviceFoundHandler;
        if (__h != null)
          __h (sender, new DeviceFoundEventArgs (p0));
      }

#pragma warning disable 0649
      /// <summary>
      /// Subscribers for the end of a query. An empty EventArgs is sent because the callback has no
      /// data.
      /// </summary>
      public global::System.EventHandler? OnQueryStoppedHandler;
#pragma warning restore 0649

      public void OnQueryStopped ()
      {
        // Same read-once pattern as the other callbacks, for the stop notification.
        var __h = OnQueryStoppedHandler;
        if (__h != null)
          __h (sender, new global::System.EventArgs ());
      }

      internal static bool __IsEmpty (IOnDeviceQueryListenerImplementor value)
      {
        // True only when neither query handler is attached, since either one is enough to make the
        // listener worth keeping.
        return value.OnDeviceFoundHandler == null && value.OnQueryStoppedHandler == null;
      }
    }
  }
}
