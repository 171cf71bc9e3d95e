using System;
using System.Collections.Generic;
using TorreRix.Engine.API.DispatchMobile;

namespace TorreRix.Engine.ViewModels.DispatchMobile
{
    /// <summary>
    /// Représentation d'une mission dans la liste des missions planifiées
    /// </summary>
    internal class MissionDisplayViewModel : IMissionReference
    {
        /// <summary>
        /// Rapproche deux dates-heures pour trier les missions dans l'ordre croissant.
        /// </summary>
        /// <param name="other">Mission à rapprocher.</param>
        /// <returns>Valeur de rapprochement.</returns>
        public int CompareTo(IMissionReference other)
        {
            // Earlier start dates come first. On equal dates the pickup point names decide with an
            // ordinal comparison, so the order does not depend on culture and missions at the same
            // time get a stable order.
            return RefDate != other.RefDate
                ? RefDate.CompareTo(other.RefDate)
                : string.Compare(MissionHistoryQueries.GetPickUpPoint(InnerMission).Name, MissionHistoryQueries.GetPickUpPoint(other.InnerMission).Name, StringComparison.Ordinal);
        }

        /// <summary>
        /// Date de référence servant au tri.
        /// </summary>
        public DateTime RefDate { get; set; }

        /// <summary>
        /// Mission encapsulée.
        /// </summary>
        public Mission InnerMission { get; set; }

        public MissionDisplayViewModel(Mission m, WorkflowContext workflowContext)
        {
            InnerMission = m;
            // The sort date is computed once when the view is built; later changes to the mission
            // do not move it in the list.
            RefDate = MissionHistoryQueries.GetTransportStartDate(InnerMission, workflowContext);
        }

        /// <summary>
        /// Classe interne permettant de comparer deux missions de façon spécifique.
        /// </summary>
        public class MissionDisplaySpecificComparer : IComparer<MissionDisplayViewModel>
        {
            private readonly MissionComparer specificComparer;

            /// <summary>
            /// Construit une instance de <see cref="MissionDisplaySpecificComparer"/>>
            /// </summary>
            /// <param name="specificSort">Clause de tri spécifique.</param>
            /// <param name="workflowContext">Contexte d'exécution.</param>
            public MissionDisplaySpecificComparer(string specificSort, WorkflowContext workflowContext)
            {
                specificComparer = new MissionComparer(specificSort, workflowContext);
            }

            /// <summary>
            /// Détermine si <paramref name="x"/> précède ou succède à <paramref name="y"/> en fonction de la clause de tri spécifique.
            /// </summary>
            /// <param name="x">Première mission.</param>
            /// <param name="y">Seconde mission.</param>
            /// <returns>Valeur de comparaison.</returns>
            public int Compare(MissionDisplayViewModel x, MissionDisplayViewModel y)
            {
                // The same instance, including two nulls, compares as equal without calling the
                // custom comparer.
                if (ReferenceEquals(x, y)) return 0;
                // Null views are passed down as null missions, so the custom comparer must decide
                // where nulls go.
                Mission missionX = x == null ? null : x.InnerMission;
                Mission missionY = y == null ? null : y.InnerMission;
                return specificComparer.Compare(missionX, missionY);
            }
        }
    }
}
