using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using HuntToSurvive_METIER;

namespace HuntToSurvive_VM.VueModels
{
    /// <summary>
    /// La vue-modèle d'une partie
    /// </summary>
    public class VMPartie : ObjetObservable
    {
        /// <summary>
        /// La partie du métier
        /// </summary>
        public Partie Metier { get; }

        /// <summary>
        /// Vrai quand les joueurs jouent à la souris, faux pour une partie IA
        /// </summary>
        public bool ModeManuel { get; }

        public VMPioche[] Pioches { get; }
        public VMMonstre[] Monstres { get; }
        public VMCycle Cycle { get; }

        /// <summary>
        /// Les joueurs, dans leur ordre
        /// </summary>
        public VMJoueur[] Joueurs { get; private set; } = new VMJoueur[0];

        public List<VMJoueur> Classement => Metier.Classement.Select(j => Joueurs[j.Numero]).ToList();
        public int NumeroJoueurEnCours => Metier.NumeroJoueurEnCours;
        public int NumeroTour => Metier.NumeroTour;
        public int DegatLuneDeSang => Metier.DegatLuneDeSang;
        public bool EstEnCours => Metier.EstEnCours;
        public bool EstFinie => Metier.EstFinie;
        public bool EstLuneDeSang => Metier.EstLuneDeSang;

        public int NiveauOccupation
        {
            get { return Metier.NiveauOccupation; }
            set { Metier.NiveauOccupation = value; }
        }

        /// <summary>
        /// Constructeur : crée la partie et relaie ses changements
        /// </summary>
        public VMPartie(bool manuel)
        {
            Metier = new Partie();
            ModeManuel = manuel;
            Pioches = Metier.Pioches.Select(p => new VMPioche(p)).ToArray();
            Monstres = Metier.Monstres.Select(m => new VMMonstre(m)).ToArray();
            Cycle = new VMCycle(Metier.Cycle);
            Metier.PropertyChanged += Metier_PropertyChanged;
        }

        /// <summary>
        /// Relaie un changement, après avoir ajouté la vue-modèle d'un nouveau joueur
        /// </summary>
        private void Metier_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "NouveauJoueur")
                Joueurs = Joueurs.Append(new VMJoueur(Metier.Joueurs[Joueurs.Length])).ToArray();
            Notifier(e.PropertyName);
        }

        public void AjouterJoueur(string nom) => Metier.AjouterJoueur(nom);
        public void DebuterPartie() => Metier.DebuterPartie();
        public void Piocher(int numeroPioche, int numeroCible) => Metier.Piocher(numeroPioche, numeroCible);
        public void UtiliserCarte(string type) => Metier.UtiliserCarte(type);
        public void AttaquerMonstre(int numero) => Metier.AttaquerMonstre(numero);
        public void MangerMonstres() => Metier.MangerMonstres();
        public void BlesserJoueurs() => Metier.BlesserJoueurs();
        public void FinDuCycle() => Metier.FinDuCycle();
    }
}
