/*
 * A pop-up picker that lists AmisysItem entries, jumps to the first entry whose text starts with
 * what is typed, and hands the choice back through SelItem. The caller fills Myitems and InputText
 * and calls Set_Location before the form loads. Load then lays out the controls from those values
 * and fills the list. The hidden txtID holds the id of the current list selection and is reset to
 * "0" by other keystrokes. OK, Enter and double-click copy it into SelItem. Add stores the typed
 * text as a complaint type or keyword, depending on Flag, or just returns it.
 */
using Weldano;
using ABM6_Account;
using ABM6_Item;
using ClassLibrary1;
using ABM6_Complaint.Defination;
using LorraTor;
using System.Collections.Generic;
using System;
using System.Data;

using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.VisualBasic;

namespace ABM_6.MDI
{
	public class frmListGroup : Form
	{
		internal TextBox txtID;
		internal Button btnCancel;
		internal Button btnOK;
		internal ListBox lstList;
		internal TextBox txtName;
		internal TextBox txtNewKeyword;
		internal Button btnAdd;
		private TeldeRia.TeldeRia alstState;
		private Label label66;

		/// <summary>
		/// Written as the KeyWord of each keyword saved by Add.
		/// </summary>
		public string strKeyCode;
		/// <summary>
		/// Group number for saved keywords, category id for "Comp" saves, and the group reloaded
		/// after a Delete.
		/// </summary>
		public long intKeyNo;
		/// <summary>
		/// X_Axis through TextBoxWidth are set by Set_Location and read only for positioning.
		/// </summary>
		public int X_Axis;
		public int Y_Axis;
		public int W_Width;
		public int H_Height;
		public int TextBoxHeight;
		public int TextBoxWidth;
		/// <summary>
		/// When true, focus starts on Cancel instead of the text box, both on Load and on every
		/// Activated.
		/// </summary>
		public bool EnterKeyPressed;

		private IContainer components = null;

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.txtID = new TextBox();
			this.btnCancel = new Button();
			this.btnOK = new Button();
			this.lstList = new ListBox();
			this.txtName = new TextBox();
			this.txtNewKeyword = new TextBox();
			this.btnAdd = new Button();
			this.alstState = new TeldeRia.TeldeRia();
			this.label66 = new Label();
			this.SuspendLayout();
			// 
			// txtID
			// 
			this.txtID.Location = new Point(3, 316);
			this.txtID.Name = "txtID";
			this.txtID.Size = new Size(57, 20);
			this.txtID.TabIndex = 32;
			this.txtID.Visible = false;
			// 
			// btnCancel
			// 
			this.btnCancel.DialogResult = DialogResult.OK;
			this.btnCancel.FlatStyle = FlatStyle.Flat;
			this.btnCancel.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
			this.btnCancel.Location = new Point(175, 318);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new Size(94, 22);
			this.btnCancel.TabIndex = 5;
			this.btnCancel.Text = "Cancel";
			this.btnCancel.Click += new EventHandler(this.btnCancel_Click);
			// 
			// btnOK
			// 
			this.btnOK.DialogResult = DialogResult.OK;
			this.btnOK.FlatStyle = FlatStyle.Flat;
			this.btnOK.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
			this.btnOK.Location = new Point(74, 318);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new Size(94, 22);
			this.btnOK.TabIndex = 4;
			this.btnOK.Text = "OK";
			this.btnOK.Click += new EventHandler(this.btnOK_Click);
			// 
			// lstList
			// 
			this.lstList.Font = new Font("Microsoft Sans Serif", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
			this.lstList.FormattingEnabled = true;
			this.lstList.ItemHeight = 16;
			this.lstList.Location = new Point(3, 51);
			this.lstList.Name = "lstList";
			this.lstList.Size = new Size(297, 260);
			this.lstList.Sorted = true;
			this.lstList.TabIndex = 3;
			this.lstList.SelectedIndexChanged += new EventHandler(this.lstList_SelectedIndexChanged);
			this.lstList.DoubleClick += new EventHandler(this.lstList_DoubleClick);
			this.lstList.KeyPress += new KeyPressEventHandler(this.lstList_KeyPress);
			this.lstList.KeyDown += new KeyEventHandler(this.lstList_KeyDown);
			// 
			// txtName
			// 
			this.txtName.Font = new Font("Microsoft Sans Serif", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
			this.txtName.Location = new Point(3, 4);
			this.txtName.Name = "txtName";
			this.txtName.Size = new Size(253, 22);
			this.txtName.TabIndex = 0;
			this.txtName.TextChanged += new EventHandler(this.txtName_TextChanged);
			this.txtName.KeyDown += new KeyEventHandler(this.txtName_KeyDown);
			this.txtName.Leave += new EventHandler(this.txtName_Leave);
			this.txtName.KeyPress += new KeyPressEventHandler(this.txtName_KeyPress);
			this.txtName.Enter += new EventHandler(this.txtName_Enter);
			// 
			// txtNewKeyword
			// 
			this.txtNewKeyword.Font = new Font("Microsoft Sans Serif", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
			this.txtNewKeyword.Location = new Point(3, 288);
			this.txtNewKeyword.Name = "txtNewKeyword";
			this.txtNewKeyword.Size = new Size(297, 22);
			this.txtNewKeyword.TabIndex = 33;
			this.txtNewKeyword.Visible = false;
			// 
			// btnAdd
			// 
			this.btnAdd.FlatStyle = FlatStyle.Popup;
			this.btnAdd.Font = new Font("Microsoft Sans Serif", 6.5F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
			this.btnAdd.Location = new Point(259, 20);
			this.btnAdd.Name = "btnAdd";
			this.btnAdd.Size = new Size(40, 22);
			this.btnAdd.TabIndex = 2;
			this.btnAdd.Text = "&Add";
			this.btnAdd.TextAlign = ContentAlignment.TopCenter;
			this.btnAdd.Click += new EventHandler(this.btnAdd_Click);
			// 
			// alstState
			// 
			this.alstState.Location = new Point(49, 26);
			this.alstState.Name = "alstState";
			this.alstState.SelId = 0L;
			this.alstState.SelText = "";
			this.alstState.Size = new Size(207, 23);
			this.alstState.TabIndex = 1;
			this.alstState.ShowList += new TeldeRia.TeldeRia.ShowListHandler(this.alstState_ShowList);
			// 
			// label66
			// 
			this.label66.AutoSize = true;
			this.label66.Location = new Point(4, 31);
			this.label66.Name = "label66";
			this.label66.Size = new Size(39, 13);
			this.label66.TabIndex = 0;
			this.label66.Text = "Group:";
			// 
			// frmListGroup
			// 
			this.AutoScaleDimensions = new SizeF(6F, 13F);
			this.AutoScaleMode = AutoScaleMode.Font;
			this.ClientSize = new Size(305, 352);
			this.ControlBox = false;
			this.Controls.Add(this.label66);
			this.Controls.Add(this.alstState);
			this.Controls.Add(this.btnAdd);
			this.Controls.Add(this.txtNewKeyword);
			this.Controls.Add(this.txtID);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.btnOK);
			this.Controls.Add(this.lstList);
			this.Controls.Add(this.txtName);
			this.Name = "frmListGroup";
			this.Text = "frmListGroup";
			this.Load += new EventHandler(this.frmListGroup_Load);
			this.Activated += new EventHandler(this.frmListGroup_Activated);
			this.FormClosing += new FormClosingEventHandler(this.frmListGroup_FormClosing);
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		public frmListGroup()
		{
			InitializeComponent();
		}
		/// <summary>
		/// "Comp" saves a Com_Type, "Grid" returns the text unsaved, and any other value saves a
		/// Keyword.
		/// </summary>
		public string Flag = "";
		public string InputChar = "";
		public string InputText = "";
		/// <summary>
		/// Copied into the list only once, during Load.
		/// </summary>
		public List<AmisysItem> Myitems = new List<AmisysItem>();
		/// <summary>
		/// The result the caller reads after the form closes.
		/// </summary>
		public AmisysItem SelItem = new AmisysItem();
		public bool blnvisibleadd = true;
		private void frmListGroup_Load(object sender, EventArgs e)
		{
			FormBorderStyle = FormBorderStyle.FixedToolWindow;
			// POP-UP APPEARANCE
			btnOK.BackColor = Color.LightGray;
			btnCancel.BackColor = Color.LightGray;
			btnAdd.BackColor = Color.LightGray;
			btnOK.ForeColor = Color.Black;
			btnCancel.ForeColor = Color.Black;
			btnAdd.ForeColor = Color.Black;
			// Colours are stored in the INI as integer ARGB values, and int.Parse throws if an
			// entry is not numeric.
			lstList.ForeColor = Color.FromArgb(int.Parse(INIAccess.INIRead(Program.ColorsINI, "Label0", "ForeColor")));
			lstList.BackColor = Color.FromArgb(int.Parse(INIAccess.INIRead(Program.ColorsINI, "Form", "BackColor")));
			lstList.Font = new Font("Calibri", 11F, FontStyle.Bold);
			txtName.BackColor = Color.FromArgb(int.Parse(INIAccess.INIRead(Program.ColorsINI, "Focus", "BackColor")));
			txtName.ForeColor = Color.FromArgb(int.Parse(INIAccess.INIRead(Program.ColorsINI, "Focus", "ForeColor")));
			// END POP-UP APPEARANCE
			btnAdd.FlatStyle = FlatStyle.Flat;
			btnCancel.FlatStyle = FlatStyle.Flat;
			btnOK.FlatStyle = FlatStyle.Flat;
			FormBorderStyle = FormBorderStyle.FixedToolWindow;
			this.Height = 300;
			this.Width = 316;
			txtName.Width = 297;
			txtName.Height = 22;
			lstList.Width = 297;
			lstList.Height = 196;
			btnOK.Left = 15;
			btnOK.Top = 232;
			btnCancel.Left = 132;
			btnCancel.Top = 232;
			int c = 122;
			this.Left = X_Axis + 12;
			// When the anchor is near the top, the form opens below it, otherwise above it. For
			// example, Y_Axis 100 and TextBoxHeight 20 give Top 242, while Y_Axis 500 gives 500 -
			// 300 + 92 = 292.
			if (Y_Axis < this.Height)
			{
				this.Top = Y_Axis + TextBoxHeight + c;

			}
			else
			{
				this.Top = Y_Axis - this.Height + 92;
			}
			// A TextBoxWidth of 230 or less gives a width of 270. A width of 250 gives 255, and
			// Cancel, whose right edge is 226, stays beside OK.
			if (this.Width > TextBoxWidth)
			{
				if (!(TextBoxWidth > 230))
				{
					this.Width = 270;
					lstList.Width = this.Width - 1;
					txtName.Width = this.Width - 1;
				}
				else
				{
					this.Width = TextBoxWidth + 5;
					lstList.Width = this.Width - 1;
					txtName.Width = this.Width - 1;
					if ((btnCancel.Left + btnCancel.Width) > this.Width)
					{
						btnCancel.Left = btnOK.Left;
						btnCancel.Top = btnOK.Location.Y + btnOK.Height + 15;
					}
				}
				this.ResizeRedraw = true;
			}
			else
			{
				this.Height -= 30;
				lstList.Height = lstList.Height - 30;
				this.Width = TextBoxWidth;
				lstList.Width = this.Width - 1;
				txtName.Width = this.Width - 1;
				btnOK.Top = btnOK.Top - 30;
				btnCancel.Top = btnOK.Top;
				this.ResizeRedraw = true;
			}
			// The width and height chosen above are replaced by W_Width and H_Height, so every
			// placement below derives from these two values.
			this.Width = W_Width;
			this.Height = H_Height;

			txtName.Left = 0;
			txtName.Width = W_Width - 10;
			txtName.Top = 0;

			btnOK.Top = H_Height - (btnOK.Height + 30);
			// Centres the two 94-pixel buttons: W_Width 300 gives OK at (300 - 198) / 2 = 51 and
			// Cancel at 150.
			btnOK.Left = (W_Width - (btnOK.Width + btnCancel.Width + 10)) / 2;
			btnCancel.Top = btnOK.Top;
			btnCancel.Left = btnOK.Left + btnOK.Width + 5;


			alstState.Left = label66.Width + 5;
			alstState.Top = txtName.Top + alstState.Height;
			alstState.Width = W_Width - (btnAdd.Width + label66.Width) - 20;
			
			label66.Left = 0;
			label66.Top = alstState.Top + 5;
			
			btnAdd.Top = alstState.Top;
			btnAdd.Left = W_Width - (10 + btnAdd.Width);
			btnAdd.Height = txtName.Height;

			lstList.Left = 0;
			lstList.Width = W_Width - 5;
			// With the designer heights (txtName 22, alstState 23), Top is 0 + 22 + 23 + 2 = 47,
			// so Height becomes H_Height - 102, for example 248 when H_Height is 350.
			lstList.Top = txtName.Top + txtName.Height + alstState.Top + 2;
			lstList.Height = H_Height - (lstList.Top + alstState.Top + btnOK.Height + 10);

			this.ResizeRedraw = true;
			txtID.Text = "0";
			txtName.Text = "";
			lstList.Items.Clear();
			int i = 0;
			// The list is Sorted, so display order follows the text and not the order of Myitems.
			for (i = 0; i <= Myitems.Count - 1; i++)
			{
				lstList.Items.Add(Myitems[i]);
			}
			if (lstList.Items.Count > 0)
			{
				// Setting Text selects the matching item, which raises SelectedIndexChanged and
				// fills txtID.
				lstList.Text = lstList.Items[0].ToString();
			}
			this.CancelButton = btnCancel;

			if (EnterKeyPressed)
				btnCancel.Focus();
			else
				txtName.Focus();


			txtID.Text = "0";
			// This assignment raises TextChanged, which may select a prefix match. txtID is
			// refilled only if that actually changes the selection.
			txtName.Text = InputText.ToString();
			txtName.SelectionStart = txtName.Text.Length + 1;
		}
		private void frmListGroup_Activated(object sender, EventArgs e)
		{
			if (EnterKeyPressed)
			{
				btnCancel.Focus();
			}
			else
			{
				txtName.Focus();
			}

			btnAdd.Visible = true;
			if (!blnvisibleadd)
			{
				btnAdd.Visible = false;
			}
			Program.ObjKeywordDL.Delete();
			FormBorderStyle = FormBorderStyle.FixedToolWindow;
		}
		/// <summary>
		/// Uses whatever id txtID holds: the selected item's value, or 0 after an unmatched
		/// keystroke.
		/// </summary>
		private void btnOK_Click(object sender, EventArgs e)
		{
			SelItem.Text = txtName.Text;
			SelItem.Value = Convert.ToInt32(txtID.Text);
			this.Close();
		}
		private void txtName_TextChanged(object sender, EventArgs e)
		{
			int i = 0;
			int intcount = 0;
			bool blnItemFind = false;
			string strCurrentCode = null;

			if (txtName.Text.Length > 1)
			{
				// Case-insensitive prefix match against the sorted list. Typing "ab" selects the
				// first item starting with "AB", while an item "A" does not match, because
				// Left("A", 2) is "A".
				strCurrentCode = Strings.Left(txtName.Text.ToString(), txtName.Text.ToString().Length -1);
			}
			else
			{
				strCurrentCode = "";
				txtID.Text = "0";
			}
			blnItemFind = false;
			intcount = txtName.Text.ToString().Length;
			for (i = 0; i <= lstList.Items.Count - 1; i++)
			{
				if (Strings.UCase(Strings.Left(lstList.Items[i].ToString(), intcount)) == Strings.UCase(txtName.Text))
				{
					lstList.Text = lstList.Items[i].ToString();
					blnItemFind = true;
					break;
				}
			}
			if (!blnItemFind)
			{
				// On no match the caret is put at the end so typing continues; a position past the
				// end is clamped by the TextBox.
				txtName.SelectionStart = txtName.Text.Length + 1;
			}
			txtName.SelectionLength = 0;
		}

		private void txtName_Enter(object sender, EventArgs e)
		{
		}

		// this code to trap the up and down keys and move the focus to the list just
		// like a VB's dropdown combo box
		private void txtName_KeyDown(object sender, KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Down | e.KeyCode == Keys.Up)
			{
				if (lstList.Visible == true)
				{
					lstList.Focus();
				}
				else
				{
					lstList.Visible = true;

					lstList.Focus();
				}
			}
			// Delete typed in the text box is forwarded to the list handler, so it deletes the
			// selected list entry.
			if (e.KeyCode == Keys.Delete)
			{
				lstList_KeyDown(sender, e);
			}
		}

		private void txtName_KeyPress(object sender, KeyPressEventArgs e)
		{
		  // Enter accepts the selected list item and closes through the OK path, and does nothing
		  // if nothing is selected. Any other key clears the id before TextChanged runs.
		  if  (e.KeyChar == Convert.ToChar(13))
		{
				if (lstList.SelectedIndex >= 0)
				{
					txtName.Text = lstList.Text;
					txtID.Text = ((AmisysItem)lstList.SelectedItem).Value.ToString();
					btnOK_Click(sender, e);
				}
		  }
		  else
		    {
		        txtID.Text = "0";
		    }
		}
		private void txtName_Leave(object sender, EventArgs e)
		{

			// Carries the selected item's id into txtID when focus leaves the text box, for
			// example on a move to OK.
			if (lstList.SelectedItem == null)
			{
			}
			else
			{
				txtID.Text = ((AmisysItem)lstList.SelectedItem).Value.ToString();
			}
		}

		// Code for the lists
		private void lstList_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (lstList.SelectedItem != null)
			{
				txtID.Text = ((AmisysItem)lstList.SelectedItem).Value.ToString();
			}
		}

		/// <summary>
		/// Same result as OK, but takes the text from the list item instead of the text box.
		/// </summary>
		private void lstList_DoubleClick(object sender, EventArgs e)
		{
			if (lstList.SelectedItem == null)
			{
				return;
			}
			txtName.Text = lstList.SelectedItem.ToString();
			txtID.Text = ((AmisysItem)lstList.SelectedItem).Value.ToString();
			SelItem.Text = txtName.Text;
			SelItem.Value = Convert.ToInt32(txtID.Text);
			this.Close();
		}

		private void lstList_KeyDown(object sender, KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Up)
			{
				// Up on the first item returns focus to the text box, completing the combo-box
				// behaviour.
				if (lstList.SelectedIndex == 0)
				{
					txtName.Focus();
				}
			}
			if (e.KeyCode == Keys.Delete && lstList.SelectedItem != null)
			{
				// Value2 of the selected item is passed to Delete as the row id. The list is then
				// rebuilt from FillList(intKeyNo), not from the Myitems field. intResult is reused
				// as the loop counter.
				int IntId = int.Parse(((AmisysItem)lstList.SelectedItem).Value2.ToString());
				int intResult = Program.ObjKeywordDL.Delete((long)IntId);
				List<Keyword> lstKeyword = new List<Keyword>();
				lstKeyword = Program.ObjKeywordDL.FillList(intKeyNo);
				List<AmisysItem> Myitems = new List<AmisysItem>();
				lstList.Items.Clear();
				for (intResult = 0; intResult < lstKeyword.Count; intResult++)
				{
					lstList.Items.Add(new AmisysItem(lstKeyword[intResult].KeyValue__Z_KeyValue, lstKeyword[intResult].GrpNo__Z_GrpNo, "", lstKeyword[intResult].Id__Z_Id ));
				}
			}
		}

		private void lstList_KeyPress(object sender, KeyPressEventArgs e)
		{
			// Mirrors txtName_KeyPress so Enter works with focus in either control.
			if (e.KeyChar == Convert.ToChar(13))
			{
				if (lstList.SelectedIndex >= 0)
				{
					txtName.Text = lstList.Text;
					txtID.Text = ((AmisysItem)lstList.SelectedItem).Value.ToString();
					btnOK_Click(sender, e);
				}
			}
			else
			{
				txtID.Text = "0";
			}
		}

		// Code to process the buttons
		private void btnCancel_Click(object sender, EventArgs e)
		{
			// Both buttons carry DialogResult.OK, so an empty Text and a zero Value are what mark
			// a cancel.
			SelItem.Text = "";
			SelItem.Value = 0;
			this.Close();
		}
		/// <summary>
		/// Load reads these values, so this must be called before the form loads. Left unset they
		/// stay 0, giving Top = 122.
		/// </summary>
		public void Set_Location(int x, int y, int _Height, int _Width)
		{
			X_Axis = x;
			Y_Axis = y;

			TextBoxHeight = _Height;
			TextBoxWidth = _Width;
		}
		private void frmListGroup_FormClosing(object sender, FormClosingEventArgs e)
		{
		}

		private void btnAdd_Click(object sender, EventArgs e)
		{
			// Empty text does nothing. In every branch SelItem.Value is taken from txtID, not from
			// the id of any newly saved row.
			if (txtName.Text != null && txtName.Text.ToString() != "")
			{
				if (Flag == "Comp")
				{
					Com_Type objcomp = new Com_Type(Program.MyCmp2,Program.oGlobal);
					if (txtName.Text.Length > 0)
					{
						objcomp.CategoryId__CT_CategoryId = this.intKeyNo;
						objcomp.CompType__CT_CompType = this.txtName.Text;
						objcomp.Remarks__CT_Remarks = "";
						objcomp.SaveFlag = "New";
						objcomp.WhereCondition = "";
						Com_Type Saveobj = new Com_Type(Program.MyCmp2, Program.oGlobal);
						Saveobj.save(objcomp);
						SelItem.Text = txtName.Text;
						SelItem.Value = Convert.ToInt32(txtID.Text);
						this.Close();
					}

				}
				else if (Flag == "Grid")
				{
					SelItem.Text = txtName.Text;
					SelItem.Value = Convert.ToInt32(txtID.Text);
					this.Close();
				}
				else
				{
                    // A keyword needs a group chosen in alstState, whose text is stored as the
                    // keyword's Remarks.
                    if (alstState.SelText == "")
                    {
                        MessageBox.Show("Select Group");
                        alstState.Focus();
                        return;
                    }
					Keyword objkey = new Keyword();
					objkey.KeyWord__Z_KeyWord = strKeyCode;
					objkey.GrpNo__Z_GrpNo = int.Parse(intKeyNo.ToString());
					objkey.Flag__Z_Flag = "I";
					objkey.KeyValue__Z_KeyValue = txtName.Text;
					objkey.Remarks__Z_Remarks = alstState.SelText;
					objkey.SaveFlag = "New";
					objkey.WhereCondition = "";
					objkey.UserId__Z_UserId = Program.UserId;
					int i = Program.ObjKeywordDL.Save(objkey);
					SelItem.Text = txtName.Text;
					SelItem.Value = Convert.ToInt32(txtID.Text);
					this.Close();
				}
			}
		}

		private void alstState_ShowList()
		{
			// The dropdown is placed relative to this form's own anchor plus the control's offset.
			alstState.X_Axis = this.X_Axis + alstState.Left;
			alstState.Y_Axis = this.Y_Axis + alstState.Top+40;
			alstState.W_Width = 140;
			alstState.H_Height = 200;

			DataTable dt = new DataTable();
			Program.ObjAccountDL.ReadAll_State(ref dt);

			// A StateWithCode value of "T" shows the combined name-and-code column; a missing
			// entry defaults to "F" and shows only the name.
			if (INIAccess.INIRead(Program.oGlobal.CompanyIni, "Common", "StateWithCode", "F") == "T")
			{
				alstState.DisplayMember = "StateNameCode";
			}
			else
			{
				alstState.DisplayMember = "S_Name";
			}

			alstState.ValueMember = "S_Id";
			alstState.dt = dt;
		}
	}
}
