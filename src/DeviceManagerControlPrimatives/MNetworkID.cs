using System;
using System.Collections;
using System.Runtime.InteropServices;

namespace DeviceManagerControlPrimatives
{
    public partial class MNetworkID {
        /// <summary>
        /// Copies eNIDSz bytes and keeps only the eSecurityByteMask bits of the last one.
        /// </summary>
        public unsafe MNetworkID (byte* iNID) {
            mValue = new byte [(int)ENetworkID.eNIDSz];
            Marshal.Copy ((IntPtr)iNID, mValue, 0, mValue.Length);
            mValue [mValue.Length - 1] &= (byte)ENetworkID.eSecurityByteMask;
        }
        /// <summary>
        /// A copy of the bytes. A null source gives seven zero bytes.
        /// </summary>
        public MNetworkID (MNetworkID pNID) {
            mValue = ((object)pNID != null) ? (byte [])pNID.mValue.Clone () : new byte [(int)ENetworkID.eNIDSz];
        }
        /// <summary>
        /// Compares the bytes. Two nulls are equal, one null is not.
        /// </summary>
        public static bool operator == (MNetworkID iLObj, MNetworkID iRObj) {
            return (StructuralComparisons.StructuralEqualityComparer.Equals (iLObj?.mValue, iRObj?.mValue));
        }
        public static bool operator != (MNetworkID iLObj, MNetworkID iRObj) {
            return (!(iLObj == iRObj));
        }
    }
}
