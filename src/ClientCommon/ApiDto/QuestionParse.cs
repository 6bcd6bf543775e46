using ClientCommon;
using System;
using System.Collections.Generic;

namespace ClientCommon.ApiDto
{
    /// <summary>
    /// 习题解析结果
    /// </summary>
    [Serializable]
    public class QuestionParse
    {
        /// <summary>
        ///答题卡习题总数
        /// </summary>
        public int count { get; set; }

        /// <summary>
        /// 习题解析集合
        /// </summary>
        public List<QuestionParseDetail> data { get; set; }
    }

    /// <summary>
    /// 习题解析详情
    /// </summary>
    [Serializable]
    public class QuestionParseDetail
    {
        /// <summary>
        /// 题目ID
        /// </summary>
        public string questionId { get; set; }

        /// <summary>
        /// 题目答案
        /// </summary>
        public string questionAnswer { get; set; }

        /// <summary>
        /// 题目解析
        /// </summary>
        public string questionAnswerparse { get; set; }

        /// <summary>
        /// 音频文件集合
        /// </summary>
        public List<QuestionParseDetailPath> questionApath { get; set; }

        /// <summary>
        /// 题解析视频集合
        /// </summary>
        public List<string> questionVpath { get; set; }
    }

    /// <summary>
    /// One audio file of an explanation. duration is kept as a string, so callers must parse it
    /// before doing arithmetic.
    /// </summary>
    [Serializable]
    public class QuestionParseDetailPath
    {
        /// <summary>
        /// 时长
        /// </summary>
        public string duration { get; set; }

        /// <summary>
        /// 路径
        /// </summary>
        public string path { get; set; }
    }
}
