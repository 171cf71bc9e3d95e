/*
 * Defines an abstract panel control whose layout and appearance settings are kept as raw XML
 * attribute strings and resolved on demand. Each Computed property builds a fresh workflow
 * context, replaces tags against DataSource, then converts the text to a number, color or flag,
 * returning null or a default when the attribute is absent. Padding can be set per side or through
 * PaddingAll, which feeds the four nullable side fields that the side properties and their
 * ShouldSerialize methods read. Click handlers run workflow text against a data source, image
 * members pick the image kind and source, and Check validates settings before the base check.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Net.Mail;
using System.Text;
using System.Text.RegularExpressions;
using TorreRix.Engine.Core;
using TorreRix.Engine.Core.Interfaces;
using TorreRix.Engine.Interfaces.Controls;
using System.Xml.Serialization;
using TorreRix.Engine.Core.ExtensionMethods;
using Newtonsoft.Json;
using TorreRix.Engine.Entities;

namespace TorreRix.Engine.Controls
{
    public abstract class PanelBaseAbstract : FlowControl,
        IGroupBoxContainer, IBorderControl, IPaddingControl, IHoverBackgroundColorControl, IBackgroundColorControl,
        IRoundedControl, IClickable, IHeightControl, IWidthControl, IAutoWidth, IWorkflowImage, IOpacityControl
    {
        /// <summary>
        /// Raw PaddingAll text. While it is non-blank, the ShouldSerialize methods below suppress
        /// every side attribute.
        /// </summary>
        string paddingAll;
        /// <summary>
        /// Per-side padding, with null meaning not set. The public side properties read null as 0.
        /// </summary>
        int? paddingTop;
        int? paddingRight;
        int? paddingBottom;
        int? paddingLeft;

        /// <summary>
        /// Upper bound for each padding side, enforced by Check only in developer mode. A side of
        /// 51 fails and a side of 50 passes.
        /// </summary>
        const int BadPaddingPracticeLimit = 50;

        /// <summary>
        /// Panels are not filled from view models, so any call through this path throws.
        /// </summary>
        internal override IWorkflowResponse FillData(FlowControl.FillDataContext workflowContext, IList viewModels)
        {
            throw new NotSupportedException();
        }

        [XmlAttribute, EditorBrowsable(EditorBrowsableState.Never)]
        public string DataSourcePathOnClick { get; set; }

        /// <summary>
        /// Picks the object handed to click handlers. With no DataSourcePathOnClick it is the whole
        /// DataSource. Otherwise it is whatever DelimiterTables.ResolvePath finds under that path.
        /// </summary>
        object GetDataSourceOnClick(WorkflowContext workflowContext)
        {
            return string.IsNullOrWhiteSpace(DataSourcePathOnClick) ?
                    DataSource :
                           DelimiterTables.ResolvePath(DataSource, DataSourcePathOnClick, workflowContext);
        }

        [XmlAttribute, DefaultValue(false)]
        public bool DisableScrolling { get; set; }

        [XmlAttribute]
        public string Opacity { get; set; }

        /// <summary>
        /// Both the control's Opacity and the theme default are tag-replaced before the first
        /// non-blank one is chosen, so the theme value is evaluated even when Opacity is set. If
        /// both come out blank, the result is 1.
        /// </summary>
        public FlowNumeric GetComputedOpacity(WorkflowContext workflowContext)
        {
            var value = ParsingTools.FirstNonBlank(new[]
                {WorkflowEngine.ReplaceTagsInternal(workflowContext, this.Opacity, DataSource),
                 WorkflowEngine.ReplaceTagsInternal(workflowContext, workflowContext.Engine.Theme.DefaultButtonOpacicty, DataSource)});
            return value.IsNullOrWhiteSpace() ? (FlowNumeric)1 : (FlowNumeric)value;
        }

        [XmlAttribute, EditorBrowsable(EditorBrowsableState.Never)]
        public string FixedHeight { get; set; }

        /// <summary>
        /// Re-evaluated on every read with a new workflow context. It is null only when FixedHeight
        /// is null; an empty or tagged string still goes through the FlowNumeric conversion.
        /// </summary>
        [JsonIgnore, XmlIgnore]
        public int? ComputedFixedHeight =>
            FixedHeight == null ? (int?)null :
                              (int?)(FlowNumeric)WorkflowEngine.ReplaceTagsInternal(CreateWorkflowContext(), FixedHeight, DataSource);

        /// <summary>
        /// Hauteur de l'élément, en pourcentage
        /// </summary>
        [XmlAttribute, EditorBrowsable(EditorBrowsableState.Never)]
        public string HeightPercent { get; set; }

        /// <summary>
        /// Same pattern as ComputedFixedHeight, applied to HeightPercent.
        /// </summary>
        [JsonIgnore, XmlIgnore]
        public int? ComputedHeightPercent =>
                HeightPercent == null ? (int?)null :
                                                      (int?)(FlowNumeric)WorkflowEngine.ReplaceTagsInternal(CreateWorkflowContext(), HeightPercent, DataSource);

        /// <summary>
        /// Hauteur doit être automatiquement calculé en fonction de son parent. True ou False.
        /// </summary>
        [XmlAttribute, DefaultValue(false)]
        public bool AutoHeight { get; set; }

        /// <summary>
        /// Largeur de l’élément (pixels)
        /// </summary>
        [XmlAttribute, EditorBrowsable(EditorBrowsableState.Never)]
        public string FixedWidth { get; set; }

        /// <summary>
        /// Same pattern as ComputedFixedHeight, applied to FixedWidth.
        /// </summary>
        [JsonIgnore, XmlIgnore]
        public int? ComputedWidth => FixedWidth == null ? (int?)null :
                (int?)(FlowNumeric)WorkflowEngine.ReplaceTagsInternal(CreateWorkflowContext(), FixedWidth, DataSource);

        /// <summary>
        /// Largeur de l’élément, en pourcentage
        /// </summary>
        [XmlAttribute, EditorBrowsable(EditorBrowsableState.Never)]
        public string WidthPercent { get; set; }

        /// <summary>
        /// Same pattern as ComputedFixedHeight, applied to WidthPercent.
        /// </summary>
        [JsonIgnore, XmlIgnore]
        public int? ComputedWidthPercent => WidthPercent == null ? (int?)null :
                                                          (int?)(FlowNumeric)WorkflowEngine.ReplaceTagsInternal(CreateWorkflowContext(), WidthPercent, DataSource);

        [XmlAttribute, EditorBrowsable(EditorBrowsableState.Never)]
        public string AutoWidth { get; set; }

        /// <summary>
        /// A null AutoWidth gives false. Otherwise the tag-replaced text is parsed by
        /// FlowBoolean.FromString, with false passed in as the fallback.
        /// </summary>
        [JsonIgnore, XmlIgnore]
        public bool ComputedAutoWidth => AutoWidth == null ? false :
                                         (bool)FlowBoolean.FromString(WorkflowEngine.ReplaceTagsInternal(CreateWorkflowContext(), AutoWidth, DataSource), (FlowBoolean)false);

        /// <summary>
        /// 000000 formattage hexa RGB
        /// </summary>
        [XmlAttribute]
        public string BorderColor { get; set; }

        /// <summary>
        /// Null when BorderColor is unset. Otherwise the tag-replaced text goes to ToNullableArgb,
        /// whose own result may also be null.
        /// </summary>
        [JsonIgnore, XmlIgnore]
        public int? ComputedBorderColor
        {
            get
            {
                if (BorderColor == null)
                    return null;
                var workflowContext = this.CreateWorkflowContext();
                return StringExtensions.ToNullableArgb(WorkflowEngine.ReplaceTagsInternal(workflowContext, BorderColor, DataSource), workflowContext);
            }
        }
        [XmlAttribute, EditorBrowsable(EditorBrowsableState.Never)]
        public string BorderWidth { get; set; }

        /// <summary>
        /// Falls back to DefaultBorderWidth (1) in two cases: when BorderWidth is null, and when
        /// ToNullableInt32 yields no value for the tag-replaced text. A resolved "3" gives 3.
        /// </summary>
        [XmlIgnore, JsonIgnore]
        public int ComputedBorderWidth
        {
            get
            {
                if (BorderWidth == null) return DefaultBorderWidth;

                var workflowContext = CreateWorkflowContext();

                var res = WorkflowEngine.ReplaceTagsInternal(workflowContext,
                    BorderWidth, DataSource).ToNullableInt32(workflowContext);

                if (!res.HasValue) return DefaultBorderWidth;
                return res.Value;
            }
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        [XmlAttribute]
        public string BoxShadow { get; set; }
        /// <summary>
        /// Null gives false. Any other value is cast straight to FlowBoolean, with no fallback
        /// value supplied.
        /// </summary>
        [XmlIgnore, JsonIgnore]
        public bool ComputedBoxShadow => BoxShadow == null ? false :
                                         (bool)(FlowBoolean)WorkflowEngine.ReplaceTagsInternal(CreateWorkflowContext(), BoxShadow, DataSource);

        const int DefaultBorderWidth = 1;

        /// <summary>
        /// Setting PaddingAll overwrites all four side fields through AssignNullableInts, which
        /// receives them in top, right, bottom, left order. Setting one side afterwards changes
        /// only that field and leaves paddingAll untouched, so whichever setter runs last decides
        /// the stored sides.
        /// </summary>
        [DefaultValue("")]
        [XmlAttribute]
        public string PaddingAll
        {
            get{
                return paddingAll;
            }
            set
            {
                this.paddingAll = value;
                ParsingTools.AssignNullableInts(value, ref paddingTop, ref paddingRight, ref paddingBottom, ref paddingLeft);
            }
        }

        /// <summary>
        /// XmlSerializer writes a side attribute only when PaddingAll is blank and the side is set
        /// and non-zero. For example, paddingAll "" with paddingTop 0 writes no PaddingTop.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public bool ShouldSerializePaddingTop()
        {
            return paddingAll.IsNullOrWhiteSpace() && paddingTop.HasValue && paddingTop != 0;
        }
        [EditorBrowsable(EditorBrowsableState.Never)]
        public bool ShouldSerializePaddingRight()
        {
            return paddingAll.IsNullOrWhiteSpace() && paddingRight.HasValue && paddingRight != 0;
        }
        [EditorBrowsable(EditorBrowsableState.Never)]
        public bool ShouldSerializePaddingBottom()
        {
            return paddingAll.IsNullOrWhiteSpace() && paddingBottom.HasValue && paddingBottom != 0;
        }
        [EditorBrowsable(EditorBrowsableState.Never)]
        public bool ShouldSerializePaddingLeft()
        {
            return paddingAll.IsNullOrWhiteSpace() && paddingLeft.HasValue && paddingLeft != 0;
        }

        /// <summary>
        /// Reads an unset side as 0. The setter always stores a value, so after assigning 0
        /// HasValue is true, yet ShouldSerializePaddingTop still skips it.
        /// </summary>
        [XmlAttribute]
        public int PaddingTop
        {
            get { return this.paddingTop.GetValueOrDefault(); }
            set { this.paddingTop = value; }
        }
        [XmlAttribute]
        public int PaddingRight
        {
            get { return this.paddingRight.GetValueOrDefault(); }
            set { this.paddingRight = value; }
        }

        [XmlAttribute]
        public int PaddingBottom
        {
            get { return this.paddingBottom.GetValueOrDefault(); }
            set { this.paddingBottom = value; }
        }

        [XmlAttribute]
        public int PaddingLeft
        {
            get { return this.paddingLeft.GetValueOrDefault(); }
            set { this.paddingLeft = value; }
        }

        /// <summary>
        /// 000000 formattage hexa RGB
        /// </summary>
        [XmlAttribute]
        public string BackgroundColor { get; set; }

        /// <summary>
        /// Resolved like ComputedBorderColor. Any exception during tag replacement or color parsing
        /// is logged with the raw BackgroundColor text, and the getter returns null.
        /// </summary>
        [JsonIgnore, XmlIgnore]
        public int? ComputedBackgroundColor
        {
            get
            {
                if (BackgroundColor == null)
                    return null;
                var workflowContext = this.CreateWorkflowContext();
                try
                {
                    return StringExtensions.ToNullableArgb(WorkflowEngine.ReplaceTagsInternal(workflowContext, BackgroundColor, DataSource), workflowContext);
                }
                catch (Exception ex)
                {
                    LoggingTools.LogError(String.Format(CultureInfo.InvariantCulture, StreamStateHolder.GetString(-2037985517), this.BackgroundColor), ex, true, workflowContext);
                    return null;
                }
            }
        }

        /// <summary>
        /// 000000 formattage hexa RGB
        /// </summary>            
        [XmlAttribute, EditorBrowsable(EditorBrowsableState.Never)]
        public string HoverBackgroundColor { get; set; }

        /// <summary>
        /// Same handling as ComputedBackgroundColor, applied to HoverBackgroundColor with its own
        /// log message.
        /// </summary>
        [JsonIgnore, XmlIgnore]
        public int? ComputedHoverBackgroundColor
        {
            get
            {
                if (HoverBackgroundColor == null)
                    return null;
                var workflowContext = this.CreateWorkflowContext();
                try
                {
                    return StringExtensions.ToNullableArgb(WorkflowEngine.ReplaceTagsInternal(workflowContext, HoverBackgroundColor, DataSource), workflowContext);
                }
                catch (Exception ex)
                {
                    LoggingTools.LogError(String.Format(CultureInfo.InvariantCulture, StreamStateHolder.GetString(-2037987118), this.HoverBackgroundColor), ex, true, workflowContext);
                    return null;
                }
            }
        }

        /// <summary>
        /// True to have a border with a radius. Pixels
        /// </summary>
        [XmlAttribute, EditorBrowsable(EditorBrowsableState.Never)]
        public string BorderRadius { get; set; }
        /// <summary>
        /// Used when BorderRadius is null. A tag-replaced value that ToNullableInt32 cannot turn
        /// into an int also ends at 0 through GetValueOrDefault.
        /// </summary>
        const int DefaultCornerRadius = 0;

        [XmlIgnore, JsonIgnore]
        public int ComputedBorderRadius
        {
            get
            {
                if (BorderRadius == null) return DefaultCornerRadius;

                var workflowContext = CreateWorkflowContext();

                return WorkflowEngine.ReplaceTagsInternal(workflowContext,
                    BorderRadius, DataSource).ToNullableInt32(workflowContext).GetValueOrDefault();
            }
        }

        [XmlAttribute]
        public string OnClick { get; set; }

        /// <summary>
        /// A disabled control runs nothing and returns a result with a null context. Otherwise a
        /// new FillDataContext with this panel as Sender runs OnClick, and that same context is
        /// returned so the caller can see the resulting state.
        /// </summary>
        public WorkflowStateChangeResult DoClick()
        {
            if (!ControlEnabled)
                return new WorkflowStateChangeResult(null);

            var ctx = new FillDataContext(CreateWorkflowContext()) { Sender = this };
            // The click data source is resolved with ctx, the context just created, so the path
            // lookup uses the same state the handler runs with.
            this.FillAndExecuteFromUserInterface(false, OnClick, ctx, GetDataSourceOnClick(ctx));
            return new WorkflowStateChangeResult(ctx);
        }

        [XmlAttribute]
        public string OnDoubleClick { get; set; }
        /// <summary>
        /// Same flow as DoClick but runs OnDoubleClick. The data source is still chosen through
        /// DataSourcePathOnClick.
        /// </summary>
        public WorkflowStateChangeResult DoDoubleClick()
        {
            if (!ControlEnabled)
                return new WorkflowStateChangeResult(null);
            var ctx = new FillDataContext(CreateWorkflowContext()) { Sender = this };
            this.FillAndExecuteFromUserInterface(false, OnDoubleClick, ctx, GetDataSourceOnClick(ctx));
            return new WorkflowStateChangeResult(ctx);
        }

        /// <summary>
        /// Représente l’identifier image à partir de Charte/Images/Embarquées, ou vide
        /// </summary>
        [XmlAttribute]
        public string ImageResource { get; set; }

        /// <summary>
        /// DataSource pour l’image si le contenu de l’image vient de DataSource, sinon vide
        /// </summary>
        [XmlAttribute]
        public string DataSourcePath { get; set; }

        /// <summary>
        /// Représente l’image nominale spécifique au contexte du formulaire, sinon vide
        /// </summary>
        [XmlAttribute]
        public string ImagePath { get; set; }

        /// <summary>
        /// Contient un évaluable qui s'applique à l'image. Devrait être en format: #000000
        /// </summary>
        [XmlAttribute]
        public string ColorFilter { get; set; }

        /// <summary>
        /// Default=False Le mode est E/S par défaut. True si ce control ne doit pas changer en fonction du DataSource
        /// </summary>
        [XmlAttribute]
        public bool IsImageStatic { get; set; }

        public string GetComputedStaticImageId(WorkflowContext workflowContext)
        {
            if (WorkflowConfiguration.DisableAutogeneratedControlIds)
                throw new System.InvalidOperationException(StreamStateHolder.GetString(-2037976423));
            return Regex.Replace(string.Concat(workflowContext.Engine.Workflow.IdRevision, Id, WorkflowEngine.ApplicationVersionCode), StreamStateHolder.GetString(-2037976486), StreamStateHolder.GetString(-2037970441));
        }

        /// <summary>
        /// Only the CustomImage type yields a file name, taken from the tag-replaced ImagePath.
        /// Every other type, including Aucun and Error, gives null. Since it calls GetImageType, an
        /// unknown ImageResource is logged here too.
        /// </summary>
        public string GetPngFileName(WorkflowContext workflowContext)
        {
            return (GetImageType(workflowContext) == EmbeddedMediasEnum.CustomImage) ?
                                    WorkflowEngine.ReplaceTagsInternal(workflowContext, ImagePath, DataSource) : null;
        }

        /// <summary>
        /// Reads image bytes from DataSource, or from the value found under DataSourcePath (not
        /// DataSourcePathOnClick). Anything that is not a byte array comes back as null through the
        /// as cast.
        /// </summary>
        public byte[] GetByteArray(WorkflowContext workflowContext)
        {
            return this.DataSourcePath.IsNullOrWhiteSpace() ? (this.DataSource as byte[]) : DelimiterTables.ResolvePath(this.DataSource, this.DataSourcePath, workflowContext) as byte[];
        }

        /// <summary>
        /// A blank tag-replaced ImageResource means Aucun. Text that TryParseEnum accepts returns
        /// that member. Anything else is logged and mapped to Error rather than thrown.
        /// </summary>
        public EmbeddedMediasEnum GetImageType(WorkflowContext workflowContext)
        {
            var value = WorkflowEngine.ReplaceTagsInternal(workflowContext, ImageResource, DataSource);
            if (value.IsNullOrWhiteSpace())
                return EmbeddedMediasEnum.Aucun;
            EmbeddedMediasEnum res;
            if (ParsingTools.TryParseEnum(value, out res))
                return res;
            LoggingTools.LogError(String.Format(CultureInfo.InvariantCulture, StreamStateHolder.GetString(-2037956852), value), true, workflowContext);
            return EmbeddedMediasEnum.Error;
        }

        public int? GetComputedColorFilter(WorkflowContext workflowContext)
        {
            // Null when ColorFilter is unset. This resolves with the caller's context instead of
            // creating one, as the Computed color properties do.
            return ColorFilter == null ? (int?)null : StringExtensions.ToNullableArgb(WorkflowEngine.ReplaceTagsInternal(workflowContext, ColorFilter, DataSource), workflowContext);
        }

        /// <summary>
        /// The padding checks run only in developer mode with the bad-practice bypass off. They
        /// stop at the first side over the limit, in the order left, right, top, bottom, each with
        /// its own message formatted with the limit. Defining both OnClick and OnDoubleClick fails
        /// in every mode. The base Check runs only when all of these pass.
        /// </summary>
        internal override IWorkflowResponse Check(WorkflowContext workflowContext)
        {
            if (WorkflowConfiguration.DeveloperMode && !WorkflowConfiguration.BypassBadPracticeInDeveloperMode)
            {
                if (PaddingLeft > BadPaddingPracticeLimit)
                    return new WorkflowResponse
                    {
                        Succeeded = false,
                        UserFriendlyErrorMessage = string.Format(CultureInfo.InvariantCulture, StreamStateHolder.GetString(-2037987192), BadPaddingPracticeLimit)
                    };
                if (PaddingRight > BadPaddingPracticeLimit)
                    return new WorkflowResponse
                    {
                        Succeeded = false,
                        UserFriendlyErrorMessage = string.Format(CultureInfo.InvariantCulture, StreamStateHolder.GetString(-2037987152), BadPaddingPracticeLimit)
                    };
                if (PaddingTop > BadPaddingPracticeLimit)
                {
                    return new WorkflowResponse
                    {
                        Succeeded = false,
                        UserFriendlyErrorMessage = string.Format(CultureInfo.InvariantCulture, StreamStateHolder.GetString(-2037987237), BadPaddingPracticeLimit)
                    };
                }
                if (PaddingBottom > BadPaddingPracticeLimit)
                {
                    return new WorkflowResponse
                    {
                        Succeeded = false,
                        UserFriendlyErrorMessage = string.Format(CultureInfo.InvariantCulture, StreamStateHolder.GetString(-2037987264), BadPaddingPracticeLimit)
                    };
                }
            }

            if (!this.OnClick.IsNullOrWhiteSpace() && !OnDoubleClick.IsNullOrWhiteSpace())
            {
                return new WorkflowResponse
                {
                    Succeeded = false,
                    UserFriendlyErrorMessage = StreamStateHolder.GetString(-2037988691)
                };
            }

            return base.Check(workflowContext);
        }
    }
}
