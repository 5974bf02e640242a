/*
 * Home screen: it loads the logo, background and seed font, turns the two start buttons red on
 * hover and white on leave, and starts a game on a click. Starting applies the typed seed to the
 * procedural generator and builds the game view model. Only the IA choice also creates a network
 * object over that model's business layer. It then asks the window to swap in the main screen.
 */
using HuntToSurvive_IHM.Ecrans.Elements.Outils;
using HuntToSurvive_METIER.Outils;
using HuntToSurvive_RESEAU;
using HuntToSurvive_VM.Ressources;
using HuntToSurvive_VM.VueModels;
using System.Windows.Controls;
using System.Windows.Media;

namespace HuntToSurvive_IHM.Ecrans.Realisations
{
    /// <summary>
    /// Interaction logic for EcranAccueil.xaml
    /// </summary>
    public partial class EcranAccueil : Ecran
    {
        public EcranAccueil(IChangementEcran fenetre) : base(fenetre)
        {
            InitializeComponent();

            ImageLogo.Source = ImagesManager.GetImage("LOGO");
            ImageFond.Source = ImagesManager.GetImage("PAPIERLARGE");

            Seed.FontFamily = FontManager.Get("MAC");

            BoutonIA.MouseEnter += (s, e) => { BoutonIA.Couleur = (SolidColorBrush)new BrushConverter().ConvertFrom("#c70000"); };
            BoutonManuelle.MouseEnter += (s, e) => { BoutonManuelle.Couleur = (SolidColorBrush)new BrushConverter().ConvertFrom("#c70000"); };
            BoutonIA.MouseLeave += (s, e) => { BoutonIA.Couleur = new SolidColorBrush(Colors.White); };
            BoutonManuelle.MouseLeave += (s, e) => { BoutonManuelle.Couleur = new SolidColorBrush(Colors.White); };

            // The IA button passes false (not manual), and the manual button passes true.
            BoutonIA.MouseDown += (s, e) => { Demarrer(false); };
            BoutonManuelle.MouseDown += (s, e) => { Demarrer(true); };
        }

        /// <summary>
        /// Permet de démarrer la partie
        /// </summary>
        /// <param name="manuel">Manuel ou random</param>
        private void Demarrer(bool manuel)
        {
            // The seed is applied before the view model is built, so any generation that building
            // triggers uses the typed seed.
            GenerateurProcedural.SetSeed(Seed.Text);
            VMPartie vueModele = new VMPartie(manuel);
            // Stays null for manual games, and the main screen receives that null.
            Reseau reseau = null;
            if (!manuel)
            {
                reseau = new Reseau(vueModele.Metier);
            }
            // The window closes this screen and fades out before showing the main screen.
            Fenetre.ChangerEcran(new EcranPrincipal(Fenetre, vueModele, reseau));
        }
    }
}
