/*
 * Checks MMacAddress end to end: parsing colon-separated hex, printing in upper case, the
 * multicast test, and how ==, instance Equals and the static two-argument Equals differ. It also
 * checks that MMacAddressList accepts only MMacAddress items.
 */
using System;
using System.Collections;
using DeviceManagerControlPrimatives;
using Xunit;

public class AddressTests
{
    [Fact]
    public void MacAddressReadsPrintsAndComparesByValue () {
        // Convert.ToByte with base 16 accepts lower-case digits, so this and the next address hold
        // the same six bytes.
        MMacAddress lAddress = new MMacAddress ("00:b0:52:00:00:01");
        MMacAddress lSame = new MMacAddress ("00:B0:52:00:00:01");

        Assert.Equal ("00:B0:52:00:00:01", lAddress.ToString ());
        Assert.False (lAddress.IsMulticast ());
        Assert.True (new MMacAddress ("01:00:5E:00:00:01").IsMulticast ());
        Assert.True (lAddress == lSame);
        Assert.True (lAddress.Equals (lSame));
        // The static two-argument Equals is expected to be false for two distinct instances with
        // equal bytes, yet true for the same instance, unlike == and instance Equals.
        Assert.False (MMacAddress.Equals (lAddress, lSame));
        Assert.True (MMacAddress.Equals (lAddress, lAddress));
    }

    [Fact]
    public void MacAddressEqualityRules () {
        MMacAddress lAddress = new MMacAddress ("00:B0:52:00:00:01");

        Assert.True (lAddress != new MMacAddress ("00:B0:52:00:00:02"));
        // == passes null through ?. to the structural comparer, so one null side is unequal and
        // two nulls are equal.
        Assert.False (lAddress == null);
        Assert.False (null == lAddress);
        Assert.True ((MMacAddress)null == null);
        Assert.Equal ("00:00:00:00:00:00", new MMacAddress ((MMacAddress)null).ToString ());
        // A string with the same text is not equal; Equals does not parse its argument.
        Assert.False (lAddress.Equals ("00:B0:52:00:00:01"));
    }

    [Fact]
    public void MacAddressListHoldsOnlyMacAddresses () {
        MMacAddressList lList = new MMacAddressList ();

        lList.Add (new MMacAddress ("00:B0:52:00:00:01"));
        Assert.True (lList.Contains (new MMacAddress ("00:B0:52:00:00:01")));
        // Going through the non-generic IList with a string must throw ArgumentException, and the
        // next assertion shows the failed add left the count at one.
        Assert.Throws<ArgumentException> (() => ((IList)lList).Add ("00:B0:52:00:00:01"));
        Assert.Single (lList);
    }
}
