/*
 * A list box control base that stores the selected code into a business object when its data is
 * filled. FillData(context) skips hidden controls, wraps GetSelectedCode in a one-item list, and
 * passes it to the list overload. That overload rejects a missing value on mandatory lists, then
 * runs a Set action. Mandatory, FixedHeight, HeightPercent and UseDropDownList are kept as raw
 * strings, and the matching Computed properties resolve their tags against DataSource on every
 * read. Subclasses supply BusinessObject, GetSelectedCode and ViewModels.
 */
using Newtonsoft.Json;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Xml.Serialization;

namespace TorreRix.Engine.Controls
{
    using Actions;
    using TorreRix.Engine.Core;
    using TorreRix.Engine.Core.ExtensionMethods;
    using TorreRix.Engine.Core.Interfaces;
    using TorreRix.Engine.Interfaces.Controls;
    using ViewModels;

    public abstract partial class BusinessListBoxAbstract : FlowControl, ISlidableControl, ISizableControl, IGraphicalListInput, IOptionalValueControl, IHeightControl, IDropDownListControl
    {
        protected BusinessListBoxAbstract() : base()
        {
            // Matches DefaultValue(11) on FontSize, so XmlSerializer leaves the attribute out
            // unless the size is changed.
            this.FontSize = 11;
        }

        public abstract ElementMetierEnum BusinessObject { get; }

        internal override IWorkflowResponse FillData(FillDataContext workflowContext, IList viewModels)
        {
            // A null or empty list gives null, and a ListItemViewModel gives its ValueAsString.
            // Any other first element gives null unless it is a string.
            var value = viewModels.IsListNullOrEmpty() ? null : viewModels[0] is ListItemViewModel ? ((ListItemViewModel)viewModels[0]).ValueAsString : viewModels[0] as string;

            // The error message is the translated invalid-list text with the translated business
            // object name inserted. When DisableInputValidity is set, a null value goes through to
            // Set.
            if (!workflowContext.DisableInputValidity && this.ComputedMandatory && value == null)
                return ShowDialog.ShowErrorDialog(workflowContext, string.Format(CultureInfo.InvariantCulture, EmbeddedLocalization.GetTranslation(Function.EVALUATE_INVALID_INPUT_LIST, workflowContext), EmbeddedLocalization.GetBusinessObjectTranslation(this.BusinessObject, workflowContext)));

            // ReplaceTags is false, so the selected code is stored as-is even if it contains tag
            // syntax.
            return new Actions.Set { BusinessObject = this.BusinessObject, Value = value, ReplaceTags = false, DataSource = this.DataSource }.Do(workflowContext);
        }

        internal override IWorkflowResponse FillData(FillDataContext workflowContext)
        {
            // Hidden controls report success without writing anything to the business object.
            if (!this.ControlVisible)
                return new WorkflowResponse { Succeeded = true };

            return this.FillData(workflowContext, new List<string> { this.GetSelectedCode() });
        }

        [XmlAttribute]
        public string Except { get; set; }

        /// <summary>
        /// XmlSerializer and Json.NET both call ShouldSerializeX methods, so an empty Except is not
        /// written.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public bool ShouldSerializeExcept() => !string.IsNullOrEmpty(Except);

        [XmlAttribute]
        public string Only { get; set; }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public bool ShouldSerializeOnly() => !string.IsNullOrEmpty(this.Only);

        [XmlAttribute, DefaultValue(false)]
        public bool ShowScrollbar { get; set; }

        [XmlAttribute, EditorBrowsable(EditorBrowsableState.Never)]
        public string Mandatory { get; set; }

        /// <summary>
        /// Mandatory is written only when it is not blank and not the exact string "true".
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public bool ShouldSerializeMandatory() => !this.Mandatory.IsNullOrWhiteSpace() && this.Mandatory != "true";

        [JsonIgnore, XmlIgnore]
        public bool ComputedMandatory
        {
            get
            {
                string value;

                // Tags are resolved only when an engine is attached; otherwise the raw attribute
                // text is parsed.
                if (this.Engine != null)
                    value = WorkflowEngine.ReplaceTagsInternal(this.CreateWorkflowContext(), this.Mandatory, this.DataSource);
                else
                    value = this.Mandatory;

                return ((FlowBoolean)FlowBoolean.FromString(value, true));
            }
        }

        [XmlAttribute, EditorBrowsable(EditorBrowsableState.Never)]
        public string FixedHeight { get; set; }

        [JsonIgnore, XmlIgnore]
        public int? ComputedFixedHeight
        {
            get
            {
                var context = this.CreateWorkflowContext();
                var value = this.FixedHeight;

                // This getter has no Engine check and builds a new workflow context on every read.
                // The resolved text is converted through FlowNumeric to a nullable int.
                return (int?)(FlowNumeric)WorkflowEngine.ReplaceTagsInternal(context, value, this.DataSource);
            }
        }

        [XmlAttribute, EditorBrowsable(EditorBrowsableState.Never)]
        public string HeightPercent { get; set; }

        [JsonIgnore, XmlIgnore]
        public int? ComputedHeightPercent
        {
            get
            {
                var context = this.CreateWorkflowContext();
                var value = this.HeightPercent;

                return (int?)(FlowNumeric)WorkflowEngine.ReplaceTagsInternal(context, value, this.DataSource);
            }
        }

        /// <summary>
        /// AutoHeight is runtime-only and is never serialized.
        /// </summary>
        [JsonIgnore, XmlIgnore]
        public bool AutoHeight { get; set; }

        [XmlAttribute, DefaultValue(11)]
        public int FontSize { get; set; }

        [XmlAttribute, EditorBrowsable(EditorBrowsableState.Never)]
        public string UseDropDownList { get; set; }

        [JsonIgnore, XmlIgnore]
        public bool ComputedUseDropDownList
        {
            get
            {
                string value;

                if (this.Engine != null)
                    value = WorkflowEngine.ReplaceTagsInternal(this.CreateWorkflowContext(), this.UseDropDownList, this.DataSource);
                else
                    value = this.UseDropDownList;

                // Same resolution as ComputedMandatory, but it passes false to FromString where
                // that one passes true.
                return ((FlowBoolean)FlowBoolean.FromString(value, false));
            }
        }

        protected abstract string GetSelectedCode();

        [JsonIgnore, XmlIgnore]
        public abstract IList ViewModels { get; protected set; }
    }
}
