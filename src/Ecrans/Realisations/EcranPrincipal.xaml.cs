/*
 * Main game screen. The constructor builds a clickable view for each draw pile and monster, plus a
 * cycle view, and outside manual mode starts waiting for network connections. View-model
 * notifications, handled on the UI thread, add a view per new player, reveal the play panels,
 * reset the chosen target, and start the blood-moon sequence. That sequence chains animations: the
 * red background fades in, monsters are eaten during the gaze flash, players are wounded, and
 * after two seconds the cycle ends and the background fades out, with NiveauOccupation raised
 * throughout. Keys start the game, add players, or open the end screen.
 */
namespace HuntToSurvive_IHM.Ecrans.Realisations;

using HuntToSurvive_VM.VueModels;
using HuntToSurvive_IHM.Ecrans.Elements.VueJoueurs;
using HuntToSurvive_IHM.Ecrans.Elements.Outils;
using HuntToSurvive_IHM.Ecrans.Elements.VueCartes;
using HuntToSurvive_IHM.Ecrans.Elements.VueCycles;
using HuntToSurvive_VM.Ressources;
using HuntToSurvive_RESEAU;
using HuntToSurvive_Exception;

using System.Windows;
using System.Windows.Input;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using System.ComponentModel;
using System.Collections.Generic;
using System.Threading.Tasks;

/// <summary>
/// Logique d'interaction pour EcranPrincipal.xaml
/// </summary>
public partial class EcranPrincipal : Ecran
{
    private VMPartie vueModel;
    private List<VueJoueur> joueurs;
    private Reseau reseau;
    /// <summary>
    /// Index of the player view clicked last, or -1 for none; it is passed as the target to Piocher
    /// and reset whenever the turn passes.
    /// </summary>
    private int numeroCible;

    public EcranPrincipal(IChangementEcran fenetre, VMPartie vueModel, Reseau reseau) : base(fenetre)
    {
        this.vueModel = vueModel;
        this.DataContext = vueModel;
        vueModel.PropertyChanged += VueModel_PropertyChanged;
        numeroCible = -1;
        this.reseau = reseau;
        joueurs = new List<VueJoueur>();
        InitializeComponent();

        ImageFond.Source = ImagesManager.GetImage("FOND");
        ImageFondLuneDeSang.Source = ImagesManager.GetImage("FONDLUNEDESANG");
        ImageMenu.Source = ImagesManager.GetImage("PAPIER");
        ImageRegard.Source = ImagesManager.GetImage("REGARD");
        IconDamageLuneDeSang.Source = ImagesManager.GetImage("BLOOD");

        int i = 0;
        foreach (VMPioche pioche in this.vueModel.Pioches)
        {
            VueCarte uc = new VueCarte(pioche);
            uc.Width = 125;
            uc.Margin = new Thickness(50, 20, 50, 20);
            PanelExpeditions.Children.Add(uc);
            // A per-iteration copy for the closure; i is declared outside the loop, so capturing
            // it directly would give every handler the final count.
            int number = i;
            uc.MouseDown += (s, e) => ClicPioche(number);
            i++;
        }

        i = 0;
        foreach (VMMonstre monstre in this.vueModel.Monstres)
        {
            VueMonstre uc = new VueMonstre(monstre, vueModel);
            uc.Width = 125;
            uc.Margin = new Thickness(50, 20, 50, 20);
            int number = i;
            uc.MouseDown += (s, e) => ClicMonstre(number);
            PanelContrats.Children.Add(uc);
            i++;
        }

        VueCycle cycle = new VueCycle(this.vueModel.Cycle);
        cycle.VerticalAlignment = VerticalAlignment.Center;
        cycle.HorizontalAlignment = HorizontalAlignment.Center;
        Grid.SetColumn(cycle, 1);
        PanelInfo.Children.Add(cycle);

        if (!this.vueModel.ModeManuel)
        {
            // Only outside manual mode; in manual mode, players are added with the space key
            // instead.
            this.reseau.DebutAttenteConnexion();
        }
    }

    private void VueModel_PropertyChanged(object sender, PropertyChangedEventArgs e)
    {
        Application.Current.Dispatcher.Invoke(() =>
        {
            if (e.PropertyName == "NouveauJoueur")
            {
                // Each notification adds one view, for the player at index joueurs.Count. For
                // example, with 2 views and 3 players, Joueurs[2] gets a view numbered 2. If the
                // array has grown by more than one, only one of the new players is added here.
                if (vueModel.Joueurs.Length > joueurs.Count)
                {
                    VueJoueur vueJoueur = new VueJoueur(vueModel.Joueurs[joueurs.Count], vueModel);
                    int numero = joueurs.Count;
                    vueJoueur.MouseDown += (s, a) =>
                    {
                        // Clicking a player view makes that player the target of the next draw.
                        this.numeroCible = numero;
                    };
                    joueurs.Add(vueJoueur);
                    PanelJoueurs.Children.Add(vueJoueur);
                }
            }
            else if (e.PropertyName == "DebutPartie")
            {
                PanelPioches.Visibility = Visibility.Visible;
                AffichageDegats.Visibility = Visibility.Visible;
                AffichageTour.Visibility = Visibility.Visible;
            }
            else if (e.PropertyName == "NouvellePeriode")
            {
                if (vueModel.EstLuneDeSang)
                {
                    LuneDeSang();
                }
            } 
            else if (e.PropertyName == "JoueurEnCours")
            {
                this.numeroCible = -1;
            }
        });
    }

    public override void OnKeyPress(Key key)
    {
        // Enter starts the game while it is not finished, then tells the network to stop waiting.
        // If DebuterPartie throws, the exception is handled by Gerer and FinAttenteConnexion is
        // skipped.
        if (key == Key.Enter && !vueModel.EstFinie)
        {
            try
            {
                vueModel.DebuterPartie();
                if (reseau != null)
                {
                    reseau.FinAttenteConnexion();
                }
            } catch (HTS_Exception e)
            {
                e.Gerer();
            }
        }
        if (key == Key.Enter && vueModel.EstFinie)
        {
            // After the game ends, Enter moves to the end screen, which reuses the same game view
            // model.
            Fenetre.ChangerEcran(new EcranFin(Fenetre, vueModel));
        }
        if (vueModel.ModeManuel && key == Key.Space)
        {
            try
            {
                string nom = "Oups";
                // The name depends on the current player count: 0 players gives Alfred and 3 gives
                // Diane. Any later call passes the placeholder name to AjouterJoueur.
                switch (vueModel.Joueurs.Length)
                {
                    case 0: nom = "Alfred"; break;
                    case 1: nom = "Béatrice"; break;
                    case 2: nom = "Charles"; break;
                    case 3: nom = "Diane"; break;
                }
                vueModel.AjouterJoueur(nom);
            } catch (HTS_Exception ex)
            {
                ex.Gerer();
            }
        }
    }

    private void LuneDeSang()
    {
        AnimationFadeInLuneDeSang();
    }

    private void AnimationFadeInLuneDeSang()
    {
        // Raised at the start of the blood-moon chain and lowered only in FinDuCycle, after the
        // two-second wait.
        vueModel.NiveauOccupation++;
        var opacityAnimation = new DoubleAnimation
        {
            From = 0,
            To = 1,
            Duration = System.TimeSpan.FromSeconds(0.5),
            EasingFunction = new QuadraticEase() { EasingMode = EasingMode.EaseIn }
        };

        opacityAnimation.Completed += (s, e) =>
        {
            AnimationRegard();
        };

        ImageFondLuneDeSang.BeginAnimation(UserControl.OpacityProperty, opacityAnimation);
    }

    private void AnimationRegard()
    {
        // Monsters are eaten as the gaze flash starts, while players are wounded only after it has
        // faded, through Completed.
        vueModel.MangerMonstres();

        var animation = new DoubleAnimationUsingKeyFrames();

        // The gaze opacity rises to 0.8 by 0.3 s, then fades to 0 by 1 s.
        animation.KeyFrames.Add(new EasingDoubleKeyFrame(0.8, KeyTime.FromTimeSpan(System.TimeSpan.FromSeconds(0.3))) { EasingFunction = new QuadraticEase { EasingMode = EasingMode.EaseOut } });
        animation.KeyFrames.Add(new EasingDoubleKeyFrame(0, KeyTime.FromTimeSpan(System.TimeSpan.FromSeconds(1))) { EasingFunction = new QuadraticEase { EasingMode = EasingMode.EaseIn } });

        animation.Completed += (s, e) =>
        {
            BlesserJoueurs();
        };

        ImageRegard.BeginAnimation(UserControl.OpacityProperty, animation);
    }

    private void BlesserJoueurs()
    {
        vueModel.BlesserJoueurs();
        FinDuCycle();
    }

    private async void FinDuCycle()
    {
        // The await resumes on the UI thread's context, so the lines after it can touch controls;
        // the two-second pause leaves the wound animations on screen before the cycle ends.
        await Task.Delay(2000);
        vueModel.NiveauOccupation--;
        // Occupancy is lowered before the view model ends the cycle, and the red background then
        // fades out over half a second.
        vueModel.FinDuCycle();
        var opacityAnimation = new DoubleAnimation
        {
            From = 1,
            To = 0,
            Duration = System.TimeSpan.FromSeconds(0.5),
            EasingFunction = new QuadraticEase() { EasingMode = EasingMode.EaseIn }
        };

        ImageFondLuneDeSang.BeginAnimation(UserControl.OpacityProperty, opacityAnimation);
    }

    private void ClicPioche(int numeroPioche)
    {
        if (vueModel.ModeManuel && vueModel.EstEnCours)
        {
            try
            {
                // numeroCible is still -1 if no player view was clicked since the turn began, and
                // it is passed on unchanged.
                vueModel.Piocher(numeroPioche, numeroCible);
            } catch (HTS_Exception e)
            {
                e.Gerer();
            }
        }
    }

    private void ClicMonstre(int numeroMonstre)
    {
        if (vueModel.ModeManuel && vueModel.EstEnCours) 
        {
            try
            {
                // Monster attacks need no target; like draws, they are only allowed in manual mode
                // while the game is running.
                vueModel.AttaquerMonstre(numeroMonstre);
            }
            catch (HTS_Exception e)
            {
                e.Gerer();
            }
        }
    }

    public override void Fermeture()
    {
        // The closed screen stops following the view model, which the end screen keeps.
        vueModel.PropertyChanged -= VueModel_PropertyChanged;
        // The network object can be null, as OnKeyPress also checks before calling it.
        if (this.reseau != null)
        {
            reseau.FinPartie();
        }
    }
}
