/*
 * Holds the fields of one message request: content, an optional latitude and longitude, and local
 * and UTC times, with Credential from RequestType. It has the same shape as RequestSendChatMessage
 * without the target fields. Each property simply reads or writes its field.
 */
namespace TorreRix.Engine.API.DispatchMobile.Request
{
    public class RequestSendMessage : RequestType
    {
        public string Content
        {
            get
            {
                return this.content;
            }
            set
            {
                this.content = value;
            }
        }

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

        /// <summary>
        /// Date and DateUtc are kept apart with no conversion between them, so a caller that wants
        /// both must set both.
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

        private string content;
        private System.Nullable<double> latitude;
        private System.Nullable<double> longitude;
        private System.Nullable<System.DateTime> date;
        private System.Nullable<System.DateTime> dateUtc;
    }
}
