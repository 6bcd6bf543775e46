/*
 * Pairs an integer count with a list of PaperMultiInfo. The count is never derived from the list's
 * length.
 */
using System.Collections.Generic;

namespace ClientCommon.ApiDto {
  public class PaperMultiInfoDto {
    public int count {
      get;
      set;
    }

    public List<PaperMultiInfo> data {
      get;
      set;
    }
  }
}
