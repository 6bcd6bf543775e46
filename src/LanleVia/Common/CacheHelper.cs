/*
 * Wraps the process-wide ASP.NET HttpRuntime.Cache in static methods that read an entry, insert
 * one with different expiration rules, remove one key or clear every entry. All methods share that
 * single cache, so a later insert under the same key replaces the earlier entry.
 */
using System;
using System.Collections;
using System.Web;
using System.Web.Caching;

namespace LanleVia.Common
{
    public class CacheHelper
    {
        /// <summary>
        /// 获取数据缓存
        /// </summary>
        /// <param name="cacheKey">键</param>
        public static object GetCache(string cacheKey)
        {
            Cache cache = HttpRuntime.Cache;
            // Returns null when the key is absent or its entry has expired.
            return cache[cacheKey];
        }
        /// <summary>
        /// 设置数据缓存
        /// </summary>
        public static void SetCache(string cacheKey, object objObject, System.TimeSpan timeout)
        {
            Cache cache = HttpRuntime.Cache;
            // Sliding expiration only: the entry is dropped after going unread for timeout, and
            // NotRemovable keeps it from being evicted under memory pressure.
            cache.Insert(cacheKey, objObject, null, DateTime.MaxValue, timeout, CacheItemPriority.NotRemovable, null);
        }
        /// <summary>
        /// 移除指定数据缓存
        /// </summary>
        public static void RemoveCache(string cacheKey)
        {
            Cache cache = HttpRuntime.Cache;
            cache.Remove(cacheKey);
        }
        /// <summary>
        /// 设置数据缓存
        /// </summary>
        public static void SetCache(string cacheKey, object objObject)
        {
            Cache cache = HttpRuntime.Cache;
            // No expiration is set, so the entry stays until it is removed, replaced or scavenged.
            cache.Insert(cacheKey, objObject);
        }


        /// <summary>
        /// 设置数据缓存
        /// </summary>		
        public static void SetCache(string cacheKey, object objObject, System.DateTime absoluteExpiration, System.TimeSpan slidingExpiration)
        {
            Cache cache = HttpRuntime.Cache;
            // One of the two values must be Cache.NoAbsoluteExpiration or
            // Cache.NoSlidingExpiration, because the cache rejects an entry with both.
            cache.Insert(cacheKey, objObject, null, absoluteExpiration, slidingExpiration);

        }

        /// <summary>

        /// 移除全部缓存

        /// </summary>

        public static void RemoveAllCache()

        {
            Cache cache = HttpRuntime.Cache;

            IDictionaryEnumerator cacheEnum = cache.GetEnumerator();

            while (cacheEnum.MoveNext())

            {

                cache.Remove(cacheEnum.Key.ToString());

            }

        }

    }
}
