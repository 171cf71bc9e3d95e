/*
 * Holds a workflow definition's culture, language and time-zone settings, which XmlSerializer
 * reads from and writes to XML attributes. The constructor seeds the values that differ from the
 * CLR defaults, and Check validates the instance against the workflow context before looking at
 * any XML that mapped to no member.
 */
namespace TorreRix.Engine.WorkflowDefinition.WorkflowOptions
{
    using System.ComponentModel;
    using Core.Attributes;
    using Enums;
    using Core.Interfaces;
    using System.Xml.Serialization;

    [XmlRoot("CultureAndTimeZoneOptions", Namespace = "", IsNullable = false)]
    public sealed class CultureAndTimeZoneOptions : IWorkflowChecker
    {
        /// <summary>
        /// Being static, XmlSerializer neither writes nor reads this field. It holds a Windows
        /// time-zone identifier, and nothing in this class assigns it to
        /// FuseauHoraireServeurDispatch.
        /// </summary>
        public static readonly string DefaultDispatchServerTimeZoneName = "Romance Standard Time";

        /// <summary>
        /// These values match the DefaultValue attributes below. DefaultValue only suppresses
        /// writing, so without these assignments an absent UseIso8601WeekOfYear attribute would
        /// deserialize as false.
        /// </summary>
        public CultureAndTimeZoneOptions()
        {
            this.LocaleDeReferencePourCalculDeDates = LocalDatetimeReferenceEnum.Default;
            this.UseIso8601WeekOfYear = true;
        }

        [DefaultValue(LocalDatetimeReferenceEnum.Default)]
        [XmlAttribute]
        public LocalDatetimeReferenceEnum LocaleDeReferencePourCalculDeDates { get; set; }

        /// <summary>
        /// This property has no DefaultValue and no constructor value. It stays null when the
        /// attribute is absent, and XmlSerializer writes no attribute for a null string.
        /// </summary>
        [XmlAttribute]
        public string FuseauHoraireServeurDispatch { get; set; }

        [DefaultValue(false)]
        [XmlAttribute]
        public bool DesactiverConversionDateDispatchVersLocale { get; set; }

        [XmlAttribute]
        [DefaultValue(false)]
        public bool DesactiverConversionUtcVersLocaleServeur { get; set; }

        [XmlAttribute]
        [WorkflowUserOption(resettable: true, exposed: true)]
        public string Langue { get; set; }

        [XmlAttribute]
        public string CultureServeurDispatch { get; set; }

        [XmlAttribute]
        [DefaultValue(true)]
        public bool UseIso8601WeekOfYear { get; set; }

        #region unsupported fields

        [EditorBrowsable(EditorBrowsableState.Never)]
        [XmlAnyElement]
        public object[] depreacatedFields;

        [EditorBrowsable(EditorBrowsableState.Never)]
        [XmlAnyAttribute]
        public System.Xml.XmlAttribute[] depreacatedAttributes;

        #endregion

        /// <summary>
        /// Follows the same two-stage order as the other option classes: a failed ResolveResponse
        /// result is returned before unmapped XML is looked at.
        /// </summary>
        public IWorkflowResponse Check(WorkflowContext workflowContext)
        {
            var checkResult = WorkflowStates.ResolveResponse(this, workflowContext);
            if (!checkResult.Succeeded)
                return checkResult;

            return XmlAttributeFilters.CheckUnsupportedMembers(this.depreacatedFields, this.depreacatedAttributes);
        }
    }
}
