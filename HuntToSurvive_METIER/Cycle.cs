namespace HuntToSurvive_METIER
{
    /// <summary>
    /// Le cycle des périodes, dont la dernière est la lune de sang
    /// </summary>
    public class Cycle : ObjetObservable
    {
        /// <summary>
        /// Le nombre de périodes d'un cycle
        /// </summary>
        public const int NOMBRE_PERIODES = 4;

        private int periodeActuelle = -1;

        /// <summary>
        /// La période en cours, -1 avant le début de la partie
        /// </summary>
        public int PeriodeActuelle
        {
            get { return periodeActuelle; }
            internal set { Modifier(ref periodeActuelle, value); }
        }

        /// <summary>
        /// Vrai pendant la dernière période
        /// </summary>
        public bool EstLuneDeSang => PeriodeActuelle == NOMBRE_PERIODES - 1;
    }
}
