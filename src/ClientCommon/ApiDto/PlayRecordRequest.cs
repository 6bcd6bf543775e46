/*
 * Groups PlayRecordDto items under playrds so that several records travel in one object. The list
 * stays null until it is assigned.
 */
using System.Collections.Generic;

namespace ClientCommon.ApiDto {
  public class PlayRecordRequest {
    public List<PlayRecordDto> playrds {
      get;
      set;
    }
  }
}
