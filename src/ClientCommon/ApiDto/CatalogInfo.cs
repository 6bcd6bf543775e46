/*
 * Holds one catalog entry of a download listing: an id, a name and two separate lists of
 * _DownDocumentDto items, all as plain get/set properties with no logic of their own.
 */
using System.Collections.Generic;

namespace ClientCommon.ApiDto
{
	public class CatalogInfo
	{
		private string _catalogId;

		private string _catalogName;

		/// <summary>
		/// Both lists start null and the constructor creates neither, so callers should iterate
		/// them only after a null check.
		/// </summary>
		private List<_DownDocumentDto> _handoutList;

		private List<_DownDocumentDto> _coursewareHandouts;

		public string catalogId
		{
			get
			{
				return _catalogId;
			}
			set
			{
				_catalogId = value;
			}
		}

		public string catalogName
		{
			get
			{
				return _catalogName;
			}
			set
			{
				_catalogName = value;
			}
		}

		public List<_DownDocumentDto> handoutList
		{
			get
			{
				return _handoutList;
			}
			set
			{
				_handoutList = value;
			}
		}

		public List<_DownDocumentDto> coursewareHandouts
		{
			get
			{
				return _coursewareHandouts;
			}
			set
			{
				_coursewareHandouts = value;
			}
		}

		public CatalogInfo()
		{
		}
	}
}
