// Stand-in for the old synchronous Apache Thrift C# library that the generated service code was
// written against. It holds only the members that this project calls; each hands on to the
// ApacheThrift 0.25 package (referenced under the extern alias ApacheThrift) and waits for it.
extern alias ApacheThrift;
global using TException = ApacheThrift::Thrift.TException;
global using TMessage = ApacheThrift::Thrift.Protocol.Entities.TMessage;
global using TMessageType = ApacheThrift::Thrift.Protocol.Entities.TMessageType;
global using TStruct = ApacheThrift::Thrift.Protocol.Entities.TStruct;
global using TField = ApacheThrift::Thrift.Protocol.Entities.TField;
global using TList = ApacheThrift::Thrift.Protocol.Entities.TList;
global using TType = ApacheThrift::Thrift.Protocol.Entities.TType;
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading.Tasks;
using AT = ApacheThrift::Thrift;

namespace Thrift
{
    public interface TProcessor
    {
        bool Process(Protocol.TProtocol iprot, Protocol.TProtocol oprot);
    }

    public class TApplicationException : AT.TApplicationException
    {
        public TApplicationException(ExceptionType type, string message) : base(type, message)
        {
        }

        public static TApplicationException Read(Protocol.TProtocol iprot)
        {
            AT.TApplicationException x = Protocol.TProtocol.Wait(AT.TApplicationException.ReadAsync(iprot.Inner, default));
            return new TApplicationException(x.Type, x.Message);
        }

        public void Write(Protocol.TProtocol oprot)
        {
            Protocol.TProtocol.Wait(WriteAsync(oprot.Inner, default));
        }
    }
}

namespace Thrift.Protocol
{
    public interface TBase
    {
        void Read(TProtocol iprot);
        void Write(TProtocol oprot);
    }

    public static class TProtocolUtil
    {
        public static void Skip(TProtocol prot, TType type)
        {
            TProtocol.Wait(AT.Protocol.Utilities.TProtocolUtil.SkipAsync(prot.Inner, type, default));
        }
    }

    public class TBinaryProtocol : TProtocol
    {
        public TBinaryProtocol(Transport.TTransport trans) : base(new AT.Protocol.TBinaryProtocol(trans.Inner), trans)
        {
        }
    }

    public abstract class TProtocol : IDisposable
    {
        internal readonly AT.Protocol.TProtocol Inner;

        protected TProtocol(AT.Protocol.TProtocol inner, Transport.TTransport trans)
        {
            Inner = inner;
            Transport = trans;
        }

        public Transport.TTransport Transport { get; }

        // Waits for the package's call and throws its own exception, not an AggregateException.
        internal static void Wait(Task task) { task.GetAwaiter().GetResult(); }
        internal static T Wait<T>(ValueTask<T> task) { return task.AsTask().GetAwaiter().GetResult(); }

        public void Dispose() { Inner.Dispose(); }
        public void WriteMessageBegin(TMessage message) { Wait(Inner.WriteMessageBeginAsync(message, default)); }
        public void WriteMessageEnd() { Wait(Inner.WriteMessageEndAsync(default)); }
        public void WriteStructBegin(TStruct struc) { Wait(Inner.WriteStructBeginAsync(struc, default)); }
        public void WriteStructEnd() { Wait(Inner.WriteStructEndAsync(default)); }
        public void WriteFieldBegin(TField field) { Wait(Inner.WriteFieldBeginAsync(field, default)); }
        public void WriteFieldEnd() { Wait(Inner.WriteFieldEndAsync(default)); }
        public void WriteFieldStop() { Wait(Inner.WriteFieldStopAsync(default)); }
        public void WriteListBegin(TList list) { Wait(Inner.WriteListBeginAsync(list, default)); }
        public void WriteListEnd() { Wait(Inner.WriteListEndAsync(default)); }
        public void WriteI32(int i32) { Wait(Inner.WriteI32Async(i32, default)); }
        public void WriteString(string s) { Wait(Inner.WriteStringAsync(s, default)); }
        public void WriteBinary(byte[] b) { Wait(Inner.WriteBinaryAsync(b, default)); }
        public TMessage ReadMessageBegin() { return Wait(Inner.ReadMessageBeginAsync(default)); }
        public void ReadMessageEnd() { Wait(Inner.ReadMessageEndAsync(default)); }
        public TStruct ReadStructBegin() { return Wait(Inner.ReadStructBeginAsync(default)); }
        public void ReadStructEnd() { Wait(Inner.ReadStructEndAsync(default)); }
        public TField ReadFieldBegin() { return Wait(Inner.ReadFieldBeginAsync(default)); }
        public void ReadFieldEnd() { Wait(Inner.ReadFieldEndAsync(default)); }
        public TList ReadListBegin() { return Wait(Inner.ReadListBeginAsync(default)); }
        public void ReadListEnd() { Wait(Inner.ReadListEndAsync(default)); }
        public int ReadI32() { return Wait(Inner.ReadI32Async(default)); }
        public string ReadString() { return Wait(Inner.ReadStringAsync(default)); }
        public byte[] ReadBinary() { return Wait(Inner.ReadBinaryAsync(default)); }
    }
}

namespace Thrift.Transport
{
    public abstract class TTransport
    {
        internal abstract AT.Transport.TTransport Inner { get; }

        public void Flush() { Protocol.TProtocol.Wait(Inner.FlushAsync(default)); }
    }

    public class TStreamTransport : TTransport
    {
        private readonly AT.Transport.TTransport _inner;

        public TStreamTransport(Stream input, Stream output)
        {
            _inner = new AT.Transport.Client.TStreamTransport(input, output, new AT.TConfiguration());
        }

        internal override AT.Transport.TTransport Inner { get { return _inner; } }
    }

    public class THttpClient : TTransport
    {
        private readonly Uri _uri;
        private AT.Transport.Client.THttpTransport _inner;

        public THttpClient(Uri uri) { _uri = uri; }

        /// <summary>Milliseconds; 0 sets no timeout of its own.</summary>
        public int ConnectTimeout { get; set; }

        /// <summary>Sent as request headers of each call.</summary>
        public IDictionary<string, string> CustomHeaders { get; } = new Dictionary<string, string>();

        // Made when a protocol first takes the transport, after the headers and timeout are set.
        internal override AT.Transport.TTransport Inner
        {
            get
            {
                if (_inner == null)
                {
                    _inner = new AT.Transport.Client.THttpTransport(_uri, new AT.TConfiguration(), CustomHeaders, null);
                    // A timeout set after the first protocol takes this transport is not used in
                    // this stub, unlike the old THttpClient, which applies it each time it makes a
                    // request.
                    if (ConnectTimeout > 0)
                    {
                        _inner.ConnectTimeout = ConnectTimeout;
                    }
                }
                return _inner;
            }
        }
    }
}
