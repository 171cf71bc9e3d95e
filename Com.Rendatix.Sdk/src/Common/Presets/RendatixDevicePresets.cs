/*
 * Exposes static capability tables of a Java class to managed code through Java.Interop bindings:
 * RendatixDevicePresets plus nineteen nested peer classes, each binding one Java class whose
 * static fields hold java.util.List values, or in two cases a constant. Every list property reads
 * its Java field anew through the declaring class's own static _members table and wraps the result
 * as a non-generic IList, caching nothing. Each class also has an activation constructor that
 * wraps an existing Java object and a no-argument constructor that creates one in three ordered
 * calls. The threshold and JniPeerMembers overrides all answer from that same per-class _members.
 */
using System;
using Android.Runtime;

namespace Com.Rendatix.Sdk.Common.Presets {

	/// <summary>
	///  <para>This enum class is static classes that collects lists of device models that have same capabilities.</para>
	/// </summary>
	/// <java-name>
	/// com/rendatix/sdk/common/presets/RendatixDevicePresets
	/// </java-name>
	[global::Android.Runtime.Register ("com/rendatix/sdk/common/presets/RendatixDevicePresets", DoNotGenerateAcw=true)]
	public class RendatixDevicePresets : global::Java.Lang.Object {
		/// <summary>
		/// Raw JNI handle of the Java class bound here, taken from _members. Because it is static
		/// and internal, other binding code in this assembly can make class-level JNI calls without
		/// any instance. The new modifier hides any inherited member named class_ref.
		/// </summary>
		internal static new IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		/// <summary>
		/// Gives the inherited Java.Lang.Object machinery this class's member table, so anything it
		/// resolves through JniPeerMembers targets
		/// com/rendatix/sdk/common/presets/RendatixDevicePresets instead of the table of a base
		/// type.
		/// </summary>
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Style", "IDE1006:Naming Styles", Justification = "Naming is consistent with Android codebase.")]
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get {
				return _members;
			}
		}

		/// <summary>
		/// ThresholdClass and ThresholdType mark where the bound Java class ends. The runtime
		/// compares an instance's GetType() with ThresholdType, and a managed subclass, which
		/// differs, can be dispatched differently from a direct instance. Both read from _members,
		/// so they always agree with each other.
		/// </summary>
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Style", "IDE1006:Naming Styles", Justification = "Naming is consistent with Android codebase.")]
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		/// <summary>
		/// Reports typeof(RendatixDevicePresets), the type given to _members below. A managed
		/// subclass inherits this override unchanged, so it still returns the base type, which is
		/// what lets the comparison described above tell the two apart.
		/// </summary>
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Style", "IDE1006:Naming Styles", Justification = "Naming is consistent with Android codebase.")]
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// One static table per class, pairing the JNI binary class name with the managed type;
		/// class_ref, the overrides and the constructor all read it. The name uses slashes between
		/// package parts and must match the Java class exactly, and an error in it shows up only at
		/// runtime.
		/// </summary>
		static readonly global::Java.Interop.JniPeerMembers _members =  new XAPeerMembers ("com/rendatix/sdk/common/presets/RendatixDevicePresets", typeof (RendatixDevicePresets));

		/// <summary>
		/// Activation constructor: the runtime uses it to wrap a Java object that already exists,
		/// and transfer says whether the wrapper takes over javaReference or leaves it with the
		/// caller. It is protected because this class is not sealed and subclasses chain to it.
		/// </summary>
		protected RendatixDevicePresets (IntPtr javaReference, global::Android.Runtime.JniHandleOwnership transfer) : base (javaReference, transfer) {}
		
		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.rendatix.sdk.common.presets']/class[@name='RendatixDevicePresets']/constructor[@name='RendatixDevicePresets' and count(parameter)=0]"
		[global::Android.Runtime.Register (".ctor", "()V", "")]
		public unsafe RendatixDevicePresets () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// If this object was bound to a Java instance before the body ran, Handle is nonzero,
			// and returning here keeps the code below from creating a second Java object for the
			// same wrapper.
			if (Handle != IntPtr.Zero)
				return;

			// StartCreateInstance is given the runtime type, not typeof (RendatixDevicePresets).
			// That way a managed subclass gets a Java object of its own peer class allocated; a
			// fixed type would allocate the plain base Java class. The "()V" signature must match
			// a no-argument constructor on the Java class, or the call fails at runtime.
			global::Java.Interop.JniObjectReference peerReference = _members.InstanceMethods.StartCreateInstance ("()V", ((object) this).GetType (), null);
			// TransferLocalRef lets SetHandle take over the local reference returned above and
			// keep a lasting one in its place. The call sits between the two create steps so that
			// the wrapper handed to FinishCreateInstance already carries its Java reference. If
			// StartCreateInstance throws, this line is never reached and Handle stays zero.
			SetHandle (peerReference.Handle, JniHandleOwnership.TransferLocalRef);
			// Completes creation for this wrapper with the same '()V' signature that was given to
			// StartCreateInstance. The two calls describe one constructor and must name the same
			// signature.
			_members.InstanceMethods.FinishCreateInstance ("()V", this, null);
		}
		
		/// <summary>
		///  <para>Definition of the color type.</para>
		/// </summary>
		/// <java-name>
		/// com/rendatix/sdk/common/presets/RendatixDevicePresets$ColorTypes
		/// </java-name>
		[global::Android.Runtime.Register ("com/rendatix/sdk/common/presets/RendatixDevicePresets$ColorTypes", DoNotGenerateAcw=true)]
		public class ColorTypes : global::Java.Lang.Object {
			/// <summary>
			/// ColorTypes binds the nested Java class $ColorTypes and exposes three of its static
			/// lists. Inside this class, _members resolves to the nested static field declared
			/// below, which hides the outer one, so this getter reads COLORONLY_MODELS from
			/// $ColorTypes and not from the outer class. The lookup string is the field name, a
			/// dot, then the JNI type descriptor, and both halves must match the Java declaration.
			/// </summary>
			[global::Android.Runtime.Register ("COLORONLY_MODELS")]
			public static global::System.Collections.IList ColoronlyModels
			{
				get {
					// Each use of the property performs a fresh JNI static-field read, and
					// DoNotTransfer tells FromJniHandle not to take ownership of the reference it
					// receives. Nothing is cached, so code that reads the list many times can hold
					// on to the returned IList instead of calling the getter again.
					return JavaList.FromJniHandle (_members.StaticFields.GetObjectValue ("COLORONLY_MODELS.Ljava/util/List;").Handle, JniHandleOwnership.DoNotTransfer);
				}
			}

			/// <summary>
			/// Reads COLOR_MODELS. The Register name and the name inside the lookup string are
			/// separate literals, so renaming the Java field means changing both.
			/// </summary>
			[global::Android.Runtime.Register ("COLOR_MODELS")]
			public static global::System.Collections.IList ColorModels
			{
				get {
					return JavaList.FromJniHandle (_members.StaticFields.GetObjectValue ("COLOR_MODELS.Ljava/util/List;").Handle, JniHandleOwnership.DoNotTransfer);
				}
			}

			/// <summary>
			/// Reads MONOCHROME_MODELS. The property type is the non-generic IList, so the element
			/// type is whatever the Java list holds and callers must cast each element themselves.
			/// </summary>
			[global::Android.Runtime.Register ("MONOCHROME_MODELS")]
			public static global::System.Collections.IList MonochromeModels
			{
				get {
					return JavaList.FromJniHandle (_members.StaticFields.GetObjectValue ("MONOCHROME_MODELS.Ljava/util/List;").Handle, JniHandleOwnership.DoNotTransfer);
				}
			}
			/// <summary>
			/// Declared again so that, inside ColorTypes, class_ref means the nested Java class and
			/// not the outer RendatixDevicePresets class.
			/// </summary>
			internal new static IntPtr class_ref {
				get {
					return _members.JniPeerType.PeerReference.Handle;
				}
			}

			/// <summary>
			/// Without this override the inherited table of a base type would be used. Returning
			/// the nested _members keeps member resolution on the $ColorTypes Java class.
			/// </summary>
			[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Style", "IDE1006:Naming Styles", Justification = "Naming is consistent with Android codebase.")]
			[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
			[global::System.ComponentModel.EditorBrowsableAttribute (global::System.ComponentModel.EditorBrowsableState.Advanced)]
			public override global::Java.Interop.JniPeerMembers JniPeerMembers {
				get {
					return _members;
				}
			}

			/// <summary>
			/// These two overrides matter here because ColorTypes is not sealed: a managed subclass
			/// has a GetType() that differs from the typeof(RendatixDevicePresets.ColorTypes) that
			/// ThresholdType reports.
			/// </summary>
			[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Style", "IDE1006:Naming Styles", Justification = "Naming is consistent with Android codebase.")]
			[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
			[global::System.ComponentModel.EditorBrowsableAttribute (global::System.ComponentModel.EditorBrowsableState.Advanced)]
			protected override IntPtr ThresholdClass {
				get { return _members.JniPeerType.PeerReference.Handle; }
			}

			[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Style", "IDE1006:Naming Styles", Justification = "Naming is consistent with Android codebase.")]
			[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
			[global::System.ComponentModel.EditorBrowsableAttribute (global::System.ComponentModel.EditorBrowsableState.Advanced)]
			protected override global::System.Type ThresholdType {
				get { return _members.ManagedPeerType; }
			}

			/// <summary>
			/// Keyed to the nested binary name, in which '$' separates the outer and the nested
			/// Java class. A dot in that place would not name the nested class.
			/// </summary>
			static readonly global::Java.Interop.JniPeerMembers _members =  new XAPeerMembers ("com/rendatix/sdk/common/presets/RendatixDevicePresets$ColorTypes", typeof (RendatixDevicePresets.ColorTypes));

			/// <summary>
			/// Protected rather than internal, because ColorTypes, like the outer class, is open
			/// for subclassing and derived classes must be able to chain to it.
			/// </summary>
			protected ColorTypes (IntPtr javaReference, global::Android.Runtime.JniHandleOwnership transfer) : base (javaReference, transfer) {}
			
			// Metadata.xml XPath constructor reference: path="/api/package[@name='com.rendatix.sdk.common.presets']/class[@name='RendatixDevicePresets.ColorTypes']/constructor[@name='RendatixDevicePresets.ColorTypes' and count(parameter)=0]"
			[global::Android.Runtime.Register (".ctor", "()V", "")]
			public unsafe ColorTypes () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
			{
				// Same guard as in the outer constructor: an object that is already bound keeps
				// its existing Java peer.
				if (Handle != IntPtr.Zero)
					return;

				global::Java.Interop.JniObjectReference peerReference = _members.InstanceMethods.StartCreateInstance ("()V", ((object) this).GetType (), null);
				SetHandle (peerReference.Handle, JniHandleOwnership.TransferLocalRef);
				// Final step of the same three-call sequence the outer class uses. Reordering
				// these calls would hand FinishCreateInstance a wrapper without its handle.
				_members.InstanceMethods.FinishCreateInstance ("()V", this, null);
			}
			
		}
		
		/// <summary>
		///  <para>Definition of the duplex type.</para>
		/// </summary>
		/// <java-name>
		/// com/rendatix/sdk/common/presets/RendatixDevicePresets$Duplices
		/// </java-name>
		[global::Android.Runtime.Register ("com/rendatix/sdk/common/presets/RendatixDevicePresets$Duplices", DoNotGenerateAcw=true)]
		public sealed class Duplices : global::Java.Lang.Object {
			/// <summary>
			/// Duplices is sealed and its activation constructor is internal, so code outside this
			/// assembly can make an instance only through the public no-argument constructor.
			/// DuplexModels reads the static list DUPLEX_MODELS of the Java $Duplices class on
			/// every access.
			/// </summary>
			[global::Android.Runtime.Register ("DUPLEX_MODELS")]
			public static global::System.Collections.IList DuplexModels
			{
				get {
					return JavaList.FromJniHandle (_members.StaticFields.GetObjectValue ("DUPLEX_MODELS.Ljava/util/List;").Handle, JniHandleOwnership.DoNotTransfer);
				}
			}

			/// <summary>
			/// Reads NO_DUPLEX_MODELS in the same way. Nothing in this class relates it to
			/// DUPLEX_MODELS: the two lists are fetched independently, and no overlap or coverage
			/// check is made here.
			/// </summary>
			[global::Android.Runtime.Register ("NO_DUPLEX_MODELS")]
			public static global::System.Collections.IList NoDuplexModels
			{
				get {
					return JavaList.FromJniHandle (_members.StaticFields.GetObjectValue ("NO_DUPLEX_MODELS.Ljava/util/List;").Handle, JniHandleOwnership.DoNotTransfer);
				}
			}
			/// <summary>
			/// Within Duplices, an unqualified class_ref resolves to this member. Code here that
			/// needs the outer class handle must write RendatixDevicePresets.class_ref.
			/// </summary>
			internal new static IntPtr class_ref {
				get {
					return _members.JniPeerType.PeerReference.Handle;
				}
			}

			/// <summary>
			/// Returns the Duplices table, so operations inherited from Java.Lang.Object are
			/// resolved against the $Duplices Java class.
			/// </summary>
			[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Style", "IDE1006:Naming Styles", Justification = "Naming is consistent with Android codebase.")]
			[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
			[global::System.ComponentModel.EditorBrowsableAttribute (global::System.ComponentModel.EditorBrowsableState.Advanced)]
			public override global::Java.Interop.JniPeerMembers JniPeerMembers {
				get {
					return _members;
				}
			}

			/// <summary>
			/// Since Duplices is sealed, every instance has a GetType() equal to the type
			/// ThresholdType returns, so the subclass distinction these overrides support never
			/// arises for this class.
			/// </summary>
			[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Style", "IDE1006:Naming Styles", Justification = "Naming is consistent with Android codebase.")]
			[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
			[global::System.ComponentModel.EditorBrowsableAttribute (global::System.ComponentModel.EditorBrowsableState.Advanced)]
			protected override IntPtr ThresholdClass {
				get { return _members.JniPeerType.PeerReference.Handle; }
			}

			[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Style", "IDE1006:Naming Styles", Justification = "Naming is consistent with Android codebase.")]
			[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
			[global::System.ComponentModel.EditorBrowsableAttribute (global::System.ComponentModel.EditorBrowsableState.Advanced)]
			protected override global::System.Type ThresholdType {
				get { return _members.ManagedPeerType; }
			}

			/// <summary>
			/// Static and shared by every access to Duplices. The class name and
			/// typeof(RendatixDevicePresets.Duplices) passed here must describe the same class,
			/// since both the list getters and the constructor rely on this one table.
			/// </summary>
			static readonly global::Java.Interop.JniPeerMembers _members =  new XAPeerMembers ("com/rendatix/sdk/common/presets/RendatixDevicePresets$Duplices", typeof (RendatixDevicePresets.Duplices));

			/// <summary>
			/// Internal because a sealed class has no subclasses to chain here. It is the entry
			/// point for wrapping a Java Duplices object that already exists.
			/// </summary>
			internal Duplices (IntPtr javaReference, global::Android.Runtime.JniHandleOwnership transfer) : base (javaReference, transfer) {}
			
			// Metadata.xml XPath constructor reference: path="/api/package[@name='com.rendatix.sdk.common.presets']/class[@name='RendatixDevicePresets.Duplices']/constructor[@name='RendatixDevicePresets.Duplices' and count(parameter)=0]"
			[global::Android.Runtime.Register (".ctor", "()V", "")]
			public unsafe Duplices () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
			{
				if (Handle != IntPtr.Zero)
					return;

				global::Java.Interop.JniObjectReference peerReference = _members.InstanceMethods.StartCreateInstance ("()V", ((object) this).GetType (), null);
				// The reference from StartCreateInstance is a local JNI reference, valid only in
				// the current native frame. Handing it to SetHandle with TransferLocalRef gives
				// this object a reference that outlives the constructor.
				SetHandle (peerReference.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("()V", this, null);
			}
			
		}
		
		/// <summary>
		///  <para>Definition of the fax receive mode.</para>
		/// </summary>
		/// <java-name>
		/// com/rendatix/sdk/common/presets/RendatixDevicePresets$FaxReceiveModes
		/// </java-name>
		[global::Android.Runtime.Register ("com/rendatix/sdk/common/presets/RendatixDevicePresets$FaxReceiveModes", DoNotGenerateAcw=true)]
		public sealed class FaxReceiveModes : global::Java.Lang.Object {
			/// <summary>
			/// FaxReceiveModes exposes one list, read from DEFAULT_MODELS of the Java
			/// $FaxReceiveModes class. Several nested classes have a field of that same name, and
			/// each getter reaches its own class's field only because the lookup goes through the
			/// enclosing class's _members. Moving a getter between classes therefore changes which
			/// Java field it reads.
			/// </summary>
			[global::Android.Runtime.Register ("DEFAULT_MODELS")]
			public static global::System.Collections.IList DefaultModels
			{
				get {
					return JavaList.FromJniHandle (_members.StaticFields.GetObjectValue ("DEFAULT_MODELS.Ljava/util/List;").Handle, JniHandleOwnership.DoNotTransfer);
				}
			}
			/// <summary>
			/// Class handle of $FaxReceiveModes, usable without creating an instance.
			/// </summary>
			internal new static IntPtr class_ref {
				get {
					return _members.JniPeerType.PeerReference.Handle;
				}
			}

			/// <summary>
			/// The static property reaches Java through _members.StaticFields, and inherited
			/// instance helpers reach it through this override; both use the same table.
			/// </summary>
			[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Style", "IDE1006:Naming Styles", Justification = "Naming is consistent with Android codebase.")]
			[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
			[global::System.ComponentModel.EditorBrowsableAttribute (global::System.ComponentModel.EditorBrowsableState.Advanced)]
			public override global::Java.Interop.JniPeerMembers JniPeerMembers {
				get {
					return _members;
				}
			}

			[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Style", "IDE1006:Naming Styles", Justification = "Naming is consistent with Android codebase.")]
			[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
			[global::System.ComponentModel.EditorBrowsableAttribute (global::System.ComponentModel.EditorBrowsableState.Advanced)]
			protected override IntPtr ThresholdClass {
				get { return _members.JniPeerType.PeerReference.Handle; }
			}

			[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Style", "IDE1006:Naming Styles", Justification = "Naming is consistent with Android codebase.")]
			[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
			[global::System.ComponentModel.EditorBrowsableAttribute (global::System.ComponentModel.EditorBrowsableState.Advanced)]
			protected override global::System.Type ThresholdType {
				get { return _members.ManagedPeerType; }
			}

			/// <summary>
			/// ThresholdType returns the managed type given here, so when this line is copied it
			/// must name this class and not a sibling's.
			/// </summary>
			static readonly global::Java.Interop.JniPeerMembers _members =  new XAPeerMembers ("com/rendatix/sdk/common/presets/RendatixDevicePresets$FaxReceiveModes", typeof (RendatixDevicePresets.FaxReceiveModes));

			/// <summary>
			/// Makes no JNI call of its own; the base constructor records javaReference according
			/// to transfer.
			/// </summary>
			internal FaxReceiveModes (IntPtr javaReference, global::Android.Runtime.JniHandleOwnership transfer) : base (javaReference, transfer) {}
			
			// Metadata.xml XPath constructor reference: path="/api/package[@name='com.rendatix.sdk.common.presets']/class[@name='RendatixDevicePresets.FaxReceiveModes']/constructor[@name='RendatixDevicePresets.FaxReceiveModes' and count(parameter)=0]"
			[global::Android.Runtime.Register (".ctor", "()V", "")]
			public unsafe FaxReceiveModes () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
			{
				// Skips creation for an object already bound to Java.
				if (Handle != IntPtr.Zero)
					return;

				global::Java.Interop.JniObjectReference peerReference = _members.InstanceMethods.StartCreateInstance ("()V", ((object) this).GetType (), null);
				SetHandle (peerReference.Handle, JniHandleOwnership.TransferLocalRef);
				// Runs only after StartCreateInstance has succeeded and SetHandle has bound the
				// reference. An exception from StartCreateInstance leaves Handle at zero, and this
				// call is never reached.
				_members.InstanceMethods.FinishCreateInstance ("()V", this, null);
			}
			
		}
		
		/// <summary>
		///  <para>Definition of the print collate type.</para>
		/// </summary>
		/// <java-name>
		/// com/rendatix/sdk/common/presets/RendatixDevicePresets$PrintCollates
		/// </java-name>
		[global::Android.Runtime.Register ("com/rendatix/sdk/common/presets/RendatixDevicePresets$PrintCollates", DoNotGenerateAcw=true)]
		public sealed class PrintCollates : global::Java.Lang.Object {
			/// <summary>
			/// PrintCollates binds $PrintCollates and reads its static DEFAULT_MODELS list. The
			/// getter returns whatever the Java field holds at the moment of the call, so any
			/// change to that field on the Java side shows up on the next access.
			/// </summary>
			[global::Android.Runtime.Register ("DEFAULT_MODELS")]
			public static global::System.Collections.IList DefaultModels
			{
				get {
					return JavaList.FromJniHandle (_members.StaticFields.GetObjectValue ("DEFAULT_MODELS.Ljava/util/List;").Handle, JniHandleOwnership.DoNotTransfer);
				}
			}
			/// <summary>
			/// JNI class handle for $PrintCollates, resolved through this class's _members.
			/// </summary>
			internal new static IntPtr class_ref {
				get {
					return _members.JniPeerType.PeerReference.Handle;
				}
			}

			[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Style", "IDE1006:Naming Styles", Justification = "Naming is consistent with Android codebase.")]
			[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
			[global::System.ComponentModel.EditorBrowsableAttribute (global::System.ComponentModel.EditorBrowsableState.Advanced)]
			public override global::Java.Interop.JniPeerMembers JniPeerMembers {
				get {
					return _members;
				}
			}

			/// <summary>
			/// Returns the JNI class handle of $PrintCollates. Like ThresholdType below, the value
			/// comes from _members, so the two cannot drift apart.
			/// </summary>
			[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Style", "IDE1006:Naming Styles", Justification = "Naming is consistent with Android codebase.")]
			[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
			[global::System.ComponentModel.EditorBrowsableAttribute (global::System.ComponentModel.EditorBrowsableState.Advanced)]
			protected override IntPtr ThresholdClass {
				get { return _members.JniPeerType.PeerReference.Handle; }
			}

			[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Style", "IDE1006:Naming Styles", Justification = "Naming is consistent with Android codebase.")]
			[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
			[global::System.ComponentModel.EditorBrowsableAttribute (global::System.ComponentModel.EditorBrowsableState.Advanced)]
			protected override global::System.Type ThresholdType {
				get { return _members.ManagedPeerType; }
			}

			/// <summary>
			/// Per-class table for $PrintCollates, set by the static initializer before any member
			/// first reads it.
			/// </summary>
			static readonly global::Java.Interop.JniPeerMembers _members =  new XAPeerMembers ("com/rendatix/sdk/common/presets/RendatixDevicePresets$PrintCollates", typeof (RendatixDevicePresets.PrintCollates));

			/// <summary>
			/// Used by the runtime when a Java PrintCollates object must appear in managed code.
			/// </summary>
			internal PrintCollates (IntPtr javaReference, global::Android.Runtime.JniHandleOwnership transfer) : base (javaReference, transfer) {}
			
			// Metadata.xml XPath constructor reference: path="/api/package[@name='com.rendatix.sdk.common.presets']/class[@name='RendatixDevicePresets.PrintCollates']/constructor[@name='RendatixDevicePresets.PrintCollates' and count(parameter)=0]"
			[global::Android.Runtime.Register (".ctor", "()V", "")]
			public unsafe PrintCollates () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
			{
				if (Handle != IntPtr.Zero)
					return;

				// Allocates through the runtime type, which for this sealed class is always
				// PrintCollates itself.
				global::Java.Interop.JniObjectReference peerReference = _members.InstanceMethods.StartCreateInstance ("()V", ((object) this).GetType (), null);
				SetHandle (peerReference.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("()V", this, null);
			}
			
		}
		
		/// <summary>
		///  <para>Definition of the print color match type.</para>
		/// </summary>
		/// <java-name>
		/// com/rendatix/sdk/common/presets/RendatixDevicePresets$PrintColorMatchings
		/// </java-name>
		[global::Android.Runtime.Register ("com/rendatix/sdk/common/presets/RendatixDevicePresets$PrintColorMatchings", DoNotGenerateAcw=true)]
		public sealed class PrintColorMatchings : global::Java.Lang.Object {
			/// <summary>
			/// PrintColorMatchings binds $PrintColorMatchings and exposes two lists.
			/// CopyPrintModels reads COPY_PRINT_MODELS, a static java.util.List, each time it is
			/// called.
			/// </summary>
			[global::Android.Runtime.Register ("COPY_PRINT_MODELS")]
			public static global::System.Collections.IList CopyPrintModels
			{
				get {
					return JavaList.FromJniHandle (_members.StaticFields.GetObjectValue ("COPY_PRINT_MODELS.Ljava/util/List;").Handle, JniHandleOwnership.DoNotTransfer);
				}
			}

			/// <summary>
			/// Shares its managed name with the DefaultModels of sibling classes but reads a
			/// different Java field, DEFAULT_MODELS of $PrintColorMatchings. Callers must qualify
			/// it with this class name to get this list.
			/// </summary>
			[global::Android.Runtime.Register ("DEFAULT_MODELS")]
			public static global::System.Collections.IList DefaultModels
			{
				get {
					return JavaList.FromJniHandle (_members.StaticFields.GetObjectValue ("DEFAULT_MODELS.Ljava/util/List;").Handle, JniHandleOwnership.DoNotTransfer);
				}
			}
			internal new static IntPtr class_ref {
				get {
					return _members.JniPeerType.PeerReference.Handle;
				}
			}

			[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Style", "IDE1006:Naming Styles", Justification = "Naming is consistent with Android codebase.")]
			[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
			[global::System.ComponentModel.EditorBrowsableAttribute (global::System.ComponentModel.EditorBrowsableState.Advanced)]
			public override global::Java.Interop.JniPeerMembers JniPeerMembers {
				get {
					return _members;
				}
			}

			/// <summary>
			/// ThresholdClass for $PrintColorMatchings; the handle comes from the same JniPeerType
			/// as class_ref above.
			/// </summary>
			[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Style", "IDE1006:Naming Styles", Justification = "Naming is consistent with Android codebase.")]
			[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
			[global::System.ComponentModel.EditorBrowsableAttribute (global::System.ComponentModel.EditorBrowsableState.Advanced)]
			protected override IntPtr ThresholdClass {
				get { return _members.JniPeerType.PeerReference.Handle; }
			}

			[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Style", "IDE1006:Naming Styles", Justification = "Naming is consistent with Android codebase.")]
			[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
			[global::System.ComponentModel.EditorBrowsableAttribute (global::System.ComponentModel.EditorBrowsableState.Advanced)]
			protected override global::System.Type ThresholdType {
				get { return _members.ManagedPeerType; }
			}

			/// <summary>
			/// Class name and managed type for $PrintColorMatchings; both getters above depend on
			/// this table.
			/// </summary>
			static readonly global::Java.Interop.JniPeerMembers _members =  new XAPeerMembers ("com/rendatix/sdk/common/presets/RendatixDevicePresets$PrintColorMatchings", typeof (RendatixDevicePresets.PrintColorMatchings));

			/// <summary>
			/// Wraps an existing Java PrintColorMatchings object; transfer decides who releases
			/// javaReference.
			/// </summary>
			internal PrintColorMatchings (IntPtr javaReference, global::Android.Runtime.JniHandleOwnership transfer) : base (javaReference, transfer) {}
			
			// Metadata.xml XPath constructor reference: path="/api/package[@name='com.rendatix.sdk.common.presets']/class[@name='RendatixDevicePresets.PrintColorMatchings']/constructor[@name='RendatixDevicePresets.PrintColorMatchings' and count(parameter)=0]"
			[global::Android.Runtime.Register (".ctor", "()V", "")]
			public unsafe PrintColorMatchings () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
			{
				if (Handle != IntPtr.Zero)
					return;

				// Creates the Java object for a new managed instance. The '()V' string must match
				// both the Register attribute on this constructor and a no-argument constructor on
				// the Java class.
				global::Java.Interop.JniObjectReference peerReference = _members.InstanceMethods.StartCreateInstance ("()V", ((object) this).GetType (), null);
				SetHandle (peerReference.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("()V", this, null);
			}
			
		}
		
		/// <summary>
		///  <para>Definition of the print content type.</para>
		/// </summary>
		/// <java-name>
		/// com/rendatix/sdk/common/presets/RendatixDevicePresets$PrintContents
		/// </java-name>
		[global::Android.Runtime.Register ("com/rendatix/sdk/common/presets/RendatixDevicePresets$PrintContents", DoNotGenerateAcw=true)]
		public sealed class PrintContents : global::Java.Lang.Object {
			/// <summary>
			/// PrintContents binds $PrintContents and exposes only DEFAULT_MODELS, which is read
			/// from Java on each access and returned as a non-generic IList.
			/// </summary>
			[global::Android.Runtime.Register ("DEFAULT_MODELS")]
			public static global::System.Collections.IList DefaultModels
			{
				get {
					return JavaList.FromJniHandle (_members.StaticFields.GetObjectValue ("DEFAULT_MODELS.Ljava/util/List;").Handle, JniHandleOwnership.DoNotTransfer);
				}
			}
			/// <summary>
			/// Static handle of $PrintContents for class-level JNI calls from binding code.
			/// </summary>
			internal new static IntPtr class_ref {
				get {
					return _members.JniPeerType.PeerReference.Handle;
				}
			}

			[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Style", "IDE1006:Naming Styles", Justification = "Naming is consistent with Android codebase.")]
			[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
			[global::System.ComponentModel.EditorBrowsableAttribute (global::System.ComponentModel.EditorBrowsableState.Advanced)]
			public override global::Java.Interop.JniPeerMembers JniPeerMembers {
				get {
					return _members;
				}
			}

			/// <summary>
			/// Both threshold members return data for $PrintContents. Because the class is sealed,
			/// they only ever describe the class itself.
			/// </summary>
			[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Style", "IDE1006:Naming Styles", Justification = "Naming is consistent with Android codebase.")]
			[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
			[global::System.ComponentModel.EditorBrowsableAttribute (global::System.ComponentModel.EditorBrowsableState.Advanced)]
			protected override IntPtr ThresholdClass {
				get { return _members.JniPeerType.PeerReference.Handle; }
			}

			[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Style", "IDE1006:Naming Styles", Justification = "Naming is consistent with Android codebase.")]
			[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
			[global::System.ComponentModel.EditorBrowsableAttribute (global::System.ComponentModel.EditorBrowsableState.Advanced)]
			protected override global::System.Type ThresholdType {
				get { return _members.ManagedPeerType; }
			}

			/// <summary>
			/// Table for $PrintContents. The string half and the typeof half must be changed
			/// together.
			/// </summary>
			static readonly global::Java.Interop.JniPeerMembers _members =  new XAPeerMembers ("com/rendatix/sdk/common/presets/RendatixDevicePresets$PrintContents", typeof (RendatixDevicePresets.PrintContents));

			/// <summary>
			/// Activation constructor for existing Java PrintContents objects.
			/// </summary>
			internal PrintContents (IntPtr javaReference, global::Android.Runtime.JniHandleOwnership transfer) : base (javaReference, transfer) {}
			
			// Metadata.xml XPath constructor reference: path="/api/package[@name='com.rendatix.sdk.common.presets']/class[@name='RendatixDevicePresets.PrintContents']/constructor[@name='RendatixDevicePresets.PrintContents' and count(parameter)=0]"
			[global::Android.Runtime.Register (".ctor", "()V", "")]
			public unsafe PrintContents () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
			{
				// An object that is already bound returns at once and keeps its Java peer as it
				// is.
				if (Handle != IntPtr.Zero)
					return;

				global::Java.Interop.JniObjectReference peerReference = _members.InstanceMethods.StartCreateInstance ("()V", ((object) this).GetType (), null);
				SetHandle (peerReference.Handle, JniHandleOwnership.TransferLocalRef);
				// Last of the three creation calls. Its signature must equal the one given to
				// StartCreateInstance two lines above.
				_members.InstanceMethods.FinishCreateInstance ("()V", this, null);
			}
			
		}
		
		/// <summary>
		///  <para>Definition of the print copy count.</para>
		/// </summary>
		/// <java-name>
		/// com/rendatix/sdk/common/presets/RendatixDevicePresets$PrintCopyCount
		/// </java-name>
		[global::Android.Runtime.Register ("com/rendatix/sdk/common/presets/RendatixDevicePresets$PrintCopyCount", DoNotGenerateAcw=true)]
		public sealed class PrintCopyCount : global::Java.Lang.Object {
			/// <summary>
			/// Unlike the list classes, DefaultModels here is a C# const int with the value 100. It
			/// is compiled into calling code and reading it makes no JNI call, so if the Java field
			/// held another value, callers would still see 100 until this binding and the callers
			/// were rebuilt. Its type is int rather than IList, so code that treats every
			/// DefaultModels as a list cannot include this one.
			/// </summary>
			[global::Android.Runtime.Register ("DEFAULT_MODELS")]
			public const int DefaultModels = 100;
			/// <summary>
			/// The constant above needs neither this handle nor _members. They remain for the
			/// constructors and the inherited overrides.
			/// </summary>
			internal new static IntPtr class_ref {
				get {
					return _members.JniPeerType.PeerReference.Handle;
				}
			}

			[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Style", "IDE1006:Naming Styles", Justification = "Naming is consistent with Android codebase.")]
			[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
			[global::System.ComponentModel.EditorBrowsableAttribute (global::System.ComponentModel.EditorBrowsableState.Advanced)]
			public override global::Java.Interop.JniPeerMembers JniPeerMembers {
				get {
					return _members;
				}
			}

			[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Style", "IDE1006:Naming Styles", Justification = "Naming is consistent with Android codebase.")]
			[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
			[global::System.ComponentModel.EditorBrowsableAttribute (global::System.ComponentModel.EditorBrowsableState.Advanced)]
			protected override IntPtr ThresholdClass {
				get { return _members.JniPeerType.PeerReference.Handle; }
			}

			[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Style", "IDE1006:Naming Styles", Justification = "Naming is consistent with Android codebase.")]
			[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
			[global::System.ComponentModel.EditorBrowsableAttribute (global::System.ComponentModel.EditorBrowsableState.Advanced)]
			protected override global::System.Type ThresholdType {
				get { return _members.ManagedPeerType; }
			}

			/// <summary>
			/// Still required even though the constant never reads it: the constructors and
			/// overrides of this class resolve $PrintCopyCount through it.
			/// </summary>
			static readonly global::Java.Interop.JniPeerMembers _members =  new XAPeerMembers ("com/rendatix/sdk/common/presets/RendatixDevicePresets$PrintCopyCount", typeof (RendatixDevicePresets.PrintCopyCount));

			/// <summary>
			/// Wraps an existing Java PrintCopyCount object.
			/// </summary>
			internal PrintCopyCount (IntPtr javaReference, global::Android.Runtime.JniHandleOwnership transfer) : base (javaReference, transfer) {}
			
			// Metadata.xml XPath constructor reference: path="/api/package[@name='com.rendatix.sdk.common.presets']/class[@name='RendatixDevicePresets.PrintCopyCount']/constructor[@name='RendatixDevicePresets.PrintCopyCount' and count(parameter)=0]"
			[global::Android.Runtime.Register (".ctor", "()V", "")]
			public unsafe PrintCopyCount () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
			{
				if (Handle != IntPtr.Zero)
					return;

				// Creates a Java $PrintCopyCount object. No instance is needed to read
				// DefaultModels, which belongs to the type.
				global::Java.Interop.JniObjectReference peerReference = _members.InstanceMethods.StartCreateInstance ("()V", ((object) this).GetType (), null);
				SetHandle (peerReference.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("()V", this, null);
			}
			
		}
		
		/// <summary>
		///  <para>Definition of the print direct print.</para>
		/// </summary>
		/// <java-name>
		/// com/rendatix/sdk/common/presets/RendatixDevicePresets$PrintDirectPrinting
		/// </java-name>
		[global::Android.Runtime.Register ("com/rendatix/sdk/common/presets/RendatixDevicePresets$PrintDirectPrinting", DoNotGenerateAcw=true)]
		public sealed class PrintDirectPrinting : global::Java.Lang.Object {
			/// <summary>
			/// DefaultModels is the compile-time constant false, a bool instead of a list. Like the
			/// constant in PrintCopyCount, reading it makes no JNI call and does not resolve the
			/// $PrintDirectPrinting class.
			/// </summary>
			[global::Android.Runtime.Register ("DEFAULT_MODELS")]
			public const bool DefaultModels = false;
			/// <summary>
			/// Unlike reading the constant, getting this handle requires the Java class to be found
			/// through _members.
			/// </summary>
			internal new static IntPtr class_ref {
				get {
					return _members.JniPeerType.PeerReference.Handle;
				}
			}

			[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Style", "IDE1006:Naming Styles", Justification = "Naming is consistent with Android codebase.")]
			[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
			[global::System.ComponentModel.EditorBrowsableAttribute (global::System.ComponentModel.EditorBrowsableState.Advanced)]
			public override global::Java.Interop.JniPeerMembers JniPeerMembers {
				get {
					return _members;
				}
			}

			[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Style", "IDE1006:Naming Styles", Justification = "Naming is consistent with Android codebase.")]
			[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
			[global::System.ComponentModel.EditorBrowsableAttribute (global::System.ComponentModel.EditorBrowsableState.Advanced)]
			protected override IntPtr ThresholdClass {
				get { return _members.JniPeerType.PeerReference.Handle; }
			}

			[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Style", "IDE1006:Naming Styles", Justification = "Naming is consistent with Android codebase.")]
			[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
			[global::System.ComponentModel.EditorBrowsableAttribute (global::System.ComponentModel.EditorBrowsableState.Advanced)]
			protected override global::System.Type ThresholdType {
				get { return _members.ManagedPeerType; }
			}

			/// <summary>
			/// Used by the constructors and overrides; reading DefaultModels never touches it.
			/// </summary>
			static readonly global::Java.Interop.JniPeerMembers _members =  new XAPeerMembers ("com/rendatix/sdk/common/presets/RendatixDevicePresets$PrintDirectPrinting", typeof (RendatixDevicePresets.PrintDirectPrinting));

			internal PrintDirectPrinting (IntPtr javaReference, global::Android.Runtime.JniHandleOwnership transfer) : base (javaReference, transfer) {}
			
			// Metadata.xml XPath constructor reference: path="/api/package[@name='com.rendatix.sdk.common.presets']/class[@name='RendatixDevicePresets.PrintDirectPrinting']/constructor[@name='RendatixDevicePresets.PrintDirectPrinting' and count(parameter)=0]"
			[global::Android.Runtime.Register (".ctor", "()V", "")]
			public unsafe PrintDirectPrinting () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
			{
				// Returns early for an object already bound to a Java peer.
				if (Handle != IntPtr.Zero)
					return;

				global::Java.Interop.JniObjectReference peerReference = _members.InstanceMethods.StartCreateInstance ("()V", ((object) this).GetType (), null);
				// Binds the new local reference to this wrapper with TransferLocalRef, as in the
				// other classes.
				SetHandle (peerReference.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("()V", this, null);
			}
			
		}
		
		/// <summary>
		///  <para>Definition of the print margin type.</para>
		/// </summary>
		/// <java-name>
		/// com/rendatix/sdk/common/presets/RendatixDevicePresets$PrintMargins
		/// </java-name>
		[global::Android.Runtime.Register ("com/rendatix/sdk/common/presets/RendatixDevicePresets$PrintMargins", DoNotGenerateAcw=true)]
		public sealed class PrintMargins : global::Java.Lang.Object {
			/// <summary>
			/// PrintMargins binds $PrintMargins with two lists. InkModels reads INK_MODELS;
			/// PrintMediaTypes has a field of the same name, but this getter reads the one on
			/// $PrintMargins because it goes through this class's _members.
			/// </summary>
			[global::Android.Runtime.Register ("INK_MODELS")]
			public static global::System.Collections.IList InkModels
			{
				get {
					return JavaList.FromJniHandle (_members.StaticFields.GetObjectValue ("INK_MODELS.Ljava/util/List;").Handle, JniHandleOwnership.DoNotTransfer);
				}
			}

			/// <summary>
			/// Reads LASER_MODELS of $PrintMargins; each call returns the current contents of the
			/// Java field.
			/// </summary>
			[global::Android.Runtime.Register ("LASER_MODELS")]
			public static global::System.Collections.IList LaserModels
			{
				get {
					return JavaList.FromJniHandle (_members.StaticFields.GetObjectValue ("LASER_MODELS.Ljava/util/List;").Handle, JniHandleOwnership.DoNotTransfer);
				}
			}
			internal new static IntPtr class_ref {
				get {
					return _members.JniPeerType.PeerReference.Handle;
				}
			}

			/// <summary>
			/// Member table for inherited operations on $PrintMargins.
			/// </summary>
			[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Style", "IDE1006:Naming Styles", Justification = "Naming is consistent with Android codebase.")]
			[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
			[global::System.ComponentModel.EditorBrowsableAttribute (global::System.ComponentModel.EditorBrowsableState.Advanced)]
			public override global::Java.Interop.JniPeerMembers JniPeerMembers {
				get {
					return _members;
				}
			}

			[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Style", "IDE1006:Naming Styles", Justification = "Naming is consistent with Android codebase.")]
			[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
			[global::System.ComponentModel.EditorBrowsableAttribute (global::System.ComponentModel.EditorBrowsableState.Advanced)]
			protected override IntPtr ThresholdClass {
				get { return _members.JniPeerType.PeerReference.Handle; }
			}

			[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Style", "IDE1006:Naming Styles", Justification = "Naming is consistent with Android codebase.")]
			[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
			[global::System.ComponentModel.EditorBrowsableAttribute (global::System.ComponentModel.EditorBrowsableState.Advanced)]
			protected override global::System.Type ThresholdType {
				get { return _members.ManagedPeerType; }
			}

			/// <summary>
			/// Pairs the binary name $PrintMargins with its managed type.
			/// </summary>
			static readonly global::Java.Interop.JniPeerMembers _members =  new XAPeerMembers ("com/rendatix/sdk/common/presets/RendatixDevicePresets$PrintMargins", typeof (RendatixDevicePresets.PrintMargins));

			/// <summary>
			/// Activation constructor; it is internal because PrintMargins is sealed.
			/// </summary>
			internal PrintMargins (IntPtr javaReference, global::Android.Runtime.JniHandleOwnership transfer) : base (javaReference, transfer) {}
			
			// Metadata.xml XPath constructor reference: path="/api/package[@name='com.rendatix.sdk.common.presets']/class[@name='RendatixDevicePresets.PrintMargins']/constructor[@name='RendatixDevicePresets.PrintMargins' and count(parameter)=0]"
			[global::Android.Runtime.Register (".ctor", "()V", "")]
			public unsafe PrintMargins () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
			{
				if (Handle != IntPtr.Zero)
					return;

				global::Java.Interop.JniObjectReference peerReference = _members.InstanceMethods.StartCreateInstance ("()V", ((object) this).GetType (), null);
				SetHandle (peerReference.Handle, JniHandleOwnership.TransferLocalRef);
				// Ends the creation sequence. An exception here propagates out of the constructor
				// after the handle has already been set.
				_members.InstanceMethods.FinishCreateInstance ("()V", this, null);
			}
			
		}
		
		/// <summary>
		///  <para>Definition of the print media type.</para>
		/// </summary>
		/// <java-name>
		/// com/rendatix/sdk/common/presets/RendatixDevicePresets$PrintMediaTypes
		/// </java-name>
		[global::Android.Runtime.Register ("com/rendatix/sdk/common/presets/RendatixDevicePresets$PrintMediaTypes", DoNotGenerateAcw=true)]
		public sealed class PrintMediaTypes : global::Java.Lang.Object {
			/// <summary>
			/// PrintMediaTypes binds $PrintMediaTypes and exposes INK_MODELS and LASER_MODELS.
			/// These are the same field names as in PrintMargins but on a different Java class, so
			/// the two pairs of lists are read independently.
			/// </summary>
			[global::Android.Runtime.Register ("INK_MODELS")]
			public static global::System.Collections.IList InkModels
			{
				get {
					return JavaList.FromJniHandle (_members.StaticFields.GetObjectValue ("INK_MODELS.Ljava/util/List;").Handle, JniHandleOwnership.DoNotTransfer);
				}
			}

			/// <summary>
			/// Reads LASER_MODELS of $PrintMediaTypes using the JNI descriptor for java.util.List.
			/// If the Java field were declared with another type, the lookup would fail at runtime.
			/// </summary>
			[global::Android.Runtime.Register ("LASER_MODELS")]
			public static global::System.Collections.IList LaserModels
			{
				get {
					return JavaList.FromJniHandle (_members.StaticFields.GetObjectValue ("LASER_MODELS.Ljava/util/List;").Handle, JniHandleOwnership.DoNotTransfer);
				}
			}
			internal new static IntPtr class_ref {
				get {
					return _members.JniPeerType.PeerReference.Handle;
				}
			}

			[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Style", "IDE1006:Naming Styles", Justification = "Naming is consistent with Android codebase.")]
			[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
			[global::System.ComponentModel.EditorBrowsableAttribute (global::System.ComponentModel.EditorBrowsableState.Advanced)]
			public override global::Java.Interop.JniPeerMembers JniPeerMembers {
				get {
					return _members;
				}
			}

			/// <summary>
			/// Threshold class handle for $PrintMediaTypes.
			/// </summary>
			[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Style", "IDE1006:Naming Styles", Justification = "Naming is consistent with Android codebase.")]
			[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
			[global::System.ComponentModel.EditorBrowsableAttribute (global::System.ComponentModel.EditorBrowsableState.Advanced)]
			protected override IntPtr ThresholdClass {
				get { return _members.JniPeerType.PeerReference.Handle; }
			}

			[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Style", "IDE1006:Naming Styles", Justification = "Naming is consistent with Android codebase.")]
			[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
			[global::System.ComponentModel.EditorBrowsableAttribute (global::System.ComponentModel.EditorBrowsableState.Advanced)]
			protected override global::System.Type ThresholdType {
				get { return _members.ManagedPeerType; }
			}

			/// <summary>
			/// Every member of PrintMediaTypes goes through this single table.
			/// </summary>
			static readonly global::Java.Interop.JniPeerMembers _members =  new XAPeerMembers ("com/rendatix/sdk/common/presets/RendatixDevicePresets$PrintMediaTypes", typeof (RendatixDevicePresets.PrintMediaTypes));

			internal PrintMediaTypes (IntPtr javaReference, global::Android.Runtime.JniHandleOwnership transfer) : base (javaReference, transfer) {}
			
			// Metadata.xml XPath constructor reference: path="/api/package[@name='com.rendatix.sdk.common.presets']/class[@name='RendatixDevicePresets.PrintMediaTypes']/constructor[@name='RendatixDevicePresets.PrintMediaTypes' and count(parameter)=0]"
			[global::Android.Runtime.Register (".ctor", "()V", "")]
			public unsafe PrintMediaTypes () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
			{
				// Guards against creating a second Java object for an already bound wrapper.
				if (Handle != IntPtr.Zero)
					return;

				global::Java.Interop.JniObjectReference peerReference = _members.InstanceMethods.StartCreateInstance ("()V", ((object) this).GetType (), null);
				SetHandle (peerReference.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("()V", this, null);
			}
			
		}
		
		/// <summary>
		///  <para>Definition of the print orientation type.</para>
		/// </summary>
		/// <java-name>
		/// com/rendatix/sdk/common/presets/RendatixDevicePresets$PrintOrientations
		/// </java-name>
		[global::Android.Runtime.Register ("com/rendatix/sdk/common/presets/RendatixDevicePresets$PrintOrientations", DoNotGenerateAcw=true)]
		public sealed class PrintOrientations : global::Java.Lang.Object {
			/// <summary>
			/// PrintOrientations binds $PrintOrientations and reads its static DEFAULT_MODELS list
			/// on each access.
			/// </summary>
			[global::Android.Runtime.Register ("DEFAULT_MODELS")]
			public static global::System.Collections.IList DefaultModels
			{
				get {
					return JavaList.FromJniHandle (_members.StaticFields.GetObjectValue ("DEFAULT_MODELS.Ljava/util/List;").Handle, JniHandleOwnership.DoNotTransfer);
				}
			}
			/// <summary>
			/// Class handle of $PrintOrientations for class-level JNI calls.
			/// </summary>
			internal new static IntPtr class_ref {
				get {
					return _members.JniPeerType.PeerReference.Handle;
				}
			}

			[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Style", "IDE1006:Naming Styles", Justification = "Naming is consistent with Android codebase.")]
			[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
			[global::System.ComponentModel.EditorBrowsableAttribute (global::System.ComponentModel.EditorBrowsableState.Advanced)]
			public override global::Java.Interop.JniPeerMembers JniPeerMembers {
				get {
					return _members;
				}
			}

			/// <summary>
			/// Handle the runtime uses when it decides how to dispatch calls for this class.
			/// </summary>
			[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Style", "IDE1006:Naming Styles", Justification = "Naming is consistent with Android codebase.")]
			[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
			[global::System.ComponentModel.EditorBrowsableAttribute (global::System.ComponentModel.EditorBrowsableState.Advanced)]
			protected override IntPtr ThresholdClass {
				get { return _members.JniPeerType.PeerReference.Handle; }
			}

			[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Style", "IDE1006:Naming Styles", Justification = "Naming is consistent with Android codebase.")]
			[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
			[global::System.ComponentModel.EditorBrowsableAttribute (global::System.ComponentModel.EditorBrowsableState.Advanced)]
			protected override global::System.Type ThresholdType {
				get { return _members.ManagedPeerType; }
			}

			/// <summary>
			/// Table for $PrintOrientations.
			/// </summary>
			static readonly global::Java.Interop.JniPeerMembers _members =  new XAPeerMembers ("com/rendatix/sdk/common/presets/RendatixDevicePresets$PrintOrientations", typeof (RendatixDevicePresets.PrintOrientations));

			/// <summary>
			/// Wraps an existing Java PrintOrientations object.
			/// </summary>
			internal PrintOrientations (IntPtr javaReference, global::Android.Runtime.JniHandleOwnership transfer) : base (javaReference, transfer) {}
			
			// Metadata.xml XPath constructor reference: path="/api/package[@name='com.rendatix.sdk.common.presets']/class[@name='RendatixDevicePresets.PrintOrientations']/constructor[@name='RendatixDevicePresets.PrintOrientations' and count(parameter)=0]"
			[global::Android.Runtime.Register (".ctor", "()V", "")]
			public unsafe PrintOrientations () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
			{
				if (Handle != IntPtr.Zero)
					return;

				// The runtime type is passed for allocation; since the class is sealed, this is
				// always PrintOrientations.
				global::Java.Interop.JniObjectReference peerReference = _members.InstanceMethods.StartCreateInstance ("()V", ((object) this).GetType (), null);
				SetHandle (peerReference.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("()V", this, null);
			}
			
		}
		
		/// <summary>
		///  <para>Definition of the print paper size type.</para>
		/// </summary>
		/// <java-name>
		/// com/rendatix/sdk/common/presets/RendatixDevicePresets$PrintPaperSizes
		/// </java-name>
		[global::Android.Runtime.Register ("com/rendatix/sdk/common/presets/RendatixDevicePresets$PrintPaperSizes", DoNotGenerateAcw=true)]
		public sealed class PrintPaperSizes : global::Java.Lang.Object {
			/// <summary>
			/// PrintPaperSizes binds $PrintPaperSizes and exposes eight lists, the most of any
			/// class here. Managed names come from the Java names by dropping underscores and
			/// capitalizing each part, so A3INK_MODELS becomes A3inkModels and
			/// EXTRA_JP_A4INK_MODELS becomes ExtraJpA4inkModels. To find the Java field, follow the
			/// Register attribute rather than the property name.
			/// </summary>
			[global::Android.Runtime.Register ("A3INK_MODELS")]
			public static global::System.Collections.IList A3inkModels
			{
				get {
					return JavaList.FromJniHandle (_members.StaticFields.GetObjectValue ("A3INK_MODELS.Ljava/util/List;").Handle, JniHandleOwnership.DoNotTransfer);
				}
			}

			/// <summary>
			/// Reads A4INK_MODELS; like each of the other seven getters, it makes its own JNI field
			/// read.
			/// </summary>
			[global::Android.Runtime.Register ("A4INK_MODELS")]
			public static global::System.Collections.IList A4inkModels
			{
				get {
					return JavaList.FromJniHandle (_members.StaticFields.GetObjectValue ("A4INK_MODELS.Ljava/util/List;").Handle, JniHandleOwnership.DoNotTransfer);
				}
			}

			/// <summary>
			/// Reads ALL_MODELS. Nothing here derives it from the other seven lists or checks that
			/// it contains them; each list comes straight from its own Java field.
			/// </summary>
			[global::Android.Runtime.Register ("ALL_MODELS")]
			public static global::System.Collections.IList AllModels
			{
				get {
					return JavaList.FromJniHandle (_members.StaticFields.GetObjectValue ("ALL_MODELS.Ljava/util/List;").Handle, JniHandleOwnership.DoNotTransfer);
				}
			}

			/// <summary>
			/// Reads EXTRA_ESA_A3INK_MODELS as a field of its own, independent of A3INK_MODELS.
			/// </summary>
			[global::Android.Runtime.Register ("EXTRA_ESA_A3INK_MODELS")]
			public static global::System.Collections.IList ExtraEsaA3inkModels
			{
				get {
					return JavaList.FromJniHandle (_members.StaticFields.GetObjectValue ("EXTRA_ESA_A3INK_MODELS.Ljava/util/List;").Handle, JniHandleOwnership.DoNotTransfer);
				}
			}

			[global::Android.Runtime.Register ("EXTRA_ESA_A4INK_MODELS")]
			public static global::System.Collections.IList ExtraEsaA4inkModels
			{
				get {
					return JavaList.FromJniHandle (_members.StaticFields.GetObjectValue ("EXTRA_ESA_A4INK_MODELS.Ljava/util/List;").Handle, JniHandleOwnership.DoNotTransfer);
				}
			}

			[global::Android.Runtime.Register ("EXTRA_JP_A3INK_MODELS")]
			public static global::System.Collections.IList ExtraJpA3inkModels
			{
				get {
					return JavaList.FromJniHandle (_members.StaticFields.GetObjectValue ("EXTRA_JP_A3INK_MODELS.Ljava/util/List;").Handle, JniHandleOwnership.DoNotTransfer);
				}
			}

			[global::Android.Runtime.Register ("EXTRA_JP_A4INK_MODELS")]
			public static global::System.Collections.IList ExtraJpA4inkModels
			{
				get {
					return JavaList.FromJniHandle (_members.StaticFields.GetObjectValue ("EXTRA_JP_A4INK_MODELS.Ljava/util/List;").Handle, JniHandleOwnership.DoNotTransfer);
				}
			}

			/// <summary>
			/// Reads LASER_MODELS of $PrintPaperSizes, which is distinct from the LASER_MODELS
			/// fields of PrintMargins and PrintMediaTypes.
			/// </summary>
			[global::Android.Runtime.Register ("LASER_MODELS")]
			public static global::System.Collections.IList LaserModels
			{
				get {
					return JavaList.FromJniHandle (_members.StaticFields.GetObjectValue ("LASER_MODELS.Ljava/util/List;").Handle, JniHandleOwnership.DoNotTransfer);
				}
			}
			internal new static IntPtr class_ref {
				get {
					return _members.JniPeerType.PeerReference.Handle;
				}
			}

			[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Style", "IDE1006:Naming Styles", Justification = "Naming is consistent with Android codebase.")]
			[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
			[global::System.ComponentModel.EditorBrowsableAttribute (global::System.ComponentModel.EditorBrowsableState.Advanced)]
			public override global::Java.Interop.JniPeerMembers JniPeerMembers {
				get {
					return _members;
				}
			}

			[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Style", "IDE1006:Naming Styles", Justification = "Naming is consistent with Android codebase.")]
			[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
			[global::System.ComponentModel.EditorBrowsableAttribute (global::System.ComponentModel.EditorBrowsableState.Advanced)]
			protected override IntPtr ThresholdClass {
				get { return _members.JniPeerType.PeerReference.Handle; }
			}

			[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Style", "IDE1006:Naming Styles", Justification = "Naming is consistent with Android codebase.")]
			[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
			[global::System.ComponentModel.EditorBrowsableAttribute (global::System.ComponentModel.EditorBrowsableState.Advanced)]
			protected override global::System.Type ThresholdType {
				get { return _members.ManagedPeerType; }
			}

			/// <summary>
			/// Table for $PrintPaperSizes. Reading all eight lists makes eight separate field reads
			/// through it.
			/// </summary>
			static readonly global::Java.Interop.JniPeerMembers _members =  new XAPeerMembers ("com/rendatix/sdk/common/presets/RendatixDevicePresets$PrintPaperSizes", typeof (RendatixDevicePresets.PrintPaperSizes));

			/// <summary>
			/// Activation constructor for existing Java PrintPaperSizes objects.
			/// </summary>
			internal PrintPaperSizes (IntPtr javaReference, global::Android.Runtime.JniHandleOwnership transfer) : base (javaReference, transfer) {}
			
			// Metadata.xml XPath constructor reference: path="/api/package[@name='com.rendatix.sdk.common.presets']/class[@name='RendatixDevicePresets.PrintPaperSizes']/constructor[@name='RendatixDevicePresets.PrintPaperSizes' and count(parameter)=0]"
			[global::Android.Runtime.Register (".ctor", "()V", "")]
			public unsafe PrintPaperSizes () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
			{
				if (Handle != IntPtr.Zero)
					return;

				global::Java.Interop.JniObjectReference peerReference = _members.InstanceMethods.StartCreateInstance ("()V", ((object) this).GetType (), null);
				SetHandle (peerReference.Handle, JniHandleOwnership.TransferLocalRef);
				// Completes creation of a new $PrintPaperSizes Java object; none of the lists
				// above need an instance.
				_members.InstanceMethods.FinishCreateInstance ("()V", this, null);
			}
			
		}
		
		/// <summary>
		///  <para>Definition of the print quality setting.</para>
		/// </summary>
		/// <java-name>
		/// com/rendatix/sdk/common/presets/RendatixDevicePresets$PrintQualities
		/// </java-name>
		[global::Android.Runtime.Register ("com/rendatix/sdk/common/presets/RendatixDevicePresets$PrintQualities", DoNotGenerateAcw=true)]
		public sealed class PrintQualities : global::Java.Lang.Object {
			/// <summary>
			/// PrintQualities binds $PrintQualities and reads its static DEFAULT_MODELS list afresh
			/// on every access.
			/// </summary>
			[global::Android.Runtime.Register ("DEFAULT_MODELS")]
			public static global::System.Collections.IList DefaultModels
			{
				get {
					return JavaList.FromJniHandle (_members.StaticFields.GetObjectValue ("DEFAULT_MODELS.Ljava/util/List;").Handle, JniHandleOwnership.DoNotTransfer);
				}
			}
			/// <summary>
			/// Handle of the $PrintQualities class.
			/// </summary>
			internal new static IntPtr class_ref {
				get {
					return _members.JniPeerType.PeerReference.Handle;
				}
			}

			[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Style", "IDE1006:Naming Styles", Justification = "Naming is consistent with Android codebase.")]
			[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
			[global::System.ComponentModel.EditorBrowsableAttribute (global::System.ComponentModel.EditorBrowsableState.Advanced)]
			public override global::Java.Interop.JniPeerMembers JniPeerMembers {
				get {
					return _members;
				}
			}

			/// <summary>
			/// Reads the threshold class from the same _members as class_ref, so both always name
			/// $PrintQualities.
			/// </summary>
			[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Style", "IDE1006:Naming Styles", Justification = "Naming is consistent with Android codebase.")]
			[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
			[global::System.ComponentModel.EditorBrowsableAttribute (global::System.ComponentModel.EditorBrowsableState.Advanced)]
			protected override IntPtr ThresholdClass {
				get { return _members.JniPeerType.PeerReference.Handle; }
			}

			[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Style", "IDE1006:Naming Styles", Justification = "Naming is consistent with Android codebase.")]
			[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
			[global::System.ComponentModel.EditorBrowsableAttribute (global::System.ComponentModel.EditorBrowsableState.Advanced)]
			protected override global::System.Type ThresholdType {
				get { return _members.ManagedPeerType; }
			}

			/// <summary>
			/// Pairs $PrintQualities with its managed type.
			/// </summary>
			static readonly global::Java.Interop.JniPeerMembers _members =  new XAPeerMembers ("com/rendatix/sdk/common/presets/RendatixDevicePresets$PrintQualities", typeof (RendatixDevicePresets.PrintQualities));

			/// <summary>
			/// Wraps an existing Java PrintQualities object; ownership of javaReference follows
			/// transfer.
			/// </summary>
			internal PrintQualities (IntPtr javaReference, global::Android.Runtime.JniHandleOwnership transfer) : base (javaReference, transfer) {}
			
			// Metadata.xml XPath constructor reference: path="/api/package[@name='com.rendatix.sdk.common.presets']/class[@name='RendatixDevicePresets.PrintQualities']/constructor[@name='RendatixDevicePresets.PrintQualities' and count(parameter)=0]"
			[global::Android.Runtime.Register (".ctor", "()V", "")]
			public unsafe PrintQualities () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
			{
				if (Handle != IntPtr.Zero)
					return;

				// Starts creation of a new $PrintQualities object.
				global::Java.Interop.JniObjectReference peerReference = _members.InstanceMethods.StartCreateInstance ("()V", ((object) this).GetType (), null);
				SetHandle (peerReference.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("()V", this, null);
			}
			
		}
		
		/// <summary>
		///  <para>Definition of the print resolution setting.</para>
		/// </summary>
		/// <java-name>
		/// com/rendatix/sdk/common/presets/RendatixDevicePresets$PrintResolutions
		/// </java-name>
		[global::Android.Runtime.Register ("com/rendatix/sdk/common/presets/RendatixDevicePresets$PrintResolutions", DoNotGenerateAcw=true)]
		public sealed class PrintResolutions : global::Java.Lang.Object {
			/// <summary>
			/// PrintResolutions binds $PrintResolutions with a single DEFAULT_MODELS list, read
			/// through this class's _members.
			/// </summary>
			[global::Android.Runtime.Register ("DEFAULT_MODELS")]
			public static global::System.Collections.IList DefaultModels
			{
				get {
					return JavaList.FromJniHandle (_members.StaticFields.GetObjectValue ("DEFAULT_MODELS.Ljava/util/List;").Handle, JniHandleOwnership.DoNotTransfer);
				}
			}
			/// <summary>
			/// Handle for $PrintResolutions.
			/// </summary>
			internal new static IntPtr class_ref {
				get {
					return _members.JniPeerType.PeerReference.Handle;
				}
			}

			[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Style", "IDE1006:Naming Styles", Justification = "Naming is consistent with Android codebase.")]
			[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
			[global::System.ComponentModel.EditorBrowsableAttribute (global::System.ComponentModel.EditorBrowsableState.Advanced)]
			public override global::Java.Interop.JniPeerMembers JniPeerMembers {
				get {
					return _members;
				}
			}

			[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Style", "IDE1006:Naming Styles", Justification = "Naming is consistent with Android codebase.")]
			[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
			[global::System.ComponentModel.EditorBrowsableAttribute (global::System.ComponentModel.EditorBrowsableState.Advanced)]
			protected override IntPtr ThresholdClass {
				get { return _members.JniPeerType.PeerReference.Handle; }
			}

			[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Style", "IDE1006:Naming Styles", Justification = "Naming is consistent with Android codebase.")]
			[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
			[global::System.ComponentModel.EditorBrowsableAttribute (global::System.ComponentModel.EditorBrowsableState.Advanced)]
			protected override global::System.Type ThresholdType {
				get { return _members.ManagedPeerType; }
			}

			/// <summary>
			/// Member table for $PrintResolutions, initialized once and shared by all accesses.
			/// </summary>
			static readonly global::Java.Interop.JniPeerMembers _members =  new XAPeerMembers ("com/rendatix/sdk/common/presets/RendatixDevicePresets$PrintResolutions", typeof (RendatixDevicePresets.PrintResolutions));

			/// <summary>
			/// Internal activation constructor for the sealed PrintResolutions.
			/// </summary>
			internal PrintResolutions (IntPtr javaReference, global::Android.Runtime.JniHandleOwnership transfer) : base (javaReference, transfer) {}
			
			// Metadata.xml XPath constructor reference: path="/api/package[@name='com.rendatix.sdk.common.presets']/class[@name='RendatixDevicePresets.PrintResolutions']/constructor[@name='RendatixDevicePresets.PrintResolutions' and count(parameter)=0]"
			[global::Android.Runtime.Register (".ctor", "()V", "")]
			public unsafe PrintResolutions () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
			{
				// Early return for an already bound object.
				if (Handle != IntPtr.Zero)
					return;

				global::Java.Interop.JniObjectReference peerReference = _members.InstanceMethods.StartCreateInstance ("()V", ((object) this).GetType (), null);
				// With TransferLocalRef, the wrapper takes over the local reference and keeps a
				// lasting one.
				SetHandle (peerReference.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("()V", this, null);
			}
			
		}
		
		/// <java-name>
		/// com/rendatix/sdk/common/presets/RendatixDevicePresets$PrintScales
		/// </java-name>
		[global::Android.Runtime.Register ("com/rendatix/sdk/common/presets/RendatixDevicePresets$PrintScales", DoNotGenerateAcw=true)]
		public sealed class PrintScales : global::Java.Lang.Object {
			/// <summary>
			/// PrintScales binds $PrintScales, the only nested class here without a summary
			/// comment, and exposes its static DEFAULT_MODELS list.
			/// </summary>
			[global::Android.Runtime.Register ("DEFAULT_MODELS")]
			public static global::System.Collections.IList DefaultModels
			{
				get {
					return JavaList.FromJniHandle (_members.StaticFields.GetObjectValue ("DEFAULT_MODELS.Ljava/util/List;").Handle, JniHandleOwnership.DoNotTransfer);
				}
			}
			/// <summary>
			/// Class handle of $PrintScales.
			/// </summary>
			internal new static IntPtr class_ref {
				get {
					return _members.JniPeerType.PeerReference.Handle;
				}
			}

			[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Style", "IDE1006:Naming Styles", Justification = "Naming is consistent with Android codebase.")]
			[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
			[global::System.ComponentModel.EditorBrowsableAttribute (global::System.ComponentModel.EditorBrowsableState.Advanced)]
			public override global::Java.Interop.JniPeerMembers JniPeerMembers {
				get {
					return _members;
				}
			}

			[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Style", "IDE1006:Naming Styles", Justification = "Naming is consistent with Android codebase.")]
			[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
			[global::System.ComponentModel.EditorBrowsableAttribute (global::System.ComponentModel.EditorBrowsableState.Advanced)]
			protected override IntPtr ThresholdClass {
				get { return _members.JniPeerType.PeerReference.Handle; }
			}

			[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Style", "IDE1006:Naming Styles", Justification = "Naming is consistent with Android codebase.")]
			[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
			[global::System.ComponentModel.EditorBrowsableAttribute (global::System.ComponentModel.EditorBrowsableState.Advanced)]
			protected override global::System.Type ThresholdType {
				get { return _members.ManagedPeerType; }
			}

			/// <summary>
			/// Table naming $PrintScales; DefaultModels above reads through it.
			/// </summary>
			static readonly global::Java.Interop.JniPeerMembers _members =  new XAPeerMembers ("com/rendatix/sdk/common/presets/RendatixDevicePresets$PrintScales", typeof (RendatixDevicePresets.PrintScales));

			/// <summary>
			/// Wraps an existing Java PrintScales object.
			/// </summary>
			internal PrintScales (IntPtr javaReference, global::Android.Runtime.JniHandleOwnership transfer) : base (javaReference, transfer) {}
			
			// Metadata.xml XPath constructor reference: path="/api/package[@name='com.rendatix.sdk.common.presets']/class[@name='RendatixDevicePresets.PrintScales']/constructor[@name='RendatixDevicePresets.PrintScales' and count(parameter)=0]"
			[global::Android.Runtime.Register (".ctor", "()V", "")]
			public unsafe PrintScales () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
			{
				if (Handle != IntPtr.Zero)
					return;

				// Creates the Java object. The class allocated follows the runtime type, which is
				// always PrintScales for this sealed class.
				global::Java.Interop.JniObjectReference peerReference = _members.InstanceMethods.StartCreateInstance ("()V", ((object) this).GetType (), null);
				SetHandle (peerReference.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("()V", this, null);
			}
			
		}
		
		/// <summary>
		///  <para>Definition of the scan document size type.</para>
		/// </summary>
		/// <java-name>
		/// com/rendatix/sdk/common/presets/RendatixDevicePresets$ScanDocumentSizes
		/// </java-name>
		[global::Android.Runtime.Register ("com/rendatix/sdk/common/presets/RendatixDevicePresets$ScanDocumentSizes", DoNotGenerateAcw=true)]
		public sealed class ScanDocumentSizes : global::Java.Lang.Object {
			/// <summary>
			/// ScanDocumentSizes binds $ScanDocumentSizes and exposes six lists whose names pair A3
			/// or A4 with ADF or FB, plus two EXTRA variants, all kept as the Java fields spell
			/// them. A3AdfExtraModels reads A3_ADF_EXTRA_MODELS.
			/// </summary>
			[global::Android.Runtime.Register ("A3_ADF_EXTRA_MODELS")]
			public static global::System.Collections.IList A3AdfExtraModels
			{
				get {
					return JavaList.FromJniHandle (_members.StaticFields.GetObjectValue ("A3_ADF_EXTRA_MODELS.Ljava/util/List;").Handle, JniHandleOwnership.DoNotTransfer);
				}
			}

			/// <summary>
			/// Reads A3_ADF_MODELS, a separate field from A3_ADF_EXTRA_MODELS; neither list is
			/// computed from the other here.
			/// </summary>
			[global::Android.Runtime.Register ("A3_ADF_MODELS")]
			public static global::System.Collections.IList A3AdfModels
			{
				get {
					return JavaList.FromJniHandle (_members.StaticFields.GetObjectValue ("A3_ADF_MODELS.Ljava/util/List;").Handle, JniHandleOwnership.DoNotTransfer);
				}
			}

			/// <summary>
			/// Reads A3_FB_MODELS of $ScanDocumentSizes.
			/// </summary>
			[global::Android.Runtime.Register ("A3_FB_MODELS")]
			public static global::System.Collections.IList A3FbModels
			{
				get {
					return JavaList.FromJniHandle (_members.StaticFields.GetObjectValue ("A3_FB_MODELS.Ljava/util/List;").Handle, JniHandleOwnership.DoNotTransfer);
				}
			}

			/// <summary>
			/// A4 counterpart of A3AdfExtraModels, read from A4_ADF_EXTRA_MODELS.
			/// </summary>
			[global::Android.Runtime.Register ("A4_ADF_EXTRA_MODELS")]
			public static global::System.Collections.IList A4AdfExtraModels
			{
				get {
					return JavaList.FromJniHandle (_members.StaticFields.GetObjectValue ("A4_ADF_EXTRA_MODELS.Ljava/util/List;").Handle, JniHandleOwnership.DoNotTransfer);
				}
			}

			[global::Android.Runtime.Register ("A4_ADF_MODELS")]
			public static global::System.Collections.IList A4AdfModels
			{
				get {
					return JavaList.FromJniHandle (_members.StaticFields.GetObjectValue ("A4_ADF_MODELS.Ljava/util/List;").Handle, JniHandleOwnership.DoNotTransfer);
				}
			}

			[global::Android.Runtime.Register ("A4_FB_MODELS")]
			public static global::System.Collections.IList A4FbModels
			{
				get {
					return JavaList.FromJniHandle (_members.StaticFields.GetObjectValue ("A4_FB_MODELS.Ljava/util/List;").Handle, JniHandleOwnership.DoNotTransfer);
				}
			}
			/// <summary>
			/// Handle of $ScanDocumentSizes.
			/// </summary>
			internal new static IntPtr class_ref {
				get {
					return _members.JniPeerType.PeerReference.Handle;
				}
			}

			[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Style", "IDE1006:Naming Styles", Justification = "Naming is consistent with Android codebase.")]
			[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
			[global::System.ComponentModel.EditorBrowsableAttribute (global::System.ComponentModel.EditorBrowsableState.Advanced)]
			public override global::Java.Interop.JniPeerMembers JniPeerMembers {
				get {
					return _members;
				}
			}

			[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Style", "IDE1006:Naming Styles", Justification = "Naming is consistent with Android codebase.")]
			[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
			[global::System.ComponentModel.EditorBrowsableAttribute (global::System.ComponentModel.EditorBrowsableState.Advanced)]
			protected override IntPtr ThresholdClass {
				get { return _members.JniPeerType.PeerReference.Handle; }
			}

			[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Style", "IDE1006:Naming Styles", Justification = "Naming is consistent with Android codebase.")]
			[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
			[global::System.ComponentModel.EditorBrowsableAttribute (global::System.ComponentModel.EditorBrowsableState.Advanced)]
			protected override global::System.Type ThresholdType {
				get { return _members.ManagedPeerType; }
			}

			/// <summary>
			/// Table for $ScanDocumentSizes; each of the six getters goes through it.
			/// </summary>
			static readonly global::Java.Interop.JniPeerMembers _members =  new XAPeerMembers ("com/rendatix/sdk/common/presets/RendatixDevicePresets$ScanDocumentSizes", typeof (RendatixDevicePresets.ScanDocumentSizes));

			/// <summary>
			/// Activation constructor for existing Java ScanDocumentSizes objects.
			/// </summary>
			internal ScanDocumentSizes (IntPtr javaReference, global::Android.Runtime.JniHandleOwnership transfer) : base (javaReference, transfer) {}
			
			// Metadata.xml XPath constructor reference: path="/api/package[@name='com.rendatix.sdk.common.presets']/class[@name='RendatixDevicePresets.ScanDocumentSizes']/constructor[@name='RendatixDevicePresets.ScanDocumentSizes' and count(parameter)=0]"
			[global::Android.Runtime.Register (".ctor", "()V", "")]
			public unsafe ScanDocumentSizes () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
			{
				if (Handle != IntPtr.Zero)
					return;

				global::Java.Interop.JniObjectReference peerReference = _members.InstanceMethods.StartCreateInstance ("()V", ((object) this).GetType (), null);
				SetHandle (peerReference.Handle, JniHandleOwnership.TransferLocalRef);
				// Completes creation of a $ScanDocumentSizes object after the handle is bound.
				_members.InstanceMethods.FinishCreateInstance ("()V", this, null);
			}
			
		}
		
		/// <summary>
		///  <para>Definition of the scan paper source type.</para>
		/// </summary>
		/// <java-name>
		/// com/rendatix/sdk/common/presets/RendatixDevicePresets$ScanPaperSources
		/// </java-name>
		[global::Android.Runtime.Register ("com/rendatix/sdk/common/presets/RendatixDevicePresets$ScanPaperSources", DoNotGenerateAcw=true)]
		public sealed class ScanPaperSources : global::Java.Lang.Object {
			/// <summary>
			/// ScanPaperSources binds $ScanPaperSources with three lists; AdfModels reads
			/// ADF_MODELS.
			/// </summary>
			[global::Android.Runtime.Register ("ADF_MODELS")]
			public static global::System.Collections.IList AdfModels
			{
				get {
					return JavaList.FromJniHandle (_members.StaticFields.GetObjectValue ("ADF_MODELS.Ljava/util/List;").Handle, JniHandleOwnership.DoNotTransfer);
				}
			}

			/// <summary>
			/// DEFAULT_MODELS of $ScanPaperSources, separate from the fields of the same name in
			/// other nested classes.
			/// </summary>
			[global::Android.Runtime.Register ("DEFAULT_MODELS")]
			public static global::System.Collections.IList DefaultModels
			{
				get {
					return JavaList.FromJniHandle (_members.StaticFields.GetObjectValue ("DEFAULT_MODELS.Ljava/util/List;").Handle, JniHandleOwnership.DoNotTransfer);
				}
			}

			/// <summary>
			/// Reads FB_MODELS. This class does not relate it to ADF_MODELS or DEFAULT_MODELS.
			/// </summary>
			[global::Android.Runtime.Register ("FB_MODELS")]
			public static global::System.Collections.IList FbModels
			{
				get {
					return JavaList.FromJniHandle (_members.StaticFields.GetObjectValue ("FB_MODELS.Ljava/util/List;").Handle, JniHandleOwnership.DoNotTransfer);
				}
			}
			internal new static IntPtr class_ref {
				get {
					return _members.JniPeerType.PeerReference.Handle;
				}
			}

			[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Style", "IDE1006:Naming Styles", Justification = "Naming is consistent with Android codebase.")]
			[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
			[global::System.ComponentModel.EditorBrowsableAttribute (global::System.ComponentModel.EditorBrowsableState.Advanced)]
			public override global::Java.Interop.JniPeerMembers JniPeerMembers {
				get {
					return _members;
				}
			}

			[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Style", "IDE1006:Naming Styles", Justification = "Naming is consistent with Android codebase.")]
			[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
			[global::System.ComponentModel.EditorBrowsableAttribute (global::System.ComponentModel.EditorBrowsableState.Advanced)]
			protected override IntPtr ThresholdClass {
				get { return _members.JniPeerType.PeerReference.Handle; }
			}

			[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Style", "IDE1006:Naming Styles", Justification = "Naming is consistent with Android codebase.")]
			[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
			[global::System.ComponentModel.EditorBrowsableAttribute (global::System.ComponentModel.EditorBrowsableState.Advanced)]
			protected override global::System.Type ThresholdType {
				get { return _members.ManagedPeerType; }
			}

			/// <summary>
			/// Table for $ScanPaperSources.
			/// </summary>
			static readonly global::Java.Interop.JniPeerMembers _members =  new XAPeerMembers ("com/rendatix/sdk/common/presets/RendatixDevicePresets$ScanPaperSources", typeof (RendatixDevicePresets.ScanPaperSources));

			/// <summary>
			/// Wraps an existing Java ScanPaperSources object.
			/// </summary>
			internal ScanPaperSources (IntPtr javaReference, global::Android.Runtime.JniHandleOwnership transfer) : base (javaReference, transfer) {}
			
			// Metadata.xml XPath constructor reference: path="/api/package[@name='com.rendatix.sdk.common.presets']/class[@name='RendatixDevicePresets.ScanPaperSources']/constructor[@name='RendatixDevicePresets.ScanPaperSources' and count(parameter)=0]"
			[global::Android.Runtime.Register (".ctor", "()V", "")]
			public unsafe ScanPaperSources () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
			{
				// Returns early when a Java peer is already attached.
				if (Handle != IntPtr.Zero)
					return;

				global::Java.Interop.JniObjectReference peerReference = _members.InstanceMethods.StartCreateInstance ("()V", ((object) this).GetType (), null);
				SetHandle (peerReference.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("()V", this, null);
			}
			
		}
		
		/// <summary>
		///  <para>Definition of the scan reslutions setting.</para>
		/// </summary>
		/// <java-name>
		/// com/rendatix/sdk/common/presets/RendatixDevicePresets$ScanResolutions
		/// </java-name>
		[global::Android.Runtime.Register ("com/rendatix/sdk/common/presets/RendatixDevicePresets$ScanResolutions", DoNotGenerateAcw=true)]
		public sealed class ScanResolutions : global::Java.Lang.Object {
			/// <summary>
			/// ScanResolutions binds $ScanResolutions and reads its static DEFAULT_MODELS list on
			/// each access.
			/// </summary>
			[global::Android.Runtime.Register ("DEFAULT_MODELS")]
			public static global::System.Collections.IList DefaultModels
			{
				get {
					return JavaList.FromJniHandle (_members.StaticFields.GetObjectValue ("DEFAULT_MODELS.Ljava/util/List;").Handle, JniHandleOwnership.DoNotTransfer);
				}
			}
			internal new static IntPtr class_ref {
				get {
					return _members.JniPeerType.PeerReference.Handle;
				}
			}

			[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Style", "IDE1006:Naming Styles", Justification = "Naming is consistent with Android codebase.")]
			[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
			[global::System.ComponentModel.EditorBrowsableAttribute (global::System.ComponentModel.EditorBrowsableState.Advanced)]
			public override global::Java.Interop.JniPeerMembers JniPeerMembers {
				get {
					return _members;
				}
			}

			[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Style", "IDE1006:Naming Styles", Justification = "Naming is consistent with Android codebase.")]
			[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
			[global::System.ComponentModel.EditorBrowsableAttribute (global::System.ComponentModel.EditorBrowsableState.Advanced)]
			protected override IntPtr ThresholdClass {
				get { return _members.JniPeerType.PeerReference.Handle; }
			}

			[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Style", "IDE1006:Naming Styles", Justification = "Naming is consistent with Android codebase.")]
			[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
			[global::System.ComponentModel.EditorBrowsableAttribute (global::System.ComponentModel.EditorBrowsableState.Advanced)]
			protected override global::System.Type ThresholdType {
				get { return _members.ManagedPeerType; }
			}

			/// <summary>
			/// Table for $ScanResolutions; the getter and the constructor both depend on it.
			/// </summary>
			static readonly global::Java.Interop.JniPeerMembers _members =  new XAPeerMembers ("com/rendatix/sdk/common/presets/RendatixDevicePresets$ScanResolutions", typeof (RendatixDevicePresets.ScanResolutions));

			/// <summary>
			/// Internal activation constructor for existing Java ScanResolutions objects.
			/// </summary>
			internal ScanResolutions (IntPtr javaReference, global::Android.Runtime.JniHandleOwnership transfer) : base (javaReference, transfer) {}
			
			// Metadata.xml XPath constructor reference: path="/api/package[@name='com.rendatix.sdk.common.presets']/class[@name='RendatixDevicePresets.ScanResolutions']/constructor[@name='RendatixDevicePresets.ScanResolutions' and count(parameter)=0]"
			[global::Android.Runtime.Register (".ctor", "()V", "")]
			public unsafe ScanResolutions () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
			{
				// Skips creation when the wrapper is already bound.
				if (Handle != IntPtr.Zero)
					return;

				global::Java.Interop.JniObjectReference peerReference = _members.InstanceMethods.StartCreateInstance ("()V", ((object) this).GetType (), null);
				SetHandle (peerReference.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("()V", this, null);
			}
			
		}
		
		/// <summary>
		///  <para>Definition of the scan special mode setting.</para>
		/// </summary>
		/// <java-name>
		/// com/rendatix/sdk/common/presets/RendatixDevicePresets$ScanSpecialModes
		/// </java-name>
		[global::Android.Runtime.Register ("com/rendatix/sdk/common/presets/RendatixDevicePresets$ScanSpecialModes", DoNotGenerateAcw=true)]
		public sealed class ScanSpecialModes : global::Java.Lang.Object {
			/// <summary>
			/// ScanSpecialModes binds $ScanSpecialModes with three lists: DEFAULT_MODELS here and
			/// the two EXTRA lists below, each read separately.
			/// </summary>
			[global::Android.Runtime.Register ("DEFAULT_MODELS")]
			public static global::System.Collections.IList DefaultModels
			{
				get {
					return JavaList.FromJniHandle (_members.StaticFields.GetObjectValue ("DEFAULT_MODELS.Ljava/util/List;").Handle, JniHandleOwnership.DoNotTransfer);
				}
			}

			/// <summary>
			/// Reads EXTRA_COPY_SCAN_MODELS; this class does not check it against DEFAULT_MODELS.
			/// </summary>
			[global::Android.Runtime.Register ("EXTRA_COPY_SCAN_MODELS")]
			public static global::System.Collections.IList ExtraCopyScanModels
			{
				get {
					return JavaList.FromJniHandle (_members.StaticFields.GetObjectValue ("EXTRA_COPY_SCAN_MODELS.Ljava/util/List;").Handle, JniHandleOwnership.DoNotTransfer);
				}
			}

			/// <summary>
			/// Reads EXTRA_CORNER_SCAN_MODELS, again with its own JNI field read.
			/// </summary>
			[global::Android.Runtime.Register ("EXTRA_CORNER_SCAN_MODELS")]
			public static global::System.Collections.IList ExtraCornerScanModels
			{
				get {
					return JavaList.FromJniHandle (_members.StaticFields.GetObjectValue ("EXTRA_CORNER_SCAN_MODELS.Ljava/util/List;").Handle, JniHandleOwnership.DoNotTransfer);
				}
			}
			internal new static IntPtr class_ref {
				get {
					return _members.JniPeerType.PeerReference.Handle;
				}
			}

			[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Style", "IDE1006:Naming Styles", Justification = "Naming is consistent with Android codebase.")]
			[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
			[global::System.ComponentModel.EditorBrowsableAttribute (global::System.ComponentModel.EditorBrowsableState.Advanced)]
			public override global::Java.Interop.JniPeerMembers JniPeerMembers {
				get {
					return _members;
				}
			}

			[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Style", "IDE1006:Naming Styles", Justification = "Naming is consistent with Android codebase.")]
			[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
			[global::System.ComponentModel.EditorBrowsableAttribute (global::System.ComponentModel.EditorBrowsableState.Advanced)]
			protected override IntPtr ThresholdClass {
				get { return _members.JniPeerType.PeerReference.Handle; }
			}

			[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Style", "IDE1006:Naming Styles", Justification = "Naming is consistent with Android codebase.")]
			[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
			[global::System.ComponentModel.EditorBrowsableAttribute (global::System.ComponentModel.EditorBrowsableState.Advanced)]
			protected override global::System.Type ThresholdType {
				get { return _members.ManagedPeerType; }
			}

			/// <summary>
			/// Last member table in the file, for $ScanSpecialModes. Like every other one, it must
			/// carry the Java binary name with '$' before the nested class name.
			/// </summary>
			static readonly global::Java.Interop.JniPeerMembers _members =  new XAPeerMembers ("com/rendatix/sdk/common/presets/RendatixDevicePresets$ScanSpecialModes", typeof (RendatixDevicePresets.ScanSpecialModes));

			internal ScanSpecialModes (IntPtr javaReference, global::Android.Runtime.JniHandleOwnership transfer) : base (javaReference, transfer) {}
			
			// Metadata.xml XPath constructor reference: path="/api/package[@name='com.rendatix.sdk.common.presets']/class[@name='RendatixDevicePresets.ScanSpecialModes']/constructor[@name='RendatixDevicePresets.ScanSpecialModes' and count(parameter)=0]"
			[global::Android.Runtime.Register (".ctor", "()V", "")]
			public unsafe ScanSpecialModes () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
			{
				// An already bound object keeps its peer and returns here.
				if (Handle != IntPtr.Zero)
					return;

				global::Java.Interop.JniObjectReference peerReference = _members.InstanceMethods.StartCreateInstance ("()V", ((object) this).GetType (), null);
				SetHandle (peerReference.Handle, JniHandleOwnership.TransferLocalRef);
				// Finishes creation in the same order as every other class in this file.
				_members.InstanceMethods.FinishCreateInstance ("()V", this, null);
			}
			
		}
		
	}

}
