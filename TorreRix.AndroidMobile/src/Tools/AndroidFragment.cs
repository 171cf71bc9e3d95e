/*
 * Base support fragment that holds the WorkflowEngine, set by constructor or by RebindDataSource
 * and excluded from XML serialization. It also offers a reflection step that clears the
 * "mChildFragmentManager" field on this fragment.
 */
using Android.Runtime;
using TorreRix.Engine;
using TorreRix.Engine.Core.ExtensionMethods;
using Java.Lang.Reflect;
using System;
using System.Xml.Serialization;

namespace TorreRix.AndroidMobile.Tools
{
	internal abstract class AndroidFragment : Android.Support.V4.App.Fragment
	{
		/// <summary>
		/// Shared by all instances: after one failure, the workaround is skipped for the rest of
		/// the process.
		/// </summary>
		private static bool hasChildFragmentManager = true;

		[XmlIgnore]
		protected internal WorkflowEngine Engine { get; set; }

		protected AndroidFragment()
		{
		}

		protected AndroidFragment(IntPtr javaReference, JniHandleOwnership transfer)
			: base(javaReference, transfer)
		{
		}

		protected AndroidFragment(WorkflowEngine workflowEngine)
		{
			Engine = workflowEngine;
		}

		internal void RebindDataSource(WorkflowEngine engine)
		{
			Engine = engine;
		}

		protected void ActivityHasBeenDestroyedWorkaround()
		{
			try
			{
				if (!AndroidFragment.hasChildFragmentManager)
				{
					return;
				}
				// The field is looked up on the class of AndroidContext's current fragment, made
				// accessible, and set to null on this instance. Any exception turns the workaround
				// off.
				Field declaredField = (((Java.Lang.Object)AndroidContext.Instance.GetCurrentFragment())).Class.GetDeclaredField("mChildFragmentManager");
				declaredField.Accessible = true;
				declaredField.Set(this, null);
			}
			catch (Exception exception)
			{
				exception.IgnoreThisException();
				AndroidFragment.hasChildFragmentManager = false;
			}
		}
	}
}
