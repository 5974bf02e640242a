using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using HuntToSurvive_IHM.Ecrans.Elements.Outils;
using HuntToSurvive_VM.Ressources;
using HuntToSurvive_VM.VueModels;

namespace HuntToSurvive_IHM.Ecrans.Elements.VueJoueurs.VueMains
{
    /// <summary>
    /// La main des cartes de savoir d'un joueur
    /// </summary>
    public class VueMainSavoir : VueMain
    {
        /// <summary>
        /// Le suivi du joueur
        /// </summary>
        VMJoueur joueur;

        /// <summary>
        /// Constructeur de la vue d'une main d'un joueur (adversaire)
        /// </summary>
        public VueMainSavoir(VMJoueur joueur):base(ImagesManager.GetImage("CARTESAVOIR"), "Savoir")
        {
            this.joueur = joueur;

            // Same spacing and size as the other hands.
            StrechText stretchTexte = new StrechText() { Espacement = 5, TaillePolice = 20,
                    HorizontalAlignment = HorizontalAlignment.Center 
                };

            // Source is the joueur, so the displayed count updates from the view model without a
            // DataContext.
            stretchTexte.SetBinding(StrechText.TexteProperty, new Binding("CarteSavoir") { Source = joueur });

            SetAfficheurValeur(stretchTexte);

        }
    }
}
