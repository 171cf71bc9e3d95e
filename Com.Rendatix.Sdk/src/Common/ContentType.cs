/*
 * Presents a Java enum of content types to C#. Each constant is a static property that reads the
 * matching static field from the Java class on every access and wraps the result in a managed
 * peer. The IsImage flag reads and writes a boolean field on the Java object directly, so the Java
 * side sees changes. ValueOf and Values call the Java enum's standard static methods. All field
 * and method access goes through the static _members table, keyed by strings that join a name and
 * a JNI signature.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Rendatix.Sdk.Common {
	// Metadata.xml XPath class reference: path="/api/package[@name='com.rendatix.sdk.common']/class[@name='ContentType']"
	[Register ("com/rendatix/sdk/common/ContentType", DoNotGenerateAcw=true)]
	public sealed class ContentType : global::Java.Lang.Enum {

		/// <summary>
		/// Shared table for the Java ContentType class; it caches field and method ids for every
		/// member below.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/rendatix/sdk/common/ContentType", typeof (ContentType));

		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
			get { return _members; }
		}


		// Metadata.xml XPath field reference: path="/api/package[@name='com.rendatix.sdk.common']/class[@name='ContentType']/field[@name='DOC_MS_EXCEL' and count(parameter)=0]"
		[Register ("DOC_MS_EXCEL")]
		public static global::Com.Rendatix.Sdk.Common.ContentType DocMsExcel {
			get {
				// A field id is the Java field name, a dot, then the field's JNI type signature,
				// and it must match the Java class exactly.
				const string __id = "DOC_MS_EXCEL.Lcom/rendatix/sdk/common/ContentType;";
				// Reads the static field on every access; the C# side caches nothing.
				var __ret = _members.StaticFields.GetObjectValue (__id);
				// Wraps the local reference in a ContentType peer and takes ownership of it; the !
				// assumes the field is not null.
				return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Common.ContentType> (__ret.Handle, JniHandleOwnership.TransferLocalRef)!;
			}
		}
		// Metadata.xml XPath field reference: path="/api/package[@name='com.rendatix.sdk.common']/class[@name='ContentType']/field[@name='DOC_MS_POWERPOINT' and count(parameter)=0]"
		[Register ("DOC_MS_POWERPOINT")]
		public static global::Com.Rendatix.Sdk.Common.ContentType DocMsPowerpoint {
			get {
				const string __id = "DOC_MS_POWERPOINT.Lcom/rendatix/sdk/common/ContentType;";
				// Same read-and-wrap pattern as DocMsExcel, for DOC_MS_POWERPOINT.
				var __ret = _members.StaticFields.GetObjectValue (__id);
				return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Common.ContentType> (__ret.Handle, JniHandleOwnership.TransferLocalRef)!;
			}
		}
		// Metadata.xml XPath field reference: path="/api/package[@name='com.rendatix.sdk.common']/class[@name='ContentType']/field[@name='DOC_MS_WORD' and count(parameter)=0]"
		[Register ("DOC_MS_WORD")]
		public static global::Com.Rendatix.Sdk.Common.ContentType DocMsWord {
			get {
				const string __id = "DOC_MS_WORD.Lcom/rendatix/sdk/common/ContentType;";
				var __ret = _members.StaticFields.GetObjectValue (__id);
				return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Common.ContentType> (__ret.Handle, JniHandleOwnership.TransferLocalRef)!;
			}
		}
		// Metadata.xml XPath field reference: path="/api/package[@name='com.rendatix.sdk.common']/class[@name='ContentType']/field[@name='DOC_PDF' and count(parameter)=0]"
		[Register ("DOC_PDF")]
		public static global::Com.Rendatix.Sdk.Common.ContentType DocPdf {
			get {
				const string __id = "DOC_PDF.Lcom/rendatix/sdk/common/ContentType;";
				// Same pattern for DOC_PDF.
				var __ret = _members.StaticFields.GetObjectValue (__id);
				return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Common.ContentType> (__ret.Handle, JniHandleOwnership.TransferLocalRef)!;
			}
		}
		// Metadata.xml XPath field reference: path="/api/package[@name='com.rendatix.sdk.common']/class[@name='ContentType']/field[@name='DOC_TEXT' and count(parameter)=0]"
		[Register ("DOC_TEXT")]
		public static global::Com.Rendatix.Sdk.Common.ContentType DocText {
			get {
				const string __id = "DOC_TEXT.Lcom/rendatix/sdk/common/ContentType;";
				var __ret = _members.StaticFields.GetObjectValue (__id);
				return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Common.ContentType> (__ret.Handle, JniHandleOwnership.TransferLocalRef)!;
			}
		}
		// Metadata.xml XPath field reference: path="/api/package[@name='com.rendatix.sdk.common']/class[@name='ContentType']/field[@name='IMAGE_BMP' and count(parameter)=0]"
		[Register ("IMAGE_BMP")]
		public static global::Com.Rendatix.Sdk.Common.ContentType ImageBmp {
			get {
				const string __id = "IMAGE_BMP.Lcom/rendatix/sdk/common/ContentType;";
				// Same pattern for IMAGE_BMP; the image constants follow the document ones in the
				// Java field order.
				var __ret = _members.StaticFields.GetObjectValue (__id);
				return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Common.ContentType> (__ret.Handle, JniHandleOwnership.TransferLocalRef)!;
			}
		}
		// Metadata.xml XPath field reference: path="/api/package[@name='com.rendatix.sdk.common']/class[@name='ContentType']/field[@name='IMAGE_JPEG' and count(parameter)=0]"
		[Register ("IMAGE_JPEG")]
		public static global::Com.Rendatix.Sdk.Common.ContentType ImageJpeg {
			get {
				const string __id = "IMAGE_JPEG.Lcom/rendatix/sdk/common/ContentType;";
				var __ret = _members.StaticFields.GetObjectValue (__id);
				return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Common.ContentType> (__ret.Handle, JniHandleOwnership.TransferLocalRef)!;
			}
		}
		// Metadata.xml XPath field reference: path="/api/package[@name='com.rendatix.sdk.common']/class[@name='ContentType']/field[@name='IMAGE_PNG' and count(parameter)=0]"
		[Register ("IMAGE_PNG")]
		public static global::Com.Rendatix.Sdk.Common.ContentType ImagePng {
			get {
				const string __id = "IMAGE_PNG.Lcom/rendatix/sdk/common/ContentType;";
				var __ret = _members.StaticFields.GetObjectValue (__id);
				return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Common.ContentType> (__ret.Handle, JniHandleOwnership.TransferLocalRef)!;
			}
		}
		// Metadata.xml XPath field reference: path="/api/package[@name='com.rendatix.sdk.common']/class[@name='ContentType']/field[@name='IMAGE_TIFF' and count(parameter)=0]"
		[Register ("IMAGE_TIFF")]
		public static global::Com.Rendatix.Sdk.Common.ContentType ImageTiff {
			get {
				const string __id = "IMAGE_TIFF.Lcom/rendatix/sdk/common/ContentType;";
				var __ret = _members.StaticFields.GetObjectValue (__id);
				return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Common.ContentType> (__ret.Handle, JniHandleOwnership.TransferLocalRef)!;
			}
		}
		// Metadata.xml XPath field reference: path="/api/package[@name='com.rendatix.sdk.common']/class[@name='ContentType']/field[@name='isImage' and count(parameter)=0]"
		[Register ("isImage")]
		public bool IsImage {
			get {
				// Z is the JNI signature for a boolean field.
				const string __id = "isImage.Z";
				// Reads the live Java field, so a value set from either side is seen by both.
				return _members.InstanceFields.GetBooleanValue (__id, this);
			}
			set {
				// Writes through to the Java field. Java enum constants are single shared
				// instances, so a change affects every holder of that constant.
				const string __id = "isImage.Z";
				_members.InstanceFields.SetValue (__id, this, value);
			}
		}

		/// <summary>
		/// Internal, so code outside this assembly cannot wrap references as ContentType; callers
		/// get instances from the static properties, ValueOf or Values.
		/// </summary>
		internal ContentType (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) { }

		[global::System.Diagnostics.DebuggerBrowsableAttribute (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsableAttribute (global::System.ComponentModel.EditorBrowsableState.Advanced)]
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		[global::System.Diagnostics.DebuggerBrowsableAttribute (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsableAttribute (global::System.ComponentModel.EditorBrowsableState.Advanced)]
		protected override global::System.Type ThresholdType {
			// Fixed to ContentType, matching the sealed class.
			get { return typeof (ContentType); }
		}

		internal static IntPtr class_ref {
			get {
				// Handle of the Java class reference held by _members.
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.rendatix.sdk.common']/class[@name='ContentType']/method[@name='valueOf' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register ("valueOf", "(Ljava/lang/String;)Lcom/rendatix/sdk/common/ContentType;", "")]
		public static unsafe new global::Com.Rendatix.Sdk.Common.ContentType ValueOf (string name)
		{
			// NewString creates a local Java string reference that must be freed; the finally
			// block frees it even when the call throws, as it does for a name that matches no
			// constant.
			IntPtr native_name = JNIEnv.NewString (name);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_name);
				// Static call with the one string argument; the id pairs valueOf with its JNI
				// signature.
				var __rm = _members.StaticMethods.InvokeObjectMethod ("valueOf.(Ljava/lang/String;)Lcom/rendatix/sdk/common/ContentType;", __args);
				// Wraps the returned constant and takes ownership of its local reference.
				return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Common.ContentType> (__rm.Handle, JniHandleOwnership.TransferLocalRef)!;
			} finally {
				JNIEnv.DeleteLocalRef (native_name);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.rendatix.sdk.common']/class[@name='ContentType']/method[@name='values' and count(parameter)=0]"
		[Register ("values", "()[Lcom/rendatix/sdk/common/ContentType;", "")]
		public static unsafe new global::Com.Rendatix.Sdk.Common.ContentType[] Values ()
		{
			const string __id = "values.()[Lcom/rendatix/sdk/common/ContentType;";
			// A Java enum's values() returns a new array on each call, so every call here crosses
			// JNI again.
			var __rm = _members.StaticMethods.InvokeObjectMethod (__id, null);
			// Converts the Java array into a C# array of ContentType peers and frees the local
			// array reference.
			return (global::Com.Rendatix.Sdk.Common.ContentType[]) JNIEnv.GetArray (__rm.Handle, JniHandleOwnership.TransferLocalRef, typeof (global::Com.Rendatix.Sdk.Common.ContentType));
		}
	}
}
