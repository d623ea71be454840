/*
 * Demo run of the scanner wrapper: prints ONLINE, subscribes a console-printing barcode handler,
 * starts and stops reading, terminates the reader, and prints ONLINE again to show the change.
 */
using System;
using MySymbolRefs;

namespace Example
{
    public class Program
    {
        public static void Main()
        {
            MySymbolRef scanner = new MySymbolRef();
            Console.WriteLine("ONLINE " + scanner.ONLINE);
            scanner.AddEvent(PrintBarcode);
            scanner.StartRead();
            scanner.StopRead();
            scanner.TermReader();
            Console.WriteLine("ONLINE " + scanner.ONLINE);
        }

        private static void PrintBarcode(object sender, string barcode)
        {
            Console.WriteLine(barcode);
        }
    }
}
