using TorreRix.Engine.API.DispatchUser.Services;
using Newtonsoft.Json;
using System;
using System.ComponentModel.DataAnnotations;

namespace TorreRix.Engine.API.DispatchUser.Transports
{
   ///<summary>
   /// A data transfer object that represents a transport date time slot (from a period to an other) 
   ///</summary>
   public class TransportDateTimeSlotDto : IDispatchApiDto
    {
        
        
   ///<summary>
   ///A class that represents a DateTimeSlotDto slot (datetime and setTimeOfDay indication) 
   ///</summary>
   public class SlotDto : IDispatchApiDto
        {
            /// <summary>
            /// Null leaves this endpoint without a date; IsTimeOfDayIgnored then has nothing to
            /// apply to.
            /// </summary>
            private NoTimeZoneDateTimeDto _DateTime;
       ///<summary>
       ///A set property that represents the date and time of the slot 
       ///</summary>
            public NoTimeZoneDateTimeDto DateTime
            {
                get {return this._DateTime;} 
                set {this._DateTime = value;} 
            }
            /// <summary>
            /// When true, only the date part of DateTime counts, so 14:30 on a day is read as that
            /// whole day.
            /// </summary>
            private bool _IsTimeOfDayIgnored;
       ///<summary>
       ///a boolean value that represents a indication of considering or not DateTime TimeOfDay 
       ///</summary>
            public bool IsTimeOfDayIgnored
            {
                get {return this._IsTimeOfDayIgnored;} 
                set {this._IsTimeOfDayIgnored = value;} 
            }
        }
        ///<summary>
        ///A set property that represents the start endpoint of a slot 
        ///</summary>
        private SlotDto _PlannedStart;
        /// <summary>
        /// Null means no planned start; nothing here checks that it precedes PlannedEnd.
        /// </summary>
        public SlotDto PlannedStart
        {
            get { return this._PlannedStart; }
            set { this._PlannedStart = value; }
        }
        ///<summary>
        ///A set property that represents the end endpoint of a slot 
        ///</summary>
        private SlotDto _PlannedEnd;
        /// <summary>
        /// May be set without PlannedStart, giving an open-ended slot.
        /// </summary>
        public SlotDto PlannedEnd
        {
            get { return this._PlannedEnd; }
            set { this._PlannedEnd = value; }
        }
        ///<summary>
        ///A set property that represents the efective date value 
        ///</summary>
        private NoTimeZoneDateTimeDto _EffectiveDate;
        /// <summary>
        /// Separate from the planned slot; it may fall outside PlannedStart and PlannedEnd.
        /// </summary>
        public NoTimeZoneDateTimeDto EffectiveDate
        {
            get { return this._EffectiveDate; }
            set { this._EffectiveDate = value; }
        }
    }
}
