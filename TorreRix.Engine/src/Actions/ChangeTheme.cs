/*
 * Defines a workflow action that applies color and layout settings to a workflow's theme. The
 * settings arrive as XML attributes on the action. When run, UpdateWorkflow picks a target theme:
 * an explicitly set Theme, a fresh WorkflowTheme, or the workflow's current one. It copies each
 * string property declared on IButtonColorSettings onto that target by reflection, then compares
 * and copies the three non-string settings. The response's Data flag reports whether anything
 * changed, and the workflow's Theme is reassigned only in replace mode.
 */
using TorreRix.Engine;
using TorreRix.Engine.Core;
using TorreRix.Engine.Core.Interfaces;
using TorreRix.Engine.Core.WorkingModels;
using Newtonsoft.Json;
using System.ComponentModel;
using System.Reflection;
using System.Xml;
using System.Xml.Serialization;

namespace TorreRix.Engine.Actions
{
    /// <summary>
    /// Serialized as a ChangeTheme element with no XML namespace. String settings declared by
    /// IButtonColorSettings are copied in UpdateWorkflow by reflection over that interface rather
    /// than one by one.
    /// </summary>
    [XmlRoot(ElementName = nameof(ChangeTheme), Namespace = "", IsNullable = false)]
    public sealed class ChangeTheme : UpdateWorkflowProcessActionBase, IButtonColorSettings
    {
        /// <summary>
        /// Replace current theme 
        /// If true the previous customization are ignored and a new theme replaces the workflow's theme.
        /// If false the current theme of the workflow is modified.
        /// False if not specified
        /// </summary>
        [DefaultValue(false)]
        [XmlAttribute]
        public bool ReplaceCurrentTheme
        {
            get;
            set;
        }

        /// <summary>
        /// Unlike the string settings, this value is always written to the target theme when it
        /// differs, so an omitted attribute resets it. For example, a theme height of 4 with no
        /// attribute here becomes 0, and the action reports a change.
        /// </summary>
        [DefaultValue(0)]
        [XmlAttribute]
        public int HorizontalLineFixedHeight
        {
            get;
            set;
        }

        /// <summary>
        /// Copied the same way as HorizontalLineFixedHeight: an omitted attribute means false and
        /// clears a true value on the target theme.
        /// </summary>
        [System.ComponentModel.DefaultValue(false)]
        [XmlAttribute]
        public bool HideAllHorizontalLines
        {
            get;
            set;
        }
        [DefaultValue(false)]
        [XmlAttribute]
        public bool DisableDefaultCircleButtonColor
        {
            get;
            set;
        }
        /// <summary>
        /// String color settings stay null when their attribute is absent. They reach the theme
        /// through the reflective copy in UpdateWorkflow rather than through explicit assignments.
        /// </summary>
        [XmlAttribute]
        public string CustomColor1
        {
            get;
            set;
        }
        [XmlAttribute]
        public string CustomColor2
        {
            get;
            set;
        }
        [XmlAttribute]
        public string CustomColor3
        {
            get;
            set;
        }
        [XmlAttribute]
        public string ValidateButtonColor
        {
            get;
            set;
        }
        [XmlAttribute]
        public string InfoTextColor
        {
            get;
            set;
        }
        [XmlAttribute]
        public string CancelButtonColor
        {
            get;
            set;
        }
        [XmlAttribute]
        public string EnableMultiselectButtonColor
        {
            get;
            set;
        }
        [XmlAttribute]
        public string DisableMultiselectButtonColor
        {
            get;
            set;
        }
        [XmlAttribute]
        public string ScanButtonColor
        {
            get;
            set;
        }
        [XmlAttribute]
        public string MapPickupPointIconColor
        {
            get;
            set;
        }
        [XmlAttribute]
        public string MapDeliveryPointIconColor
        {
            get;
            set;
        }
        [XmlAttribute]
        public string PlanningFreeSlotColor
        {
            get;
            set;
        }
        [XmlAttribute]
        public string PlanningReservedSlotColor
        {
            get;
            set;
        }
        [XmlAttribute]
        public string PlanningNonReservableSlotColor
        {
            get;
            set;
        }
        [XmlAttribute]
        public string EndButtonColor
        {
            get;
            set;
        }
        [XmlAttribute]
        public string WarningTextColor
        {
            get;
            set;
        }
        [XmlAttribute]
        public string TitleTextColor
        {
            get;
            set;
        }
        [XmlAttribute]
        public string BackgroundFormColor
        {
            get;
            set;
        }
        [XmlAttribute]
        public string DefaultTextColor
        {
            get;
            set;
        }
        [XmlAttribute]
        public string InputLabelTextColor
        {
            get;
            set;
        }
        [XmlAttribute]
        public string DefaultButtonTextColor
        {
            get;
            set;
        }
        [XmlAttribute]
        public string AlternativeButtonTextColor
        {
            get;
            set;
        }
        [XmlAttribute]
        public string BottomToolBarColor
        {
            get;
            set;
        }
        [XmlAttribute]
        public string BottomToolBarActiveIconColor
        {
            get;
            set;
        }
        [XmlAttribute]
        public string BottomToolBarInactiveIconColor
        {
            get;
            set;
        }
        [XmlAttribute]
        public string HorizontalLineColor
        {
            get;
            set;
        }
        [XmlAttribute]
        public string DefaultButtonOpacicty
        {
            get;
            set;
        }
        [XmlAttribute]
        public string ForcedDefaultButtonColor
        {
            get;
            set;
        }
        [XmlAttribute]
        public string CircleButtonColor1
        {
            get;
            set;
        }
        [XmlAttribute]
        public string CircleButtonColor2
        {
            get;
            set;
        }
        [XmlAttribute]
        public string CircleButtonColor3
        {
            get;
            set;
        }
        [XmlAttribute]
        public string CircleButtonColor4
        {
            get;
            set;
        }
        [XmlAttribute]
        public string CircleButtonColor5
        {
            get;
            set;
        }
        [XmlAttribute]
        public string CircleButtonColor6
        {
            get;
            set;
        }
        [XmlAttribute]
        public string CircleButtonColor7
        {
            get;
            set;
        }
        [XmlAttribute]
        public string CircleButtonColor8
        {
            get;
            set;
        }
        [XmlAttribute]
        public string CircleButtonColor9
        {
            get;
            set;
        }
        [XmlAttribute]
        public string CircleButtonColor10
        {
            get;
            set;
        }
        [XmlAttribute]
        public string CircleButtonColor11
        {
            get;
            set;
        }
        [XmlAttribute]
        public string CircleButtonColor12
        {
            get;
            set;
        }
        [XmlAttribute]
        public string CircleButtonColor13
        {
            get;
            set;
        }
        [XmlAttribute]
        public string CircleButtonColor14
        {
            get;
            set;
        }
        [XmlAttribute]
        public string RadialMenuMainButtonColor
        {
            set;
            get;
        }
        [XmlAttribute]
        public string RadialMenuMainButtonBorderColor
        {
            set;
            get;
        }
        [XmlAttribute]
        public string RadialMenuItemColor
        {
            set;
            get;
        }
        /// <summary>
        /// Marked XmlIgnore and JsonIgnore, so it is never filled from the action's serialized
        /// form. When code sets it, UpdateWorkflow edits this object instead of the workflow's
        /// theme or a new one, whatever ReplaceCurrentTheme says.
        /// </summary>
        [XmlIgnore]
        [JsonIgnore]
        public WorkflowTheme Theme
        {
            get; set;
        }
        /// <summary>
        /// Every path through this method returns Succeeded = true. Data is true when at least one
        /// value on the target theme changed or when ReplaceCurrentTheme is set.
        /// </summary>
        protected override IWorkflowResponse<bool> UpdateWorkflow(WorkflowContext workflowContext, Workflow workflow)
        {
            var result = false;
            // Target choice: Theme if set; otherwise a new WorkflowTheme in replace mode, so
            // earlier customization is dropped, or else the workflow's own theme, which is then
            // edited in place.
            var theme = Theme ?? (ReplaceCurrentTheme ? new WorkflowTheme() : workflow.Theme);

            var type = typeof(IButtonColorSettings);
            // Property metadata comes from a cache keyed by the interface's type handle, so only
            // members declared on IButtonColorSettings are visited, not every public property of
            // this class.
            var properties = ReflectionExtensions.GetCachedProperties(ReflectionExtensions.GetTypeHandle(type));
            foreach (PropertyInfo property in properties)
            {
                // Any non-string member of the interface is skipped here;
                // HorizontalLineFixedHeight and the two bool flags are handled explicitly below.
                if (property.PropertyType == typeof(string))
                {
                    // The property name goes through ElementCatalog.ResolvePropertyName before the
                    // copy, and a true return from CopyStringProperty marks the run as having
                    // changed the theme.
                    if (ReflectionExtensions.CopyStringProperty<IButtonColorSettings>(this, theme, ElementCatalog.ResolvePropertyName(type, property.Name), true))
                    {
                        result = true;
                    }
                }
            }
            // Each non-string setting is compared first, so result only flips on a real
            // difference.
            if (HorizontalLineFixedHeight != theme.HorizontalLineFixedHeight)
            {
                theme.HorizontalLineFixedHeight = HorizontalLineFixedHeight;
                result = true;
            }
            if (HideAllHorizontalLines != theme.HideAllHorizontalLines)
            {
                theme.HideAllHorizontalLines = HideAllHorizontalLines;
                result = true;
            }
            if (DisableDefaultCircleButtonColor != theme.DisableDefaultCircleButtonColor)
            {
                theme.DisableDefaultCircleButtonColor = DisableDefaultCircleButtonColor;
                result = true;
            }
            // Only replace mode assigns the target back. Otherwise the edits already live on the
            // object that was picked, which is the workflow's theme unless Theme was set.
            if (ReplaceCurrentTheme)
            {
                workflow.Theme = theme;
            }

            // ReplaceCurrentTheme forces Data to true even if no value differed, because the
            // workflow's Theme was just reassigned.
            return new WorkflowResponse<bool>
            {
                Succeeded = true,
                Data = ReplaceCurrentTheme || result
            };
        }
    }
}
