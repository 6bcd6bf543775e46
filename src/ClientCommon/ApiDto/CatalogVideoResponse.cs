/*
 * Data shapes for a video catalog list: a wrapper around a list of entries that carry ids, names,
 * URLs, an optional sequence number and download state.
 */
using System.Collections.Generic;

namespace ClientCommon.ApiDto
{
    public class CatalogVideoResponse
    {
        public List<CatalogVideo> data { get; set; }
    }

    public class CatalogVideo
    {
        public string coursewareId { get; set; }
        public string coursewareName { get; set; }
        public string coursewareDownloadurl { get; set; }
        public string coursewareOnlineurl { get; set; }
        /// <summary>
        /// Nullable, so an unset sequence stays null instead of becoming 0.
        /// </summary>
        private int? _coursewareSeq { get; set; }
        public int? coursewareSeq
        {
            get => _coursewareSeq;
            set => _coursewareSeq = value;
        }
        public string coursewareVideoprividers { get; set; }
        public int downStatus { get; set; }
        public double progress { get; set; }
    }
}
