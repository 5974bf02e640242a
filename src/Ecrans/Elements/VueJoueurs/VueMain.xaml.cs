/*
 * Abstract base for a card-hand tile: the constructor fills in the card background, the main image
 * and the type label, and subclasses supply the value display through SetAfficheurValeur.
 */
namespace HuntToSurvive_IHM.Ecrans.Elements.VueJoueurs;

using HuntToSurvive_IHM.Ecrans.Elements.Outils;
using HuntToSurvive_VM.Ressources;

using System.Windows.Media;
using System.Windows.Controls;

/// <summary>
/// Logique d'interaction pour VueMain.xaml
/// </summary>
public abstract partial class VueMain : UserControl
{
    public VueMain(ImageSource imagePrincipale, string typeString)
    {
        InitializeComponent();
        FondCarte.Source = ImagesManager.GetImage("FONDCARTE");
        PrincipalCarte.Source = imagePrincipale;
        TypeCarte.Texte = typeString;
    }

    protected void SetAfficheurValeur(Control control)
    {
        // Clearing first keeps a single value display, so a second call replaces the first
        // control.
        EmplacementValeur.Children.Clear();
        EmplacementValeur.Children.Add(control);
    }
}
