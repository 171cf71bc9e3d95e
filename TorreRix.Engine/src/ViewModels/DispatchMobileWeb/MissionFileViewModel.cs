/*
 * Describes one downloadable file, built either from a web shipment and its proof-of-delivery
 * document or from a mobile mission and one of its files. Each constructor rejects null inputs and
 * keeps only the last '¤'-separated part of the label. It then copies the ids and category, gets
 * the local file name from a helper, builds the download URL from the workflow context, and
 * derives the extension from the cleaned label when needed.
 */
using System;
using System.IO;
using System.Linq;
using TorreRix.Engine.API.DispatchMobile;
using FileAPI = TorreRix.Engine.API.DispatchWeb;
using TorreRix.Engine.Core.ExtensionMethods;

namespace TorreRix.Engine.ViewModels.DispatchMobileWeb
{
    public class MissionFileViewModel : ViewModelBase
    {
        private string url;
        private int id;
        private int idOt;
        private string libelle;
        private string extension;
        private string nomfichierLocal;
        private string categorie;
        private string codeCategorie;
        private bool documentClient;

        #region Constructeurs
        public MissionFileViewModel(FileAPI.Shipment shipment, FileAPI.ProofOfDelivery file, WorkflowContext workflowContext)
            : base(workflowContext)
        {
            if (shipment == null)
                throw new ArgumentNullException("shipment");
            if (file == null)
                throw new ArgumentNullException("file");

            // A shipment without an id yields IdOt 0 instead of failing.
            IdOt = shipment.Id ?? 0;
            // Keeps only the text after the last '¤', so "X¤Y¤report.pdf" becomes "report.pdf". A
            // label ending in '¤' gives an empty name, and a label without '¤' is kept whole.
            var nomFichier = file.LibelleFichier.ContainsChar('¤') ? file.LibelleFichier.Split('¤').LastOrDefault() : file.LibelleFichier;
            Libelle = nomFichier;
            Id = file.DocID;
            Categorie = file.LibelleCategorie;
            CodeCategorie = file.CodeCategorie;
            // This constructor never flags proof-of-delivery files as client documents.
            DocumentClient = false;
            NomFichierLocal = PackageDispatchHelpers.GetFileLocalName(file);
            var headerRenderer = new ActionRealiserMap();
            // The request is resolved with an empty string, then rendered with the shipment- and
            // file-specific properties to form the download URL.
            var actionUrl = headerRenderer.ResolveRequest(workflowContext, string.Empty);
            Url = actionUrl.RenderActionUrl(headerRenderer.GetProofOfDeliveryFileProperties(shipment, file, workflowContext));
            // This must follow the Libelle assignment because the extension comes from the cleaned
            // label. For example, "report.pdf" gives ".pdf", with the dot, and a name without an
            // extension gives an empty string.
            Extension = Path.GetExtension(Libelle);
        }

        public MissionFileViewModel(Mission mission, MissionFile file, WorkflowContext workflowContext)
            : base(workflowContext)
        {
            if (mission == null)
                throw new ArgumentNullException("mission");
            if (file == null)
                throw new ArgumentNullException("file");

            // Unlike the shipment constructor, the order id and the client-document flag come
            // straight from the mission and the file.
            IdOt = mission.InternalMissionID;
            var nomFichier = file.Label.ContainsChar('¤') ? file.Label.Split('¤').LastOrDefault() : file.Label;
            Libelle = nomFichier;
            Id = file.Id;
            Categorie = file.CategoryLabel;
            CodeCategorie = file.CategoryCode;
            DocumentClient = file.IsClientDocument;
            NomFichierLocal = MissionHistoryQueries.GetFileLocalName(file);
            // The URL starts from the mission-files service URL for this workflow context and is
            // rendered with the file's download properties.
            Url = new ActionRealiserRegistry3().ListOfMissionFilesServiceUrl(workflowContext).RenderActionUrl(MobileDispatchHelpers.GetDownloadMissionFileProperties(file, workflowContext));
            // A non-blank extension supplied by the file wins. Otherwise it falls back to the
            // cleaned label's extension, so Libelle must already be set.
            Extension = !file.Extension.IsNullOrWhiteSpace() ? file.Extension : Path.GetExtension(Libelle);
        }
        #endregion

        #region Propriétés
        /// <summary>
        /// Url de téléchargement du fichier.
        /// </summary>
        public string Url
        {
            get
            {
                return url;
            }
            set
            {
                url = value;
            }
        }

        /// <summary>
        /// Identifiant du fichier.
        /// </summary>
        public int Id
        {
            get
            {
                return id;
            }
            set
            {
                id = value;
            }
        }

        /// <summary>
        /// Id OT.
        /// </summary>
        public int IdOt
        {
            get { return idOt; }
            set { idOt = value; }
        }

        /// <summary>
        /// Libellé du fichier.
        /// </summary>
        public string Libelle
        {
            get
            {
                return libelle;
            }
            set
            {
                libelle = value;
            }
        }

        /// <summary>
        /// Extension du fichier.
        /// </summary>
        public string Extension
        {
            get { return extension; }
            set { extension = value; }
        }

        /// <summary>
        /// Libellé du fichier pour accès local.
        /// </summary>
        public string NomFichierLocal
        {
            get
            {
                return nomfichierLocal;
            }
            set
            {
                nomfichierLocal = value;
            }
        }

        /// <summary>
        /// Catégorie du Fichier.
        /// </summary>
        public string Categorie
        {
            get { return categorie; }
            set { categorie = value; }
        }

        /// <summary>
        /// Code catégorie.
        /// </summary>
        public string CodeCategorie
        {
            get { return codeCategorie; }
            set { codeCategorie = value; }
        }

        /// <summary>
        /// Document client.
        /// </summary>
        public bool DocumentClient
        {
            get { return documentClient; }
            set { documentClient = value; }
        }
        #endregion
    }
}
