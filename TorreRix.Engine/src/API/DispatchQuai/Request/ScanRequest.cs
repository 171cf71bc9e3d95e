/*
 * Scan request payload that adds barcode, scan time, reference search mode, the substate and
 * package state to apply, and a comment to the base fields. Like its base it is internal and does
 * no validation.
 */
using System;

namespace TorreRix.Engine.API.DispatchQuai.Request
{
    class ScanRequest : PlatformScanRequestBase
    {
        #region Member variables

        private string mBarcode;
        /// <summary>
        /// The setter accepts any DateTime Kind, so the caller must pass a UTC value (for example
        /// DateTime.UtcNow). An unset value reads as DateTime.MinValue.
        /// </summary>
        private DateTime mScanDateUtc;
        /// <summary>
        /// An unset search reference reads as whichever ScanSearchReferenceEnum member has the
        /// value 0.
        /// </summary>
        private ScanSearchReferenceEnum mScanSearchReference;
        /// <summary>
        /// Null when the scan should carry no substate; these are plain codes, not DispatchSubstate
        /// objects.
        /// </summary>
        private string mSubstateToApply;
        private string mPackageStateToApply;
        private string mComment;

        #endregion

        #region Public properties

        public string Barcode
        {
            get
            {
                return mBarcode;
            }
            set
            {
                mBarcode = value;
            }
        }

        public DateTime ScanDateUtc
        {
            get
            {
                return mScanDateUtc;
            }
            set
            {
                mScanDateUtc = value;
            }
        }

        public ScanSearchReferenceEnum ScanSearchReference
        {
            get
            {
                return mScanSearchReference;
            }
            set
            {
                mScanSearchReference = value;
            }
        }

        public string SubstateToApply
        {
            get
            {
                return mSubstateToApply;
            }
            set
            {
                mSubstateToApply = value;
            }
        }

        public string PackageStateToApply
        {
            get
            {
                return mPackageStateToApply;
            }
            set
            {
                mPackageStateToApply = value;
            }
        }

        public string Comment
        {
            get
            {
                return mComment;
            }
            set
            {
                mComment = value;
            }
        }

        #endregion
    }
}
