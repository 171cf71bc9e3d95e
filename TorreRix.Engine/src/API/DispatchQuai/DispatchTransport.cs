/*
 * Mutable description of one transport in a mission. It gathers identifiers, round and customer
 * data, state codes, a driver, a pickup and a delivery DispatchPoint, and a package list. Every
 * property is a plain get/set over its field.
 */
using System.Collections.Generic;

namespace TorreRix.Engine.API.DispatchQuai
{
    public class DispatchTransport
    {
        #region Member variables

        private int mMissionNumber;
        private int mTransportId;
        private int mStep;
        /// <summary>
        /// Nullable, so null marks a transport with no round; RoundLabel is not kept in step with
        /// it.
        /// </summary>
        private int? mRoundId;
        private string mRoundLabel;
        private string mCustomerCode;
        private string mCustomerLabel;
        private string mAgencyCode;
        /// <summary>
        /// State and Substate are raw strings here, not DispatchSubstate objects.
        /// </summary>
        private string mState;
        private string mSubstate;
        /// <summary>
        /// Nothing ties ItemPosition to TotalItems, so a position above the total, or a total of 0,
        /// is accepted as given.
        /// </summary>
        private int mItemPosition;
        private int mTotalItems;

        /// <summary>
        /// Reference fields start null until a caller assigns them.
        /// </summary>
        private DispatchDriver mDriver;

        private DispatchPoint mPickupPoint;
        private DispatchPoint mDeliveryPoint;
        /// <summary>
        /// Not created by this class, so Packages is null, not empty, until set; check it before
        /// iterating.
        /// </summary>
        private List<DispatchPackage> mPackages;

        #endregion

        #region Public properties

        public int MissionNumber { get => mMissionNumber; set => mMissionNumber = value; }

        public int TransportId { get => mTransportId; set => mTransportId = value; }

        public int Step { get => mStep; set => mStep = value; }

        public int? RoundId { get => mRoundId; set => mRoundId = value; }

        public string RoundLabel { get => mRoundLabel; set => mRoundLabel = value; }

        public string CustomerCode { get => mCustomerCode; set => mCustomerCode = value; }

        public string CustomerLabel { get => mCustomerLabel; set => mCustomerLabel = value; }

        public string AgencyCode { get => mAgencyCode; set => mAgencyCode = value; }

        public string State { get => mState; set => mState = value; }

        public string Substate { get => mSubstate; set => mSubstate = value; }

        public int ItemPosition { get => mItemPosition; set => mItemPosition = value; }

        public int TotalItems { get => mTotalItems; set => mTotalItems = value; }

        public DispatchDriver Driver { get => mDriver; set => mDriver = value; }

        public DispatchPoint PickupPoint { get => mPickupPoint; set => mPickupPoint = value; }

        public DispatchPoint DeliveryPoint { get => mDeliveryPoint; set => mDeliveryPoint = value; }

        public List<DispatchPackage> Packages { get => mPackages; set => mPackages = value; }

        #endregion
    }
}
