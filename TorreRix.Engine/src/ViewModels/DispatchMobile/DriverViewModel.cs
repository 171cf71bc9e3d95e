using System;
using System.Runtime.CompilerServices;
using TorreRix.Engine.API.DispatchMobile;

namespace TorreRix.Engine.ViewModels.DispatchMobile
{
    /// <summary>
    /// Vue du chauffeur qui sera envoyée pour DispatchMobile
    /// </summary>
    [Serializable]
    public sealed class DriverViewModel : ViewModelBase
    {
        /// <summary>
        /// Propriété pour indiquer l'ID de l'IndividuID
        /// </summary>
        public int IndividualId { get; set; }

        /// <summary>
        /// Code identifiant le chauffeur chez le client
        /// </summary>
        public string Code { get; set; }

        /// <summary>
        /// Libellé du chauffeur. Il comprend le nom et le prénom du chauffeur (y compris la civilité dans le libellé).
        /// </summary>
        public string Label { get; set; }

        /// <summary>
        /// Premier numéro de téléphone
        /// </summary>
        public string PhoneNumber1 { get; set; }

        /// <summary>
        /// Second numéro de téléphone
        /// </summary>
        public string PhoneNumber2 { get; set; }

        /// <summary>
        /// Numéro de téléphone 3
        /// </summary>
        public string PhoneNumber3 { get; set; }

        /// <summary>
        /// Mail du chauffeur
        /// </summary>
        public string Mail { get; set; }

        /// <summary>
        /// Only callers inside the engine can build this view, always from a Driver and the current
        /// workflow context.
        /// </summary>
        internal DriverViewModel(Driver driver, WorkflowContext workflowContext) : base(workflowContext)
        {
            // A null driver is not an error here: the view keeps default values (IndividualId 0,
            // all strings null) and the base class still gets the context.
            if (driver == null) return;
            IndividualId = driver.IndividuId;
            Code = driver.Code;
            Label = driver.Label;
            PhoneNumber1 = driver.PhoneNumber1;
            PhoneNumber2 = driver.PhoneNumber2;
            PhoneNumber3 = driver.PhoneNumber3;
            // The driver's Email field is exposed under the name Mail.
            Mail = driver.Email;
        }
    }
}
