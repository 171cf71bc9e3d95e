using System;
using System.Collections.Generic;
using TorreRix.Engine;
using TorreRix.Engine.Enums;
using TorreRix.Engine.WindowsDevice.SourceConnectors;
using Newtonsoft.Json;
using TorreRix.Engine.Core.ExtensionMethods;
using System.Linq;
using TorreRix.Engine.Model.Dispatch;
using System.ComponentModel;
using System.Xml.Serialization;
using TorreRix.Engine.Interfaces.Controls;
using TorreRix.Engine.Controls.DispatchMobile;
using TorreRix.Engine.Core;
using TorreRix.Engine.Core.Interfaces;

namespace TorreRix.Engine.Controls.DispatchMobile
{
    /// <summary>
    /// Contrôle de type <b>ListBox</b> (case à sélection multiple) destiné à afficher une liste d'enlèvements et/ou de livraisons. Ce contrôle ne doit être présent que dans une source de données de type Transport.
    /// </summary>
    /// <seealso cref="TorreRix.Engine.Controls.FlowControl" />
    /// <seealso cref="TorreRix.Engine.Interfaces.Controls.ISlidableControl" />
    /// <seealso cref="TorreRix.Engine.Interfaces.Controls.ISizableControl" />
    /// <seealso cref="IMissionDisplaySettings" />
    /// <seealso cref="TorreRix.Engine.Interfaces.Controls.IHeightControl" />
    /// <seealso cref="TorreRix.Engine.Interfaces.Controls.IOptionalValueControl" />
    [XmlInclude(typeof(EnlevementLivraisonEnum))]
    [XmlInclude(typeof(MissionFieldsGroupEnum))]
    public abstract class TransportListBoxBase : FlowControl, ISlidableControl, ISizableControl, IMissionDisplaySettings, IHeightControl, IOptionalValueControl
    {

        /// <summary>
        /// Active le mode multi-sélection de la liste.
        /// </summary>
        /// <seealso cref="FillContextBySelectedItemsOnClick"/>
        [XmlAttribute]
        [DefaultValue(false)]
        public bool EnableMultiselect { get; set; }

        /// <summary>
        /// Exclut les contrôles précédents du contrôle courant uniquement si la liste est en mode multi-sélection, ce qui permet d'exécuter un script dans le contexte de chaque élément sélectionné. A utiliser lorsqu'on veut exécuter une action sur chaque élément d'une liste. Les contrôles suivants ne sont quant à eux pas impactés. Les contrôles concernés sont celui le plus imbriqué et tous ses parents.
        /// </summary>
        /// <example>
        /// Lorsque l'utilisateur sélectionne un ou plusieurs transports, un bouton est affiché avec un message d'avertissement pour pouvoir annuler ces transports. Si l'utilisateur veut annuler plusieurs transports d'un coup, la condition FillContextBySelectedItemsOnClick permet d'exécuter l'action autant de fois qu'il y a de transports sélectionnés, en passant le contexte de ces transports tour à tour.<BR/>
        /// Si FillContextBySelectedItemsOnClick n'est pas défini sur le bouton d'annulation, l'action ne s'exécutera qu'une fois avec le contexte du premier transport sélectionné.
        /// </example>
        /// <seealso cref="EnableMultiselect"/>
        [XmlAttribute]
        [DefaultValue(false)]
        public bool FillContextBySelectedItemsOnClick { get; set; }

        /// <summary>
        /// Indicates the visibility of the control if it is mandatory.
        /// </summary>
        /// <remarks>
        ///   <para>Not used.</para>
        /// </remarks>
        /// <value>
        ///   <c>true</c> if control is mandatory, otherwise <c>false</c>.
        /// </value>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [XmlAttribute]
        public string Mandatory { get; set; }

        /// <summary>
        /// Serializes the Mandatory property if it has a value that differs from the default value.
        /// </summary>
        /// <returns></returns>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public bool ShouldSerializeMandatory()
        {
            // Null and blank are left out of the serialized output. Any other text, "False" or a
            // tag expression included, is kept so it can be evaluated later by ComputedMandatory.
            return !Mandatory.IsNullOrWhiteSpace();
        }

        /// <summary>
        /// Indique si le contrôle est obligatoire après traitement de la condition. Par défaut, vaut true.
        /// Ce contrôle n'est pas affiché si ce n'est pas le cas.
        /// </summary>
        [JsonIgnore, XmlIgnore]
        public bool ComputedMandatory
        {
            // This is computed on every read and not cached. Each access builds a new workflow
            // context and evaluates the expression again, so the result follows the current
            // workflow state.
            get
            {
                // Without an engine, Mandatory is parsed as written and never has its tags
                // replaced. With an engine, tags are replaced against a fresh workflow context and
                // the DataSource before parsing. The fallback passed to FromString is true, so a
                // Mandatory that is null, empty or not readable as a boolean counts as mandatory,
                // and the control is shown.
                return (bool)FlowBoolean.FromString((this.Engine != null) ? WorkflowEngine.ReplaceTagsInternal(CreateWorkflowContext(), this.Mandatory, this.DataSource) : this.Mandatory, (FlowBoolean)true);
            }
        }

        /// <summary>
        /// If true, the data source used to fill the list is the active transport. 
        /// In that case, the DataConnector is ignored.
        /// </summary>
        /// <seealso cref="DataSource"/>
        [XmlAttribute]
        [DefaultValue(true)]
        public bool UseContext { get; set; }

        /// <summary>
        /// Forces the display of the ListBox scrollbar.
        /// </summary>
        /// <value>
        /// <c>true</c> if scrollbar shown; otherwise, <c>false</c>.
        /// </value>
        [XmlAttribute]
        [DefaultValue(false)]
        public bool ShowScrollbar { get; set; }

        /// <summary>
        /// Hides the tracked transport
        /// </summary>
        [DefaultValue(false)]
        [XmlAttribute]
        public bool HideTrackedTransport { get; set; }

        /// <summary>
        /// The mutualized regular transports contain one point type only, and so are grouped.
        /// This property allows to hide them from the list.
        /// </summary>
        [DefaultValue(false)]
        [XmlAttribute]
        public bool HideMutualizedRegularTransport { get; set; }

        /// <summary>
        /// If true, the colors of the services will be shown; otherwise, the transport icon color will be black and transport status icons will be plain blue.
        /// </summary>
        /// <value>
        ///   <c>true</c> if [show service color]; otherwise, <c>false</c>.
        /// </value>
        [XmlAttribute]
        [DefaultValue(false)]
        public bool ShowServiceColor { get; set; }
         /// <summary>
        /// The shipment display type (Normal/String).
        /// In this case, Normal is the fields defined by the MissionDisplay custom fields
        /// </summary>
        /// <seealso cref="ForcedTransportDisplayType" />
        [XmlAttribute]
        public ShipmentDisplayEnum ForcedTransportDisplayType { get; set; }

        /// <summary>
        /// The field of the transport to use to sort the list items.
        /// List sorting may drop performance, so it is advised to sort the transports using the data connector.
        /// Syntax: All fields:<BR/>
        /// Field1 Asc / Field2 Desc<BR/>
        /// Random
        /// </summary>
        [XmlAttribute]
        public string Sort { get; set; }

        /// <summary>
        /// The ID header label.
        /// </summary>
        [XmlAttribute]
        public string CustomMissionIdLabel { get; set; }

        /// <summary>
        /// The status header label.
        /// </summary>
        [XmlAttribute]
        public string CustomTransportStatusLabel { get; set; }
        /// <summary>
        /// The planned date header label.
        /// </summary>
        [XmlAttribute]
        public string CustomPlannedDateLabel { get; set; }
        /// <summary>
        /// The address detail header label.
        /// </summary>
        [XmlAttribute]
        public string CustomAddressDetailLabel { get; set; }
        /// <summary>
        /// The address name header label.
        /// </summary>
        [XmlAttribute]
        public string CustomAddressNameLabel { get; set; }


        /// <summary>
        /// The label that precedes the list items. Used only for additional pickup and delivery points (when more than 2 points in transport).
        /// </summary>
        [XmlAttribute]
        public string AdditionalPickupLabel { get; set; }

        /// <summary>
        /// The label that precedes the list items. Used only for additional pickup and delivery points (when more than 2 points in transport).
        /// </summary>
        [XmlAttribute]
        public string AdditionalDeliveryLabel { get; set; }


        /// <summary>
        /// The label that precedes the list items.  Used for normal pickups when more than 2 points in mission.
        /// </summary>
        [XmlAttribute]
        public string PickupHeader { get; set; }

        /// <summary>
        /// The label that precedes the list items. Used for normal deliveries when more than 2 points in mission.
        /// </summary>
        [XmlAttribute]
        public string DeliveryHeader { get; set; }

        /// <summary>
        /// Specifies how to sort the grouped transports (pickups then deliveries or the opposite)
        /// </summary>
        [XmlAttribute]
        public PointVisualSortEnum PointTypeSort { get; set; }

        /// <summary>
        /// Transports from mission.addresspickup_id of these addresses are hidden.
        /// Values separated by comma. (e.g. 3,5,103)
        /// </summary>
        [XmlAttribute]
        public string ExcludedPickupAddressIds { get; set; }

        /// <summary>
        /// Transports from mission.addressdelivery_id ofthese addresses are hidden.
        /// </summary>
        [XmlAttribute]
        public string ExcludedDeliveryAddressIds { get; set; }
        /// <summary>
        /// if true, do not show the icons about state (pickups/deliveries...) (Compact themes only)
        /// </summary>
        [XmlAttribute]
        [DefaultValue(false)]
        public bool HideAllIcons { get; set; }

        /// <summary>
        /// The max number of rows in a list box control. Default: 500
        /// </summary>
        /// <value>
        /// The display limit.
        /// </value>
        [XmlAttribute]
        public int DisplayLimit { get; set; }

        /// <summary>
        /// If set to pickup, only the pickup points will be shown. If set to delivery, only deliveries.
        /// </summary>
        [XmlAttribute]
        public EnlevementLivraisonEnum OnlyDisplayPointType { get; set; }

        /// <summary>
        /// If <b>UseContext</b> is true, you may want to tell the list to use the source data connector instead of the context.
        /// </summary>
        /// <seealso cref="DataSource"/>
        /// <seealso cref="UseContext" />
        [XmlAttribute]
        [DefaultValue(false)]
        public bool UseDataSourceInsteadOfContext { get; set; }

        /// <summary>
        /// If GroupTransportBy is not set to Address, show the complete address of the first transport of each group.
        /// Otherwise, completes the display with bolded SiteName2 or Address custom fields for better readability.
        /// </summary>
        [XmlAttribute]
        public bool DisplayCompleteAddressOfFirstGroupedTransport { get; set; }

        /// <summary>
        /// If not set to "Aucun"/"None", all transports belonging to the same group (= have the same value for all fields defined by the chosen group) will be merged into one single transport.
        /// </summary>
        [XmlAttribute]
        public MissionFieldsGroupEnum GroupTransportBy { get; set; }
         

        /// <summary>
        /// Expression allowing to exclude transports from group rule. Last filter has priority.
        /// Must contain a bolean value : true to exclude from grouping, false to include.
        /// </summary>
        [XmlAttribute]
        public string GroupTransportExceptForServices { get; set; }
        /// <summary>
        /// Expression allowing to include transports from group rule. Last filter has priority.
        /// Must contain a bolean value : true to include to grouping, false to exclude.
        /// </summary>
        [XmlAttribute]
        public string GroupTransportOnlyForServices { get; set; }

        /// <summary>
        /// Expression allowing to exclude transports from group rule. Last filter has priority.
        /// Must contain a bolean value : true to exclude from grouping, false to include.
        /// </summary>
        [XmlAttribute]
        public string GroupTransportExceptForCustomers { get; set; }
        /// <summary>
        /// Expression allowing to include transports from group rule. Last filter has priority.
        /// Must contain a bolean value : true to include to grouping, false to exclude.
        /// </summary>
        [XmlAttribute]
        public string GroupTransportOnlyForCustomers { get; set; }
        /// <summary>
        /// Expression allowing to exclude transports from group rule. Last filter has priority.
        /// Must contain a bolean value : true to exclude from grouping, false to include.
        /// </summary>
        [XmlAttribute]
        public string GroupTransportExceptForCustomerFamilies { get; set; }
        /// <summary>
        /// Expression allowing to include transports from group rule. Last filter has priority.
        /// Must contain a bolean value : true to include to grouping, false to exclude.
        /// </summary>
        [XmlAttribute]
        public string GroupTransportOnlyForCustomerFamilies { get; set; }
        /// <summary>
        /// Expression allowing to exclude transports from group rule. Last filter has priority.
        /// Must contain a bolean value : true to exclude from grouping, false to include.
        /// </summary>
        [XmlAttribute]
        public string GroupTransportExceptForStateCodes { get; set; }
        /// <summary>
        /// Expression allowing to include transports from group rule. Last filter has priority.
        /// Must contain a bolean value : true to include to grouping, false to exclude.
        /// </summary>
        [XmlAttribute]
        public string GroupTransportOnlyForStateCodes { get; set; }

        /// <summary>
        /// To make merging group transports more flexible, StateCode will be ignored in pickup and delivery address parts.
        /// </summary>
        [XmlAttribute]
        public bool IgnoreEmptyAddressPartInGroupedTransport { get; set; }

        /// <summary>
        /// Hauteur fixe en pixels.
        /// Non utilisé
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [XmlAttribute]
        public string FixedHeight { get; set; }

        /// <summary>
        /// FixedHeight after condition computation.
        /// </summary>
        [JsonIgnore, XmlIgnore]
        public int? ComputedFixedHeight { get { return (int?)(FlowNumeric)WorkflowEngine.ReplaceTagsInternal(this.CreateWorkflowContext(), FixedHeight, this.DataSource); } }

        /// <summary>
        /// Hauteur fixe en pourcents, par rapport à la hauteur de la fenêtre globale.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [XmlAttribute]
        public string HeightPercent { get; set; }

        /// <summary>
        /// HeightPercent after condition computation.
        /// </summary>
        [XmlIgnore, JsonIgnore]
        public int? ComputedHeightPercent { get { return (int?)(FlowNumeric)WorkflowEngine.ReplaceTagsInternal(this.CreateWorkflowContext(), this.HeightPercent, this.DataSource); } }
        /// <summary>
        /// Not used
        /// </summary>
        
        [XmlIgnore, JsonIgnore]
        public bool AutoHeight { get; set; }

        /// <summary>
        /// The constructor is protected because the class is abstract; only derived list controls
        /// create instances. The property defaults must be set here, before deserialization runs,
        /// so that values read from XML or JSON overwrite them and attributes absent from the
        /// document keep them.
        /// </summary>
        protected TransportListBoxBase()
        {
            // These assignments set the runtime defaults for new instances. GroupTransportBy
            // starts at Aucun, so transports are not merged into groups unless a grouping is
            // chosen.
            GroupTransportBy = MissionFieldsGroupEnum.Aucun;
            // UseContext is set to true here to match its DefaultValue(true). The XML serializer
            // leaves out a value equal to DefaultValue and does not assign it when reading.
            // Without this line, a definition saved with UseContext true would load back as false.
            UseContext = true;
            // ForcedTransportDisplayType has no DefaultValue attribute either, so Defaut is always
            // serialized. It is also the value used when a document omits the attribute.
            ForcedTransportDisplayType = ShipmentDisplayEnum.Defaut;
            // DisplayLimit has no DefaultValue attribute, so 500 is always written out when
            // serialized. A document that leaves the attribute out keeps this 500 on load, not
            // zero.
            DisplayLimit = 500;
            // NonDefini keeps both pickup and delivery points in the list until a single point
            // type is chosen.
            OnlyDisplayPointType = EnlevementLivraisonEnum.NonDefini;
        }

    }
}
