/*
 * Holds one paper's descriptive fields, its scores and its identifiers. The status values are
 * plain strings rather than enums or booleans, so nothing here limits which values they can take.
 */
namespace ClientCommon.ApiDto {
  public class PaperMultiInfo {
    public string paperId {
      get;
      set;
    }

    public string classId {
      get;
      set;
    }

    public string subjectId {
      get;
      set;
    }

    public string paperName {
      get;
      set;
    }

    public string paperSummary {
      get;
      set;
    }

    public string paperMemo {
      get;
      set;
    }

    /// <summary>
    /// Declared as a double, so a fractional total can be represented.
    /// </summary>
    public double paperScoretotal {
      get;
      set;
    }

    public string paperCreateddate {
      get;
      set;
    }

    public string paperLockstatus {
      get;
      set;
    }

    public string paperAvlstatus {
      get;
      set;
    }

    public string paperDelstatus {
      get;
      set;
    }

    public string paperPublicstatus {
      get;
      set;
    }

    /// <summary>
    /// As an int, this reads 0 until it is assigned, and that default can't be told apart from an
    /// explicit 0.
    /// </summary>
    public int paperYear {
      get;
      set;
    }

    public string papertypeCode {
      get;
      set;
    }

    public string papertypeId {
      get;
      set;
    }

    /// <summary>
    /// Reads 0 until it is assigned, just like paperYear.
    /// </summary>
    public int examDuration {
      get;
      set;
    }
  }
}
