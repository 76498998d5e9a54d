// The library's one short example: a form that hosts the tone mask and mitigation panels.
// Usage: mono Example.exe [CDM|EDM]
using System;
using System.Windows.Forms;
using DeviceManagerControlPrimatives;
using SynoRel;

static class Program {
    [STAThread]
    static void Main (string [] iArgs) {
        // With no argument the personality stays the enum's zero value, and the form title shows
        // which one that was.
        ePersonality lPersonality = default (ePersonality);
        if (iArgs.Length > 0) {
            // The parse ignores case, so "cdm" is accepted; a name that is not an ePersonality
            // member throws before any control is built.
            lPersonality = (ePersonality)Enum.Parse (typeof (ePersonality), iArgs [0], true);
        }
        ToneMaskControl lToneMask = new ToneMaskControl ();
        lToneMask.ToneMaskSelectGroup.Visible = true;
        // The mitigation panel is placed directly under the tone mask, using the tone mask's
        // Bottom as it stands after construction.
        MNNMitigationControl lMitigation = new MNNMitigationControl { Top = lToneMask.Bottom };
        if (lPersonality == ePersonality.CDM) {
            lMitigation.InitializeComponentForCDM ();
        }
        // The handler reads Values again on each event, so it prints the panel's current state;
        // per the tests, UpdatePib raises this event, which is how the Apply button causes
        // printing.
        lMitigation.OnValueChanged += (iSource, iEventArgs) => {
            MNNMitigationControl.PibData lValues = lMitigation.Values;
            Console.WriteLine ("operation {0}, threshold {1}, power {2}", lValues.NNWMitigateOperation, lValues.CorrelThreshold, lValues.OutputPowerLevel);
        };
        Button lApply = new Button { Text = "Apply", Top = lMitigation.Bottom + 12 };
        lApply.Click += (iSource, iEventArgs) => lMitigation.UpdatePib ();
        Form lForm = new Form { Text = "DeviceManagerControlPrimatives (" + lPersonality + ")" };
        // The width follows the mitigation panel's right edge and the height the button's bottom,
        // each with an 8-pixel margin.
        lForm.ClientSize = new System.Drawing.Size (lMitigation.Right + 8, lApply.Bottom + 8);
        lForm.Controls.AddRange (new Control [] { lToneMask, lMitigation, lApply });
        Application.Run (lForm);
    }
}
