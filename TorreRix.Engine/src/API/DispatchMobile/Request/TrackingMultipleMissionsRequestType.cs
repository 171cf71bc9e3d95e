/*
 * Declares plain request data types for the dispatch mobile API, each made only of
 * auto-implemented properties that a caller fills in and other code reads. The only logic is
 * ReorganizeWaypointsRequest's constructor, which starts two flags at true. Most classes derive
 * from RequestTypeBase or RequestType. RequestBehaviour and RequestBehaviours derive from neither
 * and are reached through RequestChangePackageState.ChangePackageStateBehaviours. No state is
 * shared between the classes and no call order is needed.
 */
using System;
using System.Collections.Generic;

namespace TorreRix.Engine.API.DispatchMobile.Request
{
        /// <summary>
        /// Nothing here creates values, so VehicleCode and DocumentsCodes stay null and
        /// LoadArchivedDocuments stays false until assigned.
        /// </summary>
        public class GetVehicleDocumentsRequest : RequestTypeBase
    {
        
        public string VehicleCode
        {
            get;
            set;
        }
        
        public bool LoadArchivedDocuments
        {
            get;
            set;
        }
        
        /// <summary>
        /// The list is never created by the class, so a caller that sets nothing sends null rather
        /// than an empty list.
        /// </summary>
        public List<string> DocumentsCodes
        {
            get;
            set;
        }

    }
    
    
    
        public class GetVehiclesRequest : RequestTypeBase
    {
        
        /// <summary>
        /// Like the other list properties in this file, VehiclesCodes is null until a caller
        /// assigns one.
        /// </summary>
        public List<string> VehiclesCodes
        {
            get;
            set;
        }




}


        public class NotifySmsSendingStatusRequest : RequestType
    {
    
        
        public int InternalMissionId
        {
            get;
            set;
        }
        
        public string Recipients
        {
            get;
            set;
        }
        
        public string Message
        {
            get;
            set;
        }
        
        /// <summary>
        /// This is a bare int; this class does no mapping or range check on it.
        /// </summary>
        public int DocumentType
        {
            get;
            set;
        }
        
        public bool SmsSendingSucceeded
        {
            get;
            set;
        }



}


        public class RemoveTransportsFromLinehaulRequest : RequestTypeBase
    {
    
        
        /// <summary>
        /// TransportIds is null until assigned, and no check for duplicate or empty lists is made
        /// here.
        /// </summary>
        public List<int> TransportIds
        {
            get;
            set;
        }




}


        public class RemoveTransportsFromLinehaulWaitingListRequest : RequestTypeBase
    {
    
        
        /// <summary>
        /// TransportIds has the same shape as in RemoveTransportsFromLinehaulRequest but sits on a
        /// separate type.
        /// </summary>
        public List<int> TransportIds
        {
            get;
            set;
        }




}


        public class RemoveTransportsFromRoundRequest : RequestTypeBase
    {
    
        
        public List<int> TransportIds
        {
            get;
            set;
        }
        
        /// <summary>
        /// RoundId is a non-nullable int, so an unset value reads as 0 rather than as missing.
        /// </summary>
        public int RoundId
        {
            get;
            set;
        }




}


        public class ReorganizeWaypointsRequest : RequestTypeBase
    {
    
        /// <summary>
        /// Both flags start true, so code that builds this object and assigns only one flag keeps
        /// the other at true. For example, new ReorganizeWaypointsRequest {
        /// StartFromCurrentPosition = false } still has IgnoreUngeolocatedAddresses set to true.
        /// </summary>
        public ReorganizeWaypointsRequest()
        {
            this.StartFromCurrentPosition = true;
            this.IgnoreUngeolocatedAddresses = true;
        }

        
        public bool StartFromCurrentPosition
        {
            get;
            set;
        }
        
        public bool IgnoreUngeolocatedAddresses
        {
            get;
            set;
        }



}


        public class RequestAutocompleteCity : RequestType
    {
    
        
        public string CityPrefix
        {
            get;
            set;
        }
        
        public string Agency
        {
            get;
            set;
        }
        
        public string Country
        {
            get;
            set;
        }
        
        /// <summary>
        /// ResultNumber defaults to 0 and has no bound enforced in this class.
        /// </summary>
        public int ResultNumber
        {
            get;
            set;
        }



}


        /// <summary>
        /// Pairs a RequestBehaviourType with a CreateMissionBehaviour. RequestBehaviours holds
        /// lists of these pairs.
        /// </summary>
        public class RequestBehaviour
    {
        
        public RequestBehaviourType RequestBehaviourType
        {
            get;
            set;
        }
        
        public CreateMissionBehaviour CreateMissionBehaviour
        {
            get;
            set;
        }




}


        /// <summary>
        /// Both behaviour lists stay null until assigned. RequestChangePackageState carries an
        /// instance of this type through ChangePackageStateBehaviours.
        /// </summary>
        public class RequestBehaviours
    {
    
        
        public List<RequestBehaviour> OnEntityNotFoundBehaviours
        {
            get;
            set;
        }
        
        public List<RequestBehaviour> OnRequestFailedBehaviours
        {
            get;
            set;
        }
        
        public bool DelegateActionToAssignedPerson
        {
            get;
            set;
        }




}


        public class RequestChangePackageState : RequestType
    {
    
        
        public int PackageId
        {
            get;
            set;
        }
        
        public string State
        {
            get;
            set;
        }
        
        /// <summary>
        /// Date and DateUtc are independent values; nothing here derives one from the other, and an
        /// unset one stays DateTime.MinValue.
        /// </summary>
        public DateTime Date
        {
            get;
            set;
        }
        
        public DateTime DateUtc
        {
            get;
            set;
        }
        
        public string Barcode
        {
            get;
            set;
        }
        
        public string Comment
        {
            get;
            set;
        }
        
        /// <summary>
        /// BarcodeConfigurationId is non-nullable, so an unset value reads as 0.
        /// </summary>
        public int BarcodeConfigurationId
        {
            get;
            set;
        }
        
        public CommunicationContext CommunicationContext
        {
            get;
            set;
        }
        
        public RequestBehaviours ChangePackageStateBehaviours
        {
            get;
            set;
        }




}


        public class RequestChatMessages : RequestType
    {
    
        
        public int TargetId
        {
            get;
            set;
        }
        
        public bool IsTargetPerson
        {
            get;
            set;
        }
        
        public bool LoadPhoto
        {
            get;
            set;
        }




}


        public  class RequestCheckDriverNotifications : RequestType
    {
        
        
        public int OrderLastHistoryId
        {
            get;
            set;
        }

        /// <summary>
        /// This is nullable, so leaving it unset gives null, which differs from 0;
        /// OrderLastHistoryId is a plain int and reads 0 when unset.
        /// </summary>
        public long? OrderLastHistoryTick
        {
            get;
            set;
        }


}


        public class RequestDeclareEndOfTracking : RequestType
    {
    
        
        /// <summary>
        /// MissionsIds is null until assigned.
        /// </summary>
        public List<int> MissionsIds
        {
            get;
            set;
        }




}


        public class RequestDriverSocialValueDeclaration : RequestType
    {
        
        
        public SocialValueDeclaration SocialValueDeclaration
        {
            get;
            set;
        }




    }


        public class RequestGetCustomParameters : RequestType
    {
    
        
        public string ConfigurationCode
        {
            get;
            set;
        }


    }


        public class RequestGetCustomer : RequestType
    {

        
        public string CustomerCode
        {
            get;
            set;
        }
        
        public bool LoadAddressConstraints
        {
            get;
            set;
        }
        
        public bool LoadNotes
        {
            get;
            set;
        }
        
        public bool LoadFavoriteAddresses
        {
            get;
            set;
        }
        
        public bool LoadBillingInfo
        {
            get;
            set;
        }




    }


        public class RequestGetDriverDeclaration : RequestType
    {
        
        /// <summary>
        /// No check that DateUTCFrom precedes DateUTCTo is made here.
        /// </summary>
        public DateTime DateUTCFrom
        {
            get;
            set;
        }
        
        public DateTime DateUTCTo
        {
            get;
            set;
        }
        
        /// <summary>
        /// DeclarationId is nullable, so null and 0 are different values.
        /// </summary>
        public int? DeclarationId
        {
            get;
            set;
        }




    }


        public class RequestGetExternalAddressCode : RequestType
    {
    
        
        /// <summary>
        /// Association is a list of AdresseIdAndCodeAssociation and is null until assigned.
        /// </summary>
        public List<AdresseIdAndCodeAssociation> Association
        {
            get;
            set;
        }
    }


}
