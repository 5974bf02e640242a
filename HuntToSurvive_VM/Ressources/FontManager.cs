// Police provisoire : le fichier de la police "MAC" manque, une police ordinaire du système la
// remplace.
using System.Windows;
using System.Windows.Media;

namespace HuntToSurvive_VM.Ressources
{
    /// <summary>
    /// Donne les polices du jeu à partir de leur nom
    /// </summary>
    public static class FontManager
    {
        /// <summary>
        /// La police du nom donné ; ici toujours la police du système
        /// </summary>
        public static FontFamily Get(string nom)
        {
            return SystemFonts.MessageFontFamily;
        }
    }
}
