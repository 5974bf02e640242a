/*
 * Shows one player of the game. The constructor subscribes to the player's view model and to the
 * game's, loads the stat icons, and adds three card hands; clicking a hand calls UtiliserCarte
 * with DEFENSE, ATTAQUE or SAVOIR. Notifications are handled on the UI thread. LuneDeSang plays a
 * damage fade that holds NiveauOccupation raised until the fade ends, Tue shows the death panel,
 * and JoueurEnCours repaints the background to mark whose turn it is.
 */
namespace HuntToSurvive_IHM.Ecrans.Elements.VueJoueurs;

using HuntToSurvive_IHM.Ecrans.Elements.Outils;
using HuntToSurvive_IHM.Ecrans.Elements.VueJoueurs.VueMains;
using HuntToSurvive_VM.Ressources;
using HuntToSurvive_VM.VueModels;

using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using System.Windows.Media;
using System.ComponentModel;

/// <summary>
/// Logique d'interaction pour VueJoueur.xaml
/// </summary>
public partial class VueJoueur : UserControl
{
    private VMJoueur vueModel;
    private VMPartie partie;
    
    public VueJoueur(VMJoueur joueur, VMPartie partie)
    {
        vueModel = joueur;
        vueModel.PropertyChanged += VueModel_PropertyChanged;
        this.partie = partie;
        this.partie.PropertyChanged += Partie_PropertyChanged;
        // DataContext is set before InitializeComponent, so the XAML bindings resolve against the
        // player view model from the start.
        DataContext = vueModel;
        InitializeComponent();

        IconVie.Source = ImagesManager.GetImage("ICONVIE");
        IconAttaque.Source = ImagesManager.GetImage("ICONATTAQUE");
        IconDefense.Source = ImagesManager.GetImage("ICONDEFENSE");
        IconSavoir.Source = ImagesManager.GetImage("ICONSAVOIR");
        ImageDegat.Source = ImagesManager.GetImage("BLOOD");
        ImageMort.Source = ImagesManager.GetImage("MORT");

        VueMainDefense mainDefense = new VueMainDefense(joueur);
        mainDefense.MouseDown += (s, e) => UtiliserCarte("DEFENSE");
        PanelMain.Children.Add(mainDefense);

        VueMainAttaque mainAttaque = new VueMainAttaque(joueur);
        mainAttaque.MouseDown += (s, e) => UtiliserCarte("ATTAQUE");
        PanelMain.Children.Add(mainAttaque);

        VueMainSavoir mainSavoir = new VueMainSavoir(joueur);
        mainSavoir.MouseDown += (s, e) => UtiliserCarte("SAVOIR");
        PanelMain.Children.Add(mainSavoir);
        
    }

    private void VueModel_PropertyChanged(object sender, PropertyChangedEventArgs e)
    {
        // PropertyChanged may be raised off the UI thread, so the handling goes through
        // Dispatcher.Invoke, which blocks the raising thread until the UI work has run.
        Application.Current.Dispatcher.Invoke(() =>
        {
            if (e.PropertyName == "LuneDeSang")
            {
                AnimationDegat();
            }
            if (e.PropertyName == "Tue")
            {
                PanelMort.Visibility = Visibility.Visible;
            }
        });
        
    }

    private void AnimationDegat()
    {
        // Incremented here and decremented in FinAnimationDegat once the fade completes, so the
        // game sees itself as busy for the fade's full duration.
        partie.NiveauOccupation++;
        TexteDegat.Texte = partie.DegatLuneDeSang.ToString();

        var animation = new DoubleAnimationUsingKeyFrames();

        // Opacity rises to 1 by 0.2 s (easing out), then falls back to 0 by 1.2 s (easing in), so
        // the damage panel flashes for 1.2 seconds in all.
        animation.KeyFrames.Add(new EasingDoubleKeyFrame(1, KeyTime.FromTimeSpan(System.TimeSpan.FromSeconds(0.2))) { EasingFunction = new QuadraticEase { EasingMode = EasingMode.EaseOut } });
        animation.KeyFrames.Add(new EasingDoubleKeyFrame(0, KeyTime.FromTimeSpan(System.TimeSpan.FromSeconds(1.2))) { EasingFunction = new QuadraticEase { EasingMode = EasingMode.EaseIn } });

        animation.Completed += (s, e) =>
        {
            FinAnimationDegat();
        };

        PanelDegats.BeginAnimation(UserControl.OpacityProperty, animation);
    }

    private void FinAnimationDegat()
    {
        partie.NiveauOccupation--;
        // Death is shown here as well as on the Tue notification, so a player left with 0 points
        // is marked once the damage fade has ended.
        if (vueModel.PointsVie == 0)
        {
            PanelMort.Visibility = Visibility.Visible;
        }
    }

    private void Partie_PropertyChanged(object sender, PropertyChangedEventArgs e)
    {
        Application.Current.Dispatcher.Invoke(() =>
        {
            if (e.PropertyName == "JoueurEnCours")
            {
                MajFond();
            }
        });
    }

    private void UtiliserCarte(string type)
    {
        // A click acts only in manual mode, only while the game is running, and only on the view
        // of the player whose turn it is; any other click is ignored without feedback.
        if (partie.ModeManuel && partie.EstEnCours && partie.NumeroJoueurEnCours == vueModel.Numero)
        {
            try
            {
                partie.UtiliserCarte(type);
            } catch (HuntToSurvive_Exception.HTS_Exception e)
            {
                // Game-rule exceptions are handled through Gerer rather than escaping the mouse
                // handler.
                e.Gerer();
            }
        }
    }

    private void MajFond()
    {
        // Every player view re-runs this on each turn change, so exactly the current player's
        // panel is light grey and all the others are transparent.
        if (partie.NumeroJoueurEnCours == vueModel.Numero)
        {
            Fond.Background = new SolidColorBrush(Colors.LightGray);
        } else
        {
            Fond.Background = new SolidColorBrush(Colors.Transparent);
        }
    }
}
