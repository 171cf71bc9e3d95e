using TorreRix.Engine.API.DispatchUser.Services;
using Newtonsoft.Json;
using System.ComponentModel.DataAnnotations;

namespace TorreRix.Engine.API.DispatchUser.Transports
{
   ///<summary>
   /// a data transfer object that represents the comments associated to a transport 
   ///</summary>
   public class TransportCommentDto : IDispatchApiDto
    {
        /// <summary>
        /// The eight comment slots are independent; each may be null or empty, and nothing here
        /// orders or merges them.
        /// </summary>
        private string _Comment1;
   ///<summary>
   ///A set property that represents an intermidiate holder of value 
   ///</summary>
        public string Comment1
        {
            get {return this._Comment1;} 
            set {this._Comment1 = value;} 
        }
        /// <summary>
        /// Filling this slot does not require Comment1 to be set.
        /// </summary>
        private string _Comment2;
   ///<summary>
   ///A set property that represents an intermidiate holder of value 
   ///</summary>
        public string Comment2
        {
            get {return this._Comment2;} 
            set {this._Comment2 = value;} 
        }
        /// <summary>
        /// No length limit is enforced on any slot here.
        /// </summary>
        private string _Comment3;
   ///<summary>
   ///A set property that represents an intermidiate holder of value 
   ///</summary>
        public string Comment3
        {
            get {return this._Comment3;} 
            set {this._Comment3 = value;} 
        }
        /// <summary>
        /// Slot positions are fixed, so moving text between slots changes which slot a reader finds
        /// it in.
        /// </summary>
        private string _Comment4;
   ///<summary>
   ///A set property that represents an intermidiate holder of value 
   ///</summary>
        public string Comment4
        {
            get {return this._Comment4;} 
            set {this._Comment4 = value;} 
        }
        /// <summary>
        /// Null and empty are stored as given; readers should treat both as no comment.
        /// </summary>
        private string _Comment5;
   ///<summary>
   ///A set property that represents an intermidiate holder of value 
   ///</summary>
        public string Comment5
        {
            get {return this._Comment5;} 
            set {this._Comment5 = value;} 
        }
        /// <summary>
        /// Same rules as the other slots: optional, unchecked, stored unchanged.
        /// </summary>
        private string _Comment6;
   ///<summary>
   ///A set property that represents an intermidiate holder of value 
   ///</summary>
        public string Comment6
        {
            get {return this._Comment6;} 
            set {this._Comment6 = value;} 
        }
        /// <summary>
        /// Kept separate from Comment8; nothing joins the two.
        /// </summary>
        private string _Comment7;
   ///<summary>
   ///A set property that represents an intermidiate holder of value 
   ///</summary>
        public string Comment7
        {
            get {return this._Comment7;} 
            set {this._Comment7 = value;} 
        }
        /// <summary>
        /// Last of the fixed slots; more comments need a new property rather than a list.
        /// </summary>
        private string _Comment8;
   ///<summary>
   ///A set property that represents an intermidiate holder of value 
   ///</summary>
        public string Comment8
        {
            get {return this._Comment8;} 
            set {this._Comment8 = value;} 
        }
    }
}
