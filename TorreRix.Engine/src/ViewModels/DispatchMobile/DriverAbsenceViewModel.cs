/*
 * Holds a driver absence as plain, independently settable properties: an optional id, a code, a
 * reason, a label, and two pairs of start and end strings. There is no constructor beyond the
 * implicit default, so every value is assigned by outside code and nothing is derived or checked
 * here. The Absence reference has a private setter, so only code inside this class can assign it.
 * ToString shows the reason and falls back to the code.
 */
namespace TorreRix.Engine.ViewModels.DispatchMobile
{
    using API.DispatchMobile;
    using Core;

    public sealed class DriverAbsenceViewModel : ViewModelBase
    {
        /// <summary>
        /// Nullable, so an absence without an id is represented as null rather than 0.
        /// </summary>
        private int? id;
        private string code;
        private string reason;
        private string label;
        private string start;
        private string end;
        private string startDate;
        private string endDate;
        private Absence absence;

        public override string ToString()
        {
            // Only a null Raison falls back to Code. An empty reason is returned unchanged.
            return this.Raison ?? this.Code;
        }

        /***********************************************************
         * Properties                                              *
         ***********************************************************/

        public int? Id
        {
            get
            {
                return this.id;
            }
            set
            {
                this.id = value;
            }
        }

        public string Code
        {
            get
            {
                return this.code;
            }
            set
            {
                this.code = value;
            }
        }

        public string Raison
        {
            get
            {
                return this.reason;
            }
            set
            {
                this.reason = value;
            }
        }

        public string Libelle
        {
            get
            {
                return this.label;
            }
            set
            {
                this.label = value;
            }
        }

        /// <summary>
        /// Debut, Fin, DateDebut and DateFin are all plain strings, so no format or ordering
        /// between start and end is enforced here.
        /// </summary>
        public string Debut
        {
            get
            {
                return this.start;
            }
            set
            {
                this.start = value;
            }
        }

        public string Fin
        {
            get
            {
                return this.end;
            }
            set
            {
                this.end = value;
            }
        }

        public string DateDebut
        {
            get
            {
                return this.startDate;
            }
            set
            {
                this.startDate = value;
            }
        }

        public string DateFin
        {
            get
            {
                return this.endDate;
            }
            set
            {
                this.endDate = value;
            }
        }

        internal Absence Absence
        {
            get
            {
                return this.absence;
            }
            private set
            {
                this.absence = value;
            }
        }
    }
}
