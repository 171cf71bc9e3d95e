/*
 * Describes a horizontal separator line whose colour, thickness and sizes are stored as raw
 * attribute strings and resolved on every read: each computed getter builds a new workflow
 * context, substitutes tags against DataSource through WorkflowEngine.ReplaceTagsInternal, and
 * converts the result to a number. The engine theme can hide every line unless ForcerAffichage is
 * set, and it supplies the fallback colour and thickness. Line activation and list-based data
 * filling are rejected.
 */
namespace TorreRix.Engine.Controls
{
    using System.ComponentModel;
    using System.Xml.Serialization;
    using TorreRix.Engine.Core.Interfaces;
    using TorreRix.Engine.Interfaces.Controls;
    using TorreRix.Engine.Core;
    using Newtonsoft.Json;
    using TorreRix.Engine.Tools;
    using TorreRix.Engine.Core.ExtensionMethods;

    public abstract class HorizontalLineAbstract : FlowControl, IHeightControl, IWidthControl
    {
        /// <summary>
        /// Enabling or disabling a line is not supported, so any call throws.
        /// </summary>
        protected internal override void SetActiveState(bool isEnabled, WorkflowContext workflowContext)
        {
            throw new System.NotSupportedException();
        }

        /// <summary>
        /// Returns false when the theme hides all horizontal lines and ForcerAffichage is off;
        /// otherwise the base rule decides.
        /// </summary>
        internal override bool IsDisplayable(WorkflowContext workflowContext)
        {
            if (!ForcerAffichage && workflowContext.Engine.Theme.HideAllHorizontalLines)
                return false;

            return base.IsDisplayable(workflowContext);
        }

        /// <summary>
        /// A line holds no data, so filling always succeeds without doing anything.
        /// </summary>
        internal override IWorkflowResponse FillData(FillDataContext workflowContext)
        {
            return new WorkflowResponse() { Succeeded = true };
        }

        internal override IWorkflowResponse FillData(FillDataContext workflowContext, System.Collections.IList viewModels)
        {
            throw new System.NotSupportedException();
        }

        #region Properties

        #region Background

        string backgroundColor;
        [XmlAttribute]
        public string CouleurFond { get { return backgroundColor; } set { backgroundColor = value; } }
        /// <summary>
        /// Uses CouleurFond when it is not blank, otherwise the theme's HorizontalLineColor; it
        /// returns 0, not null, when both are blank. Either string has its tags replaced before it
        /// is converted to a nullable ARGB value.
        /// </summary>
        [JsonIgnore, XmlIgnore]
        protected int? ComputedBackgroundColor
        {
            get
            {
                // A new context is built on every read, so the result follows the current engine
                // state.
                var context = CreateWorkflowContext();

                if (CouleurFond.IsNullOrWhiteSpace())
                {
                    if (context.Engine.Theme.HorizontalLineColor.IsNullOrWhiteSpace())
                        return 0;

                    return TorreRix.Engine.StringExtensions.ToNullableArgb(WorkflowEngine.ReplaceTagsInternal(context, context.Engine.Theme.HorizontalLineColor, DataSource), context);
                }

                return TorreRix.Engine.StringExtensions.ToNullableArgb(WorkflowEngine.ReplaceTagsInternal(context, CouleurFond, DataSource), context);
            }
        }

        #endregion

        bool forcerAffichage;
        [XmlAttribute, DefaultValue(false)]
        public bool ForcerAffichage { get { return forcerAffichage; } set { forcerAffichage = value; } }

        #region Epaisseur

        string fixedHeight;
        [XmlAttribute, EditorBrowsable(EditorBrowsableState.Never)]
        public string FixedHeight { get { return fixedHeight; } set { fixedHeight = value; } }
        /// <summary>
        /// Resolves the thickness in order: a positive FixedHeight after tag replacement, then a
        /// positive theme HorizontalLineFixedHeight, then 3. The chosen value goes through
        /// PixelToSp and is raised to at least 1. For example, if both sources give 0, the value 3
        /// is converted, and a result below 1 becomes 1.
        /// </summary>
        [JsonIgnore, XmlIgnore]
        public int? ComputedFixedHeight
        {
            get
            {
                int sizeInPixel = (int)(FlowNumeric)WorkflowEngine.ReplaceTagsInternal(CreateWorkflowContext(), FixedHeight, DataSource);
                int epaisseur = 3;

                if (sizeInPixel > 0)
                    epaisseur = sizeInPixel;
                else if (Engine.Theme.HorizontalLineFixedHeight > 0)
                    epaisseur = Engine.Theme.HorizontalLineFixedHeight;

                int size = (int)MathAndUnitTools.PixelToSp((FlowNumeric)epaisseur);
                if (size < 1)
                    size = 1;

                return size;
            }
        }

        string heightPercentage;
        [XmlAttribute, EditorBrowsable(EditorBrowsableState.Never)]
        public string HeightPercent { get { return heightPercentage; } set { heightPercentage = value; } }
        /// <summary>
        /// Returns null only when HeightPercent is null; any other string is tag-replaced and
        /// converted.
        /// </summary>
        [JsonIgnore, XmlIgnore]
        public int? ComputedHeightPercent
        {
            get
            {
                if (HeightPercent == null)
                    return null;

                return (int?)(FlowNumeric)WorkflowEngine.ReplaceTagsInternal(CreateWorkflowContext(), HeightPercent, DataSource);
            }
        }

        /// <summary>
        /// Always reports true, and the setter discards what it is given.
        /// </summary>
        [JsonIgnore, XmlIgnore]
        public bool AutoHeight { get { return true; } set { } }
        #endregion

        #region Largeur

        [XmlAttribute, EditorBrowsable(EditorBrowsableState.Never)]
        public string FixedWidth { get { return fixedWidth; } set { fixedWidth = value; } }
        string fixedWidth;
        /// <summary>
        /// Returns null when FixedWidth is null; otherwise the width is resolved through tag
        /// replacement.
        /// </summary>
        [JsonIgnore, XmlIgnore]
        public int? ComputedWidth
        {
            get
            {
                if (FixedWidth == null)
                    return null;

                return (int?)(FlowNumeric)WorkflowEngine.ReplaceTagsInternal(CreateWorkflowContext(), FixedWidth, DataSource);
            }
        }

        [XmlAttribute, EditorBrowsable(EditorBrowsableState.Never)]
        public string WidthPercent { get { return widthPercentage; } set { widthPercentage = value; } }
        string widthPercentage;
        /// <summary>
        /// Follows the same rule as ComputedWidth, using WidthPercent as its source.
        /// </summary>
        [JsonIgnore, XmlIgnore]
        public int? ComputedWidthPercent
        {
            get
            {
                if (WidthPercent == null)
                    return null;

                return (int?)(FlowNumeric)WorkflowEngine.ReplaceTagsInternal(CreateWorkflowContext(), WidthPercent, DataSource);
            }
        }

        #endregion
        #endregion
    }
}
