/*
 * Uploads a user's locally stored play records to the server and deletes those rows once the
 * server replies with Code 0. UploadPlayRecord reads the records through PlayRecordSQL, posts them
 * asynchronously through ApiClient, and passes the same list to deleteRecore in a continuation.
 * That deletion therefore runs after UploadPlayRecord has already returned. The other helpers
 * either return fixed values (true or an empty list) or have empty bodies, whatever arguments they
 * receive.
 */
using ClientCommon.Api;
using ClientCommon.ApiDto;
using ClientCommon.Helper;
using ClientCommon.Model;
using Common.Data;
using Common.Dto;
using Common.Model;
using System;
using System.Collections.Generic;
using System.Linq;

namespace LanleVia.Common
{
    /// <summary>
    /// All members are static and stateless.
    /// </summary>
    public class VideoHelper
    {

        public static readonly object obj = new object();
        

        /// <summary>
        /// 是否下载完成 type=2 audio(音频文件)
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static bool IsFileComplete_old(string videoId, string videoFilePath, int bitRate = (int)DownBitRateEnum.audio)
        {
            return true;
        }
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static bool IsFileComplete(string videoId, string videoFilePath, int bitRate = (int)DownBitRateEnum.audio)
        {

            return true;
        }
        
        #region 下载百分比
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void GetDownPercent(string userId)
        {

        }
        #endregion

        #region 获取完成的下载

        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static List<String> GetCompleteDown(string userId, List<string> coursewareIds, string classId)
        {
            return new List<string>();
        }

        #endregion


        #region 上传播放记录

        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void UploadPlayRecord(string userId)
        {
            // Cast throws InvalidCastException if any row from GetList is not a PlayRecordDto.
            // ToList fixes the set of items, so the rows sent in the request are the same rows
            // later passed to deleteRecore.
            List<PlayRecordDto> list = new PlayRecordSQL().GetList(userId).Cast<PlayRecordDto>().ToList();
            // With no records, no request is sent and nothing is deleted.
            if (list.Count == 0)
            {
                return;
            }
            // 服务端接受（Code==0）后才删除本地记录
            ApiClient.Instance.RequestPostAsync(new DownLoadApi.UploadVideolineApi { Requestparams = new PlayRecordRequest { playrds = list } })
                .ContinueWith(t => { if (t.Result.Code == 0) deleteRecore(list); });
        }


        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void UploadLog(string userId)
        {

        }



        #endregion

        #region 删除已经上传的播放记录
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void deleteRecore(List<PlayRecordDto> list)
        {
            // OfType keeps only items whose runtime type is PlayRecordModel and skips the rest
            // without error, and only the kept items are deleted by their NewGuid. For example, a
            // list of three where two items are PlayRecordModel deletes two rows.
            new PlayRecordSQL().Delete(list.OfType<PlayRecordModel>().Select(r => r.NewGuid));
        }
        #endregion

        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static bool SaveCourseWareInfo(DownProgress model)
        {
            return true;
        }

        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void UpdateGradeExpireTime(string userId)
        {

        }
    }
}
