/*
 * Describes one downloadable resource under a courseware item: the courseware id, name and type,
 * and the resource's path, name, size, pathmd5 value and id, all as strings.
 */
namespace ClientCommon.ApiDto
{
	public class _DownDocumentDto
	{
		private string _coursewareId;

		private string _coursewareName;

		private string _coursewareType;

		private string _cowresourcePath;

		private string _cowresourceName;

		/// <summary>
		/// The size is text, not a number, so any comparison or sum needs the caller to parse it.
		/// An unset value is null.
		/// </summary>
		private string _cowresourceSize;

		/// <summary>
		/// Only stores the value it is given. No hash is computed or checked in this class.
		/// </summary>
		private string _cowresourcePathmd5;

		private string _cowresourceId;

		public string coursewareId
		{
			get
			{
				return _coursewareId;
			}
			set
			{
				_coursewareId = value;
			}
		}

		public string coursewareName
		{
			get
			{
				return _coursewareName;
			}
			set
			{
				_coursewareName = value;
			}
		}

		public string coursewareType
		{
			get
			{
				return _coursewareType;
			}
			set
			{
				_coursewareType = value;
			}
		}

		public string cowresourcePath
		{
			get
			{
				return _cowresourcePath;
			}
			set
			{
				_cowresourcePath = value;
			}
		}

		public string cowresourceName
		{
			get
			{
				return _cowresourceName;
			}
			set
			{
				_cowresourceName = value;
			}
		}

		public string cowresourceSize
		{
			get
			{
				return _cowresourceSize;
			}
			set
			{
				_cowresourceSize = value;
			}
		}

		public string cowresourcePathmd5
		{
			get
			{
				return _cowresourcePathmd5;
			}
			set
			{
				_cowresourcePathmd5 = value;
			}
		}

		public string cowresourceId
		{
			get
			{
				return _cowresourceId;
			}
			set
			{
				_cowresourceId = value;
			}
		}

		public _DownDocumentDto()
		{
		}
	}
}
