using System;
using System.IO;
using System.Text;
using System.Collections.Generic;
using Thrift;
using Thrift.Protocol;
using Thrift.Transport;

namespace HomeworkScanService.server
{
    public enum ClientType
    {
		java,
		csharp
	}
	public class THomeworkScanService {
	    public interface Iface {
	#if SILVERLIGHT
	      IAsyncResult Begin_uploadScanMetadata(AsyncCallback callback, TScanMetadata tScanMetadata);
	      string End_uploadScanMetadata(IAsyncResult asyncResult);
	#endif
	      /// <summary>
	      /// 上传扫描结果
	      /// </summary>
	      string uploadScanMetadata(TScanMetadata tScanMetadata);
	#if SILVERLIGHT
	      IAsyncResult Begin_endUpload(AsyncCallback callback, string batchId, int paperNum);
	      string End_endUpload(IAsyncResult asyncResult);
	#endif
	      /// <summary>
	      /// 结束上传
	      /// </summary>
	      string endUpload(string batchId, int paperNum);
	    }
	
	    public class Client : IDisposable, Iface {
	      public Client(TProtocol prot) : this(prot, prot)
	      {
	      }
	
	      public Client(TProtocol iprot, TProtocol oprot)
	      {
	        iprot_ = iprot;
	        oprot_ = oprot;
	      }
	
	      protected TProtocol iprot_;
	      protected TProtocol oprot_;
	      protected int seqid_;
	
	      public TProtocol InputProtocol
	      {
	        get { return iprot_; }
	      }
	      public TProtocol OutputProtocol
	      {
	        get { return oprot_; }
	      }
	#region " IDisposable Support "
	      private bool _IsDisposed;
	
	      //IDisposable
	      public void Dispose()
	      {
	        Dispose(true);
	      }
	
	      protected virtual void Dispose(bool disposing)
	      {
	        if (!_IsDisposed)
	        {
	          if (disposing)
	          {
	            if (iprot_ != null)
	            {
	              ((IDisposable)iprot_).Dispose();
	            }
	            if (oprot_ != null)
	            {
	              ((IDisposable)oprot_).Dispose();
	            }
	          }
	        }
	        _IsDisposed = true;
	      }
	#endregion
	
	
	#if SILVERLIGHT
	      public IAsyncResult Begin_uploadScanMetadata(AsyncCallback callback, TScanMetadata tScanMetadata)
	      {
	        return send_uploadScanMetadata(callback, tScanMetadata);
	      }
	
	      public string End_uploadScanMetadata(IAsyncResult asyncResult)
	      {
	        return recv_uploadScanMetadata(asyncResult);
	      }
	
	
	#endif
	
	      /// <summary>
	      /// 上传扫描结果
	      /// </summary>
	      public string uploadScanMetadata(TScanMetadata tScanMetadata)
	      {
	        #if !SILVERLIGHT
	        send_uploadScanMetadata(tScanMetadata);
	        return recv_uploadScanMetadata();

	        #else
	        var asyncResult = Begin_uploadScanMetadata(null, tScanMetadata);
	        return End_uploadScanMetadata(asyncResult);

	        #endif
	      }
	      #if SILVERLIGHT
	      public IAsyncResult send_uploadScanMetadata(AsyncCallback callback, TScanMetadata tScanMetadata)
	      {
          #else
	      public void send_uploadScanMetadata(TScanMetadata tScanMetadata)
	      {
          #endif
	        oprot_.WriteMessageBegin(new TMessage("uploadScanMetadata", TMessageType.Call, seqid_));
	        uploadScanMetadata_args args = new uploadScanMetadata_args();
	        args.TScanMetadata = tScanMetadata;
	        args.Write(oprot_);
	        oprot_.WriteMessageEnd();
	        #if SILVERLIGHT
	        return oprot_.Transport.BeginFlush(callback, null);
            #else
	        oprot_.Transport.Flush();
	        #endif
	      }
	
	      public string recv_uploadScanMetadata()
	      {
	        #if SILVERLIGHT
	        return recv_uploadScanMetadata(null);
	      }
	
	      public string recv_uploadScanMetadata(IAsyncResult asyncResult)
	      {
	        if (asyncResult != null)
	        {
	          oprot_.Transport.EndFlush(asyncResult);
	        }
	        #endif
	        TMessage msg = iprot_.ReadMessageBegin();
	        if (msg.Type == TMessageType.Exception) {
	          TApplicationException x = TApplicationException.Read(iprot_);
	          iprot_.ReadMessageEnd();
	          throw x;
	        }
	        uploadScanMetadata_result result = new uploadScanMetadata_result();
	        result.Read(iprot_);
	        iprot_.ReadMessageEnd();
	        if (result.__isset.success) {
	          return result.Success;
	        }
	        if (result.__isset.sysEx) {
	          throw result.SysEx;
	        }
	        if (result.__isset.bizEx) {
	          throw result.BizEx;
	        }
	        throw new TApplicationException(TApplicationException.ExceptionType.MissingResult, "uploadScanMetadata failed: unknown result");
	      }
	      #if SILVERLIGHT
	      public IAsyncResult Begin_endUpload(AsyncCallback callback, string batchId, int paperNum)
	      {
	        return send_endUpload(callback, batchId, paperNum);
	      }
	
	      public string End_endUpload(IAsyncResult asyncResult)
	      {
	        return recv_endUpload(asyncResult);
	      }

	      #endif
	
	      /// <summary>
	      /// 结束上传
	      /// </summary>
	      public string endUpload(string batchId, int paperNum)
	      {
	        #if !SILVERLIGHT
	        send_endUpload(batchId, paperNum);
	        return recv_endUpload();

	        #else
	        var asyncResult = Begin_endUpload(null, batchId, paperNum);
	        return End_endUpload(asyncResult);

	        #endif
	      }
	      #if SILVERLIGHT
	      public IAsyncResult send_endUpload(AsyncCallback callback, string batchId, int paperNum)
	      {
	      #else
	      public void send_endUpload(string batchId, int paperNum)
	      {
	      #endif
	        oprot_.WriteMessageBegin(new TMessage("endUpload", TMessageType.Call, seqid_));
	        endUpload_args args = new endUpload_args();
	        args.BatchId = batchId;
	        args.PaperNum = paperNum;
	        args.Write(oprot_);
	        oprot_.WriteMessageEnd();
	        #if SILVERLIGHT
	        return oprot_.Transport.BeginFlush(callback, null);
            #else
	        oprot_.Transport.Flush();
	        #endif
	      }
	
	      public string recv_endUpload()
	      {
	        #if SILVERLIGHT
	        return recv_endUpload(null);
	      }
	
	      public string recv_endUpload(IAsyncResult asyncResult)
	      {
	        if (asyncResult != null)
	        {
	          oprot_.Transport.EndFlush(asyncResult);
	        }
	        #endif
	        TMessage msg = iprot_.ReadMessageBegin();
	        if (msg.Type == TMessageType.Exception) {
	          TApplicationException x = TApplicationException.Read(iprot_);
	          iprot_.ReadMessageEnd();
	          throw x;
	        }
	        endUpload_result result = new endUpload_result();
	        result.Read(iprot_);
	        iprot_.ReadMessageEnd();
	        if (result.__isset.success) {
	          return result.Success;
	        }
	        if (result.__isset.sysEx) {
	          throw result.SysEx;
	        }
	        if (result.__isset.bizEx) {
	          throw result.BizEx;
	        }
	        throw new TApplicationException(TApplicationException.ExceptionType.MissingResult, "endUpload failed: unknown result");
	      }
	    }
	    public class Processor : TProcessor {
	      public Processor(Iface iface)
	      {
	        iface_ = iface;
	        processMap_["uploadScanMetadata"] = uploadScanMetadata_Process;
	        processMap_["endUpload"] = endUpload_Process;
	      }
	
	      protected delegate void ProcessFunction(int seqid, TProtocol iprot, TProtocol oprot);
	      private Iface iface_;
	      protected Dictionary<string, ProcessFunction> processMap_ = new Dictionary<string, ProcessFunction>();
	
	      public bool Process(TProtocol iprot, TProtocol oprot)
	      {
	        try
	        {
	          TMessage msg = iprot.ReadMessageBegin();
	          ProcessFunction fn;
	          processMap_.TryGetValue(msg.Name, out fn);
	          if (fn == null) {
	            TProtocolUtil.Skip(iprot, TType.Struct);
	            iprot.ReadMessageEnd();
	            TApplicationException x = new TApplicationException (TApplicationException.ExceptionType.UnknownMethod, "Invalid method name: '" + msg.Name + "'");
	            oprot.WriteMessageBegin(new TMessage(msg.Name, TMessageType.Exception, msg.SeqID));
	            x.Write(oprot);
	            oprot.WriteMessageEnd();
	            oprot.Transport.Flush();
	            return true;
	          }
	          fn(msg.SeqID, iprot, oprot);
	        }
	        catch (IOException)
	        {
	          return false;
	        }
	        return true;
	      }
	
	      public void uploadScanMetadata_Process(int seqid, TProtocol iprot, TProtocol oprot)
	      {
	        uploadScanMetadata_args args = new uploadScanMetadata_args();
	        args.Read(iprot);
	        iprot.ReadMessageEnd();
	        uploadScanMetadata_result result = new uploadScanMetadata_result();
	        try {
	          result.Success = iface_.uploadScanMetadata(args.TScanMetadata);
	        } catch (ThrSysException sysEx) {
	          result.SysEx = sysEx;
	        } catch (ThrBizException bizEx) {
	          result.BizEx = bizEx;
	        }
	        oprot.WriteMessageBegin(new TMessage("uploadScanMetadata", TMessageType.Reply, seqid));
	        result.Write(oprot);
	        oprot.WriteMessageEnd();
	        oprot.Transport.Flush();
	      }
	
	      public void endUpload_Process(int seqid, TProtocol iprot, TProtocol oprot)
	      {
	        endUpload_args args = new endUpload_args();
	        args.Read(iprot);
	        iprot.ReadMessageEnd();
	        endUpload_result result = new endUpload_result();
	        try {
	          result.Success = iface_.endUpload(args.BatchId, args.PaperNum);
	        } catch (ThrSysException sysEx) {
	          result.SysEx = sysEx;
	        } catch (ThrBizException bizEx) {
	          result.BizEx = bizEx;
	        }
	        oprot.WriteMessageBegin(new TMessage("endUpload", TMessageType.Reply, seqid));
	        result.Write(oprot);
	        oprot.WriteMessageEnd();
	        oprot.Transport.Flush();
	      }
	    }

	
	  #if !SILVERLIGHT
	  [Serializable]
	  #endif
	
	  public class uploadScanMetadata_args : TBase
	  {
	    private TScanMetadata _tScanMetadata;
	
	    public TScanMetadata TScanMetadata
	    {
	      get
	      {
	        return _tScanMetadata;
	      }
	      set
	      {
	        __isset.tScanMetadata = true;
	        this._tScanMetadata = value;
	      }
	    }
	
	
	    public Isset __isset;
	    #if !SILVERLIGHT
	    [Serializable]
	    #endif
	    public struct Isset {
	      public bool tScanMetadata;
	    }
	
	
	    public void Read (TProtocol iprot)
	    {
	      TField field;
	      iprot.ReadStructBegin();
	      while (true)
	      {
	        field = iprot.ReadFieldBegin();
	        if (field.Type == TType.Stop) { 
	          break;
	        }
	        switch (field.ID)
	        {
	          case 1:
	            if (field.Type == TType.Struct) {
	              TScanMetadata = new TScanMetadata();
	              TScanMetadata.Read(iprot);
	            } else { 
	              TProtocolUtil.Skip(iprot, field.Type);
	            }
	            break;
	          default: 
	            TProtocolUtil.Skip(iprot, field.Type);
	            break;
	        }
	        iprot.ReadFieldEnd();
	      }
	      iprot.ReadStructEnd();
	    }
	
	    public void Write(TProtocol oprot) {
	      TStruct struc = new TStruct("uploadScanMetadata_args");
	      oprot.WriteStructBegin(struc);
	      TField field = new TField();
	      if (TScanMetadata != null && __isset.tScanMetadata) {
	        field.Name = "tScanMetadata";
	        field.Type = TType.Struct;
	        field.ID = 1;
	        oprot.WriteFieldBegin(field);
	        TScanMetadata.Write(oprot);
	        oprot.WriteFieldEnd();
	      }
	      oprot.WriteFieldStop();
	      oprot.WriteStructEnd();
	    }
	
	    public override string ToString() {
	      StringBuilder __sb = new StringBuilder("uploadScanMetadata_args(");
	      __sb.Append("TScanMetadata: ");
	      __sb.Append(TScanMetadata== null ? "<null>" : TScanMetadata.ToString());
	      __sb.Append(")");
	      return __sb.ToString();
	    }
	
	  }
	
	#if !SILVERLIGHT
	  [Serializable]
	  #endif
	
	  public class uploadScanMetadata_result : TBase
	  {
	    private string _success;
	    private ThrSysException _sysEx;
	    private ThrBizException _bizEx;
	
	    public string Success
	    {
	      get
	      {
	        return _success;
	      }
	      set
	      {
	        __isset.success = true;
	        this._success = value;
	      }
	    }
	
	    public ThrSysException SysEx
	    {
	      get
	      {
	        return _sysEx;
	      }
	      set
	      {
	        __isset.sysEx = true;
	        this._sysEx = value;
	      }
	    }
	
	    public ThrBizException BizEx
	    {
	      get
	      {
	        return _bizEx;
	      }
	      set
	      {
	        __isset.bizEx = true;
	        this._bizEx = value;
	      }
	    }
	
	
	    public Isset __isset;
	    #if !SILVERLIGHT
	    [Serializable]
	    #endif
	    public struct Isset {
	      public bool success;
	      public bool sysEx;
	      public bool bizEx;
	    }
	
	
	    public void Read (TProtocol iprot)
	    {
	      TField field;
	      iprot.ReadStructBegin();
	      while (true)
	      {
	        field = iprot.ReadFieldBegin();
	        if (field.Type == TType.Stop) { 
	          break;
	        }
	        switch (field.ID)
	        {
	          case 0:
	            if (field.Type == TType.String) {
	              Success = iprot.ReadString();
	            } else { 
	              TProtocolUtil.Skip(iprot, field.Type);
	            }
	            break;
	          case 1:
	            if (field.Type == TType.Struct) {
	              SysEx = new ThrSysException();
	              SysEx.Read(iprot);
	            } else { 
	              TProtocolUtil.Skip(iprot, field.Type);
	            }
	            break;
	          case 2:
	            if (field.Type == TType.Struct) {
	              BizEx = new ThrBizException();
	              BizEx.Read(iprot);
	            } else { 
	              TProtocolUtil.Skip(iprot, field.Type);
	            }
	            break;
	          default: 
	            TProtocolUtil.Skip(iprot, field.Type);
	            break;
	        }
	        iprot.ReadFieldEnd();
	      }
	      iprot.ReadStructEnd();
	    }
	
	    public void Write(TProtocol oprot) {
	      TStruct struc = new TStruct("uploadScanMetadata_result");
	      oprot.WriteStructBegin(struc);
	      TField field = new TField();

	      if (this.__isset.success) {
	        if (Success != null) {
	          field.Name = "Success";
	          field.Type = TType.String;
	          field.ID = 0;
	          oprot.WriteFieldBegin(field);
	          oprot.WriteString(Success);
	          oprot.WriteFieldEnd();
	        }
	      } else if (this.__isset.sysEx) {
	        if (SysEx != null) {
	          field.Name = "SysEx";
	          field.Type = TType.Struct;
	          field.ID = 1;
	          oprot.WriteFieldBegin(field);
	          SysEx.Write(oprot);
	          oprot.WriteFieldEnd();
	        }
	      } else if (this.__isset.bizEx) {
	        if (BizEx != null) {
	          field.Name = "BizEx";
	          field.Type = TType.Struct;
	          field.ID = 2;
	          oprot.WriteFieldBegin(field);
	          BizEx.Write(oprot);
	          oprot.WriteFieldEnd();
	        }
	      }
	      oprot.WriteFieldStop();
	      oprot.WriteStructEnd();
	    }
	
	    public override string ToString() {
	      StringBuilder __sb = new StringBuilder("uploadScanMetadata_result(");
	      __sb.Append("Success: ");
	      __sb.Append(Success);
	      __sb.Append(",SysEx: ");
	      __sb.Append(SysEx== null ? "<null>" : SysEx.ToString());
	      __sb.Append(",BizEx: ");
	      __sb.Append(BizEx== null ? "<null>" : BizEx.ToString());
	      __sb.Append(")");
	      return __sb.ToString();
	    }
	
	  }
	
	#if !SILVERLIGHT
	  [Serializable]
	  #endif
	
	  public class endUpload_args : TBase
	  {
	    private string _batchId;
	    private int _paperNum;
	
	    public string BatchId
	    {
	      get
	      {
	        return _batchId;
	      }
	      set
	      {
	        __isset.batchId = true;
	        this._batchId = value;
	      }
	    }
	
	    public int PaperNum
	    {
	      get
	      {
	        return _paperNum;
	      }
	      set
	      {
	        __isset.paperNum = true;
	        this._paperNum = value;
	      }
	    }
	
	
	    public Isset __isset;
	    #if !SILVERLIGHT
	    [Serializable]
	    #endif
	    public struct Isset {
	      public bool batchId;
	      public bool paperNum;
	    }
	
	
	    public void Read (TProtocol iprot)
	    {
	      TField field;
	      iprot.ReadStructBegin();
	      while (true)
	      {
	        field = iprot.ReadFieldBegin();
	        if (field.Type == TType.Stop) { 
	          break;
	        }
	        switch (field.ID)
	        {
	          case 1:
	            if (field.Type == TType.String) {
	              BatchId = iprot.ReadString();
	            } else { 
	              TProtocolUtil.Skip(iprot, field.Type);
	            }
	            break;
	          case 2:
	            if (field.Type == TType.I32) {
	              PaperNum = iprot.ReadI32();
	            } else { 
	              TProtocolUtil.Skip(iprot, field.Type);
	            }
	            break;
	          default: 
	            TProtocolUtil.Skip(iprot, field.Type);
	            break;
	        }
	        iprot.ReadFieldEnd();
	      }
	      iprot.ReadStructEnd();
	    }
	
	    public void Write(TProtocol oprot) {
	      TStruct struc = new TStruct("endUpload_args");
	      oprot.WriteStructBegin(struc);
	      TField field = new TField();
	      if (BatchId != null && __isset.batchId) {
	        field.Name = "batchId";
	        field.Type = TType.String;
	        field.ID = 1;
	        oprot.WriteFieldBegin(field);
	        oprot.WriteString(BatchId);
	        oprot.WriteFieldEnd();
	      }
	      if (__isset.paperNum) {
	        field.Name = "paperNum";
	        field.Type = TType.I32;
	        field.ID = 2;
	        oprot.WriteFieldBegin(field);
	        oprot.WriteI32(PaperNum);
	        oprot.WriteFieldEnd();
	      }
	      oprot.WriteFieldStop();
	      oprot.WriteStructEnd();
	    }
	
	    public override string ToString() {
	      StringBuilder __sb = new StringBuilder("endUpload_args(");
	      __sb.Append("BatchId: ");
	      __sb.Append(BatchId);
	      __sb.Append(",PaperNum: ");
	      __sb.Append(PaperNum);
	      __sb.Append(")");
	      return __sb.ToString();
	    }
	
	  }
	
	#if !SILVERLIGHT
	  [Serializable]
	  #endif
	
	  public class endUpload_result : TBase
	  {
	    private string _success;
	    private ThrSysException _sysEx;
	    private ThrBizException _bizEx;
	
	    public string Success
	    {
	      get
	      {
	        return _success;
	      }
	      set
	      {
	        __isset.success = true;
	        this._success = value;
	      }
	    }
	
	    public ThrSysException SysEx
	    {
	      get
	      {
	        return _sysEx;
	      }
	      set
	      {
	        __isset.sysEx = true;
	        this._sysEx = value;
	      }
	    }
	
	    public ThrBizException BizEx
	    {
	      get
	      {
	        return _bizEx;
	      }
	      set
	      {
	        __isset.bizEx = true;
	        this._bizEx = value;
	      }
	    }
	
	
	    public Isset __isset;
	    #if !SILVERLIGHT
	    [Serializable]
	    #endif
	    public struct Isset {
	      public bool success;
	      public bool sysEx;
	      public bool bizEx;
	    }
	
	
	    public void Read (TProtocol iprot)
	    {
	      TField field;
	      iprot.ReadStructBegin();
	      while (true)
	      {
	        field = iprot.ReadFieldBegin();
	        if (field.Type == TType.Stop) { 
	          break;
	        }
	        switch (field.ID)
	        {
	          case 0:
	            if (field.Type == TType.String) {
	              Success = iprot.ReadString();
	            } else { 
	              TProtocolUtil.Skip(iprot, field.Type);
	            }
	            break;
	          case 1:
	            if (field.Type == TType.Struct) {
	              SysEx = new ThrSysException();
	              SysEx.Read(iprot);
	            } else { 
	              TProtocolUtil.Skip(iprot, field.Type);
	            }
	            break;
	          case 2:
	            if (field.Type == TType.Struct) {
	              BizEx = new ThrBizException();
	              BizEx.Read(iprot);
	            } else { 
	              TProtocolUtil.Skip(iprot, field.Type);
	            }
	            break;
	          default: 
	            TProtocolUtil.Skip(iprot, field.Type);
	            break;
	        }
	        iprot.ReadFieldEnd();
	      }
	      iprot.ReadStructEnd();
	    }
	
	    public void Write(TProtocol oprot) {
	      TStruct struc = new TStruct("endUpload_result");
	      oprot.WriteStructBegin(struc);
	      TField field = new TField();

	      if (this.__isset.success) {
	        if (Success != null) {
	          field.Name = "Success";
	          field.Type = TType.String;
	          field.ID = 0;
	          oprot.WriteFieldBegin(field);
	          oprot.WriteString(Success);
	          oprot.WriteFieldEnd();
	        }
	      } else if (this.__isset.sysEx) {
	        if (SysEx != null) {
	          field.Name = "SysEx";
	          field.Type = TType.Struct;
	          field.ID = 1;
	          oprot.WriteFieldBegin(field);
	          SysEx.Write(oprot);
	          oprot.WriteFieldEnd();
	        }
	      } else if (this.__isset.bizEx) {
	        if (BizEx != null) {
	          field.Name = "BizEx";
	          field.Type = TType.Struct;
	          field.ID = 2;
	          oprot.WriteFieldBegin(field);
	          BizEx.Write(oprot);
	          oprot.WriteFieldEnd();
	        }
	      }
	      oprot.WriteFieldStop();
	      oprot.WriteStructEnd();
	    }
	
	    public override string ToString() {
	      StringBuilder __sb = new StringBuilder("endUpload_result(");
	      __sb.Append("Success: ");
	      __sb.Append(Success);
	      __sb.Append(",SysEx: ");
	      __sb.Append(SysEx== null ? "<null>" : SysEx.ToString());
	      __sb.Append(",BizEx: ");
	      __sb.Append(BizEx== null ? "<null>" : BizEx.ToString());
	      __sb.Append(")");
	      return __sb.ToString();
	    }
	
	  }
	
	}
}
