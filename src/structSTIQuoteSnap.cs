/*
 * Describes one quote snapshot as a sequential, 8-byte-packed structure that the interop marshaler
 * maps in declaration order onto its unmanaged counterpart. BStr fields travel as pointers and the
 * rest as ints, doubles and shorts, so the layout depends on field order and types alone.
 */
using System.Runtime.InteropServices;


namespace SterlingLib
{
    /// <summary>
    /// Quote snapshot object, defines all possible quote attributes.
    /// </summary>
    [Guid("5D4A5543-619F-48AB-8E64-0CAB14A92F6F")]
    [StructLayout(LayoutKind.Sequential, Pack=8)]
    #pragma warning disable 1591 // disable warnings from XML comments not being present
    public struct structSTIQuoteSnap
    {
      [MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
      public string bstrSymbol;
      [MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
      public string bstrListingExch;
      [MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
      public string bstrLastExch;
      /// <summary>
      /// fLastPrice follows three pointers. In a 64-bit process it sits at offset 24 with no
      /// padding. In a 32-bit process the pointers end at 12 and it moves to 16 after 4 bytes of
      /// padding.
      /// </summary>
      public double fLastPrice;
      public int nLastSize;
      [MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
      public string bstrBbo;
      [MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
      public string bstrBidExch;
      public double fBidPrice;
      public int nBidSize;
      [MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
      public string bstrAskExch;
      public double fAskPrice;
      public int nAskSize;
      public double fHighPrice;
      public double fLowPrice;
      public double fOpenPrice;
      public double fClosePrice;
      public int nCumVolume;
      [MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
      public string bstrTradeCondition;
      public int nQuoteCondition;
      [MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
      public string bstrCompanyName;
      public double f52WeekHigh;
      public double f52WeekLow;
      public double fEps;
      public int nSharesOutstanding;
      public int nSpCode;
      public double fBeta;
      [MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
      public string bstrExDivDate;
      public int nDivFreq;
      public double fDivAmt;
      public int nAvgVolume;
      [MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
      public string bstrCusip;
      public double fVwap;
      [MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
      public string bstrUpdateTime;
      [MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
      public string bstrExch;
      public int nSharesPerContract;
      /// <summary>
      /// These six 16-bit fields fill 12 bytes and leave the offset 4-byte aligned, which is enough
      /// for nPremiumMultiplier, so no padding goes in before it. Turning them into bool would make
      /// each one 4 bytes by default.
      /// </summary>
      public short bLastPrice;
      public short bBidPrice;
      public short bAskPrice;
      public short bHighPrice;
      public short bLowPrice;
      public short bOpenPrice;
      public int nPremiumMultiplier;
      [MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
      public string bstrUnderlying;
      public int nOpenInterest;
      public double fPremiumMultiplier;
      public int nAuction;
      [MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
      public string bstrBidBrokerCode;
      [MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
      public string bstrAskBrokerCode;
      /// <summary>
      /// Because the struct holds doubles, its total size under Pack=8 is rounded up to a multiple
      /// of 8. Ending on a 4-byte int therefore may leave trailing padding that the unmanaged size
      /// includes.
      /// </summary>
      public int nShortRestriction;
    }
}
