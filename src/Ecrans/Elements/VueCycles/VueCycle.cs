using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using HuntToSurvive_IHM.Ecrans.Elements.Outils;
using HuntToSurvive_VM.Ressources;
using HuntToSurvive_VM.VueModels;

namespace HuntToSurvive_IHM.Ecrans.Elements.VueCycles
{
    /// <summary>
    /// Représente un cycle composé de plusieurs périodes
    /// </summary>
    public class VueCycle : StackPanel
    {
        /// <summary>
        /// Le modèle de la vue
        /// </summary>
        VMCycle vueModele;

        /// <summary>
        /// La liste des périodes du cycle
        /// </summary>
        List<VuePeriode> periodes;

        /// <summary>
        /// Constructeur de la vue d'un cycle
        /// </summary>
        public VueCycle(VMCycle cycle)
        {
            vueModele = cycle;
            vueModele.PropertyChanged += VueModele_PropertyChanged;
            periodes = new List<VuePeriode>();
            Orientation = Orientation.Horizontal;


            CreationPeriodes();


        }

        /// <summary>
        /// Gère les modifications de propriétés
        /// </summary>
        private void VueModele_PropertyChanged(object? sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            // Runs on the UI thread because the view model may raise the event from another
            // thread.
            Application.Current.Dispatcher.Invoke(() =>
            {
                // A value of -1 is skipped, so no period is marked or cleared for it.
                if (e.PropertyName == nameof(vueModele.PeriodeActuelle) && vueModele.PeriodeActuelle!=-1)
                {
                   // Clears the previous period; adding periodes.Count before the modulo keeps the
                   // index non-negative, e.g. with 4 periods and PeriodeActuelle 0 it clears index
                   // 3.
                   periodes[(vueModele.PeriodeActuelle + periodes.Count - 1) % periodes.Count].Desactiver();
                   periodes[vueModele.PeriodeActuelle % periodes.Count].Activer();
                }
            });
        }

        /// <summary>
        /// Créée les différentes périodes du cycle
        /// </summary>
        private void CreationPeriodes()
        {
            for(int i = 0; i < vueModele.ListeCouleurs.Count(); i++)
            {
                // Only the first period gets a left border; assumes ListeCouleursTexte is at least
                // as long as ListeCouleurs.
                VuePeriode periode = new VuePeriode(vueModele.ListeCouleurs[i], vueModele.ListeCouleursTexte[i], periodes.Count==0);
                periodes.Add(periode);
                Children.Add(periode);
            }
        }

    }
}
