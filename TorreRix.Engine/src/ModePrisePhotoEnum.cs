namespace TorreRix.Engine
{
    /// <summary>
    /// Enumération précisant les modes de prise de photo.
    /// </summary>
    public enum ModePrisePhotoEnum
    {
        /// <summary>
        /// Prend une nouvelle photo selon les paramétrages de qualité dans les réglages.
        /// </summary>
        NouvellePhoto = 0,

        /// <summary>
        /// Prend une nouvelle photo et la sauvegarde dan la pellicule.
        /// </summary>
        NouvellePhotoEtGalerie,

        /// <summary>
        /// Galerie propre à DispatchMobile.
        /// </summary>
        Galerie,

        /// <summary>
        /// Document, (*.jpg, *.png, *.tif, *.pdf, ...)
        /// </summary>
        Document
    }
}
