/*
 * Wraps a Symbol barcode reader so that scanned text reaches subscribers as a string event. The
 * constructor creates and enables the reader with a text data buffer and a silent success beep.
 * StartRead arms one read, and each successful read raises OnSendRecievedCode and then arms the
 * next, so scanning continues until StopRead detaches the handler and flushes. TermReader disables
 * and disposes both reader objects, after which StartRead does nothing and ONLINE returns false.
 */
using System;

namespace MySymbolRefs
{
    public class MySymbolRef
    {
        public delegate void SendRecievedCodeHandler(object sender, string barcode);
        public event SendRecievedCodeHandler OnSendRecievedCode;


        private Symbol.Barcode.Reader MyReader = null;
        private Symbol.Barcode.ReaderData MyReaderData = null;
        /// <summary>
        /// Kept as a single delegate instance so the same object can be both removed and added on
        /// ReadNotify.
        /// </summary>
        private EventHandler MyEventHandler = null;

        public MySymbolRef()
        {
            InitReader();
        }

        /// <summary>
        /// Returns false when a reader already exists, so a live reader is never replaced; the
        /// constructor ignores the result.
        /// </summary>
        private bool InitReader()
        {
            if (MyReader == null)
            {


                // Create Reader class, with first available reader
                MyReader = new Symbol.Barcode.Reader();

                // Create reader data
                MyReaderData = new Symbol.Barcode.ReaderData(
                    Symbol.Barcode.ReaderDataTypes.Text,
                    Symbol.Barcode.ReaderDataLengths.BarcodeMaximum);

                // Create the event delegate
                this.MyEventHandler =
                    new System.EventHandler(MyReader_ReadNotify);

                // Enable the reader
                this.MyReader.Actions.Enable();



                // Turn off beeper
                MyReader.Parameters.Feedback.Success.BeepTime = 0;
                return true;
            }
            else return false;
        }

        public void StartRead()
        {
            if ((MyReader != null) && (MyReaderData != null))
            {
                try
                {
                    // Removing before adding leaves exactly one subscription, so repeated
                    // StartRead calls, including the one from the handler, do not raise the event
                    // several times per scan.
                    MyReader.ReadNotify -= MyEventHandler;
                    MyReader.ReadNotify +=
                        MyEventHandler;
                    // The result comes back later through ReadNotify into the shared MyReaderData
                    // buffer, not as a return value.
                    MyReader.Actions.Read(MyReaderData);

                }
                catch (Symbol.Exceptions.InvalidRequestException)
                {
                }
            }
        }


        public void StopRead()
        {
            if (MyReader != null)
            {
                try
                {
                    MyReader.ReadNotify -=MyEventHandler;
                    // Cancels pending read requests after the handler is detached.
                    MyReader.Actions.Flush();
                }
                catch (Symbol.Exceptions.InvalidRequestException)
                {
                }
            }
        }


        public void TermReader()
        {
            if (MyReader != null)
            {
                // The reader is disabled before it is disposed.
                this.MyReader.Actions.Disable();
                this.MyReader.Dispose();
                MyReader = null;
            }

            if (MyReaderData != null)
            {
                this.MyReaderData.Dispose();
                MyReaderData = null;
            }
        }

        //Event===================
        public void AddEvent(SendRecievedCodeHandler srcevent)
        {
            this.OnSendRecievedCode += srcevent;
        }

        public void RemoveEvent(SendRecievedCodeHandler srcevent)
        {
            this.OnSendRecievedCode -= srcevent;
        }

        public bool ONLINE
        {
            get
            {
                if (MyReader != null)
                {
                    // True only when the device is supported and currently enabled.
                    return MyReader.IsSupported && MyReader.Info.IsEnabled;
                }
                else return false;

            }
        }

        private void MyReader_ReadNotify(object sender, EventArgs e)
        {
            // Get the data from reader
            Symbol.Barcode.ReaderData thedata = this.MyReader.GetNextReaderData();
            // A result other than SUCCESS neither notifies nor re-arms, so scanning halts until
            // StartRead is called again.
            if (thedata.Result == Symbol.Results.SUCCESS)
            {
                // Pass thedata.Text to the subscribers
                if (this.OnSendRecievedCode != null)
                {
                    this.OnSendRecievedCode(this, thedata.Text);
                }

                // Submit another read request.
                StartRead();
            }
            
        }
    }
}
