/*
 * Carries one row of a class listing as plain mutable properties: project, class, paper and
 * courseware identifiers and names, plus several counters and status strings. Every accessor only
 * reads or writes its backing field, with no validation or conversion, and the empty constructor
 * leaves strings null and numbers at zero.
 */
using System;

namespace ClientCommon.ApiDto
{
	public class ClassListDto
	{
		private string _projectId;

		private string _projectName;

		private string _classId;

		private string _className;

		private string _classCoverpic;

		private string _studentclassGift;

		/// <summary>
		/// Unlike the created date below, the expiry is a DateTime. If it is never set it stays
		/// DateTime.MinValue, so a caller comparing it with the current time sees an unset value as
		/// already past.
		/// </summary>
		private DateTime _studentclassExpiredate;

		/// <summary>
		/// Kept as text, and nothing here parses it into a date, so any format check falls to
		/// whoever reads it.
		/// </summary>
		private string _studentclassCreateddate;

		private string _paperId;

		private string _coursewareId;

		private string _coursewareName;

		private string _coursewareType;

		private string _coursewareLiveurl;

		private string _keepStudystatus;

		/// <summary>
		/// These three counters are ints that default to 0 and may hold any int value, including
		/// negatives, since the setters do not check ranges.
		/// </summary>
		private int _ucarCwcount;

		private int _ucarLearnedcount;

		private int _ucarDurationcount;

		/// <summary>
		/// Stored as a string next to the int counters, so it is carried as given and is not
		/// recomputed from them.
		/// </summary>
		private string _ucarRate;

		public string projectId
		{
			get
			{
				return _projectId;
			}
			set
			{
				_projectId = value;
			}
		}

		public string projectName
		{
			get
			{
				return _projectName;
			}
			set
			{
				_projectName = value;
			}
		}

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

		public string className
		{
			get
			{
				return _className;
			}
			set
			{
				_className = value;
			}
		}

		public string classCoverpic
		{
			get
			{
				return _classCoverpic;
			}
			set
			{
				_classCoverpic = value;
			}
		}

		public string studentclassGift
		{
			get
			{
				return _studentclassGift;
			}
			set
			{
				_studentclassGift = value;
			}
		}

		public DateTime studentclassExpiredate
		{
			get
			{
				return _studentclassExpiredate;
			}
			set
			{
				_studentclassExpiredate = value;
			}
		}

		public string studentclassCreateddate
		{
			get
			{
				return _studentclassCreateddate;
			}
			set
			{
				_studentclassCreateddate = value;
			}
		}

		public string paperId
		{
			get
			{
				return _paperId;
			}
			set
			{
				_paperId = value;
			}
		}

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

		public string coursewareLiveurl
		{
			get
			{
				return _coursewareLiveurl;
			}
			set
			{
				_coursewareLiveurl = value;
			}
		}

		public string keepStudystatus
		{
			get
			{
				return _keepStudystatus;
			}
			set
			{
				_keepStudystatus = value;
			}
		}

		public int ucarCwcount
		{
			get
			{
				return _ucarCwcount;
			}
			set
			{
				_ucarCwcount = value;
			}
		}

		public int ucarLearnedcount
		{
			get
			{
				return _ucarLearnedcount;
			}
			set
			{
				_ucarLearnedcount = value;
			}
		}

		public int ucarDurationcount
		{
			get
			{
				return _ucarDurationcount;
			}
			set
			{
				_ucarDurationcount = value;
			}
		}

		public string ucarRate
		{
			get
			{
				return _ucarRate;
			}
			set
			{
				_ucarRate = value;
			}
		}

		public ClassListDto()
		{
		}
	}
}
