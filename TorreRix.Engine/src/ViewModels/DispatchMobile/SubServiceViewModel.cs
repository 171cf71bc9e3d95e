using System;
using TorreRix.Engine.API.DispatchMobile;
using TorreRix.Engine.Core;

namespace TorreRix.Engine.ViewModels.DispatchMobile
{
    /// <summary>
    /// SubService ViewModel.
    /// </summary>
    public sealed class SubServiceViewModel : ViewModelBase
    {
        /// <summary>
        /// Code.
        /// </summary>
        public string Code { get; set; }

        /// <summary>
        /// Libelle.
        /// </summary>
        public string Libelle { get; set; }

        /// <summary>
        /// Code Unité.
        /// </summary>
        public string CodeUnite { get; set; }

        /// <summary>
        /// Quantité achat.
        /// </summary>
        public FlowNumeric QuantiteAchat { get; set; }

        /// <summary>
        /// Prix unitaire achat.
        /// </summary>
        public FlowNumeric PrixUnitaireAchat { get; set; }

        /// <summary>
        /// Montant achat.
        /// </summary>
        public FlowNumeric MontantAchat { get; set; }

        /// <summary>
        /// Taux TVA achat.
        /// </summary>
        public FlowNumeric TauxTvaAchat { get; set; }

        /// <summary>
        /// Code TVA Achat.
        /// </summary>
        public string CodeTvaAchat { get; set; }

        /// <summary>
        /// Quantité vente.
        /// </summary>
        public FlowNumeric QuantiteVente { get; set; }

        /// <summary>
        /// Prix unitaire vente.
        /// </summary>
        public FlowNumeric PrixUnitaireVente { get; set; }

        /// <summary>
        /// Montant vente.
        /// </summary>
        public FlowNumeric MontantVente { get; set; }

        /// <summary>
        /// Taux TVA vente.
        /// </summary>
        public FlowNumeric TauxTvaVente { get; set; }

        /// <summary>
        /// Code TVA vente.
        /// </summary>
        public string CodeTvaVente { get; set; }

        /// <summary>
        /// Guid.
        /// </summary>
        public string Guid { get; set; }

        /// <summary>
        /// Ctor.
        /// </summary>
        /// <param name="subService"></param>
        internal SubServiceViewModel(SubService subService)
        {
            // Strings are copied as they are; each numeric field goes through an explicit
            // FlowNumeric conversion.
            Guid = subService.Guid;
            Code = subService.Code;
            Libelle = subService.Label;

            CodeUnite = subService.UnityCode;

            // Purchase quantity, unit price and amount come straight from the source; nothing here
            // computes the amount from quantity and price.
            QuantiteAchat = (FlowNumeric)subService.PurchaseQuantity;
            PrixUnitaireAchat = (FlowNumeric)subService.BuyingUnitPrice;
            MontantAchat = (FlowNumeric)subService.BuyingPrice;

            // Sale values are copied from the source too, with no check against the purchase side.
            QuantiteVente = (FlowNumeric)subService.SellingQuantity;
            PrixUnitaireVente = (FlowNumeric)subService.SellingUnitPrice;
            MontantVente = (FlowNumeric)subService.SellingPrice;

            // VAT rates and codes are copied separately for purchase and sale, so the two sides
            // can differ.
            TauxTvaAchat = (FlowNumeric)subService.BuyingVatRate;
            TauxTvaVente = (FlowNumeric)subService.SellingVatRate;

            CodeTvaAchat = subService.BuyingVatCode;
            CodeTvaVente = subService.SellingVatCode;
        }
    }
}
