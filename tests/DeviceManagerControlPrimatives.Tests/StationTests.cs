/*
 * Exercises the station model. MCCAvStationList keeps one station per MAC address, and MAvStation
 * decodes its status fields, copies the NID and CCO address, and keeps its remote stations.
 * MRemoteStationDataPrimative's equality is checked, and MMStationEx.Lock is shown to block across
 * threads until UnLock. The class is unsafe so that a NID byte array can be pinned and passed as a
 * pointer.
 */
using System;
using System.Collections;
using System.Threading;
using DeviceManagerControlPrimatives;
using Xunit;

public unsafe class StationTests
{
    /// <summary>
    /// Builds a station with only its MAC address set, which is all the list and ToString checks
    /// need.
    /// </summary>
    static MAvStation Station (string iMacAddress) {
        return (new MAvStation { MacAddress = new MMacAddress (iMacAddress) });
    }

    [Fact]
    public void StationListKeepsOneStationPerMacAddress () {
        MCCAvStationList lList = new MCCAvStationList ();

        // AddStation returns the station's index. Adding a MAC already present returns the
        // existing index (1) without a new entry, and null returns -1, so the count stays 2.
        Assert.Equal (0, lList.AddStation (Station ("00:B0:52:00:00:01")));
        Assert.Equal (1, lList.AddStation (Station ("00:B0:52:00:00:02")));
        Assert.Equal (1, lList.AddStation (Station ("00:B0:52:00:00:02")));
        Assert.Equal (-1, lList.AddStation (null));
        Assert.Equal (2, lList.Count);
        Assert.Equal (1, lList.IndexOf (new MMacAddress ("00:B0:52:00:00:02")));
        Assert.True (lList.Contains (new MMacAddress ("00:B0:52:00:00:01")));
        lList.RemoveStation (new MMacAddress ("00:B0:52:00:00:01"));
        Assert.False (lList.Contains (new MMacAddress ("00:B0:52:00:00:01")));
        Assert.Single (lList);
    }

    [Fact]
    public void StationListRefusesForeignObjectsAndIgnoresBadIndexes () {
        MCCAvStationList lList = new MCCAvStationList ();
        lList.AddStation (Station ("00:B0:52:00:00:01"));

        // Remove with an index past the end or below zero is expected to do nothing and not throw.
        lList.Remove (1);
        lList.Remove (-1);
        Assert.Single (lList);
        // The non-generic IList Add rejects anything other than a station, and IndexOf gives -1
        // for an absent MAC.
        Assert.Throws<ArgumentException> (() => ((IList)lList).Add (new MMacAddress ("00:B0:52:00:00:02")));
        Assert.Equal (-1, lList.IndexOf (new MMacAddress ("00:B0:52:00:00:02")));
        lList.Remove (0);
        Assert.Empty (lList);
    }

    [Fact]
    public void StationReportsItsStatus () {
        MAvStation lStation = Station ("00:B0:52:00:00:01");
        MAvStation lRemote = Station ("00:B0:52:00:00:02");
        MMacAddress lCCOMacAddress = new MMacAddress ("00:B0:52:00:00:03");
        byte [] lBytes = { 1, 2, 3, 4, 5, 6, 0xF7 };

        Assert.Equal (MPowerLineState.ELineCycleDetectionState.eZeroCrossingNotYetDetected, lStation.PowerLineCycleDetection);
        Assert.Equal (MPowerLineState.ELineFrequency.eUnknownFrequency, lStation.PowerLineFrequency);
        // Assigning TEI 0 leaves Changed false, while assigning 5 sets it.
        lStation.TEI = 0;
        Assert.False (lStation.Changed);
        lStation.TEI = 5;
        Assert.True (lStation.Changed);
        // Writing the raw byte 0x05 is expected to decode to zero crossing detected and 50 Hz.
        lStation.PowerLineState = 0x05;
        Assert.Equal (MPowerLineState.ELineCycleDetectionState.eZeroCrossingDetected, lStation.PowerLineCycleDetection);
        Assert.Equal (MPowerLineState.ELineFrequency.e50HzFrequency, lStation.PowerLineFrequency);
        // The array is pinned so set_NID and MNetworkID can read it through a pointer; MNetworkID
        // copies the bytes with Marshal.Copy and ANDs the last byte with eSecurityByteMask.
        fixed (byte* lNID = lBytes) {
            lStation.set_NID (lNID);
            // Changing the last byte from 0xF7 to 0x37 still compares equal, because only the bits
            // kept by the last-byte mask matter.
            lBytes [6] = 0x37;
            Assert.True (lStation.NID == new MNetworkID (lNID));
            Assert.True (lStation.NID.Equals (new MNetworkID (lNID)));
            // Byte 5 is not masked, so clearing it makes the NIDs differ; this also shows the
            // station kept its own copy rather than the pointer.
            lBytes [5] = 0;
            Assert.True (lStation.NID != new MNetworkID (lNID));
        }
        lStation.CCOMacAddress = lCCOMacAddress;
        Assert.True (lStation.CCOMacAddress == lCCOMacAddress);
        // The CCOMacAddress setter stores a copy: the bytes are equal but the instance is
        // different.
        Assert.NotSame (lCCOMacAddress, lStation.CCOMacAddress);
        lStation.AddRemoteStation (lRemote);
        // AddRemoteStation keeps the very instance passed in.
        Assert.Same (lRemote, lStation.RemoteStations [0]);
        Assert.Equal ("00:B0:52:00:00:01", lStation.ToString ());
    }

    [Theory]
    [InlineData (0x0C, MPowerLineState.ELineCycleDetectionState.eLineCycleDetectionStateError, MPowerLineState.ELineFrequency.eUnknownFrequency)]
    [InlineData (0x09, MPowerLineState.ELineCycleDetectionState.eZeroCrossingMissing, MPowerLineState.ELineFrequency.e50HzFrequency)]
    [InlineData (0x02, MPowerLineState.ELineCycleDetectionState.eZeroCrossingNotYetDetected, MPowerLineState.ELineFrequency.e60HzFrequency)]
    [InlineData (0xF3, MPowerLineState.ELineCycleDetectionState.eZeroCrossingNotYetDetected, MPowerLineState.ELineFrequency.eLineFrequencyError)]
    public void PowerLineByteDecodesEachBranch (byte iState, MPowerLineState.ELineCycleDetectionState iDetection, MPowerLineState.ELineFrequency iFrequency) {
        MAvStation lStation = Station ("00:B0:52:00:00:01");

        // Each case starts from the detected/50 Hz state, so the assertions prove the new byte
        // overwrites both fields.
        lStation.PowerLineState = 0x05;
        lStation.PowerLineState = iState;
        Assert.Equal (iDetection, lStation.PowerLineCycleDetection);
        Assert.Equal (iFrequency, lStation.PowerLineFrequency);
    }

    [Fact]
    public void RemoteStationsAreEqualOnlyWithTheSameTeiAndAddressInstance () {
        MRemoteStationDataPrimative lStation = new MRemoteStationDataPrimative (5, "00:B0:52:00:00:01");
        MMacAddress lAddress = lStation.RemoteMacAddress;
        MCCRemoteStation lList = new MCCRemoteStation ();

        Assert.Equal ("00:B0:52:00:00:01", lStation.ToString ());
        // Equality needs the same TEI and the same MMacAddress instance; an equal address parsed
        // separately does not count.
        Assert.False (lStation.Equals (new MRemoteStationDataPrimative (5, "00:B0:52:00:00:01")));
        Assert.True (lStation.Equals (new MRemoteStationDataPrimative (5, lAddress, null, 0, 0)));
        Assert.True (lStation != new MRemoteStationDataPrimative (6, lAddress, null, 0, 0));
        lList.Add (lStation);
        // Contains uses that equality, so a new entry sharing the address instance and TEI is
        // found.
        Assert.True (lList.Contains (new MRemoteStationDataPrimative (5, lAddress, null, 0, 0)));
        Assert.Throws<ArgumentException> (() => ((IList)lList).Add (lAddress));
    }

    [Fact]
    public void LockWaitsForAnotherThreadsUnLock () {
        MMStationEx lStationEx = new MMStationEx ();
        MAvStation lSeen = null;
        // The waiter calls Lock on a fresh MMStationEx, which is expected to block until another
        // thread calls UnLock.
        Thread lWaiter = new Thread (() => { lStationEx.Lock (); lSeen = lStationEx.Station; });

        lWaiter.Start ();
        // A 200 ms join that times out shows the waiter is still blocked.
        Assert.False (lWaiter.Join (200));
        // The station is assigned before UnLock, so the released waiter must see this exact
        // instance.
        lStationEx.Station = Station ("00:B0:52:00:00:01");
        lStationEx.UnLock ();
        Assert.True (lWaiter.Join (5000));
        Assert.Same (lStationEx.Station, lSeen);
        lStationEx.ClearStation ();
        Assert.Null (lStationEx.Station);
    }
}
