using System;
using HuntToSurvive_METIER.Outils;

namespace HuntToSurvive_METIER
{
    /// <summary>
    /// Un monstre que les joueurs chassent
    /// </summary>
    public class Monstre : ObjetObservable
    {
        private int pointsDeVie;
        private int pointsSavoir;
        private int dernierDegat;

        public int PointsDeVie { get { return pointsDeVie; } private set { Modifier(ref pointsDeVie, value); } }
        public int PointsSavoir => pointsSavoir;
        public int DernierDegat => dernierDegat;

        /// <summary>
        /// Constructeur d'un monstre tiré au hasard
        /// </summary>
        public Monstre()
        {
            Generer();
        }

        /// <summary>
        /// Tire de nouveaux points : savoir de 1 à 3, vie de 2 à 4 fois le savoir
        /// </summary>
        internal void Generer()
        {
            int savoir = GenerateurProcedural.Nombre(1, 3);
            PointsDeVie = savoir * GenerateurProcedural.Nombre(2, 4);
            // Signalé même inchangé : la vue y renouvelle la carte du monstre
            pointsSavoir = savoir;
            Notifier(nameof(PointsSavoir));
        }

        /// <summary>
        /// Retire des points de vie, sans passer sous 0
        /// </summary>
        internal void Blesser(int degat)
        {
            PointsDeVie = Math.Max(0, PointsDeVie - degat);
            // Signalé même inchangé : la vue y lance l'animation des dégâts
            dernierDegat = degat;
            Notifier(nameof(DernierDegat));
        }
    }
}
