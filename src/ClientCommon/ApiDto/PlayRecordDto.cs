/*
 * Describes a single play record with project, class, module, catalog, course and courseware ids,
 * plus device and timing details. Apart from the int duration, every field is a string, so no
 * format is enforced for the IP or the start time.
 */
namespace ClientCommon.ApiDto {
  public class PlayRecordDto {
    public string pojectId {
      get;
      set;
    }

    public string classId {
      get;
      set;
    }

    public string modulId {
      get;
      set;
    }

    public string catalogId {
      get;
      set;
    }

    public string courseId {
      get;
      set;
    }

    public string coursewareId {
      get;
      set;
    }

    public string playrdIP {
      get;
      set;
    }

    public string playrdStarttime {
      get;
      set;
    }

    public string playrdDevice {
      get;
      set;
    }

    public string playrdDevicename {
      get;
      set;
    }

    public string playrdDeviceos {
      get;
      set;
    }

    public string playrdDeviceversion {
      get;
      set;
    }

    public string playrdMcc {
      get;
      set;
    }

    /// <summary>
    /// Reads 0 until it is assigned. No unit is set here.
    /// </summary>
    public int playrdDuration {
      get;
      set;
    }

    public string playrdOfflinestatus {
      get;
      set;
    }
  }
}
