using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using ClassLibrary1;
using LorraTor;

namespace ObbeNix
{
    /// <summary>
    /// Pop-up list that lets the user tick several rows of dt, finding them by typing. On OK,
    /// StrIds holds the ticked rows' ValueMember values and StrName their DisplayMember values,
    /// each joined by commas, and Selrow the first ticked row; with nothing ticked the highlighted
    /// row is taken alone. After Cancel, Selrow is null and CancelFlag is "T".
    /// </summary>
    public class MyMultiListNew : Form
    {
        internal TextBox txtName;
        internal CheckedListBox lstList;
        private Button btnOK;
        private Button btnCancel;

        private System.ComponentModel.IContainer components = null;

        public Company objCmp;

        /// <summary>
        /// "V" switches typing from prefix jump-to-item to a substring filter on the V_No column,
        /// as in MyListNew.
        /// </summary>
        public string FilterFlag = "";

        public string InitialString = "";
        public string InitialString2 = "";

        public string DisplayMember = "am_accname";
        public string ValueMember = "am_accid";

        public int X_Axis;
        public int Y_Axis;
        public int W_Width;
        public int H_Height;

        /// <summary>
        /// "T" only after Cancel. Closing by OK leaves it "F".
        /// </summary>
        public string CancelFlag = "F";

        public DataRow Selrow;
        public DataTable dt;

        public string StrIds = "";
        public string StrName = "";

        /// <summary>
        /// ValueMember values of the ticked rows, kept while the list is filtered.
        /// </summary>
        private List<string> lstChecked = new List<string>();

        private bool blnBinding = false;

        public MyMultiListNew(Company objCmp)
        {
            InitializeComponent();
            this.objCmp = objCmp;
        }

        protected override void Dispose(bool disposing)
        {
            try
            {
                if (disposing && components != null)
                {
                    components.Dispose();
                }
                base.Dispose(disposing);
            }
            catch (Exception)
            {
            }
        }

        private void InitializeComponent()
        {
            txtName = new TextBox();
            lstList = new CheckedListBox();
            btnOK = new Button();
            btnCancel = new Button();
            this.SuspendLayout();
            //
            // txtName
            //
            txtName.Location = new System.Drawing.Point(0, 0);
            txtName.Name = "txtName";
            txtName.Size = new System.Drawing.Size(277, 20);
            txtName.TabIndex = 0;
            txtName.TextChanged += new EventHandler(txtName_TextChanged);
            txtName.KeyDown += new KeyEventHandler(txtName_KeyDown);
            txtName.KeyPress += new KeyPressEventHandler(txtName_KeyPress);
            //
            // lstList
            //
            lstList.Font = new System.Drawing.Font("Calibri", 9f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, (byte)0);
            lstList.FormattingEnabled = true;
            lstList.Location = new System.Drawing.Point(0, 21);
            lstList.Name = "lstList";
            lstList.Size = new System.Drawing.Size(277, 196);
            lstList.TabIndex = 1;
            lstList.ItemCheck += new ItemCheckEventHandler(lstList_ItemCheck);
            lstList.KeyDown += new KeyEventHandler(lstList_KeyDown);
            lstList.KeyPress += new KeyPressEventHandler(lstList_KeyPress);
            //
            // btnOK
            //
            btnOK.Location = new System.Drawing.Point(0, 221);
            btnOK.Name = "btnOK";
            btnOK.Size = new System.Drawing.Size(75, 23);
            btnOK.TabIndex = 2;
            btnOK.Text = "OK";
            btnOK.UseVisualStyleBackColor = true;
            btnOK.Click += new EventHandler(btnOK_Click);
            //
            // btnCancel
            //
            btnCancel.Location = new System.Drawing.Point(80, 221);
            btnCancel.Name = "btnCancel";
            btnCancel.Size = new System.Drawing.Size(75, 23);
            btnCancel.TabIndex = 3;
            btnCancel.Text = "Cancel";
            btnCancel.UseVisualStyleBackColor = true;
            btnCancel.Click += new EventHandler(btnCancel_Click);
            //
            // MyMultiListNew
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(6f, 13f);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.ClientSize = new System.Drawing.Size(277, 247);
            this.ControlBox = false;
            this.Controls.Add(txtName);
            this.Controls.Add(lstList);
            this.Controls.Add(btnOK);
            this.Controls.Add(btnCancel);
            this.FormBorderStyle = FormBorderStyle.Fixed3D;
            this.Name = "MyMultiListNew";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Load += new EventHandler(MyMultiListNew_Load);
            this.Activated += new EventHandler(MyMultiListNew_Activated);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>
        /// Applies INI colours, sizes and positions the form, binds dt, then seeds the search text.
        /// A missing or non-numeric colour value skips only the colours.
        /// </summary>
        private void MyMultiListNew_Load(object sender, EventArgs e)
        {
            try
            {
                BackColor = System.Drawing.Color.FromArgb(int.Parse(INIAccess.INIRead(Company.ColorsINI, "Footer", "BackColor", "")));
                lstList.ForeColor = System.Drawing.Color.FromArgb(int.Parse(INIAccess.INIRead(Company.ColorsINI, "Label0", "ForeColor", "")));
                lstList.BackColor = System.Drawing.Color.FromArgb(int.Parse(INIAccess.INIRead(Company.ColorsINI, "Form", "BackColor", "")));
                txtName.BackColor = System.Drawing.Color.FromArgb(int.Parse(INIAccess.INIRead(Company.ColorsINI, "Focus", "BackColor", "")));
                txtName.ForeColor = System.Drawing.Color.FromArgb(int.Parse(INIAccess.INIRead(Company.ColorsINI, "Focus", "ForeColor", "")));
            }
            catch (Exception)
            {
            }

            try
            {
                // Position is applied only when both coordinates are positive; otherwise the form
                // keeps CenterScreen. Size is applied only when given.
                if ((X_Axis > 0) && (Y_Axis > 0))
                {
                    this.StartPosition = FormStartPosition.Manual;
                    this.Left = X_Axis + 2;
                    this.Top = Y_Axis;
                }
                if (W_Width > 0)
                {
                    this.Width = W_Width + 2;
                }
                if (H_Height > 0)
                {
                    this.Height = H_Height;
                }
                txtName.Left = 0;
                txtName.Width = this.ClientSize.Width;
                lstList.Left = 0;
                lstList.Width = this.ClientSize.Width;
                btnOK.Top = this.ClientSize.Height - btnOK.Height - 2;
                btnCancel.Top = btnOK.Top;
                lstList.Height = btnOK.Top - lstList.Top - 2;

                lstChecked.Clear();
                Bind(new DataView(dt));

                CancelButton = btnCancel;
                txtName.Text = "";
                // Setting the text fires txtName_TextChanged, so the initial string is searched at
                // once.
                txtName.Text = InitialString;

                txtName.Focus();
                SendKeys.Send("{" + Keys.Right.ToString() + "}");
            }
            catch (Exception)
            {
            }
        }

        private void MyMultiListNew_Activated(object sender, EventArgs e)
        {
            try
            {
                CancelButton = btnCancel;
                txtName.Focus();
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Shows the rows of dvTable and ticks again those ticked before.
        /// </summary>
        private void Bind(DataView dvTable)
        {
            blnBinding = true;
            lstList.DataSource = dvTable;
            lstList.DisplayMember = DisplayMember;
            lstList.ValueMember = ValueMember;
            for (int i = 0; i < lstList.Items.Count; i++)
            {
                string strId = ((DataRowView)lstList.Items[i]).Row[ValueMember].ToString();
                lstList.SetItemChecked(i, lstChecked.Contains(strId));
            }
            blnBinding = false;
        }

        private void lstList_ItemCheck(object sender, ItemCheckEventArgs e)
        {
            try
            {
                if (blnBinding)
                {
                    return;
                }
                string strId = ((DataRowView)lstList.Items[e.Index]).Row[ValueMember].ToString();
                if (e.NewValue == CheckState.Checked)
                {
                    if (!lstChecked.Contains(strId))
                    {
                        lstChecked.Add(strId);
                    }
                }
                else
                {
                    lstChecked.Remove(strId);
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Filters dt by a substring match on V_No. An empty box shows all rows.
        /// </summary>
        public void Search_New()
        {
            try
            {
                DataView dvTable = new DataView(dt);
                if (txtName.Text != "")
                {
                    string k = txtName.Text.Replace("'", "''");
                    dvTable.RowFilter = "V_No LIKE '%" + k + "%' ";
                }
                Bind(dvTable);
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Outside "V" mode this is type-ahead: a prefix match, without regard to case, highlights
        /// the item. With no match the last character is removed, so the box never holds text that
        /// matches no item.
        /// </summary>
        private void txtName_TextChanged(object sender, EventArgs e)
        {
            try
            {
                if (FilterFlag == "V")
                {
                    Search_New();
                    return;
                }
                int index = lstList.FindString(txtName.Text);
                if (index > -1)
                {
                    lstList.SelectedIndex = index;
                }
                else if (txtName.Text.Length > 0)
                {
                    // This assignment raises TextChanged again with the shorter text.
                    txtName.Text = txtName.Text.Substring(0, txtName.Text.Length - 1);
                    txtName.SelectionStart = txtName.Text.Length;
                }
            }
            catch (Exception)
            {
            }
        }

        private void txtName_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                if (e.KeyCode == Keys.Down || e.KeyCode == Keys.Up)
                {
                    lstList.Focus();
                }
            }
            catch (Exception)
            {
            }
        }

        private void txtName_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if (e.KeyChar == Convert.ToChar(13))
                {
                    e.Handled = true;
                    Save();
                }
            }
            catch (Exception)
            {
            }
        }

        private void lstList_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                // Up on the first item moves focus back to the search box.
                if (e.KeyCode == Keys.Up && lstList.SelectedIndex == 0)
                {
                    txtName.Focus();
                }
            }
            catch (Exception)
            {
            }
        }

        private void lstList_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if (e.KeyChar == Convert.ToChar(13))
                {
                    e.Handled = true;
                    Save();
                }
            }
            catch (Exception)
            {
            }
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            try
            {
                Save();
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Takes the ticked rows in dt's order, or the highlighted row when none is ticked, and
        /// closes. With neither, the form stays open.
        /// </summary>
        public void Save()
        {
            List<DataRow> lstRows = new List<DataRow>();
            if (lstChecked.Count > 0)
            {
                foreach (DataRow dr in dt.Rows)
                {
                    if (lstChecked.Contains(dr[ValueMember].ToString()))
                    {
                        lstRows.Add(dr);
                    }
                }
            }
            else if (lstList.SelectedItem != null)
            {
                lstRows.Add(((DataRowView)lstList.SelectedItem).Row);
            }
            if (lstRows.Count == 0)
            {
                return;
            }

            StrIds = "";
            StrName = "";
            for (int i = 0; i < lstRows.Count; i++)
            {
                StrIds += (i > 0 ? "," : "") + lstRows[i][ValueMember].ToString();
                StrName += (i > 0 ? "," : "") + lstRows[i][DisplayMember].ToString();
            }
            Selrow = lstRows[0];
            CancelFlag = "F";
            Close();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            try
            {
                // The caller detects cancel from a null Selrow and CancelFlag "T".
                Selrow = null;
                CancelFlag = "T";
                Close();
            }
            catch (Exception)
            {
            }
        }
    }
}
