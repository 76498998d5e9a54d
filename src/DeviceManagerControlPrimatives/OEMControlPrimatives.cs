/*
 * Holds OEM-tool primitives: a string identifier wrapper, an exception that carries source,
 * severity and Windows/application error details, and a decoder for a packed power-line status
 * byte. None of these types calls another. MPowerLineState keeps one raw byte and decodes two bit
 * fields from it on every read, so writing Value changes both decoded properties at once.
 */
namespace DeviceManagerControlPrimatives
{
  using System;

  using System.Windows.Forms;

  // This file contains classes which are specific to the OEM Tool
  public class ControlUUID
  {
    /// <summary>
    /// Stores the reference as given, with no validation.
    /// </summary>
    public ControlUUID(String     iValue)
    {
      mValue = iValue;
    }
    public String Value
    {
      get
      {
        // String.Copy throws ArgumentNullException on null, so a ControlUUID built from null only
        // throws when Value is read, not when it is constructed.
        return String.Copy(mValue);
      }
    }
    private String mValue;
  };
  /// <summary>
  /// Every field has a public setter, so callers can fill in detail after construction. LineNumber
  /// and SourceFileName can only be set that way, because no constructor assigns them; until then
  /// they stay 0 and null.
  /// </summary>
  public class CMError : Exception
  {
    /// <summary>
    /// Numeric values are explicit; FATAL is 0, which is also what the shorter constructors choose.
    /// </summary>
    public enum eSeverity
    {
      FATAL         = 0,
      INFORMATIONAL = 1,
      WARNING       = 2,
      RECOVERABLE   = 3,
      INDETERMINATE = 4
    };
    public String SourceObject
    {
      get
      {
        return mSourceObject;
      }
      set
      {
        mSourceObject = value;
      }
    }
    public String SourceMethod
    {
      get
      {
        return mSourceMethod;
      }
      set
      {
        mSourceMethod = value;
      }
    }
    public eSeverity Severity
    {
      get
      {
        return mSeverity;
      }
      set          
      {
        mSeverity = value;
      }
    }
    public uint WinErrorCode
    {
      get
      {
        return mWinErrorCode;
      }
      set
      {
        mWinErrorCode = value;
      }
    }
    public uint LineNumber
    {
      get
      {
        return mLineNumber;
      }
      set
      {
        mLineNumber = value;
      }
    }
    public uint AppErrorCode
    {
      get
      {
        return mAppErrorCode;
      }
      set
      {
        mAppErrorCode = value;
      }
    }
    public String WinErrorMsg
    {
      get
      {
        return mWinErrorMsg;
      }
      set
      {
        mWinErrorMsg = value;
      }
    }
    public String AppErrorMsg
    {
      get
      {
        return mAppErrorMsg;
      }
      set
      {
        mAppErrorMsg = value;
      }
    }
    public String SourceFileName
    {
      get
      {
        return mSourceFileName;
      }
      set
      {
        mSourceFileName = value;
      }
    }

    /// <summary>
    /// Keeps the message and inner exception in the base Exception and copies every detail argument
    /// into the fields.
    /// </summary>
    public CMError(String iMessage, Exception iInner, String iSourceObject, String iSourceMethod,
      eSeverity iSeverity, uint iWinErrorCode, uint iAppErrorCode, String iWinErrorMsg, String iAppErrorMsg)
      : base(iMessage, iInner)
    {
      // copy iSourceObject
      mSourceObject   = iSourceObject;

      // copy iSourceMethod
      mSourceMethod   = iSourceMethod;
      mSeverity       = iSeverity;
      mWinErrorCode   = iWinErrorCode;
      mAppErrorCode   = iAppErrorCode;

      // copy iWinErrorMsg
      mWinErrorMsg    = iWinErrorMsg;
      mAppErrorMsg    = iAppErrorMsg;
    }
    /// <summary>
    /// Sets the same detail fields as the full form, but with the base default message and no inner
    /// exception.
    /// </summary>
    public CMError(String iSourceObject, String iSourceMethod,
      eSeverity iSeverity, uint iWinErrorCode, uint iAppErrorCode, String iWinErrorMsg, String iAppErrorMsg)
      : base()
    {
      // copy iSourceObject
      mSourceObject   = iSourceObject;

      // copy iSourceMethod
      mSourceMethod   = iSourceMethod;
      mSeverity       = iSeverity;
      mWinErrorCode   = iWinErrorCode;
      mAppErrorCode   = iAppErrorCode;

      // copy iWinErrorMsg
      mWinErrorMsg    = iWinErrorMsg;
      mAppErrorMsg    = iAppErrorMsg;
    }

    /// <summary>
    /// The short constructors default to FATAL with zero codes and empty messages; SourceObject and
    /// SourceMethod are left null rather than empty.
    /// </summary>
    public CMError(String iMessage, Exception iInner)
      : base(iMessage, iInner)
    {
      mSeverity           = eSeverity.FATAL;
      mWinErrorCode       = 0;
      mAppErrorCode       = 0;
      mWinErrorMsg        = "";
      mAppErrorMsg        = "";
    }
    public CMError(String iMessage)
      : base(iMessage)
    {
      mSeverity           = eSeverity.FATAL; 
      mWinErrorCode       = 0;
      mAppErrorCode       = 0;
      mWinErrorMsg        = "";
      mAppErrorMsg        = "";
    }
    public CMError()
      : base()
    {
      mSeverity           = eSeverity.FATAL; 
      mWinErrorCode       = 0;
      mAppErrorCode       = 0;
      mWinErrorMsg        = "";
      mAppErrorMsg        = "";
     }
    
    /// <summary>
    /// Tells the garbage collector not to run a finalizer for this instance; it does nothing else.
    /// </summary>
    public void __dtor()
    {
      System.GC.SuppressFinalize(this);
    }

    private String mSourceObject;
    private String mSourceMethod;
    private eSeverity mSeverity;
    private uint mWinErrorCode;
    private uint mAppErrorCode;
    private String mWinErrorMsg;
    private String mAppErrorMsg;
    private uint mLineNumber;
    private String mSourceFileName;
  };  
  /// <summary>
  /// Bits 0-1 of the byte give the line frequency and bits 2-3 give the zero-crossing state; bits
  /// 4-7 are not read. For example, 0x06 decodes as zero crossing detected (0x06 &amp; 0x0C = 0x04)
  /// and 60 Hz (0x06 &amp; 0x03 = 0x02).
  /// </summary>
  public class MPowerLineState
  {
    /// <summary>
    /// These enum values are not the raw bit patterns: eZeroCrossingDetected is 0x01, while the
    /// field value that selects it is 0x04, so the masked byte cannot be cast straight to this
    /// enum.
    /// </summary>
    public enum ELineCycleDetectionState : byte
    {
      eLineCycleDetectionStateError = 0xFF,
      eZeroCrossingMissing          = 0x02,
      eZeroCrossingDetected         = 0x01,
      eZeroCrossingNotYetDetected   = 0x00
    };
    public ELineCycleDetectionState PowerLineCycleDetection
    {
      get
      {
        ELineCycleDetectionState lResult;
        // The mask keeps bits 2-3; the only pattern not listed is 0x0C (both bits set), which maps
        // to the error value.
        switch(this.mValue & 0x0C)
        {
          case 0x00:
            lResult = ELineCycleDetectionState.eZeroCrossingNotYetDetected;
            break;
          case 0x04:
            lResult = ELineCycleDetectionState.eZeroCrossingDetected;
            break;
          case 0x08:
            lResult = ELineCycleDetectionState.eZeroCrossingMissing;
            break;
          default:
            lResult = ELineCycleDetectionState.eLineCycleDetectionStateError;
            break;
        }
        return lResult;
      }
    }
    public enum ELineFrequency : byte
    {
      eLineFrequencyError = 0xFF,
      /// <summary>
      /// Here too the enum values differ from the two-bit field: e60HzFrequency is 0x60, while
      /// field value 0x02 selects it.
      /// </summary>
      e60HzFrequency   = (0x40 | 0x20),
      e50HzFrequency   = (0x40 | 0x10),
      eUnknownFrequency   = 0x00
    };
    public ELineFrequency PowerLineFrequency
    {
      get
      {
        ELineFrequency lResult;
        // Field value 0x03 (both low bits set) is the one pattern reported as eLineFrequencyError.
        switch(this.mValue & 0x03)
        {
          case 0x00:
            lResult = ELineFrequency.eUnknownFrequency;
            break;
          case 0x01:
            lResult = ELineFrequency.e50HzFrequency;
            break;
          case 0x02:
            lResult = ELineFrequency.e60HzFrequency;
            break;
          default:
            lResult = ELineFrequency.eLineFrequencyError;
            break;
        }
        return lResult;
      }
    }
    public MPowerLineState(byte iValue)
    {
      this.mValue = iValue;
    }
    public MPowerLineState()
    {
      // Zero decodes as eZeroCrossingNotYetDetected and eUnknownFrequency.
      this.mValue = 0x00;
    }
    /// <summary>
    /// Writes the right operand's byte into the left object and returns that same left object, so
    /// the left instance is changed in place; both arguments must be non-null.
    /// </summary>
    public static MPowerLineState op_Assign(MPowerLineState rLObj, MPowerLineState rRObj)
    {
      rLObj.mValue = rRObj.mValue;
      return rLObj;
    }
    public byte Value 
    {
      get
      {
        return mValue;
      }
      set
      {
        mValue = value;
      }
    }
    private byte mValue;
  };
}
