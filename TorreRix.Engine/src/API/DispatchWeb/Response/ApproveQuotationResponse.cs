using System.Collections.Generic;
using System.Xml.Serialization;

namespace TorreRix.Engine.API.DispatchWeb.Response
{
	/// <summary>
	/// Réponse d'une requête de type ApproveQuotation
	/// </summary>
	internal class ApproveQuotationResponse : ResponseType
	{
    /// <summary>
    /// Ordre de mission approuvé
    /// </summary>
    public int ShipmentId { get; set; }

    /// <summary>
    /// Numéro de suivi délivré
    /// </summary>
    public string TrackId { get; set; }

    /// <summary>
    /// Permet d'identifier l'erreur dans le cas ou la commande ne peut pas être
    /// approuvée
    /// </summary>
    public QuotationApprovalError QuotationApprovalErrorType { get; set; }

    /// <summary>
    /// Type de documents à joindre si requis
    /// </summary>
    public List<FileCategory> MissingServiceFileCategories { get; set; }
	}
}
