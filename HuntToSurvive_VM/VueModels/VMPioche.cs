using System.Windows.Media;
using HuntToSurvive_METIER;
using HuntToSurvive_VM.Ressources;

namespace HuntToSurvive_VM.VueModels
{
    /// <summary>
    /// La vue-modèle d'une pioche
    /// </summary>
    public class VMPioche
    {
        private readonly Pioche metier;

        /// <summary>
        /// Le dos de la carte
        /// </summary>
        public ImageSource Fond => ImagesManager.GetImage("FONDCARTE");

        /// <summary>
        /// La face de la carte, selon le type de la pioche
        /// </summary>
        public ImageSource Image => ImagesManager.GetImage("CARTE" + metier.Type);

        /// <summary>
        /// Constructeur de la vue-modèle d'une pioche
        /// </summary>
        public VMPioche(Pioche pioche)
        {
            metier = pioche;
        }
    }
}
