namespace TorreRix.Engine
{
    /// <summary>
    /// Enumération définissant les différentes orientations
    /// </summary>
    public enum OrientationEnum
    {
        /// <summary>
        /// L'hauteur prend le pas sur la longueur
        /// </summary>
        Vertical = 0,

        /// <summary>
        /// La longueur prend le pas sur la hauteur
        /// </summary>
        Horizontal
    }
}
