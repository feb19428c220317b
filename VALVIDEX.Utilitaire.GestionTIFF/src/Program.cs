/*
 * Picks an operation from the first argument. "0" splits (input TIFF, list file, output
 * directory), "1" counts pages (input TIFF, count file), and "2" merges (output TIFF, list file).
 */
namespace VALVIDEX.Utilitaire.GestionTIFF
{
    class Program
    {
        static void Main(string[] args)
        {

            string wMode = args[0];



            // Any other mode value does nothing, and the process ends with exit code 0.
            switch(wMode)
            {
                case "0" :
                {

                    GestionTIFF.DecouperTiff(args[1], args[2], args[3]);
                    break;

                }

                case "1":
                    {

                        GestionTIFF.RecupererNombrePage(args[1], args[2]);
                        break;

                    }

                case "2":
                    {

                        GestionTIFF.FusionnerTiff(args[1], args[2]);
                        break;
                    }

            }
        }
    }
}
