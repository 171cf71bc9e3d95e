/*
 * Describes a service for the dispatch API, nesting its family and type as separate DTOs alongside
 * code, label, comment and display colours.
 */
using TorreRix.Engine.API.DispatchUser.Services;
using System;

namespace TorreRix.Engine.API.DispatchUser.Services
{
    public class ServiceDto : IDispatchApiDto
    {
        public Guid Uid { get; set; }
        public string Code { get; set; }
        public string Label { get; set; }
        public string Comment { get; set; }
        public int BackgroundColor { get; set; }
        public int ForegroundColor { get; set; }
        public bool WithReturn { get; set; }
        /// <summary>
        /// Nullable, so a service may have no EDI configuration.
        /// </summary>
        public int? EdiConfigurationId { get; set; }
        public ServiceFamilyDto ServiceFamily { get; set; }
        public ServiceTypeDto ServiceType { get; set; }
    }
}
