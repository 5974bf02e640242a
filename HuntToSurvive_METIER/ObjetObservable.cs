using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace HuntToSurvive_METIER
{
    /// <summary>
    /// Objet qui signale ses changements de propriétés
    /// </summary>
    public abstract class ObjetObservable : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Signale un changement sous le nom donné
        /// </summary>
        protected void Notifier(string nom)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nom));
        }

        /// <summary>
        /// Change un champ et signale le changement quand la valeur est nouvelle
        /// </summary>
        protected void Modifier<T>(ref T champ, T valeur, [CallerMemberName] string nom = null)
        {
            if (!EqualityComparer<T>.Default.Equals(champ, valeur))
            {
                champ = valeur;
                Notifier(nom);
            }
        }
    }
}
