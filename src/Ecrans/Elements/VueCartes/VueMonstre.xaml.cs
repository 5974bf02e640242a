using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using HuntToSurvive_VM.VueModels;
using HuntToSurvive_VM;
using HuntToSurvive_VM.Ressources;

namespace HuntToSurvive_IHM.Ecrans.Elements.VueCartes
{
    /// <summary>
    /// Logique d'interaction pour VueMonstre.xaml
    /// </summary>
    public partial class VueMonstre : UserControl
    {
        /// <summary>
        /// Le modèle associé
        /// </summary>
        private VMMonstre monstre;

        /// <summary>
        /// La partie associée
        /// </summary>
        VMPartie partie;

        /// <summary>
        /// Vrai pendant une animation de dégâts
        /// </summary>
        private bool animationEnCours;

        /// <summary>
        /// Le constructeur de la vue d'un monstre
        /// </summary>
        public VueMonstre(VMMonstre monstre, VMPartie partie)
        {
            this.monstre = monstre;
            this.partie = partie;
            // Subscribed before the view is built; the handler marshals to the UI thread.
            monstre.PropertyChanged += Monstre_PropertyChanged;

            DataContext = this.monstre;
            InitializeComponent();
            // Named elements exist only after InitializeComponent, so images are set after it.
            FondCarte.Source = this.monstre.Image;
            IconPV.Source = ImagesManager.GetImage("ICONVIE");
            IconSavoir.Source = ImagesManager.GetImage("ICONSAVOIR");
            ImageDegat.Source = ImagesManager.GetImage("BLOOD");
            ImageMort.Source = ImagesManager.GetImage("MORT");
        }

        /// <summary>
        /// Lance ou non les animations de dégâts
        /// </summary>
        private void Monstre_PropertyChanged(object? sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            Application.Current.Dispatcher.Invoke(() =>
            {
                // A change of knowledge points refreshes the card image and brings the info back,
                // hiding the death overlay when PointsDeVie is not negative.
                if (e.PropertyName == nameof(monstre.PointsSavoir))
                {
                    FondCarte.Source = monstre.Image;
                    if (monstre.PointsDeVie >= 0)
                    {
                        InfoMonstre.Visibility = Visibility.Visible;
                        PanelMort.Visibility = Visibility.Hidden;
                    }
                        
                }
                else if (e.PropertyName == nameof(monstre.DernierDegat))
                {
                    AnimationDegat();
                }
                
            });
        }

        /// <summary>
        /// L'animation quand le monstre prend un dégât
        /// </summary>
        private void AnimationDegat()
        {
            // Raised once here and lowered in FinAnimationDegat, so it stays above zero while any
            // damage animation runs. A new hit replaces the running animation, whose end never
            // comes, so the counter is not raised again.
            if (!animationEnCours)
            {
                partie.NiveauOccupation++;
                animationEnCours = true;
            }
            DoubleAnimationUsingKeyFrames opacityAnimation = new DoubleAnimationUsingKeyFrames();
            opacityAnimation.KeyFrames.Add(new EasingDoubleKeyFrame(1, KeyTime.FromTimeSpan(TimeSpan.FromSeconds(0.2)))
            {
                EasingFunction = new QuadraticEase { EasingMode = EasingMode.EaseIn }
            });
            // Fades in to full opacity in 0.2 s, then out to 0 at 1 s.
            opacityAnimation.KeyFrames.Add(new EasingDoubleKeyFrame(0, KeyTime.FromTimeSpan(TimeSpan.FromSeconds(1)))
            {
                EasingFunction = new QuadraticEase { EasingMode = EasingMode.EaseOut }
            });


            opacityAnimation.Completed += (s, e) =>
            {
                FinAnimationDegat();
            };

            PanelDegats.BeginAnimation(UIElement.OpacityProperty, opacityAnimation);
        }

        /// <summary>
        /// Affiche l'image de mort le cas échéant
        /// </summary>
        private void FinAnimationDegat()
        {
            animationEnCours = false;
            partie.NiveauOccupation--;
            // The death overlay appears only after the damage animation and only at exactly 0
            // points.
            if (monstre.PointsDeVie == 0)
            {
                PanelMort.Visibility = Visibility.Visible;
            }
        }


    }
}
