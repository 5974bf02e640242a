using System.Windows.Media;
using HuntToSurvive_METIER;

namespace HuntToSurvive_VM.VueModels
{
    /// <summary>
    /// La vue-modèle du cycle des périodes
    /// </summary>
    public class VMCycle : ObjetObservable
    {
        private readonly Cycle metier;

        public int PeriodeActuelle => metier.PeriodeActuelle;

        /// <summary>
        /// La couleur de chaque période, la lune de sang en rouge
        /// </summary>
        public Color[] ListeCouleurs { get; } = { Colors.Gold, Colors.DarkOrange, Colors.MidnightBlue, Colors.Red };

        /// <summary>
        /// La couleur du texte sur chaque période
        /// </summary>
        public Color[] ListeCouleursTexte { get; } = { Colors.Black, Colors.Black, Colors.White, Colors.White };

        /// <summary>
        /// Constructeur : relaie les changements du cycle
        /// </summary>
        public VMCycle(Cycle cycle)
        {
            metier = cycle;
            metier.PropertyChanged += (s, e) => Notifier(e.PropertyName);
        }
    }
}
