namespace TorreRix.Engine.API.DispatchLegacyGeolocation
{
    using System;

    internal class GpsInfos
    {
        /// <summary>
        /// Latitude
        /// </summary>
        public double Latitude
        {
            // Latitude and longitude are plain doubles with no range check here, so out-of-range
            // values pass through unchanged.
            get { return m_latitude;}
            set { m_latitude = value; }
        }
        double m_latitude;

        /// <summary>
        /// Longitude
        /// </summary>
        public double Longitude
        {
            get { return m_longitude; }
            set { m_longitude = value; }
        }
        double m_longitude;

        /// <summary>
        ///GPS Position Date 
        /// </summary>
        public DateTime Date
        {
            // DateTime carries no time zone of its own; Kind decides whether this is read as local
            // or UTC.
            get { return m_date; }
            set { m_date = value; }
        }
        DateTime m_date;

        /// <summary>
        /// Skalar speed (km/h)
        /// </summary>
        public int? Speed
        {
            // Nullable so that a missing reading stays null rather than turning into zero, which
            // would be a real speed.
            get { return m_speed; }
            set { m_speed = value; }
        }
        int? m_speed;

        /// <summary>
        /// Sea Level Altitude of Geolocalization (robot device)
        /// </summary>
        public int? SeaLevelAltitude
        {
            get { return m_seaLevelAltitude; }
            set { m_seaLevelAltitude = value; }
        }
        int? m_seaLevelAltitude;

        /// <summary>
        /// Accuracy and Verification of the GPS Data in meter
        /// </summary>
        public int? Precision
        {
            get { return m_precision; }
            set { m_precision = value; }
        }
        int? m_precision;

        /// <summary>
        /// Heading in degrees (limit range : [0;360°[ )
        /// </summary>
        public short? Heading
        {
            // A heading of 360 should be sent as 0, since the stated range excludes 360; nothing
            // here enforces that.
            get { return m_heading; }
            set { m_heading = value; }
        }
        short? m_heading;

        /// <summary>
        /// Odometer
        /// </summary>

        public int? Odometer
        {
            get { return m_odometer; }
            set { m_odometer = value; }
        }
        int? m_odometer;
        /// <summary>
        /// Is the position is private or not ?
        /// </summary>
        public bool? IsPrivate
        {
            // Null means privacy is not stated, which is different from false.
            get { return m_isPrivate; }
            set { m_isPrivate = value; }
        }
        bool? m_isPrivate;
    }
}
