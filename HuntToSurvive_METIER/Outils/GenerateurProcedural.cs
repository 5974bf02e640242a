using System;

namespace HuntToSurvive_METIER.Outils
{
    /// <summary>
    /// Le générateur de nombres de la partie, qui peut suivre une graine
    /// </summary>
    public static class GenerateurProcedural
    {
        /// <summary>
        /// Le générateur en cours
        /// </summary>
        private static Random generateur = new Random();

        /// <summary>
        /// Fixe la graine : un texte vide donne un générateur sans graine
        /// </summary>
        public static void SetSeed(string texte)
        {
            if (string.IsNullOrEmpty(texte))
            {
                generateur = new Random();
                return;
            }
            // Hachage FNV-1a, le même d'une exécution à l'autre (string.GetHashCode ne l'est pas)
            uint hachage = 2166136261;
            foreach (char c in texte)
            {
                hachage = (hachage ^ c) * 16777619;
            }
            generateur = new Random((int)hachage);
        }

        /// <summary>
        /// Un nombre entier entre min et max, tous deux compris
        /// </summary>
        public static int Nombre(int min, int max)
        {
            return generateur.Next(min, max + 1);
        }
    }
}
