/*
 * Keeps the request object, response object, request headers and compiled request of a request
 * that has been sent. Request and Response are plain objects hidden from XML and JSON. They are
 * persisted through RequestWrapper and ResponseWrapper, which wrap the object with
 * SerializationWrapper.Create when read and unwrap it with GetObject when assigned. RequestHeader
 * and CompiledRequestObject are ignored by both serializers and have no wrapper, so they are not
 * kept across a serialization round trip.
 */
using TorreRix.Engine.Core;
using TorreRix.Engine.Core.Interfaces;
using TorreRix.Engine.RequestAndOperation;
using System.ComponentModel;
using System.Xml.Serialization;

namespace TorreRix.Engine.ViewModels
{
    public sealed class AfterSendingRequestViewModel : ViewModelBase
    {
        FlowDictionary<string, string> _RequestHeader;
        object _Request;
        object _Response;
        CompiledRequest _CompiledRequestObject;

        /// <summary>
        /// This property is public so the serializers can reach it, and it is hidden from editor
        /// completion because code should use Request instead.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public SerializationWrapper RequestWrapper
        {
            get
            {
                // Every read builds a new wrapper around the current Request, so changes to the
                // wrapper object itself are not written back.
                return SerializationWrapper.Create(Request, false);
            }
            set
            {
                // A null wrapper is ignored, so deserializing with no request element keeps the
                // current Request instead of clearing it.
                if (value == null)
                    return;
                Request = value.GetObject();
            }
        }

        [XmlIgnore]
        [Newtonsoft.Json.JsonIgnore]
        internal FlowDictionary<string, string> RequestHeader
        {
            get
            {
                return _RequestHeader;
            }
            set
            {
                _RequestHeader = value;
            }
        }

        [XmlIgnore]
        [Newtonsoft.Json.JsonIgnore]
        internal object Request
        {
            get
            {
                return _Request;
            }
            set
            {
                _Request = value;
            }
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public SerializationWrapper ResponseWrapper
        {
            get
            {
                // Every read wraps the current Response in the same way as RequestWrapper.
                return SerializationWrapper.Create(Response, false);
            }
            set
            {
                // As with RequestWrapper, a null value leaves Response unchanged.
                if (value == null)
                    return;
                Response = value.GetObject();
            }
        }

        [XmlIgnore]
        [Newtonsoft.Json.JsonIgnore]
        internal object Response
        {
            get
            {
                return _Response;
            }
            set
            {
                _Response = value;
            }
        }

        /// <summary>
        /// This property is set in memory only and is lost when the view model is serialized.
        /// </summary>
        [XmlIgnore]
        [Newtonsoft.Json.JsonIgnore]
        internal CompiledRequest CompiledRequestObject
        {
            get
            {
                return _CompiledRequestObject;
            }
            set
            {
                _CompiledRequestObject = value;
            }
        }
    }

}
