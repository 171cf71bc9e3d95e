using TorreRix.Engine.API.DispatchUser.Services;
using Newtonsoft.Json;
using System;
using System.ComponentModel.DataAnnotations;

namespace TorreRix.Engine.API.DispatchUser.Transports
{
   ///<summary>
   /// a dto object that represents a transport daytime slot 
   ///</summary>
   public class TransportDateTimeSlotV1Dto : IDispatchApiDto
    {
        /// <summary>
        /// Null means no start bound; the two bounds are not checked against each other.
        /// </summary>
        private Nullable<DateTime> _StartDateTime;
   ///<summary>
   ///A datetime value that represents the start datetime of the slot 
   ///</summary>
        public Nullable<DateTime> StartDateTime
        {
            get {return this._StartDateTime;} 
            set {this._StartDateTime = value;} 
        }
        /// <summary>
        /// Null means no end bound; with both null the slot gives no time window at all.
        /// </summary>
        private Nullable<DateTime> _EndDateTime;
   ///<summary>
   ///A datetime value that represents the end datetime of the slot 
   ///</summary>
        public Nullable<DateTime> EndDateTime
        {
            get {return this._EndDateTime;} 
            set {this._EndDateTime = value;} 
        }
    }
}
