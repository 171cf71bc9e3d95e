/*
 * Plain data holder for a document attached to a vehicle, carrying the whole file as bytes plus
 * its extension.
 */
using System;

namespace TorreRix.Engine.API.DispatchMobile
{
    public class VehicleDocument
    {
        public string VehicleCode { get; set; }
        public string TypeCode { get; set; }
        public int Index { get; set; }
        public DateTime ExpirationDayUtc { get; set; }
        public string Reference { get; set; }
        public bool IsArchived { get; set; }
        public string FileExtension { get; set; }
        /// <summary>
        /// Like the other reference members, this is null until assigned.
        /// </summary>
        public byte[] FileBinary { get; set; }
    }
}
