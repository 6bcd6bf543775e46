/*
 * Holds seven string values linking a paper to an answer sheet, subject and class. Each is a plain
 * auto-property with no validation, so any of them may be null or empty.
 */
namespace ClientCommon.ApiDto {
  public class PaperAnswerData {
    public string courewareId {
      get;
      set;
    }

    public string paperId {
      get;
      set;
    }

    public string answerSheetId {
      get;
      set;
    }

    public string answerSheetStatus {
      get;
      set;
    }

    public string papertypeCode {
      get;
      set;
    }

    public string subjectId {
      get;
      set;
    }

    public string classUniquecode {
      get;
      set;
    }
  }
}
