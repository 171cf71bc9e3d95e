namespace TorreRix.Engine.API.DispatchLegacyGeolocation
{
    /// <summary>
    /// This class encapsulates all the available informations to the server of geolocation
    /// </summary>

    internal class GeoData
    {
        /// <summary>
        /// Mobile Terminal Unique IDentifier (IMEI)
        /// </summary>
        public string ConstrutorDeviceId
        {
            // Carries the terminal's IMEI, the same value sent as ConstructorDeviceId when
            // registering.
            get { return m_construtorDeviceId; }
            set { m_construtorDeviceId = value; }
        }
        string m_construtorDeviceId;

        /// <summary>
        /// Gsm infos
        /// </summary>
        public CellIdInfos CellIdInformations
        {
            get { return m_cellIdInformations;}

            // Cell and GPS blocks are both optional references; either can be null when that
            // source gave no fix.
            set { m_cellIdInformations = value; }
        }
        CellIdInfos m_cellIdInformations;

        /// <summary>
        /// Gps infos
        /// </summary>

        public GpsInfos GpsInformations
        {
            get { return m_gpsInformations; }
            set { m_gpsInformations = value; }
        }
        GpsInfos m_gpsInformations;

        /// <summary>
        /// Terminal model
        /// </summary>
        public string ConstrutorModel
        {
            // The property name differs from the field name, so renaming one does not rename the
            // other.
            get { return m_construtorMode; }
            set { m_construtorMode = value; }
        }
        string m_construtorMode;
    }
}
