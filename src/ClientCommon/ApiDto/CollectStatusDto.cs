/*
 * Holds one collected item's id, content and status, each a string passed through unchanged by its
 * property. The status is not restricted to any fixed set of values.
 */
namespace ClientCommon.ApiDto
{
	public class CollectStatusDto
	{
		private string _collectId;

		private string _collectContent;

		private string _collectStatus;

		public string collectId
		{
			get
			{
				return _collectId;
			}
			set
			{
				_collectId = value;
			}
		}

		public string collectContent
		{
			get
			{
				return _collectContent;
			}
			set
			{
				_collectContent = value;
			}
		}

		public string collectStatus
		{
			get
			{
				return _collectStatus;
			}
			set
			{
				_collectStatus = value;
			}
		}

		public CollectStatusDto()
		{
		}
	}
}
