/*
 * Holds one courseware item's id, name, group and type, plus its download status, progress, a
 * playing flag and a Vid. VideoDto carries a list of these, and the class is partial, so other
 * declarations can extend it.
 */
using Newtonsoft.Json;
using System;

namespace ClientCommon.Dto
{
    public partial class CourseWareVideo
    {

        public string coursewareId
        {
            get;
            set;
        }

        public string coursewareName
        {
            get;
            set;
        }

        public int DownStatus
        {
            get;
            set;
        }

        /// <summary>
        /// No range is enforced here, so any double can be stored.
        /// </summary>
        public double Progress
        {
            get;
            set;
        }

        public string coursewareGroupname
        {
            get;
            set;
        }

        public string courseWareType
        {
            get;
            set;
        }

        public bool IsIngPlay
        {
            get;
            set;
        }

        public string Vid
        {
            get;
            set;
        }
    }
}
