using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using HuntToSurvive_IHM.Ecrans.Elements.Outils;
using HuntToSurvive_VM.Ressources;
using HuntToSurvive_VM.VueModels;

namespace HuntToSurvive_IHM.Ecrans.Elements.VueJoueurs.VueMains
{
    /// <summary>
    /// La main des cartes de défense d'un joueur
    /// </summary>
    public class VueMainDefense : VueMain
    {
        /// <summary>
        /// Le joueur associé
        /// </summary>
        VMJoueur joueur;

        /// <summary>
        /// Constructeur de la vue d'une main d'un joueur (adversaire)
        /// </summary>
        public VueMainDefense(VMJoueur joueur) : base(ImagesManager.GetImage("CARTEDEFENSE"), "Défense")
        {
            this.joueur = joueur;

            // Settings kept equal to the attack and knowledge hands for a uniform look.
            StrechText stretchTexte = new StrechText() { Espacement = 5, TaillePolice = 20,
                    HorizontalAlignment = HorizontalAlignment.Center 
                };

            // Same pattern as the attack hand: Source is the joueur, so this view needs no
            // DataContext.
            stretchTexte.SetBinding(StrechText.TexteProperty, new Binding("CarteDefense") { Source = joueur });

            SetAfficheurValeur(stretchTexte);
        }
    }
}
