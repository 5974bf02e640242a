using System.Windows.Media;
using HuntToSurvive_METIER;
using HuntToSurvive_VM.Ressources;

namespace HuntToSurvive_VM.VueModels
{
    /// <summary>
    /// La vue-modèle d'un monstre
    /// </summary>
    public class VMMonstre : ObjetObservable
    {
        private readonly Monstre metier;

        public int PointsDeVie => metier.PointsDeVie;
        public int PointsSavoir => metier.PointsSavoir;
        public int DernierDegat => metier.DernierDegat;

        /// <summary>
        /// L'image du monstre, selon son savoir
        /// </summary>
        public ImageSource Image => ImagesManager.GetImage("MONSTRE" + PointsSavoir);

        /// <summary>
        /// Constructeur : relaie les changements du monstre
        /// </summary>
        public VMMonstre(Monstre monstre)
        {
            metier = monstre;
            metier.PropertyChanged += (s, e) => Notifier(e.PropertyName);
        }
    }
}
