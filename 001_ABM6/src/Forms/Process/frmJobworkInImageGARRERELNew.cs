/*
 * Loads a stored job-work inward record, with its item lines, stored item pictures and source
 * stock references, into the form's grids and text boxes, and turns the edited grid back into that
 * same record object for saving. Fill_ControlsWithData reads the header into ObjInvoice, fills
 * DataGridView2 with item lines plus a light-blue footer row of sums, and fills dataGridView1 with
 * reference rows plus its own footer. It then calls Calculate_BillTotal and Fill_AgainJobwork
 * before it sets the totals for the current mode. Set_DataObject copies the controls back into the
 * same ObjInvoice and rebuilds its line list from the DataGridView2 rows marked "I" above the
 * footer. A Note3 value of "T", shown by chkFlag, switches the totals from meters to pieces, and
 * cmbsales must already be filled by fill_comboSales, because Set_DataObject reads the sales
 * account id from its selected item.
 */
using System;
using System.Reflection;
using System.Windows.Forms;
using System.Collections.Generic;
using ClassLibrary1;
using ABM6_Account;
using ABM6_Invoice.DataLayer;
using ABM6_Invoice.Defination;
using Weldano;
using ABM6_Voucher;
using System.IO;
using System.Drawing.Imaging;
using System.Drawing;

namespace ABM_6.Forms.Process
{
    public partial class frmJobworkInImageGARRERELNew : Form
    {

        #region Class Member Declaration
        private System.ComponentModel.IContainer components = null;
        public string Flag = "N";
        /// <summary>
        /// Form mode as read here: "New" restamps EntryDate with the current time in both
        /// Fill_ControlsWithData and Set_DataObject, and "View" disables gbMain while item rows are
        /// being loaded.
        /// </summary>
        public string SaveFlag = "New";
        public long EditId = 0;
        public string MasterLogString = "";
        /// <summary>
        /// Set and written to the log by Set_DataObject when it starts rebuilding the line list.
        /// </summary>
        public string TransactionLogString = "";
        /// <summary>
        /// RefId of the loaded record; Fill_ControlsWithData sets it, uses it to read the reference
        /// rows and to call Fill_AgainJobwork, and Set_DataObject writes it back to the header and
        /// to every line.
        /// </summary>
        public long SelectedId = 0;
        public string DirectFlag = "F";
        public string ClearFlag = "F";

        #endregion

        #region Constructor
        public frmJobworkInImageGARRERELNew()
        {
            // Builds the designer controls; the field initializers below, including the data-layer
            // object, have already run by the time this body executes.
            InitializeComponent();
        }
        #endregion

        #region Member's Methods

        baseAccount ObjAccount = new baseAccount();
        /// <summary>
        /// Totals used for the text boxes: TPcs and TRcvdPcs serve the pieces mode and TMtrs the
        /// meters mode. Because they are fields and are not reset at the start of a load, a value
        /// from an earlier call is kept whenever its source cell is empty.
        /// </summary>
        double TPcs = 0;
        double TRcvdPcs = 0;
        double TMtrs = 0;

        /// <summary>
        /// Shared record object: Fill_ControlsWithData replaces it with the loaded record and
        /// Set_DataObject writes into that same instance, so header fields the form never edits
        /// keep their loaded values.
        /// </summary>
        Jobwork ObjInvoice = new Jobwork();
        /// <summary>
        /// Created once per form from the program-wide company and global objects; every read in
        /// this form goes through it.
        /// </summary>
        JobworkDL ObjJobworkDL = new JobworkDL(Program.MyCmp2, Program.oGlobal);

        /// <summary>
        /// Loads the record with the given Id. It fills the header controls, then the item grid
        /// with a footer of sums, then the reference grid with its footer, and finally calls
        /// Calculate_BillTotal and Fill_AgainJobwork and sets the mode-specific totals. Any
        /// exception stops the load where it happened, and the partly filled controls stay on
        /// screen after the error is shown and logged.
        /// </summary>
        public void Fill_ControlsWithData(long Id)
        {
            try
            {
                ObjInvoice = ObjJobworkDL.Read_JobworkInNew(Id);

                txtInvSuffix.Text = ObjInvoice.To__IM_To;
                
                alstWorker.SelId = (Int32.Parse(ObjInvoice.CustomerId__IM_CustId.ToString()));
                alstWorker.SelText = (ObjInvoice.CustName.ToString());

                // EntryDate changes only for a new entry; ModifiedDate is set to now on the
                // in-memory object each time a record is loaded.
                if (SaveFlag == "New")
                {
                    ObjInvoice.EntryDate__IM_EntryDate = System.DateTime.Now;
                }
                ObjInvoice.ModifiedDate__IM_ModifiedDate = System.DateTime.Now;
                dtpDate.Value = (DateTime)(ObjInvoice.Date__IM_Date);
                txtSuffix.Text = (ObjInvoice.Suffix__IM_Suffix.ToString());
                txtInvoiceNo.Text = (ObjInvoice.InvoiceNumber__IM_InvoiceNo.ToString());
                txtInvNo.Text = (ObjInvoice.InvNo__IM_InvNo.ToString());
                txtPrefix.Text = (ObjInvoice.Prefix__IM_Prefix.ToString());

                txtprefixji.Text = (ObjInvoice.From__IM_From.ToString());
                txtInvNojo.Text = (ObjInvoice.BaleNo__IM_BaleNo.ToString());
                txtInvoiceNumJo.Text = (ObjInvoice.ChallanNo__IM_ChallanNo.ToString());
                dtpjobworkOut.Value = (DateTime)(ObjInvoice.ChallanDate__IM_ChallanDate);

                cmbItemCategory.SelectedValue = ObjInvoice.SubSalesManId__IM_SubSalesManId;

                alstSupp.SelId = (Int32.Parse(ObjInvoice.SuppId__IM_SuppId.ToString()));
                alstSupp.SelText = (ObjInvoice.SuppName.ToString());

                txtRemarks.Text = (ObjInvoice.Remarks1__IM_Remarks1.ToString());

                // The mode cannot be changed on a loaded record; Note3 "T" selects pieces mode, in
                // which the cut value is locked.
                chkFlag.Enabled = false;
                if (ObjInvoice.Note3__IM_Note3 == "T")
                {
                    chkFlag.Checked = true;
                    txtCut.ReadOnly = true;
                }
                else
                {
                    txtCut.ReadOnly = false;
                    chkFlag.Checked = false;
                }

                // Kept so the reference rows and the re-jobwork data are read for the record this
                // one refers to.
                SelectedId = (ObjInvoice.RefId__IM_RefId);
                List<Jobwork> ListItemDetailInvInEdit = new List<Jobwork>();
                ListItemDetailInvInEdit = ObjJobworkDL.Read_Transaction_JobworkInProcess1InEdit(Id);
                double RecivedPcs = 0;
                double Damagepcs = 0;
                double Sortpcs = 0;
                double Mrp = 0;
                double TotalMtrs = 0;
                double TotalPcs1 = 0;
                double Rate = 0;
                double SubTotal = 0;

                double TotalPcs2 = 0;
                double RecivedPcs2 = 0;


                // Column layout used here and in Set_DataObject: 0 holds the reference serial
                // number, 1 the record Id, 10 the "I" marker, 23 to 26 the item id, name, godown
                // and cut, 28 to 35 the quantities, rate and subtotal, and the last column holds
                // the picture.
                DataGridView2.Rows.Clear();

                for (int i = 0; i < ListItemDetailInvInEdit.Count; i++)
                {
                    DataGridView2.Rows.Add();

                    DataGridView2[0 , i].Value = (ListItemDetailInvInEdit[i].Item.RefSrNo__IT_RefSrNo.ToString());
                    DataGridView2[1 , i].Value = (Id);
                    DataGridView2[10 , i].Value = "I";
                    DataGridView2[23 , i].Value = (ListItemDetailInvInEdit[i].Item.ItemId__IT_ItemId.ToString());
                    DataGridView2[24 , i].Value = (ListItemDetailInvInEdit[i].Item.ItemName.ToString());
                    DataGridView2[25 , i].Value = (ListItemDetailInvInEdit[i].Item.Godown__IT_Godown.ToString());
                    // A zero or negative cut leaves the cell empty, and Set_DataObject then takes
                    // the cut from the footer of dataGridView1.
                    if (ListItemDetailInvInEdit[i].Item.Cut > 0)
                    {
                        DataGridView2[26 , i].Value = (ListItemDetailInvInEdit[i].Item.Cut.ToString());
                    }
                    // These two values are overwritten on every pass, so after the loop they hold
                    // the last line's values, meters or pieces by mode, with its cut.
                    if (chkFlag.Checked == true)
                    {
                        TotalPcs2 = Convert.ToDouble(ListItemDetailInvInEdit[i].Item.Mtrs__IT_Mtrs.ToString());
                        RecivedPcs2 = Convert.ToDouble(ListItemDetailInvInEdit[i].Item.Cut.ToString());
                    }
                    else
                    {
                        TotalPcs2 = Convert.ToDouble(ListItemDetailInvInEdit[i].Item.Pcs__IT_Pcs.ToString());
                        RecivedPcs2 = Convert.ToDouble(ListItemDetailInvInEdit[i].Item.Cut.ToString());
                    }

                    // Each quantity is written to its cell and also added to the running sum that
                    // goes into the footer row.
                    DataGridView2[28 , i].Value = (Convert.ToDouble(ListItemDetailInvInEdit[i].Item.RcvdPcs__IT_RcvdPcs.ToString()));
                    RecivedPcs = RecivedPcs + Convert.ToDouble(ListItemDetailInvInEdit[i].Item.RcvdPcs__IT_RcvdPcs.ToString());
                    DataGridView2[29 , i].Value = (Convert.ToDouble(ListItemDetailInvInEdit[i].Item.DamagedPCS__IT_DamagedPCS.ToString()));
                    Damagepcs = Damagepcs + Convert.ToDouble(ListItemDetailInvInEdit[i].Item.DamagedPCS__IT_DamagedPCS.ToString());
                    DataGridView2[30 , i].Value = (Convert.ToDouble(ListItemDetailInvInEdit[i].Item.SortedPcs__IT_SortedPcs.ToString()));
                    Sortpcs = Sortpcs + Convert.ToDouble(ListItemDetailInvInEdit[i].Item.SortedPcs__IT_SortedPcs.ToString());
                    DataGridView2[31 , i].Value = (Convert.ToDouble(ListItemDetailInvInEdit[i].Item.Mtrs__IT_Mtrs.ToString()));
                    TotalMtrs = TotalMtrs + Convert.ToDouble(ListItemDetailInvInEdit[i].Item.Mtrs__IT_Mtrs.ToString());
                    DataGridView2[32 , i].Value = (Convert.ToDouble(ListItemDetailInvInEdit[i].Item.MRP__IT_MRP.ToString()));
                    Mrp = Mrp + Convert.ToDouble(ListItemDetailInvInEdit[i].Item.MRP__IT_MRP.ToString());
                    DataGridView2[33 , i].Value = (Convert.ToDouble(ListItemDetailInvInEdit[i].Item.TotalPCS__IT_TotalPCS.ToString()));
                    TotalPcs1 = TotalPcs1 + Convert.ToDouble(ListItemDetailInvInEdit[i].Item.TotalPCS__IT_TotalPCS.ToString());
                    DataGridView2[34 , i].Value = (Convert.ToDouble(ListItemDetailInvInEdit[i].Item.Rate__IT_Rate.ToString()));
                    Rate = Rate + Convert.ToDouble(ListItemDetailInvInEdit[i].Item.Rate__IT_Rate.ToString());
                    DataGridView2[35 , i].Value = (Convert.ToDouble(ListItemDetailInvInEdit[i].Item.SubTotal__IT_SubTotal.ToString()));
                    SubTotal = SubTotal + Convert.ToDouble(ListItemDetailInvInEdit[i].Item.SubTotal__IT_SubTotal.ToString());

                    // The path joins ItemImagesPath and CmpCode with no separator, then adds
                    // "\Process1In\", the line Id as a folder and the serial number as the file
                    // name; for example, Id 15 and SrNo 2 end in "\Process1In\15\2.jpeg".
                    string imagepath = Program.oGlobal.ItemImagesPath + Program.oGlobal.CmpCode;
                    imagepath = imagepath + @"\Process1In\";
                    imagepath = imagepath + ListItemDetailInvInEdit[i].Item.Id__IT_Id.ToString() + @"\";
                    imagepath = imagepath + ListItemDetailInvInEdit[i].Item.SrNo__IT_SrNo.ToString() + ".jpeg";

                    if (System.IO.File.Exists(imagepath))
                    {
                        try
                        {
                            // The picture is drawn onto a new 32-bit bitmap so the cell keeps its
                            // own copy, and disposing the loaded image releases the file that
                            // Image.FromFile holds open.
                            using (Image temp = Image.FromFile(imagepath))
                            {
                                Bitmap Tempimg = new Bitmap(temp.Width, temp.Height, PixelFormat.Format32bppArgb);
                                using (Graphics g = Graphics.FromImage(Tempimg))
                                {
                                    g.DrawImage(temp, 0, 0);
                                }
                                DataGridView2[DataGridView2.Columns.Count - 1, i].Value = Tempimg;
                            }
                        }
                        catch (Exception)
                        {
                            // A picture that fails to load gets the NoPreview resource, which is
                            // also placed in pictureBox1 as a side effect.
                            pictureBox1.Image = Properties.Resources.NoPreview;
                            pictureBox1.SizeMode = PictureBoxSizeMode.StretchImage;
                            DataGridView2[DataGridView2.Columns.Count - 1, i].Value = pictureBox1.Image;
                        }
                    }
                    else
                    {
                        pictureBox1.Image = Properties.Resources.NoPreview;
                        pictureBox1.SizeMode = PictureBoxSizeMode.StretchImage;
                        DataGridView2[DataGridView2.Columns.Count - 1, i].Value = pictureBox1.Image;
                    }


                    // gbMain is switched inside the loop, so a record with no item lines leaves it
                    // in its previous state.
                    if (SaveFlag == "View")
                    {
                        gbMain.Enabled = false;
                    }
                    else
                    {
                        gbMain.Enabled = true;
                    }

                }

                // Footer row of sums; Calculate_BillTotal and Set_DataObject treat the last row as
                // this footer and skip it.
                DataGridView2.Rows.Add();
                int index1 = DataGridView2.Rows.Count;

                DataGridView2[28 , index1 - 1].Value = RecivedPcs.ToString();
                DataGridView2[29 , index1 - 1].Value = Damagepcs.ToString();
                DataGridView2[30 , index1 - 1].Value = Sortpcs.ToString();
                DataGridView2[31 , index1 - 1].Value = TotalMtrs.ToString();
                DataGridView2[33 , index1 - 1].Value = TotalPcs1.ToString();
                DataGridView2[34 , index1 - 1].Value = Rate.ToString();
                DataGridView2[35 , index1 - 1].Value = SubTotal.ToString();

                // Provisional figures from the last line; the mode-specific block at the end of
                // this method overwrites all four boxes.
                txttotalPcs.Text = (TotalPcs2 - RecivedPcs2).ToString();
                txtMasterTotal.Text = (TotalPcs2).ToString();
                TotalRcvdPcs.Text = (RecivedPcs2).ToString();
                double a = TotalPcs2 - RecivedPcs2;
                a = Math.Round(a , 2);
                // The remaining quantity is rounded to two places before this record's total
                // pieces are taken off; for example, 100 minus 20 gives 80, and 30 pieces received
                // leave 50.
                txtTotalPendingPcs.Text = (a - TotalPcs1).ToString();

                dataGridView1.Rows.Add();

                List<ABM6_Voucher.Defination.Stockreference> ListDirInvInEdit = new List<ABM6_Voucher.Defination.Stockreference>();
                // Reference rows are read by the referred record's id and the From prefix shown in
                // txtprefixji.
                ListDirInvInEdit = ObjJobworkDL.Read_Transaction_Item_ForDirectToJonInNew(SelectedId , txtprefixji.Text.ToString());

                dataGridView1.Rows.Clear();
                double mtrs = 0;

                dataGridView1.Rows.Clear();
                for (int i = 0 ; i < ListDirInvInEdit.Count ; i++)
                {
                    dataGridView1.Rows.Add();

                    // Column 0 numbers the rows from 1; the reference id, serial number, type,
                    // invoice number and date fill columns 1 to 5.
                    dataGridView1[0 , i].Value = (i + 1);
                    dataGridView1[1 , i].Value = (ListDirInvInEdit[i].RefId__SR_RefId.ToString());
                    dataGridView1[2 , i].Value = (ListDirInvInEdit[i].SrNo__SR_SRNo.ToString());
                    dataGridView1[3 , i].Value = (ListDirInvInEdit[i].Type__SR_Type.ToString());
                    // A reference with no invoice number leaves its cell empty.
                    if (ListDirInvInEdit[i].InvNo__SR_InvNo != null)
                    {
                        dataGridView1[4 , i].Value = (ListDirInvInEdit[i].InvNo__SR_InvNo.ToString());
                    }

                    dataGridView1[5 , i].Value = (ListDirInvInEdit[i].Date__SR_Date.ToShortDateString());
                    dataGridView1[6 , i].Value = (ListDirInvInEdit[i].ItemId__SR_ItemId.ToString());
                    dataGridView1[7 , i].Value = (ListDirInvInEdit[i].ItemName.ToString());
                    dataGridView1[10 , i].Value = "I";
                    dataGridView1[17 , i].Value = (ListDirInvInEdit[i].Mtrs__SR_Mtrs.ToString());
                    // Meters are summed for the footer; no other column is totalled in this grid.
                    mtrs = mtrs + ListDirInvInEdit[i].Mtrs__SR_Mtrs;
                }

                dataGridView1.Rows.Add();
                int index = dataGridView1.Rows.Count - 1;
                dataGridView1[17 , index].Value = mtrs.ToString();
                // Cut and pieces in the footer come from the first reference row and are not
                // summed; with no reference rows this index throws, and the load ends in the catch
                // block after the footer row has been added.
                dataGridView1[26 , index].Value = ListDirInvInEdit[0].Cut.ToString();
                dataGridView1[28 , index].Value = ListDirInvInEdit[0].Pcs.ToString();
                dataGridView1.Rows[index].DefaultCellStyle.BackColor = System.Drawing.Color.LightBlue;

                // Recomputes the item footer over visible rows only and also fills the MRP total,
                // which the footer written above leaves empty.
                Calculate_BillTotal();
                // Runs after both grids are filled and before the totals below, which read the
                // last row of treeGridView1.
                Fill_AgainJobwork(SelectedId);

                // Pieces mode takes the cut and total pieces from the footer of dataGridView1 and
                // the received pieces from the last row of treeGridView1; meters mode takes the
                // footer meters.
                if (chkFlag.Checked == true)
                {
                    if (dataGridView1.Rows.Count > 0)
                    {
                        // Shows the footer cut in txtCut, which is read-only in this mode.
                        txtCut.Text = dataGridView1[26 , dataGridView1.Rows.Count - 1].Value.ToString();
                        if (dataGridView1[28 , dataGridView1.Rows.Count - 1].Value != null && dataGridView1[28 , dataGridView1.Rows.Count - 1].Value.ToString() != "")
                            TPcs = Convert.ToDouble(dataGridView1[28 , dataGridView1.Rows.Count - 1].Value.ToString());
                    }
                    if (treeGridView1.Rows.Count > 0)
                    {
                        // No null check is made here, so an empty cell in column 5 makes the
                        // conversion throw and the load ends in the catch block.
                        TRcvdPcs = Convert.ToDouble(treeGridView1[5 , treeGridView1.Rows.Count - 1].Value.ToString());
                    }
                }
                else
                {
                    if (dataGridView1.Rows.Count > 0)
                    {
                        if (dataGridView1[17 , dataGridView1.Rows.Count - 1].Value != null && dataGridView1[17 , dataGridView1.Rows.Count - 1].Value.ToString() != "")
                            TMtrs = Convert.ToDouble(dataGridView1[17 , dataGridView1.Rows.Count - 1].Value.ToString());
                    }
                }


                if (chkFlag.Checked == true)
                {

                    // Pending equals total minus received, rounded to two places; for example, 120
                    // pieces with 45.5 received show 74.5 pending.
                    txttotalPcs.Text = (TPcs - TRcvdPcs).ToString();
                    txtMasterTotal.Text = (TPcs).ToString();
                    TotalRcvdPcs.Text = (TRcvdPcs).ToString();
                    txtTotalPendingPcs.Text = (Math.Round(TPcs - TRcvdPcs , 2).ToString());
                    label12.Text = "Total Pcs";
                    label13.Text = "Rcvd Pcs";
                    label14.Text = "Pend.Pcs";
                }
                else
                {
                    // Meters mode reports nothing as received, so the total and the pending value
                    // both equal the footer meters.
                    txttotalPcs.Text = (TMtrs).ToString();
                    txtMasterTotal.Text = TMtrs.ToString();
                    TotalRcvdPcs.Text = "0";
                    txtTotalPendingPcs.Text = Math.Round(TMtrs , 2).ToString();
                    label12.Text = "Total Mtrs";
                    label13.Text = "Rcvd Mtrs";
                    label14.Text = "Pend.Mtrs";
                }
            }

            catch (Exception ex)
            {
                // The text reads "Err ~ form ~ method() : message Source : source", is shown to
                // the user and then goes to the exception log.
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Sums the numeric columns 28 to 35 over every visible row above the footer and writes the
        /// sums into the last row, coloured light blue. Empty or null cells count as zero and rates
        /// are summed like the other columns; for example, two visible rows received at 10 and 5.5
        /// give 15.5. With no rows the footer index is -1, and any exception, including text that
        /// does not parse, is swallowed with no message or log entry.
        /// </summary>
        public void Calculate_BillTotal()
        {
            try
            {
                int n = DataGridView2.Rows.Count;
                double TotalPCS = 0;
                double Received = 0;
                double Damaed = 0;
                double Sorted = 0;
                double MRP = 0;
                double rate = 0;
                double SubTotal = 0;
                double Mtrs = 0;

                for (Int32 i = 0; i < n - 1; i++)
                {
                    // Hidden rows are left out of every sum.
                    if (DataGridView2.Rows[i].Visible == true)
                    {
                        if (DataGridView2[28, i].Value != null && DataGridView2[28, i].Value.ToString() != "")
                        {
                            Received = Received + Double.Parse(DataGridView2[28, i].Value.ToString());
                        }
                        if (DataGridView2[29, i].Value != null && DataGridView2[29, i].Value.ToString() != "")
                        {
                            Damaed = Damaed + Double.Parse(DataGridView2[29, i].Value.ToString());
                        }
                        if (DataGridView2[30, i].Value != null && DataGridView2[30, i].Value.ToString() != "")
                        {
                            Sorted = Sorted + Double.Parse(DataGridView2[30, i].Value.ToString());
                        }
                        if (DataGridView2[35, i].Value != null && DataGridView2[35, i].Value.ToString() != "")
                        {
                            SubTotal = SubTotal + Double.Parse(DataGridView2[35, i].Value.ToString());
                        }
                        if (DataGridView2[34, i].Value != null && DataGridView2[34, i].Value.ToString() != "")
                        {
                            rate = rate + Double.Parse(DataGridView2[34, i].Value.ToString());
                        }
                        if (DataGridView2[31, i].Value != null && DataGridView2[31, i].Value.ToString() != "")
                        {
                            Mtrs = Mtrs + Double.Parse(DataGridView2[31, i].Value.ToString());
                        }
                        if (DataGridView2[32, i].Value != null && DataGridView2[32, i].Value.ToString() != "")
                        {
                            MRP = MRP + Double.Parse(DataGridView2[32, i].Value.ToString());
                        }
                        if (DataGridView2[33, i].Value != null && DataGridView2[33, i].Value.ToString() != "")
                        {

                            TotalPCS = TotalPCS + Double.Parse(DataGridView2[33, i].Value.ToString());

                        }
                    }
                }

                DataGridView2[28, n - 1].Value = Received.ToString();
                DataGridView2[29, n - 1].Value = Damaed.ToString();
                DataGridView2[30, n - 1].Value = Sorted.ToString();
                DataGridView2[33, n - 1].Value = TotalPCS.ToString();
                DataGridView2[31, n - 1].Value = Mtrs.ToString();
                DataGridView2[32, n - 1].Value = MRP.ToString();
                DataGridView2[34, n - 1].Value = rate.ToString();
                DataGridView2[35, n - 1].Value = SubTotal.ToString();
                DataGridView2.Rows[n - 1].DefaultCellStyle.BackColor = System.Drawing.Color.LightBlue;

            }
            catch (Exception)
            {

            }
        }

        /// <summary>
        /// Copies the controls back into ObjInvoice and rebuilds its line list from the item grid.
        /// It returns false once every row is copied, and true after an exception has been shown
        /// and logged, for example when txtInvNo is not a whole number, cmbsales has no selected
        /// item or a required cell is empty.
        /// </summary>
        public bool Set_DataObject()
        {

            try
            {
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   Start.");

                ObjInvoice.UserId__IM_UserId = (Program.UserId);
                ObjInvoice.Year__IM_Year = (Program.CurrentYear);
                if (SaveFlag == "New")
                {
                    ObjInvoice.EntryDate__IM_EntryDate = System.DateTime.Now;
                }
                ObjInvoice.ModifiedDate__IM_ModifiedDate = System.DateTime.Now;
                ObjInvoice.CustomerId__IM_CustId = alstWorker.SelId;
                ObjInvoice.SuppId__IM_SuppId = alstSupp.SelId;
                ObjInvoice.Prefix__IM_Prefix = txtPrefix.Text;
                // Int32.Parse throws on empty or non-numeric text, which sends the method to its
                // catch block and a true result.
                ObjInvoice.InvNo__IM_InvNo = Int32.Parse(txtInvNo.Text);
                ObjInvoice.Suffix__IM_Suffix = txtSuffix.Text.ToString();
                ObjInvoice.RefId__IM_RefId = SelectedId;

                ObjInvoice.InvoiceNumber__IM_InvoiceNo = txtInvoiceNo.Text;

                if (SaveFlag == "New")
                {
                    ObjInvoice.EntryDate__IM_EntryDate = System.DateTime.Now;
                }
                ObjInvoice.ModifiedDate__IM_ModifiedDate = System.DateTime.Now;
                // Taking the Date part drops the time of day.
                ObjInvoice.Date__IM_Date = dtpDate.Value.Date;

                ObjInvoice.From__IM_From = txtprefixji.Text.ToString();
                ObjInvoice.BaleNo__IM_BaleNo = txtInvNojo.Text.ToString();
                ObjInvoice.ChallanNo__IM_ChallanNo = txtInvoiceNumJo.Text.ToString();
                ObjInvoice.ChallanDate__IM_ChallanDate = dtpjobworkOut.Value.Date;

                ObjInvoice.To__IM_To = (txtInvSuffix.Text);

                // The combo item's Value holds the account id added by fill_comboSales; with
                // nothing selected the cast result is null and the call throws.
                ObjInvoice.SalesAccId__IM_SalesAccId = Int32.Parse(((Weldano.AmisysItem)cmbsales.SelectedItem).Value.ToString());
                // The category is left at its loaded value when nothing is selected.
                if (cmbItemCategory.SelectedValue != null)
                {
                    ObjInvoice.SubSalesManId__IM_SubSalesManId = Int32.Parse(cmbItemCategory.SelectedValue.ToString());
                }
                ObjInvoice.Remarks1__IM_Remarks1 = txtRemarks.Text;

                if (chkFlag.Checked == true)
                {
                    ObjInvoice.Note3__IM_Note3 = "T";
                }
                else
                {
                    ObjInvoice.Note3__IM_Note3 = "F";
                }

                {

                    // The old lines are removed from the end backwards, so removal does not shift
                    // the indexes still to be visited.
                    int N = ObjInvoice.InvoiceItemDetail.Count;

                    if (N > 0)
                    {
                        for (int i = N - 1 ; i >= 0 ; i--)
                        {

                            ObjInvoice.InvoiceItemDetail.Remove(ObjInvoice.InvoiceItemDetail[i]);
                        }
                    }
                }

                ObjInvoice.InvQty = 0;
                TransactionLogString = "frmJobworkInImageGARRERELNew ~ Set_DataObject Set Transaction Data   Start. ";

                Program.oGlobal.objLog.WriteLog(TransactionLogString);

                // The loop stops before the footer row, and only rows marked "I" in column 10
                // become lines; a null marker throws.
                for (int i = 0 ; i < DataGridView2.Rows.Count - 1 ; i++)
                {
                    if (DataGridView2[10 , i].Value.ToString() == "I")
                    {
                        JobworkTransaction TempItemDetail = new JobworkTransaction();

                        TempItemDetail.SrNo__IT_SrNo = (Convert.ToInt32(DataGridView2[0 , i].Value.ToString()));
                        TempItemDetail.Id__IT_Id = (Convert.ToInt64(DataGridView2[1 , i].Value.ToString()));
                        TempItemDetail.ItemId__IT_ItemId = (Convert.ToInt64(DataGridView2[23 , i].Value.ToString()));
                        // Every line gets the same piece count, taken from the master total box
                        // rather than from its own row.
                        TempItemDetail.Pcs__IT_Pcs = (Convert.ToDouble(txtMasterTotal.Text.ToString()));
                        if (DataGridView2[28 , i].Value != null && DataGridView2[28 , i].Value.ToString() != "")
                        {
                            // Received pieces also become the stock quantity of the line.
                            TempItemDetail.RcvdPcs__IT_RcvdPcs = (Convert.ToDouble(DataGridView2[28 , i].Value.ToString()));
                            TempItemDetail.StockQty__IT_StockQty = (Convert.ToDouble(DataGridView2[28 , i].Value.ToString()));
                        }
                        if (DataGridView2[25 , i].Value != null && DataGridView2[25 , i].Value.ToString() != "")
                        {
                            TempItemDetail.Godown__IT_Godown = (DataGridView2[25 , i].Value.ToString());
                        }
                        if (DataGridView2[29 , i].Value != null && DataGridView2[29 , i].Value.ToString() != "")
                        {
                            TempItemDetail.DamagedPCS__IT_DamagedPCS = (Convert.ToDouble(DataGridView2[29 , i].Value.ToString()));
                        }
                        if (DataGridView2[30 , i].Value != null && DataGridView2[30 , i].Value.ToString() != "")
                        {
                            TempItemDetail.SortedPcs__IT_SortedPcs = (Convert.ToDouble(DataGridView2[30 , i].Value.ToString()));
                        }
                        // A line with no cut of its own takes the cut in the footer of
                        // dataGridView1.
                        if (DataGridView2[26 , i].Value != null && DataGridView2[26 , i].Value.ToString() != "")
                        {
                            TempItemDetail.Cut = (Convert.ToDouble(DataGridView2[26 , i].Value.ToString()));
                        }
                        else
                        {
                            TempItemDetail.Cut = (Convert.ToDouble(dataGridView1[26 , dataGridView1.Rows.Count - 1].Value));
                        }
                        // Meters are read with no null check, so an empty cell throws.
                        TempItemDetail.Mtrs__IT_Mtrs = (Convert.ToDouble(DataGridView2[31 , i].Value.ToString()));
                        // The rate type is fixed to "P" for every line.
                        TempItemDetail.RateType__IT_RateType = ("P");
                        if (DataGridView2[32 , i].Value != null && DataGridView2[32 , i].Value.ToString() != "")
                        {
                            TempItemDetail.PTS__IT_PTS = (Convert.ToDouble(DataGridView2[32 , i].Value.ToString()));
                        }
                        if (DataGridView2[34 , i].Value != null && DataGridView2[34 , i].Value.ToString() != "")
                        {
                            TempItemDetail.Rate__IT_Rate = (Convert.ToDouble(DataGridView2[34 , i].Value.ToString()));
                        }
                        if (DataGridView2[35 , i].Value != null && DataGridView2[35 , i].Value.ToString() != "")
                        {
                            TempItemDetail.SubTotal__IT_SubTotal = (Convert.ToDouble(DataGridView2[35 , i].Value.ToString()));
                        }
                        // Only the text "0" is filtered out, and each line's TotalPCS adds onto
                        // InvQty, which is reset before the loop.
                        if (DataGridView2[33 , i].Value != null && DataGridView2[33 , i].Value.ToString() != "0")
                        {
                            TempItemDetail.TotalPCS__IT_TotalPCS = (Convert.ToDouble(DataGridView2[33 , i].Value.ToString()));
                            ObjInvoice.InvQty = ObjInvoice.InvQty + TempItemDetail.TotalPCS__IT_TotalPCS;
                        }
                        
                        TempItemDetail.RefId__IT_refId = (SelectedId);
                        // Column 0 feeds both SrNo and RefSrNo, so the two always match on a saved
                        // line.
                        TempItemDetail.RefSrNo__IT_RefSrNo = Convert.ToInt32(DataGridView2[0 , i].Value.ToString());
                        // The picture cell is taken as an Image, either the loaded copy or the
                        // NoPreview resource.
                        if (DataGridView2[DataGridView2.Columns.Count - 1, i].Value != null)
                        {
                            TempItemDetail.Image = (Image)DataGridView2[DataGridView2.Columns.Count - 1, i].Value;
                        }
                        ObjInvoice.InvoiceItemDetail.Add(TempItemDetail);
                    }
                }
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   End.");
                // false here means the object was filled; the catch block returns true.
                return false;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                return true;
            }
        }

        /// <summary>
        /// Reads the item-image lines for Id and inserts them into dataGridView1 below its first
        /// row, in their stored order. Each line gets the raw-material id, name, pieces, meters and
        /// extra value in columns 2, 3 and 6 to 8, the item in 24 and 25, cut, pieces and meters in
        /// 26, 28 and 29, rate type "P" in 31, and PTS, quantity, rate and subtotal in 32 to 35.
        /// </summary>
        public void Fillgv(long Id)
        {

            try
            {
                List<Jobwork> ListItemDetailInvIN = new List<Jobwork>();
                ListItemDetailInvIN = ObjJobworkDL.Read_Transaction_Item_Image(Id);
                for (int i = 0; i < ListItemDetailInvIN.Count; i++)
                {

                    // Inserting at i + 1 keeps row 0 at the top and pushes existing rows down; the
                    // grid must already hold a row, or the insert at index 1 throws.
                    dataGridView1.Rows.Insert(i + 1, 1);

                    dataGridView1[0, i + 1].Value = (i + 1);
                    dataGridView1[1, i + 1].Value = (Id);
                    dataGridView1[2, i + 1].Value = (ListItemDetailInvIN[i].Item.RMItemId__IT_RMItemId.ToString());
                    dataGridView1[3, i + 1].Value = (ListItemDetailInvIN[i].Item.RMName.ToString());
                    dataGridView1[10, i + 1].Value = "I";
                    dataGridView1[6, i + 1].Value = (ListItemDetailInvIN[i].Item.RMPcs__IT_RMPcs);
                    dataGridView1[7, i + 1].Value = (ListItemDetailInvIN[i].Item.RMMtrs__IT_RMMtrs);
                    dataGridView1[8, i + 1].Value = (ListItemDetailInvIN[i].Item.RMExtra1__IT_RMExtra1);
                    dataGridView1[24, i + 1].Value = (ListItemDetailInvIN[i].Item.ItemId__IT_ItemId.ToString());
                    dataGridView1[25, i + 1].Value = (ListItemDetailInvIN[i].Item.ItemName.ToString());

                    dataGridView1[26, i + 1].Value = (Convert.ToDouble(ListItemDetailInvIN[i].Item.Cut.ToString()));
                    dataGridView1[28, i + 1].Value = (Convert.ToDouble(ListItemDetailInvIN[i].Item.Pcs__IT_Pcs.ToString()));

                    dataGridView1[29, i + 1].Value = (Convert.ToDouble(ListItemDetailInvIN[i].Item.Mtrs__IT_Mtrs.ToString()));
                    dataGridView1[31, i + 1].Value = "P";
                    dataGridView1[32, i + 1].Value = (ListItemDetailInvIN[i].Item.PTS__IT_PTS.ToString());
                    dataGridView1[33, i + 1].Value = (Convert.ToDouble(ListItemDetailInvIN[i].Item.InvQty.ToString()));
                    dataGridView1[34, i + 1].Value = (ListItemDetailInvIN[i].Item.Rate__IT_Rate.ToString());
                    dataGridView1[35, i + 1].Value = (ListItemDetailInvIN[i].Item.SubTotal__IT_SubTotal.ToString());
                }

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Sets chkPrintPreview from the PrintPreview key of the JobworkOutNew section in the
        /// company INI file, read with an empty default.
        /// </summary>
        public void Fill_PrintPreview_CheckBox()
        {
            try
            {
                string CheckBoxFlag = "";

                CheckBoxFlag = INIAccess.INIRead(Program.oGlobal.CompanyIni, "JobworkOutNew", "PrintPreview", "");

                // Only "T" and "F" change the box; a missing key or any other value leaves it as
                // it was.
                if (CheckBoxFlag == "T")
                {
                    chkPrintPreview.Checked = true;
                }
                else if (CheckBoxFlag == "F")
                {
                    chkPrintPreview.Checked = false;
                }
            }

            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Fills cmbsales with the accounts read for the configured Process1In account id and
        /// selects the entry whose id matches it; Set_DataObject reads the account id back from the
        /// selected entry.
        /// </summary>
        public void fill_comboSales()
        {
            try
            {
                // The combo is cleared first so that item index i lines up with account i while
                // the match is made.
                cmbsales.Items.Clear();

                string AccId = "0";
                AccId = Program.oGlobal.Process1InAcc.ToString();

                List<ABM6_Account.Account> ListAccount = new List<ABM6_Account.Account>();
                ListAccount = Program.ObjAccountDL.ReadAccountAll(AccId.ToString());

                if (ListAccount.Count > 0)
                {
                    for (int i = 0 ; i < ListAccount.Count ; i++)
                    {
                        // Each entry shows the account name and carries the account id as its
                        // value.
                        cmbsales.Items.Add(new AmisysItem(ListAccount[i].Name__AM_AccName.ToString() , ListAccount[i].Id__AM_AccId));
                        // Ids are compared as text, and the match sets the combo's text to that
                        // entry's display string.
                        if (ListAccount[i].Id__AM_AccId.ToString() == AccId)
                        {
                            cmbsales.Text = (cmbsales.Items[i].ToString());
                        };
                    }
                }
            }

            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        #endregion
    }
}
