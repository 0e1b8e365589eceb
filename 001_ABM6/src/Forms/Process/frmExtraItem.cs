/*
 * Shows and edits the extra expense lines of one jobwork record, whose id the caller puts in
 * ItemId before the form is first activated. On the first activation it fills the item-group list,
 * lets AmiGridView set up the grid columns, fills the supplied-by choices and loads the stored
 * lines into dg2. In dg2 the last row holds the totals, and every line sits above it. Adding or
 * deleting a line recomputes the serial numbers and the totals, in the same column positions. On
 * update, each line becomes a JobworkTransaction on ObjInvoice, which is passed to SaveExpense,
 * and then the form closes.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using ABM6_Invoice;
using ABM6_Invoice.DataLayer;
using ABM6_Invoice.Defination;
using ABM6_Item;
using System.Windows.Forms;
using ClassLibrary1;
using Weldano;
using ObbeNix;

namespace ABM_6.Forms.Process
{
    public class frmExtraItem : Form 
    {
        private Panel pnlHeader;
        private Label lblHeader;
        private Panel panel1;
        private Label label100;
        private TextBox txtExtraRemarks;
        private Label label96;
        private ComboBox cmbManual;
        private Label label95;
        private GroupBox groupBox15;
        private DataGridView dg2;
        private Label label93;
        private Button btnManualAdd;
        private TextBox txtManualRate;
        private Label label92;
        private TextBox txtManualMtrs;
        private WeldanoItemListGrid alstManual;
        private Button btnSave;
        private Button btnCancel;
        private IContainer components = null;
        /// <summary>
        /// Data access for this form, built from the program-wide company and global objects. Both
        /// loading and saving go through it.
        /// </summary>
        JobworkDL ObjJobworkDL = new JobworkDL(Program.MyCmp2, Program.oGlobal);
        /// <summary>
        /// Collects the lines to save. Set_ExtraItem appends to its InvoiceItemDetail and never
        /// clears it, so it expects one save per form instance.
        /// </summary>
        Jobwork ObjInvoice = new Jobwork();
        
        public frmExtraItem()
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

        /// <summary>
        /// Besides the layout, this wires the grid's delete, the add button, the numeric key
        /// filters, the popup list and the form's Load, Activated and KeyPress events.
        /// cmbSuppliedby is declared with the other fields near the end of the class.
        /// </summary>
        private void InitializeComponent()
        {
            this.pnlHeader = new Panel();
            this.lblHeader = new Label();
            this.panel1 = new Panel();
            this.cmbSuppliedby = new ComboBox();
            this.label100 = new Label();
            this.txtExtraRemarks = new TextBox();
            this.label96 = new Label();
            this.cmbManual = new ComboBox();
            this.label95 = new Label();
            this.groupBox15 = new GroupBox();
            this.dg2 = new DataGridView();
            this.label93 = new Label();
            this.btnManualAdd = new Button();
            this.txtManualRate = new TextBox();
            this.label92 = new Label();
            this.txtManualMtrs = new TextBox();
            this.alstManual = new WeldanoItemListGrid();
            this.btnSave = new Button();
            this.btnCancel = new Button();
            this.pnlHeader.SuspendLayout();
            this.panel1.SuspendLayout();
            this.groupBox15.SuspendLayout();
            ((ISupportInitialize)(this.dg2)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlHeader
            // 
            this.pnlHeader.Controls.Add(this.lblHeader);
            this.pnlHeader.Location = new Point(1, 1);
            this.pnlHeader.Name = "pnlHeader";
            this.pnlHeader.Size = new Size(630, 48);
            this.pnlHeader.TabIndex = 0;
            // 
            // lblHeader
            // 
            this.lblHeader.BackColor = Color.PowderBlue;
            this.lblHeader.Font = new Font("Microsoft Sans Serif", 17F, FontStyle.Italic, GraphicsUnit.Point, ((byte)(0)));
            this.lblHeader.ForeColor = SystemColors.ControlLightLight;
            this.lblHeader.Location = new Point(1, 8);
            this.lblHeader.Name = "lblHeader";
            this.lblHeader.Size = new Size(552, 35);
            this.lblHeader.TabIndex = 1;
            this.lblHeader.Text = "UPDATE EXPENSE";
            this.lblHeader.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // panel1
            // 
            this.panel1.BorderStyle = BorderStyle.FixedSingle;
            this.panel1.Controls.Add(this.cmbSuppliedby);
            this.panel1.Controls.Add(this.label100);
            this.panel1.Controls.Add(this.txtExtraRemarks);
            this.panel1.Controls.Add(this.label96);
            this.panel1.Controls.Add(this.cmbManual);
            this.panel1.Controls.Add(this.label95);
            this.panel1.Controls.Add(this.groupBox15);
            this.panel1.Controls.Add(this.label93);
            this.panel1.Controls.Add(this.btnManualAdd);
            this.panel1.Controls.Add(this.txtManualRate);
            this.panel1.Controls.Add(this.label92);
            this.panel1.Controls.Add(this.txtManualMtrs);
            this.panel1.Controls.Add(this.alstManual);
            this.panel1.Location = new Point(2, 63);
            this.panel1.Name = "panel1";
            this.panel1.Size = new Size(641, 203);
            this.panel1.TabIndex = 1;
            // 
            // cmbSuppliedby
            // 
            this.cmbSuppliedby.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbSuppliedby.FormattingEnabled = true;
            this.cmbSuppliedby.Location = new Point(409, 33);
            this.cmbSuppliedby.Name = "cmbSuppliedby";
            this.cmbSuppliedby.Size = new Size(89, 21);
            this.cmbSuppliedby.TabIndex = 5;
            // 
            // label100
            // 
            this.label100.AutoSize = true;
            this.label100.Location = new Point(4, 33);
            this.label100.Name = "label100";
            this.label100.Size = new Size(49, 13);
            this.label100.TabIndex = 4;
            this.label100.Text = "Reamrks";
            // 
            // txtExtraRemarks
            // 
            this.txtExtraRemarks.Location = new Point(82, 31);
            this.txtExtraRemarks.Name = "txtExtraRemarks";
            this.txtExtraRemarks.Size = new Size(149, 20);
            this.txtExtraRemarks.TabIndex = 2;
            // 
            // label96
            // 
            this.label96.AutoSize = true;
            this.label96.Location = new Point(233, 33);
            this.label96.Name = "label96";
            this.label96.Size = new Size(27, 13);
            this.label96.TabIndex = 4;
            this.label96.Text = "Mtrs";
            // 
            // cmbManual
            // 
            this.cmbManual.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbManual.FormattingEnabled = true;
            this.cmbManual.Location = new Point(82, 3);
            this.cmbManual.Name = "cmbManual";
            this.cmbManual.Size = new Size(149, 21);
            this.cmbManual.TabIndex = 0;
            // 
            // label95
            // 
            this.label95.AutoSize = true;
            this.label95.Location = new Point(324, 33);
            this.label95.Name = "label95";
            this.label95.Size = new Size(30, 13);
            this.label95.TabIndex = 6;
            this.label95.Text = "Rate";
            // 
            // groupBox15
            // 
            this.groupBox15.Controls.Add(this.dg2);
            this.groupBox15.Location = new Point(7, 68);
            this.groupBox15.Name = "groupBox15";
            this.groupBox15.Size = new Size(621, 123);
            this.groupBox15.TabIndex = 7;
            this.groupBox15.TabStop = false;
            // 
            // dg2
            // 
            this.dg2.BorderStyle = BorderStyle.Fixed3D;
            this.dg2.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dg2.Location = new Point(3, 11);
            this.dg2.MultiSelect = false;
            this.dg2.Name = "dg2";
            this.dg2.ReadOnly = true;
            this.dg2.RowHeadersVisible = false;
            this.dg2.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.dg2.Size = new Size(574, 108);
            this.dg2.TabIndex = 0;
            this.dg2.UserDeletingRow += new DataGridViewRowCancelEventHandler(this.dg2_UserDeletingRow);
            // 
            // label93
            // 
            this.label93.AutoSize = true;
            this.label93.Location = new Point(235, 6);
            this.label93.Name = "label93";
            this.label93.Size = new Size(27, 13);
            this.label93.TabIndex = 2;
            this.label93.Text = "Item";
            // 
            // btnManualAdd
            // 
            this.btnManualAdd.FlatStyle = FlatStyle.Flat;
            this.btnManualAdd.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.btnManualAdd.Location = new Point(504, 33);
            this.btnManualAdd.Name = "btnManualAdd";
            this.btnManualAdd.Size = new Size(25, 20);
            this.btnManualAdd.TabIndex = 6;
            this.btnManualAdd.Text = "::";
            this.btnManualAdd.TextAlign = ContentAlignment.TopLeft;
            this.btnManualAdd.UseVisualStyleBackColor = true;
            this.btnManualAdd.Click += new EventHandler(this.btnManualAdd_Click);
            // 
            // txtManualRate
            // 
            this.txtManualRate.Location = new Point(357, 31);
            this.txtManualRate.Name = "txtManualRate";
            this.txtManualRate.Size = new Size(46, 20);
            this.txtManualRate.TabIndex = 4;
            this.txtManualRate.KeyPress += new KeyPressEventHandler(this.txtManualRate_KeyPress);
            // 
            // label92
            // 
            this.label92.AutoSize = true;
            this.label92.Location = new Point(4, 6);
            this.label92.Name = "label92";
            this.label92.Size = new Size(59, 13);
            this.label92.TabIndex = 0;
            this.label92.Text = "Item &Group";
            // 
            // txtManualMtrs
            // 
            this.txtManualMtrs.Location = new Point(279, 31);
            this.txtManualMtrs.Name = "txtManualMtrs";
            this.txtManualMtrs.Size = new Size(45, 20);
            this.txtManualMtrs.TabIndex = 3;
            this.txtManualMtrs.KeyPress += new KeyPressEventHandler(this.txtManualMtrs_KeyPress);
            // 
            // alstManual
            // 
            this.alstManual.Location = new Point(279, 6);
            this.alstManual.Name = "alstManual";
            this.alstManual.SelGroup = "";
            this.alstManual.SelGroupId = 0;
            this.alstManual.SelId = 0;
            this.alstManual.SelText = "";
            this.alstManual.Size = new Size(219, 22);
            this.alstManual.TabIndex = 1;
            this.alstManual.ShowList += new WeldanoItemListGrid.ShowListHandler(this.alstManual_ShowList);
            // 
            // btnSave
            // 
            this.btnSave.Font = new Font("Microsoft Sans Serif", 9.75F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.btnSave.ForeColor = Color.Purple;
            this.btnSave.Location = new Point(218, 285);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new Size(75, 25);
            this.btnSave.TabIndex = 2;
            this.btnSave.Text = "&Update";
            this.btnSave.UseVisualStyleBackColor = true;
            this.btnSave.Click += new EventHandler(this.btnSave_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Font = new Font("Microsoft Sans Serif", 9.75F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.btnCancel.ForeColor = Color.Purple;
            this.btnCancel.Location = new Point(298, 285);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new Size(75, 25);
            this.btnCancel.TabIndex = 3;
            this.btnCancel.Text = "&Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new EventHandler(this.btnCancel_Click);
            // 
            // frmExtraItem
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(643, 322);
            this.Controls.Add(this.btnSave);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.pnlHeader);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.Name = "frmExtraItem";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "frmExtraItem";
            this.Load += new EventHandler(this.frmExtraItem_Load);
            this.Activated += new EventHandler(this.frmExtraItem_Activated);
            this.KeyPress += new KeyPressEventHandler(this.frmExtraItem_KeyPress);
            this.pnlHeader.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.groupBox15.ResumeLayout(false);
            ((ISupportInitialize)(this.dg2)).EndInit();
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Only logs, applies the theme and applies user rights here. The grid and combo set-up
        /// waits for the first Activated event.
        /// </summary>
        private void frmExtraItem_Load(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteFormLog(this.Name +" ~  "+ System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                Weldano.AmiTheme.ApplyTheme(this);
                Program.oGlobal.UserStatus(this, Program.LstUserRights);
                Program.oGlobal.objLog.WriteLog(this.Name +" ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name +" ~  "+System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// The order of steps matters. The columns must exist before Fillgv_Extra, because it
        /// writes cells by index. Fill_ComboItemGrp must run before the popup list opens, because
        /// alstManual_ShowList reads the selected group.
        /// </summary>
        private void frmExtraItem_Activated(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteFormLog(this.Name +" ~  "+ System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                // The set-up runs only on the first activation, so the chosen group and the
                // unsaved lines survive later activations.
                if (gridLoaded) return;
                gridLoaded = true;
                Weldano.AmiTheme.ApplyTheme(this);
                CancelButton = btnCancel;
                Fill_ComboItemGrp();

                dg2.Columns.Clear();
                dg2.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
                // Rebuilds the columns from the stored layout named here. Every cell index used in
                // this form (0, 1, 7, 8, 9, 11, 14 to 18) assumes that layout.
                AmiGridView.SetGridViewList("JobworkOutManualNew", ref dg2);
                Program.oGlobal.UserStatus(this, Program.LstUserRights);

                cmbSuppliedby.Items.Clear();
                cmbSuppliedby.Items.Add("Self");
                cmbSuppliedby.Items.Add("Worker");
                // Defaults the supplied-by choice to the first entry, which becomes column 14 of
                // each new line.
                cmbSuppliedby.Text = cmbSuppliedby.Items[0].ToString();

                Fillgv_Extra(ItemId);
                Program.oGlobal.objLog.WriteLog(this.Name +" ~  "+ System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name +" ~  "+ System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Turns Enter into Tab, so Enter moves focus to the next control.
        /// </summary>
        private void frmExtraItem_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if (e.KeyChar == '\r')
                {
                    SendKeys.Send("{TAB}");
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name +" ~  "+ System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Lets only digits (48 to 57), backspace (8) and a single '.' (46) through. A '.' is
        /// rejected once the text already holds one. For example, typing '.' into "12" gives "12."
        /// but is blocked in "12.5".
        /// </summary>
        public void KeyPressValidation(ref TextBox t, KeyPressEventArgs e)
        {
            try
            {
                if (t.Text.Contains('.'))
                {
                    if ((e.KeyChar < 48 || e.KeyChar > 57) && (e.KeyChar != 8))
                        e.Handled = true;
                    else
                        e.Handled = false;
                }
                else
                {
                    if ((e.KeyChar < 48 || e.KeyChar > 57) && (e.KeyChar != 8) && (e.KeyChar != 46))
                        e.Handled = true;
                    else
                        e.Handled = false;
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name +" ~  "+ System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Checks are made in order: item, then metres, then rate. The first failure shows a
        /// message and moves focus to that field. Only the literal text "0" counts as zero here.
        /// </summary>
        private void btnManualAdd_Click(object sender, EventArgs e)
        {
            if (alstManual.SelText == "")
            {
                MessageBox.Show("Please Enter Item...");
                alstManual.Focus();
            }
            else if (txtManualMtrs.Text == "" || txtManualMtrs.Text == "0")
            {
                MessageBox.Show("Please Enter Mtrs...");
                txtManualMtrs.Focus();
            }
            else if (txtManualRate.Text == "" || txtManualRate.Text == "0")
            {
                MessageBox.Show("Please Enter Rate...");
                txtManualRate.Focus();
            }
            else
            {
                SetAddItemNewManual();
                alstManual.Focus();
            }
        }

        /// <summary>
        /// Adds one line above the totals row and recomputes the totals from the existing lines
        /// plus the new one. A cell that cannot be converted raises an exception, which is caught
        /// and shown, so no line is added.
        /// </summary>
        public void SetAddItemNewManual()
        {
            try
            {
                int i = 1;
                string Ex = "";
                double Qty = 0, rate = 0, subtot = 0;
                // Stops before the last row, so the totals row is neither checked for duplicates
                // nor added into the sums.
                int Rcnt = dg2.Rows.Count - 1;
                for (int j = 0; j < Rcnt; j++)
                {
                    // Duplicates are matched on item name (column 9), not on item id. The loop
                    // keeps summing after a match.
                    if (dg2[9, j].Value.ToString() == alstManual.SelText)
                    {
                        Ex = "T";
                    }

                    Qty = Qty + Convert.ToDouble(dg2[16, j].Value.ToString());
                    rate = rate + Convert.ToDouble(dg2[17, j].Value.ToString());
                    subtot = subtot + Convert.ToDouble(dg2[18, j].Value.ToString());
                }

                if (Ex.ToString() == "T")
                {
                    DialogResult res = MessageBox.Show("Do You want to allow Duplicate Item ", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    // Anything but No continues; No stops without adding the line.
                    if (res != DialogResult.No)
                    {
                        
                    }
                    else
                        return;
                }

                if (txtManualRate.Text.ToString() == "" ) txtManualRate.Text = "0";
                if (txtManualMtrs.Text.ToString()== "") txtManualMtrs.Text = "0"; 

                // The metres are checked again after defaulting empty text to "0". A value like
                // "0.0" gets past the button's check but is refused here.
                if (Convert.ToDouble(txtManualMtrs.Text.ToString()) <= 0)
                {
                    MessageBox.Show("Mtrs. Must be greater then zero"); return;
                }

                // Inserting at Rows.Count - 1 puts the new line just above the totals row, which
                // moves down by one. The serial is its index plus one.
                i = dg2.Rows.Count - 1;
                dg2.Rows.Insert(i, 1);
                dg2[0, i].Value = i + 1;
                dg2[7, i].Value = cmbManual.Text;
                dg2[8, i].Value = alstManual.SelId;
                dg2[9, i].Value = alstManual.SelText;
                dg2[11, i].Value = "F";
                dg2[14, i].Value = cmbSuppliedby.Text.ToString();
                dg2[15, i].Value = txtExtraRemarks.Text;
                dg2[16, i].Value = txtManualMtrs.Text.ToString();
                dg2[17, i].Value = txtManualRate.Text.ToString();

                double Mtrs = 0, Rates = 0, SubTots = 0;
                Mtrs = Convert.ToDouble(txtManualMtrs.Text.ToString());
                Rates = Convert.ToDouble(txtManualRate.Text.ToString());
                // For example, 12.5 metres at a rate of 40 gives a subtotal of 500.
                SubTots = Mtrs * Rates;

                Qty = Qty + Mtrs;
                // The rate total is a plain sum of the rates, not an average weighted by metres.
                rate = rate + Rates;
                subtot = subtot + SubTots;

                dg2[18, i].Value = SubTots;
                dg2.CurrentCell = dg2[0, i];
                // After the insert, Rows.Count - 1 again points at the totals row, now one row
                // further down.
                dg2[16, dg2.Rows.Count - 1].Value = Qty.ToString();
                dg2[17, dg2.Rows.Count - 1].Value = rate.ToString();
                dg2[18, dg2.Rows.Count - 1].Value = subtot.ToString();
               
                alstManual.SelText = "";
                alstManual.SelId = 0;
                txtManualRate.Text = "0";
                txtManualMtrs.Text = "0";
                txtExtraRemarks.Text = "";

               
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name +" ~  "+ System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Turns each line above the totals row into a JobworkTransaction for record ItemId,
        /// numbering them from 1 in grid order. Empty or null cells leave that property unset, but
        /// an unconvertible item id or number raises an exception, which is caught and shown.
        /// </summary>
        public void Set_ExtraItem()
        {
            try
            {
                for (int i = 0; i < dg2.Rows.Count - 1; i++)
                {
                    JobworkTransaction obj = new JobworkTransaction();
                    obj.SrNo__IT_SrNo = i + 1;

                    ObjInvoice.Id__IM_Id = ItemId;
                    obj.Id__IT_Id = ItemId;

                    obj.ItemId__IT_ItemId = Convert.ToInt64(dg2[8, i].Value.ToString());

                    // Every line built here gets the fixed markers "E" and "T".
                    obj.RMExtra1__IT_RMExtra1 = "E";
                    obj.RMExtra2__IT_RMExtra2 = "T";

                    if (dg2[14, i].Value != null)
                        obj.RMExtra3__IT_RMExtra3 = dg2[14, i].Value.ToString();

                    if (dg2[15, i].Value != null && dg2[15, i].Value.ToString() != "")
                        obj.Remark1__IT_Remark1 = dg2[15, i].Value.ToString();

                    if (dg2[16, i].Value != null && dg2[16, i].Value.ToString() != "")
                        obj.Mtrs__IT_Mtrs = Convert.ToDouble(dg2[16, i].Value.ToString());

                    if (dg2[17, i].Value != null && dg2[17, i].Value.ToString() != "")
                        obj.Rate__IT_Rate = Convert.ToDouble(dg2[17, i].Value.ToString());

                    if (dg2[18, i].Value != null && dg2[18, i].Value.ToString() != "")
                        obj.SubTotal__IT_SubTotal = Convert.ToDouble(dg2[18, i].Value.ToString());
                    if (dg2[11, i].Value != null && dg2[11, i].Value.ToString() != "")
                    {
                        obj.Cleared__IT_Cleared = dg2[11, i].Value.ToString();
                    }

                    // Appends to the shared ObjInvoice, so calling this twice would add the lines
                    // twice.
                    ObjInvoice.InvoiceItemDetail.Add(obj);
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name +" ~  "+ System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Builds the lines first, so that ObjInvoice holds them when SaveExpense runs. The success
        /// message is shown whatever SaveExpense returns. The controls are then cleared and the
        /// form closed.
        /// </summary>
        private void btnSave_Click(object sender, EventArgs e)
        {
            Set_ExtraItem();
            ObjInvoice.Id__IM_Id = ItemId;

            ObjInvoice.AgentName = "F";

            long retID = ObjJobworkDL.SaveExpense(ObjInvoice);

            MessageBox.Show("Rate Successfully Updated ");
           Weldano.AmiTheme.ClearFormControls(this);
            this.Close();
        }

        #region deleting Record

        /// <summary>
        /// Asks before a row is deleted. A Yes on a line whose cleared flag is "T" is refused. In
        /// every case the serials and totals are then recomputed.
        /// </summary>
        private void dg2_UserDeletingRow(object sender, DataGridViewRowCancelEventArgs e)
        {

            try
            {
                switch (MessageBox.Show("Are You sure want to delete This Record", "Delete", MessageBoxButtons.YesNo, MessageBoxIcon.Question))
                {
                    case DialogResult.Yes:
                        // Column 11 holds "F" for lines added on this form and the stored flag for
                        // loaded lines. Only "T" blocks the delete.
                        if (Convert.ToString(dg2[11, e.Row.Index].Value) == "T")
                        {
                            MessageBox.Show("You Can not delete this Record");
                            e.Cancel = true;
                            if (e.Cancel == true)
                            {
                                e.Row.Visible = true;
                            }
                            return;
                        }
                        break;
                    case DialogResult.No:
                        e.Cancel = true;
                        if (e.Cancel == true)
                        {
                            e.Row.Visible = true;
                        }
                        break;
                }

                // The row being deleted is still in the grid during this event, so i1 is the
                // current totals row and the loop still visits the deleted row.
                int i1 = dg2.Rows.Count - 1;
                double qty1 = 0, rate1 = 0, subtotal1 = 0;
                int sr1 = 0;
                for (int j1 = 0; j1 < i1; j1++)
                {
                    // Skips the outgoing row only when the delete goes ahead. For example,
                    // deleting the middle of three lines renumbers the other two as 1 and 2 and
                    // leaves it out of the totals.
                    if (!e.Cancel && j1 == e.Row.Index) continue;
                    dg2[0, j1].Value = ++sr1;

                    qty1 = qty1 + Convert.ToDouble(dg2[16, j1].Value.ToString());
                    rate1 = rate1 + Convert.ToDouble(dg2[17, j1].Value.ToString());
                    subtotal1 = subtotal1 + Convert.ToDouble(dg2[18, j1].Value.ToString());
                }

                // Writes the new totals into the row that is still last. After the delete, that
                // row moves up one place.
                dg2[16, i1].Value = qty1;
                dg2[17, i1].Value = rate1;
                dg2[18, i1].Value = subtotal1;
            }
            catch (Exception ex)
            {


            }
        }


        #endregion

        #region Combo Safety
        /// <summary>
        /// Fills the group list with AmisysItem entries that carry each group's name and id. When
        /// there is at least one group, the first is selected.
        /// </summary>
        public void Fill_ComboItemGrp()
        {
            try
            {
                List<ItemGroup> objlist = new List<ItemGroup>();
                objlist = Program.ObjItemDL.ComboItemGroup();
                cmbManual.Items.Clear();
                if (objlist.Count > 0)
                {
                    for (int i = 0; i < objlist.Count; i++)
                    {
                        cmbManual.Items.Add(new AmisysItem(objlist[i].Name__IM_ItemName.ToString(), objlist[i].Id__IM_ItemId));
                    }
                    cmbManual.Text = cmbManual.Items[0].ToString();
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name +" ~  "+ System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion
        /// <summary>
        /// Runs when the item list pops up. It places the list at a fixed offset from panel1 and
        /// limits it to the selected group.
        /// </summary>
        private void alstManual_ShowList()
        {
            alstManual.X_Axis = panel1.Location.X + 260;
            alstManual.Y_Axis = panel1.Location.Y + 275;
            // Needs a selected group. If the group list is empty, SelectedItem is null and this
            // line throws.
            alstManual.GrpNo = ((AmisysItem)cmbManual.SelectedItem).Value.ToString();
            alstManual.objCmp = Program.MyCmp2;
            // Reads the filter setting from the company ini file, with "false" as the default.
            alstManual.SearchFlag = INIAccess.INIRead(Program.oGlobal.CompanyIni, "Common", "ItemFilter", "false");
        }

        /// <summary>
        /// Loads the stored lines for record Id and writes each to its grid row, summing metres,
        /// rates and subtotals as it goes. The sums go into the last row, which serves as the
        /// totals row.
        /// </summary>
        public void Fillgv_Extra(long Id)
        {
            try
            {
                List<JobworkTransaction> objinvoice = new List<JobworkTransaction>();
                objinvoice = ObjJobworkDL.Read_Transaction_Extra(Id, "T");
                double qty1 = 0.0, Rate1 = 0.0, SubTotal1 = 0.0;
                // Clearing first lets the loop use row index i directly for item i.
                dg2.Rows.Clear();
                for (int i = 0; i < objinvoice.Count; i++)
                {
                    dg2.Rows.Add();
                    dg2[0, i].Value = i + 1;
                    dg2[1, i].Value = objinvoice[i].Id__IT_Id;
                    dg2[7, i].Value = objinvoice[i].GrpName;
                    dg2[8, i].Value = objinvoice[i].ItemId__IT_ItemId;
                    dg2[9, i].Value = objinvoice[i].ItemName;
                    dg2[11, i].Value = objinvoice[i].Cleared__IT_Cleared;
                    dg2[14, i].Value = objinvoice[i].RMExtra3__IT_RMExtra3;
                    dg2[15, i].Value = objinvoice[i].Remark1__IT_Remark1;
                    dg2[16, i].Value = objinvoice[i].Mtrs__IT_Mtrs; qty1 = qty1 + objinvoice[i].Mtrs__IT_Mtrs;
                    dg2[17, i].Value = objinvoice[i].Rate__IT_Rate; Rate1 = Rate1 + objinvoice[i].Rate__IT_Rate;
                    dg2[18, i].Value = objinvoice[i].SubTotal__IT_SubTotal; SubTotal1 = SubTotal1 + objinvoice[i].SubTotal__IT_SubTotal;
                }
                dg2[16, dg2.Rows.Count - 1].Value = qty1;
                dg2[17, dg2.Rows.Count - 1].Value = Rate1;
                dg2[18, dg2.Rows.Count - 1].Value = SubTotal1;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name +" ~  "+ System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtManualMtrs_KeyPress(object sender, KeyPressEventArgs e)
        {
            KeyPressValidation(ref txtManualMtrs, e);
        }

        private void txtManualRate_KeyPress(object sender, KeyPressEventArgs e)
        {
            KeyPressValidation(ref txtManualRate, e);
        }

        #region Declaration

        public string SaveFlag, Flag;
        /// <summary>
        /// Must be set by the caller before the form is first activated. Loading uses it, and
        /// saving writes it into ObjInvoice and into every line.
        /// </summary>
        public long ItemId;
        string LogMessage;
        private ComboBox cmbSuppliedby; 
        private bool gridLoaded = false;
        
        #endregion
    }
}
