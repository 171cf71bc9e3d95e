/*
 * Describes a monitoring template whose settings come from XML attributes, and checks them before
 * the workflow runs it. The constructor seeds the timeout and the alerting attempt count, so
 * attributes missing from the XML keep those defaults. GetDynamicProperties exposes which client
 * information module to show. GetSetupError validates the creation-mode inputs and the
 * deactivation time slots, returning the first problem found before deferring to the base class
 * checks.
 */
using System;
using System.Xml.Serialization;
using TorreRix.Engine.Core;
using TorreRix.Engine.Core.Interfaces;
using TorreRix.Engine.Core.ExtensionMethods;
using TorreRix.Engine.Enums;
using TorreRix.Engine.Tools;

namespace TorreRix.Engine.Templates
{
    [XmlType("TemplateMonitoring", Namespace = "")]
    public class TemplateMonitoring : WorkflowTemplateAbstract
    {
        public const int DefaultGlobalTimeout = 90 * 1000; // 90 secondes
        public const int DefaultNumberOfAlertingAttempts = 10;

        /// <summary>
        /// XmlSerializer calls this parameterless constructor before reading attributes, so these
        /// values survive only when the XML omits GlobalTimeoutInMs or NumberOfAlertingAttempts.
        /// </summary>
        public TemplateMonitoring()
            : base()
        {
            this.GlobalTimeoutInMs = DefaultGlobalTimeout;
            this.NumberOfAlertingAttempts = DefaultNumberOfAlertingAttempts;
        }

        /// <summary>
        /// When InformationsUserControl is blank, the module tag falls back to the feature name
        /// followed by a dot; for example "Suivi" gives "Suivi.".
        /// </summary>
        internal override FlowDictionary<string, string> GetDynamicProperties(string fonctionnalite, WorkflowContext workflowContext)
        {
            return new FlowDictionary<string, string>
            {
                { "VALEUR_MODULE_INFORMATIONS_CLIENTS", ParsingTools.FirstNonBlank(new[] { InformationsUserControl, fonctionnalite + "." }) }
            };
        }

        internal override IWorkflowResponse GetSetupError(WorkflowContext context)
        {
            // Mode is compared as text with the exact name of the Creation enum value, so the
            // creation inputs are checked only in that mode.
            if (this.Mode == ModeMonitoringEnum.Creation.ToString())
            {
                // Both address ids may hold tags, so they are resolved against the context before
                // parsing. Any parsed id below 1 is treated as missing, and so is a blank customer
                // or service code.
                Int32 retraitAdresseId = ParsingTools.ParseInt32(WorkflowEngine.ReplaceTagsInternal(context, this.CreationPickupAddressId, null), true);
                Int32 livraisonAdresseId = ParsingTools.ParseInt32(WorkflowEngine.ReplaceTagsInternal(context, this.CreationDeliveryAddressId, null), true);

                if (this.CreationCustomerCode.IsNullOrWhiteSpace() || this.CreationServiceCode.IsNullOrWhiteSpace() || retraitAdresseId < 1 || livraisonAdresseId < 1)
                { 
                    return new WorkflowResponse { Succeeded = false, UserFriendlyErrorMessage = "Le code client, le code prestation ((dé)codifié) ou l'identifiant des adresses de retrait/livraison est manquant. Configurer le template d'alerte souhaité ou définir les paramètres surchargeables." };
                }
            }

            if (!this.DeactivateTimeSlots.IsNullOrWhiteSpace())
            {
                var sonde = this.DeactivateTimeSlots.SplitStrings();
                if (sonde.IsListNullOrEmpty())
                {
                    return new WorkflowResponse { Succeeded = false, UserFriendlyErrorMessage = "La valeur que vous avez entrée pour \"DeactivateTimeSlots\" ne forme pas une liste valide. Veuillez vérifier vos paramètres." };
                }
                // Slots come in groups of four items: a day, two times, and a fourth item that is
                // not checked here. For example, eight items form two slots, while six items are
                // rejected.
                if (sonde.Count % 4 != 0)
                {
                    return new WorkflowResponse { Succeeded = false, UserFriendlyErrorMessage = @"La valeur que vous avez entrée pour ""DeactivateTimeSlots"" n'est pas une valeur correcte : le nombre d'éléments de la liste doit être un multiple de quatre." };
                }
                for (var i = 0; i < sonde.Count; i++)
                {
                    var modulo = (i % 4);
                    // Position i % 4 picks the role of each item. Position 0 must parse as a
                    // JourEnum day, and positions 1 and 2 must parse as local times in
                    // DateTimeTools.ShortTimeFormat.
                    if (modulo == 0 && !ParsingTools.TryParseEnum<JourEnum>(sonde[i], out var jour))
                    {
                        return new WorkflowResponse { Succeeded = false, UserFriendlyErrorMessage = $@"La valeur que vous avez entrée pour ""DeactivateTimeSlots"" n'est pas une valeur correcte car ""{sonde[i]}"" n'est pas un jour de la semaine valide." };
                    }
                    if (modulo == 1 || modulo == 2)
                    {
                        var heure = ParsingTools.ParseExactDateTime(sonde[i], DateTimeTools.ShortTimeFormat, false, context);
                        if (!heure.HasValue)
                        {
                            return new WorkflowResponse { Succeeded = false, UserFriendlyErrorMessage = $@"La valeur que vous avez entrée pour ""DeactivateTimeSlots"" n'est pas une valeur correcte car ""{sonde[i]}"" n'est pas une heure valide. Le format est {DateTimeTools.ShortTimeFormat} et doit être entré en heure locale." };
                        }
                    }
                }
            }

            // Reached only when every check above passes, so the base validation runs last.
            return base.GetSetupError(context);
        }

        [XmlAttribute]
        public string InformationsUserControl { get; set; }
        [XmlAttribute]
        public string CustomMonitoringProcess { get; set; }
        [XmlAttribute]
        public string CustomTestProcess { get; set; }
        [XmlAttribute]
        public string Mode { get; set; }
        [XmlAttribute]
        public string MobileLogin { get; set; }
        [XmlAttribute]
        public string MobilePassword { get; set; }
        [XmlAttribute]
        public bool NoMobileCredentials { get; set; }
        [XmlAttribute]
        public string WebLogin { get; set; }
        [XmlAttribute]
        public string WebPassword { get; set; }
        [XmlAttribute]
        public string CreationCustomerCode { get; set; }
        [XmlAttribute]
        public string CreationServiceCode { get; set; }
        [XmlAttribute]
        public string CreationPickupAddressId { get; set; }
        [XmlAttribute]
        public string CreationDeliveryAddressId { get; set; }
        [XmlAttribute]
        public int NumberOfAlertingAttempts { get; set; }
        [XmlAttribute]
        public bool TestDMC { get; set; }
        [XmlAttribute]
        public string OnAllTestsSuccess { get; set; }
        [XmlAttribute]
        public int GlobalTimeoutInMs { get; set; }
        [XmlAttribute]
        public string DeactivateTimeSlots { get; set; }
    }
}
