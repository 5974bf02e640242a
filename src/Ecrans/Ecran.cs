using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace HuntToSurvive_IHM.Ecrans
{
    /// <summary>
    /// Template d'un écran
    /// </summary>
    public abstract class Ecran : UserControl
    {
        // Fenetre sur laquelle on pourra demander un changement d'écran
        private IChangementEcran fenetre;
        public IChangementEcran Fenetre { get { return fenetre; } }
        public Ecran(IChangementEcran fenetre)
        {
            this.fenetre = fenetre;
            // Without a window, nothing calls FadeIn when the screen loads.
            if (this.fenetre != null)
            {
                // Loaded fires once SwitchEcran puts the screen in the visual tree, so the fade-in
                // starts only after the screen is in place.
                Loaded += (s, e) =>
                {
                    this.fenetre.FadeIn();
                };
            }
        }

        /// <summary>
        /// Permet détecter un input clavier
        /// </summary>
        /// <param name="key">Touche détecté</param>
        public virtual void OnKeyPress(Key key) { }

        /// <summary>
        /// Permet de gérer la fermeture de l'écran
        /// </summary>
        public virtual void Fermeture() { }
    }
}
