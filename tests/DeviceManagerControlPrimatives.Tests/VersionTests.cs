/*
 * Reads MMFirmwareVersion from NUL-terminated ASCII through an sbyte pointer and checks parsing,
 * printing, copying and short input. It also checks MAvStation's version text and Changed flag,
 * and MMPibVersion's value equality and op_Assign overloads.
 */
using DeviceManagerControlPrimatives;
using Xunit;

public unsafe class VersionTests
{
    const string cVersion = "INT6400-MAC-4-1-4102-0-1-3.2-3679-20081119-FINAL-2";

    /// <summary>
    /// A NUL is appended and the bytes are cast to sbyte, because the constructor reads a C-style
    /// string through sbyte*.
    /// </summary>
    static sbyte [] Ascii (string iText) {
        return (System.Array.ConvertAll (System.Text.Encoding.ASCII.GetBytes (iText + "\0"), lByte => (sbyte)lByte));
    }

    static MMFirmwareVersion Read (string iText) {
        // The array is pinned only while the constructor runs.
        fixed (sbyte* lText = Ascii (iText)) {
            return (new MMFirmwareVersion (lText));
        }
    }

    [Fact]
    public void FirmwareVersionReadsAndPrintsTheDeviceString () {
        MMFirmwareVersion lVersion = Read (cVersion);

        Assert.Equal (MMFirmwareVersion.EImageType.eFirmware, lVersion.ImageType);
        // The composite version 4102 and the PIB minor 2 come from their dash-separated fields,
        // and ToString reproduces the input exactly.
        Assert.Equal (4102u, lVersion.mCompositeVersion);
        Assert.Equal (2, lVersion.mPibVersion.MinorVersion);
        Assert.Equal (cVersion, lVersion.ToString ());
        // A string without the MAC image marker yields eUnknown.
        Assert.Equal (MMFirmwareVersion.EImageType.eUnknown, Read ("INT6400-BOOTLOADER-1").ImageType);
    }

    [Fact]
    public void CopyKeepsEveryFieldAndStationsPrintTheVersion () {
        MMFirmwareVersion lCopy = new MMFirmwareVersion (Read (cVersion));
        MAvStation lStation = new MAvStation ();

        Assert.Equal (MMFirmwareVersion.EImageType.eFirmware, lCopy.ImageType);
        Assert.Equal (cVersion, lCopy.ToString ());
        lStation.FirmwareVersion = Read (cVersion);
        Assert.Equal (cVersion, lStation.VersionString);
        fixed (sbyte* lText = Ascii ("INT6300-MAC-3")) {
            // A short string passed through the pointer setter replaces the version, so its unread
            // numeric fields print as 4294967295, and the station is marked changed.
            lStation.set_FirmwareVersion (lText);
        }
        Assert.StartsWith ("INT6300-MAC-3-4294967295-", lStation.VersionString);
        Assert.True (lStation.Changed);
    }

    [Fact]
    public void ShortStringLeavesTheRestUnread () {
        MMFirmwareVersion lVersion = Read ("INT6400-MAC-4");

        // Parsing stops after the major version: numbers never read keep 0xffffffff, the PIB
        // version stays null and the SDRAM type stays 0xff. The default constructor prints these
        // unset values.
        Assert.Equal (4u, lVersion.mMajorVersion);
        Assert.Equal (0xffffffffu, lVersion.mMinorVersion);
        Assert.Null (lVersion.mPibVersion);
        Assert.Equal (0xff, lVersion.mSDRAMType);
        Assert.Equal ("-Unknown-4294967295-4294967295-4294967295-4294967295-4294967295-255.255-4294967295---255", new MMFirmwareVersion ().ToString ());
    }

    [Fact]
    public void PibVersionComparesAndAssignsByValue () {
        MMPibVersion lVersion = new MMPibVersion (3, 2);
        MMPibVersion lTarget = new MMPibVersion ();
        char* lChars = stackalloc char [2];
        lChars [0] = (char)0x0104;
        lChars [1] = (char)0x0005;

        Assert.True (lVersion == new MMPibVersion (3, 2));
        Assert.True (lVersion != new MMPibVersion (3, 1));
        Assert.True (lVersion != new MMPibVersion (4, 2));
        // op_Assign copies both parts into the target and returns that same target.
        Assert.Same (lTarget, MMPibVersion.op_Assign (lTarget, lVersion));
        Assert.True (lTarget == lVersion);
        // The char* overload is expected to turn the chars 0x0104 and 0x0005 into version (4, 5).
        MMPibVersion.op_Assign (lTarget, lChars);
        Assert.True (lTarget == new MMPibVersion (4, 5));
        // Copying from null gives (0xff, 0xff).
        Assert.True (new MMPibVersion ((MMPibVersion)null) == new MMPibVersion (0xff, 0xff));
    }
}
