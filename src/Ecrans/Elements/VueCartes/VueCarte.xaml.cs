using System.Windows;
using System.Windows.Controls;
using HuntToSurvive_VM.VueModels;

namespace HuntToSurvive_IHM.Ecrans.Elements.VueCartes
{
    /// <summary>
    /// Logique d'interaction pour VueCarte.xaml
    /// </summary>
    public partial class VueCarte : UserControl
    {
        /// <summary>
        /// Le modèle de la pioche
        /// </summary>
        VMPioche vueModel;

        /// <summary>
        /// Constructeur de la vue d'une carte de la pioche
        /// </summary>
        public VueCarte(VMPioche vmPioche)
        {
            vueModel = vmPioche;
            // DataContext is set before InitializeComponent so bindings in the XAML resolve
            // against the pile at load.
            this.DataContext = vueModel;
            InitializeComponent();
        }
    }
}
