/*
 * Wraps a single Absence object with the Credential from RequestType. The property stores and
 * returns it as given, null included.
 */
namespace TorreRix.Engine.API.DispatchMobile.Request
{
    public class RequestSetAbsence : RequestType
    {
        public Absence Absence
        {
            get
            {
                return this.absence;
            }
            set
            {
                this.absence = value;
            }
        }

        private Absence absence;
    }
}
