/*
 * Fetches a video's JSON description from up to three mirror addresses and reduces it to its
 * duration and keyframe list. videoInfo loops over indices 0 to 2 and calls getVideoJson for each
 * one. getVideoJson rebuilds the shared static address table through initJsonUrl before every
 * request. Failures come back as an empty string or the NETERROR marker, and videoInfo returns
 * null when no attempt yields both fields.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.IO;
using System.Net;
using System.Text;

namespace SytaVex {
	public class VideoInfo {
		/// <summary>
		/// Static, so all instances share it; it is refilled for the current videoId on every
		/// getVideoJson call.
		/// </summary>
		private static string[] jsonUrls = new string[3];
		public LogWrite mylog = new LogWrite();
		/// <summary>
		/// 返回视频 时长和关键帧信息
		/// </summary>
		/// <param name="videoId"></param>
		/// <returns></returns>
		public string videoInfo(string videoId) {
			string videoInfoJson = null;
			// Only IDs of exactly 34 characters are queried; any other length is logged and null
			// is returned.
			if (videoId.Length.Equals(34)) {
				for (int i = 0; i < 3; i++) {
					string result = getVideoJson(videoId, i);
					// Empty and NETERROR are getVideoJson's failure results, and either one moves
					// on to the next address.
					if ((!result.Equals("")) && (!result.Equals("NETERROR"))) {
						try {
							mylog.Debug(videoId + ":videoInfoJson success");
							JObject Jresult = (JObject)JsonConvert.DeserializeObject(result);
							string duration = Jresult["duration"].ToString();
							string keyframesResult = Jresult["videokeyframes"].ToString();
							// The keyframes value is reparsed from its text so it nests as an
							// array; a non-array value throws here and the next address is tried.
							JArray videokeyframes = (JArray)JsonConvert.DeserializeObject(keyframesResult);
							if (keyframesResult == "" || duration == "") {
								mylog.Error(videoId + ":get videoInfo fail");
							}
							else {
								videoInfoJson = JsonConvert.SerializeObject(new JObject() { { "duration", duration }, { "videokeyframes", videokeyframes } });
							}
						}
						catch (Exception e) {
							mylog.Error(videoId + ":get videoInfo fail ex:" + e.Message);
							continue;
						}
						// Reached only when parsing did not throw, so later addresses are skipped
						// even if a field was empty and the result stayed null.
						break;
					}
					else {
						mylog.Error(videoId + ":VideoinfoJson fail VideoinfoJson null");
					}
				}
			}
			else {
				mylog.Error(videoId + ":params videoInfo inavailability");
			}
			return videoInfoJson;
		}
		/// <summary>
		/// 请求视频信息json
		/// </summary>
		/// <param name="videoId">视频视频Id</param>
		/// <param name="index">域名index号</param>
		/// <returns>视频json字符串</returns>
		public string getVideoJson(string videoId, int index) {
			string result = "";
			// Indices outside 0 to 2 would overrun jsonUrls, so they return the empty failure
			// result without a request.
			if (index < 0 || index > 2) {
				return result;
			}
			initJsonUrl(videoId);
			mylog.Debug(videoId + ":start get videojson");
			try {
				HttpWebRequest request = (HttpWebRequest)WebRequest.Create(jsonUrls[index]);
				request.UserAgent = "tormezo_vod_pc_dotnet_sdk";
				// Ten seconds, in milliseconds; a timeout throws and becomes NETERROR.
				request.Timeout = 10000;
				// A null proxy sends the request directly rather than through the system default
				// proxy.
				request.Proxy = null;
				HttpWebResponse response = (HttpWebResponse)request.GetResponse();
				StreamReader sr = new StreamReader(response.GetResponseStream(), Encoding.UTF8);
				result = sr.ReadToEnd();
				sr.Close();
				request.Abort();
				response.Close();
				if (result.Equals("")) {
					mylog.Error(videoId + ":get videojson error: null");
				}
			}
			catch (Exception e) {
				// This marker separates network or HTTP errors from an empty body.
				result = "NETERROR";
				mylog.Error(videoId + ":get videojson error ex:" + e.Message);
			}
			return result;
		}
		private void initJsonUrl(string videoId) {
			jsonUrls[0] = string.Format("http://player.tormezo.net/videojson/{0}.js", videoId);
			jsonUrls[1] = string.Format("https://player.tormezo.net/videojson/{0}.js", videoId);
			jsonUrls[2] = string.Format("https://v3.tormezo.net/videojson/{0}.js", videoId);
		}
	}
}
