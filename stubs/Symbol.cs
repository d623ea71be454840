// Stand-in for the scanner maker's device library, which runs only on the handheld.
// Each line of standard input is one scan: a non-empty line is a barcode, an empty line a failed read.
using System;

namespace Symbol
{
    public enum Results
    {
        SUCCESS,
        FAILURE
    }
}

namespace Symbol.Exceptions
{
    public class InvalidRequestException : Exception
    {
        public InvalidRequestException(string message) : base(message)
        {
        }
    }
}

namespace Symbol.Barcode
{
    public enum ReaderDataTypes
    {
        Text
    }

    public enum ReaderDataLengths
    {
        BarcodeMaximum
    }

    public class ReaderData : IDisposable
    {
        public ReaderData(ReaderDataTypes type, ReaderDataLengths length)
        {
        }

        public Results Result { get; set; }
        public string Text { get; set; }

        public void Dispose()
        {
        }
    }

    public class ReaderInfo
    {
        public bool IsEnabled { get; set; }
    }

    public class SuccessFeedback
    {
        public int BeepTime { get; set; }
    }

    public class ReaderFeedback
    {
        public SuccessFeedback Success { get; } = new SuccessFeedback();
    }

    public class ReaderParameters
    {
        public ReaderFeedback Feedback { get; } = new ReaderFeedback();
    }

    public class ReaderActions
    {
        private readonly Reader reader;
        private bool pending = false;

        internal ReaderActions(Reader reader)
        {
            this.reader = reader;
        }

        public void Enable()
        {
            reader.Info.IsEnabled = true;
        }

        public void Disable()
        {
            reader.Info.IsEnabled = false;
        }

        /// <summary>
        /// Unlike the device library, whose Read only queues a request and later raises ReadNotify
        /// from the scanner, this stub takes one input line and raises ReadNotify through Complete
        /// before returning, and end of input leaves the read pending until Flush.
        /// </summary>
        public void Read(ReaderData data)
        {
            if (pending)
            {
                throw new Symbol.Exceptions.InvalidRequestException("A read is already pending.");
            }
            string line = Console.In.ReadLine();
            if (line == null)
            {
                pending = true;
                return;
            }
            data.Text = line;
            data.Result = line.Length > 0 ? Results.SUCCESS : Results.FAILURE;
            reader.Complete(data);
        }

        public void Flush()
        {
            pending = false;
        }
    }

    public class Reader : IDisposable
    {
        private ReaderData next = null;

        public Reader()
        {
            Actions = new ReaderActions(this);
        }

        public event EventHandler ReadNotify;

        public ReaderActions Actions { get; }
        public ReaderParameters Parameters { get; } = new ReaderParameters();
        public ReaderInfo Info { get; } = new ReaderInfo();
        public bool IsSupported
        {
            get { return true; }
        }

        public ReaderData GetNextReaderData()
        {
            return next;
        }

        internal void Complete(ReaderData data)
        {
            next = data;
            if (ReadNotify != null)
            {
                ReadNotify(this, EventArgs.Empty);
            }
        }

        public void Dispose()
        {
        }
    }
}
