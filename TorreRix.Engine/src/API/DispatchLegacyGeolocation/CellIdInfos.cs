namespace TorreRix.Engine.API.DispatchLegacyGeolocation
{
    /// <summary>
    /// Gsm infos
    /// </summary>
    internal class CellIdInfos
    {

        /// <summary>
        /// Mobile network code
        /// </summary>
        public uint MobileNetworkCode
        {
            // Unsigned, so codes cannot be negative; an unset field defaults to 0, not to null.
            get { return m_mnc; }
            set { m_mnc = value; }
        }
        uint m_mnc;


        /// <summary>
        /// Mobile Country Code
        /// </summary>          
        public uint MobileCountryCode
        {
            get { return m_mcc; }
            set { m_mcc = value; }
        }
        uint m_mcc;

        /// <summary>
        /// Local Area Code
        /// </summary>          
        public uint LocalAreaCode
        {
            get { return m_localAreaCode; }
            set { m_localAreaCode = value; }
        }
        uint m_localAreaCode;

        /// <summary>
        /// Cell ID
        /// </summary>
        public uint CellId
        {
            // All four values are needed together to name one cell; a zero in any field is
            // indistinguishable from an unset one.
            get { return m_cellId; }
            set { m_cellId = value; }
        }
        uint m_cellId;

    }

}
