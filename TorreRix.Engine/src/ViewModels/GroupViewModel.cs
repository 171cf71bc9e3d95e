using System.Collections.Generic;
using System.Xml.Serialization;

using Newtonsoft.Json;

namespace TorreRix.Engine.ViewModels
{
    /// <summary>
    /// \~french Groupe de valeurs
    /// \~english Group of values
    /// </summary>
    public sealed class GroupViewModel : ViewModelBase
    {
        private List<object> _valeurs;
        /// <summary>
        /// \~french Obtient la liste des valeurs
        /// \~english Gets the list of values
        /// </summary>
        [JsonIgnore, XmlIgnore]
        internal List<object> Valeurs { get => _valeurs; set => _valeurs = value; }

        /// <summary>
        /// \~french Liste des valeurs retournées, encapsulé pour être sérialisable
        /// \~english List of returned values wrapped for XML Serialization
        /// </summary>
        public List<SerializationWrapper> DataSourceWrapper
        {
            // Wraps the current values on each read; the same list is not kept between reads.
            get => SerializationWrapper.CreateForEnumerable(Valeurs, false);
            set
            {
                // A null assignment is ignored and keeps the existing values; a wrapper that
                // yields null becomes an empty list.
                if (value != null)
                {
                    this.Valeurs = SerializationWrapper.GetList<object>(value) ?? new List<object>();
                }
            }
        }

        private string _nom;
        /// <summary>
        /// \~french Libellé du groupe
        /// \~english Group label
        /// </summary>
        public string Nom { get => _nom; set => _nom = value; }

        public GroupViewModel()
        {
            // Starts with an empty list so Valeurs is not null before deserialization.
            Valeurs = new List<object>();
        }
    }
}
