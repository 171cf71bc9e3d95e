/*
 * Base class for image controls in a workflow UI. Its settings are stored as XML attribute strings
 * that may contain tags. The computed members resolve those tags against DataSource on every read
 * and turn the result into colors, sizes, a flag, the image type or a file name. Click and
 * double-click events come in through CallControlEvent and go to DoClick and DoDoubleClick. These
 * run the OnClick or OnDoubleClick action, with the data source narrowed by DataSourcePathOnClick.
 * Derived classes implement SetTooltip, which is called by InitControl and by the CurrentTooltip
 * setter.
 */
using TorreRix.Engine.Attributes;
using TorreRix.Engine.Core;
using TorreRix.Engine.Core.Attributes;
using TorreRix.Engine.Core.ExtensionMethods;
using TorreRix.Engine.Core.Interfaces;
using TorreRix.Engine.Interfaces.Attributes;
using TorreRix.Engine.Core.Xml.Serialization;
using TorreRix.Engine.Enums;
using TorreRix.Engine.ViewModels;
using Newtonsoft.Json;
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;
using System.Xml.Serialization;
using TorreRix.Engine.Interfaces.Controls;

namespace TorreRix.Engine.Controls
{
	/// <summary>
	/// An image that can have an action.
	/// </summary>
	[XmlInclude(typeof(EmbeddedMediasEnum))]
	public abstract partial class ImageAbstract : FlowControl, IAutoWidth, IWorkflowImage, ITooltipControl, IHoverBackgroundColorControl, IBackgroundColorControl, IHeightControl, IClickable
	{
		/// <summary>
		/// Only Click and DoubleClick are handled here, and for them the parameter and the passed
		/// context are ignored because the handlers build their own context. Every other event type
		/// goes to the base class.
		/// </summary>
		internal override WorkflowStateChangeResult CallControlEvent(ControlEventTypeEnum controlEventType, object parameter, WorkflowContext workflowContext)
		{
			switch (controlEventType)
			{
				case ControlEventTypeEnum.Click:
					return DoClick();
				case ControlEventTypeEnum.DoubleClick:
					return DoDoubleClick();
				default:
					return base.CallControlEvent(controlEventType, parameter, workflowContext);
			}
		}


		/// <summary>
		/// Filling without a list reports success and loads nothing. The list overload below
		/// throws, so this control cannot be filled from a list of view models.
		/// </summary>
		internal override IWorkflowResponse FillData(FillDataContext workflowContext)
		{
			return new WorkflowResponse { Succeeded = true };
		}

		internal override IWorkflowResponse FillData(FillDataContext workflowContext, IList viewModels)
		{
			throw new NotSupportedException();
		}

		#region Image

		#region Properties and fields
		private string dataSourcePathOnClick;
		private string imageResource;
		private string dataSourcePath;
		private string imagePath;
		private string runClick;
		private string runDoubleClick;
		private string backgroundColor;
		private string tooltip;
		private string colorFilter;
		private bool isImageStatic;
		private string autoWidth;
		private string hoverBackgroundColor;
		private string fixedHeight;
		private string heightPercent;
		/// <summary>
		/// The tooltip is pushed to the derived control only when the resolved text is not blank.
		/// An empty or whitespace result leaves the current tooltip as it is.
		/// </summary>
		protected void InitControl(WorkflowContext workflowContext)
		{
			var computedTooltip = WorkflowEngine.ReplaceTagsInternal(workflowContext, Tooltip, DataSource);
			if (!computedTooltip.IsNullOrWhiteSpace())
			{
				SetTooltip(computedTooltip);
			}
		}

		#endregion
		public abstract void SetTooltip(string tooltip);


		/// <summary>
		/// Only a CustomImage type yields a name. Every other type gives null, including Aucun and
		/// Error, and GetImageType may log an error on the way.
		/// </summary>
		public string GetPngFileName(WorkflowContext workflowContext)
		{
			if (GetImageType(workflowContext) == EmbeddedMediasEnum.CustomImage)
			{
				return WorkflowEngine.ReplaceTagsInternal(workflowContext, ImagePath, DataSource);
			}

			return null;
		}

		/// <summary>
		/// With no DataSourcePath, the bytes come from an HttpResponseViewModel's Value or from
		/// DataSource itself. With a path, they come from the resolved value. In each case the `as`
		/// cast gives null instead of throwing when the value is not a byte array.
		/// </summary>
		public byte[] GetByteArray(WorkflowContext workflowContext)
		{
			if (DataSourcePath.IsNullOrWhiteSpace())
			{
				if (DataSource is HttpResponseViewModel)
				{
					return (DataSource as HttpResponseViewModel).Value as byte[];
				}

				return DataSource as byte[];
			}

			return DelimiterTables.ResolvePath(DataSource, DataSourcePath, workflowContext) as byte[];
		}

		#region Events

		public WorkflowStateChangeResult DoClick()
		{
			// A disabled control returns a result with a null context, and no action runs.
			if (!ControlEnabled)
			{// Do nothing if the control is disabled
				return new WorkflowStateChangeResult(null);
			}

			// The result wraps the same context that the action executes with, so a caller sees
			// what the action did to it.
			FillDataContext fillDataContext = new FillDataContext(CreateWorkflowContext()) { Sender = this };
			var workflowStateChangeResult = new WorkflowStateChangeResult(fillDataContext);
			FillAndExecuteFromUserInterface(false, OnClick, fillDataContext, GetDataSourceOnClick(fillDataContext));
			return workflowStateChangeResult;
		}

		/// <summary>
		/// Same flow as DoClick but runs OnDoubleClick. Both handlers narrow the data source with
		/// DataSourcePathOnClick.
		/// </summary>
		public WorkflowStateChangeResult DoDoubleClick()
		{
			if (!ControlEnabled)
			{// Do nothing if the control is disabled
				return new WorkflowStateChangeResult(null);
			}

			FillDataContext fillDataContext = new FillDataContext(CreateWorkflowContext()) { Sender = this };
			var workflowStateChangeResult = new WorkflowStateChangeResult(fillDataContext);
			FillAndExecuteFromUserInterface(false, OnDoubleClick, fillDataContext, GetDataSourceOnClick(fillDataContext));
			return workflowStateChangeResult;
		}

		#endregion

		#region Parameters

		/// <summary>
		/// A blank path passes the whole DataSource to the action. Otherwise the resolved sub-value
		/// is passed, which may be null.
		/// </summary>
		private object GetDataSourceOnClick(WorkflowContext workflowContext)
		{
			if (!DataSourcePathOnClick.IsNullOrWhiteSpace())
			{
				return DelimiterTables.ResolvePath(DataSource, DataSourcePathOnClick, workflowContext);
			}

			return DataSource;
		}

		[XmlAttribute]
		public string ImageResource
		{
			get { return imageResource; }
			set { imageResource = value; }
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		[XmlAttribute]
		public string DataSourcePathOnClick
		{
			get { return dataSourcePathOnClick; }
			set { dataSourcePathOnClick = value; }
		}

		[XmlAttribute]
		public string DataSourcePath
		{
			get { return dataSourcePath; }
			set { dataSourcePath = value; }
		}

		[XmlAttribute]
		public string ImagePath
		{
			get { return imagePath; }
			set { imagePath = value; }
		}

		[XmlAttribute]
		public string OnClick
		{
			get { return runClick; }
			set { runClick = value; }
		}

		[XmlAttribute]
		public string OnDoubleClick
		{
			get { return runDoubleClick; }
			set { runDoubleClick = value; }
		}

		[XmlAttribute]
		public string BackgroundColor
		{
			get { return backgroundColor; }
			set { backgroundColor = value; }
		}

		[XmlAttribute]
		public string Tooltip
		{
			get { return tooltip; }
			set { tooltip = value; }
		}

		[XmlAttribute]
		public string ColorFilter
		{
			get { return colorFilter; }
			set { colorFilter = value; }
		}

		[XmlAttribute]
		public bool IsImageStatic
		{
			get { return isImageStatic; }
			set { isImageStatic = value; }
		}

		public string GetComputedStaticImageId(WorkflowContext workflowContext)
		{
			if (WorkflowConfiguration.DisableAutogeneratedControlIds)
			{
				throw new InvalidOperationException(Resources.CannotUseGeneratedIdsForControlsWhenTheyAreDisabled_InternalError);
			}

			string uniquePageId = string.Concat(workflowContext.Engine.Workflow.IdRevision, Id, WorkflowEngine.ApplicationVersionCode);
			return Regex.Replace(uniquePageId, @"[^a-zA-Z0-9]", "");
		}

		/// <summary>
		/// Can return <c>null</c>.
		/// </summary>
		[JsonIgnore]
		[XmlIgnore]
		public int? ComputedBackgroundColor
		{
			// A null attribute returns null without building a context. Otherwise each read
			// creates a new context, resolves tags and converts the text with ToNullableArgb, so
			// the value follows the current DataSource.
			get
			{
				if (BackgroundColor == null)
				{
					return null;
				}

				var workflowContext = CreateWorkflowContext();
				return StringExtensions.ToNullableArgb(WorkflowEngine.ReplaceTagsInternal(workflowContext, BackgroundColor, DataSource), workflowContext);
			}
		}

		/// <summary>
		/// Can return <c>null</c>.
		/// </summary>
		public int? GetComputedColorFilter(WorkflowContext workflowContext)
		{
			// Same conversion as ComputedBackgroundColor, but it uses the caller's context instead
			// of creating one.
			if (ColorFilter == null)
			{
				return null;
			}

			return StringExtensions.ToNullableArgb(WorkflowEngine.ReplaceTagsInternal(workflowContext, ColorFilter, DataSource), workflowContext);
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		[XmlAttribute]
		public string AutoWidth
		{
			get { return autoWidth; }
			set { autoWidth = value; }
		}

		[JsonIgnore]
		[XmlIgnore]
		public bool ComputedAutoWidth
		{
			// An unset AutoWidth means false. A set value is tag-resolved and parsed by
			// FlowBoolean.FromString, which falls back to false.
			get
			{

				if (AutoWidth == null)
				{
					return false;
				}


				var workflowContext = CreateWorkflowContext();
				return FlowBoolean.FromString(WorkflowEngine.ReplaceTagsInternal(workflowContext, AutoWidth, DataSource), false);
			}
		}

		[JsonIgnore]
		[XmlIgnore]
		[WorkflowControlPropertyWriteAccessAttribute(true)]
		internal string CurrentTooltip
		{
			// Write-only. It forwards any value to SetTooltip, including a blank one, unlike
			// InitControl, which skips blank tooltips.
			set { this.SetTooltip(value); }
		}

		[XmlAttribute]
		public string HoverBackgroundColor
		{
			get { return this.hoverBackgroundColor; }
			set { this.hoverBackgroundColor = value; }
		}

		/// <summary>
		/// Can return <c>null</c>.
		/// </summary>
		[XmlIgnore]
		[JsonIgnore]
		public int? ComputedHoverBackgroundColor
		{
			get
			{
				if (HoverBackgroundColor == null)
				{
					return null;
				}

				var workflowContext = CreateWorkflowContext();
				return StringExtensions.ToNullableArgb(WorkflowEngine.ReplaceTagsInternal(workflowContext, HoverBackgroundColor, DataSource), workflowContext);
			}
		}

		[XmlAttribute]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public string FixedHeight
		{
			get { return fixedHeight; }
			set { fixedHeight = value; }
		}

		[JsonIgnore]
		[XmlIgnore]
		public int? ComputedFixedHeight
		{
			// Null stays null. Otherwise the tag-resolved text goes through FlowNumeric to reach
			// int?, and a new context is built on each read.
			get
			{
				if (FixedHeight == null)
				{
					return null;
				}

				return (FlowNumeric)WorkflowEngine.ReplaceTagsInternal(CreateWorkflowContext(), FixedHeight, DataSource);
			}
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		[XmlAttribute]
		public string HeightPercent
		{
			get { return heightPercent; }
			set { heightPercent = value; }
		}

		[XmlIgnore]
		[JsonIgnore]
		public int? ComputedHeightPercent
		{
			// Resolved the same way as ComputedFixedHeight, from the HeightPercent attribute.
			get
			{
				if (HeightPercent == null)
				{
					return null;
				}

				return (FlowNumeric)WorkflowEngine.ReplaceTagsInternal(CreateWorkflowContext(), HeightPercent, DataSource);
			}
		}

		[XmlIgnore]
		[JsonIgnore]
		public bool AutoHeight
		{
			// Always reports false, and the setter discards whatever is assigned.
			get
			{
				return false;
			}
			set
			{
			}
		}
		#endregion
		#endregion


		internal override IWorkflowResponse Check(WorkflowContext workflowContext)
		{
			// A control with both OnClick and OnDoubleClick set fails the check. At most one of
			// the two actions may be set before the base checks run.
			if (!OnClick.IsNullOrWhiteSpace() && !OnDoubleClick.IsNullOrWhiteSpace())
			{
				return new WorkflowResponse { Succeeded = false, UserFriendlyErrorMessage = Resources.ButtonDoesNotHaveAValidTarget };
			}


			return base.Check(workflowContext);
		}

		/// <summary>
		/// ImageResource is tag-resolved first. A blank result maps to Aucun, and a parsable name
		/// maps to its enum value. Anything else is logged as an error and returns Error, so
		/// callers always get an enum value.
		/// </summary>
		public EmbeddedMediasEnum GetImageType(WorkflowContext workflowContext)
		{
			var imageType = WorkflowEngine.ReplaceTagsInternal(workflowContext, ImageResource, DataSource);
			if (imageType.IsNullOrWhiteSpace())
			{
				return EmbeddedMediasEnum.Aucun;
			}

			if (ParsingTools.TryParseEnum(imageType, out EmbeddedMediasEnum imageTypeAsEnum))
			{
				return imageTypeAsEnum;
			}

			LoggingTools.LogError(string.Format(CultureInfo.InvariantCulture, Resources.ImageTypeNotRecognized_Name, imageType), true, workflowContext);
			return EmbeddedMediasEnum.Error;
		}

		public override void UpdateCurrentValue(object currentValue)
		{
			// The pushed value is ignored, because this control keeps no current value of its own.
			currentValue.DoNothing();
		}
	}
}
