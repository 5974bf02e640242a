namespace HuntToSurvive_METIER
{
    /// <summary>
    /// Une pioche de cartes d'un seul type
    /// </summary>
    public class Pioche
    {
        /// <summary>
        /// Le type des cartes : ATTAQUE, DEFENSE ou SAVOIR
        /// </summary>
        public string Type { get; }

        /// <summary>
        /// Constructeur d'une pioche
        /// </summary>
        public Pioche(string type)
        {
            Type = type;
        }
    }
}
