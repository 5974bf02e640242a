using System.Collections.Generic;
using System.Linq;
using HuntToSurvive_Exception;

namespace HuntToSurvive_METIER
{
    /// <summary>
    /// Une partie : les pioches, les monstres, le cycle et les joueurs
    /// </summary>
    public class Partie : ObjetObservable
    {
        /// <summary>
        /// Le nombre maximal de joueurs
        /// </summary>
        public const int NOMBRE_JOUEURS_MAX = 4;

        private readonly List<Joueur> joueurs = new List<Joueur>();
        /// <summary>
        /// Les joueurs morts, du premier au dernier
        /// </summary>
        private readonly List<Joueur> morts = new List<Joueur>();
        private int numeroJoueurEnCours;
        private int numeroTour;
        private int degatLuneDeSang = 1;
        private bool estEnCours;
        private bool estFinie;
        private int niveauOccupation;

        public Pioche[] Pioches { get; } = { new Pioche("ATTAQUE"), new Pioche("DEFENSE"), new Pioche("SAVOIR") };
        public Monstre[] Monstres { get; } = { new Monstre(), new Monstre(), new Monstre() };
        public Cycle Cycle { get; } = new Cycle();
        public IReadOnlyList<Joueur> Joueurs => joueurs;
        public int NumeroJoueurEnCours { get { return numeroJoueurEnCours; } private set { Modifier(ref numeroJoueurEnCours, value); } }
        public int NumeroTour { get { return numeroTour; } private set { Modifier(ref numeroTour, value); } }
        public int DegatLuneDeSang { get { return degatLuneDeSang; } private set { Modifier(ref degatLuneDeSang, value); } }
        public bool EstEnCours { get { return estEnCours; } private set { Modifier(ref estEnCours, value); } }
        public bool EstFinie { get { return estFinie; } private set { Modifier(ref estFinie, value); } }
        public bool EstLuneDeSang => Cycle.EstLuneDeSang;

        /// <summary>
        /// Monte tant que la fenêtre anime : rien ne se joue pendant ce temps
        /// </summary>
        public int NiveauOccupation { get { return niveauOccupation; } set { Modifier(ref niveauOccupation, value); } }

        /// <summary>
        /// Les vivants d'abord, puis les morts du dernier au premier
        /// </summary>
        public List<Joueur> Classement => joueurs.Where(j => j.EstVivant).Concat(Enumerable.Reverse(morts)).ToList();

        /// <summary>
        /// Ajoute un joueur avant le début de la partie
        /// </summary>
        public void AjouterJoueur(string nom)
        {
            if (EstEnCours || EstFinie)
                throw new HTS_Exception("Inscription", "La partie a déjà commencé.");
            if (joueurs.Count >= NOMBRE_JOUEURS_MAX)
                throw new HTS_Exception("Inscription", "La partie est complète.");
            joueurs.Add(new Joueur(nom, joueurs.Count));
            Notifier("NouveauJoueur");
        }

        /// <summary>
        /// Débute la partie : tour 1, période 0, au joueur 0
        /// </summary>
        public void DebuterPartie()
        {
            if (EstEnCours || EstFinie)
                throw new HTS_Exception("Début", "La partie a déjà commencé.");
            if (joueurs.Count < 2)
                throw new HTS_Exception("Début", "Il faut au moins deux joueurs.");
            EstEnCours = true;
            NumeroTour = 1;
            NumeroJoueurEnCours = 0;
            Notifier("DebutPartie");
            ChangerPeriode(0);
            Notifier("JoueurEnCours");
        }

        /// <summary>
        /// Donne une carte de la pioche à la cible, ou au joueur en cours pour -1
        /// </summary>
        public void Piocher(int numeroPioche, int numeroCible)
        {
            VerifierCoup();
            if (numeroPioche < 0 || numeroPioche >= Pioches.Length)
                throw new HTS_Exception("Pioche", "Cette pioche n'existe pas.");
            if (numeroCible == -1)
                numeroCible = NumeroJoueurEnCours;
            if (numeroCible < 0 || numeroCible >= joueurs.Count || !joueurs[numeroCible].EstVivant)
                throw new HTS_Exception("Pioche", "Cette cible n'est pas un joueur vivant.");
            joueurs[numeroCible].AjouterCarte(Pioches[numeroPioche].Type);
            PasserTour();
        }

        /// <summary>
        /// Le joueur en cours joue une carte de sa main
        /// </summary>
        public void UtiliserCarte(string type)
        {
            VerifierCoup();
            joueurs[NumeroJoueurEnCours].UtiliserCarte(type);
            PasserTour();
        }

        /// <summary>
        /// Le joueur en cours frappe un monstre de toute son attaque
        /// </summary>
        public void AttaquerMonstre(int numero)
        {
            VerifierCoup();
            if (numero < 0 || numero >= Monstres.Length)
                throw new HTS_Exception("Attaque", "Ce monstre n'existe pas.");
            Monstre monstre = Monstres[numero];
            Joueur chasseur = joueurs[NumeroJoueurEnCours];
            if (monstre.PointsDeVie == 0)
                throw new HTS_Exception("Attaque", "Ce monstre est déjà mort.");
            if (chasseur.PointsAttaque == 0)
                throw new HTS_Exception("Attaque", "Vous n'avez aucun point d'attaque.");
            if (chasseur.PointsSavoir < monstre.PointsSavoir)
                throw new HTS_Exception("Attaque", "Vous n'en savez pas assez sur ce monstre.");
            monstre.Blesser(chasseur.PointsAttaque);
            if (monstre.PointsDeVie == 0)
                chasseur.PointsVie += monstre.PointsSavoir;
            PasserTour();
        }

        /// <summary>
        /// Lune de sang : les monstres sont remplacés
        /// </summary>
        public void MangerMonstres()
        {
            foreach (Monstre monstre in Monstres)
                monstre.Generer();
        }

        /// <summary>
        /// Lune de sang : chaque vivant perd les dégâts moins sa défense
        /// </summary>
        public void BlesserJoueurs()
        {
            int nombreMorts = morts.Count;
            foreach (Joueur joueur in joueurs.Where(j => j.EstVivant).ToList())
            {
                joueur.Blesser(DegatLuneDeSang);
                if (!joueur.EstVivant)
                    morts.Add(joueur);
            }
            if (morts.Count > nombreMorts)
                ApresDeces();
        }

        /// <summary>
        /// Lune de sang : retour à la période 0, le cycle suivant frappe plus fort
        /// </summary>
        public void FinDuCycle()
        {
            DegatLuneDeSang++;
            ChangerPeriode(0);
        }

        /// <summary>
        /// Tue un joueur vivant ; tout autre numéro est ignoré
        /// </summary>
        public void TuerJoueur(int numero)
        {
            if (numero < 0 || numero >= joueurs.Count || !joueurs[numero].EstVivant)
                return;
            joueurs[numero].Tuer();
            morts.Add(joueurs[numero]);
            ApresDeces();
        }

        /// <summary>
        /// Refuse un coup hors partie ou pendant la lune de sang
        /// </summary>
        private void VerifierCoup()
        {
            if (!EstEnCours)
                throw new HTS_Exception("Coup", "Aucune partie n'est en cours.");
            if (EstLuneDeSang)
                throw new HTS_Exception("Coup", "La lune de sang est levée.");
        }

        /// <summary>
        /// Finit la partie s'il reste au plus un vivant, sinon passe le tour d'un joueur mort
        /// </summary>
        private void ApresDeces()
        {
            Notifier(nameof(Classement));
            if (!EstEnCours)
                return;
            if (joueurs.Count(j => j.EstVivant) <= 1)
            {
                EstEnCours = false;
                EstFinie = true;
            }
            else if (!joueurs[NumeroJoueurEnCours].EstVivant)
            {
                PasserTour();
            }
        }

        /// <summary>
        /// Donne la main au vivant suivant ; un tour complet fait avancer le cycle
        /// </summary>
        private void PasserTour()
        {
            int suivant = NumeroJoueurEnCours;
            do
            {
                suivant = (suivant + 1) % joueurs.Count;
            } while (!joueurs[suivant].EstVivant);
            bool nouveauTour = suivant <= NumeroJoueurEnCours;
            NumeroJoueurEnCours = suivant;
            if (nouveauTour)
            {
                NumeroTour++;
                ChangerPeriode(Cycle.PeriodeActuelle + 1);
            }
            Notifier("JoueurEnCours");
        }

        /// <summary>
        /// Passe le cycle à la période donnée
        /// </summary>
        private void ChangerPeriode(int periode)
        {
            Cycle.PeriodeActuelle = periode;
            Notifier(nameof(EstLuneDeSang));
            Notifier("NouvellePeriode");
        }
    }
}
