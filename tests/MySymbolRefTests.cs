/*
 * Tests MySymbolRef against the stub reader, which takes each standard-input line as a scan and an
 * empty line as a failed read. Scan sets that input, and Subscribed returns a scanner whose
 * handler collects barcodes into a list that each test checks.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Xunit;

namespace MySymbolRefs.Tests
{
    public class MySymbolRefTests
    {
        private static void Scan(string lines)
        {
            // Console.SetIn is process-wide, so each test sets its input right before it reads.
            Console.SetIn(new StringReader(lines));
        }

        private static MySymbolRef Subscribed(List<string> received)
        {
            MySymbolRef scanner = new MySymbolRef();
            scanner.AddEvent((sender, barcode) => received.Add(barcode));
            return scanner;
        }

        [Fact]
        public void StartReadDeliversEachBarcodeUntilAReadFails()
        {
            List<string> received = new List<string>();
            MySymbolRef scanner = Subscribed(received);
            // The first StartRead gets A1 and B2 and stops at the empty line; the second resumes
            // with C3 and then meets end of input.
            Scan("A1\nB2\n\nC3\n");
            scanner.StartRead();
            Assert.Equal(new[] { "A1", "B2" }, received);
            scanner.StartRead();
            Assert.Equal(new[] { "A1", "B2", "C3" }, received);
        }

        [Fact]
        public void StopReadCancelsThePendingRead()
        {
            List<string> received = new List<string>();
            MySymbolRef scanner = Subscribed(received);
            Scan("A1\n");
            scanner.StartRead();
            // End of input left the earlier read pending, and the stub's Read throws on a pending
            // read, so this call must not let that exception escape.
            scanner.StartRead();
            // B2 can only arrive after the pending flag is cleared, which only the stub's Flush
            // does.
            scanner.StopRead();
            Scan("B2\n");
            scanner.StartRead();
            Assert.Equal(new[] { "A1", "B2" }, received);
        }

        [Fact]
        public void RemovedHandlerGetsNothing()
        {
            List<string> kept = new List<string>();
            List<string> removed = new List<string>();
            MySymbolRef scanner = Subscribed(kept);
            MySymbolRef.SendRecievedCodeHandler handler = (sender, barcode) => removed.Add(barcode);
            scanner.AddEvent(handler);
            scanner.RemoveEvent(handler);
            Scan("A1\nB2\n");
            scanner.StartRead();
            Assert.Equal(new[] { "A1", "B2" }, kept);
            Assert.Empty(removed);
        }

        [Fact]
        public void TermReaderTakesTheReaderOffline()
        {
            List<string> received = new List<string>();
            MySymbolRef scanner = Subscribed(received);
            Assert.True(scanner.ONLINE);
            scanner.TermReader();
            Assert.False(scanner.ONLINE);
            Scan("A1\n");
            scanner.StartRead();
            scanner.StopRead();
            Assert.Empty(received);
        }
    }
}
