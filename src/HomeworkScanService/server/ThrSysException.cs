using System;
using Thrift;
using Thrift.Protocol;

namespace HomeworkScanService.server
{
  #if !SILVERLIGHT
  [Serializable]
  #endif
  public partial class ThrSysException : TException, TBase
  {
    private string _msg;

    public string Msg
    {
      get { return _msg; }
      set { __isset.msg = true; this._msg = value; }
    }

    /// <summary>
    /// The service's error text.
    /// </summary>
    public override string Message
    {
      get { return _msg; }
    }


    public Isset __isset;
    #if !SILVERLIGHT
    [Serializable]
    #endif
    public struct Isset {
      public bool msg;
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
              Msg = iprot.ReadString();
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
      TStruct struc = new TStruct("ThrSysException");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      if (Msg != null && __isset.msg) {
        field.Name = "msg";
        field.Type = TType.String;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(Msg);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

  }
}
