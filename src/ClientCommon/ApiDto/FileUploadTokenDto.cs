/*
 * Holds one string upload token, with no validation or other state.
 */
namespace ClientCommon.ApiDto
{       
    public class FileUploadTokenDto
    {      

        /// <summary>
        /// 文件上传令牌
        /// </summary>
        public string UploadToken { get; set; }
    }
}
