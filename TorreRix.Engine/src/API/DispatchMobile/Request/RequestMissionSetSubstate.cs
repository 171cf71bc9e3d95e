/*
 * Holds the fields of one request as a plain object. Each property reads and writes its own
 * backing field, with no checks or conversions. It inherits a Credential from RequestType and
 * implements ITransportRequest. It shares its IdOT, BarcodeConfigurationId and Barcode members
 * with RequestMissionUploadFile. Nothing here sends or validates the request, so the code that
 * fills and reads it decides which fields matter.
 */
using TorreRix.Engine.Interfaces.DispatchMobile;

namespace TorreRix.Engine.API.DispatchMobile.Request
{
    public class RequestMissionSetSubstate : RequestType, ITransportRequest
    {
        /// <summary>
        /// Left unset, IdOT and BarcodeConfigurationId read as 0 because they are non-nullable
        /// ints, so a reader cannot tell an assigned 0 from a value that was never set.
        /// </summary>
        public int IdOT
        {
            get
            {
                return this.idOT;
            }
            set
            {
                this.idOT = value;
            }
        }

        public int BarcodeConfigurationId
        {
            get
            {
                return this.barcodeConfigurationId;
            }
            set
            {
                this.barcodeConfigurationId = value;
            }
        }

        public string Barcode
        {
            get
            {
                return this.barcode;
            }
            set
            {
                this.barcode = value;
            }
        }

        public string Substate
        {
            get
            {
                return this.substate;
            }
            set
            {
                this.substate = value;
            }
        }

        /// <summary>
        /// Date and DateUtc are stored separately, and neither is derived from the other. Setting
        /// one leaves the other null unless the caller sets it too.
        /// </summary>
        public System.Nullable<System.DateTime> Date
        {
            get
            {
                return this.date;
            }
            set
            {
                this.date = value;
            }
        }

        public System.Nullable<System.DateTime> DateUtc
        {
            get
            {
                return this.dateUtc;
            }
            set
            {
                this.dateUtc = value;
            }
        }

        public string Comment
        {
            get
            {
                return this.comment;
            }
            set
            {
                this.comment = value;
            }
        }

        /// <summary>
        /// Latitude and Longitude are nullable independently, so a request can hold one coordinate
        /// while the other stays null. Code that needs a position should check HasValue on both.
        /// </summary>
        public System.Nullable<double> Latitude
        {
            get
            {
                return this.latitude;
            }
            set
            {
                this.latitude = value;
            }
        }

        public System.Nullable<double> Longitude
        {
            get
            {
                return this.longitude;
            }
            set
            {
                this.longitude = value;
            }
        }

        public string EDIConfigurationCode
        {
            get
            {
                return this.ediConfigurationCode;
            }
            set
            {
                this.ediConfigurationCode = value;
            }
        }

        public string EDICode
        {
            get
            {
                return this.ediCode;
            }
            set
            {
                this.ediCode = value;
            }
        }

        public CommunicationContext CommunicationContext
        {
            get
            {
                return this.communicationContext;
            }
            set
            {
                this.communicationContext = value;
            }
        }

        public RequestBehaviours SetMissionSubstateBehaviours
        {
            get
            {
                return this.setMissionSubstateBehaviours;
            }
            set
            {
                this.setMissionSubstateBehaviours = value;
            }
        }

        /// <summary>
        /// The fields start at their type defaults: the ints at 0, and the strings, nullables and
        /// object references at null.
        /// </summary>
        private int idOT;
        private int barcodeConfigurationId;
        private string barcode;
        private string substate;
        private System.Nullable<System.DateTime> date;
        private System.Nullable<System.DateTime> dateUtc;
        private string comment;
        private System.Nullable<double> latitude;
        private System.Nullable<double> longitude;
        private string ediConfigurationCode;
        private string ediCode;
        private CommunicationContext communicationContext;
        private RequestBehaviours setMissionSubstateBehaviours;
    }
}
