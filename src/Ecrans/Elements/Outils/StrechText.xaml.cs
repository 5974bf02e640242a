using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using HuntToSurvive_VM.Ressources;

namespace HuntToSurvive_IHM.Ecrans.Elements.Outils
{
    /// <summary>
    /// Un texte dont les lettres sont espacées
    /// </summary>
    public partial class StrechText : UserControl
    {
        /// <summary>
        /// La propriété du texte
        /// </summary>
        public static readonly DependencyProperty TexteProperty
            = DependencyProperty.Register("Texte", typeof(string), typeof(StrechText), new PropertyMetadata(string.Empty));



        /// <summary>
        /// Le getter et le setter de la propriété du texte
        /// </summary>
        public string Texte
        {
            // The ItemsControl enumerates this string, producing one TextBlock per character.
            get { return (string)GetValue(TexteProperty); }
            set { SetValue(TexteProperty, value); }
        }

        /// <summary>
        /// La propriété de la police du texte
        /// </summary>
        public static readonly DependencyProperty TaillePoliceProperty
           = DependencyProperty.Register("TaillePolice", typeof(int), typeof(StrechText), new PropertyMetadata(10));




        /// <summary>
        /// Le getter et le setter de la propriété de la police du texte
        /// </summary>
        public int TaillePolice
        {
            get { return (int)GetValue (TaillePoliceProperty); }
            set { SetValue(TaillePoliceProperty, value); }
        }


        /// <summary>
        /// La propriété de l'espacement entre les lettres du texte
        /// </summary>
        public static readonly DependencyProperty EspacementProperty
            = DependencyProperty.Register("Espacement", typeof(int), typeof(StrechText), new PropertyMetadata(5));

        /// <summary>
        /// Getter et Setter de la propriété d'espacement
        /// </summary>
        public int Espacement
        {
            // Turned into each letter's right margin by RightMarginConverter, so the last letter
            // also gets the gap.
            get { return (int)GetValue(EspacementProperty); }
            set { SetValue(EspacementProperty, value); }
        }

        /// <summary>
        /// La propriété de la couleur du texte
        /// </summary>
        public static readonly DependencyProperty CouleurProperty
          = DependencyProperty.Register("Couleur", typeof(SolidColorBrush), typeof(StrechText), new PropertyMetadata(new SolidColorBrush(Colors.White)));


        /// <summary>
        /// Getter et Setter de la couleur du texte
        /// </summary>
        public SolidColorBrush Couleur
        {
            get { return (SolidColorBrush)GetValue(CouleurProperty); }
            set { SetValue(CouleurProperty, value); }
        }

        /// <summary>
        /// Constructeur d'un texte personalié
        /// </summary>
        public StrechText()
        {
            // Font is set before InitializeComponent so the letters inherit it from the start.
            FontFamily = FontManager.Get("MAC");
            InitializeComponent();
        }
    }

}
