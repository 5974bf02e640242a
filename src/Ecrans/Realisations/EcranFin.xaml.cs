/*
 * End screen: it shows the logo and background, then adds one centred stretched-text line per
 * player name, in the order of the view model's ranking. An empty ranking leaves the panel empty.
 */
using HuntToSurvive_IHM.Ecrans.Elements.Outils;
using HuntToSurvive_VM.Ressources;
using HuntToSurvive_VM.VueModels;
using System.Windows.Controls;

namespace HuntToSurvive_IHM.Ecrans.Realisations
{
    /// <summary>
    /// Interaction logic for EcranFin.xaml
    /// </summary>
    public partial class EcranFin : Ecran
    {
        private VMPartie vueModele;
        public EcranFin(IChangementEcran fenetre, VMPartie vueModele) : base(fenetre)
        {
            this.vueModele = vueModele;
            // Must run before the image and panel assignments, which use the elements it creates.
            InitializeComponent();

            ImageLogo.Source = ImagesManager.GetImage("LOGO");
            ImageFond.Source = ImagesManager.GetImage("PAPIERLARGE");

            foreach (VMJoueur joueur in this.vueModele.Classement)
            {
                var txt = new StrechText
                {
                    Espacement = 5,
                    TaillePolice = 100,
                    Margin = new System.Windows.Thickness(0, 10, 0, 10),
                    HorizontalAlignment = System.Windows.HorizontalAlignment.Center,
                    Texte = joueur.Nom
                };

                PanelClassement.Children.Add(txt);
            }
        }
    }
}
