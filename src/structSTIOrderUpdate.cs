/*
 * Describes one order record as a fixed sequence of fields that the interop marshaler maps onto an
 * unmanaged structure in declaration order, so values can pass between managed code and a COM
 * component. Strings travel as BSTR pointers. Numbers travel as plain 4-byte ints, 8-byte doubles
 * and 2-byte shorts. The struct holds no logic; its meaning rests wholly on field order, field
 * types and the layout attributes on the declaration.
 */
using System.Runtime.InteropServices;


namespace SterlingLib
{
    /// <summary>
    /// Order Update object, defines all possible order attributes.
    /// </summary>
    [Guid("5D4A5545-619F-48AB-8E64-0CAB14A92F6F")]
    [StructLayout(LayoutKind.Sequential, Pack=8)]
    #pragma warning disable 1591 // disable warnings from XML comments not being present
    public struct structSTIOrderUpdate
    {
      /// <summary>
      /// Field order, field sizes and the Pack=8 alignment together fix every offset. Inserting,
      /// removing, reordering or retyping any field shifts all later offsets and breaks the match
      /// with the unmanaged side. Each BStr field is a pointer: 8 bytes in a 64-bit process, 4 in a
      /// 32-bit one.
      /// </summary>
      [MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
      public string bstrAction;
      [MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
      public string bstrUserId;
      [MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
      public string bstrAccount;
      /// <summary>
      /// An int after three pointers shows how the padding depends on bitness. In a 64-bit process
      /// the strings take offsets 0, 8 and 16, nSeqNo sits at 24, and the next pointer is pushed
      /// from 28 to 32. In a 32-bit process nSeqNo sits at 12 and bstrSide follows directly at 16.
      /// </summary>
      public int nSeqNo;
      [MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
      public string bstrSide;
      [MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
      public string bstrSymbol;
      public int nQuantity;
      public int nMinQuantity;
      public int nLvsQuantity;
      /// <summary>
      /// Doubles align to 8 bytes under Pack=8. In a 64-bit process the three ints above end at
      /// offset 60, so fLmtPrice starts at 64. In a 32-bit process they end at 36 and fLmtPrice
      /// starts at 40, in both cases after 4 bytes of padding.
      /// </summary>
      public double fLmtPrice;
      public double fStpPrice;
      public int nPriceType;
      [MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
      public string bstrClOrderId;
      [MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
      public string bstrExchClOrderId;
      [MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
      public string bstrExchOrderId;
      public double fUrStpdPrice;
      [MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
      public string bstrTif;
      [MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
      public string bstrDestination;
      [MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
      public string bstrExecBroker;
      [MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
      public string bstrExecInst;
      public int nOrderStatus;
      public double fAvgExecPrice;
      public int nCumExecQuantity;
      [MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
      public string bstrOrderTime;
      [MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
      public string bstrUpdateTime;
      [MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
      public string bstrLogMessage;
      /// <summary>
      /// Numeric fields carry no MarshalAs attribute because ints and doubles have the same form on
      /// both sides and are copied as they are.
      /// </summary>
      public int nOrderRecordId;
      public int nDbsNo;
      [MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
      public string bstrInstrument;
      public int nDisplay;
      public int nRefreshQty;
      public double fDiscretion;
      public double fPegDiff;
      /// <summary>
      /// The short fields are 16-bit. Changing one to bool would alter its size, since a bool in a
      /// marshaled struct defaults to a 4-byte value, and every following offset would move.
      /// </summary>
      public short bSvrStpReleased;
      [MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
      public string bstrBatchId;
      [MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
      public string bstrStrategy;
      [MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
      public string bstrStartTime;
      [MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
      public string bstrEndTime;
      [MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
      public string bstrPairId;
      public int nDuration;
      public int nMaxPctVolume;
      public int nMinPctVolume;
      public int nExecAggression;
      public int nPingInterval;
      public int nRefreshInterval;
      public double fPctPerSlice;
      public double fPremium;
      public double fRatio;
      public double fCashComponent;
      [MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
      public string bstrUser;
      public int nPriceTolerance;
      public double fTrailAmt;
      public double fTrailInc;
      public int nTrailId;
      public double fTilt;
      public int nQtyToleranceSize;
      public int nMarketStructure;
      public int nOrderCompletion;
      public int nAuction;
      public double fTargetPctVolume;
      public double fTargetPrice;
      [MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
      public string bstrPriceType;
      public double fReactPrice;
      public int nQtyTolerancePct;
      [MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
      public string bstrSorPreference;
      public double fMaxHighPctDeviation;
      public double fMaxLowPctDeviation;
      public double fExecPriceLmt;
      public double fAvgPriceLmt;
      /// <summary>
      /// These four shorts start on the 8-byte boundary left by the double above and fill exactly 8
      /// bytes, so nSizeLow needs no padding.
      /// </summary>
      public short bMoo;
      public short bMoc;
      public short bOpportunisticTrade;
      public short bTakeLiquidity;
      public int nSizeLow;
      public int nSizeMax;
      [MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
      public string bstrUnderlying;
      [MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
      public string bstrMaturity;
      public double fStrikePrice;
      [MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
      public string bstrOpenClose;
      [MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
      public string bstrPutCall;
      [MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
      public string bstrCoverUncover;
      [MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
      public string bstrCurrency;
      [MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
      public string bstrSettCurrency;
      [MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
      public string bstrFutSettDate;
      [MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
      public string bstrExchOrderId2;
      /// <summary>
      /// A null BSTR from the unmanaged side arrives as a null string, so code reading any string
      /// field here should expect null as well as text.
      /// </summary>
      [MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
      public string bstrSettleDate;
    }
}
