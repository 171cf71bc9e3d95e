namespace TorreRix.Engine
{
    /// <summary>
    /// The state of a treatment whose due date DateTimeTools.FormatDateTimeDescription describes.
    /// </summary>
    public enum StatutDuTraitementEnum
    {
        EnAttente,
        Averti
    }
}
