using System;

namespace TorreRix.Engine.ViewModels
{
    /// <summary>
    /// Color per range.
    /// </summary>
    public sealed class DateRangeColorViewModel : ViewModelBase
    {
        /// <summary>
        /// From, do not use anything else than DateTime to maintain treatment preprocessing.
        /// </summary>
        DateTime _from;

        /// <summary>
        /// Gets or sets From
        /// </summary>
        public DateTime From
		{
			// Stored and returned as given; nothing here checks that From is not after To.
			get { return _from; }
			set { _from = value; }
		}

        /// <summary>
        /// To, do not use anything else than DateTime to maintain treatment preprocessing.
        /// </summary>
        DateTime _to;

        /// <summary>
        /// Gets or sets To
        /// </summary>
        public DateTime To
        {
            get { return _to; }
            set { _to = value; }
        }

        /// <summary>
        /// Color, do not use anything else than int to maintain treatment preprocessing.
        /// </summary>
        int _color;

        /// <summary>
        /// Gets or sets Color
        /// </summary>
        public int Color
		{
			// The colour is kept as a plain int with no range check.
			get { return _color; }
			set { _color = value; }
		}
    }
}
