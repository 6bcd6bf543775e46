/*
 * Request body naming the answer sheet whose score report is saved.
 */
namespace ClientCommon.ApiDto
{
    /// <summary>
    /// 保存成绩报告
    /// </summary>
    public class CommonTranscriptRequest
    {
        public string answersheetId { get; set; }
    }
}
