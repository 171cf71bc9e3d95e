/*
 * Wraps a vehicle document for display, copying every field from a VehicleDocument once in the
 * constructor and adding a derived local file name. The properties are plain storage with no
 * change notification, so a later edit to one field never recomputes another.
 */
using TorreRix.Engine.API.DispatchMobile;
using System;

namespace TorreRix.Engine.ViewModels.DispatchMobile
{
    public class VehicleDocumentViewModel : ViewModelBase
    {
        private string _vehicleCode;
        private string _typeCode;
        private int _index;
        private DateTime _expirationDay;
        private string _reference;
        private bool _isArchived;
        private string _fileExtension;
        private string _localFileName;

        public VehicleDocumentViewModel(VehicleDocument document, WorkflowContext workflowContext) 
            : base(workflowContext)
        {
            VehicleCode = document.VehicleCode;
            TypeCode = document.TypeCode;
            Index = document.Index;
            // The UTC expiry is shifted to the local time zone before Date strips the time, so
            // 23:00 UTC seen at UTC+2 becomes 01:00 the next day, and that next day is what is
            // stored.
            ExpirationDay = document.ExpirationDayUtc.ToLocalTime().Date;
            Reference = document.Reference;
            IsArchived = document.IsArchived;
            FileExtension = document.FileExtension;
            // The document's own vehicle code is passed as the second argument; the name is
            // computed only here, so setting VehicleCode or FileExtension afterwards leaves it
            // unchanged.
            LocalFileName = DocumentFileNaming.GetLocalFileName(document, document.VehicleCode);
        }

        public string VehicleCode
        {
            get { return _vehicleCode; }
            set { _vehicleCode = value; }
        }
        public string TypeCode
        {
            get { return _typeCode; }
            set { _typeCode = value; }
        }
        public int Index
        {
            get { return _index; }
            set { _index = value; }
        }
        public DateTime ExpirationDay
        {
            get { return _expirationDay; }
            set { _expirationDay = value; }
        }
        public string Reference
        {
            get { return _reference; }
            set { _reference = value; }
        }
        public bool IsArchived
        {
            get { return _isArchived; }
            set { _isArchived = value; }
        }
        public string FileExtension
        {
            get { return _fileExtension; }
            set { _fileExtension = value; }
        }
        public string LocalFileName
        {
            get { return _localFileName; }
            set { _localFileName = value; }
        }
    }
}
