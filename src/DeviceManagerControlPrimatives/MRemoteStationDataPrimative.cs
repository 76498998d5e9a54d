/*
 * Holds the data for one remote station: its TEI, remote and bridge MAC addresses, and transmit
 * and receive PHY rates. All are fixed at construction and read back through getters. Equality,
 * which MCCRemoteStation relies on for lookups and removal, needs an equal TEI and the very same
 * remote MMacAddress object, not just an equal address.
 */
using System;

namespace DeviceManagerControlPrimatives
{
    public class MRemoteStationDataPrimative
    {
        #region Members

        uint mTEI;

        MMacAddress mRemoteMacAddress;

        MMacAddress mBridgeMacAddress;

        uint mTxPhyRate;

        uint mRxPhyRate;
        #endregion

        #region Constructor(s)

        public MRemoteStationDataPrimative(UInt32 iTEI, string iRemoteMacAddress)
        {
            mTEI = iTEI;
            // Only the remote address is set; the bridge address stays null and both rates stay 0.
            // Each call builds a new MMacAddress object.
            mRemoteMacAddress = new MMacAddress (iRemoteMacAddress);
        }

        public MRemoteStationDataPrimative(UInt32 iTEI, MMacAddress iRemoteMacAddress, MMacAddress iBridgeMacAddress, UInt32 iTxPhyRate, UInt32 iRxPhyRate)
        {
            mTEI = iTEI;
            // Addresses are stored as given, so entries built from one shared MMacAddress compare
            // equal when their TEIs match.
            mRemoteMacAddress = iRemoteMacAddress;
            mBridgeMacAddress = iBridgeMacAddress;
            mTxPhyRate = iTxPhyRate;
            mRxPhyRate = iRxPhyRate;
        }
        #endregion

        #region Properties
        public UInt32 TEI
        {
            get
            {
                return mTEI;
            }
        }

        /// <summary> Address type of remote station AVLN </summary>
        
        public MMacAddress RemoteMacAddress
        {
            get
            {
                return mRemoteMacAddress;
            }
        }

        /// <summary> Bridge Address (BA) type of remote station Domain </summary>
        public MMacAddress BridgeMacAddress
        {
            get
            {
                return mBridgeMacAddress;
            }
        }

        /// <summary> Data rate of the Tx logical link </summary>
        public UInt32 TxPhyRate
        {
            get
            {
                return mTxPhyRate;
            }
        }

        /// <summary> Data rate of the Rx logical link </summary>
        public UInt32 RxPhyRate
        {
            get
            {
                return mRxPhyRate;
            }
        }
        #endregion

        #region Methods (Overridden)

        public override string ToString()
        {
            // Null only when the five-argument constructor received a null remote address; the
            // text is then empty.
            if (mRemoteMacAddress != null)
            {
                return mRemoteMacAddress.ToString();
            }
            else
            {
                return "";
            }
        }

        public override bool Equals(object iObj)
        {
            if (iObj != null)
            {
                // Exact type match, so a subclass instance never equals a base instance. For
                // example, two entries made with TEI 5 and the same address string hold different
                // MMacAddress objects, so Equals returns false.
                if (GetType() == iObj.GetType())
                {
                    MRemoteStationDataPrimative lMObj = iObj as MRemoteStationDataPrimative;
                    if (lMObj.mTEI != mTEI)
                        return false;
                    return object.ReferenceEquals(lMObj.mRemoteMacAddress, mRemoteMacAddress);
                }
            }
            return false;
        }


        public static bool operator == (MRemoteStationDataPrimative iLMObj, MRemoteStationDataPrimative iRMObj)
        {
            // Both operands are dereferenced without a null check, so comparing against null
            // throws NullReferenceException; otherwise the rule matches Equals without the type
            // test.
            if (iLMObj.mTEI != iRMObj.mTEI)
                return false;

            if (object.ReferenceEquals(iLMObj.mRemoteMacAddress, iRMObj.mRemoteMacAddress))
                return true;
            return false;
        }

        public static bool operator != (MRemoteStationDataPrimative iLMObj, MRemoteStationDataPrimative iRMObj)
        {
            return !(iLMObj == iRMObj);
        }

        #endregion Methods (Overridden)
    }
}
