/*
 * Holds the fields of one chat message request: its text, an optional position, local and UTC
 * times, and an optional target. Unlike the two mission requests, it implements no interface of
 * its own and gets only Credential from RequestType. Every property is a plain read and write of
 * its field.
 */
namespace TorreRix.Engine.API.DispatchMobile.Request
{
    public class RequestSendChatMessage : RequestType
    {
        public string Text
        {
            get
            {
                return this.text;
            }
            set
            {
                this.text = value;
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

        /// <summary>
        /// TargetId and IsTargetPerson are both nullable and set independently, so either may be
        /// null while the other has a value. Nothing here ties the two together.
        /// </summary>
        public System.Nullable<int> TargetId
        {
            get
            {
                return this.targetId;
            }
            set
            {
                this.targetId = value;
            }
        }

        public System.Nullable<bool> IsTargetPerson
        {
            get
            {
                return this.isTargetPerson;
            }
            set
            {
                this.isTargetPerson = value;
            }
        }

        /// <summary>
        /// Every field starts as null, text included, until its property is set.
        /// </summary>
        private string text;
        private System.Nullable<double> latitude;
        private System.Nullable<double> longitude;
        private System.Nullable<System.DateTime> date;
        private System.Nullable<System.DateTime> dateUtc;
        private System.Nullable<int> targetId;
        private System.Nullable<bool> isTargetPerson;
    }
}
