using System;

internal partial class NNWMitigateOperationData : EventArgs
{
  /// <summary>
  /// Stores a copy of the values, as set_Value does.
  /// </summary>
  public NNWMitigateOperationData(ref SynoRel.MNNMitigationControl.PibData iValues)
  {
    set_Value(ref iValues);
  }
  /// <summary>
  /// Builds a fresh PibData field by field. Changing the returned struct never alters the stored
  /// values.
  /// </summary>
  public SynoRel.MNNMitigationControl.PibData Value
  {
    get
    {
      SynoRel.MNNMitigationControl.PibData lResult = new SynoRel.MNNMitigationControl.PibData();
      lResult.CorrelThreshold       = this.mValues.CorrelThreshold;
      lResult.NNWMitigateOperation  = this.mValues.NNWMitigateOperation;
      lResult.OutputPowerLevel      = this.mValues.OutputPowerLevel;
      return lResult;
    }
    set
    {
      mValues = value;
    }
  }
  /// <summary>
  /// Stores a copy of the caller's struct. Later changes to the caller's variable do not reach
  /// these args.
  /// </summary>
  public void set_Value(ref SynoRel.MNNMitigationControl.PibData iValues)
  {
    mValues = iValues;
  }
  private SynoRel.MNNMitigationControl.PibData mValues;
}
/// <summary>
/// Id and name are set only by the constructor and cannot change afterwards.
/// </summary>
class CustomEventArgs : EventArgs
{
  private UInt32 mSourceObjectId;
  private String mSourceObjectName;

  public UInt32 SourceObjectId
  {
    get 
    {
      return this.mSourceObjectId;
    }
  }
  public String SourceObjectName
  {
    get
    {
      return this.mSourceObjectName;
    }
  }
  public CustomEventArgs(UInt32 iEventId, String iEventName)
  {
    this.mSourceObjectId = iEventId;
    this.mSourceObjectName = iEventName;
  }
}
