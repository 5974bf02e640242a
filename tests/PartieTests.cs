/*
 * Exercises the game rules of Partie through its public calls: joining and starting, drawing for
 * oneself or for a target, playing cards, hunting a monster, the blood-moon steps, killing players
 * and the final ranking. NouvellePartie builds a started game whose players are numbered in join
 * order. Ecouter records every PropertyChanged name, so a test can check which notifications a
 * call raised and in what order. GenerateurProcedural is static and its seed is shared, so the
 * assembly attribute turns off parallel runs and one test's SetSeed cannot change the monsters
 * another test creates.
 */
using System.Collections.Generic;
using System.Linq;
using HuntToSurvive_Exception;
using HuntToSurvive_METIER;
using HuntToSurvive_METIER.Outils;

// Le générateur est statique : les tests qui créent des parties ne tournent pas en parallèle
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace HuntToSurvive_Tests
{
    public class PartieTests
    {
        /// <summary>
        /// Une partie débutée avec le nombre de joueurs donné
        /// </summary>
        public static Partie NouvellePartie(int nombreJoueurs)
        {
            // Players are named J0, J1 and so on and get Numero i in join order; DebuterPartie is
            // then called, so the count must be one the game accepts for a start, which rules out
            // a single player.
            Partie partie = new Partie();
            for (int i = 0; i < nombreJoueurs; i++)
                partie.AjouterJoueur("J" + i);
            partie.DebuterPartie();
            return partie;
        }

        /// <summary>
        /// Les noms signalés par un objet
        /// </summary>
        private static List<string> Ecouter(System.ComponentModel.INotifyPropertyChanged objet)
        {
            // The handler stays attached as long as the object lives and the list keeps growing,
            // so callers clear it or count only the names they care about.
            List<string> noms = new List<string>();
            objet.PropertyChanged += (s, e) => noms.Add(e.PropertyName);
            return noms;
        }

        [Fact]
        public void InscriptionEtDebutAvecLeursRefus()
        {
            Partie partie = new Partie();
            List<string> signaux = Ecouter(partie);
            partie.AjouterJoueur("Alfred");
            // A single player is not enough to start, and the call throws HTS_Exception.
            Assert.Throws<HTS_Exception>(() => partie.DebuterPartie());
            for (int i = 1; i < 4; i++)
                partie.AjouterJoueur("J" + i);
            // Four players fill the game, so a fifth join throws; the refused join raises no
            // NouveauJoueur, which leaves the count at four.
            Assert.Throws<HTS_Exception>(() => partie.AjouterJoueur("Cinquième"));
            Assert.Equal(4, signaux.Count(s => s == "NouveauJoueur"));
            Assert.Equal(new[] { 0, 1, 2, 3 }, partie.Joueurs.Select(j => j.Numero));
            Assert.Equal(10, partie.Joueurs[3].PointsVie);
            // Before the start every player has 10 life and the cycle sits at period -1.
            Assert.Equal(-1, partie.Cycle.PeriodeActuelle);

            signaux.Clear();
            partie.DebuterPartie();
            // Other notifications may come in between, so only these three names are kept and
            // their order checked.
            Assert.Equal(new[] { "DebutPartie", "NouvellePeriode", "JoueurEnCours" },
                signaux.Where(s => s == "DebutPartie" || s == "NouvellePeriode" || s == "JoueurEnCours"));
            Assert.True(partie.EstEnCours);
            Assert.Equal(1, partie.NumeroTour);
            Assert.Equal(0, partie.Cycle.PeriodeActuelle);
            Assert.Equal(0, partie.NumeroJoueurEnCours);
            Assert.Throws<HTS_Exception>(() => partie.DebuterPartie());
            // Drawing in a game that never started throws as well.
            Assert.Throws<HTS_Exception>(() => new Partie().Piocher(0, -1));
            // Une partie pleine et débutée refuse d'abord parce qu'elle a commencé
            Assert.Equal("La partie a déjà commencé.", Assert.Throws<HTS_Exception>(() => partie.AjouterJoueur("Tard")).Message);
        }

        [Fact]
        public void PiocherPourSoiEtPourUneCible()
        {
            Partie partie = NouvellePartie(3);
            // Target -1 means drawing for oneself: pile 0 gives player 0 an attack card and passes
            // the turn to player 1.
            partie.Piocher(0, -1);
            Assert.Equal(1, partie.Joueurs[0].CarteAttaque);
            Assert.Equal(1, partie.NumeroJoueurEnCours);
            // Player 1, now current, draws from pile 2 with target 0, so the knowledge card goes
            // to player 0 and not to the drawer.
            partie.Piocher(2, 0);
            Assert.Equal(1, partie.Joueurs[0].CarteSavoir);
            Assert.Equal(0, partie.Joueurs[1].CarteSavoir);

            // A dead player is not a valid target, and target 3 or pile 3 is out of range with
            // three players; none of the refusals moves the turn away from player 2.
            partie.TuerJoueur(0);
            Assert.Throws<HTS_Exception>(() => partie.Piocher(0, 0));
            Assert.Throws<HTS_Exception>(() => partie.Piocher(0, 3));
            Assert.Throws<HTS_Exception>(() => partie.Piocher(3, -1));
            Assert.Equal(2, partie.NumeroJoueurEnCours);
        }

        [Fact]
        public void UtiliserUneCarteEtAucuneEnMain()
        {
            Partie partie = NouvellePartie(2);
            // Player 0 takes a defense card from pile 1 and player 1 an attack card, which puts
            // the turn back with player 0 for UtiliserCarte.
            partie.Piocher(1, -1);
            partie.Piocher(0, -1);
            partie.UtiliserCarte("DEFENSE");
            Assert.Equal(0, partie.Joueurs[0].CarteDefense);
            Assert.Equal(1, partie.Joueurs[0].PointsDefense);
            Assert.Equal(1, partie.NumeroJoueurEnCours);
            // Player 1 holds no knowledge card and MAGIE names no card; both calls throw and the
            // turn stays with player 1.
            Assert.Throws<HTS_Exception>(() => partie.UtiliserCarte("SAVOIR"));
            Assert.Throws<HTS_Exception>(() => partie.UtiliserCarte("MAGIE"));
            Assert.Equal(1, partie.NumeroJoueurEnCours);
        }

        [Fact]
        public void ChasserUnMonstreJusquaZeroSoigneLeChasseur()
        {
            Partie partie = NouvellePartie(2);
            Joueur chasseur = partie.Joueurs[0];
            Monstre monstre = partie.Monstres[0];
            List<string> signaux = Ecouter(monstre);
            // Sans attaque, puis sans assez de savoir, puis un monstre qui n'existe pas
            Assert.Throws<HTS_Exception>(() => partie.AttaquerMonstre(0));
            // Player 0 draws attack, player 1 gives player 0 an attack card, player 0 plays it,
            // then player 1 gives knowledge, so player 0 is current again with attack points but
            // not enough knowledge.
            partie.Piocher(0, -1);
            partie.Piocher(0, 0);
            partie.UtiliserCarte("ATTAQUE");
            partie.Piocher(2, 0);
            Assert.Throws<HTS_Exception>(() => partie.AttaquerMonstre(0));
            Assert.Throws<HTS_Exception>(() => partie.AttaquerMonstre(3));
            // Refused attacks do not pass the turn.
            Assert.Equal(0, partie.NumeroJoueurEnCours);

            // Le joueur 1 donne au chasseur du savoir, puis de l'attaque
            int vieAvant = 0;
            // The cap of 100 steps is a guard, and each step makes the move the current state
            // calls for. Player 1 gives knowledge until the hunter's points plus cards reach 3,
            // then gives attack. The hunter plays knowledge first, then attack up to 4 points,
            // draws knowledge for itself while below 3, and otherwise attacks monster 0. Blood
            // moons are passed through with the window's three steps.
            for (int i = 0; i < 100 && monstre.PointsDeVie > 0; i++)
            {
                if (partie.EstLuneDeSang)
                    TraverserLuneDeSang(partie);
                else if (partie.NumeroJoueurEnCours == 1)
                    partie.Piocher(chasseur.PointsSavoir + chasseur.CarteSavoir < 3 ? 2 : 0, 0);
                else if (chasseur.CarteSavoir > 0)
                    partie.UtiliserCarte("SAVOIR");
                else if (chasseur.CarteAttaque > 0 && chasseur.PointsAttaque < 4)
                    partie.UtiliserCarte("ATTAQUE");
                else if (chasseur.PointsSavoir < 3)
                    partie.Piocher(2, -1);
                else
                {
                    // Life is saved just before each attack, so after the killing blow the heal
                    // can be measured from there.
                    vieAvant = chasseur.PointsVie;
                    int pointsAvant = monstre.PointsDeVie;
                    partie.AttaquerMonstre(0);
                    Assert.Equal(chasseur.PointsAttaque, monstre.DernierDegat);
                    // Damage equals the hunter's attack points and life stops at zero: a monster
                    // with 3 life hit for 4 ends at 0, not -1.
                    Assert.Equal(System.Math.Max(0, pointsAvant - chasseur.PointsAttaque), monstre.PointsDeVie);
                }
            }
            Assert.Equal(0, monstre.PointsDeVie);
            // The kill heals the hunter by the monster's knowledge points, counted from its life
            // just before the last attack.
            Assert.Equal(vieAvant + monstre.PointsSavoir, chasseur.PointsVie);
            Assert.Contains("DernierDegat", signaux);
            // Un monstre mort est refusé avant le manque d'attaque du joueur 1
            Assert.Equal("Ce monstre est déjà mort.", Assert.Throws<HTS_Exception>(() => partie.AttaquerMonstre(0)).Message);
        }

        /// <summary>
        /// Joue la part de la fenêtre pendant la lune de sang
        /// </summary>
        private static void TraverserLuneDeSang(Partie partie)
        {
            // Monsters eat first, then players are wounded, then the cycle ends.
            partie.MangerMonstres();
            partie.BlesserJoueurs();
            partie.FinDuCycle();
        }

        [Fact]
        public void UnCycleMeneALaLuneDeSangEtSesTroisEtapes()
        {
            Partie partie = NouvellePartie(2);
            // Each full round of both players moves the period up by one, so after two rounds it
            // is 2, and the third round ends on the blood moon with NumeroTour at 4.
            partie.Piocher(1, -1);
            partie.Piocher(0, -1);
            partie.UtiliserCarte("DEFENSE");
            partie.Piocher(0, -1);
            Assert.Equal(2, partie.Cycle.PeriodeActuelle);
            Assert.False(partie.EstLuneDeSang);
            partie.Piocher(0, -1);
            partie.Piocher(0, -1);
            Assert.True(partie.EstLuneDeSang);
            Assert.Equal(4, partie.NumeroTour);
            // While the blood moon lasts, drawing and playing cards are refused until its steps
            // have run.
            Assert.Throws<HTS_Exception>(() => partie.Piocher(0, -1));
            Assert.Throws<HTS_Exception>(() => partie.UtiliserCarte("ATTAQUE"));

            // The copy lets the test check that MangerMonstres keeps the same monster objects in
            // the same order.
            Monstre[] monstres = partie.Monstres.ToArray();
            List<string> signaux = Ecouter(monstres[1]);
            partie.MangerMonstres();
            Assert.Equal(monstres, partie.Monstres);
            Assert.Contains("PointsSavoir", signaux);
            // After eating, each monster's life lies between two and four times its knowledge: 2
            // knowledge gives 4 to 8 life.
            Assert.All(monstres, m => Assert.InRange(m.PointsDeVie, 2 * m.PointsSavoir, 4 * m.PointsSavoir));

            List<string> blesse = Ecouter(partie.Joueurs[1]);
            partie.BlesserJoueurs();
            // Player 0, who played a defense card earlier, keeps 10 life, while player 1 drops
            // from 10 to 9 and raises LuneDeSang.
            Assert.Equal(10, partie.Joueurs[0].PointsVie);
            Assert.Equal(9, partie.Joueurs[1].PointsVie);
            Assert.Contains("LuneDeSang", blesse);

            partie.FinDuCycle();
            // Ending the cycle puts the period back at 0 and leaves DegatLuneDeSang at 2.
            Assert.Equal(0, partie.Cycle.PeriodeActuelle);
            Assert.Equal(2, partie.DegatLuneDeSang);
            // Play starts again with player 0, whose draw brings it to two attack cards.
            partie.Piocher(0, -1);
            Assert.Equal(2, partie.Joueurs[0].CarteAttaque);
        }

        [Fact]
        public void TuerJoueurIgnoreLesAutresNumerosEtPasseLeTour()
        {
            Partie partie = NouvellePartie(3);
            List<string> signaux = Ecouter(partie.Joueurs[0]);
            // Killing raises PointsVie and then Tue, and passes the turn on from the dead current
            // player.
            partie.TuerJoueur(0);
            Assert.Equal(0, partie.Joueurs[0].PointsVie);
            Assert.Equal(new[] { "PointsVie", "Tue" }, signaux);
            Assert.Equal(1, partie.NumeroJoueurEnCours);
            // Killing a player who is already dead, or a number outside 0 to 2, raises nothing and
            // does not end the game.
            partie.TuerJoueur(0);
            partie.TuerJoueur(-1);
            partie.TuerJoueur(7);
            Assert.Equal(2, signaux.Count);
            Assert.True(partie.EstEnCours);
            // Le tour revient au joueur 1 sans passer par le mort
            partie.Piocher(0, -1);
            partie.Piocher(0, -1);
            Assert.Equal(1, partie.NumeroJoueurEnCours);
            // The round wraps from player 2 back to player 1, and NumeroTour goes up to 2.
            Assert.Equal(2, partie.NumeroTour);
        }

        [Fact]
        public void LaFinEtLeClassement()
        {
            Partie partie = NouvellePartie(4);
            // The game goes on while two players are alive, and the third death ends it.
            partie.TuerJoueur(1);
            partie.TuerJoueur(3);
            Assert.True(partie.EstEnCours);
            partie.TuerJoueur(0);
            Assert.False(partie.EstEnCours);
            Assert.True(partie.EstFinie);
            // The survivor ranks first, then the dead in reverse order of death: 0 died last, then
            // 3, then 1.
            Assert.Equal(new[] { 2, 0, 3, 1 }, partie.Classement.Select(j => j.Numero));
            Assert.Throws<HTS_Exception>(() => partie.Piocher(0, -1));
            Assert.Throws<HTS_Exception>(() => partie.DebuterPartie());
        }

        [Fact]
        public void UneMemeGraineDonneLesMemesMonstres()
        {
            // The same seed must give the same life and knowledge pair for each monster of a new
            // Partie; the seed is reset afterwards so later tests do not inherit it.
            GenerateurProcedural.SetSeed("lune");
            int[] premiers = new Partie().Monstres.SelectMany(m => new[] { m.PointsDeVie, m.PointsSavoir }).ToArray();
            GenerateurProcedural.SetSeed("lune");
            int[] seconds = new Partie().Monstres.SelectMany(m => new[] { m.PointsDeVie, m.PointsSavoir }).ToArray();
            GenerateurProcedural.SetSeed("");
            Assert.Equal(premiers, seconds);
            // Les mêmes valeurs d'une exécution à l'autre
            Assert.Equal(new[] { 6, 2, 6, 3, 2, 1 }, premiers);
        }
    }
}
