namespace HuntToSurvive_IHM.Ecrans
{
    /// <summary>
    /// Interface pour changer d'écran
    /// </summary>
    public interface IChangementEcran
    {
        /// <summary>
        /// Changer d'écran
        /// </summary>
        public void ChangerEcran(Ecran nouvelEcran);

        /// <summary>
        /// Fades the current screen in.
        /// </summary>
        public void FadeIn();

        /// <summary>
        /// Méthode pour désactiver un panel
        /// </summary>
	    public void Desactiver();

        /// <summary>
        /// Méthode pour activer un panel
        /// </summary>
	    public void Activer();
    }
}
