/*
 * Represents one vehicle for the dispatch views: the constructor copies its identity strings and
 * converts six measures from a VehicleDetails into FlowNumeric values. Its documents are loaded
 * lazily through the Documents property, which calls VehicleDocumentClosures with this vehicle's
 * code on first read and keeps the result for the life of the instance.
 */
using TorreRix.Engine.API.DispatchMobile;
using TorreRix.Engine.Core;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace TorreRix.Engine.ViewModels.DispatchMobile
{
    public class VehicleViewModel : ViewModelBase
    {
        private string _code;
        private string _typeCode;
        private string _label;
        private string _registration;
        private string _trailerCode;
        private FlowNumeric _payload;
        private FlowNumeric _length;
        private FlowNumeric _width;
        private FlowNumeric _height;
        private FlowNumeric _overallHeight;
        private FlowNumeric _workingVolume;

        public VehicleViewModel(VehicleDetails vehicle, WorkflowContext workflowContext)
            : base(workflowContext)
        {
            Code = vehicle.Code;
            TypeCode = vehicle.TypeCode;
            Label = vehicle.Label;
            Registration = vehicle.Registration;
            TrailerCode = vehicle.TrailerCode;
            // Each measure is first cast to float and then converted to FlowNumeric explicitly
            // from that float; the same pattern repeats for all six measures.
            Payload = (FlowNumeric)((float)vehicle.Payload);
            Length = (FlowNumeric)((float)vehicle.Length);
            Width = (FlowNumeric)((float)vehicle.Width);
            Height = (FlowNumeric)((float)vehicle.Height);
            OverallHeight = (FlowNumeric)((float)vehicle.OverallHeight);
            WorkingVolume = (FlowNumeric)((float)vehicle.WorkingVolume);
        } 

        public string Code
        {
            get { return _code; }
            set { _code = value; }
        }
        public string TypeCode
        {
            get { return _typeCode; }
            set { _typeCode = value; }
        }
        public string Label
        {
            get { return _label; }
            set { _label = value; }
        }
        public string Registration
        {
            get { return _registration; }
            set { _registration = value; }
        }
        public string TrailerCode
        {
            get { return _trailerCode; }
            set { _trailerCode = value; }
        }
        public FlowNumeric Payload
        {
            get { return _payload; }
            set { _payload = value; }
        }
        public FlowNumeric Length
        {
            get { return _length; }
            set { _length = value; }
        }
        public FlowNumeric Width
        {
            get { return _width; }
            set { _width = value; }
        }
        public FlowNumeric Height
        {
            get { return _height; }
            set { _height = value; }
        }
        public FlowNumeric OverallHeight
        {
            get { return _overallHeight; }
            set { _overallHeight = value; }
        }
        public FlowNumeric WorkingVolume
        {
            get { return _workingVolume; }
            set { _workingVolume = value; }
        }

        /// <summary>
        /// Null until Documents is first read; after that it holds the fetched list and is never
        /// cleared, so documents changed later are not reloaded by this instance.
        /// </summary>
        List<VehicleDocumentViewModel> documentsCache = null;

        /// <summary>
        /// Excluded from JSON and XML serialization, so serializing a vehicle neither includes its
        /// documents nor triggers their fetch.
        /// </summary>
        [JsonIgnore]
        [XmlIgnore]
        internal List<VehicleDocumentViewModel> Documents
        {
            get
            {
                // An empty list counts as cached; only a null cache, including a null
                // response.Data from an earlier fetch, leads to another request.
                if (documentsCache != null) return documentsCache;

                // A fresh context is built for this request; the lookup takes a list of vehicle
                // codes, here holding only this one.
                WorkflowContext ctx = CreateWorkflowContext();
                WorkflowResponse<List<VehicleDocumentViewModel>> response =
                VehicleDocumentClosures.VehicleDocumentGetAll(new List<string>{ this.Code }, ctx);

                // Flags are applied before the list is cached, so every caller receives the same
                // already-flagged view models.
                ViewModelBase.SetViewModelsFlags(ctx, response.Data, this, false);

                documentsCache = response.Data;
                
                return documentsCache;
            }
        }
    }
}
