using System.Collections.Generic;

namespace TorreRix.Engine.API.DispatchMobile.Request
{
    /// <summary>
    /// Request del tipo <c>UpdateMissionPackages</c>.
    /// </summary>
    public class UpdateMissionPackagesRequest : RequestType
    {
        /// <summary>
        /// Flag que indica si se eliminarán o no los paquetes existentes. Habitualmente, este flag
        /// se estableecerá a <c>false</c> cuando se esté migrando y a <c>true</c> cuando ya sea el operario
        /// el que esté creando los paquetes de forma dinámica.
        /// </summary>
        public bool DeletePackages { get; set; }

        /// <summary>
        /// Identificador interno de la misión.
        /// </summary>
        public int InternalMissionId { get; set; }

        /// <summary>
        /// Paquetes a añadir, modificar o eliminar de la misión indicada por <see cref="InternalMissionId"/>.
        /// Los paquetes que tengan información de baja se eliminarán de la misión, mientras que los paquetes dados
        /// de alta serán añadidos. Si un paquete se encuentra en ambas listas, tendrá prioridad el alta sobre la baja.
        /// </summary>
        public List<Package> Packages { get; set; }

        /// <summary>
        /// Contexto de comunicación de la operación.
        /// </summary>
        public CommunicationContext CommunicationContext { get; set; }

        /// <summary>
        /// Si se establece a true, los bultos del fragment padre no se sincronizarán al realizar la actualización de los bultos. De esta manera
        /// los bultos en mensajero local que no estén en <c>Services</c> donde InternalMissionId = fragment con ParentFragmentId = InternalMissionid.
        /// </summary>
        public bool DoNotSynchronizeOnParentFragment { get; set; }

        /// <summary>
        /// Si se establece a true, los bultos del fragment hijo no se sincronizarán al realizar la actualización de los bultos. De esta manera
        /// los bultos en mensajero local que están en <c>Services</c> donde InternalMissionId = fragment con InternalMissionId = InternalMissionId
        /// no se borrarán del local.
        /// </summary>
        public bool DoNotSynchronizeOnChildrenFragment { get; set; }

        /// <summary>
        /// Indica si se desea replicar el código GTF generado durante la creación manual de paquetes a los fragments.
        /// </summary>
        public bool ReplicateCreationGeneratedGtfBarcodeOnFragments { get; set; }
    }
}
