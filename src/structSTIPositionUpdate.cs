/*
 * Describes one position record as a sequential, 8-byte-packed structure that the interop
 * marshaler maps field by field onto its unmanaged counterpart, with the two leading strings
 * passed as BSTR pointers.
 */
using System.Runtime.InteropServices;


namespace SterlingLib
{
    /// <summary>
    /// Position Update object, defines all possible position attributes.
    /// </summary>
    [Guid("5D4A5548-619F-48AB-8E64-0CAB14A92F6F")]
    [StructLayout(LayoutKind.Sequential, Pack=8)]
    #pragma warning disable 1591 // disable warnings from XML comments not being present
    public struct structSTIPositionUpdate
    {
      [MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
      public string bstrAcct;
      [MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
      public string bstrSym;
      public int nSharesBot;
      public int nSharesSld;
      public int nTicketsBot;
      public int nTicketsSld;
      /// <summary>
      /// In a 64-bit process the two pointers take offsets 0 and 8 and the four ints 16 through 28,
      /// so fDollarsBot lands at 32 with no padding. In a 32-bit process it lands at 24.
      /// </summary>
      public double fDollarsBot;
      public double fDollarsSld;
      public double fReal;
      public double fPositionCost;
      public int nOpeningPosition;
      public int nSharesSldLong;
      public int nSharesSldShort;
      public int nTicketsSldLong;
      public int nTicketsSldShort;
      public double fDollarsSldLong;
      public double fDollarsSldShort;
      public short bMsgSnapShot;
      public int nBullets;
      public int nConversion;
      public short bLast;
      public double fClosePrice;
      [MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
      public string bstrInstrument;
      public int nSharesPerContract;
      public int nPremiumMultiplier;
      public double fBaseCurMultiplier;
      public double fPremiumMultiplier;
    }
}
