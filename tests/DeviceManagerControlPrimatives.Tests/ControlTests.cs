/*
 * Hosts WinForms controls in a shown form and checks their observable behaviour. The tests cover
 * tone-mask selection, the mitigation panel's Values and its UpdatePib event, the CDM layout, and
 * the formatting and validation of the mitigation value types. Each test disposes its form through
 * using, which also disposes the hosted control.
 */
using System;
using System.Windows.Forms;
using DeviceManagerControlPrimatives;
using SynoRel;
using Xunit;
using PibData = SynoRel.MNNMitigationControl.PibData;
using Operation = SynoRel.MNNMitigationControl.PibData.tNeighbourNetworkMitigationOperation;

/// <summary>
/// Tests in one xUnit collection never run in parallel with each other, so these form-creating
/// tests run one at a time.
/// </summary>
[Collection ("Controls")]
public class ControlTests
{
    /// <summary>
    /// The form is shown so that the controls get handles and a shown parent; without Show, Visible
    /// reads false for every child and the CDM test could not tell hidden from shown.
    /// </summary>
    static Form Host (Control iControl) {
        Form lForm = new Form ();
        lForm.Controls.Add (iControl);
        lForm.Show ();
        return (lForm);
    }

    [Fact]
    public void ToneMaskAllTonesUnchecksNorthAmerican () {
        ToneMaskControl lControl = new ToneMaskControl ();
        using (Host (lControl)) {
            lControl.ToneMaskSelectGroup.Visible = true;
            Assert.True (lControl.ToneMaskNorthAmerican.Checked);
            // Checking All Tones is expected to uncheck North American, so the two act as a
            // mutually exclusive pair.
            lControl.ToneMaskAllTones.Checked = true;
            Assert.False (lControl.ToneMaskNorthAmerican.Checked);
        }
    }

    [Fact]
    public void MitigationPanelReportsDynamicThroughUpdatePib () {
        MNNMitigationControl lControl = new MNNMitigationControl ();
        EventArgs lArgs = null;
        using (Host (lControl)) {
            Assert.True (lControl.NeighbourNetworkMitigationDisable.Checked);
            // The defaults are operation 0, correlation threshold 0x04CB and output power 1.
            Assert.Equal (new PibData (0, 0x04CB, 1), lControl.Values);
            // This call happens before subscribing, so any event it raises is not captured; lArgs
            // reflects only the later UpdatePib.
            lControl.UpdatePib ();
            lControl.OnValueChanged += (iSource, iArgs) => lArgs = iArgs;
            lControl.NeighbourNetworkMitigationDynamic.Checked = true;
            lControl.UpdatePib ();
            // The event argument must be an NNWMitigateOperationData whose Value carries the
            // operation chosen by the checked button.
            NNWMitigateOperationData lData = Assert.IsType<NNWMitigateOperationData> (lArgs);
            Assert.Equal ((uint)Operation.eDynamic, lData.Value.NNWMitigateOperation);
            // Assigning (0, 9, 9) through the event data is expected to leave the panel at
            // eDynamic with threshold 0 and power 0; the test pins that result.
            lData.Value = new PibData (0, 9, 9);
            Assert.Equal (new PibData ((uint)Operation.eDynamic, 0, 0), lControl.Values);
            // Checking the Static button is expected to make Values report eDisabled as the
            // operation.
            lControl.NeighbourNetworkMitigationStatic.Checked = true;
            Assert.Equal ((uint)Operation.eDisabled, lControl.Values.NNWMitigateOperation);
        }
    }

    [Fact]
    public void MitigationValuesSetFromCodeCheckTheButtonAndReadBack () {
        MNNMitigationControl lControl = new MNNMitigationControl ();
        using (Host (lControl)) {
            // Setting Values from code checks the matching button, and reading Values back returns
            // exactly what was set.
            lControl.Values = new PibData ((uint)Operation.eDynamic, 0x04CB, 3);
            Assert.True (lControl.NeighbourNetworkMitigationDynamic.Checked);
            Assert.Equal (new PibData ((uint)Operation.eDynamic, 0x04CB, 3), lControl.Values);
            // With eStatic, the Disable button ends up checked while Values still reads back
            // eStatic.
            lControl.Values = new PibData ((uint)Operation.eStatic, 0x1394, 7);
            Assert.True (lControl.NeighbourNetworkMitigationDisable.Checked);
            Assert.Equal (new PibData ((uint)Operation.eStatic, 0x1394, 7), lControl.Values);
        }
    }

    [Fact]
    public void CdmPanelShowsOnlyDisableAndDynamic () {
        MNNMitigationControl lControl = new MNNMitigationControl ();
        using (Host (lControl)) {
            // This is called after Host shows the form, so the Visible checks below reflect the
            // real layout.
            lControl.InitializeComponentForCDM ();
            Assert.False (lControl.NeighbourNetworkMitigationStatic.Visible);
            Assert.False (lControl.NeighbourNetworkMitigationDynamicIterativeAlgorithmDisabled.Visible);
            Assert.False (lControl.comboBox1.Visible);
            Assert.True (lControl.NeighbourNetworkMitigationDisable.Visible);
            Assert.True (lControl.NeighbourNetworkMitigationDynamic.Visible);
        }
    }

    [Fact]
    public void MitigationValuesFormatAndValidate () {
        // Power 7 is accepted and 8 rejected.
        Assert.True (MNNMitigationControl.MMitigationOutputPower.IsValid (7));
        Assert.False (MNNMitigationControl.MMitigationOutputPower.IsValid (8));
        // Power prints with a " dB" suffix, and the threshold prints as "0x" followed by four
        // upper-case hex digits.
        Assert.Equal ("3 dB", new MNNMitigationControl.MMitigationOutputPower (3).ToString ());
        Assert.Equal ("0x04CB", new MNNMitigationControl.MAutoCorrelationThreshold (0x04CB).ToString ());
    }
}
