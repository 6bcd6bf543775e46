/*
 * Wraps a list of class records together with a total. The count is set independently and is not
 * computed from data, so a list of 3 entries may carry any count.
 */
using System;
using System.Collections.Generic;

namespace ClientCommon.ApiDto
{
    [Serializable]
    public class ClassResponseDto
    {
        private List<ClassResponseDataDto> _data;
        private int _count;

        /// <summary>
        ///班级课程列表 
        /// </summary>
        public List<ClassResponseDataDto> data
        {
            get { return _data; }
            set { _data = value; }
        }
        /// <summary>
        ///总数
        /// </summary>
        public int count
        {
            get { return _count; }
            set { _count = value; }
        }
    }
}
