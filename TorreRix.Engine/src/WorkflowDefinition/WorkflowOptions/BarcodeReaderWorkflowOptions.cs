/*
 * Holds a workflow definition's barcode-reading switches, which XmlSerializer reads from and
 * writes to XML attributes. Any element or attribute that matches no property lands in the two
 * catch-all arrays. Check validates the instance against the workflow context first, and only then
 * passes those arrays to XmlAttributeFilters.CheckUnsupportedMembers.
 */
namespace TorreRix.Engine.WorkflowDefinition.WorkflowOptions
{
    using System.ComponentModel;
    using TorreRix.Engine.Core.Attributes;
    using Core.Interfaces;
    using System.Xml.Serialization;

    [XmlRoot("BarcodeReaderWorkflowOptions", Namespace = "", IsNullable = false)]
    public sealed class BarcodeReaderWorkflowOptions : IWorkflowChecker
    {
        /// <summary>
        /// XmlSerializer does not apply DefaultValue when reading. A true value is omitted on write
        /// because it equals the default, so these assignments make the missing attribute read back
        /// as true rather than false.
        /// </summary>
        public BarcodeReaderWorkflowOptions()
        {
            this.AutoriserCodeABarresEnModePressePapier = true;
            this.AutoriserCodeABarresEnModeWedge = true;
        }

        #region propriétés prises en charge

        [XmlAttribute]
        [WorkflowUserOption(false, true)]
        [DefaultValue(false)]
        public bool ForcerFlashSiScanViaPhoto { get; set; }

        [DefaultValue(true)]
        [XmlAttribute]
        public bool AutoriserCodeABarresEnModeWedge { get; set; }

        [XmlAttribute]
        [DefaultValue(true)]
        public bool AutoriserCodeABarresEnModePressePapier { get; set; }

        [DefaultValue(false)]
        [XmlAttribute]
        public bool AfficherCodeABarres { get; set; }

        [DefaultValue(false)]
        [XmlAttribute]
        public bool ActiverSupportLecteurCodeABarresBluetooth { get; set; }

        [XmlAttribute]
        [DefaultValue(false)]
        public bool DesactiverLaStackDeCodeABarres { get; set; }

        #endregion

        #region unsupported fields

        /// <summary>
        /// XmlSerializer stores each child element that maps to no member here, and each such
        /// attribute in the next array, instead of dropping it.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [XmlAnyElement]
        public object[] depreacatedFields;

        [EditorBrowsable(EditorBrowsableState.Never)]
        [XmlAnyAttribute]
        public System.Xml.XmlAttribute[] depreacatedAttributes;

        #endregion

        /// <summary>
        /// Two checks run in order and the first failure wins. An unsuccessful ResolveResponse
        /// result is returned unchanged, and the unmapped XML is never examined.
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
