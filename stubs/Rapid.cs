// Stand-in for RAPID_Framework, the platform's remote-procedure-call link between the host and an application that
// runs on a real-time DSP (a TigerSHARC on the baseband board). A host-side client (the feature's
// FadingDataGenerator derives from Client) packs each call into a Request record of 32-bit words: command number,
// sequence number and arguments; the record crosses the Port to the DSP, whose application (a Server) decodes it,
// acts on it and answers with a Response record carrying the same sequence number, a status and the results.
// No DSP exists here: the Port hands the words to a Server object in this process (see RealtimeDsp.cs for the
// fading application that runs on it). The records are really encoded and decoded, and a reply that does not
// match its request, or that reports an error, fails the transaction as it would on the instrument.
namespace RAPID_Framework
{
    using System;
    using System.Collections.Generic;
    using System.Text;
    using System.Threading;

    /// <summary>A call to the DSP application: command number, sequence number and argument words.</summary>
    public class Request
    {
        private readonly List<int> m_words = new List<int>();
        private int m_readIndex;

        /// <param name="cmd">The command number of the DSP application's function.</param>
        /// <param name="seq">The sequence number that the reply must carry.</param>
        /// <param name="cap">The capacity of the record's payload, in bytes.</param>
        public Request(int cmd, int seq, int cap)
        {
            if (cap <= 0)
            {
                throw new ArgumentOutOfRangeException("cap", "The capacity of a request must be positive.");
            }
            Command = cmd;
            SequenceNumber = seq;
            Capacity = cap;
        }

        internal Request(int[] record)
        {
            if (record == null || record.Length < Port.HeaderWords || record[2] != record.Length - Port.HeaderWords)
            {
                throw new ArgumentException("Malformed RAPID request record.");
            }
            Command = record[0];
            SequenceNumber = record[1];
            Capacity = (record.Length - Port.HeaderWords) * 4;
            for (int i = Port.HeaderWords; i < record.Length; i++)
            {
                m_words.Add(record[i]);
            }
        }

        internal int Command { get; }
        internal int SequenceNumber { get; }
        internal int Capacity { get; }

        public void write(int value) => Append(value);
        public void write(uint value) => Append(unchecked((int)value));
        public void write(float value) => Append(BitConverter.ToInt32(BitConverter.GetBytes(value), 0));
        public void write(bool value) => Append(value ? 1 : 0);

        private void Append(int word)
        {
            if ((m_words.Count + 1) * 4 > Capacity)
            {
                throw new InvalidOperationException(string.Format(
                    "RAPID request {0} exceeds its capacity of {1} bytes.", Command, Capacity));
            }
            m_words.Add(word);
        }

        internal int[] ToRecord()
        {
            var record = new int[Port.HeaderWords + m_words.Count];
            record[0] = Command;
            record[1] = SequenceNumber;
            record[2] = m_words.Count;
            record[3] = 0;
            m_words.CopyTo(record, Port.HeaderWords);
            return record;
        }

        // The DSP side reads the arguments in the order they were written.
        internal int readint()
        {
            if (m_readIndex >= m_words.Count)
            {
                throw new InvalidOperationException(string.Format("RAPID request {0} has too few arguments.", Command));
            }
            return m_words[m_readIndex++];
        }

        internal uint readuint() => unchecked((uint)readint());
        internal float readfloat() => BitConverter.ToSingle(BitConverter.GetBytes(readint()), 0);
        internal bool readbool() => readint() != 0;

        internal int[] readints(int count)
        {
            var values = new int[count];
            for (int i = 0; i < count; i++)
            {
                values[i] = readint();
            }
            return values;
        }
    }

    /// <summary>The DSP application's reply: the request's sequence number, a status and the result words.</summary>
    public class Response
    {
        private readonly List<int> m_words = new List<int>();
        private int m_readIndex;

        internal Response(int sequenceNumber)
        {
            SequenceNumber = sequenceNumber;
        }

        internal Response(int[] record)
        {
            if (record == null || record.Length < Port.HeaderWords || record[2] != record.Length - Port.HeaderWords)
            {
                throw new InvalidOperationException("Malformed RAPID response record.");
            }
            SequenceNumber = record[1];
            Status = record[3];
            for (int i = Port.HeaderWords; i < record.Length; i++)
            {
                m_words.Add(record[i]);
            }
        }

        internal int SequenceNumber { get; }

        /// <summary>0 when the call succeeded; otherwise the payload holds the DSP's error text.</summary>
        internal int Status { get; private set; }

        public bool readbool() => NextWord() != 0;
        public int readint() => NextWord();
        public uint readuint() => unchecked((uint)NextWord());
        public float readfloat() => BitConverter.ToSingle(BitConverter.GetBytes(NextWord()), 0);

        public string readstring()
        {
            int length = NextWord();
            var bytes = new byte[length];
            for (int i = 0; i < length; i += 4)
            {
                byte[] word = BitConverter.GetBytes(NextWord());
                Array.Copy(word, 0, bytes, i, Math.Min(4, length - i));
            }
            return Encoding.UTF8.GetString(bytes);
        }

        private int NextWord()
        {
            if (m_readIndex >= m_words.Count)
            {
                throw new InvalidOperationException("RAPID response has fewer results than were read.");
            }
            return m_words[m_readIndex++];
        }

        // The DSP side writes the results.
        internal void write(int value) => m_words.Add(value);
        internal void write(uint value) => m_words.Add(unchecked((int)value));
        internal void write(float value) => m_words.Add(BitConverter.ToInt32(BitConverter.GetBytes(value), 0));
        internal void write(bool value) => m_words.Add(value ? 1 : 0);

        internal void write(string value)
        {
            byte[] bytes = Encoding.UTF8.GetBytes(value ?? string.Empty);
            m_words.Add(bytes.Length);
            for (int i = 0; i < bytes.Length; i += 4)
            {
                var word = new byte[4];
                Array.Copy(bytes, i, word, 0, Math.Min(4, bytes.Length - i));
                m_words.Add(BitConverter.ToInt32(word, 0));
            }
        }

        internal void Fail(string message)
        {
            m_words.Clear();
            Status = 1;
            write(message);
        }

        internal int[] ToRecord()
        {
            var record = new int[Port.HeaderWords + m_words.Count];
            record[0] = 0;
            record[1] = SequenceNumber;
            record[2] = m_words.Count;
            record[3] = Status;
            m_words.CopyTo(record, Port.HeaderWords);
            return record;
        }
    }

    /// <summary>
    /// The application side of the link: runs on the DSP, answers the framework's own queries (application name and
    /// version) and hands every other command to the application.
    /// </summary>
    public abstract class Server
    {
        internal const int GetAppNameCommand = -1;
        internal const int GetAppVersionCommand = -2;

        protected Server(string appName, string appVersion)
        {
            AppName = appName;
            AppVersion = appVersion;
        }

        /// <summary>The name of the application loaded on the DSP.</summary>
        public string AppName { get; }

        /// <summary>The version of the application loaded on the DSP.</summary>
        public string AppVersion { get; }

        /// <summary>Carries out one command; false when the application has no such command.</summary>
        internal abstract bool Dispatch(int command, Request arguments, Response results);

        internal int[] Handle(int[] requestRecord)
        {
            var request = new Request(requestRecord);
            var response = new Response(request.SequenceNumber);
            try
            {
                switch (request.Command)
                {
                    case GetAppNameCommand:
                        response.write(AppName);
                        break;
                    case GetAppVersionCommand:
                        response.write(AppVersion);
                        break;
                    default:
                        if (!Dispatch(request.Command, request, response))
                        {
                            response.Fail(string.Format("{0} has no command {1}.", AppName, request.Command));
                        }
                        break;
                }
            }
            catch (Exception ex)
            {
                response.Fail(string.Format("{0} failed command {1}: {2}", AppName, request.Command, ex.Message));
            }
            return response.ToRecord();
        }
    }

    /// <summary>The link to one DSP: carries request records to its application and brings the replies back.</summary>
    public class Port
    {
        internal const int HeaderWords = 4;

        /// <summary>Payload capacity of a record on this link, in bytes.</summary>
        internal const int PayloadBytes = 4096;

        private readonly object m_lock = new object();
        private Server m_server;

        internal Port(Server server)
        {
            m_server = server;
        }

        /// <summary>Size of one record (header and payload) in bytes.</summary>
        internal int RecordSize => HeaderWords * 4 + PayloadBytes;

        /// <summary>True while a DSP application is connected to the link.</summary>
        internal bool IsOpen => m_server != null;

        internal void Close()
        {
            lock (m_lock)
            {
                m_server = null;
            }
        }

        internal int[] Exchange(int[] requestRecord, int timeoutMs)
        {
            lock (m_lock)
            {
                if (m_server == null)
                {
                    throw new TimeoutException(string.Format(
                        "No reply from the DSP within {0} ms: no application is running on it.", timeoutMs));
                }
                return m_server.Handle(requestRecord);
            }
        }
    }

    /// <summary>The host side of the link: numbers the calls and checks each reply against its request.</summary>
    public class Client
    {
        private readonly Port m_port;
        private int m_sequenceNumber;

        /// <summary>The time allowed for a reply, in milliseconds.</summary>
        protected int timeoutMs = 2000;

        /// <summary>Size of one record on the link, in bytes (16 of them header).</summary>
        protected int recordSize;

        public Client(Port port)
        {
            m_port = port ?? throw new ArgumentNullException("port");
            recordSize = port.RecordSize;
        }

        public int TimeoutMs
        {
            get { return timeoutMs; }
            set { timeoutMs = value; }
        }

        protected int incSeqNo() => Interlocked.Increment(ref m_sequenceNumber);

        protected void Transaction(Request req, int seq, int timeout, ref Response resp)
        {
            if (req == null)
            {
                throw new ArgumentNullException("req");
            }
            if (req.SequenceNumber != seq)
            {
                throw new ArgumentException("The request does not carry the transaction's sequence number.", "seq");
            }
            var reply = new Response(m_port.Exchange(req.ToRecord(), timeout));
            if (reply.SequenceNumber != seq)
            {
                throw new InvalidOperationException(string.Format(
                    "RAPID reply out of sequence: expected {0}, received {1}.", seq, reply.SequenceNumber));
            }
            if (reply.Status != 0)
            {
                throw new InvalidOperationException(reply.readstring());
            }
            resp = reply;
        }

        public string GetAppName() => Query(Server.GetAppNameCommand);

        public string GetAppVersion() => Query(Server.GetAppVersionCommand);

        private string Query(int command)
        {
            int seq = incSeqNo();
            var req = new Request(command, seq, 4);
            Response resp = null;
            Transaction(req, seq, timeoutMs, ref resp);
            return resp.readstring();
        }
    }
}
