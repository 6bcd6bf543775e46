/*
 * Top of a three-level download listing: this response names a class, module and course and holds
 * CatalogInfo entries, each of which holds _DownDocumentDto lists. Every list level may be null,
 * since no constructor fills one.
 */
using System.Collections.Generic;

namespace ClientCommon.ApiDto
{
	public class DownDocumentReponse
	{
		private string _classId;

		private string _modulId;

		private string _courseId;

		private List<CatalogInfo> _catalogInfos;

		public string classId
		{
			get
			{
				return _classId;
			}
			set
			{
				_classId = value;
			}
		}

		public string modulId
		{
			get
			{
				return _modulId;
			}
			set
			{
				_modulId = value;
			}
		}

		public string courseId
		{
			get
			{
				return _courseId;
			}
			set
			{
				_courseId = value;
			}
		}

		public List<CatalogInfo> catalogInfos
		{
			get
			{
				return _catalogInfos;
			}
			set
			{
				_catalogInfos = value;
			}
		}

		public DownDocumentReponse()
		{
		}
	}
}
