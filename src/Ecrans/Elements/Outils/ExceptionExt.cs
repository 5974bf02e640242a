/*
 * Shows an HTS_Exception to the user in a modal error message box with a single OK button, using
 * its Titre as the caption.
 */
using System.Windows;
using System.Windows.Controls;
using HuntToSurvive_Exception;

namespace HuntToSurvive_IHM.Ecrans.Elements.Outils
{
    public static class ExceptionExt
    {
        public static void Gerer(this HTS_Exception ex)
        {
            MessageBox.Show(ex.Message,
                ex.Titre,
                MessageBoxButton.OK,
                MessageBoxImage.Error);
        }
    }
}
