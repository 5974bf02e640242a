/*
 * Drives the Reseau server with real TCP clients on the loopback address to check its line
 * protocol: BIENVENUE with the seat number on joining, ERREUR for refusals, JOUER sent to the
 * current player, OK after a valid move, and FIN at the end. Each test gets a fresh Partie and a
 * server that is already waiting for connections, and Dispose calls FinPartie afterwards.
 * Connecter sends the name as the first line and sets a five-second read timeout, so a missing
 * reply fails the test instead of hanging it.
 */
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using HuntToSurvive_METIER;
using HuntToSurvive_RESEAU;

namespace HuntToSurvive_Tests
{
    public class ReseauTests : IDisposable
    {
        private readonly Partie partie = new Partie();
        private readonly Reseau reseau;

        public ReseauTests()
        {
            reseau = new Reseau(partie);
            reseau.DebutAttenteConnexion();
        }

        public void Dispose()
        {
            reseau.FinPartie();
        }

        /// <summary>
        /// Un client IA qui se connecte et envoie son nom
        /// </summary>
        private static (TcpClient client, StreamReader lecteur, StreamWriter ecrivain) Connecter(string nom)
        {
            TcpClient client = new TcpClient();
            client.Connect(IPAddress.Loopback, Reseau.PORT);
            NetworkStream flux = client.GetStream();
            flux.ReadTimeout = 5000;
            // UTF8Encoding(false) writes no byte order mark ahead of the name, and AutoFlush sends
            // each line at once.
            var connexion = (client, new StreamReader(flux, Encoding.UTF8), new StreamWriter(flux, new UTF8Encoding(false)) { AutoFlush = true });
            connexion.Item3.WriteLine(nom);
            return connexion;
        }

        [Fact]
        public void LesClientsRejoignentJusquaQuatre()
        {
            // Seats are handed out in join order from 0 to 3; the fifth client gets an error, then
            // its connection is closed, which ReadLine reports as null.
            for (int i = 0; i < 4; i++)
                Assert.Equal("BIENVENUE " + i, Connecter("IA" + i).lecteur.ReadLine());
            var refuse = Connecter("Cinquième");
            Assert.Equal("ERREUR La partie est complète.", refuse.lecteur.ReadLine());
            Assert.Null(refuse.lecteur.ReadLine());
            Assert.Equal("IA3", partie.Joueurs[3].Nom);
        }

        [Fact]
        public void LeJoueurEnCoursJoueSesCoups()
        {
            var premier = Connecter("Alfred");
            Assert.Equal("BIENVENUE 0", premier.lecteur.ReadLine());
            var second = Connecter("Béatrice");
            Assert.Equal("BIENVENUE 1", second.lecteur.ReadLine());
            partie.NiveauOccupation = 1;
            partie.DebuterPartie();
            reseau.FinAttenteConnexion();
            // Personne n'est interrogé tant que la fenêtre anime
            Thread.Sleep(300);
            // No bytes after 300 ms show that no JOUER was sent while NiveauOccupation was 1;
            // setting it to 0 lets the server ask player 0.
            Assert.Equal(0, premier.client.Available);
            partie.NiveauOccupation = 0;

            string etat = string.Join(" ", partie.Monstres[0].PointsDeVie, partie.Monstres[0].PointsSavoir,
                partie.Monstres[1].PointsDeVie, partie.Monstres[1].PointsSavoir, partie.Monstres[2].PointsDeVie, partie.Monstres[2].PointsSavoir);
            // The JOUER line ends with each monster's life and knowledge in index order, rebuilt
            // here as etat.
            Assert.Equal("JOUER 0 1 2 10 0 0 0 0 0 0 10 0 0 0 0 0 0 3 " + etat, premier.lecteur.ReadLine());
            premier.ecrivain.WriteLine("PIOCHER 0 -1");
            Assert.Equal("OK", premier.lecteur.ReadLine());
            Assert.Equal(1, partie.Joueurs[0].CarteAttaque);

            Assert.StartsWith("JOUER 1 1 2 10 0 0 0 1 0 0 10 ", second.lecteur.ReadLine());
            second.ecrivain.WriteLine("ATTAQUER 0");
            // Each refusal, whether it breaks a game rule or is a badly formed line, gets an
            // ERREUR followed by a new JOUER to the same player, so the turn does not move.
            Assert.Equal("ERREUR Vous n'avez aucun point d'attaque.", second.lecteur.ReadLine());
            Assert.StartsWith("JOUER 1 ", second.lecteur.ReadLine());
            second.ecrivain.WriteLine("PIOCHER x");
            Assert.StartsWith("ERREUR ", second.lecteur.ReadLine());
            Assert.StartsWith("JOUER 1 ", second.lecteur.ReadLine());
            second.ecrivain.WriteLine("UTILISER ATTAQUE");
            Assert.StartsWith("ERREUR ", second.lecteur.ReadLine());
            Assert.StartsWith("JOUER 1 ", second.lecteur.ReadLine());
            Assert.Equal(1, partie.NumeroJoueurEnCours);
        }

        [Fact]
        public void UnClientQuiPartEstTueEtLaFinEstAnnoncee()
        {
            var clients = new[] { Connecter("A"), Connecter("B"), Connecter("C") };
            foreach (var c in clients)
                Assert.StartsWith("BIENVENUE ", c.lecteur.ReadLine());
            partie.DebuterPartie();
            reseau.FinAttenteConnexion();

            Assert.StartsWith("JOUER 0 ", clients[0].lecteur.ReadLine());
            // Closing a client kills its player and sends the turn to the next one; when only one
            // player is left alive, that client receives FIN.
            clients[0].client.Close();
            Assert.StartsWith("JOUER 1 ", clients[1].lecteur.ReadLine());
            Assert.Equal(0, partie.Joueurs[0].PointsVie);
            Assert.True(partie.EstEnCours);
            clients[1].client.Close();
            Assert.Equal("FIN", clients[2].lecteur.ReadLine());
            Assert.True(partie.EstFinie);
        }

        [Fact]
        public void FinPartieFermeLesConnexions()
        {
            var client = Connecter("A");
            Assert.Equal("BIENVENUE 0", client.lecteur.ReadLine());
            // FinPartie closes open connections, which the client sees as the end of the stream,
            // and stops accepting new ones, so a new connection attempt throws SocketException.
            reseau.FinPartie();
            Assert.Null(client.lecteur.ReadLine());
            Assert.Throws<SocketException>(() => Connecter("B"));
        }
    }
}
