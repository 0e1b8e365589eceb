using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using ClassLibrary1;
using LorraTor;
using ABM6_Account;
using ABM6_Account.DataLayer;

namespace ObbeNix
{
    /// <summary>
    /// Pop-up grid that lets the user pick one account by typing. The accounts are Myitems when
    /// the caller gives any, otherwise the accounts of the groups GrpNo read from the company
    /// database. SelItem holds the chosen account; after Cancel it is an empty account and
    /// CancelFlag is "T".
    /// </summary>
    public class MyGridList : Form
    {
        internal TextBox txtName;
        internal DataGridView dgvAccounts;
        private Button btnCancel;
        private DataGridViewTextBoxColumn colCity;
        private DataGridViewTextBoxColumn colName;
        private DataGridViewTextBoxColumn colMobile;

        private System.ComponentModel.IContainer components = null;

        public Company objCmp;

        /// <summary>
        /// Comma-separated groups whose accounts are read when Myitems is empty; "" or "0" reads
        /// every group.
        /// </summary>
        public string GrpNo = "";

        public List<Account> Myitems = new List<Account>();

        /// <summary>
        /// Section of the company INI that holds the column widths, one key per column name.
        /// </summary>
        public string SectionName = "";

        /// <summary>
        /// AD_MainParty the accounts must have; "" lists them all.
        /// </summary>
        public string MainPartyFlag = "";

        /// <summary>
        /// Comma-separated AD_PartyId the accounts must have; "" or "0" lists them all.
        /// </summary>
        public string MainPartyId = "0";

        /// <summary>
        /// The customer whose haste (AD_HasteId) is the only account listed; 0 lists them all.
        /// </summary>
        public long CustomerId = 0;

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

        public Account SelItem = new Account();

        private List<Account> lstItems = new List<Account>();

        public MyGridList(Company objCmp, string GrpNo, string SectionName, string MainPartyFlag, string MainPartyId)
        {
            InitializeComponent();
            this.objCmp = objCmp;
            this.GrpNo = GrpNo;
            this.SectionName = SectionName;
            this.MainPartyFlag = MainPartyFlag;
            this.MainPartyId = MainPartyId;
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
            dgvAccounts = new DataGridView();
            btnCancel = new Button();
            colCity = new DataGridViewTextBoxColumn();
            colName = new DataGridViewTextBoxColumn();
            colMobile = new DataGridViewTextBoxColumn();
            ((System.ComponentModel.ISupportInitialize)dgvAccounts).BeginInit();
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
            // colCity
            //
            colCity.HeaderText = "City";
            colCity.Name = "City";
            colCity.Width = 100;
            //
            // colName
            //
            colName.HeaderText = "Name";
            colName.Name = "AccName";
            colName.Width = 200;
            //
            // colMobile
            //
            colMobile.HeaderText = "Mobile";
            colMobile.Name = "Mobile";
            colMobile.Width = 100;
            //
            // dgvAccounts
            //
            dgvAccounts.AllowUserToAddRows = false;
            dgvAccounts.AllowUserToDeleteRows = false;
            dgvAccounts.ReadOnly = true;
            dgvAccounts.MultiSelect = false;
            dgvAccounts.RowHeadersVisible = false;
            dgvAccounts.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            dgvAccounts.Columns.AddRange(new DataGridViewColumn[] { colName, colCity, colMobile });
            dgvAccounts.Location = new System.Drawing.Point(0, 21);
            dgvAccounts.Name = "dgvAccounts";
            dgvAccounts.Size = new System.Drawing.Size(400, 250);
            dgvAccounts.TabIndex = 1;
            dgvAccounts.CellDoubleClick += new DataGridViewCellEventHandler(dgvAccounts_CellDoubleClick);
            dgvAccounts.KeyDown += new KeyEventHandler(dgvAccounts_KeyDown);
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
            // MyGridList
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(6f, 13f);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.ClientSize = new System.Drawing.Size(400, 298);
            this.ControlBox = false;
            this.Controls.Add(txtName);
            this.Controls.Add(dgvAccounts);
            this.Controls.Add(btnCancel);
            this.FormBorderStyle = FormBorderStyle.Fixed3D;
            this.Name = "MyGridList";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Load += new EventHandler(MyGridList_Load);
            this.Activated += new EventHandler(MyGridList_Activated);
            ((System.ComponentModel.ISupportInitialize)dgvAccounts).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>
        /// Applies INI colours and column widths, sizes and positions the form, reads the accounts,
        /// then seeds the search text. A missing or non-numeric colour value skips only the
        /// colours.
        /// </summary>
        private void MyGridList_Load(object sender, EventArgs e)
        {
            try
            {
                BackColor = System.Drawing.Color.FromArgb(int.Parse(INIAccess.INIRead(Company.ColorsINI, "Footer", "BackColor", "")));
                dgvAccounts.ForeColor = System.Drawing.Color.FromArgb(int.Parse(INIAccess.INIRead(Company.ColorsINI, "Label0", "ForeColor", "")));
                dgvAccounts.BackgroundColor = System.Drawing.Color.FromArgb(int.Parse(INIAccess.INIRead(Company.ColorsINI, "Form", "BackColor", "")));
                txtName.BackColor = System.Drawing.Color.FromArgb(int.Parse(INIAccess.INIRead(Company.ColorsINI, "Focus", "BackColor", "")));
                txtName.ForeColor = System.Drawing.Color.FromArgb(int.Parse(INIAccess.INIRead(Company.ColorsINI, "Focus", "ForeColor", "")));
            }
            catch (Exception)
            {
            }

            try
            {
                if (objCmp != null && SectionName != "")
                {
                    foreach (DataGridViewColumn col in dgvAccounts.Columns)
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
                dgvAccounts.Left = 0;
                dgvAccounts.Width = this.ClientSize.Width;
                btnCancel.Top = this.ClientSize.Height - btnCancel.Height - 2;
                dgvAccounts.Height = btnCancel.Top - dgvAccounts.Top - 2;

                ReadAccounts();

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

        private void MyGridList_Activated(object sender, EventArgs e)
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
        /// Takes Myitems when the caller gave any; otherwise reads the accounts of GrpNo, limited
        /// to MainPartyFlag and MainPartyId, through AccountDL.
        /// </summary>
        private void ReadAccounts()
        {
            lstItems = new List<Account>();
            if (Myitems != null && Myitems.Count > 0)
            {
                lstItems.AddRange(Myitems);
                return;
            }

            DataTable dt = new DataTable();
            AccountDL objAccountDL = new AccountDL(objCmp, new ABM6_Global());
            objAccountDL.ReadAllAccountByGroupNo_Datatable(0, GrpNo ?? "", MainPartyFlag ?? "", MainPartyId ?? "", ref dt);
            long CustHasteId = CustomerId > 0 ? objAccountDL.Readaccount_detail(CustomerId).AccDetails.HasteId__AD_HasteId : 0;

            for (int i = 0; i < dt.Rows.Count; i++)
            {
                DataRow row = dt.Rows[i];
                if (CustomerId > 0 && Convert.ToInt64(row["AM_AccId"]) != CustHasteId)
                    continue;
                Account objAccount = new Account();
                objAccount.Id__AM_AccId = Convert.ToInt64(row["AM_AccId"]);
                objAccount.Name__AM_AccName = row["AM_AccName"].ToString();
                objAccount.AccDetails.AccID__AD_AccId = objAccount.Id__AM_AccId;
                objAccount.AccDetails.City__AD_City = ColumnText(row, "AD_City");
                objAccount.AccDetails.Mobile1__AD_Mobile1 = ColumnText(row, "AD_Mobile1");
                objAccount.AccDetails.PrintingAddress__AD_PrintingAddress = ColumnText(row, "AD_PrintingAddress");
                objAccount.AccDetails.CGSTNo__AD_CGSTNo = ColumnText(row, "AD_CGSTNo");
                objAccount.AccDetails.MainParty__AD_MainParty = ColumnText(row, "AD_MainParty");
                lstItems.Add(objAccount);
            }
        }

        /// <summary>
        /// The text of a detail column, or "" where the company's table has no such column.
        /// </summary>
        private static string ColumnText(DataRow row, string strColumn)
        {
            if (!row.Table.Columns.Contains(strColumn))
            {
                return "";
            }
            return row[strColumn].ToString();
        }

        /// <summary>
        /// Shows the accounts. Each row's Tag is its account.
        /// </summary>
        private void FillGrid()
        {
            dgvAccounts.Rows.Clear();
            for (int i = 0; i < lstItems.Count; i++)
            {
                int intRow = dgvAccounts.Rows.Add(lstItems[i].Name__AM_AccName ?? "", lstItems[i].AccDetails.City__AD_City, lstItems[i].AccDetails.Mobile1__AD_Mobile1);
                dgvAccounts.Rows[intRow].Tag = lstItems[i];
            }
        }

        /// <summary>
        /// Type-ahead: the first name that starts with the text is selected, and with no match the
        /// last character is removed, so the box never holds text that matches no account.
        /// </summary>
        private void txtName_TextChanged(object sender, EventArgs e)
        {
            try
            {
                string strFind = txtName.Text.ToUpper();
                for (int i = 0; i < dgvAccounts.Rows.Count; i++)
                {
                    if (dgvAccounts.Rows[i].Cells[colName.Index].Value.ToString().ToUpper().StartsWith(strFind))
                    {
                        dgvAccounts.CurrentCell = dgvAccounts.Rows[i].Cells[colName.Index];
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
                    dgvAccounts.Focus();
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

        private void dgvAccounts_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                if (e.KeyCode == Keys.Enter)
                {
                    e.Handled = true;
                    Save();
                }
                // Up on the first row moves focus back to the search box.
                else if (e.KeyCode == Keys.Up && dgvAccounts.CurrentRow != null && dgvAccounts.CurrentRow.Index == 0)
                {
                    txtName.Focus();
                }
            }
            catch (Exception)
            {
            }
        }

        private void dgvAccounts_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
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
        /// Hands back the account of the current row and closes. With no current row the form stays
        /// open.
        /// </summary>
        public void Save()
        {
            if (dgvAccounts.CurrentRow == null)
            {
                return;
            }
            SelItem = (Account)dgvAccounts.CurrentRow.Tag;
            CancelFlag = "F";
            Close();
        }

        /// <summary>
        /// Hands back an empty account: id 0 and no name.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            try
            {
                SelItem = new Account();
                CancelFlag = "T";
                Close();
            }
            catch (Exception)
            {
            }
        }
    }
}
