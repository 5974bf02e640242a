using HuntToSurvive_IHM.Ecrans;
using HuntToSurvive_IHM.Ecrans.Realisations;
using HuntToSurvive_VM.Ressources;
using System;
using System.Windows;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Animation;

namespace HuntToSurvive_IHM
{
    public partial class MainWindow : Window, IChangementEcran
    {
        /// <summary>
        /// Stays null until the first screen is shown. ChangerEcran relies on that to skip the
        /// fade, and the key and closing handlers check it.
        /// </summary>
        private Ecran ecran = null;

        public MainWindow()
        {
            InitializeComponent();

            // Définition de la taille de la fenêtre
            Width = SystemParameters.PrimaryScreenWidth * 80 / 100;
            Height = SystemParameters.PrimaryScreenHeight * 80 / 100;

            // Définition de l'icone
            Icon = ImagesManager.GetImage("ICON");

            // The first screen is added without a fade-out. FadePanel starts fully opaque in the
            // XAML, and the screen's Loaded handler calls FadeIn to reveal it.
            ChangerEcran(new EcranAccueil(this));
        }

        /// <summary>
        /// Permet de déterminer l'écran à afficher
        /// </summary>
        /// <param name="nouvelEcran">Ecran à afficher</param>
        private void SwitchEcran(Ecran nouvelEcran)
        {
            ecran = nouvelEcran;
            GridEcran.Children.Clear();
            GridEcran.Children.Add(nouvelEcran);
        }

        /// <summary>
        /// Permet d'assombrir l'écran
        /// </summary>
        /// <param name="nouvelEcran">Ecran à afficher quand l'écran est caché</param>
        private void FadeOut(Ecran nouvelEcran)
        {
            // The panel covers GridEcran, so this blocks clicks during the transition.
            // Window_KeyDown also treats this flag as "transition running" and stops forwarding
            // keys.
            FadePanel.IsHitTestVisible = true;
            DoubleAnimation fadeOut = new DoubleAnimation
            {
                From = 0,
                To = 1,
                Duration = TimeSpan.FromMilliseconds(1000)
            };
            // The swap waits until the panel is fully opaque, so the change is never visible. The
            // new screen's Loaded then starts FadeIn.
            fadeOut.Completed += (s, b) => SwitchEcran(nouvelEcran);
            FadePanel.BeginAnimation(OpacityProperty, fadeOut);
        }

        /// <summary>
        /// Permet d'afficher l'écran
        /// </summary>
        public void FadeIn()
        {
            // Input is re-enabled as soon as the fade-in starts, not when it ends.
            FadePanel.IsHitTestVisible = false;
            DoubleAnimation fadeIn = new DoubleAnimation
            {
                From = 1,
                To = 0,
                Duration = TimeSpan.FromMilliseconds(1000)
            };
            FadePanel.BeginAnimation(OpacityProperty, fadeIn);
        }

        /// <summary>
        /// Permet de fermer l'écran actuel et de passer à l'autre écran
        /// </summary>
        /// <param name="nouvelEcran">Ecran à afficher</param>
        public void ChangerEcran(Ecran nouvelEcran)
        {
            // On vérifie que le premier écran affiché n'est pas celui-ci
            if (ecran != null)
            {
                // Fermeture de l'écran actuel
                ecran.Fermeture();
                // The closed screen is not closed again if the window closes during the fade.
                ecran = nouvelEcran;

                // Changement d'écran
                FadeOut(nouvelEcran);
                // Returns so the new screen is not added now; FadeOut adds it when the animation
                // completes.
                return;
            }

            // Affichage du premier écran
            SwitchEcran(nouvelEcran);
        }

        /// <summary>
        /// Affiche un nuage gris sur la fenetre
        /// </summary>
        public void Desactiver()
        {
            FadePanel.Background = new SolidColorBrush(Colors.DarkGray);
            // Removes any running or held animation. Otherwise the animated value would override
            // the Opacity set below.
            FadePanel.BeginAnimation(OpacityProperty, null);
            FadePanel.Opacity = 0.7;
        }

        /// <summary>
        /// Permet de retirer le nuage gris de la fenetre
        /// </summary>
        public void Activer()
        {
            // Restores the panel colour from the XAML so later fades use it again.
            FadePanel.Background = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#121212"));
            FadePanel.BeginAnimation(OpacityProperty, null);
            FadePanel.Opacity = 0;
        }

        /// <summary>
        /// Permet de gérer les inputs dans la fenetre
        /// </summary>
        /// <param name="sender">Object de l'event</param>
        /// <param name="e">Objet de l'event</param>
        private void Window_KeyDown(object sender, KeyEventArgs e)
        {
            // On vérifie qu'un écran est affiché et que la fenetre n'est pas désactivé
            if (ecran != null && !FadePanel.IsHitTestVisible)
            {
                // On envoie la touche à l'écran
                ecran.OnKeyPress(e.Key);
            }
        }

        /// <summary>
        /// Permet de gérer la fermeture de la fenetre
        /// </summary>
        /// <param name="sender">Object de l'event</param>
        /// <param name="e">Objet de l'event</param>
        private void Fenetre_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // On vérifie qu'un écran est affiché
            if (ecran != null)
            {
                // On appele l'évènement de fermeture de l'écran
                ecran.Fermeture();
            }
        }
    }
}
