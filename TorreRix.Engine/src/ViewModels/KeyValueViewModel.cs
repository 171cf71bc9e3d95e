using System.Globalization;
using Newtonsoft.Json;
using TorreRix.Engine.Context.API;

namespace TorreRix.Engine.ViewModels
{
    /// <summary>
    /// \~french Valeur et clé
    /// \~english Value and key
    /// </summary>
    public sealed class KeyValueViewModel : ViewModelBase
    {
        private string _valeur;
        /// <summary>
        /// \~french Obtient la valeur
        /// \~english Gets the value
        /// </summary>
        public string Valeur { get => _valeur; set => _valeur = value; }

        private string _cle;
        /// <summary>
        /// \~french Obtient la clé
        /// \~english Gets the key
        /// </summary>
        public string Cle { get => _cle; set => _cle = value; }

        #region Constructor - Constructeur

        public KeyValueViewModel(string key, string value, WorkflowContext workflowContext) : base(workflowContext)
        {
            Valeur = value;
            Cle = key;
        }

        #endregion

        #region Method

        public override string ToString()
        {
            // Invariant format "key: value"; a null key or value shows as an empty string, for
            // example ": x".
            return string.Format(CultureInfo.InvariantCulture, "{0}: {1}", Cle, Valeur);
        }

        #endregion
    }
}
