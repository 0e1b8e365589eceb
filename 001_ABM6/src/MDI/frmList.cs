/*
 * Callers set the public fields before showing the form, and SelItem holds the answer once it
 * closes. Load fills the list and puts InputText in the text box, whose TextChanged handler
 * selects the first item with that prefix. The list's SelectedIndexChanged handler then copies the
 * item's Value into the hidden txtID. OK, Enter and double click all end in btnOK_Click, which
 * reads txtName and txtID into SelItem. Add skips txtID and returns intKeyNo as the Value.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using ABM6_Item;
using ClassLibrary1;
using Weldano;

namespace ABM_6.MDI
{
    /// <summary>
    /// The pick list the screens open from a box (the keyword lists: area, city, state,
    /// transport, bank ... of keyword group intKeyNo, named strKeyCode, or any list of items
    /// handed in Myitems). Typing finds the first item that starts with the text; OK, Enter or a
    /// double click returns the item in SelItem (Value 0 for text that matches no item), Cancel
    /// returns an empty SelItem. Add keeps the typed text as a new keyword of group intKeyNo
    /// ("Grid" in Flag returns it without saving). The list opens at X_Axis, Y_Axis with size
    /// W_Width x H_Height; InputText is the text it starts with.
    /// </summary>
    public class frmList : Form
    {
        /// <summary>
        /// Hidden box holding, as text, the Value of the item the typed text currently stands for,
        /// or "0" when none does.
        /// </summary>
        internal TextBox txtID;
        internal Button btnCancel;
        internal Button btnOK;
        internal ListBox lstList;
        internal TextBox txtName;
        internal Button btnAdd;

        public string strKeyCode;
        public long intKeyNo;
        /// <summary>
        /// Load places the form 12 pixels to the right of X_Axis, at Y_Axis.
        /// </summary>
        public int X_Axis;
        public int Y_Axis;
        /// <summary>
        /// A zero or negative width or height keeps the designer size.
        /// </summary>
        public int W_Width = 300;
        public int H_Height = 350;
        public int TextBoxHeight;
        public int TextBoxWidth;
        /// <summary>
        /// When set, each activation focuses Cancel instead of the text box.
        /// </summary>
        public bool EnterKeyPressed;
        public string Flag = "";
        public string InputChar = "";
        public string InputText = "";
        /// <summary>
        /// Copied into a sorted list box, so the shown order follows each item's text, not the
        /// order of this list.
        /// </summary>
        public List<AmisysItem> Myitems = new List<AmisysItem>();
        /// <summary>
        /// The result the caller reads after the form closes; OK, Cancel and Add all overwrite it.
        /// </summary>
        public AmisysItem SelItem = new AmisysItem();
        public bool blnvisibleadd = true;

        private IContainer components = null;

        public frmList()
        {
            InitializeComponent();
        }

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
            this.btnAdd = new Button();
            this.SuspendLayout();
            this.txtID.Location = new Point(3, 316);
            this.txtID.Name = "txtID";
            this.txtID.Size = new Size(57, 20);
            this.txtID.Visible = false;
            this.btnCancel.FlatStyle = FlatStyle.Flat;
            this.btnCancel.Location = new Point(175, 318);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new Size(94, 22);
            this.btnCancel.TabIndex = 4;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.Click += new EventHandler(this.btnCancel_Click);
            this.btnOK.FlatStyle = FlatStyle.Flat;
            this.btnOK.Location = new Point(74, 318);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new Size(94, 22);
            this.btnOK.TabIndex = 3;
            this.btnOK.Text = "OK";
            this.btnOK.Click += new EventHandler(this.btnOK_Click);
            this.lstList.ItemHeight = 16;
            this.lstList.Location = new Point(3, 30);
            this.lstList.Name = "lstList";
            this.lstList.Size = new Size(297, 280);
            this.lstList.Sorted = true;
            this.lstList.TabIndex = 2;
            this.lstList.SelectedIndexChanged += new EventHandler(this.lstList_SelectedIndexChanged);
            this.lstList.DoubleClick += new EventHandler(this.lstList_DoubleClick);
            this.lstList.KeyPress += new KeyPressEventHandler(this.lstList_KeyPress);
            this.lstList.KeyDown += new KeyEventHandler(this.lstList_KeyDown);
            this.txtName.Location = new Point(3, 4);
            this.txtName.Name = "txtName";
            this.txtName.Size = new Size(253, 22);
            this.txtName.TabIndex = 0;
            this.txtName.TextChanged += new EventHandler(this.txtName_TextChanged);
            this.txtName.KeyDown += new KeyEventHandler(this.txtName_KeyDown);
            this.txtName.KeyPress += new KeyPressEventHandler(this.txtName_KeyPress);
            this.txtName.Leave += new EventHandler(this.txtName_Leave);
            this.btnAdd.FlatStyle = FlatStyle.Flat;
            this.btnAdd.Location = new Point(259, 4);
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.Size = new Size(40, 22);
            this.btnAdd.TabIndex = 1;
            this.btnAdd.Text = "&Add";
            this.btnAdd.Click += new EventHandler(this.btnAdd_Click);
            this.ClientSize = new Size(305, 352);
            this.ControlBox = false;
            this.Controls.Add(this.btnAdd);
            this.Controls.Add(this.txtID);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.lstList);
            this.Controls.Add(this.txtName);
            this.FormBorderStyle = FormBorderStyle.FixedToolWindow;
            this.StartPosition = FormStartPosition.Manual;
            this.Name = "frmList";
            this.Text = "frmList";
            this.Load += new EventHandler(this.frmList_Load);
            this.Activated += new EventHandler(this.frmList_Activated);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private void frmList_Load(object sender, EventArgs e)
        {
            this.Left = X_Axis + 12;
            this.Top = Y_Axis;
            if (W_Width > 0)
                this.Width = W_Width;
            if (H_Height > 0)
                this.Height = H_Height;

            txtName.Left = 0;
            txtName.Top = 0;
            // With a client width of 300 and a 40-pixel Add button, the text box is 255 wide and
            // Add starts at 258.
            txtName.Width = this.ClientSize.Width - (btnAdd.Width + 5);
            btnAdd.Top = 0;
            btnAdd.Left = txtName.Width + 3;
            btnAdd.Height = txtName.Height;
            btnOK.Top = this.ClientSize.Height - (btnOK.Height + 6);
            // Centres the two buttons: width 300 and two 94-pixel buttons give OK at 51 and Cancel
            // at 150.
            btnOK.Left = (this.ClientSize.Width - (btnOK.Width + btnCancel.Width + 10)) / 2;
            btnCancel.Top = btnOK.Top;
            btnCancel.Left = btnOK.Left + btnOK.Width + 5;
            lstList.Left = 0;
            lstList.Top = txtName.Height + 2;
            lstList.Width = this.ClientSize.Width;
            lstList.Height = btnOK.Top - lstList.Top - 4;

            txtID.Text = "0";
            lstList.Items.Clear();
            for (int i = 0; i < Myitems.Count; i++)
            {
                lstList.Items.Add(Myitems[i]);
            }
            // Escape now runs btnCancel_Click, which empties SelItem.
            this.CancelButton = btnCancel;
            // The typed text goes in after the list is filled, so the first item starting with it
            // is selected at once.
            txtName.Text = InputText;
            txtName.SelectionStart = txtName.Text.Length;
        }

        private void frmList_Activated(object sender, EventArgs e)
        {
            btnAdd.Visible = blnvisibleadd;
            if (EnterKeyPressed)
                btnCancel.Focus();
            else
                txtName.Focus();
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            SelItem.Text = txtName.Text;
            // Throws if txtID holds text that is not a whole number.
            SelItem.Value = Convert.ToInt64(txtID.Text);
            this.Close();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            SelItem.Text = "";
            SelItem.Value = 0;
            this.Close();
        }

        /// <summary>
        /// Selects the first item starting with the typed text, in any case.
        /// </summary>
        private void txtName_TextChanged(object sender, EventArgs e)
        {
            // Reset first so that text matching no item returns Value 0; a match that changes the
            // selection sets it again through lstList_SelectedIndexChanged.
            txtID.Text = "0";
            int intcount = txtName.Text.Length;
            if (intcount == 0)
                return;
            for (int i = 0; i < lstList.Items.Count; i++)
            {
                string strItem = lstList.Items[i].ToString();
                // The length test keeps Substring from throwing on shorter items. Typing "ba"
                // matches "Bank", because the compare ignores case.
                if (strItem.Length >= intcount && string.Compare(strItem.Substring(0, intcount), txtName.Text, true) == 0)
                {
                    lstList.SelectedIndex = i;
                    break;
                }
            }
            // Keeps the caret at the end so typing continues after the match.
            txtName.SelectionStart = txtName.Text.Length;
            txtName.SelectionLength = 0;
        }

        private void txtName_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Down || e.KeyCode == Keys.Up)
            {
                lstList.Focus();
            }
        }

        private void txtName_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == (char)13)
            {
                // With an item selected, Enter replaces the typed prefix with the full item text,
                // so "ba" becomes "Bank". With none, the typed text and the current txtID are
                // returned.
                if (lstList.SelectedIndex >= 0)
                {
                    txtName.Text = lstList.Text;
                    txtID.Text = ((AmisysItem)lstList.SelectedItem).Value.ToString();
                }
                btnOK_Click(sender, e);
                // Marks the Enter key as handled so the text box does not process it.
                e.Handled = true;
            }
        }

        private void txtName_Leave(object sender, EventArgs e)
        {
            // Leaving the box restores the id when the typed text equals the selected item's text
            // in any case.
            if (lstList.SelectedItem != null && string.Compare(lstList.Text, txtName.Text, true) == 0)
            {
                txtID.Text = ((AmisysItem)lstList.SelectedItem).Value.ToString();
            }
        }

        private void lstList_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (lstList.SelectedItem != null)
            {
                txtID.Text = ((AmisysItem)lstList.SelectedItem).Value.ToString();
            }
        }

        private void lstList_DoubleClick(object sender, EventArgs e)
        {
            if (lstList.SelectedItem == null)
                return;
            txtName.Text = lstList.SelectedItem.ToString();
            txtID.Text = ((AmisysItem)lstList.SelectedItem).Value.ToString();
            btnOK_Click(sender, e);
        }

        private void lstList_KeyDown(object sender, KeyEventArgs e)
        {
            // Up on the first item hands focus back to the text box, the reverse of Down or Up in
            // txtName_KeyDown.
            if (e.KeyCode == Keys.Up && lstList.SelectedIndex == 0)
            {
                txtName.Focus();
            }
        }

        private void lstList_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == (char)13 && lstList.SelectedIndex >= 0)
            {
                txtName.Text = lstList.Text;
                txtID.Text = ((AmisysItem)lstList.SelectedItem).Value.ToString();
                btnOK_Click(sender, e);
            }
        }

        /// <summary>
        /// Keeps the typed text as a new keyword of group intKeyNo (named strKeyCode) unless it is
        /// already there, and returns it. With Flag "Grid" the text is returned without saving.
        /// </summary>
        private void btnAdd_Click(object sender, EventArgs e)
        {
            // Blank text does nothing and the form stays open.
            if (txtName.Text.Trim() == "")
                return;
            if (Flag != "Grid")
            {
                // An existing name of the same group is not saved again, but it is still returned
                // below.
                if (!Program.ObjKeywordDL.IsDuplicate_Name(txtName.Text, strKeyCode ?? "", 0))
                {
                    Keyword objkey = new Keyword();
                    objkey.KeyWord__Z_KeyWord = strKeyCode ?? "";
                    objkey.GrpNo__Z_GrpNo = (int)intKeyNo;
                    objkey.Flag__Z_Flag = "I";
                    objkey.KeyValue__Z_KeyValue = txtName.Text;
                    objkey.SaveFlag = "New";
                    objkey.WhereCondition = "";
                    objkey.UserId__Z_UserId = Program.UserId;
                    Program.ObjKeywordDL.Save(objkey);
                }
            }
            SelItem.Text = txtName.Text;
            // The Value is the group number intKeyNo, not an id of the saved keyword.
            SelItem.Value = intKeyNo;
            this.Close();
        }
    }
}
