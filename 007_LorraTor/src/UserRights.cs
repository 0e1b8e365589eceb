/*
 * Holds one user's access settings for a single menu entry or form: ids, the form details,
 * visibility, and save, edit, delete and print settings, each kept as a string. Every property is
 * a plain get/set over its own field, with no validation or conversion.
 */
using System.Windows.Forms;
using MySql.Data.MySqlClient;

namespace LorraTor
{
	public class UserRights
	{
		/// <summary>
		/// The three numeric ids start at zero and the strings start null, so an object that has
		/// not been filled reads as zero and null.
		/// </summary>
		long id = 0;
		long userId = 0;
		string menuName;
		string visible;
		string userVisible;
		string mainForm;
		string formName;
		string formType;
		string remarks;
		long grpNo = 0;
		string save;
		string edit;
		string delete;
		string print;

		public long Id
		{
			set { id = value; }

			get { return id; }
		}

		public long UserId
		{
			set { userId = value; }

			get { return userId; }
		}

		public string MenuName
		{
			set { menuName = value; }

			get { return menuName; }
		}

		public string Visible
		{
			set { visible = value; }

			get { return visible; }
		}

		public string UserVisible
		{
			set { userVisible = value; }

			get { return userVisible; }
		}

		public string MainForm
		{
			set { mainForm = value; }

			get { return mainForm; }
		}

		public string FormName
		{
			set { formName = value; }

			get { return formName; }
		}

		public string FormType
		{
			set { formType = value; }

			get { return formType; }
		}

		public string Remarks
		{
			set { remarks = value; }

			get { return remarks; }
		}

		public long GrpNo
		{
			get { return grpNo; }

			set { grpNo = value; }
		}

		public string Save
		{
			set { save = value; }

			get { return save; }
		}

		public string Edit
		{
			set { edit = value; }

			get { return edit; }
		}

		public string Delete
		{
			set { delete = value; }

			get { return delete; }
		}

		public string Print
		{
			set { print = value; }

			get { return print; }
		}
	}
}
