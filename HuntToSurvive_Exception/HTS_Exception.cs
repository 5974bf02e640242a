using System;

namespace HuntToSurvive_Exception
{
    /// <summary>
    /// Exception levée quand une règle du jeu refuse une action
    /// </summary>
    public class HTS_Exception : Exception
    {
        /// <summary>
        /// Le titre de la boîte de message
        /// </summary>
        public string Titre { get; }

        /// <summary>
        /// Constructeur d'une exception du jeu
        /// </summary>
        public HTS_Exception(string titre, string message) : base(message)
        {
            Titre = titre;
        }
    }
}
