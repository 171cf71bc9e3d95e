/*
 * Captures a begin/end time range, keeping each DateTime next to a string formatted with the full
 * date-and-time format and French culture.
 */
using TorreRix.Engine.Tools;
using System;
using TorreRix.Engine.Core.ExtensionMethods;

namespace TorreRix.Engine.ViewModels
{
    public sealed class PeriodViewModel : ViewModelBase
    {
        public PeriodViewModel(DateTime begin, DateTime end)
        {
            this.DateDebut = begin;
            this.DateDebutFormatee = begin.ToString(DateTimeTools.FullDateAndTimeFormat, EmbeddedLocalization.FrenchCultureInfo);

            this.DateFin = end;
            this.DateFinFormatee = end.ToString(DateTimeTools.FullDateAndTimeFormat, EmbeddedLocalization.FrenchCultureInfo);
        }

        /// <summary>
        /// These strings are set only in the constructor, so assigning DateDebut or DateFin later
        /// leaves them unchanged.
        /// </summary>
        public string DateDebutFormatee { get; set; }
        public DateTime DateDebut { get; set; }


        public string DateFinFormatee { get; set; }
        public DateTime DateFin { get; set; }
    }
}
