/*
 * Keeps a grid whose last row is a running-total row: entries are inserted above it, its Amount
 * cell shows TotalAmt, and Save reads every row but it. Load builds the columns first, then fills
 * the grid from the entries passed in lstRefD or, in edit mode, from the saved ones. Add either
 * inserts a new row or overwrites the row that a double-click moved into the input boxes, and
 * TotalAmt is adjusted at each step. Save rebuilds lstRefD from the grid and closes; Cancel puts
 * back the total captured at load.
 */
#pragma warning disable CS0108

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using Weldano;
using ABM6_reference;

namespace ABM_6
{
    /// <summary>
    /// The bank split dialog that the payment and receipt screens open: the bank amount of a
    /// voucher as dated entries, each with its cheque number, amount and remarks, handed back in
    /// lstRefD (type Type) with their total in TotalAmt. In edit mode with no entries passed in,
    /// the entries saved for voucher Id are loaded. It works as frmCashAmt (the cash split dialog
    /// written from it) does, with the cheque number that frmCashAmt sets to "Cash".
    /// </summary>
    public class frmBankAmt : Form
    {
        private IContainer components = null;

        private DateTimePicker dtpDate;
        private Label label2;
        private TextBox txtAmt;
        private Label label3;
        private Button btnAdd;
        private DataGridView dataGridView1;
        private Button btnCancel;
        private Button btnSave;
        private TextBox txtRemarks;
        private Label label5;
        private TextBox txtChqno;
        private Label label4;

        /// <summary>
        /// In and out: Save clears this same list object and refills it from the grid, so a list
        /// the caller assigned here is replaced in contents.
        /// </summary>
        public List<referenceD> lstRefD = new List<referenceD>();

        /// <summary>
        /// Index of the row a double-click moved into the input boxes; Add overwrites this row
        /// while Flag is "Edit".
        /// </summary>
        public int IntRow;
        public long GvId;
        /// <summary>
        /// Running total kept in step with the grid: Add adds the typed amount and a double-click
        /// subtracts the picked row's amount. It is shown in the Amount cell of the last row.
        /// </summary>
        public double TotalAmt = 0;
        public long Id;
        public long OrderId = 0;
        /// <summary>
        /// Total as it stood after load (set by FillGrid or by the edit-mode load); Cancel copies
        /// it back into TotalAmt.
        /// </summary>
        public double OToatalAmt = 0;
        /// <summary>
        /// "B" reads saved entries through ReadAllAdvPymt, any other value through ReadAll; Save
        /// also stamps it on every entry.
        /// </summary>
        public string Type = "";
        /// <summary>
        /// Only the value "Edit" is tested here, and only when no entries were passed in.
        /// </summary>
        public string SaveFlag;
        /// <summary>
        /// "New" makes Add insert a row; "Edit" (set by a double-click) makes Add overwrite row
        /// IntRow.
        /// </summary>
        private string Flag = "New";

        string LogMessage;
        public frmBankAmt() => InitializeComponent();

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
            this.dtpDate = new DateTimePicker();
            this.label2 = new Label();
            this.txtAmt = new TextBox();
            this.label3 = new Label();
            this.btnAdd = new Button();
            this.dataGridView1 = new DataGridView();
            this.btnCancel = new Button();
            this.btnSave = new Button();
            this.txtRemarks = new TextBox();
            this.label5 = new Label();
            this.txtChqno = new TextBox();
            this.label4 = new Label();
            ((ISupportInitialize)this.dataGridView1).BeginInit();
            this.SuspendLayout();
            // 
            // dtpDate
            // 
            this.dtpDate.CustomFormat = "dd/MM/yyyy";
            this.dtpDate.Font = new Font("Microsoft Sans Serif", 9.75F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.dtpDate.Format = DateTimePickerFormat.Custom;
            this.dtpDate.Location = new Point(9, 21);
            this.dtpDate.Name = "dtpDate";
            this.dtpDate.Size = new Size(90, 22);
            this.dtpDate.TabIndex = 0;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new Font("Microsoft Sans Serif", 9.75F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.label2.ForeColor = Color.Black;
            this.label2.Location = new Point(30, 4);
            this.label2.Name = "label2";
            this.label2.Size = new Size(37, 16);
            this.label2.TabIndex = 16;
            this.label2.Text = "Date";
            // 
            // txtAmt
            // 
            this.txtAmt.Font = new Font("Microsoft Sans Serif", 11.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.txtAmt.Location = new Point(201, 21);
            this.txtAmt.Name = "txtAmt";
            this.txtAmt.Size = new Size(110, 24);
            this.txtAmt.TabIndex = 4;
            this.txtAmt.KeyPress += new KeyPressEventHandler(this.txtAmt_KeyPress);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new Font("Microsoft Sans Serif", 9.75F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.label3.ForeColor = Color.Black;
            this.label3.Location = new Point(230, 4);
            this.label3.Name = "label3";
            this.label3.Size = new Size(53, 16);
            this.label3.TabIndex = 18;
            this.label3.Text = "Amount";
            // 
            // btnAdd
            // 
            this.btnAdd.Location = new Point(490, 21);
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.Size = new Size(51, 24);
            this.btnAdd.TabIndex = 6;
            this.btnAdd.Text = "&Add";
            this.btnAdd.UseVisualStyleBackColor = true;
            this.btnAdd.Click += new EventHandler(this.btnAdd_Click);
            // 
            // dataGridView1
            // 
            this.dataGridView1.BorderStyle = BorderStyle.Fixed3D;
            this.dataGridView1.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView1.Location = new Point(4, 51);
            this.dataGridView1.MultiSelect = false;
            this.dataGridView1.Name = "dataGridView1";
            this.dataGridView1.ReadOnly = true;
            this.dataGridView1.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.dataGridView1.Size = new Size(606, 285);
            this.dataGridView1.TabIndex = 20;
            this.dataGridView1.DoubleClick += new EventHandler(this.dataGridView1_DoubleClick);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new Point(300, 343);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new Size(77, 23);
            this.btnCancel.TabIndex = 22;
            this.btnCancel.Text = "&Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new EventHandler(this.btnCancel_Click);
            // 
            // btnSave
            // 
            this.btnSave.Location = new Point(217, 343);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new Size(77, 23);
            this.btnSave.TabIndex = 21;
            this.btnSave.Text = "&Save";
            this.btnSave.UseVisualStyleBackColor = true;
            this.btnSave.Click += new EventHandler(this.btnSave_Click);
            // 
            // txtRemarks
            // 
            this.txtRemarks.Font = new Font("Microsoft Sans Serif", 11.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.txtRemarks.Location = new Point(317, 21);
            this.txtRemarks.Name = "txtRemarks";
            this.txtRemarks.Size = new Size(167, 24);
            this.txtRemarks.TabIndex = 5;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Font = new Font("Microsoft Sans Serif", 9.75F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.label5.ForeColor = Color.Black;
            this.label5.Location = new Point(368, 3);
            this.label5.Name = "label5";
            this.label5.Size = new Size(63, 16);
            this.label5.TabIndex = 26;
            this.label5.Text = "Remarks";
            // 
            // txtChqno
            // 
            this.txtChqno.Font = new Font("Microsoft Sans Serif", 11.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.txtChqno.Location = new Point(105, 21);
            this.txtChqno.Name = "txtChqno";
            this.txtChqno.Size = new Size(90, 24);
            this.txtChqno.TabIndex = 3;
            this.txtChqno.KeyPress += new KeyPressEventHandler(this.txtChqno_KeyPress);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Font = new Font("Microsoft Sans Serif", 9.75F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.label4.ForeColor = Color.Black;
            this.label4.Location = new Point(120, 4);
            this.label4.Name = "label4";
            this.label4.Size = new Size(55, 16);
            this.label4.TabIndex = 17;
            this.label4.Text = "Chq No";
            // 
            // frmBankAmt
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(613, 366);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.txtChqno);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.txtRemarks);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnSave);
            this.Controls.Add(this.dataGridView1);
            this.Controls.Add(this.btnAdd);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.txtAmt);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.dtpDate);
            this.FormBorderStyle = FormBorderStyle.FixedToolWindow;
            this.Name = "frmBankAmt";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "frmBankAmt";
            this.Load += new EventHandler(this.frmBankAmt_Load);
            ((ISupportInitialize)this.dataGridView1).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private void frmBankAmt_Load(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteFormLog(Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                AmiTheme.ApplyTheme(this);
                Program.oGlobal.UserStatus(this, Program.LstUserRights);
                // Runs before either fill, because both write cells by column index 0 to 5 and the
                // total into the grid's last row, which AddColumn sets up.
                AddColumn();
                if (lstRefD.Count > 0)
                {
                    FillGrid();
                }
                // Entries handed in take precedence; the saved entries for Id are read only when
                // the list is empty.
                if (SaveFlag == "Edit" && lstRefD.Count <= 0)
                {
                    FillGV(Id);
                    OToatalAmt = TotalAmt;
                }
                Program.oGlobal.objLog.WriteLog(Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Appends the saved entries of voucher Id above the total row and recomputes TotalAmt from
        /// their amounts.
        /// </summary>
        public void FillGV(long Id)
        {
            try
            {
                List<referenceD> lst = new List<referenceD>();
                referenceD ord = new referenceD(Program.MyCmp2, Program.oGlobal);

                if (Type != "B")
                {
                    lst = ord.ReadAll(Id, Type);
                }
                else
                {
                    lst = ord.ReadAllAdvPymt(Id, Type);
                }

                // With no saved entries TotalAmt is left as the caller set it rather than reset to
                // 0.
                if (lst.Count > 0)
                {
                    TotalAmt = 0;
                }

                for (int i = 0; i < lst.Count; i++)
                {
                    // Inserting at Rows.Count - 1 keeps the total row last; e.g. with only the
                    // total row present, Rows.Count is 1, so r is 0 and the entry goes above it.
                    int r = dataGridView1.Rows.Count - 1;
                    dataGridView1.Rows.Insert(r, 1);
                    // Unlike FillGrid and Add, the saved serial number and Id are kept, so Save
                    // hands back these Ids.
                    dataGridView1[0, r].Value = lst[i].SrNo__RD_SrNo;
                    dataGridView1[1, r].Value = lst[i].Id__RD_Id;
                    dataGridView1[2, r].Value = lst[i].Date__RD_Date;
                    dataGridView1[3, r].Value = lst[i].Amt__RD_Amt;
                    TotalAmt = TotalAmt + Convert.ToDouble(lst[i].Amt__RD_Amt.ToString());
                    dataGridView1[4, r].Value = lst[i].Remarks__RD_Remarks;
                    dataGridView1[5, r].Value = lst[i].ChqNo__RD_ChqNo;

                    dataGridView1[3, dataGridView1.Rows.Count - 1].Value = TotalAmt;
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Rebuilds the six columns No, Id, Date, Amount, Remarks, Chq No; every other method
        /// addresses them by these indexes, so their order must not change.
        /// </summary>
        public void AddColumn()
        {
            try
            {
                dataGridView1.Columns.Clear();
                dataGridView1.Columns.Add("No", "No");
                dataGridView1.Columns.Add("Id", "Id");
                dataGridView1.Columns.Add("Date", "Date");
                dataGridView1.Columns.Add("Amount", "Amount");
                dataGridView1.Columns.Add("Remarks", "Remarks");
                dataGridView1.Columns.Add("ChqNo", "Chq No");
                // Row 0 is at this point the grid's only row, which later inserts push down to
                // stay last as the total row.
                dataGridView1[1, 0].Value = "Total";
                dataGridView1.Columns[1].Visible = false;
              
                dataGridView1.Columns[0].Width = 30;
                dataGridView1.Columns[1].Width = 75;
                dataGridView1.Columns[2].Width = 80;
                dataGridView1.Columns[4].Width = 150;

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Shows the passed-in entries numbered from 1 with Id 0, then writes their sum into the
        /// total row and records it as the load-time total.
        /// </summary>
        private void FillGrid()
        {
            try
            {
                TotalAmt = 0;
                for (int i = 0; i < lstRefD.Count; i++)
                {
                    dataGridView1.Rows.Insert(i, 1);
                    dataGridView1[0, i].Value = i + 1;
                    dataGridView1[1, i].Value = 0;
                    dataGridView1[2, i].Value = lstRefD[i].Date__RD_Date;
                    dataGridView1[3, i].Value = lstRefD[i].Amt__RD_Amt;
                    TotalAmt = TotalAmt + Convert.ToDouble(lstRefD[i].Amt__RD_Amt.ToString());
                    dataGridView1[4, i].Value = lstRefD[i].Remarks__RD_Remarks;
                    dataGridView1[5, i].Value = lstRefD[i].ChqNo__RD_ChqNo;
                }
                dataGridView1[3, dataGridView1.Rows.Count - 1].Value = TotalAmt;
                OToatalAmt = TotalAmt;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }


        private void btnCancel_Click(object sender, EventArgs e)
        {
            try
            {
                // Undoes every Add and double-click made since load, because TotalAmt gets back
                // the total captured then; lstRefD is left untouched.
                TotalAmt = OToatalAmt;
                Close();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Empty or non-numeric amounts are refused before any row is touched. E.g. with entries
        /// 100 and 50 above the total row (Rows.Count 3), a new 25 goes in at r = 2, is numbered 3,
        /// and the total becomes 175.
        /// </summary>
        private void btnAdd_Click(object sender, EventArgs e)
        {
            if (txtAmt.Text.Length <= 0)
            {
                MessageBox.Show("Enter Amt .......");
                txtAmt.Focus();
            }
            else
            {
                double amt;
                if (!double.TryParse(txtAmt.Text, out amt))
                {
                    MessageBox.Show("Enter Amt .......");
                    txtAmt.Focus();
                    return;
                }
                int r;
                if (Flag == "New")
                {
                    r = dataGridView1.Rows.Count - 1;
                    dataGridView1.Rows.Insert(r, 1);

                    dataGridView1[0, r].Value = r + 1;
                    // Id 0 marks the entry as not yet saved.
                    dataGridView1[1, r].Value = 0;
                    dataGridView1[2, r].Value = dtpDate.Value.ToShortDateString();
                    dataGridView1[3, r].Value = txtAmt.Text;
                    dataGridView1[4, r].Value = txtRemarks.Text;
                    dataGridView1[5, r].Value = txtChqno.Text;

                    TotalAmt = TotalAmt + Convert.ToDouble(txtAmt.Text.ToString());
                }
                else
                {
                    // The row's amount was taken out of the total by the double-click, so adding
                    // the typed amount back gives the new total. E.g. the total is 150; a
                    // double-click on 50 leaves 100; entering 70 gives 170. The row's Id is also
                    // reset to 0.
                    r = IntRow;
                    dataGridView1[0, r].Value = r + 1;
                    dataGridView1[1, r].Value = 0;
                    dataGridView1[2, r].Value = dtpDate.Value.ToShortDateString();
                    dataGridView1[3, r].Value = txtAmt.Text;
                    TotalAmt = TotalAmt + Convert.ToDouble(txtAmt.Text.ToString());
                    dataGridView1[4, r].Value = txtRemarks.Text;
                    dataGridView1[5, r].Value = txtChqno.Text;
                }
                // The last row is the total row in both branches, so its Amount cell is refreshed
                // here.
                int n = dataGridView1.Rows.Count;
                dataGridView1[3, n - 1].Value = TotalAmt;
                txtAmt.Text = "";
                txtRemarks.Text = "";
                txtChqno.Text = "";
                Flag = "New";
            }
        }

        /// <summary>
        /// Turns every grid row above the total row into a referenceD entry and closes without
        /// setting DialogResult; the caller reads lstRefD and TotalAmt after the dialog returns.
        /// </summary>
        private void btnSave_Click(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteLog(Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   Start.  SaveFlag : " + SaveFlag);
                lstRefD.Clear();
                // Stopping at Rows.Count - 1 leaves out the total row.
                for (int i = 0; i < dataGridView1.Rows.Count-1; i++)
                {
                    referenceD ReD = new referenceD(Program.MyCmp2, Program.oGlobal);
                    // If a cell fails to parse, the loop stops, the message is shown and the
                    // dialog stays open; lstRefD then holds only the rows read so far.
                    ReD.SrNo__RD_SrNo = int.Parse(dataGridView1[0, i].Value.ToString());
                    ReD.Id__RD_Id = Convert.ToInt64(dataGridView1[1, i].Value.ToString());
                    ReD.Type__RD_Type = Type;
                    if (dataGridView1[5, i].Value != null)
                    {
                        ReD.ChqNo__RD_ChqNo = dataGridView1[5, i].Value.ToString();
                    }
                    // Every entry gets RefId 0 and RefType "Z"; only the grid supplies the rest.
                    ReD.RefId__RD_RefId = 0;
                    ReD.RefType__RD_RefType = "Z";
                    // The date was stored with ToShortDateString, so it is parsed back in the same
                    // culture.
                    ReD.Date__RD_Date = Convert.ToDateTime(dataGridView1[2, i].Value.ToString());
                    ReD.Amt__RD_Amt = Convert.ToDouble(dataGridView1[3, i].Value.ToString());

                    if (dataGridView1[4, i].Value != null)
                    {
                        ReD.Remarks__RD_Remarks = dataGridView1[4, i].Value.ToString();
                    }
                    lstRefD.Add(ReD);
                }
                Close();
                Program.oGlobal.objLog.WriteLog(Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void dataGridView1_DoubleClick(object sender, EventArgs e)
        {
            try
            {
                FillControls_FromGridView();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Moves the current row into the date, amount, remarks and cheque boxes and takes its
        /// amount out of the total. E.g. with a total of 150, picking a row of 50 leaves 100 until
        /// Add puts the edited amount back.
        /// </summary>
        public void FillControls_FromGridView()
        {
            try
            {
                DataGridViewRow r = new DataGridViewRow();
                // A row taken out of the total by an earlier double-click is put back first.
                if (Flag == "Edit")
                {
                    TotalAmt = TotalAmt + Convert.ToDouble(dataGridView1[3, IntRow].Value.ToString());
                    Flag = "New";
                }
                r = dataGridView1.CurrentRow;
                IntRow = r.Index;
                dtpDate.Value = Convert.ToDateTime(dataGridView1[2, r.Index].Value.ToString());
                txtAmt.Text = dataGridView1[3, r.Index].Value.ToString();
                txtRemarks.Text = Convert.ToString(dataGridView1[4, r.Index].Value);
                txtChqno.Text = Convert.ToString(dataGridView1[5, r.Index].Value);
                TotalAmt = TotalAmt - Convert.ToDouble(txtAmt.Text.ToString());
                // Flag is set only once the amount is out of the total; the next Add press then
                // overwrites row IntRow instead of inserting, and resets Flag to "New".
                Flag = "Edit";
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Lets through digits and backspace (char 8), and a '.' only while the box holds none yet,
        /// so at most one decimal point can be typed.
        /// </summary>
        private void txtAmt_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if (txtAmt.Text.Contains("."))
                {
                    if ((e.KeyChar < '0' || e.KeyChar > '9') && e.KeyChar != 8)
                    {
                        e.Handled = true;
                    }
                    else
                    {
                        e.Handled = false;
                    }
                }
                else
                {
                    if ((e.KeyChar < '0' || e.KeyChar > '9') && e.KeyChar != 8 && e.KeyChar != '.')
                    {
                        e.Handled = true;
                    }
                    else
                    {
                        e.Handled = false;
                    }
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Allows only digits and backspace, so the cheque number can be typed only as digits.
        /// </summary>
        private void txtChqno_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if ((e.KeyChar < '0' || e.KeyChar > '9') && e.KeyChar != 8)
                {
                    e.Handled = true;
                }
                else
                {
                    e.Handled = false;
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
    }
}
