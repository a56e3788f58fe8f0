/*
 * Checks that three record structs marshal to the native sizes and field offsets of a 64-bit
 * process. Each test fills some fields with distinct values and passes them to RoundTrip with the
 * expected byte size. It reads chosen fields straight from the unmanaged block by offset, then
 * requires the marshaled-back copy to equal the original.
 */
using System;
using System.Runtime.InteropServices;
using Xunit;


namespace SterlingLib.Tests
{
    /// <summary>
    /// Each record goes out to unmanaged memory with StructureToPtr, is read raw there at the
    /// native offsets of a 64-bit process, then comes back with PtrToStructure.
    /// </summary>
    public class RecordLayoutTests
    {
      /// <summary>
      /// Asserts the marshaled size first, so the block of size bytes is known to hold everything
      /// StructureToPtr writes. The inner finally runs DestroyStructure even when a raw assertion
      /// throws, which frees the field allocations before the outer finally frees the block.
      /// PtrToStructure reads the return value before either finally runs.
      /// </summary>
      static T RoundTrip<T>(T record, int size, Action<IntPtr> readRaw) where T : struct
      {
        Assert.Equal(size, Marshal.SizeOf<T>());
        IntPtr p = Marshal.AllocHGlobal(size);
        try
        {
          Marshal.StructureToPtr(record, p, false);
          try
          {
            readRaw(p);
            return Marshal.PtrToStructure<T>(p);
          }
          finally { Marshal.DestroyStructure<T>(p); }
        }
        finally { Marshal.FreeHGlobal(p); }
      }

      /// <summary>
      /// Reads the 8-byte pointer at offset, as in a 64-bit process, and converts the BSTR it
      /// points to into a managed string.
      /// </summary>
      static string Str(IntPtr p, int offset) => Marshal.PtrToStringBSTR(Marshal.ReadIntPtr(p, offset));
      /// <summary>
      /// Marshal has no ReadDouble, so the eight bytes are read as a long and reinterpreted bit for
      /// bit.
      /// </summary>
      static double Dbl(IntPtr p, int offset) => BitConverter.Int64BitsToDouble(Marshal.ReadInt64(p, offset));

      [Fact]
      public void OrderUpdateSitsAtNativeOffsets()
      {
        var order = new structSTIOrderUpdate
        {
          bstrAction = "New", bstrUserId = "trader1", nSeqNo = 7, bstrSide = "B", nLvsQuantity = 300,
          fLmtPrice = 12.5, nPriceType = 2, bstrClOrderId = "cl-1", bSvrStpReleased = 1, bstrBatchId = "batch-9",
          bMoo = 2, bTakeLiquidity = 3, nSizeLow = 40, bstrFutSettDate = "20261218", bstrExchOrderId2 = "x-2",
          bstrSettleDate = "20261215",
        };
        // 592 is the expected native size, and the pointer at 248, right after a two-byte field at
        // 240, lands on an 8-byte boundary.
        var back = RoundTrip(order, 592, p =>
        {
          Assert.Equal("New", Str(p, 0));
          Assert.Equal("trader1", Str(p, 8));
          Assert.Equal(7, Marshal.ReadInt32(p, 24));
          Assert.Equal("B", Str(p, 32));
          Assert.Equal(300, Marshal.ReadInt32(p, 56));
          Assert.Equal(12.5, Dbl(p, 64));
          Assert.Equal(2, Marshal.ReadInt32(p, 80));
          Assert.Equal("cl-1", Str(p, 88));
          Assert.Equal(1, Marshal.ReadInt16(p, 240));
          Assert.Equal("batch-9", Str(p, 248));
          Assert.Equal(2, Marshal.ReadInt16(p, 488));
          Assert.Equal(3, Marshal.ReadInt16(p, 494));
          Assert.Equal(40, Marshal.ReadInt32(p, 496));
          Assert.Equal("20261218", Str(p, 568));
          Assert.Equal("x-2", Str(p, 576));
          Assert.Equal("20261215", Str(p, 584));
        });
        // Comparing whole values also checks that fields left unset survive the trip.
        Assert.Equal(order, back);
      }

      [Fact]
      public void PositionUpdateSitsAtNativeOffsets()
      {
        var position = new structSTIPositionUpdate
        {
          bstrAcct = "acct-1", bstrSym = "ABC", nTicketsSldShort = 5, fDollarsSldLong = 250.25, bMsgSnapShot = 1,
          nBullets = 9, bLast = 1, fClosePrice = 41.75, bstrInstrument = "E", nSharesPerContract = 100,
          fPremiumMultiplier = 0.5,
        };
        var back = RoundTrip(position, 160, p =>
        {
          Assert.Equal("acct-1", Str(p, 0));
          Assert.Equal("ABC", Str(p, 8));
          Assert.Equal(5, Marshal.ReadInt32(p, 80));
          Assert.Equal(250.25, Dbl(p, 88));
          Assert.Equal(1, Marshal.ReadInt16(p, 104));
          // After the two-byte field at 104, a four-byte field starts at 108, aligned to 4 rather
          // than 8.
          Assert.Equal(9, Marshal.ReadInt32(p, 108));
          Assert.Equal(1, Marshal.ReadInt16(p, 116));
          Assert.Equal(41.75, Dbl(p, 120));
          Assert.Equal("E", Str(p, 128));
          Assert.Equal(100, Marshal.ReadInt32(p, 136));
          Assert.Equal(0.5, Dbl(p, 152));
        });
        Assert.Equal(position, back);
      }

      [Fact]
      public void QuoteSnapSitsAtNativeOffsets()
      {
        var quote = new structSTIQuoteSnap
        {
          bstrSymbol = "ABC", fLastPrice = 10.5, nLastSize = 200, bstrBbo = "Q", nCumVolume = 123456,
          bstrTradeCondition = "@", nSharesOutstanding = 2147483647, fBeta = 1.25, bstrExch = "N",
          nSharesPerContract = 100, bLastPrice = 1, bOpenPrice = 6, nPremiumMultiplier = 10, nOpenInterest = 77,
          fPremiumMultiplier = 0.75, bstrAskBrokerCode = "ask-b", nShortRestriction = 3,
        };
        var back = RoundTrip(quote, 344, p =>
        {
          Assert.Equal("ABC", Str(p, 0));
          Assert.Equal(10.5, Dbl(p, 24));
          Assert.Equal(200, Marshal.ReadInt32(p, 32));
          Assert.Equal("Q", Str(p, 40));
          Assert.Equal(123456, Marshal.ReadInt32(p, 128));
          Assert.Equal("@", Str(p, 136));
          // int.MaxValue fills all 32 bits, so a field narrower than four bytes would fail here.
          Assert.Equal(2147483647, Marshal.ReadInt32(p, 184));
          Assert.Equal(1.25, Dbl(p, 192));
          Assert.Equal("N", Str(p, 256));
          Assert.Equal(100, Marshal.ReadInt32(p, 264));
          // A two-byte field at 268 follows directly after the four-byte one at 264.
          Assert.Equal(1, Marshal.ReadInt16(p, 268));
          Assert.Equal(6, Marshal.ReadInt16(p, 278));
          Assert.Equal(10, Marshal.ReadInt32(p, 280));
          Assert.Equal(77, Marshal.ReadInt32(p, 296));
          Assert.Equal(0.75, Dbl(p, 304));
          Assert.Equal("ask-b", Str(p, 328));
          Assert.Equal(3, Marshal.ReadInt32(p, 336));
        });
        Assert.Equal(quote, back);
      }
    }
}
