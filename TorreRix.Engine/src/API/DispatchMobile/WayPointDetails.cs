using System;

namespace TorreRix.Engine.API.DispatchMobile
{
    /// <summary>
    /// Détails relatifs de l'exécution du check point.
    /// </summary>
    public class WayPointDetails
    {
        /// <summary>
        /// Date utc du commencement.
        /// </summary>
        public DateTime? DriverBeginningTransitUtcDate { get; set; }

        /// <summary>
        /// Date utc de fin.
        /// </summary>
        public DateTime? DriverEndingTransitUtcDate { get; set; }

        /// <summary>
        /// Code anomalie.
        /// </summary>
        public string AnomalyCode { get; set; }

        /// <summary>
        /// Commentaire code anomalie.
        /// </summary>
        public string AnomalyComment { get; set; }

        /// <summary>
        /// Nom du signataire du colis.
        /// </summary>
        public string Signer { get; set; }

        /// <summary>
        /// Signature du colis encodé en base 64.
        /// </summary>
        public string Base64PngSignature { get; set; }

        /// <summary>
        /// Barcode du colis.
        /// </summary>
        public string Barcode { get; set; }

        /// <summary>
        /// Latitude de la position.
        /// </summary>
        public decimal? Latitude { get; set; }

        /// <summary>
        /// Longitude de la position.
        /// </summary>
        public decimal? Longitude { get; set; }

        /// <summary>
        /// Commentaire libre.
        /// </summary>
        public string Comment1 { get; set; }

        /// <summary>
        /// Commentaire libre.
        /// </summary>
        public string Comment2 { get; set; }

        /// <summary>
        /// Commentaire libre.
        /// </summary>
        public string Comment3 { get; set; }

        /// <summary>
        /// Commentaire libre.
        /// </summary>
        public string Comment4 { get; set; }

        /// <summary>
        /// Commentaire libre.
        /// </summary>
        public string Comment5 { get; set; }

        /// <summary>
        /// Commentaire libre.
        /// </summary>
        public string Comment6 { get; set; }

        /// <summary>
        /// Has no summary like Comment1 to Comment6, but it is one more free comment slot sent with
        /// the stop details, so keep it in serialized form.
        /// </summary>
        public string Comment7 { get; set; }

        /// <summary>
        /// Last free comment slot; renaming or removing any CommentN changes the JSON field names
        /// the devices exchange.
        /// </summary>
        public string Comment8 { get; set; }
    }
}
