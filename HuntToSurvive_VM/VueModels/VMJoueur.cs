/*
 * Exposes a player to the view: each property reads straight from the player, and every change the
 * player signals is raised again under the same name, so bindings on these properties refresh.
 */
using HuntToSurvive_METIER;

namespace HuntToSurvive_VM.VueModels
{
    /// <summary>
    /// La vue-modèle d'un joueur
    /// </summary>
    public class VMJoueur : ObjetObservable
    {
        private readonly Joueur metier;

        public string Nom => metier.Nom;
        public int Numero => metier.Numero;
        public int PointsVie => metier.PointsVie;
        public int PointsAttaque => metier.PointsAttaque;
        public int PointsDefense => metier.PointsDefense;
        public int PointsSavoir => metier.PointsSavoir;
        public int CarteAttaque => metier.CarteAttaque;
        public int CarteDefense => metier.CarteDefense;
        public int CarteSavoir => metier.CarteSavoir;

        /// <summary>
        /// Constructeur : relaie les changements du joueur
        /// </summary>
        public VMJoueur(Joueur joueur)
        {
            metier = joueur;
            // Names with no matching property here, such as "LuneDeSang" and "Tue" from Blesser
            // and Tuer, are relayed as well.
            metier.PropertyChanged += (s, e) => Notifier(e.PropertyName);
        }
    }
}
