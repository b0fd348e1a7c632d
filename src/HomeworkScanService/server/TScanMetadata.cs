using System;
using System.Collections.Generic;
using Thrift;
using Thrift.Protocol;

namespace HomeworkScanService.server
{
  #if !SILVERLIGHT
  [Serializable]
  #endif
  public partial class TScanMetadata : TBase
  {
    private string _batchId;
    private string _teacherId;
    private string _classId;
    private string _examId;
    private string _answerId;
    private string _paperId;
    private int _mode;
    private int _scanNum;
    private List<TScanImage> _scanImages;

    public string BatchId
    {
      get { return _batchId; }
      set { __isset.batchId = true; this._batchId = value; }
    }

    public string TeacherId
    {
      get { return _teacherId; }
      set { __isset.teacherId = true; this._teacherId = value; }
    }

    public string ClassId
    {
      get { return _classId; }
      set { __isset.classId = true; this._classId = value; }
    }

    public string ExamId
    {
      get { return _examId; }
      set { __isset.examId = true; this._examId = value; }
    }

    public string AnswerId
    {
      get { return _answerId; }
      set { __isset.answerId = true; this._answerId = value; }
    }

    public string PaperId
    {
      get { return _paperId; }
      set { __isset.paperId = true; this._paperId = value; }
    }

    public int Mode
    {
      get { return _mode; }
      set { __isset.mode = true; this._mode = value; }
    }

    public int ScanNum
    {
      get { return _scanNum; }
      set { __isset.scanNum = true; this._scanNum = value; }
    }

    public List<TScanImage> ScanImages
    {
      get { return _scanImages; }
      set { __isset.scanImages = true; this._scanImages = value; }
    }


    public Isset __isset;
    #if !SILVERLIGHT
    [Serializable]
    #endif
    public struct Isset {
      public bool batchId;
      public bool teacherId;
      public bool classId;
      public bool examId;
      public bool answerId;
      public bool paperId;
      public bool mode;
      public bool scanNum;
      public bool scanImages;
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
            if (field.Type == TType.String) {
              TeacherId = iprot.ReadString();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == TType.String) {
              ClassId = iprot.ReadString();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 4:
            if (field.Type == TType.String) {
              ExamId = iprot.ReadString();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 5:
            if (field.Type == TType.String) {
              AnswerId = iprot.ReadString();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 6:
            if (field.Type == TType.String) {
              PaperId = iprot.ReadString();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 7:
            if (field.Type == TType.I32) {
              Mode = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 8:
            if (field.Type == TType.I32) {
              ScanNum = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 9:
            if (field.Type == TType.List) {
              {
                ScanImages = new List<TScanImage>();
                TList _list0 = iprot.ReadListBegin();
                for( int _i1 = 0; _i1 < _list0.Count; ++_i1)
                {
                  TScanImage _elem2 = new TScanImage();
                  _elem2.Read(iprot);
                  ScanImages.Add(_elem2);
                }
                iprot.ReadListEnd();
              }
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
      TStruct struc = new TStruct("TScanMetadata");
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
      if (TeacherId != null && __isset.teacherId) {
        field.Name = "teacherId";
        field.Type = TType.String;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(TeacherId);
        oprot.WriteFieldEnd();
      }
      if (ClassId != null && __isset.classId) {
        field.Name = "classId";
        field.Type = TType.String;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(ClassId);
        oprot.WriteFieldEnd();
      }
      if (ExamId != null && __isset.examId) {
        field.Name = "examId";
        field.Type = TType.String;
        field.ID = 4;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(ExamId);
        oprot.WriteFieldEnd();
      }
      if (AnswerId != null && __isset.answerId) {
        field.Name = "answerId";
        field.Type = TType.String;
        field.ID = 5;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(AnswerId);
        oprot.WriteFieldEnd();
      }
      if (PaperId != null && __isset.paperId) {
        field.Name = "paperId";
        field.Type = TType.String;
        field.ID = 6;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(PaperId);
        oprot.WriteFieldEnd();
      }
      if (__isset.mode) {
        field.Name = "mode";
        field.Type = TType.I32;
        field.ID = 7;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(Mode);
        oprot.WriteFieldEnd();
      }
      if (__isset.scanNum) {
        field.Name = "scanNum";
        field.Type = TType.I32;
        field.ID = 8;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(ScanNum);
        oprot.WriteFieldEnd();
      }
      if (ScanImages != null && __isset.scanImages) {
        field.Name = "scanImages";
        field.Type = TType.List;
        field.ID = 9;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new TList(TType.Struct, ScanImages.Count));
          foreach (TScanImage _iter3 in ScanImages)
          {
            _iter3.Write(oprot);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

  }
}
