namespace TorreRix.Engine.API.DispatchLegacyGeolocation.Response
{
    internal class GeoDeviceRegisterResponse
    {
        /// <summary>
        /// DeviceId is nullable because a failed registration returns no id, only Error and Status.
        /// </summary>
        public int? DeviceId
        {
            get;
            set;
        }

        public string Error
        {
            get;
            set;
        }

        public RegistrationStatus Status
        {
            get;
            set;
        }

        /// <summary>
        /// Negative values are failures and 0 or more are successes, so a check of Status &gt;= 0
        /// separates them.
        /// </summary>
        public enum RegistrationStatus
        {
            /// <summary>
            /// vous ne pouvez plus enregistrer de terminal pour la license donnée.
            /// </summary>
            TooManyDeviceForLicense=-5,
            /// <summary>
            /// votre requête semble malformée, revérifier vos paramètres
            /// (particulièrement la longueur et/ou l'expression régulière des différents champs)
            /// </summary>
            BadParameter=-4,
            /// <summary>
            /// license inconnue. L'usage la license de développement de SAV sur ce système de
            /// production est alors interdit.
            /// </summary>
            UnknownLicense=-3,
            /// <summary>
            /// une erreur est survenue côté serveur. Réitérez votre requête plus tard.
            /// </summary>
            InternalError=-2,
            /// <summary>
            /// l'entrée du terminal à bien été créée, mais il faut encore attendre quelques
            /// minutes avant de pouvoir se servir des fonctions web service de géolocalisation,
            /// en raison de la propagation des données par réplication vers la ferme de serveur.
            /// </summary>
            DeviceCreatedButNotActivated=-1,
            /// <summary>
            /// l'entrée du terminal à bien été créée, vous pouvez dès à présent envoyer les données du terminal.
            /// </summary>
            DeviceCreated=0,
            /// <summary>
            /// The terminal was already known and its entry was updated rather than created.
            /// </summary>
            DeviceUpdated=1,
        }
    }
}
