using System;
using System.Collections.Concurrent;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using HuntToSurvive_Exception;
using HuntToSurvive_METIER;

namespace HuntToSurvive_RESEAU
{
    /// <summary>
    /// Le serveur TCP que rejoignent les joueurs IA : une ligne de texte UTF-8 par message
    /// </summary>
    public class Reseau
    {
        /// <summary>
        /// Le port d'écoute
        /// </summary>
        public const int PORT = 4242;

        private readonly Partie partie;
        private readonly TcpListener ecoute = new TcpListener(IPAddress.Any, PORT);
        /// <summary>
        /// La connexion de chaque joueur, par numéro
        /// </summary>
        private readonly ConcurrentDictionary<int, (TcpClient client, StreamReader lecteur, StreamWriter ecrivain)> connexions = new();
        private volatile bool termine;

        /// <summary>
        /// Constructeur du serveur d'une partie
        /// </summary>
        public Reseau(Partie partie)
        {
            this.partie = partie;
        }

        /// <summary>
        /// Écoute : chaque client envoie son nom et rejoint la partie
        /// </summary>
        public void DebutAttenteConnexion()
        {
            ecoute.Start();
            Lancer(() =>
            {
                while (true)
                {
                    TcpClient client = ecoute.AcceptTcpClient();
                    Lancer(() => Inscrire(client));
                }
            });
        }

        /// <summary>
        /// Ferme l'écoute et lance la partie
        /// </summary>
        public void FinAttenteConnexion()
        {
            ecoute.Stop();
            Lancer(Jouer);
        }

        /// <summary>
        /// Ferme l'écoute et toutes les connexions, sans attendre la partie
        /// </summary>
        public void FinPartie()
        {
            termine = true;
            ecoute.Stop();
            foreach (var connexion in connexions.Values)
                connexion.client.Close();
        }

        /// <summary>
        /// Lance un fil d'arrière-plan, qu'une erreur de connexion termine sans bruit
        /// </summary>
        private static void Lancer(Action action)
        {
            new Thread(() =>
            {
                try
                {
                    action();
                }
                catch (Exception e) when (ErreurReseau(e))
                {
                }
            }) { IsBackground = true }.Start();
        }

        /// <summary>
        /// Vrai pour une erreur de connexion, d'écoute ou de flux fermé
        /// </summary>
        private static bool ErreurReseau(Exception e)
        {
            return e is IOException || e is SocketException || e is ObjectDisposedException || e is InvalidOperationException;
        }

        /// <summary>
        /// Lit le nom d'un client et l'ajoute à la partie
        /// </summary>
        private void Inscrire(TcpClient client)
        {
            NetworkStream flux = client.GetStream();
            var connexion = (client, lecteur: new StreamReader(flux, Encoding.UTF8), ecrivain: new StreamWriter(flux, new UTF8Encoding(false)) { AutoFlush = true });
            string nom = connexion.lecteur.ReadLine() ?? throw new IOException();
            lock (connexions)
            {
                try
                {
                    partie.AjouterJoueur(nom);
                }
                catch (HTS_Exception e)
                {
                    connexion.ecrivain.WriteLine("ERREUR " + e.Message);
                    client.Close();
                    return;
                }
                int numero = partie.Joueurs.Count - 1;
                connexions[numero] = connexion;
                connexion.ecrivain.WriteLine("BIENVENUE " + numero);
            }
        }

        /// <summary>
        /// Demande son coup au joueur en cours tant que la partie dure, puis envoie FIN à tous
        /// </summary>
        private void Jouer()
        {
            while (partie.EstEnCours && !termine)
            {
                if (partie.NiveauOccupation > 0 || partie.EstLuneDeSang)
                {
                    Thread.Sleep(50);
                    continue;
                }
                int numero = partie.NumeroJoueurEnCours;
                try
                {
                    var connexion = connexions[numero];
                    connexion.ecrivain.WriteLine(Etat(numero));
                    string coup = connexion.lecteur.ReadLine() ?? throw new IOException();
                    connexion.ecrivain.WriteLine(Appliquer(coup));
                }
                catch (Exception e) when (!termine && ErreurReseau(e))
                {
                    partie.TuerJoueur(numero);
                }
            }
            if (termine)
                return;
            foreach (var connexion in connexions.Values)
            {
                try
                {
                    connexion.ecrivain.WriteLine("FIN");
                }
                catch (Exception e) when (ErreurReseau(e))
                {
                }
            }
        }

        /// <summary>
        /// La ligne JOUER : le joueur, les dégâts de la lune de sang, les joueurs et les monstres
        /// </summary>
        private string Etat(int numero)
        {
            return string.Join(" ", new object[] { "JOUER", numero, partie.DegatLuneDeSang, partie.Joueurs.Count }
                .Concat(partie.Joueurs.SelectMany(j => new object[] { j.PointsVie, j.PointsAttaque, j.PointsDefense, j.PointsSavoir, j.CarteAttaque, j.CarteDefense, j.CarteSavoir }))
                .Append(partie.Monstres.Length)
                .Concat(partie.Monstres.SelectMany(m => new object[] { m.PointsDeVie, m.PointsSavoir })));
        }

        /// <summary>
        /// Applique un coup : PIOCHER pioche cible, ATTAQUER monstre ou UTILISER type
        /// </summary>
        private string Appliquer(string coup)
        {
            string[] mots = coup.Split(' ', StringSplitOptions.RemoveEmptyEntries);
            try
            {
                switch (mots.FirstOrDefault())
                {
                    case "PIOCHER" when mots.Length == 3:
                        partie.Piocher(int.Parse(mots[1]), int.Parse(mots[2]));
                        break;
                    case "ATTAQUER" when mots.Length == 2:
                        partie.AttaquerMonstre(int.Parse(mots[1]));
                        break;
                    case "UTILISER" when mots.Length == 2:
                        partie.UtiliserCarte(mots[1]);
                        break;
                    default:
                        return "ERREUR Coup illisible : " + coup;
                }
            }
            catch (Exception e) when (e is FormatException || e is OverflowException)
            {
                return "ERREUR Coup illisible : " + coup;
            }
            catch (HTS_Exception e)
            {
                return "ERREUR " + e.Message;
            }
            return "OK";
        }
    }
}
