/*
 * Decodes a scanned barcode into dispatch-mobile entities and copies the data it carries into the
 * current workflow frame as filter and address values. RunCore decodes first and hands the result
 * to ProcessDecodedBarcode. That method runs six setter steps that share one success flag, and any
 * step that writes a value raises it. If nothing was written, a second pass tries the
 * package-barcode route; if that also yields nothing, a configurable workflow or a warning reports
 * it. Failures come back as user errors with a French message, and the action refuses to run as a
 * background job.
 */
using System;
using System.ComponentModel;
using System.Globalization;
using System.Xml.Serialization;
using TorreRix.Engine.API.DispatchMobile;
using TorreRix.Engine.Core;
using TorreRix.Engine.Core.Interfaces;
using TorreRix.Engine.Core.ExtensionMethods;
using TorreRix.Engine.Interfaces.DispatchMobile;

namespace TorreRix.Engine.Actions.DispatchMobile
{
    [XmlRoot("SetFromBarcodeData", Namespace = "", IsNullable = false)]
    public sealed partial class SetFromBarcodeData : ProcessAction, IFromBarcodeAction
    {
        /// <summary>
        /// The constructor values must match the DefaultValue attributes: XmlSerializer leaves out
        /// a property equal to its declared default, so on load an absent attribute keeps the
        /// constructor value, which for DecodeBarcodeUsingKnownFormats is true.
        /// </summary>
        public SetFromBarcodeData()
        {
            // NonDefini means no entity kind is required; only IdentifiantDispatchMobile triggers
            // the individual-id check after the setters run.
            BarcodeEntityBusinessObject = ElementMetierEnum.NonDefini;
            DecodeBarcodeUsingKnownFormats = true;
        }

        /// <summary>
        /// Runs every setter against the same entity so one barcode can fill several frame fields
        /// at once. In the setters shown, the shared flag only moves from false to true, so one
        /// populated field is enough to count as extracted. A null entity throws before the frame
        /// is touched.
        /// </summary>
        internal IWorkflowResponse ProcessDecodedBarcode(IDispatchMobileEntities entity, WorkflowContext context)
        {
            if (entity == null) throw new ArgumentNullException(nameof(entity));

            var success = false;
            SetMissionListFromDecodedBarcode(context, entity, ref success);
            SetPackageListFromDecodedBarcode(context, entity, ref success);
            SetPackageQualityFromDecodedBarcode(context, entity, ref success);
            SetReferenceListFromDecodedBarcode(context, entity, ref success);
            SetPackageAttributesFromDecodedBarcode(context, entity, ref success);
            this.SetAddressListsFromDecodedBarcode(context, entity, ref success);

            // This check comes after the setters, so frame values are already written when it
            // fails. Example: BarcodeEntityBusinessObject is IdentifiantDispatchMobile, Reference1
            // was set but IdIndividu is null; the result is still the failure from
            // LogDecodingBarcodeFailure.
            if (BarcodeEntityBusinessObject == ElementMetierEnum.IdentifiantDispatchMobile)
            {
                if (entity.DecodedBarcode.IdIndividu.HasValue == false)
                {
                    return this.LogDecodingBarcodeFailure(entity, context);
                }
            }
            // The general setters extracted nothing, so the package-barcode overload gets a second
            // chance and its response, including the no-data report, becomes the final result.
            if (!success)
            {
                return this.SetPackageListFromDecodedBarcode(entity, context);
            }
            // The entity is stored in the frame only on this success path, so a failed scan leaves
            // the frame's previous entities in place.
            if (SetLastEntityInContext)
            {
                context.GetCurrentFrame().SetEntities((IEntities)entity);
            }
            return new WorkflowResponse {Succeeded = true};
        }

        /// <summary>
        /// Fallback pass with its own local flag. Only a barcode whose configuration reference is
        /// PackageBarcode is tried, and any other configuration goes straight to the no-data
        /// report. A failing package lookup is returned unchanged, so its own error takes
        /// precedence over the generic no-data message.
        /// </summary>
        private IWorkflowResponse SetPackageListFromDecodedBarcode(IDispatchMobileEntities entity, WorkflowContext context)
        {
            bool success = false;
            if (entity.DecodedBarcode.Configuration.Reference == BarcodeRefEnum.PackageBarcode)
            {
                var response = SetPackageListFromDecodedPackageBarcode(context, entity, ref success);
                if (!response.Succeeded) return response;
            }
            if (!success)
            {
                return this.LogNoDidNotExtractAnyData(entity, context);
            }
            if (SetLastEntityInContext)
            {
                context.GetCurrentFrame().SetEntities((IEntities)entity);
            }
            return new WorkflowResponse { Succeeded = true };
        }

        /// <summary>
        /// Writes each non-blank reference as text into the matching filter slot; null or
        /// whitespace references are skipped and leave the flag untouched. Example: Reference1 =
        /// "A12", Reference2 = "  " and Reference3 = null set only FiltreReference1 and raise the
        /// flag.
        /// </summary>
        private static void SetReferenceListFromDecodedBarcode(WorkflowContext context, IDispatchMobileEntities entity, ref bool success)
        {
            // Mission
            if (!entity.DecodedBarcode.Reference1.IsNullOrWhiteSpace())
            {
                context.GetCurrentFrame().SetText(ElementMetierEnum.FiltreReference1, entity.DecodedBarcode.Reference1);
                success = true;
            }
            if (!entity.DecodedBarcode.Reference2.IsNullOrWhiteSpace())
            {
                context.GetCurrentFrame().SetText(ElementMetierEnum.FiltreReference2, entity.DecodedBarcode.Reference2);
                success = true;
            }
            if (!entity.DecodedBarcode.Reference3.IsNullOrWhiteSpace())
            {
                context.GetCurrentFrame().SetText(ElementMetierEnum.FiltreReference3, entity.DecodedBarcode.Reference3);
                success = true;
            }
        }

        /// <summary>
        /// Copies the single address id and external code, then each non-empty address list, and
        /// skips null or empty lists. For the pickup and delivery lists,
        /// DisableObsoleteBusinessObjectHandling switches the target from the plain key to its
        /// Filtre counterpart; the main address list always goes to the filter key.
        /// </summary>
        private void SetAddressListsFromDecodedBarcode(WorkflowContext context, IDispatchMobileEntities entity, ref bool success)
        {
            if (entity.DecodedBarcode.AddressId != null)
            {
                context.GetCurrentFrame().SetStructValue(ElementMetierEnum.IdAdresse, entity.DecodedBarcode.AddressId.Value);
                success = true;
            }
            if (!entity.DecodedBarcode.ExternalAddressCode.IsNullOrWhiteSpace())
            {
                context.GetCurrentFrame().SetText(ElementMetierEnum.CodeAdresseExterne, entity.DecodedBarcode.ExternalAddressCode);
                success = true;
            }
            if (entity.DecodedBarcode.ExternalPickupAddressCodes.IsCollectionNullOrEmpty() == false)
            {
                context.GetCurrentFrame().SetList(DisableObsoleteBusinessObjectHandling ? ElementMetierEnum.FiltreCodeAdresseExterneEnlevement : ElementMetierEnum.CodeAdresseExterneEnlevement, entity.DecodedBarcode.ExternalPickupAddressCodes);
                success = true;
            }
            if (entity.DecodedBarcode.ExternalDeliveryAddressCodes.IsCollectionNullOrEmpty() == false)
            {
                context.GetCurrentFrame().SetList(DisableObsoleteBusinessObjectHandling ? ElementMetierEnum.FiltreCodeAdresseExterneLivraison : ElementMetierEnum.CodeAdresseExterneLivraison, entity.DecodedBarcode.ExternalDeliveryAddressCodes);
                success = true;
            }
            if (entity.DecodedBarcode.PickupAddressIds.IsCollectionNullOrEmpty() == false)
            {
                context.GetCurrentFrame().SetList(DisableObsoleteBusinessObjectHandling ? ElementMetierEnum.FiltreIdAdresseEnlevement : ElementMetierEnum.IdAdresseEnlevement, entity.DecodedBarcode.PickupAddressIds);
                success = true;
            }
            if (entity.DecodedBarcode.DeliveryAddressIds.IsCollectionNullOrEmpty() == false)
            {
                context.GetCurrentFrame().SetList(DisableObsoleteBusinessObjectHandling ? ElementMetierEnum.FiltreIdAdresseLivraison : ElementMetierEnum.IdAdresseLivraison, entity.DecodedBarcode.DeliveryAddressIds);
                success = true;
            }
            if (entity.DecodedBarcode.MainAddressIds.IsCollectionNullOrEmpty() == false)
            {
                context.GetCurrentFrame().SetList(ElementMetierEnum.FiltreIdAdressePrincipale, entity.DecodedBarcode.MainAddressIds);
                success = true;
            }
        }

        /// <summary>
        /// The message is built from the configuration pattern before branching, so it is returned
        /// even when the custom workflow handles the failure. With OnBarcodeDecodingFailed set,
        /// that workflow runs and only its own failure is logged. Otherwise a warning is logged and
        /// the raw barcode is saved into a new workflow. Either way the response is a failed user
        /// error.
        /// </summary>
        private IWorkflowResponse LogDecodingBarcodeFailure(IDispatchMobileEntities entity, WorkflowContext context)
        {
            string userFriendlyErrorMessage = string.Format(CultureInfo.InvariantCulture, @"Le pattern ""{0}"" du code barre ne correspond à aucun format connu.", entity.DecodedBarcode.Configuration.Pattern);
            if (!OnBarcodeDecodingFailed.IsNullOrWhiteSpace())
            {
                var response = WorkflowEngine.Exec(this.OnBarcodeDecodingFailed, context, this.DataSource);
                if (!response.Succeeded) response.LogAsError(context);
            }
            else
            {
                WorkflowEngine.PlatformSpecific.LogWarn(context, userFriendlyErrorMessage);
                HandlerRegistry2.SaveBarcodeInNewWorkflow(context, entity.DecodedBarcode.Barcode,null);
            }
            return new WorkflowResponse{Succeeded = false, IsUserError = true, UserFriendlyErrorMessage = userFriendlyErrorMessage};
        }

        /// <summary>
        /// Reports a scan that filled nothing, naming the screen code and the raw barcode. A
        /// configured OnNothingToSetFromBarcode workflow replaces the default warning and
        /// invalid-scan sound; either way the response is a failed user error.
        /// </summary>
        private IWorkflowResponse LogNoDidNotExtractAnyData(IDispatchMobileEntities entity,
            WorkflowContext context)
        {
            var userFriendlyErrorMessage = $@"Aucune données n'a été extraite à l'écran ""{context.Screen.CodeORG}"" à partir du code barre ""{entity.DecodedBarcode.Barcode}"".";
            if (!OnNothingToSetFromBarcode.IsNullOrWhiteSpace())
            {
                var response = WorkflowEngine.Exec(this.OnNothingToSetFromBarcode, context, this.DataSource);
                if (!response.Succeeded) response.LogAsError(context);
            }
            else
            {
                WorkflowEngine.PlatformSpecific.LogWarn(context, userFriendlyErrorMessage);
                WorkflowEngine.PlatformSpecific.PlayInvalidSound(context);
            }
            return new WorkflowResponse { Succeeded = false, IsUserError = true, UserFriendlyErrorMessage = userFriendlyErrorMessage };
        }

        /// <summary>
        /// Background execution fails validation here, before and regardless of the base rules.
        /// </summary>
        internal override IWorkflowResponse Validate(WorkflowContext context)
        {
            if (this.BackgroundJob) return new WorkflowResponse { Succeeded = false, UserFriendlyErrorMessage = @"L'action ""SetFromBarcodeData"" n'accepte pas de travail en tâche de fond pour l'instant." };

            return base.Validate(context);
        }

        /// <summary>
        /// When true, the pickup and delivery address lists are written to the Filtre business
        /// objects instead of the plain ones.
        /// </summary>
        [XmlAttribute]
        [DefaultValue(false)]
        public bool DisableObsoleteBusinessObjectHandling { get; set; }
        [XmlAttribute]
        [DefaultValue(false)]
        public bool KeepBarcodeInContext { get; set; }
        /// <summary>
        /// Utilise le pattern "SpecificBarcodeConfigurationName" et s'assure qu'il ne s'agisse pas d'une erreur de saisie
        /// Exemple : "D1235H4123A 3   455"
        /// deviendra : D1235H4123A3455
        /// </summary>
        [XmlAttribute]
        [DefaultValue(false)]
        public bool RemoveWhiteSpaceInsideBarcode { get; set; }
        /// <summary>
        /// Utilise le pattern "SpecificBarcodeConfigurationName" et s'assure qu'il ne s'agisse pas d'une erreur de saisie
        /// Exemple : " L1235 - D45632145987 - F2"
        /// deviendra : L1235-D45632145987-F2
        /// </summary>
        [XmlAttribute]
        [DefaultValue(false)]
        public bool TrimValuesInsideBarcode { get; set; }

        [XmlAttribute]
        public string SpecificBarcodePatterns { get; set; }
        /// <summary>
        /// Name of the workflow run when the barcode yields no data; blank keeps the built-in
        /// warning and sound.
        /// </summary>
        [XmlAttribute]
        public string OnNothingToSetFromBarcode { get; set; }
        /// <summary>
        /// Déclenchée lorque le décodage d'un patterns recoonu échoue pour le patterns de l'individu (Ce cas de figure ce produit lorsque vous avez un matricule installateur contenant le mot EX1)
        /// </summary>
        [XmlAttribute]
        public string OnBarcodeDecodingFailed { get; set; }
        /// <summary>
        /// Quel est le type de donnée qui sera placé dans la propriété Entity.DecodedBarcode.Reference
        /// </summary>
        [XmlAttribute]
        public ElementMetierEnum BarcodeEntityBusinessObject { get; set; }
        /// <summary>
        /// Désactive la recherche de doublons de code colis dans les missions (interdit le rejet des code colis en doublons)
        /// </summary>
        [XmlAttribute]
        [DefaultValue(false)]
        public bool AllowDuplicatePackageBarcodeInTransportsSearch { get; set; }
        /// <summary>
        /// Utilisé à la place de la propriété "Package.Barcode"
        /// </summary>
        [XmlAttribute]
        public string SpecificBarcodeConfigurationName { get; set; }
        /// <summary>
        /// Retourne la "PackageList" existante dans le "Frame", au lieu d'un tableau vide.
        /// </summary>
        [XmlAttribute]
        [DefaultValue(false)]
        public bool AppendMode { get; set; }
        [XmlAttribute]
        [DefaultValue(true)]
        public bool DecodeBarcodeUsingKnownFormats { get; set; }
        /// <summary>
        /// When true, a successful run stores the decoded entity as the current frame's entities.
        /// </summary>
        [XmlAttribute]
        [DefaultValue(false)]
        public bool SetLastEntityInContext { get; set; }

        internal override IWorkflowResponse RunCore(WorkflowContext context)
        {
            // The scanned barcode is decoded with the known formats; what it carries is then written to
            // the current frame (ProcessDecodedBarcode).
            WorkflowResponse<IDispatchMobileEntities> decoded = BarcodeToEntities.DecodeBarcode(context, this, DataSource);
            // A decoding failure is passed back unchanged, and nothing is written to the frame.
            if (!decoded.Succeeded)
            {
                return decoded;
            }

            return this.ProcessDecodedBarcode(decoded.Data, context);
        }
    }
}
