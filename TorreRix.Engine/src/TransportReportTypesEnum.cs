/*
 * Transport report kinds: None 0, LettreDeVoiture 1, EtiquetteTransport 2.
 */
namespace TorreRix.Engine
{
    public enum TransportReportTypesEnum
    {
        None = 0,
        LettreDeVoiture,
        EtiquetteTransport,
    }
}
