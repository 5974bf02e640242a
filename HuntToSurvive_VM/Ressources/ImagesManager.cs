// Images provisoires : l'art du jeu manque. Chaque clé a à sa place une image PNG vide
// (Ressources/Images/<clé>.png), transparente, ou grise pour le dos des cartes et les monstres.
using System;
using System.Windows.Media;
using System.Windows.Media.Imaging;

namespace HuntToSurvive_VM.Ressources
{
    /// <summary>
    /// Donne les images du jeu à partir de leur clé
    /// </summary>
    public static class ImagesManager
    {
        /// <summary>
        /// L'image de la clé donnée, tirée des ressources de ce projet
        /// </summary>
        public static ImageSource GetImage(string cle)
        {
            return new BitmapImage(new Uri("pack://application:,,,/HuntToSurvive_VM;component/Ressources/Images/" + cle + ".png"));
        }
    }
}
