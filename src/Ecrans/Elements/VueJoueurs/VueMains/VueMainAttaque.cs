using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using HuntToSurvive_IHM.Ecrans.Elements.Outils;
using HuntToSurvive_VM.Ressources;
using HuntToSurvive_VM.VueModels;

namespace HuntToSurvive_IHM.Ecrans.Elements.VueJoueurs.VueMains
{
    /// <summary>
    /// La main des cartes d'attaque d'un joueur
    /// </summary>
    public class VueMainAttaque : VueMain
    {
        /// <summary>
        /// Représente le joueur associé
        /// </summary>
        VMJoueur joueur;

        /// <summary>
        /// Constructeur de la vue d'une main d'un joueur (adversaire)
        /// </summary>
        public VueMainAttaque(VMJoueur joueur):base(ImagesManager.GetImage("CARTEATTAQUE"), "Attaque")
        {
            this.joueur = joueur;

            // Spacing 5 and size 20 match the other two hands so the three counts line up.
            StrechText stretchTexte = new StrechText() { Espacement = 5, TaillePolice = 20,
                    HorizontalAlignment = HorizontalAlignment.Center
                };

            // The binding carries the joueur as its Source, so the count follows the view model's
            // change notifications without touching the DataContext.
            stretchTexte.SetBinding(StrechText.TexteProperty, new Binding("CarteAttaque") { Source = joueur });

            SetAfficheurValeur(stretchTexte);
        }
    }
}
