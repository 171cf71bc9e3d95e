using System.ComponentModel;
using System.Net;
using System.Xml.Serialization;

using Newtonsoft.Json;

namespace TorreRix.Engine.ViewModels
{
    /// <summary>
    /// \~french Moyen pour retourner un code statut http et un message hétérogène
    /// \~english Mean to return an http status code with an heterogeneous message
    /// </summary>
    public class HttpResponseViewModel : ViewModelBase
    {
        #region Properties

        private object _value;
        /// <summary>
        /// \~french Obtient la valeur
        /// \~english Gets the value
        /// </summary>
        [JsonIgnore, XmlIgnore]
        internal object Value { get => _value; set => _value = value; }

        /// <summary>
        /// \~french Wrapper de la valeur retournée
        /// \~english The returned value wrapper
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public SerializationWrapper ValueWrapper
        {
            // Value itself is skipped by JSON and XML, so it is serialized only through this
            // wrapper.
            get => SerializationWrapper.Create(Value, false);
            set
            {
                // A null wrapper leaves Value unchanged instead of clearing it.
                if (value == null)
                    return;
                Value = value.GetObject();
            }
        }

        private int _httpStatusValue;
        /// <summary>
        /// \~french Valeur du code statut http
        /// \~english Http sattus code value
        /// </summary>
        public int HttpStatusValue { get => _httpStatusValue; set => _httpStatusValue = value; }

        private string _httpStatusLabel;
        /// <summary>
        /// \~french Code statut http
        /// \~english Http status code
        /// </summary>
        public string HttpStatusLabel { get => _httpStatusLabel; set => _httpStatusLabel = value; }

        #endregion

        #region Constructor

        public HttpResponseViewModel(object response, HttpStatusCode httpStatusCode)
        {
            Value = response;
            // The label is the enum name, for example HttpStatusCode.NotFound gives "NotFound" and
            // the value 404. An undefined code gives its digits as the label.
            HttpStatusLabel = httpStatusCode.ToString();
            HttpStatusValue = (int)httpStatusCode;
        }

        #endregion
    }
}
