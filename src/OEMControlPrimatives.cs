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
  /// Values.
  /// </summary>
  public SynoRel.MNNMitigationControl.PibData Value
  {
    get
    {
      SynoRel.MNNMitigationControl.PibData lResult = new SynoRel.MNNMitigationControl.PibData();
      lResult.CorrelThreshold       = this.Values.CorrelThreshold;
      lResult.NNWMitigateOperation  = this.Values.NNWMitigateOperation;
      lResult.OutputPowerLevel      = this.Values.OutputPowerLevel;
      return lResult;
    }
    set
    {
      Values = value;
    }
  }
  /// <summary>
  /// Stores a copy of the caller's struct. Later changes to the caller's variable do not reach
  /// these args.
  /// </summary>
  public void set_Value(ref SynoRel.MNNMitigationControl.PibData iValues)
  {
    Values = iValues;
  }
  private SynoRel.MNNMitigationControl.PibData Values;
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
