using System;
using System.Collections;

namespace DeviceManagerControlPrimatives
{
    public partial class MMacAddress {
        /// <summary>
        /// Reads six two-digit hex bytes separated by ':', such as "00:B0:52:00:00:01".
        /// </summary>
        public MMacAddress (string iMacAddress) {
            string [] lBytes = iMacAddress.Split (':');
            mValue = new byte [(int)EMacAddress.eMacAddressSz];
            for (int lIndex = 0; lIndex < mValue.Length; lIndex++) {
                mValue [lIndex] = Convert.ToByte (lBytes [lIndex], 16);
            }
        }
        /// <summary>
        /// A copy of the bytes. A null source gives 00:00:00:00:00:00.
        /// </summary>
        public MMacAddress (MMacAddress pMacAddress) {
            mValue = ((object)pMacAddress != null) ? (byte [])pMacAddress.mValue.Clone () : new byte [(int)EMacAddress.eMacAddressSz];
        }
        /// <summary>
        /// Upper-case hex bytes with ':' between them.
        /// </summary>
        public override string ToString () {
            return (BitConverter.ToString (mValue).Replace ('-', ':'));
        }
        /// <summary>
        /// Compares the six bytes. Two nulls are equal, one null is not.
        /// </summary>
        public static bool operator == (MMacAddress iLObj, MMacAddress iRObj) {
            return (StructuralComparisons.StructuralEqualityComparer.Equals (iLObj?.mValue, iRObj?.mValue));
        }
        public static bool operator != (MMacAddress iLObj, MMacAddress iRObj) {
            return (!(iLObj == iRObj));
        }
    }
}
