using System;
using HuntToSurvive_Exception;

namespace HuntToSurvive_METIER
{
    /// <summary>
    /// Un joueur, ses points et les cartes de sa main
    /// </summary>
    public class Joueur : ObjetObservable
    {
        private int pointsVie = 10;
        private int pointsAttaque;
        private int pointsDefense;
        private int pointsSavoir;
        private int carteAttaque;
        private int carteDefense;
        private int carteSavoir;

        public string Nom { get; }
        public int Numero { get; }
        public int PointsVie { get { return pointsVie; } internal set { Modifier(ref pointsVie, value); } }
        public int PointsAttaque { get { return pointsAttaque; } private set { Modifier(ref pointsAttaque, value); } }
        public int PointsDefense { get { return pointsDefense; } private set { Modifier(ref pointsDefense, value); } }
        public int PointsSavoir { get { return pointsSavoir; } private set { Modifier(ref pointsSavoir, value); } }
        public int CarteAttaque { get { return carteAttaque; } private set { Modifier(ref carteAttaque, value); } }
        public int CarteDefense { get { return carteDefense; } private set { Modifier(ref carteDefense, value); } }
        public int CarteSavoir { get { return carteSavoir; } private set { Modifier(ref carteSavoir, value); } }

        /// <summary>
        /// Vrai tant que le joueur a des points de vie
        /// </summary>
        public bool EstVivant => PointsVie > 0;

        /// <summary>
        /// Constructeur d'un joueur
        /// </summary>
        public Joueur(string nom, int numero)
        {
            Nom = nom;
            Numero = numero;
        }

        /// <summary>
        /// Ajoute à la main une carte du type donné
        /// </summary>
        internal void AjouterCarte(string type)
        {
            switch (type)
            {
                case "ATTAQUE": CarteAttaque++; break;
                case "DEFENSE": CarteDefense++; break;
                case "SAVOIR": CarteSavoir++; break;
            }
        }

        /// <summary>
        /// Joue une carte du type donné : une carte de moins, un point de plus
        /// </summary>
        internal void UtiliserCarte(string type)
        {
            switch (type)
            {
                case "ATTAQUE" when CarteAttaque > 0: CarteAttaque--; PointsAttaque++; break;
                case "DEFENSE" when CarteDefense > 0: CarteDefense--; PointsDefense++; break;
                case "SAVOIR" when CarteSavoir > 0: CarteSavoir--; PointsSavoir++; break;
                case "ATTAQUE":
                case "DEFENSE":
                case "SAVOIR":
                    throw new HTS_Exception("Carte", "Vous n'avez aucune carte de ce type.");
                default:
                    throw new HTS_Exception("Carte", "Ce type de carte n'existe pas.");
            }
        }

        /// <summary>
        /// Les dégâts de la lune de sang, moins la défense
        /// </summary>
        internal void Blesser(int degat)
        {
            PointsVie = Math.Max(0, PointsVie - Math.Max(0, degat - PointsDefense));
            Notifier("LuneDeSang");
        }

        /// <summary>
        /// Tue le joueur sur le coup
        /// </summary>
        internal void Tuer()
        {
            PointsVie = 0;
            Notifier("Tue");
        }
    }
}
