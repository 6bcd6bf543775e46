/*
 * Wraps the single answerStyle string in a settable object, with no checks on its value.
 */
namespace ClientCommon.ApiDto {
  public class PaperAuthenicationDto {
    public string answerStyle {
      get;
      set;
    }
  }
}
