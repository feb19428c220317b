namespace VALVIDEX.Framework.Commun.Modeles
{
    /// <summary>
    /// A default or uninitialised value is 0, which is Inconnu rather than ADeterminer (-1). No
    /// member has the value 4.
    /// </summary>
    public enum TypeFichierValeurs
    {
        /// <summary>
        /// A déterminer
        /// </summary>
        ADeterminer = -1,

        /// <summary>
        /// Inconnu
        /// </summary>
        Inconnu = 0,

        /// <summary>
        /// PDF (pour Acrobat)
        /// </summary>
        PDF = 1,

        /// <summary>
        /// TIFF
        /// </summary>
        TIFF = 2,

        /// <summary>
        /// Bitmap
        /// </summary>
        BMP = 3,

        /// <summary>
        /// JPEG
        /// </summary>
        JPEG = 5,

        /// <summary>
        /// PNG
        /// </summary>
        PNG = 6,

        /// <summary>
        /// File compressé (zip, rar or 7z)
        /// </summary>
        FICHIER_COMPRESSE = 7,

        /// <summary>
        /// Applicatif (exe or dll)
        /// </summary>
        EXE_DLL = 8
    }
}
