using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Shapes;
using HuntToSurvive_IHM.Ecrans.Elements.Outils;
using HuntToSurvive_VM.Ressources;
using HuntToSurvive_VM.VueModels;

namespace HuntToSurvive_IHM.Ecrans.Elements.VueCycles
{
    /// <summary>
    /// Représente une période d'un cycle
    /// </summary>
    public class VuePeriode : Border
    {
        /// <summary>
        /// Le textBlock qui contient la croix quand la période est activée
        /// </summary>
        TextBlock textBlock;

        /// <summary>
        /// Constructeur de la vue d'une période
        /// </summary>
        public VuePeriode(Color couleur, Color couleurTexte, bool estPremiere)
        {
            // Neighbouring periods share one border line: only the first draws its left edge, so
            // inner separators stay 1 pixel wide.
            if(estPremiere)
                BorderThickness = new Thickness(1, 1, 1, 1);
            else
                BorderThickness = new Thickness(0, 1, 1, 1);
            
            BorderBrush = new SolidColorBrush(Colors.Black);
            Width = 20;
            Height = 30;

            Grid grid = new Grid();
            Child = grid;

            // The colour rectangle is added first so the text block sits above it in the grid.
            grid.Children.Add(new Rectangle() { Fill = new SolidColorBrush(couleur) });

            textBlock = new TextBlock()
            {
                VerticalAlignment = VerticalAlignment.Center,
                HorizontalAlignment = HorizontalAlignment.Center,
                Text = "",
                Foreground = new SolidColorBrush(couleurTexte),
                FontFamily = FontManager.Get("MAC"),
                FontSize=20
            };

            grid.Children.Add(textBlock);
        }

        /// <summary>
        /// Active la période
        /// </summary>
        public void Activer()
        {
            // The mark is only text, so switching periods never changes the size or colour of the
            // cell.
            textBlock.Text = "X";
        }

        /// <summary>
        /// Désactive la période
        /// </summary>
        public void Desactiver()
        {
            textBlock.Text = "";
        }


    }
}
