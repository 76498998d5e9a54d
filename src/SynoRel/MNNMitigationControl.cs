/*
 * A WinForms user control that edits neighbour-network mitigation settings held in a PibData
 * struct: operation mode, auto-correlation threshold and output power level. Construction builds
 * the designer layout, then InitializeComponentEx seeds mValues from fixed defaults and from the
 * checked radio button. The Dynamic radio button's CheckedChanged handler rewrites mValues when
 * the user clicks. The Values setter pushes a struct into the radio buttons with IgnoreGuiEvents
 * raised, so that handler leaves the incoming values alone. UpdatePib or FireOnValueChanged hands
 * a copy of the current values to OnValueChanged subscribers inside an NNWMitigateOperationData.
 */
namespace SynoRel
{
  using System;
  using System.Windows.Forms;
  public class MNNMitigationControl : UserControl
  {
    public class MConversions
    {
      public MConversions() {}
    }
    public class MMitigationOutputPower
    {
      /// <summary>
      /// Accepts 0 through 7 inclusive; since the argument is a uint there is no negative case, so
      /// 8 is the first rejected value.
      /// </summary>
      public static bool IsValid(uint iValue)
      {
        bool lResult = false;

        if(iValue <= 0x07)
        {
          lResult = true;
        }
        return lResult;
      }

      public uint Value
      {
        get
        {
          return mValue;
        }
      }

      /// <summary>
      /// D1 pads to at least one digit, so 3 gives "3 dB" and 0 gives "0 dB".
      /// </summary>
      public override String ToString()
      {
        return String.Format("{0:D1} dB", mValue);
      }

      public MMitigationOutputPower(uint iValue)
      {
        mValue = iValue;
      }

      private uint mValue;
    };

    public class MAutoCorrelationThreshold
    {
      public uint Value
      {
        get
        {
          return mValue;
        }
      }

      /// <summary>
      /// Formats four lowercase hex digits, then uppercases them: 0x04CB becomes "04cb", then
      /// "0x04CB". Values above 0xFFFF print more than four digits.
      /// </summary>
      public override String ToString()
      {
        String lHexValue = String.Format("{0:x4}", mValue);
        return String.Format("0x{0}", lHexValue.ToUpper());
      }

      public MAutoCorrelationThreshold(uint iValue)
      {
        mValue = iValue;
      }

      private uint mValue;
    }
    /// <summary>
    /// PibData is a value type, so every read of Values or mValues yields a copy; changing a
    /// property on that copy leaves the control untouched until the copy is stored back into
    /// mValues.
    /// </summary>
    public struct PibData
    {
      /// <summary>
      /// The struct stores operations as raw uints, so each use casts to or from this enum.
      /// </summary>
      public enum tNeighbourNetworkMitigationOperation
      {
        eDisabled = 0,
        eStatic = 1,
        eDynamic = 2,
        eDynamicIterativeAlgorithmDisabled = 3
      }
      public uint CorrelThreshold
      {
        get
        {
          return mCorrelThreshold;
        }
        set
        {
          mCorrelThreshold = value;
        }
      }

      public uint OutputPowerLevel
      {
        get
        {
          return mOutputPowerLevel;
        }

        set
        {
          mOutputPowerLevel = value;
        }
      }

      public uint NNWMitigateOperation
      {
        get
        {
          return mNNWMitigateOperation;
        }
        set
        {
          mNNWMitigateOperation = value;
        }
      }

      /// <summary>
      /// The argument order is operation, threshold, power.
      /// </summary>
      public PibData(uint aNeighbourNetworkMitigateOperation, uint aCorrelThreshold, uint aOutputPowerLevel)
      {
        mNNWMitigateOperation     = aNeighbourNetworkMitigateOperation;
        mCorrelThreshold          = aCorrelThreshold;
        mOutputPowerLevel         = aOutputPowerLevel;
      }

      private uint mNNWMitigateOperation;
      private uint mCorrelThreshold;
      private uint mOutputPowerLevel;
    };
    public delegate void ValueChanged(object pSourceObject, EventArgs pEventArgs);
    /// <summary>
    /// Raised only by FireOnValueChanged; GUI events in this class never raise it directly.
    /// </summary>
    public event ValueChanged OnValueChanged;
    private string          Temp;
    private bool       State;
    /// <summary>
    /// A public field: writing it directly bypasses the Values setter, so the radio buttons are not
    /// updated to match.
    /// </summary>
    public PibData mValues;
    /// <summary>
    /// InitializeComponent must run first, because InitializeComponentEx reads
    /// NeighbourNetworkMitigationDynamic.Checked, which is null until the designer code creates it.
    /// </summary>
    public MNNMitigationControl()
    {
      InitializeComponent();
      InitializeComponentEx();
    }
    public void UpdatePib()
    {
      FireOnValueChanged();
    }
    public bool Valid
    {
      get
      {
        return State;
      }
    }
    public PibData Values
    {
      get
      {
        return mValues;
      }

      set
      {
        // Checking a radio button below raises CheckedChanged, and without this flag the Dynamic
        // handler would overwrite mValues with zero power and zero threshold.
        IgnoreGuiEvents = true;
 
        // Only eDynamic selects the Dynamic button; any other operation number, eStatic included,
        // checks Disable, yet mValues still receives the value unchanged.
        if(value.NNWMitigateOperation == ((uint) PibData.tNeighbourNetworkMitigationOperation.eDynamic))
        {
          NeighbourNetworkMitigationDynamic.Checked = true;
        }
        else
        {/* default to disable */
          this.NeighbourNetworkMitigationDisable.Checked    = true;
        }
        // Assigned after the radio update, so the incoming struct, not the handler's output, is
        // what stays stored.
        mValues = value;

        IgnoreGuiEvents = false;
      }
    }
    private bool      IgnoreGuiEvents;

    public void FireOnValueChanged()
    {
      // this check should prevent the possibility of the OnValueChanged being called if the
      // application isn't listening for the event.
      if(OnValueChanged != null)
      {
        NNWMitigateOperationData args;
        // The copy is taken now, so subscribers see the values as they were at the time of the
        // call.
        PibData lValues = Values;
        args = new NNWMitigateOperationData(ref lValues);
        OnValueChanged(this, args);
      }
    }
    public void InitializeComponentEx()
    {
      // Only index 0 of this array and of the power array below is read, seeding threshold 0x04CB
      // and power 1.
      MAutoCorrelationThreshold[] lCorrelThreshold = new MAutoCorrelationThreshold[]
      {
        new MAutoCorrelationThreshold(0x04CB), // default
        new MAutoCorrelationThreshold(0x1394)
      };

      MMitigationOutputPower[] lMitigatOutputPower = new MMitigationOutputPower[]
      {
        new MMitigationOutputPower(0x01),
        new MMitigationOutputPower(0x02),
        new MMitigationOutputPower(0x03),
        new MMitigationOutputPower(0x04),
        new MMitigationOutputPower(0x05),
        new MMitigationOutputPower(0x06),
        new MMitigationOutputPower(0x07)
      };
      // Each step reads a copy through Values and writes it back, because setting a property on
      // the struct returned by Values would not change mValues.
      PibData lValues = Values;
      lValues.CorrelThreshold        = lCorrelThreshold[0].Value;
      mValues = lValues;
      lValues = Values;
      lValues.OutputPowerLevel       = lMitigatOutputPower[0].Value;
      mValues = lValues;

      // With the designer defaults the Disable button is checked, so a new control starts as
      // eDisabled, threshold 0x04CB, power 1.
      if(this.NeighbourNetworkMitigationDynamic.Checked == true)
      {
        lValues = Values;
        lValues.NNWMitigateOperation = ((uint)PibData.tNeighbourNetworkMitigationOperation.eDynamic);
      }
      else
      {/* default to disable */
        lValues = Values;
        lValues.NNWMitigateOperation = ((uint)PibData.tNeighbourNetworkMitigationOperation.eDisabled);
      }
      mValues = lValues;
    }
    /// <summary>
    /// Hides every option except the Disable and Dynamic buttons; it changes no values.
    /// </summary>
    public void InitializeComponentForCDM()
    {
      label4.Visible      = false;
      label3.Visible      = false;
      checkBox1.Visible  = false; 
      comboBox1.Visible   = false;
      comboBox2.Visible = false;
      lRelativeSnrDifference_dB.Visible = false; 
      NeighbourNetworkMitigationStatic.Visible   = false;
      NeighbourNetworkMitigationDynamicIterativeAlgorithmDisabled.Visible  = false;
    }
    public RadioButton NeighbourNetworkMitigationDisable;
    public RadioButton NeighbourNetworkMitigationDynamic;
    /// <summary>
    /// Radio buttons in panel1 check one at a time, so this runs both when Dynamic is checked and
    /// when another button takes the check from it. Either branch zeroes power level and threshold,
    /// replacing the InitializeComponentEx defaults; for example, clicking Dynamic leaves mValues
    /// as (eDynamic, 0, 0).
    /// </summary>
    public void NeighbourNetworkMitigationDynamic_CheckedChanged(object sender, System.EventArgs e)
    {
      if(!IgnoreGuiEvents)
      {
        if (NeighbourNetworkMitigationDynamic.Checked == true)
        {
          mValues.NNWMitigateOperation = ((uint)PibData.tNeighbourNetworkMitigationOperation.eDynamic);
          mValues.OutputPowerLevel     = 0;
          mValues.CorrelThreshold      = 0;
        }
        else
        {
          mValues.NNWMitigateOperation = ((uint)PibData.tNeighbourNetworkMitigationOperation.eDisabled);
          mValues.OutputPowerLevel     = 0;
          mValues.CorrelThreshold      = 0;
        }
      }
    }
    public Label lRelativeSnrDifference_dB;
    public RadioButton NeighbourNetworkMitigationStatic;
    public void checkBox1_CheckedChanged(object sender, System.EventArgs e)
    {     
    }
    public void NeighbourNetworkMitigationDynamicIterativeAlgorithmDisabled_CheckedChanged(object sender, System.EventArgs e)
    {     
    }
    public void NeighbourNetworkMitigationStatic_CheckedChanged(object sender, System.EventArgs e)
    {
    }
    public void comboBox1_TextChanged(object sender, System.EventArgs e)
    {      
    }
    public void comboBox1_MouseLeave(object sender, System.EventArgs e)
    {      
    }
    public void comboBox1_Validating(object sender, System.ComponentModel.CancelEventArgs e)
    {      
    }
    public void comboBox1_SelectedIndexChanged(object sender, System.EventArgs e)
    {
    }
    public void comboBox2_SelectedIndexChanged(object sender, System.EventArgs e)
    {      
    }

    public RadioButton NeighbourNetworkMitigationDynamicIterativeAlgorithmDisabled;
    private System.ComponentModel.IContainer components;
    public Panel panel1;
    public GroupBox groupBox1;
    public Label label4;
    public Label label3;
    public CheckBox checkBox1;
    public ComboBox comboBox1;
    public ComboBox comboBox2;
    private ToolTip toolTip;
    /// <summary>
    /// Disposes the designer container, which owns the tooltip, only on explicit disposal, then
    /// lets UserControl release its own resources.
    /// </summary>
    protected override void Dispose( bool disposing )
    {
      if( disposing )
      {
        if(components != null)
        {
          components.Dispose();
        }
      }
      base.Dispose( disposing );
    }
    private void MNNMitigationControl_Validating(object sender, System.ComponentModel.CancelEventArgs e)
    {
    }
    private void MNNMitigationControl_Leave(object sender, System.EventArgs e)
    {
    }
    private void groupBox1_Validated(object sender, System.EventArgs e)
    {
    }
    private void NeighbourNetworkMitigationDisable_CheckedChanged(object sender, System.EventArgs e)
    {
    }
    private void groupBox1_Enter(object sender, System.EventArgs e)
    {
    }
    private void panel1_Paint(object sender, PaintEventArgs e)
    {
    }
    /// <summary>
    /// Creates and places the child controls and wires their handlers, with layout suspended during
    /// setup and resumed at the end. Disable starts checked, which is what InitializeComponentEx
    /// reads to pick eDisabled.
    /// </summary>
    public void InitializeComponent()
    {
      this.components = new System.ComponentModel.Container();
      this.groupBox1 = new System.Windows.Forms.GroupBox();
      this.lRelativeSnrDifference_dB = new System.Windows.Forms.Label();
      this.checkBox1 = new System.Windows.Forms.CheckBox();
      this.comboBox1 = new System.Windows.Forms.ComboBox();
      this.label4 = new System.Windows.Forms.Label();
      this.label3 = new System.Windows.Forms.Label();
      this.comboBox2 = new System.Windows.Forms.ComboBox();
      this.panel1 = new System.Windows.Forms.Panel();
      this.NeighbourNetworkMitigationDynamic = new System.Windows.Forms.RadioButton();
      this.NeighbourNetworkMitigationStatic = new System.Windows.Forms.RadioButton();
      this.NeighbourNetworkMitigationDynamicIterativeAlgorithmDisabled = new System.Windows.Forms.RadioButton();
      this.NeighbourNetworkMitigationDisable = new System.Windows.Forms.RadioButton();
      this.toolTip = new System.Windows.Forms.ToolTip(this.components);
      this.groupBox1.SuspendLayout();
      this.panel1.SuspendLayout();
      this.SuspendLayout();
      // 
      // groupBox1
      // 
      this.groupBox1.Controls.Add(this.lRelativeSnrDifference_dB);
      this.groupBox1.Controls.Add(this.checkBox1);
      this.groupBox1.Controls.Add(this.comboBox1);
      this.groupBox1.Controls.Add(this.label4);
      this.groupBox1.Controls.Add(this.label3);
      this.groupBox1.Controls.Add(this.comboBox2);
      this.groupBox1.Controls.Add(this.panel1);
      this.groupBox1.Location = new System.Drawing.Point(3, 0);
      this.groupBox1.Name = "groupBox1";
      this.groupBox1.Size = new System.Drawing.Size(288, 120);
      this.groupBox1.TabIndex = 84;
      this.groupBox1.TabStop = false;
      this.groupBox1.Text = "Neighbor Network Mitigation";
      this.groupBox1.Enter += new System.EventHandler(this.groupBox1_Enter);
      this.groupBox1.Validated += new System.EventHandler(this.groupBox1_Validated);
      // 
      // lRelativeSnrDifference_dB
      // 
      this.lRelativeSnrDifference_dB.Enabled = false;
      this.lRelativeSnrDifference_dB.Location = new System.Drawing.Point(12, 97);
      this.lRelativeSnrDifference_dB.Name = "lRelativeSnrDifference_dB";
      this.lRelativeSnrDifference_dB.Size = new System.Drawing.Size(172, 18);
      this.lRelativeSnrDifference_dB.TabIndex = 86;
      this.lRelativeSnrDifference_dB.Text = "RelativeSnrDifference (dB):";
      // 
      // checkBox1
      // 
      this.checkBox1.Checked = true;
      this.checkBox1.CheckState = System.Windows.Forms.CheckState.Checked;
      this.checkBox1.Enabled = false;
      this.checkBox1.Location = new System.Drawing.Point(160, 78);
      this.checkBox1.Name = "checkBox1";
      this.checkBox1.Size = new System.Drawing.Size(64, 18);
      this.checkBox1.TabIndex = 85;
      this.checkBox1.Text = "Normal";
      this.checkBox1.CheckedChanged += new System.EventHandler(this.checkBox1_CheckedChanged);
      // 
      // comboBox1
      // 
      this.comboBox1.Enabled = false;
      this.comboBox1.Location = new System.Drawing.Point(216, 54);
      this.comboBox1.Name = "comboBox1";
      this.comboBox1.Size = new System.Drawing.Size(64, 18);
      this.comboBox1.TabIndex = 5;
      this.comboBox1.Validating += new System.ComponentModel.CancelEventHandler(this.comboBox1_Validating);
      this.comboBox1.TextChanged += new System.EventHandler(this.comboBox1_TextChanged);
      this.comboBox1.SelectedIndexChanged += new System.EventHandler(this.comboBox1_SelectedIndexChanged);
      this.comboBox1.MouseLeave += new System.EventHandler(this.comboBox1_MouseLeave);
      // 
      // label4
      // 
      this.label4.Enabled = false;
      this.label4.Location = new System.Drawing.Point(12, 78);
      this.label4.Name = "label4";
      this.label4.Size = new System.Drawing.Size(140, 18);
      this.label4.TabIndex = 9;
      this.label4.Text = "Output Power Level (dB):";
      // 
      // label3
      // 
      this.label3.Enabled = false;
      this.label3.Location = new System.Drawing.Point(12, 56);
      this.label3.Name = "label3";
      this.label3.Size = new System.Drawing.Size(196, 18);
      this.label3.TabIndex = 8;
      this.label3.Text = "Auto-Correlation Threshold:";
      // 
      // comboBox2
      // 
      this.comboBox2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.comboBox2.Enabled = false;
      this.comboBox2.Location = new System.Drawing.Point(224, 76);
      this.comboBox2.Name = "comboBox2";
      this.comboBox2.Size = new System.Drawing.Size(60, 18);
      this.comboBox2.TabIndex = 6;
      this.comboBox2.SelectedIndexChanged += new System.EventHandler(this.comboBox2_SelectedIndexChanged);
      // 
      // panel1
      // 
      this.panel1.Controls.Add(this.NeighbourNetworkMitigationDynamicIterativeAlgorithmDisabled);
      this.panel1.Controls.Add(this.NeighbourNetworkMitigationStatic);
      this.panel1.Controls.Add(this.NeighbourNetworkMitigationDynamic);
      this.panel1.Controls.Add(this.NeighbourNetworkMitigationDisable);
      this.panel1.Location = new System.Drawing.Point(14, 18);
      this.panel1.Name = "panel1";
      this.panel1.Size = new System.Drawing.Size(258, 38);
      this.panel1.TabIndex = 84;
      this.panel1.Paint += new System.Windows.Forms.PaintEventHandler(this.panel1_Paint);
      // 
      // NeighbourNetworkMitigationDynamicIterativeAlgorithmDisabled
      // 
      this.NeighbourNetworkMitigationDynamicIterativeAlgorithmDisabled.Location = new System.Drawing.Point(128, 18);
      this.NeighbourNetworkMitigationDynamicIterativeAlgorithmDisabled.Name = "NeighbourNetworkMitigationDynamicIterativeAlgorithmDisabled";
      this.NeighbourNetworkMitigationDynamicIterativeAlgorithmDisabled.Size = new System.Drawing.Size(140, 16);
      this.NeighbourNetworkMitigationDynamicIterativeAlgorithmDisabled.TabIndex = 7;
      this.NeighbourNetworkMitigationDynamicIterativeAlgorithmDisabled.Text = "Static (NNW Triggered)";
      this.NeighbourNetworkMitigationDynamicIterativeAlgorithmDisabled.CheckedChanged += new System.EventHandler(this.NeighbourNetworkMitigationDynamicIterativeAlgorithmDisabled_CheckedChanged);

      // 
      // NeighbourNetworkMitigationDynamic
      // 
      this.NeighbourNetworkMitigationDynamic.Location = new System.Drawing.Point(128, 1);
      this.NeighbourNetworkMitigationDynamic.Name = "NeighbourNetworkMitigationDynamic";
      this.NeighbourNetworkMitigationDynamic.Size = new System.Drawing.Size(128, 16);
      this.NeighbourNetworkMitigationDynamic.TabIndex = 6;
      this.NeighbourNetworkMitigationDynamic.Text = "Dynamic";

      this.NeighbourNetworkMitigationDynamic.CheckedChanged += new System.EventHandler(this.NeighbourNetworkMitigationDynamic_CheckedChanged);
      // 
      // NeighbourNetworkMitigationStatic
      // 
      this.NeighbourNetworkMitigationStatic.CausesValidation = false;
      this.NeighbourNetworkMitigationStatic.Location = new System.Drawing.Point(2, 18);
      this.NeighbourNetworkMitigationStatic.Name = "NeighbourNetworkMitigationStatic";
      this.NeighbourNetworkMitigationStatic.Size = new System.Drawing.Size(128, 16);
      this.NeighbourNetworkMitigationStatic.TabIndex = 5;
      this.NeighbourNetworkMitigationStatic.Text = "Static (Always ON)";
      this.NeighbourNetworkMitigationStatic.CheckedChanged += new System.EventHandler(this.NeighbourNetworkMitigationStatic_CheckedChanged);
      // 
      // NeighbourNetworkMitigationDisable
      // 
      this.NeighbourNetworkMitigationDisable.Checked = true;
      this.NeighbourNetworkMitigationDisable.Location = new System.Drawing.Point(2, 1);
      this.NeighbourNetworkMitigationDisable.Name = "NeighbourNetworkMitigationDisable";
      this.NeighbourNetworkMitigationDisable.Size = new System.Drawing.Size(64, 16);
      this.NeighbourNetworkMitigationDisable.TabIndex = 4;
      this.NeighbourNetworkMitigationDisable.TabStop = true;
      this.NeighbourNetworkMitigationDisable.Text = "Disable";
      this.NeighbourNetworkMitigationDisable.CheckedChanged += new System.EventHandler(this.NeighbourNetworkMitigationDisable_CheckedChanged);
      // 
      // MNNMitigationControl
      // 
      this.Controls.Add(this.groupBox1);
      this.Name = "MNNMitigationControl";
      this.Size = new System.Drawing.Size(294, 110);
      this.Validating += new System.ComponentModel.CancelEventHandler(this.MNNMitigationControl_Validating);
      this.Leave += new System.EventHandler(this.MNNMitigationControl_Leave);
      this.groupBox1.ResumeLayout(false);
      this.panel1.ResumeLayout(false);
      this.ResumeLayout(false);

    }
  }
}
