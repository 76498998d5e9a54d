/*
 * Models the stations a device manager tracks and what it knows about them: MAC addresses, network
 * IDs, firmware and PIB versions read from device strings, and per-station link values. The
 * MMFirmwareVersion parsing constructor splits a '-' separated version string into fields, which
 * MAvStation stores and ToString writes back in the same order. Most MAvStation setters raise a
 * shared changed flag only when a value actually differs, and station equality rests on the MAC
 * address alone. MCCAvStationList and MMacAddressList are CollectionBase lists that admit only
 * their one element type, and MCCAvStationList finds stations by building a throwaway station
 * around a MAC address. MMStationEx pairs one station slot with an AutoResetEvent that its Lock
 * and UnLock calls use as a gate.
 */
using System;
using System.Collections;
using System.Xml;
using System.Xml.Serialization;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Drawing;
using System.Threading;

namespace DeviceManagerControlPrimatives
{
    public partial class MNetworkID {
        /// <summary>
        /// eSecurityByteMask is derived from the two masks before it: 0x30 | 0x0F = 0x3F, so it
        /// keeps the low six bits of a byte and clears the top two.
        /// </summary>
        public enum ENetworkID {
            eSecurityMode = 0x30,
            eNIDNibbleMask = 0x0f,
            eSecurityByteMask = eSecurityMode | eNIDNibbleMask,
            eNIDSz = 7
        }

        private byte[] mValue;

        /// <summary>
        /// Hides object.Equals(object, object). Both sides are cast to object after the
        /// as-conversion, so this tests references, not bytes: two separate IDs holding the same
        /// bytes compare false here.
        /// </summary>
        public static bool Equals (object iLObj, object iRObj) {
            return ((object)(iLObj as MNetworkID) == (object)(iRObj as MNetworkID));
        }
        /// <summary>
        /// Requires the exact same runtime type, so an instance of a derived class is never equal;
        /// the match itself is the == between the two MNetworkID references.
        /// </summary>
        public override bool Equals (object iObj) {
            if (iObj != null && this.GetType () == iObj.GetType ()) {
                return (iObj as MNetworkID == this);
            }
            return (false);
        }
    }
    public partial class MMacAddress {
        public enum EMacAddress {
            eMacAddressSz = 6
        }

        private byte[] mValue;
        /// <summary>
        /// Tests the lowest bit of the first octet, the IEEE 802 group bit. A first octet of 0x33
        /// gives 0x33 &amp; 0x01 = 1, so multicast; 0x02 gives 0, so unicast. mValue must be set
        /// and hold at least one byte.
        /// </summary>
        public bool IsMulticast () {
            return ((mValue [0] & 0x01) == 0x01);
        }
        /// <summary>
        /// Same reference test as MNetworkID.Equals(object, object): distinct address objects with
        /// equal bytes are not equal here.
        /// </summary>
        public static bool Equals (object iLObj, object iRObj) {
            return ((object)(iLObj as MMacAddress) == (object)(iRObj as MMacAddress));
        }
        /// <summary>
        /// Exact runtime type required, then the == between the two MMacAddress references decides.
        /// The station lists rely on this when they match by address.
        /// </summary>
        public override bool Equals (object iObj) {
            if (iObj != null && this.GetType () == iObj.GetType ()) {
                return (iObj as MMacAddress == this);
            }
            return (false);
        }
    }
    public class MMacAddressEx {
        /// <summary>
        /// Returns the timestamp associated with the specified mac address.
        /// </summary>
        private FILETIME mTimeStamp;
        /// <summary>
        /// FILETIME is a struct, so each read hands the caller its own copy, and changing that copy
        /// does not touch mTimeStamp.
        /// </summary>
        public System.Runtime.InteropServices.FILETIME TimeStamp {
            get {
                return (mTimeStamp);
            }
        }
        private MMacAddress mMacAddress;
        public MMacAddressEx () {
            mTimeStamp = new FILETIME ();
        }
    }
    /// <summary>
    /// A two-byte major.minor version. 0xFF in both fields, printed as 255.255, marks a version not
    /// yet read; the parameterless constructor and the copy constructor given null both produce it.
    /// </summary>
    public class MMPibVersion {
        /// <summary>
        /// The field must stay public for XmlSerializer to write it as the MajorVersion element
        /// with schema type unsignedByte.
        /// </summary>
        [XmlElement (ElementName = "MajorVersion", DataType = "unsignedByte", Namespace = "", IsNullable = false, Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public byte mMajorVersion;
        [XmlElement (ElementName = "MinorVersion", DataType = "unsignedByte", Namespace = "", IsNullable = false, Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public byte mMinorVersion;
        /// <summary>
        /// Accepts null. The fields start at 0xFF and are overwritten only from a non-null source,
        /// which is how MMFirmwareVersion.ToString gets 255.255 when no PIB version was parsed.
        /// </summary>
        public MMPibVersion (MMPibVersion pPibVersion) {
            this.mMajorVersion = 0xff;
            this.mMinorVersion = 0xff;
            // The cast to object makes this a plain reference null test; the overloaded == below
            // would dereference a null operand and throw.
            if ((object)pPibVersion != null) {
                this.mMajorVersion = pPibVersion.mMajorVersion;
                this.mMinorVersion = pPibVersion.mMinorVersion;
            }
        }
        public MMPibVersion (byte iMajorVersion, byte iMinorVersion) {
            mMajorVersion = iMajorVersion;
            mMinorVersion = iMinorVersion;
        }

        /// <summary>
        /// XmlSerializer needs a public parameterless constructor to build the object before it
        /// fills the fields from XML.
        /// </summary>
        public MMPibVersion () {
            this.mMajorVersion = 0xff;
            this.mMinorVersion = 0xff;
        }

        /// <summary>
        /// Compares references, unlike ==: for two separate new MMPibVersion(3, 2) objects ==
        /// returns true, but this returns false.
        /// </summary>
        public static bool Equals (object iLObj, object iRObj) {
            return ((object)(iLObj as MMPibVersion) == (object)(iRObj as MMPibVersion));
        }

        /// <summary>
        /// Exact runtime type required; then it defers to the == operator below, so equal major and
        /// minor bytes make equal objects.
        /// </summary>
        public override bool Equals (object iObj) {
            if (iObj != null && this.GetType () == iObj.GetType ()) {
                return (iObj as MMPibVersion == this);
            }
            return (false);
        }

        /// <summary>
        /// Neither operator tests for null, so a null operand throws NullReferenceException;
        /// callers test null through an object cast first. The major byte decides at once: 3.2
        /// against 4.2 is unequal without looking at the minor byte.
        /// </summary>
        public static bool operator != (MMPibVersion LObj, MMPibVersion RObj) {
            if (RObj.mMajorVersion != LObj.mMajorVersion) {
                return true;
            }
            return (RObj.mMinorVersion != LObj.mMinorVersion);
        }

        public static bool operator == (MMPibVersion rLObject, MMPibVersion rRObject) {
            if (rLObject.mMajorVersion != rRObject.mMajorVersion) {
                return false;
            }
            return (rLObject.mMinorVersion == rRObject.mMinorVersion);
        }

        /// <summary>
        /// Writes into rLCMA in place and returns that same object. Each of the first two chars is
        /// narrowed to its low eight bits, so chars 3 and 2 give 3.2; the pointer must reach at
        /// least two chars.
        /// </summary>
        public unsafe static MMPibVersion op_Assign (MMPibVersion rLCMA, char* iValue) {
            rLCMA.mMajorVersion = (byte)iValue [0];
            rLCMA.mMinorVersion = (byte)iValue [1];
            return (rLCMA);
        }

        /// <summary>
        /// Overwrites LObj's fields with RObj's and returns LObj itself, not a new object; a null
        /// RObj throws.
        /// </summary>
        public static MMPibVersion op_Assign (MMPibVersion LObj, MMPibVersion RObj) {
            LObj.mMajorVersion = RObj.mMajorVersion;
            LObj.mMinorVersion = RObj.mMinorVersion;
            return (LObj);
        }
        public byte MajorVersion {
            get {
                return (mMajorVersion);
            }
        }
        public byte MinorVersion {
            get {
                return (mMinorVersion);
            }
        }
    }
    /// <summary>
    /// Holds a PIB image and its metadata for XML serialization. mVersion and mData stay null until
    /// assigned, and empty strings stand for unknown source and hash.
    /// </summary>
    public class MMPib {
        [XmlElement (ElementName = "Source", DataType = "string", Namespace = "", IsNullable = false, Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string mSource;
        [XmlElement (ElementName = "Version", DataType = "彟祴数景䴨偍扩敖獲潩⥮", Namespace = "", IsNullable = false, Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public MMPibVersion mVersion;
        [XmlElement (ElementName = "Size", DataType = "unsignedInt", Namespace = "", IsNullable = false, Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public UInt32 mSize;
        [XmlElement (ElementName = "Hash", DataType = "string", Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string mHash;
        /// <summary>
        /// With base64Binary, XmlSerializer writes the byte array as Base64 text and reads it back
        /// the same way.
        /// </summary>
        [XmlElement (ElementName = "Data", DataType = "base64Binary", Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public Byte [] mData;
        public MMPib () {
            this.mSource = string.Empty;
            this.mVersion = null;
            this.mSize = 0;
            this.mHash = string.Empty;
            this.mData = null;
        }
    }

    /// <summary>
    /// A firmware version as parsed from a device string. Each numeric field defaults to 0xFFFFFFFF
    /// and the SDRAM type to 0xFF; ToString prints these as 4294967295 and 255 when a field was
    /// never read.
    /// </summary>
    public class MMFirmwareVersion {
        public enum EMFirmwareVersion {
            /// <summary>
            /// Caps how many '-' tokens the parsing constructor reads; tokens after the twelfth are
            /// ignored.
            /// </summary>
            MAX_TOKENS = 12
        }

        /// <summary>
        /// Only eBootLoader carries an XmlEnum name; the other members serialize under their own
        /// names, such as eFirmware.
        /// </summary>
        public enum EImageType {
            [XmlEnum (Name = "BootLoader")]
            eBootLoader = 0,
            eSoftLoader = 1,
            eFirmware = 2,
            eUnknown = 3
        }

        [XmlElement (ElementName = "MajorVersion", DataType = "unsignedInt", Namespace = "", IsNullable = false, Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public UInt32 mMajorVersion;
        [XmlElement (ElementName = "MinorVersion", DataType = "unsignedInt", Namespace = "", IsNullable = false, Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public UInt32 mMinorVersion;
        [XmlElement (ElementName = "CompositeVersion", DataType = "unsignedInt", Namespace = "", IsNullable = false, Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public UInt32 mCompositeVersion;
        [XmlElement (ElementName = "EngineeringVersion", DataType = "unsignedInt", Namespace = "", IsNullable = false, Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public UInt32 mEngineeringVersion;
        [XmlElement (ElementName = "SustainingVersion", DataType = "unsignedInt", Namespace = "", IsNullable = false, Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public UInt32 mSustainingVersion;
        [XmlElement (ElementName = "PibVersion", DataType = "彟祴数景䴨偍扩敖獲潩⥮", Namespace = "", IsNullable = false, Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public MMPibVersion mPibVersion;
        [XmlElement (ElementName = "BuildNumber", DataType = "unsignedInt", Namespace = "", IsNullable = false, Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public UInt32 mBuildNumber;
        [XmlElement (ElementName = "Family", DataType = "string", Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public String mFamily;
        [XmlElement (ElementName = "Type", DataType = "彟祴数景䴨䥍慭敧祔数)", Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public MMImageType mImageType;
        [XmlElement (ElementName = "BuildDate", DataType = "string", Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public String mBuildDate;
        [XmlElement (ElementName = "ReleaseType", DataType = "string", Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string mReleaseType;
        [XmlElement (ElementName = "SDRAMType", DataType = "unsignedByte", Namespace = "", IsNullable = false, Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public byte mSDRAMType;

        /// <summary>
        /// Wraps an EImageType. When reading from a string, only the exact text MAC is recognised,
        /// as eFirmware, so the BOOTLOADER and SOFTLOADER names that ToString writes read back as
        /// eUnknown.
        /// </summary>
        public class MMImageType {
            private EImageType mValue;
            public EImageType Value {
                set {
                    mValue = value;
                }
                get {
                    return (mValue);
                }
            }

            public MMImageType (String iType) {
                mValue = EImageType.eUnknown;
            }
            /// <summary>
            /// new string(sbyte*) reads bytes up to the first NUL, so the pointer must reference a
            /// NUL-terminated buffer. String.Compare here is case-sensitive, so mac stays eUnknown.
            /// </summary>
            public unsafe MMImageType (sbyte* iType) {
                mValue = EImageType.eUnknown;
                if (String.Compare (new string (iType), "MAC") == 0) {
                    mValue = EImageType.eFirmware;
                }
            }
            /// <summary>
            /// Unlike the constructor, this assigns on both branches, so an earlier eBootLoader or
            /// eSoftLoader never survives a non-MAC string.
            /// </summary>
            public unsafe void set_Value (sbyte* iType) {
                if (String.Compare (new string (iType), "MAC") == 0) {
                    mValue = EImageType.eFirmware;
                } else {
                    mValue = EImageType.eUnknown;
                }
            }
            public override string ToString () {
                switch (mValue) {
                    case EImageType.eBootLoader:
                        return ("BOOTLOADER");
                    case EImageType.eSoftLoader:
                        return ("SOFTLOADER");
                    case EImageType.eFirmware:
                        return ("MAC");
                    default:
                        return ("Unknown");
                }
            }
            public MMImageType () {
                mValue = EImageType.eUnknown;
            }
        }
        /// <summary>
        /// The char* constructor reads UTF-16 chars up to the first NUL. Clear returns the value to
        /// the same empty string the parameterless constructor starts with.
        /// </summary>
        public class MReleaseType {
            private String mValue;
            public MReleaseType (System.String iReleaseType) {
                mValue = iReleaseType;
            }
            public unsafe MReleaseType (char* iReleaseType) {
                mValue = new string (iReleaseType);
            }
            public MReleaseType () {
                mValue = string.Empty;
            }
            public void Clear () {
                mValue = string.Empty;
            }
        }
        /// <summary>
        /// Same shape as MReleaseType: a string wrapper whose char* constructor stops at the first
        /// NUL.
        /// </summary>
        public class MFirmwareFamily {
            private System.String mValue;
            public MFirmwareFamily (System.String iValue) {
                mValue = iValue;
            }
            public unsafe MFirmwareFamily (char* iValue) {
                mValue = new string (iValue);
            }
            public MFirmwareFamily () {
                mValue = string.Empty;
            }

            public void Clear () {
                mValue = string.Empty;
            }
        }
        /// <summary>
        /// mPibVersion is left null here; ToString and MMPibVersion's copy constructor handle that.
        /// mImageType gets an eUnknown object, so ImageType can be read right after construction.
        /// </summary>
        public MMFirmwareVersion () {
            this.mMajorVersion = 0xffffffff;
            this.mMinorVersion = 0xffffffff;
            this.mCompositeVersion = 0xffffffff;
            this.mEngineeringVersion = 0xffffffff;
            this.mSustainingVersion = 0xffffffff;
            this.mBuildNumber = 0xffffffff;
            mFamily = String.Empty;
            mBuildDate = "";
            mReleaseType = "";
            mSDRAMType = 0xff;
            mImageType = new MMImageType ();
        }
        /// <summary>
        /// Reads through mImageType, which the default constructor fills and the copy constructor
        /// takes from its source as the same object.
        /// </summary>
        public EImageType ImageType {
            get {
                return (mImageType.Value);
            }
        }
        /// <summary>
        /// Numbers and strings are copied. mPibVersion and mImageType are class instances whose
        /// references are shared, so setting mImageType.Value on the copy also changes the source.
        /// A null source throws.
        /// </summary>
        public MMFirmwareVersion (MMFirmwareVersion ipFirmwareVersion) {
            mMajorVersion = ipFirmwareVersion.mMajorVersion;
            mMinorVersion = ipFirmwareVersion.mMinorVersion;
            mCompositeVersion = ipFirmwareVersion.mCompositeVersion;
            mEngineeringVersion = ipFirmwareVersion.mEngineeringVersion;
            mSustainingVersion = ipFirmwareVersion.mSustainingVersion;
            mPibVersion = ipFirmwareVersion.mPibVersion;
            mBuildNumber = ipFirmwareVersion.mBuildNumber;
            mImageType = ipFirmwareVersion.mImageType;
            mSDRAMType = ipFirmwareVersion.mSDRAMType;

            mFamily = ipFirmwareVersion.mFamily;
            mBuildDate = ipFirmwareVersion.mBuildDate;
            mReleaseType = ipFirmwareVersion.mReleaseType;
        }
        /// <summary>
        /// Reads the NUL-terminated ASCII version string a device reports, such as
        /// "INT6400-MAC-4-1-4102-0-1-3.2-3679-20081119-FINAL-2". Up to MAX_TOKENS tokens separated by
        /// '-' fill the fields in the order ToString writes them; numbers are decimal. Fields whose
        /// tokens are absent keep the not-read values of the default constructor.
        /// </summary>
        public unsafe MMFirmwareVersion (sbyte* iFirmwareVersion) : this () {
            // Split keeps empty tokens, so a doubled dash still takes a position in the order; at
            // a numeric position UInt32.Parse then throws FormatException.
            string [] lTokens = new string (iFirmwareVersion).Split ('-');
            // Stops at the shorter of the token count and MAX_TOKENS. A string of 8 tokens fills
            // indexes 0 to 7, and the build number and the fields after it keep their defaults.
            for (int lIndex = 0; lIndex < lTokens.Length && lIndex < (int)EMFirmwareVersion.MAX_TOKENS; lIndex++) {
                string lToken = lTokens [lIndex];
                switch (lIndex) {
                    case 0:
                        mFamily = lToken;
                        break;
                    case 1:
                        // MMImageType only takes a NUL-terminated sbyte*, so the token is
                        // re-encoded as ASCII with a trailing NUL and pinned with fixed for the
                        // constructor call. The pointer is valid only inside this block.
                        fixed (sbyte* lType = Array.ConvertAll (System.Text.Encoding.ASCII.GetBytes (lToken + "\0"), lByte => (sbyte)lByte)) {
                            mImageType = new MMImageType (lType);
                        }
                        break;
                    case 2:
                        // Decimal parse. A non-number throws FormatException and a value above
                        // 4294967295 throws OverflowException, which ends construction with no
                        // object returned.
                        mMajorVersion = UInt32.Parse (lToken);
                        break;
                    case 3:
                        mMinorVersion = UInt32.Parse (lToken);
                        break;
                    case 4:
                        mCompositeVersion = UInt32.Parse (lToken);
                        break;
                    case 5:
                        mEngineeringVersion = UInt32.Parse (lToken);
                        break;
                    case 6:
                        mSustainingVersion = UInt32.Parse (lToken);
                        break;
                    case 7:
                        // The token needs a dot with a value from 0 to 255 on each side: 3.2 gives
                        // major 3 and minor 2. With no dot the second index throws
                        // IndexOutOfRangeException, and 256 throws OverflowException.
                        string [] lPibVersion = lToken.Split ('.');
                        mPibVersion = new MMPibVersion (Byte.Parse (lPibVersion [0]), Byte.Parse (lPibVersion [1]));
                        break;
                    case 8:
                        mBuildNumber = UInt32.Parse (lToken);
                        break;
                    case 9:
                        mBuildDate = lToken;
                        break;
                    case 10:
                        mReleaseType = lToken;
                        break;
                    // Only index 11, the last token allowed, reaches here; it is the SDRAM type,
                    // parsed as a byte.
                    default:
                        mSDRAMType = Byte.Parse (lToken);
                        break;
                }
            }
        }
        /// <summary>
        /// The fields in the order the constructor reads them, joined by '-'. A PIB version not yet
        /// read prints as 255.255.
        /// </summary>
        public override string ToString () {
            // String.Join calls ToString on each argument, so the image type prints as BOOTLOADER,
            // SOFTLOADER, MAC or Unknown, and unread numbers print as 4294967295.
            MMPibVersion lPibVersion = new MMPibVersion (mPibVersion);
            return (String.Join ("-", mFamily, mImageType, mMajorVersion, mMinorVersion, mCompositeVersion, mEngineeringVersion,
                mSustainingVersion, lPibVersion.MajorVersion + "." + lPibVersion.MinorVersion, mBuildNumber, mBuildDate, mReleaseType, mSDRAMType));
        }
    }
    /// <summary>
    /// mVersion stays null until it is assigned; XmlSerializer writes it as a nested Version
    /// element using MMFirmwareVersion's own field mapping.
    /// </summary>
    public class MMFirmware {
        [XmlElement (ElementName = "Source", DataType = "string", Namespace = "", IsNullable = false, Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string mSource;
        [XmlElement (ElementName = "Version", Type = typeof (MMFirmwareVersion), Namespace = "", IsNullable = false, Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public MMFirmwareVersion mVersion;
        [XmlElement (ElementName = "Size", DataType = "unsignedInt", Namespace = "", IsNullable = false, Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public UInt32 mSize;
        [XmlElement (ElementName = "Hash", DataType = "string", Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string mHash;
        [XmlElement (ElementName = "Data", DataType = "base64Binary", Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public Byte [] mData;
        public MMFirmware () {
            this.mSource = "";
            this.mSize = 0;
            this.mHash = "";
            this.mData = null;
        }
    }
    /// <summary>
    /// A station keyed by its MAC address. All three Equals overloads compare MacAddress, which
    /// lets the lists find a station from a bare address.
    /// </summary>
    public class MAvStation {
        private UInt32 mDeviceId;
        private MMacAddress mMacAddress;
        private FILETIME mTimeStamp;
        private MMFirmwareVersion mFirmwareVersion;
        public MMacAddress MacAddress {
            get {
                return (mMacAddress);
            }
            set {
                // Stores a new MMacAddress built from value rather than the caller's object.
                mMacAddress = new MMacAddress (value);
            }
        }
        private MMFirmware mFirmware;
        private MMPib mPib;
        /// <summary>
        /// Created on the first write to PowerLineState; the two PowerLine getters cover the time
        /// before that.
        /// </summary>
        private MPowerLineState mPowerLineState;
        /// <summary>
        /// Set by the setters when they store a new value; nothing in this class clears it.
        /// </summary>
        private bool mChanged;
        private STATE mState;
        private UInt32 mSdramSizeInMB;
        private UInt32 mRelativeSNRDifference;
        private byte mNumAVLNs;
        private byte mAccess;
        private byte mHopCount;
        private byte mSNID;
        private byte mTEI;
        private byte mStationRole;
        private byte mCCOTEI;
        private byte mNumSTAs;
        private byte mAvgTxPhyRate;
        private byte mAvgRxPhyRate;
        private MNetworkID mNID;
        private MMacAddress mCCOMacAddress;
        private MMacAddress mSTA1stBrgAddress;
        /// <summary>
        /// Each station starts with its own empty list of remote stations.
        /// </summary>
        private MCCAvStationList mRemoteStations = new MCCAvStationList ();
        public enum STATE {
            DeviceRemoved = 4,
            InitialState = 3,
            DeviceRunning = 2,
            DeviceResetting = 1,
            DeviceUpdating = 0
        }
        public enum TYPE {
            eINT6400 = 3,
            eINT6300 = 2,
            eINT6000 = 1
        }
        /// <summary>
        /// Goes through IList.Add, so CollectionBase's type checks apply but AddStation's duplicate
        /// test does not: the same MAC can be added twice. Returns the index of the new entry.
        /// </summary>
        public int AddRemoteStation (MAvStation iAvStation) {
            return ((IList)mRemoteStations).Add (iAvStation);
        }
        /// <summary>
        /// Both must be non-null and of the same runtime type, and then the MacAddress values
        /// decide.
        /// </summary>
        public static bool Equals (object iLObj, object iRObj) {
            if (iLObj != null && iRObj != null && iLObj.GetType () == iRObj.GetType ()) {
                return (((MAvStation)iLObj).MacAddress == ((MAvStation)iRObj).MacAddress);
            }
            return false;
        }
        public bool Equals (MAvStation iObj) {
            if (iObj != null && this.GetType () == iObj.GetType ()) {
                return (iObj.MacAddress == this.MacAddress);
            }
            return (false);
        }
        public override bool Equals (object iObj) {
            if (iObj != null && this.GetType () == iObj.GetType ()) {
                return ((iObj as MAvStation).MacAddress == this.MacAddress);
            }
            return (false);
        }
        /// <summary>
        /// Both get and set build a new MMacAddress, so the stored address and the one a caller
        /// holds are separate objects.
        /// </summary>
        public MMacAddress CCOMacAddress {
            get {
                return (new MMacAddress (mCCOMacAddress));
            }
            set {
                mCCOMacAddress = new MMacAddress (value);
            }
        }
        /// <summary>
        /// Sets the pattern for the scalar setters below: the field is written and mChanged set
        /// only when the value differs, so assigning 5 twice flags a change once.
        /// </summary>
        public UInt32 DeviceId {
            get {
                return (mDeviceId);
            }	//get
            set {
                if (value != mDeviceId) {
                    mDeviceId = value;
                    mChanged = true;
                }	//endif
            }	//set
        }

        public UInt32 SdramSizeInMB {
            get {
                return (mSdramSizeInMB);
            }	//get
            set {
                if (value != mSdramSizeInMB) {
                    mSdramSizeInMB = value;
                    mChanged = true;
                }	//endif
            }	//set
        }

        public UInt32 RelativeSNRDifference {
            get {
                return (mRelativeSNRDifference);
            }	//get
            set {
                if (value != mRelativeSNRDifference) {
                    mRelativeSNRDifference = value;
                    mChanged = true;
                }	//endif
            }	//set
        }

        /// <summary>
        /// Before PowerLineState is first written, this returns eZeroCrossingNotYetDetected instead
        /// of reading a null object.
        /// </summary>
        public MPowerLineState.ELineCycleDetectionState PowerLineCycleDetection {
            get {
                if (mPowerLineState != null) {
                    return mPowerLineState.PowerLineCycleDetection;
                } else {
                    return MPowerLineState.ELineCycleDetectionState.eZeroCrossingNotYetDetected;
                }
            }
        }
        /// <summary>
        /// Before PowerLineState is first written, this returns eUnknownFrequency.
        /// </summary>
        public MPowerLineState.ELineFrequency PowerLineFrequency {
            get {
                if (mPowerLineState != null) {
                    return mPowerLineState.PowerLineFrequency;
                } else {
                    return MPowerLineState.ELineFrequency.eUnknownFrequency;
                }
            }
        }

        public byte Access {
            get {
                return (mAccess);
            }	//get
            set {
                if (value != mAccess) {
                    mAccess = value;
                    mChanged = true;
                }	//endif
            }	//set
        }

        public byte HopCount {
            get {
                return (mHopCount);
            }	//get
            set {
                if (value != mHopCount) {
                    mHopCount = value;
                    mChanged = true;
                }	//endif
            }	//set
        }

        public byte TEI {
            get {
                return (mTEI);
            }	//get
            set {
                if (value != mTEI) {
                    mTEI = value;
                    mChanged = true;
                }	//endif
            }	//set
        }

        public byte CCOTEI {
            get {
                return (mCCOTEI);
            }	//get
            set {
                if (value != mCCOTEI) {
                    mCCOTEI = value;
                    mChanged = true;
                }	//endif
            }	//set
        }

        public MNetworkID NID {
            get {
                return (mNID);
            }	//get
            // This compares the bytes, so assigning an equal ID leaves the value and the changed flag
            // alone. The stored value is a copy.
            set {
                if (value != mNID) {
                    mNID = new MNetworkID (value);
                    mChanged = true;
                }	//endif
            }	//set
        }

        public byte SNID {
            get {
                return (mSNID);
            }	//get
            set {
                if (value != mSNID) {
                    mSNID = value;
                    mChanged = true;
                }	//endif
            }	//set
        }

        public byte NumSTAs {
            get {
                return (mNumSTAs);
            }	//get
            set {
                if (value != mNumSTAs) {
                    mNumSTAs = value;
                    mChanged = true;
                }
            }
        }
        public byte NumAVLNs {
            get {
                return (mNumAVLNs);
            }	//get
            set {
                if (value != mNumAVLNs) {
                    mNumAVLNs = value;
                    mChanged = true;
                }
            }
        }

        public byte StationRole {
            get {
                return (mStationRole);
            }	//get
            set {
                if (value != mStationRole) {
                    mStationRole = value;
                    mChanged = true;
                }	//endif
            }	//set
        }

        public byte AvgTxPhyRate {
            get {
                return (mAvgTxPhyRate);
            }	//get
            set {
                if (value != mAvgTxPhyRate) {
                    mAvgTxPhyRate = value;
                    mChanged = true;
                }	//endif
            }	//set
        }

        public byte AvgRxPhyRate {
            get {
                return (mAvgRxPhyRate);
            }	//get
            set {
                if (value != mAvgRxPhyRate) {
                    mAvgRxPhyRate = value;
                    mChanged = true;
                }	//endif
            }	//set
        }

        /// <summary>
        /// Unlike MacAddress and CCOMacAddress, this keeps the caller's object and compares
        /// references. Assigning the same instance does not flag a change, but a different instance
        /// does, even with equal bytes.
        /// </summary>
        public MMacAddress STA1stBrgAddress {
            get {
                return (mSTA1stBrgAddress);
            }	//get
            set {
                if ((object)value != (object)mSTA1stBrgAddress) {
                    mSTA1stBrgAddress = value;
                    mChanged = true;
                }	//endif
            }	//set
        }
        public bool Changed {
            get {
                return (mChanged);
            }	//get
        }
        public STATE State {
            get {
                return (mState);
            }	//get
            set {
                if (value != mState) {
                    mState = value;
                    mChanged = true;
                }	//endif
            }	//set
        }

        public MCCAvStationList RemoteStations {
            get {
                return (mRemoteStations);
            }	//get
        }
        /// <summary>
        /// A non-null value is stored through the copy constructor, so the stored version shares
        /// its PIB version and image type objects with value; null clears it.
        /// </summary>
        public MMFirmwareVersion FirmwareVersion {
            get {
                return (mFirmwareVersion);
            }	//get
            set {
                if (value != null) {
                    mFirmwareVersion = new MMFirmwareVersion (value);
                } else {
                    mFirmwareVersion = null;
                }	//endif
            }	//set
        }
        /// <summary>
        /// Empty when no firmware version has been stored.
        /// </summary>
        public string VersionString {
            get {
                if (mFirmwareVersion != null) {
                    return (mFirmwareVersion.ToString ());
                }
                return (string.Empty);
            }
        }
        /// <summary>
        /// This builds a new ID from the pointer. Only an ID whose bytes differ from the stored one
        /// replaces mNID and sets the flag.
        /// </summary>
        unsafe public void set_NID (byte* iNID) {
            MNetworkID lNID = new MNetworkID (iNID);
            if (lNID != mNID) {
                mNID = lNID;
                mChanged = true;
            }	//endif
        }

        /// <summary>
        /// Parses the NUL-terminated string with the MMFirmwareVersion parsing constructor, so a
        /// malformed number throws before anything is stored.
        /// </summary>
        unsafe public void set_FirmwareVersion (sbyte* iFirmwareVersion) {
            MMFirmwareVersion lVersion = new MMFirmwareVersion (iFirmwareVersion);
            if ((object)lVersion != (object)mFirmwareVersion) {
                mFirmwareVersion = lVersion;
                mChanged = true;
            }	//endif
        }

        /// <summary>
        /// Write-only. The first write creates MPowerLineState and always flags a change; later
        /// writes flag a change only when the byte differs from Value.
        /// </summary>
        public byte PowerLineState {
            set {
                if (mPowerLineState == null) {		//see if it was not created for the first time
                    mPowerLineState = new MPowerLineState (value);
                    mChanged = true;
                } else {							//it was created previously, see if value changed
                    if (mPowerLineState.Value != value) {
                        mPowerLineState.Value = value;
                        mChanged = true;
                    }	//endif
                }	//endif
            }
        }


        /// <summary>
        /// The text form is the MAC address, so a station whose MacAddress was never set throws
        /// NullReferenceException here.
        /// </summary>
        public override string ToString () {
            return (mMacAddress.ToString ());
        }
    }
    /// <summary>
    /// Holds one station slot next to a gate that callers use in pairs: Lock, work on Station, then
    /// UnLock.
    /// </summary>
    public class MMStationEx {
        public MMStationEx () {
            mStation = null;
            mWaitEvent = new System.Threading.AutoResetEvent (false);
        }

        private MAvStation mStation;
        public MAvStation Station {
            get {
                return (mStation);
            }	//get
            set {
                mStation = value;
            }	//set
        }
        /// <summary>
        /// Created unsignaled, so the first Lock blocks until some thread calls UnLock. Each UnLock
        /// lets one Lock through; an UnLock with no waiter leaves the event set so the next Lock
        /// passes at once, and repeated UnLocks do not add up.
        /// </summary>
        private System.Threading.AutoResetEvent mWaitEvent;
        public void Lock () {
            mWaitEvent.WaitOne ();
        }
        public void UnLock () {
            mWaitEvent.Set ();
        }
        public void ClearStation () {
            mStation = null;
        }
    }
}	//namespace

namespace DeviceManagerControlPrimatives
{
    /// <summary>
    /// A station list whose lookups rely on MAvStation equality by MAC; the CollectionBase hooks
    /// below admit only exact MAvStation objects.
    /// </summary>
    public class MCCAvStationList : CollectionBase {
        private UInt32 mSelectedIndex;

        /// <summary>
        /// Adds the references straight to InnerList, which skips the OnValidate and OnInsert
        /// checks; both lists then hold the same station objects.
        /// </summary>
        public MCCAvStationList (MCCAvStationList iAvStationList) : base () {
            InnerList.AddRange (iAvStationList);
        }
        public MCCAvStationList () : base () {
        }

        public static bool Equals (MAvStation iLObj, MAvStation iRObj) {
            if (iLObj != null && iRObj != null && iLObj.GetType () == iRObj.GetType ()) {
                return (iLObj.MacAddress == iRObj.MacAddress);
            }
            return false;
        }
        public static bool Equals (object iLObj, object iRObj) {
            if (iLObj != null && iRObj != null && iLObj.GetType () == iRObj.GetType ()) {
                return (((MAvStation)iLObj).MacAddress == ((MAvStation)iRObj).MacAddress);
            }
            return false;
        }
        /// <summary>
        /// Compares element by element, in order, through each station's Equals. Lists with the
        /// same MACs in a different order, or of different lengths, compare unequal.
        /// </summary>
        public override bool Equals (object iObj) {
            if (iObj != null && this.GetType () == iObj.GetType ()) {
                return (StructuralComparisons.StructuralEqualityComparer.Equals (InnerList.ToArray (), (iObj as MCCAvStationList).InnerList.ToArray ()));
            }
            return false;
        }
        public bool Equals (MAvStation iObj) {
            if (iObj != null && this.GetType () == iObj.GetType ()) {
                return false;
            }
            return false;
        }
        /// <summary>
        /// Reads cast the element to MAvStation; writes go through List, so OnValidate and OnSet
        /// check the type.
        /// </summary>
        public MAvStation this [int index] {
            get {
                return (MAvStation)List [index];
            }
            set {
                List [index] = value;
            }
        }
        /// <summary>
        /// Throws ArgumentOutOfRangeException on an empty list.
        /// </summary>
        public MAvStation First {
            get {
                return (this [0]);
            }
        }

        /// <summary>
        /// If a station with the same MAC is already present, returns its index instead of adding a
        /// second entry; null returns -1.
        /// </summary>
        public int AddStation (MAvStation pStation) {
            if (pStation == null) {
                return -1;
            }
            int lIndex = List.IndexOf (pStation);
            if (lIndex == -1) {
                lIndex = List.Add (pStation);
            }
            return lIndex;
        }
        /// <summary>
        /// List.IndexOf matches through MAvStation.Equals, which compares only MacAddress, so a
        /// temporary station holding just the address is enough. Returns -1 for null or when
        /// nothing matches.
        /// </summary>
        public int IndexOf (MMacAddress pStationMacAddress) {
            MAvStation lStation;

            if ((object)pStationMacAddress == null) {
                return -1;
            }
            lStation = new MAvStation { MacAddress = pStationMacAddress };
            return List.IndexOf (lStation);
        }
        public int IndexOf (MAvStation pStation) {
            if (pStation == null) {
                return -1;
            }
            return List.IndexOf (pStation);
        }
        /// <summary>
        /// A null station throws before the list or its hooks are touched.
        /// </summary>
        public void Insert (int index, MAvStation iAvStation) {
            if (iAvStation == null) {
                throw new Exception ();
            }
            List.Insert (index, iAvStation);
            return;
        }
        /// <summary>
        /// An index outside 0 to Count - 1 is ignored instead of throwing.
        /// </summary>
        public void Remove (int iIndex) {
            // Check to see if there is a station at the supplied index.
            if (iIndex >= 0 && iIndex < List.Count)
            {
                List.RemoveAt (iIndex);
            }
        }
        public void Remove (MAvStation iAvStation)
        {
            // The base collection's Remove throws ArgumentException when no element matches.
            if (iAvStation != null) {
                List.Remove (iAvStation);
            }
        }
        /// <summary>
        /// Removes the first station whose MAC matches, found through a temporary station as in
        /// IndexOf.
        /// </summary>
        public void RemoveStation (MMacAddress pStationMacAddress) {
            MAvStation lStation;
            if ((object)pStationMacAddress != null) {
                lStation = new MAvStation { MacAddress = pStationMacAddress };
                List.Remove (lStation);
            }
        }
        public bool Contains (MMacAddress pStationMacAddress) {
            // For this app, we will route all index queries via the station
            // object, since it contains the MAC address.  We will use a
            // temporarily constructed station object, since thats all
            // we need.
            MAvStation lStation;
            // The object cast makes this a reference null test, whatever MMacAddress's == does.
            if ((object)pStationMacAddress == null) {
                return false;
            }
            lStation = new MAvStation { MacAddress = pStationMacAddress };
            return (List.Contains (lStation));
        }
        public bool Contains (MAvStation iAvStation) {
            if (iAvStation != null) {
                return List.Contains (iAvStation);
            }
            // Null argument is treated not found.
            return false;
        }
        /// <summary>
        /// Each hook requires the exact runtime type MAvStation, looked up by name, so an instance
        /// of a derived class is rejected with ArgumentException.
        /// </summary>
        protected override void OnInsert (int index, Object value) {
            if (value.GetType () != System.Type.GetType ("DeviceManagerControlPrimatives.MAvStation")) {
                throw new ArgumentException ("value must be of type MAvStation.", "value");
            }
        }
        protected override void OnRemove (int index, Object value) {
            if (value.GetType () != System.Type.GetType ("DeviceManagerControlPrimatives.MAvStation")) {
                throw new ArgumentException ("value must be of type MAvStation.", "value");
            }
        }
        protected override void OnSet (int index, Object oldValue, Object newValue) {
            if (newValue.GetType () != System.Type.GetType ("DeviceManagerControlPrimatives.MAvStation")) {
                throw new ArgumentException ("newValue must be of type MAvStation.", "newValue");
            }
        }
        /// <summary>
        /// CollectionBase calls OnValidate before adding, inserting, removing or replacing through
        /// List.
        /// </summary>
        protected override void OnValidate (Object iValue) {
            if (iValue.GetType () != System.Type.GetType ("DeviceManagerControlPrimatives.MAvStation")) {
                throw new ArgumentException ("value must be of type MAvStation+MElement{0}.", "iValue");
            }
        }
    }
    /// <summary>
    /// The same pattern for addresses. Lookups match through MMacAddress.Equals, which needs the
    /// same runtime type and then applies MMacAddress's == operator. Unlike the station list, Add
    /// accepts duplicates and Remove has no null test.
    /// </summary>
    public class MMacAddressList : CollectionBase {
        private UInt32 mSelectedIndex;

        public MMacAddressList (MMacAddressList coll) : base () {
            InnerList.AddRange (coll);
        }
        public MMacAddressList () : base () {
        }
        public MMacAddress this [int index] {
            get {
                return (MMacAddress)List [index];
            }
            set {
                List [index] = value;
            }
        }
        /// <summary>
        /// Throws ArgumentOutOfRangeException on an empty list.
        /// </summary>
        public MMacAddress First {
            get {
                return (this [0]);
            }
        }
        public int Add (MMacAddress iValue) {
            return List.Add (iValue);
        }
        public int IndexOf (MMacAddress iValue) {
            return List.IndexOf (iValue);
        }
        public void Insert (int index, MMacAddress iValue) {
            List.Insert (index, iValue);
            return;
        }
        /// <summary>
        /// The base collection's Remove throws ArgumentException when no element matches.
        /// </summary>
        public void Remove (MMacAddress iValue) {
            List.Remove (iValue);
        }
        public bool Contains (MMacAddress iValue) {
            return List.Contains (iValue);
        }
        /// <summary>
        /// Each hook requires the exact runtime type MMacAddress, looked up by name, and throws
        /// ArgumentException otherwise.
        /// </summary>
        protected override void OnInsert (int index, Object value) {
            if (value.GetType () != System.Type.GetType ("DeviceManagerControlPrimatives.MMacAddress")) {
                throw new ArgumentException ("value must be of type MNetworkInterface.", "value");
            }
        }
        protected override void OnRemove (int index, Object value) {
            if (value.GetType () != System.Type.GetType ("DeviceManagerControlPrimatives.MMacAddress")) {
                throw new ArgumentException ("value must be of type MNetworkInterface.", "value");
            }
        }
        protected override void OnSet (int index, Object oldValue, Object newValue) {
            if (newValue.GetType () != System.Type.GetType ("DeviceManagerControlPrimatives.MMacAddress")) {
                throw new ArgumentException ("newValue must be of type MNetworkInterface.", "newValue");
            }
        }
        protected override void OnValidate (Object iValue) {
            if (iValue.GetType () != System.Type.GetType ("DeviceManagerControlPrimatives.MMacAddress")) {
                throw new ArgumentException ("value must be of type MMacAddressList+MElement{0}.", "iValue");
            }
        }
    }
}	//namespace
