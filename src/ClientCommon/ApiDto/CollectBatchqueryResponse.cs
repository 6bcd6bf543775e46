/*
 * Wraps a batch result as a count plus a list of CollectStatusDto. Nothing ties count to
 * data.Count, and data stays null until it is set.
 */
using System.Collections.Generic;

namespace ClientCommon.ApiDto
{
	public class CollectBatchqueryResponse
	{
		private int _count;

		private List<CollectStatusDto> _data;

		public int count
		{
			get
			{
				return _count;
			}
			set
			{
				_count = value;
			}
		}

		public List<CollectStatusDto> data
		{
			get
			{
				return _data;
			}
			set
			{
				_data = value;
			}
		}

		public CollectBatchqueryResponse()
		{
		}
	}
}
