using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using ClassLibrary1;
using LorraTor;
using ABM6_Item;
using ABM6_Item.DataLayer;

namespace ObbeNix
{
    /// <summary>
    /// Pop-up grid that lets the user pick one item by typing. The items are Myitems when the
    /// caller gives any, otherwise the items of group GrpNo read from the company database.
    /// SelItem holds the chosen item; after Cancel it is an empty item and CancelFlag is "T".
    /// </summary>
    public class MyGridItemList : Form
    {
        internal TextBox txtName;
        internal DataGridView dgvItems;
        private Button btnCancel;
        private DataGridViewTextBoxColumn colCode;
        private DataGridViewTextBoxColumn colName;
        private DataGridViewTextBoxColumn colGroup;

        private System.ComponentModel.IContainer components = null;

        public Company objCmp;

        /// <summary>
        /// Group whose items are read when Myitems is empty; "" or "0" reads every group.
        /// </summary>
        public string GrpNo = "";

        public List<Item> Myitems = new List<Item>();

        /// <summary>
        /// Section of the company INI that holds the column widths, one key per column name.
        /// </summary>
        public string SectionName = "DBUserItemList";

        /// <summary>
        /// Comma-separated groups whose items are left out.
        /// </summary>
        public string NotInGrpNo = "0";

        /// <summary>
        /// "true" makes typing filter the rows to names that contain the text; otherwise typing
        /// jumps to the first name that starts with it.
        /// </summary>
        public string SearchFlag = "false";

        /// <summary>
        /// Comma-separated item ids; when given, only these items are listed.
        /// </summary>
        public string StrFItemIds = "";

        /// <summary>
        /// Heading of the name column.
        /// </summary>
        public string SetDisplayName = "Name";

        public int X_Axis;
        public int Y_Axis;
        public int W_Width;
        public int H_Height;

        /// <summary>
        /// When true, the load ends by tabbing away from btnCancel instead of putting the caret in
        /// txtName.
        /// </summary>
        public bool EnterKeyPressed = false;

        public string InitialString = "";
        public string Initialstring2 = "";

        /// <summary>
        /// "T" only after Cancel. Closing by Save leaves it "F".
        /// </summary>
        public string CancelFlag = "F";

        public Item SelItem = new Item();

        private List<Item> lstItems = new List<Item>();

        public MyGridItemList(Company objCmp, string GrpNo)
        {
            InitializeComponent();
            this.objCmp = objCmp;
            this.GrpNo = GrpNo;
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
            dgvItems = new DataGridView();
            btnCancel = new Button();
            colCode = new DataGridViewTextBoxColumn();
            colName = new DataGridViewTextBoxColumn();
            colGroup = new DataGridViewTextBoxColumn();
            ((System.ComponentModel.ISupportInitialize)dgvItems).BeginInit();
            this.SuspendLayout();
            //
            // txtName
            //
            txtName.Location = new System.Drawing.Point(0, 0);
            txtName.Name = "txtName";
            txtName.Size = new System.Drawing.Size(400, 20);
            txtName.TabIndex = 0;
            txtName.TextChanged += new EventHandler(txtName_TextChanged);
            txtName.KeyDown += new KeyEventHandler(txtName_KeyDown);
            txtName.KeyPress += new KeyPressEventHandler(txtName_KeyPress);
            //
            // colCode
            //
            colCode.HeaderText = "Code";
            colCode.Name = "ItemCode";
            colCode.Width = 80;
            //
            // colName
            //
            colName.HeaderText = "Name";
            colName.Name = "ItemName";
            colName.Width = 200;
            //
            // colGroup
            //
            colGroup.HeaderText = "Group";
            colGroup.Name = "GroupName";
            colGroup.Width = 100;
            //
            // dgvItems
            //
            dgvItems.AllowUserToAddRows = false;
            dgvItems.AllowUserToDeleteRows = false;
            dgvItems.ReadOnly = true;
            dgvItems.MultiSelect = false;
            dgvItems.RowHeadersVisible = false;
            dgvItems.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            dgvItems.Columns.AddRange(new DataGridViewColumn[] { colCode, colName, colGroup });
            dgvItems.Location = new System.Drawing.Point(0, 21);
            dgvItems.Name = "dgvItems";
            dgvItems.Size = new System.Drawing.Size(400, 250);
            dgvItems.TabIndex = 1;
            dgvItems.CellDoubleClick += new DataGridViewCellEventHandler(dgvItems_CellDoubleClick);
            dgvItems.KeyDown += new KeyEventHandler(dgvItems_KeyDown);
            //
            // btnCancel
            //
            btnCancel.Location = new System.Drawing.Point(0, 273);
            btnCancel.Name = "btnCancel";
            btnCancel.Size = new System.Drawing.Size(75, 23);
            btnCancel.TabIndex = 2;
            btnCancel.Text = "Cancel";
            btnCancel.UseVisualStyleBackColor = true;
            btnCancel.Click += new EventHandler(btnCancel_Click);
            //
            // MyGridItemList
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(6f, 13f);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.ClientSize = new System.Drawing.Size(400, 298);
            this.ControlBox = false;
            this.Controls.Add(txtName);
            this.Controls.Add(dgvItems);
            this.Controls.Add(btnCancel);
            this.FormBorderStyle = FormBorderStyle.Fixed3D;
            this.Name = "MyGridItemList";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Load += new EventHandler(MyGridItemList_Load);
            this.Activated += new EventHandler(MyGridItemList_Activated);
            ((System.ComponentModel.ISupportInitialize)dgvItems).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>
        /// Applies INI colours and column widths, sizes and positions the form, reads the items,
        /// then seeds the search text. A missing or non-numeric colour value skips only the
        /// colours.
        /// </summary>
        private void MyGridItemList_Load(object sender, EventArgs e)
        {
            try
            {
                BackColor = System.Drawing.Color.FromArgb(int.Parse(INIAccess.INIRead(Company.ColorsINI, "Footer", "BackColor", "")));
                dgvItems.ForeColor = System.Drawing.Color.FromArgb(int.Parse(INIAccess.INIRead(Company.ColorsINI, "Label0", "ForeColor", "")));
                dgvItems.BackgroundColor = System.Drawing.Color.FromArgb(int.Parse(INIAccess.INIRead(Company.ColorsINI, "Form", "BackColor", "")));
                txtName.BackColor = System.Drawing.Color.FromArgb(int.Parse(INIAccess.INIRead(Company.ColorsINI, "Focus", "BackColor", "")));
                txtName.ForeColor = System.Drawing.Color.FromArgb(int.Parse(INIAccess.INIRead(Company.ColorsINI, "Focus", "ForeColor", "")));
            }
            catch (Exception)
            {
            }

            try
            {
                colName.HeaderText = SetDisplayName;
                if (objCmp != null)
                {
                    foreach (DataGridViewColumn col in dgvItems.Columns)
                    {
                        col.Width = int.Parse(INIAccess.INIRead(objCmp.CompanyINI, SectionName, col.Name, col.Width.ToString()));
                    }
                }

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
                dgvItems.Left = 0;
                dgvItems.Width = this.ClientSize.Width;
                btnCancel.Top = this.ClientSize.Height - btnCancel.Height - 2;
                dgvItems.Height = btnCancel.Top - dgvItems.Top - 2;

                ReadItems();

                CancelButton = btnCancel;
                txtName.Text = "";
                FillGrid();
                // Setting the text fires txtName_TextChanged, so the initial string is searched at
                // once.
                txtName.Text = InitialString;

                if (EnterKeyPressed)
                {
                    btnCancel.Focus();
                    SendKeys.Send("{TAB}");
                }
                else
                {
                    txtName.Focus();
                    SendKeys.Send("{" + Keys.Right.ToString() + "}");
                }
            }
            catch (Exception)
            {
            }
        }

        private void MyGridItemList_Activated(object sender, EventArgs e)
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
        /// Takes Myitems when the caller gave any; otherwise reads the items of GrpNo, limited to
        /// StrFItemIds and leaving out NotInGrpNo, through ItemDL.
        /// </summary>
        private void ReadItems()
        {
            lstItems = new List<Item>();
            if (Myitems != null && Myitems.Count > 0)
            {
                lstItems.AddRange(Myitems);
                return;
            }

            long lngGrpNo = 0;
            long.TryParse(GrpNo, out lngGrpNo);

            DataTable dt = new DataTable();
            ItemDL objItemDL = new ItemDL(objCmp, new ABM6_Global());
            objItemDL.ReadAllItemNew_DataTable(ref dt, "", "I", "", lngGrpNo, StrFItemIds ?? "", NotInGrpNo ?? "", 0);

            for (int i = 0; i < dt.Rows.Count; i++)
            {
                Item objItem = new Item();
                objItem.Id__IM_ItemId = Convert.ToInt64(dt.Rows[i]["IM_ItemId"]);
                objItem.Code__IM_ItemCode = dt.Rows[i]["IM_ItemCode"].ToString();
                objItem.Name__IM_ItemName = dt.Rows[i]["IM_ItemName"].ToString();
                objItem.GroupNo__IM_GrpNo = Convert.ToInt32(dt.Rows[i]["IM_GrpNo"]);
                objItem.GroupName = dt.Rows[i]["GroupName"].ToString();
                lstItems.Add(objItem);
            }
        }

        /// <summary>
        /// Shows the items; with SearchFlag "true" only those whose name contains txtName's text,
        /// without regard to case. Each row's Tag is its item.
        /// </summary>
        private void FillGrid()
        {
            dgvItems.Rows.Clear();
            string strFind = txtName.Text.ToUpper();
            for (int i = 0; i < lstItems.Count; i++)
            {
                string strName = lstItems[i].Name__IM_ItemName ?? "";
                if (SearchFlag == "true" && strFind.Length > 0 && !strName.ToUpper().Contains(strFind))
                {
                    continue;
                }
                int intRow = dgvItems.Rows.Add(lstItems[i].Code__IM_ItemCode, strName, lstItems[i].GroupName);
                dgvItems.Rows[intRow].Tag = lstItems[i];
            }
        }

        /// <summary>
        /// With SearchFlag "true" the rows are filtered. Otherwise this is type-ahead: the first
        /// name that starts with the text is selected, and with no match the last character is
        /// removed, so the box never holds text that matches no item.
        /// </summary>
        private void txtName_TextChanged(object sender, EventArgs e)
        {
            try
            {
                if (SearchFlag == "true")
                {
                    FillGrid();
                    if (dgvItems.Rows.Count > 0)
                    {
                        dgvItems.CurrentCell = dgvItems.Rows[0].Cells[colName.Index];
                    }
                    return;
                }

                string strFind = txtName.Text.ToUpper();
                for (int i = 0; i < dgvItems.Rows.Count; i++)
                {
                    if (dgvItems.Rows[i].Cells[colName.Index].Value.ToString().ToUpper().StartsWith(strFind))
                    {
                        dgvItems.CurrentCell = dgvItems.Rows[i].Cells[colName.Index];
                        return;
                    }
                }
                if (txtName.Text.Length > 0)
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
                    dgvItems.Focus();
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

        private void dgvItems_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                if (e.KeyCode == Keys.Enter)
                {
                    e.Handled = true;
                    Save();
                }
                // Up on the first row moves focus back to the search box.
                else if (e.KeyCode == Keys.Up && dgvItems.CurrentRow != null && dgvItems.CurrentRow.Index == 0)
                {
                    txtName.Focus();
                }
            }
            catch (Exception)
            {
            }
        }

        private void dgvItems_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                if (e.RowIndex >= 0)
                {
                    Save();
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Hands back the item of the current row and closes. With no current row the form stays
        /// open.
        /// </summary>
        public void Save()
        {
            if (dgvItems.CurrentRow == null)
            {
                return;
            }
            SelItem = (Item)dgvItems.CurrentRow.Tag;
            CancelFlag = "F";
            Close();
        }

        /// <summary>
        /// Hands back an empty item: id 0 and empty name, group and combined ids and names.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            try
            {
                SelItem = new Item();
                SelItem.Name__IM_ItemName = "";
                SelItem.GroupName = "";
                SelItem.StrItemIds = "";
                SelItem.StrItemNames = "";
                CancelFlag = "T";
                Close();
            }
            catch (Exception)
            {
            }
        }
    }
}
