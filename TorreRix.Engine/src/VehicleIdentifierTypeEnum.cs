using TorreRix.Engine.Core.Attributes;

namespace TorreRix.Engine
{
    /// <summary>
    /// Enumération énumérant les types d'identifiants véhicules.
    /// </summary>
    public enum VehicleIdentifierTypeEnum
    {
        /// <summary>
        /// Code du véhicule.
        /// </summary>
        [WorkflowLocalization("Dispatch.Shared.Basics.Code")]
        Code = 0,

        /// <summary>
        /// Immatriculation du véhicule.
        /// </summary>
        [WorkflowLocalization("Dispatch.BusinessEntities.Vehicle.Attributes.LicensePlate")]
        Immatriculation = 1
    }
}
