/*
 * Records a job work receipt (job in) against an earlier job work out. The upper grid lists the
 * job-out lines, the lower grid collects the received lines, and Save writes them through
 * JobworkDL. On its first activation the form resets its controls and builds both grids' columns;
 * the public Fill methods then load it either from a job-out (a new job-in) or from a saved job-in
 * (edit or view). Double-clicking a job-out row selects it and shows its given, received and
 * current metres, from which pending metres follow. The line entry boxes compute used and total
 * metres, and Add checks the total against pending before copying the line into the lower grid and
 * adding its metres to the job-out row's column 19. Editing or deleting a lower-grid line first
 * takes its metres back off that job-out row, and the last row of the lower grid holds column
 * totals and is never saved as a line.
 */
using System;
using System.Collections.Generic;
using System.Data.OleDb;
using System.Drawing;
using System.Windows.Forms;
using ClassLibrary1;
using ABM_6.Reports;
using System.Drawing.Printing;
using ABM6_Invoice.DataLayer;

namespace ABM_6.Forms.Process
{
    public partial class frmJobworkInUnstichedNewForBELSAREX : Form
    {
        /// <summary>
        /// Holds the text of the last error or save message; each catch block builds it from the
        /// form name, the method name, the exception message and its source, then shows it and
        /// writes it to the exception log.
        /// </summary>
        private string LogMessage;
        /// <summary>
        /// Index of the lower-grid row loaded for editing by Fill_Controls_From_GridView;
        /// SetAddItemNew writes back into this row instead of inserting one while btnAdd shows
        /// "Edit".
        /// </summary>
        public int IntRow;
        public long GvId;
        public long ItemId;
        public string Originaldup;
        public int GrpId;
        public int DesginId;
        /// <summary>
        /// UserDeletingRow lets a lower-grid line be deleted only while this is "N".
        /// </summary>
        public string Flag = "N";
        /// <summary>
        /// "New", "Edit" or "View": picks the save branch in btnSave_Click and decides whether
        /// EntryDate is stamped; "View" disables Save when a record is loaded.
        /// </summary>
        public string SaveFlag = "New";
        /// <summary>
        /// When "T" during an Edit, Fill_ControlsWithData calls Hide_Controls after loading.
        /// </summary>
        public string AgainstInvoiceFlag = "";
        /// <summary>
        /// Passed to Check_Invoice_Duplication with the number parts; in Edit mode btnSave_Click
        /// sets it to the record's Id.
        /// </summary>
        public long EditId = 0;
        public string MasterLogString = "";
        public string TransactionLogString = "";
        /// <summary>
        /// Set from the loaded record's RefId in Fill_ControlsWithData.
        /// </summary>
        public long SelectedId = 0;
        public string DirectFlag = "F";
        /// <summary>
        /// When "T", the first activation disables the Save button.
        /// </summary>
        public string ClearFlag = "F";
        ABM6_Account.baseAccount ObjAccount = new ABM6_Account.baseAccount();
        /// <summary>
        /// Data layer for every read, number lookup, duplicate check, save and report-table call in
        /// this form, built from the program's company and global objects.
        /// </summary>
        ABM6_Invoice.DataLayer.JobworkDL ObjJobworkDL = new ABM6_Invoice.DataLayer.JobworkDL(Program.MyCmp2, Program.oGlobal);
        /// <summary>
        /// Master record sent to SaveToJobInUnstiched_BELSAREX; Fill_ControlsWithData replaces it
        /// with the loaded job-in, and Set_DataObject overwrites its header fields and rebuilds its
        /// detail list from the controls.
        /// </summary>
        ABM6_Invoice.Defination.Jobwork ObjInvoice = new ABM6_Invoice.Defination.Jobwork();
        /// <summary>
        /// Index of the upper-grid (job-out) row chosen by set_Pending, or -1 when none is chosen;
        /// SetAddItemNew copies the link columns from this row and adds metres to its column 19, so
        /// a row must be chosen before a line is added.
        /// </summary>
        int joboutrow = -1;
        /// <summary>
        /// Id of the job-out this receipt is against; both fill paths set it, and Set_DataObject
        /// saves it into RefId__IM_RefId.
        /// </summary>
        public long RefId = 0;
        /// <summary>
        /// Set false while the grids are being rebuilt or refilled, and true afterwards.
        /// </summary>
        public bool blnGridChanged = false;
        public bool blnGridChanged1 = false;
        /// <summary>
        /// While false, Calculate_Mtrs returns without doing anything.
        /// </summary>
        bool CalcFlag = true;
        /// <summary>
        /// "Cut" makes the next Calculate_Mtrs derive used metres from the cut; "" makes it derive
        /// the cut from used metres. Calculate_Mtrs resets it to "" after each run, and
        /// txtCut_Leave sets it back to "Cut", so only the first calculation and each exit from the
        /// Cut box start from the cut.
        /// </summary>
        public string CalFlag = "Cut";

        public frmJobworkInUnstichedNewForBELSAREX()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Loads a saved job-in for Edit or View. The record comes from
        /// Read_JobworkInEditUnstitched_BELSAREX(Id, RefId) and becomes ObjInvoice; its header goes
        /// into the controls, including the job-out number fields, and its RefId replaces
        /// this.RefId. Fillgv then lists the job-out lines for that RefId, Fillgv_Edit loads the
        /// stored received lines, and Calculate_BillTotal fills the totals row. Both grids need the
        /// columns from AddColumns to exist before this runs.
        /// </summary>
        public void Fill_ControlsWithData(Int64 Id)
        {
            try
            {
                List<ABM6_Invoice.Defination.Jobwork> LstAgainstInvoice = new List<ABM6_Invoice.Defination.Jobwork>();
                // RefId is passed with whatever value it holds before this call; a few lines below
                // it is overwritten from the loaded record.
                ObjInvoice = ObjJobworkDL.Read_JobworkInEditUnstitched_BELSAREX(Id,RefId);

                alstWorker.SelId = int.Parse(ObjInvoice.CustomerId__IM_CustId.ToString());
                alstWorker.SelText = ObjInvoice.CustName.ToString();
                // EntryDate is stamped only for a new record, while ModifiedDate is stamped on
                // every load.
                if (SaveFlag == "New")
                {
                    ObjInvoice.EntryDate__IM_EntryDate = DateTime.Now;
                }
                ObjInvoice.ModifiedDate__IM_ModifiedDate = DateTime.Now;
                dtpDate.Value = ObjInvoice.Date__IM_Date;
                txtSuffix.Text = ObjInvoice.Suffix__IM_Suffix.ToString();
                txtInvoiceNo.Text = ObjInvoice.InvoiceNumber__IM_InvoiceNo.ToString();
                txtInvNo.Text = ObjInvoice.InvNo__IM_InvNo.ToString();
                txtPrefix.Text = ObjInvoice.Prefix__IM_Prefix.ToString();
                // The job-out number parts and date are kept in this record's From, BaleNo,
                // ChallanNo and ChallanDate fields, which Set_DataObject writes back from the same
                // boxes.
                txtprefixji.Text = ObjInvoice.From__IM_From.ToString();
                txtInvNojo.Text = ObjInvoice.BaleNo__IM_BaleNo.ToString();
                txtInvoiceNumJo.Text = ObjInvoice.ChallanNo__IM_ChallanNo.ToString();
                dtpjobworkOut.Value = ObjInvoice.ChallanDate__IM_ChallanDate;
                SelectedId = ObjInvoice.RefId__IM_RefId;
                txtRemarks.Text = ObjInvoice.Remarks1__IM_Remarks1.ToString();
                
                // The rate box is filled from the header's RMMtrs value.
                txtrate.Text = ObjInvoice.RMMtrs.ToString();
                RefId = ObjInvoice.RefId__IM_RefId;
                if (SaveFlag == "View")
                {
                    btnSave.Enabled = false;
                }

                // Fillgv gets the job-out Id and this job-in's Id, and Fillgv_Edit then fills the
                // lower grid; the totals row is computed only after both grids are filled.
                Fillgv(RefId, Id);
                Fillgv_Edit(Id);
                Calculate_BillTotal();

                // Hide_Controls applies only to an Edit with AgainstInvoiceFlag "T"; View mode
                // only disables Save above.
                if (SaveFlag == "Edit")
                {
                    if (AgainstInvoiceFlag == "T")
                    {
                        Hide_Controls();
                    }
                }

            }
            catch (Exception ex)
            {
                // Every catch in this form follows this pattern: it builds a message with the form
                // and method names, shows it and writes it to the exception log, and the method
                // then returns normally to its caller.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Disables the header number, remarks and line entry controls; called when a job-in marked
        /// against an invoice is opened for editing.
        /// </summary>
        public void Hide_Controls()
        {
            cmbgrp.Enabled = false;
            txtTraRemarks.Enabled = false;
            txtPcsIn.Enabled = false;
            txtCut.Enabled = false;
            txtdamagedIn.Enabled = false;
            
            txtUsedmtrs.Enabled = false;
            txtTotalUsedMtrs.Enabled = false;
            txtrate.Enabled = false;
            cmbUnit.Enabled = false;
            txtInvSuffix.Enabled = false;
            txtInvoiceNo.Enabled = false;
            txtRemarks.Enabled = false;
            chkStockIn.Enabled = false;
            cmbYN.Enabled = false;
        }

        /// <summary>
        /// Copies the controls into ObjInvoice just before saving. Header fields come straight from
        /// the boxes; int.Parse on txtInvNo and the cast of cmbsales.SelectedItem throw on an empty
        /// number or when no account is selected, and the catch reports it. The detail list is then
        /// emptied and rebuilt from every lower-grid row marked "I", except the last (totals) row.
        /// </summary>
        public void Set_DataObject()
        {
            try
            {
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                ObjInvoice.UserId__IM_UserId = Program.UserId;
                ObjInvoice.Year__IM_Year = Program.CurrentYear;
                if (SaveFlag == "New")
                {
                    ObjInvoice.EntryDate__IM_EntryDate = DateTime.Now;
                }
                ObjInvoice.ModifiedDate__IM_ModifiedDate = DateTime.Now;
                ObjInvoice.CustomerId__IM_CustId = alstWorker.SelId;
                ObjInvoice.RefId__IM_RefId = this.RefId;
                ObjInvoice.Prefix__IM_Prefix = txtPrefix.Text;
                ObjInvoice.InvNo__IM_InvNo = int.Parse(txtInvNo.Text);
                ObjInvoice.Suffix__IM_Suffix = txtSuffix.Text.ToString();
                ObjInvoice.InvoiceNumber__IM_InvoiceNo = txtInvoiceNo.Text;
                // Taking the date part drops the time part.
                ObjInvoice.Date__IM_Date = dtpDate.Value.Date;
                ObjInvoice.From__IM_From = txtprefixji.Text.ToString();
                ObjInvoice.BaleNo__IM_BaleNo = txtInvNojo.Text.ToString();
                ObjInvoice.ChallanNo__IM_ChallanNo = txtInvoiceNumJo.Text.ToString();
                // The job-out date is also cut down to its date part.
                ObjInvoice.ChallanDate__IM_ChallanDate = dtpjobworkOut.Value.Date;
                ObjInvoice.To__IM_To = txtInvSuffix.Text;
                // The account id is the Value of the AmisysItem that fill_comboSales added for the
                // selected account.
                ObjInvoice.SalesAccId__IM_SalesAccId = int.Parse(((Weldano.AmisysItem)cmbsales.SelectedItem).Value.ToString());
                ObjInvoice.Remarks1__IM_Remarks1 =  txtRemarks.Text;
             
                // Removes from the last index down, so each removal does not shift the indexes
                // still to be visited.
                int Count = this.ObjInvoice.InvoiceItemDetail.Count;
                if (Count > 0)
                {
                    for (int i = Count - 1; i >= 0; i--)
                    {
                        ObjInvoice.InvoiceItemDetail.Remove(ObjInvoice.InvoiceItemDetail[i]);
                    }
                }
                TransactionLogString = "frmjobworkInNewDALLALIA ~ Set_DataObject Set Transaction Data   Start. ";
                Program.oGlobal.objLog.WriteLog(TransactionLogString);
                // Rows.Count - 1 leaves out the last row, which Calculate_BillTotal fills with
                // totals.
                for (int i = 0; i < DataGridView2.Rows.Count - 1; i++)
                {
                    // Only rows marked "I" in column 10 become transactions; SetAddItemNew and
                    // Fillgv_Edit mark every line they write. A row with a null column 10 throws
                    // here, and the catch stops the rebuild.
                    if (DataGridView2[10, i].Value.ToString() == "I"  ) 
                    {
                      
                            var ObjTransaction = new  ABM6_Invoice.Defination.JobworkTransaction();
                            // Columns 1, 2, 3 and 6 carry the job-out link that SetAddItemNew
                            // copied from the upper grid: the job-out line Id, its SrNo, its rate
                            // and its item id.
                            ObjTransaction.SrNo__IT_SrNo = Convert.ToInt32(DataGridView2[0, i].Value.ToString());
                            ObjTransaction.RefId__IT_refId = Convert.ToInt64(DataGridView2[1, i].Value.ToString());
                            ObjTransaction.Flag__IT_Flag = Convert.ToInt32(DataGridView2[2, i].Value.ToString());
                            ObjTransaction.MRP__IT_MRP = Convert.ToDouble(DataGridView2[3, i].Value.ToString());
                            ObjTransaction.RMExtra3__IT_RMExtra3 = DataGridView2[4, i].Value.ToString();
                            ObjTransaction.RMItemId__IT_RMItemId = Convert.ToInt32(DataGridView2[6, i].Value.ToString());
                            ObjTransaction.ItemId__IT_ItemId = Convert.ToInt32(DataGridView2[8, i].Value.ToString());
                            ObjTransaction.Remark1__IT_Remark1 = DataGridView2[11, i].Value.ToString();
                            ObjTransaction.Desc1__IT_Desc1 = DataGridView2[12, i].Value.ToString();
                            ObjTransaction.Extra4__IT_Extra4 = DataGridView2[13, i].Value.ToString();
                            ObjTransaction.Extra3__IT_Extra3 = DataGridView2[5, i].Value.ToString();
                            // Pcs and InvQty both take the received pieces in column 16.
                            ObjTransaction.Pcs__IT_Pcs = Convert.ToDouble(DataGridView2[16, i].Value.ToString());
                            ObjTransaction.InvQty__IT_InvQty = Convert.ToDouble(DataGridView2[16, i].Value.ToString());
                            // Stock quantity is set only when column 5 is "Y". That value comes
                            // from the Stock box or from an edit in the grid; otherwise the
                            // transaction keeps its default.
                            if(ObjTransaction.Extra3__IT_Extra3 == "Y")
                            {
                                ObjTransaction.StockQty__IT_StockQty = Convert.ToDouble(DataGridView2[16, i].Value.ToString());
                            }
                            // Columns 17, 18 and 20 to 25 are set only when the cell is non-empty.
                            // Column 19 (used metres) and column 14 (the upper-grid row index) are
                            // not saved, and Fillgv_Edit recomputes column 19 when the record is
                            // loaded again.
                            if (DataGridView2[17, i].Value != null && DataGridView2[17, i].Value.ToString() != "")
                            {
                                ObjTransaction.DamagedPCS__IT_DamagedPCS = Convert.ToDouble(DataGridView2[17, i].Value.ToString());
                            }
                            if (DataGridView2[18, i].Value != null && DataGridView2[18, i].Value.ToString() != "")
                            {
                                ObjTransaction.Cut__IT_Cut = Convert.ToDouble(DataGridView2[18, i].Value.ToString());
                            }
                            if (DataGridView2[20, i].Value != null && DataGridView2[20, i].Value.ToString() != "")
                            {
                                ObjTransaction.RcvdPcs__IT_RcvdPcs = Convert.ToDouble(DataGridView2[20, i].Value.ToString());
                            }
                            if (DataGridView2[21, i].Value != null && DataGridView2[21, i].Value.ToString() != "")
                            {
                                ObjTransaction.SortedPcs__IT_SortedPcs = Convert.ToDouble(DataGridView2[21, i].Value.ToString());
                            }
                            if (DataGridView2[22, i].Value != null && DataGridView2[22, i].Value.ToString() != "")
                            {
                                ObjTransaction.Packing__IT_Packing = Convert.ToDouble(DataGridView2[22, i].Value.ToString());
                            }
                            if (DataGridView2[23, i].Value != null && DataGridView2[23, i].Value.ToString() != "")
                            {
                                ObjTransaction.Mtrs__IT_Mtrs = Convert.ToDouble(DataGridView2[23, i].Value.ToString());
                            }
                            if (DataGridView2[24, i].Value != null && DataGridView2[24, i].Value.ToString() != "")
                            {
                                ObjTransaction.Rate__IT_Rate = Convert.ToDouble(DataGridView2[24, i].Value.ToString());
                            }
                            // Rate type is "P" or "M", set from cmbUnit when the line was added.
                            ObjTransaction.RateType__IT_RateType = DataGridView2[15, i].Value.ToString();
                            if (DataGridView2[25, i].Value != null && DataGridView2[25, i].Value.ToString() != "")
                            {
                                ObjTransaction.SubTotal__IT_SubTotal = Convert.ToDouble(DataGridView2[25, i].Value.ToString());
                            }
                            ObjInvoice.InvoiceItemDetail.Add(ObjTransaction);
                        
 
                    }

                }

                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Sets Print Preview from the PrintPreview key of the JobworkOutNew INI section; any value
        /// other than "T" or "F", including the empty default, leaves the box as it is.
        /// </summary>
        public void Fill_PrintPreview_CheckBox()
        {
            try
            {
                string tempPrintPreview = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "JobworkOutNew", "PrintPreview", "");
                if (tempPrintPreview == "T")
                {
                    chkPrintPreview.Checked = true;
                }
                else if (tempPrintPreview == "F")
                {
                    chkPrintPreview.Checked = false;
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Refills the hidden account combo with the accounts that ReadAccountAll returns for the
        /// JobIn setting. Choosing the first item by its text selects it, which fires
        /// cmbsales_SelectedIndexChanged and so sets the prefix and the next job number. With no
        /// accounts nothing is selected, and the account cast in Set_DataObject throws at save
        /// time.
        /// </summary>
        public void fill_comboSales()
        {
            try
            {


                cmbsales.Items.Clear();
                // This local Flag hides the class field of the same name.
                String Flag = "0";
                Flag = Program.oGlobal.JobIn.ToString();
                List<ABM6_Account.Account> lstSls = new List<ABM6_Account.Account>();
                lstSls = Program.ObjAccountDL.ReadAccountAll(Flag.ToString());
                if (lstSls.Count > 0)
                {
                    for (int i = 0; i < lstSls.Count; i++)
                    {
                        cmbsales.Items.Add(new Weldano.AmisysItem(lstSls[i].Name__AM_AccName.ToString(), lstSls[i].Id__AM_AccId, lstSls[i].AccDetails.ContactPerson1__AD_CtPerson1, 0.0));

                    }
                    if (cmbsales.Items.Count > 0)
                    {
                        cmbsales.Text = cmbsales.Items[0].ToString();
                    }
                }
            }

            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// cmbYN is not cleared before the items are added, so every call appends another "Y" and
        /// "N".
        /// </summary>
        public void Clear_Controls()
        {
            try
            {
                // The theme helper clears the form's controls first; the lines below then put back
                // the suffix and the contents of the account, Y/N and unit combos.
                Weldano.AmiTheme.ClearFormControls(this);
                alstWorker.Clear();
                txtSuffix.Text = "P1";
                // Refilling the account combo also reloads the prefix and the next job number
                // through its selection handler.
                fill_comboSales();
                cmbYN.Items.Add("Y");
                cmbYN.Items.Add("N");
                cmbYN.Text = cmbYN.Items[0].ToString();
                // cmbUnit is cleared first, so it always holds exactly "Pcs" and "Mtrs", with
                // "Pcs" selected.
                cmbUnit.Items.Clear();
                cmbUnit.Items.Add("Pcs");
                cmbUnit.Items.Add("Mtrs");
                cmbUnit.Text = cmbUnit.Items[0].ToString();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Applies the theme and the user rights; the first Activated call repeats both and then
        /// does the rest of the setup.
        /// </summary>
        private void frmJobworkInUnstichedNewForBELSAREX_Load(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteFormLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                Weldano.AmiTheme.ApplyTheme(this);
                Program.oGlobal.UserStatus(this, Program.LstUserRights);
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Starts a new job-in from a job-out. The job-out header fills the worker, the job-out
        /// number and date boxes, the preselected item and the remarks. RefId becomes the job-out
        /// Id, and Fillgv(Id, 0) lists its lines in the upper grid.
        /// </summary>
        public void Fill_DirectData_FromJobworkOut(Int64 Id)
        {
            try
            {
                List<ABM6_Invoice.Defination.Jobwork> LstAgainstInvoice = new List<ABM6_Invoice.Defination.Jobwork>();
                // This local ObjInvoice hides the field, so the class's ObjInvoice is not replaced
                // here and Set_DataObject later fills the object it already holds.
                ABM6_Invoice.Defination.Jobwork ObjInvoice = new ABM6_Invoice.Defination.Jobwork();
                ObjInvoice = ObjJobworkDL.Read_JobworkInUnstitchedNew_BELSAREX(Id);
                // RefId is what Set_DataObject saves as the link to this job-out.
                RefId = Id;
                alstWorker.SelId = int.Parse(ObjInvoice.CustomerId__IM_CustId.ToString());
                alstWorker.SelText = ObjInvoice.CustName.ToString();
                dtpjobworkOut.Value = ObjInvoice.Date__IM_Date;
                txtsuffixJo.Text = ObjInvoice.Suffix__IM_Suffix.ToString();
                txtInvoiceNumJo.Text = ObjInvoice.InvoiceNumber__IM_InvoiceNo.ToString();
                txtInvNojo.Text = ObjInvoice.InvNo__IM_InvNo.ToString();
                txtprefixji.Text = ObjInvoice.Prefix__IM_Prefix.ToString();
                // The job-out's HasteId and HasteName preselect the item for the first line;
                // clear_ControlGrid clears that choice again after each Add.
                alstItem.SelId = ObjInvoice.HasteId__IM_HasteId;
                alstItem.SelText = ObjInvoice.HasteName;
                txtRemarks.Text = ObjInvoice.Remarks1__IM_Remarks1.ToString();
                
              

                // Note3 "T" ticks Stock, so new lines get "Y" in column 5; any other value unticks
                // it.
                if (ObjInvoice.Note3__IM_Note3 == "T")
                {
                    chkStockIn.Checked = true;

                }
                else
                {
                    chkStockIn.Checked = false;
                }
              
                // EditId 0 because no job-in exists yet.
                Fillgv(Id, 0);
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Lists the item groups in cmbgrp; alstItem_ShowList uses the selected group's Value to
        /// fetch items.
        /// </summary>
        public void Fill_ComboItemGrp()
        {
            try
            {
                List<ABM6_Item.ItemGroup> lsItemGrp = new List<ABM6_Item.ItemGroup>();
                lsItemGrp = Program.ObjItemDL.ComboItemGroup();
                cmbgrp.Items.Clear();
                String Id = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "JobworkInNew", "ItemGroupId", "10100002");
                if (lsItemGrp.Count > 0)
                {
                    for (int i = 0; i < lsItemGrp.Count; i++)
                    {
                        cmbgrp.Items.Add(new Weldano.AmisysItem(lsItemGrp[i].Name__IM_ItemName.ToString(), lsItemGrp[i].Id__IM_ItemId));
                        
                    }
                    // Selects the second group; with only one group the index is out of range and
                    // the catch reports it.
                    cmbgrp.Text = cmbgrp.Items[1].ToString();

                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Rebuilds both grids' columns from the named layouts "JobworkInUnstichedNew" (upper grid,
        /// job-out lines) and "JobworkPcsInUnstichedNew" (lower grid, received lines). Clearing the
        /// columns also drops any rows, and every column index used elsewhere in this form refers
        /// to these layouts.
        /// </summary>
        public void AddColumns()
        {
            try
            {
                blnGridChanged = false;
                dataGridView1.Columns.Clear();
                dataGridView1.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
                Weldano.AmiGridView.SetGridViewList("JobworkInUnstichedNew", ref dataGridView1);
                blnGridChanged = true;

                DataGridView2.Columns.Clear();
                DataGridView2.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
                Weldano.AmiGridView.SetGridViewList("JobworkPcsInUnstichedNew", ref DataGridView2);
                blnGridChanged = true;
            }

            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Validates, builds and saves the job-in, then offers to print. The checks run in this
        /// order: the date against the license, a non-empty non-zero job number, no duplicate
        /// number (EditId keeps the record itself from matching), and at least one line after
        /// Set_DataObject. New and Edit call the same save method with SaveFlag and WhereCondition
        /// set. On success the controls are cleared and the form closes; on failure the print
        /// prompt is skipped.
        /// </summary>
        private void btnSave_Click(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.  SaveFlag : " + SaveFlag);
                // Receives the save result, which is passed on to Direct_Print_AfterSave as the
                // record Id.
                Int64 val = 0;

                string tempPrintFlag = "T";
                string tempMsg = "";
                if (!(LorraTor.MyString.Validate_Date_License(dtpDate.Value, ref tempMsg)))
                {
                    MessageBox.Show(tempMsg, "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    dtpDate.Focus();
                    return;
                }
                var lstInvoice = new List<ABM6_Invoice.Defination.Invoice>();
                // An empty box or "0" counts as no job number; txtInvNo_KeyPress already limits
                // the box to digits and backspace.
                if (txtInvNo.Text == "" || txtInvNo.Text == "0")
                {
                    MessageBox.Show("Enter JobNo ");
                    txtInvNo.Focus();
                    return;
                    
                }
               
              // The duplicate check takes the formatted number, the prefix, the suffix and the
              // to-suffix.
              if (ObjJobworkDL.Check_Invoice_Duplication(txtInvoiceNo.Text.ToString(),
                txtPrefix.Text.ToString(), txtSuffix.Text.ToString(), txtInvSuffix.Text.ToString(),"",EditId) == true)
                {
                    MessageBox.Show("This Jobwork No Is alredy exist", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    txtInvNo.Focus();
                    return;
                }
                Set_DataObject();

                // Set_DataObject skips rows not marked "I" and the totals row, so an empty list
                // means no lines were added.
                if (ObjInvoice.InvoiceItemDetail.Count == 0)
                {
                    MessageBox.Show("You can not save this Record.. Enter First JobIn Pcs", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    dataGridView1.Focus();
                    return;
                }

                if (SaveFlag == "New")
                {
                    ObjInvoice.SaveFlag = "New";
                    ObjInvoice.WhereCondition = "";
                    val = ObjJobworkDL.SaveToJobInUnstiched_BELSAREX(ObjInvoice);
                    if (val > 0)
                    {
                        
                        LogMessage = "Record Saved Succesfully ";
                        MessageBox.Show(LogMessage, "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        Program.oGlobal.objLog.WriteLog(LogMessage);
                        Clear_Controls();
                        this.Close();
                    }
                    else
                    {
                        LogMessage = "Record Not Saved ";
                        MessageBox.Show(LogMessage, "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        Program.oGlobal.objLog.WriteLog(LogMessage);
                        tempPrintFlag = "F";
                    }
                }
                else if (SaveFlag == "Edit")
                {
                    // ItemId and EditId both take the record's Id before the update.
                    ItemId = Convert.ToInt64(ObjInvoice.Id__IM_Id);
                    EditId = Convert.ToInt64(ObjInvoice.Id__IM_Id);
                    ObjInvoice.SaveFlag = "Edit";
                    // The update is limited to the row with this IM_Id.
                    ObjInvoice.WhereCondition = "IM_Id=" + ObjInvoice.Id__IM_Id;
                    val = ObjJobworkDL.SaveToJobInUnstiched_BELSAREX(ObjInvoice);
                    if (val > 1)
                    {

                        LogMessage = "Record Update Successfully.";
                        MessageBox.Show(LogMessage, "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        Program.oGlobal.objLog.WriteLog(LogMessage);
                        Clear_Controls();
                        this.Close();


                    }
                    else
                    {
                        LogMessage = "Record is not Updated ";
                        MessageBox.Show(LogMessage, "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        Program.oGlobal.objLog.WriteLog(LogMessage);
                        tempPrintFlag = "F";
                    }
                }

                // The INI value is read only when the save did not fail, so an "F" set by a failed
                // save skips the print prompt.
                if (tempPrintFlag != "F")
                {
                    tempPrintFlag = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "JobworkInNew", "PrintFlag", "F");
                }
                if (tempPrintFlag != "F")
                {
                    // Yes prints the record, using the save result as its Id.
                    switch (MessageBox.Show("Do you Want To Print ", "Print", MessageBoxButtons.YesNo, MessageBoxIcon.Question))
                    {
                        case DialogResult.Yes:
                            Direct_Print_AfterSave(val, tempPrintFlag);
                            break;
                        case DialogResult.No:
                            break;
                    }
                }

                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }

        /// <summary>
        /// Prints the saved job-in with the JobInProcess.rpt report. It first calls
        /// Delete_rpt_invoice, then inserts the job-in with the given Id into the report data. The
        /// report is either sent straight to the printer or opened in the viewer, depending on
        /// Print Preview, and its first parameter is the machine id.
        /// </summary>
        public void Direct_Print_AfterSave(Int64 Id, String PrintFlag)
        {
            try
            {
                String InvCopyReq = "";
                String rptName = "";
                int val = ObjJobworkDL.Delete_rpt_invoice();
                InvCopyReq = INIAccess.INIRead(Program.oGlobal.CompanyIni, "ChallanList", "InvTypeOption", "");
                Originaldup = "Original";
                ABM6_Invoice.Defination.Invoice tmpInvoice = new ABM6_Invoice.Defination.Invoice();
                char tmpOriDupFlag = 'Y';
                // The PrintFlag argument is replaced here, so the insert always gets "Jobwork In",
                // whatever the caller passed.
                PrintFlag = "Jobwork In";
                string tmpPrefix = txtPrefix.Text;
                ObjJobworkDL.InsertData_FromJobworkIn_Torpt_invoice(Id,PrintFlag, tmpOriDupFlag, tmpPrefix);

                var frm = new ABM_6.Reports.Master.rptViewerCustomer();
                frm.ReportName = "JobInProcess.rpt";
                rptName = "JobInProcess.rpt";
                frm.ReportPath = Program.oGlobal.RptPath;
                frm.ParameterFieldCount = 3;
                // Only the first of the ten slots is filled; the count passed with it is 3.
                string[] ItemCodes = { Program.oGlobal.MacId.ToString(), null, null, null, null, null, null, null, null, null };

                if (chkPrintPreview.Checked == false)
                {
                    // Without preview the report goes straight to the printer; with preview the
                    // viewer gets the machine id as its first item and is shown.
                    ABM_6.Reports.Master.rptViewerCustomer.MyDirect_PrintToPrinter(rptName, Program.oGlobal.RptPath, 3, ItemCodes);
                }
                else if (chkPrintPreview.Checked == true)
                {
                    frm.item[0] = Program.oGlobal.MacId.ToString();
                    frm.Show();
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }

        /// <summary>
        /// Asks before closing; No returns and leaves the form open.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            try
            {
                System.Windows.Forms.DialogResult d =
                MessageBox.Show("Do You want to Close  ", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                switch (d)
                {
                    case System.Windows.Forms.DialogResult.No: return;
                    case System.Windows.Forms.DialogResult.Yes: break;
                }
                // Close runs for every mode on Yes; the second Close for Edit or View repeats it.
                this.Close();
                if (SaveFlag == "Edit" || SaveFlag == "View")
                {
                    Close();
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Recomputes the formatted job number each time the digits change, treating an empty box
        /// as 0. Text that is not a number, such as pasted letters, makes Convert throw, and the
        /// catch reports it.
        /// </summary>
        private void txtInvNo_TextChanged(object sender, EventArgs e)
        {
            try
            {
                int invoicenumber = 0;
                
               if (txtInvNo.Text.Length > 0)
                {
                    invoicenumber = Convert.ToInt32(txtInvNo.Text);
                }
                txtInvoiceNo.Text = ObjJobworkDL.GetInvoiceNumber(Convert.ToInt64(invoicenumber));
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtNoOfBales_Enter(object sender, EventArgs e)
        {
            try
            {
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// With KeyPreview on, Enter in any control is turned into Tab, so the user moves from
        /// field to field with Enter.
        /// </summary>
        private void frmJobworkInUnstichedNewForBELSAREX_KeyPress(object sender, KeyPressEventArgs e)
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
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Applies the same Enter-to-Tab behaviour to key presses raised by the worker list.
        /// </summary>
        private void alstWorker_KeyPress(object sender, KeyPressEventArgs e)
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
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Set on the first activation so that later activations skip the setup.
        /// </summary>
        private bool blnActivated = false;
        /// <summary>
        /// Runs on the first activation only. It resets the controls and grid columns, so
        /// switching away and back leaves anything filled before in place.
        /// </summary>
        private void frmJobworkInUnstichedNewForBELSAREX_Activated(object sender, EventArgs e)
        {
            try
            {
                if (blnActivated)
                {
                    return;
                }
                blnActivated = true;

                Program.oGlobal.objLog.WriteFormLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                Weldano.AmiTheme.ApplyTheme(this);
                Program.oGlobal.UserStatus(this, Program.LstUserRights);
                // Esc triggers btnCancel through CancelButton, which asks before closing.
                this.CancelButton = btnCancel;
                // Clear_Controls and then AddColumns reset the boxes and rebuild both grids, so
                // any rows loaded into the grids before this first activation are lost.
                Clear_Controls();
                AddColumns();
                if (SaveFlag == "New")
                {
                    alstWorker.Focus();

                }
                else
                {

                }
                if (ClearFlag == "T")
                {
                    btnSave.Enabled = false;
                }
                // Here PrintPreview is read from the JobworkInNew section with "T" as the default;
                // any other value leaves the box unchanged.
                string temp = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "JobworkInNew", "PrintPreview", "T");
                if (temp == "T")
                {
                    chkPrintPreview.Checked = true;
                }
                else if (temp == "F")
                {
                    chkPrintPreview.Checked = false;
                }

                // The groups are filled before clear_ControlGrid, which sets every line box to "0"
                // and joboutrow to -1.
                Fill_ComboItemGrp();
                clear_ControlGrid();
                this.dataGridView1.Focus();
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   End.");

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void alstCustomer_Load(object sender, EventArgs e)
        {

        }

        private void txtP_TextChanged(object sender, EventArgs e)
        {

        }

        private void txtTotal_TextChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Takes the prefix from the selected account's Text2, asks for the next number for that
        /// prefix and formats it. Setting txtInvNo.Text already fires txtInvNo_TextChanged, which
        /// sets txtInvoiceNo from the same number, and the last line sets it again.
        /// </summary>
        private void cmbsales_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                txtPrefix.Text = ((Weldano.AmisysItem)cmbsales.SelectedItem).Text2.ToString();
                string Opr = txtPrefix.Text;
                    txtInvNo.Text = Convert.ToString(ObjJobworkDL.GetInvNoTypeWise(Opr));

                Int32 tmpInvNo = Convert.ToInt32(txtInvNo.Text.ToString());
                txtInvoiceNo.Text = ObjJobworkDL.GetInvoiceNumber(tmpInvNo);
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void label16_Click(object sender, EventArgs e)
        {

        }

        private void label12_Click(object sender, EventArgs e)
        {

        }

 
     
        private void gbContainer_Enter(object sender, EventArgs e)
        {

        }



        private void label2_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Accepts only 0 to 9 and backspace (8); with MaxLength 5 the number always fits in an
        /// int.
        /// </summary>
        private void txtInvNo_KeyPress(object sender, KeyPressEventArgs e)
        {
            if ((e.KeyChar < '0' || e.KeyChar > '9') && e.KeyChar != 8)
            {
                e.Handled = true; return;
            }
            e.Handled = false;
        }

        /// <summary>
        /// Accepts digits, backspace (8) and '.' (46), without limiting how many dots are typed;
        /// every other key press is swallowed.
        /// </summary>
        public void CheckKeyDigit(object sender, KeyPressEventArgs e)
        {
            if (!System.Char.IsDigit(e.KeyChar) && Convert.ToInt32(e.KeyChar) != 8 && Convert.ToInt32(e.KeyChar) != 46)
            {
                e.Handled = true;
            }
            else
            {
                e.Handled = false;
            }
        }

        /// <summary>
        /// Refills the upper grid with the job-out lines for job-out Id; EditId is the job-in being
        /// edited, or 0 for a new one. Column layout: 0 SrNo, 1 line Id, 6 and 7 item, 10 "I", 12
        /// Desc1, 13 RMExtra3, 15 and 20 metres given, 17 received, 18 metres left, 19 current
        /// (FreeQty), 21 rate, 22 remark. set_Pending reads columns 20, 17 and 19, and
        /// SetAddItemNew adds each new line's total metres to column 19.
        /// </summary>
        public void Fillgv(Int64 Id,Int64 EditId)
        {
            try
            {
                List<ABM6_Invoice.Defination.JobworkTransaction> lstJobTransactiondetail = new List<ABM6_Invoice.Defination.JobworkTransaction>();
                lstJobTransactiondetail = ObjJobworkDL.Read_Transaction_For_JobOutUnstiched_Direct_BELSAREX(Id, EditId);
                blnGridChanged = false;
                // Existing upper rows are dropped, so metres added to column 19 earlier in this
                // session are gone after a refill.
                dataGridView1.Rows.Clear();
                    for (int i = 0; i < lstJobTransactiondetail.Count; i++)
                    {
                        dataGridView1.Rows.Add();
                        dataGridView1[0, i].Value = lstJobTransactiondetail[i].SrNo__IT_SrNo.ToString();
                        dataGridView1[1, i].Value = lstJobTransactiondetail[i].Id__IT_Id.ToString();
                        dataGridView1[6, i].Value = lstJobTransactiondetail[i].ItemId__IT_ItemId.ToString();
                        dataGridView1[7, i].Value = lstJobTransactiondetail[i].ItemName.ToString();
                        dataGridView1[10, i].Value = "I";
                        dataGridView1[12, i].Value = lstJobTransactiondetail[i].Desc1__IT_Desc1.ToString();
                        dataGridView1[13, i].Value = lstJobTransactiondetail[i].RMExtra3__IT_RMExtra3.ToString();

                        dataGridView1[15, i].Value = lstJobTransactiondetail[i].Mtrs__IT_Mtrs;

                        dataGridView1[17, i].Value = lstJobTransactiondetail[i].RcvdPcs__IT_RcvdPcs;

                        // Metres minus received, rounded to 2 places: 120 given and 45.5 received
                        // gives 74.5.
                        dataGridView1[18, i].Value = Math.Round(lstJobTransactiondetail[i].Mtrs__IT_Mtrs - lstJobTransactiondetail[i].RcvdPcs__IT_RcvdPcs, 2);
                       
                        // Column 19 starts from FreeQty and grows as lines are added in this form.
                        dataGridView1[19, i].Value = lstJobTransactiondetail[i].FreeQty__IT_FreeQty;
                        dataGridView1[20, i].Value = lstJobTransactiondetail[i].Mtrs__IT_Mtrs;
                        dataGridView1[21, i].Value = lstJobTransactiondetail[i].Rate__IT_Rate;
                        dataGridView1[22, i].Value = lstJobTransactiondetail[i].Remark1__IT_Remark1;
                    }

                blnGridChanged = true;
            }

            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }

        /// <summary>
        /// Refills the lower grid with the saved received lines of job-in Id, using the same
        /// columns that Set_DataObject reads back. Column 14, the upper-grid row index, is left
        /// empty, so editing or deleting one of these lines finds its job-out row by matching
        /// columns instead.
        /// </summary>
        public void Fillgv_Edit(Int64 Id)
        {
            try
            {
                List<ABM6_Invoice.Defination.JobworkTransaction> lstJobTransactiondetail = new List<ABM6_Invoice.Defination.JobworkTransaction>();
                lstJobTransactiondetail = ObjJobworkDL.Read_Transaction_For_JobInUnstiched_BELSAREX(Id);
                
                blnGridChanged = false;
                // Existing lower lines are dropped before the reload.
                DataGridView2.Rows.Clear();
                for (int i = 0; i < lstJobTransactiondetail.Count; i++)
                {
                    DataGridView2.Rows.Add();
                    DataGridView2[0, i].Value = lstJobTransactiondetail[i].SrNo__IT_SrNo.ToString();
                    DataGridView2[1, i].Value = lstJobTransactiondetail[i].RefId__IT_refId.ToString();
                    DataGridView2[2, i].Value = lstJobTransactiondetail[i].Flag__IT_Flag.ToString();
                    DataGridView2[3, i].Value = lstJobTransactiondetail[i].MRP__IT_MRP.ToString();
                    DataGridView2[4, i].Value = lstJobTransactiondetail[i].RMExtra3__IT_RMExtra3.ToString();
                    DataGridView2[5, i].Value = lstJobTransactiondetail[i].Extra3__IT_Extra3.ToString();
                    DataGridView2[6, i].Value = lstJobTransactiondetail[i].RMItemId__IT_RMItemId.ToString();
                    DataGridView2[7, i].Value = lstJobTransactiondetail[i].RMName.ToString();
                    DataGridView2[8, i].Value = lstJobTransactiondetail[i].ItemId__IT_ItemId.ToString();                    
                    DataGridView2[9, i].Value = lstJobTransactiondetail[i].ItemName.ToString();
                    DataGridView2[10, i].Value = "I";
                    DataGridView2[11, i].Value = lstJobTransactiondetail[i].Remark1__IT_Remark1.ToString();
                    DataGridView2[12, i].Value = lstJobTransactiondetail[i].Desc1__IT_Desc1.ToString();
                    DataGridView2[13, i].Value = lstJobTransactiondetail[i].Extra4__IT_Extra4.ToString();
                    DataGridView2[16, i].Value = lstJobTransactiondetail[i].Pcs__IT_Pcs.ToString();
                    DataGridView2[15, i].Value = lstJobTransactiondetail[i].RateType__IT_RateType.ToString();
                    DataGridView2[17, i].Value = lstJobTransactiondetail[i].DamagedPCS__IT_DamagedPCS.ToString();
                    DataGridView2[18, i].Value = lstJobTransactiondetail[i].Cut__IT_Cut.ToString();
                    // Used metres are not stored, so they are rebuilt as (pcs + damaged pcs) ×
                    // cut: (10 + 2) × 5.5 = 66.
                    double temp = (lstJobTransactiondetail[i].Pcs__IT_Pcs + lstJobTransactiondetail[i].DamagedPCS__IT_DamagedPCS) * lstJobTransactiondetail[i].Cut__IT_Cut;
                    DataGridView2[19, i].Value = temp.ToString();
                    DataGridView2[20, i].Value = lstJobTransactiondetail[i].RcvdPcs__IT_RcvdPcs.ToString();
                    DataGridView2[21, i].Value = lstJobTransactiondetail[i].SortedPcs__IT_SortedPcs.ToString();
                    DataGridView2[22, i].Value = lstJobTransactiondetail[i].Packing__IT_Packing.ToString();
                    DataGridView2[23, i].Value = lstJobTransactiondetail[i].Mtrs__IT_Mtrs.ToString();
                    DataGridView2[24, i].Value = lstJobTransactiondetail[i].Rate__IT_Rate.ToString();
                    DataGridView2[25, i].Value = lstJobTransactiondetail[i].SubTotal__IT_SubTotal.ToString();
                }

                blnGridChanged = true;
            }

            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }

        /// <summary>
        /// Totals columns 4 to 8 of the upper grid over every row but the last and writes the sums
        /// into the last row. When a row's columns 7 and 8 together exceed its column 6, both are
        /// reset to "0", but the sums still include the values read before the reset. Example: 6
        /// and 5 against 10 gives 11, so both cells become "0".
        /// </summary>
        public void Grid_Calculate()
        {
            int Count = dataGridView1.Rows.Count - 1;
            double InvQty = 0;
            double Mtrs = 0;
            double freeQty = 0;
            double used = 0;
            double diffMtrs = 0;
            for (int i = 0; i < Count; i++)
            {
                double kgs = Convert.ToDouble(dataGridView1[4, i].Value.ToString());                
                double mtrs = Convert.ToDouble(dataGridView1[5, i].Value.ToString());
                double InvQty1 = Convert.ToDouble(dataGridView1[6, i].Value.ToString());                
                double freeqty = 0;
                double diffmtrs = 0;
                if (dataGridView1[7,i].Value != null && dataGridView1[7, i].Value.ToString() != "")
                {
                    freeqty = Convert.ToDouble(dataGridView1[7, i].Value.ToString());
                }

                if (dataGridView1[8, i].Value != null && dataGridView1[8, i].Value.ToString() != "")
                {
                    diffmtrs = Convert.ToDouble(dataGridView1[8, i].Value.ToString());
                }
               
                double totalqty = freeqty + diffmtrs;
                if(totalqty > InvQty1)
                {
                    dataGridView1[7, i].Value = "0";
                    dataGridView1[8, i].Value = "0";
                }
                Mtrs += kgs;
                InvQty += mtrs;
                freeQty += InvQty1;
                used += freeqty;
                diffMtrs += diffmtrs;
            }
            dataGridView1[4, Count].Value = Mtrs;
            dataGridView1[5, Count].Value = InvQty;
            dataGridView1[6, Count].Value = freeQty;

            dataGridView1[7, Count].Value = used;
            dataGridView1[8, Count].Value = diffMtrs;
            
            
        }

        /// <summary>
        /// The metre and piece boxes share KeyPressValidation: digits, backspace and a single
        /// decimal point.
        /// </summary>
        private void txtPcsIn_KeyPress(object sender, KeyPressEventArgs e)
        {
            KeyPressValidation(ref txtPcsIn, e);
        }

        private void txtdamagedIn_KeyPress(object sender, KeyPressEventArgs e)
        {
            KeyPressValidation(ref txtdamagedIn, e);
        }

        private void txtsorted_KeyPress(object sender, KeyPressEventArgs e)
        {
            KeyPressValidation(ref txtUsedmtrs, e);
        }

        private void txtDamagedMtrs_KeyPress(object sender, KeyPressEventArgs e)
        {
            KeyPressValidation(ref txtdamagedIn, e);
        }

        private void txtRate_KeyPress_1(object sender, KeyPressEventArgs e)
        {
            KeyPressValidation(ref txtrate, e);
        }

        private void txtCut_KeyPress(object sender, KeyPressEventArgs e)
        {
            KeyPressValidation(ref txtCut, e);
        }

        /// <summary>
        /// Adds or updates one received line. It needs an item, a non-zero total, and a total no
        /// greater than the pending metres of the chosen job-out row; for example, with 64.5
        /// pending a total of 70.5 is refused. SetAddItemNew then writes the line,
        /// Calculate_BillTotal refreshes the totals row, clear_ControlGrid empties the entry boxes,
        /// and the button returns to Add mode.
        /// </summary>
        private void btnAdd_Click(object sender, EventArgs e)
        {
            try
            {
                if (alstItem.SelId == 0)
                {
                    MessageBox.Show("Enter item First", "Message", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    txtPcsIn.Focus();
                    return;
                }

                double totalmtrs;
                double tmpPendingmtrs;
                totalmtrs = 0;
                tmpPendingmtrs = 0;
                if (txtTotalUsedMtrs.Text != null && txtTotalUsedMtrs.Text.ToString() != "")
                {
                    totalmtrs = Double.Parse(txtTotalUsedMtrs.Text.ToString());
                }
                if (txtPendingMtrs.Text != null && txtPendingMtrs.Text.ToString() != "")
                {
                    tmpPendingmtrs = Double.Parse(txtPendingMtrs.Text.ToString());
                }
                if (totalmtrs == 0)
                {
                    MessageBox.Show("You can Not Add ...Add Pcs or Mtrs ");
                    txtPcsIn.Focus();
                    return;
                }
                // With no job-out row chosen, pending is 0, so any positive total is refused here;
                // this keeps SetAddItemNew from reading row -1.
                if (totalmtrs > tmpPendingmtrs)
                {
                    MessageBox.Show("You can Not Add ... " + Environment.NewLine + "Your Pending Mtrs is less then Total Mtrs", "Message", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }
                  
                SetAddItemNew();
                Calculate_BillTotal();
                clear_ControlGrid();
                alstItem.Focus();

                btnAdd.Text = "&Add";

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Shows the duplicate-item question; either answer just ends the method.
        /// </summary>
        public void Duplicate_ItemEntry()
        {
            try
            {

                System.Windows.Forms.DialogResult d =
                MessageBox.Show("Do You want to allow Duplicate Item ", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                switch (d)
                {
                    case System.Windows.Forms.DialogResult.No: return;
                    case System.Windows.Forms.DialogResult.Yes: break;
                }

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Writes the entry boxes into the lower grid. In Add mode a row is inserted just after the
        /// existing "I" rows, that is before the totals row; in Edit mode row IntRow is
        /// overwritten. The job-out link columns are copied from upper-grid row joboutrow, column
        /// 14 keeps that row index, and the line's total metres are added to the job-out row's
        /// column 19 so that pending shrinks for the next line.
        /// </summary>
        public void SetAddItemNew()
        {
            try
            {
                String tmpflagDuplicate = "F";

                int i = DataGridView2.Rows.Count;
                for (var rowNo = 0; rowNo < i; rowNo++)
                {
                    if (DataGridView2[10, rowNo].Value != null)
                    {
                        if (DataGridView2[10, rowNo].Value.ToString() == "I")
                        {
                            if (DataGridView2[24, rowNo].Value.ToString() == alstItem.SelId.ToString())
                            {
                                tmpflagDuplicate = "T";
                            }
                        }
                    }

                }
                // When a duplicate is found the user decides; No returns before any row is
                // written.
                if (tmpflagDuplicate.ToString() == "T")
                {

                    System.Windows.Forms.DialogResult d =
                    MessageBox.Show("Do You want to allow Duplicate Item ", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    switch (d)
                    {
                        case System.Windows.Forms.DialogResult.No:
                            alstItem.Focus();
                            return;
                        case System.Windows.Forms.DialogResult.Yes: break;
                    }

                }

                // Empty pieces become "0", so the pieces cell holds a number.
                if (txtPcsIn.Text.ToString() == "")
                {

                    txtPcsIn.Text = "0";
                }







                // RowIndex ends as the number of "I" rows, which is the position just before the
                // totals row.
                int RowIndex = 0;

                if (DataGridView2.Rows.Count != 0)
                {
                    for (int k = 0; k < DataGridView2.Rows.Count; k++)
                    {
                        if (DataGridView2[10, k].Value != null && DataGridView2[10, k].Value.ToString() != "")
                        {
                            if (DataGridView2[10, k].Value.ToString() == "I")
                            {
                                RowIndex = RowIndex + 1;
                            }
                        }
                    }
                }
                // btnAdd shows "Edit" after Fill_Controls_From_GridView, and then the existing row
                // is reused instead of a new one being inserted.
                if (btnAdd.Text != "Edit")
                {
                    DataGridView2.Rows.Insert(RowIndex, 1);
                }
                else
                {
                    RowIndex = IntRow;


                }


                DataGridView2[0, RowIndex].Value = RowIndex + 1;

                // The link to the job-out line: upper columns 1 (Id), 0 (SrNo) and 21 (rate) go to
                // 1, 2 and 3, columns 6 and 7 (item) to 6 and 7, 12 to 12 and 13 to 4.
                // Fill_Controls_From_GridView and Delete_RowFrom_ItemGridView match on these
                // columns when column 14 is empty.
                DataGridView2[1, RowIndex].Value = dataGridView1[1, joboutrow].Value.ToString();
                DataGridView2[2, RowIndex].Value = dataGridView1[0, joboutrow].Value.ToString();
                DataGridView2[3, RowIndex].Value = dataGridView1[21, joboutrow].Value.ToString();
                DataGridView2[6, RowIndex].Value = dataGridView1[6, joboutrow].Value.ToString();
                DataGridView2[7, RowIndex].Value = dataGridView1[7, joboutrow].Value.ToString();
                DataGridView2[12, RowIndex].Value = dataGridView1[12, joboutrow].Value.ToString();
                DataGridView2[4, RowIndex].Value = dataGridView1[13, joboutrow].Value.ToString();
                DataGridView2[10, RowIndex].Value = "I";
                // Column 5 is "Y" or "N" from the Stock box; Set_DataObject sets the stock
                // quantity only for "Y".
                if (chkStockIn.Checked)
                {
                    DataGridView2[5, RowIndex].Value = "Y";

                }
                else
                {
                    DataGridView2[5, RowIndex].Value = "N";
                }
                DataGridView2[8, RowIndex].Value = alstItem.SelId;
                DataGridView2[9, RowIndex].Value = alstItem.SelText.ToString();
                DataGridView2[11, RowIndex].Value = txtTraRemarks.Text;
                DataGridView2[13, RowIndex].Value = cmbYN.Text.ToString();
                // Stores the upper-grid row index, so edit and delete can go to the job-out row
                // directly.
                DataGridView2[14, RowIndex].Value = joboutrow.ToString();
                // Unit "Pcs" is stored as "P", and anything else as "M".
                if(cmbUnit.Text == "Pcs")
                {
                    DataGridView2[15, RowIndex].Value = "P";
                }
                else
                {
                    DataGridView2[15, RowIndex].Value = "M";
                }
                DataGridView2[16, RowIndex].Value = txtPcsIn.Text.ToString();
                DataGridView2[17, RowIndex].Value = txtdamagedIn.Text.ToString();
                DataGridView2[18, RowIndex].Value = txtCut.Text.ToString();
                DataGridView2[19, RowIndex].Value = txtUsedmtrs.Text.ToString();
                DataGridView2[20, RowIndex].Value = txtReturmNtrs.Text.ToString();
                DataGridView2[21, RowIndex].Value = txtDamagedMtrs.Text.ToString();
                DataGridView2[22, RowIndex].Value = txtFaint.Text.ToString();
                DataGridView2[23, RowIndex].Value = txtTotalUsedMtrs.Text.ToString();
                DataGridView2[24, RowIndex].Value = txtrate.Text.ToString();
                double tempPcs;
                double tempRate;
                double subtotal;
                tempPcs = 0;
                tempRate = 0;
                subtotal = 0;
                if (txtPcsIn.Text != null && txtPcsIn.Text.ToString() != "")
                {
                    tempPcs = Double.Parse(txtPcsIn.Text.ToString());
                }
                if (txtrate.Text != null && txtrate.Text.ToString() != "")
                {
                    tempRate = Double.Parse(txtrate.Text.ToString());
                }
                // The subtotal is rate × pieces, rounded to 2 places: 10 pieces at 12.5 give 125.
                // Damaged pieces are not included.
                subtotal = tempRate * tempPcs;
                subtotal = Math.Round(subtotal, 2);
                DataGridView2[25, RowIndex].Value = subtotal.ToString();

                DataGridView2.CurrentCell = DataGridView2[0, RowIndex];
                    // Adds this line's total metres to the job-out row's current metres. For an
                    // edit, Fill_Controls_From_GridView has already taken the old total off, so
                    // the row ends up with the new value.
                    double tmpUsedMtrs = 0;
                    if (dataGridView1[19, joboutrow].Value != null && dataGridView1[19, joboutrow].Value.ToString() != "")
                    {
                        tmpUsedMtrs = Convert.ToDouble(dataGridView1[19, joboutrow].Value.ToString());
                    }

                    tmpUsedMtrs = tmpUsedMtrs + Convert.ToDouble(txtTotalUsedMtrs.Text.ToString());
                    dataGridView1[19, joboutrow].Value = tmpUsedMtrs.ToString();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        public void SetAddItemEdit()
        {
            try
            {
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Resets the line entry boxes to "0" and the job-out selection to -1. Setting the metre
        /// boxes fires their TextChanged handlers, so pending and total metres are recalculated as
        /// part of the reset.
        /// </summary>
        public void clear_ControlGrid()
        {
            try
            {
                // The item is cleared too, so the next line needs a new item choice; btnAdd_Click
                // refuses an item id of 0.
                alstItem.SelId = 0;
                alstItem.SelText = "";
                txtPcsIn.Text = "0";
                txtdamagedIn.Text = "0";
                txtUsedmtrs.Text = "0";
                txtrate.Text = "0";
                txtCut.Text = "0";
                txtReturmNtrs.Text = "0";
                txtDamagedMtrs.Text = "0";

                
                txtGivenMtrs.Text = "0";
                txtRcvdMtrs.Text = "0";
                txtCurrentMtrs.Text = "0";
                txtPendingMtrs.Text = "0";
                txtFaint.Text = "0";
                joboutrow = -1;
                txtTraRemarks.Text = "";

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        


        /// <summary>
        /// Runs when the item list opens. It places the popup relative to gbContainer and fills it
        /// with the items of the selected group; with no items it shows a message, and the list
        /// keeps what it had.
        /// </summary>
        private void alstItem_ShowList()
        {
            try
            {
                alstItem.X_Axis = gbContainer.Location.X + 500;
                alstItem.Y_Axis = gbContainer.Location.Y + 5;
                alstItem.W_Width = 300;
                alstItem.H_Height = 400;
                ABM6_Item.Item ObjItem = new ABM6_Item.Item();
                // The selected group's Value is passed as the condition; with no group selected
                // the cast throws and the catch reports it.
                String strCondition = ((Weldano.AmisysItem)cmbgrp.SelectedItem).Value.ToString();
                List<ABM6_Item.Item> lstItemDetail = new List<ABM6_Item.Item>();
                lstItemDetail = Program.ObjItemDL.comboItemNew(strCondition,"I");
                List<Weldano.AmisysItem> lstItem = new List<Weldano.AmisysItem>();
                if (lstItemDetail.Count == 0)
                {
                    MessageBox.Show("Sorry No Item Present...", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                for (int i = 0; i < lstItemDetail.Count; i++)
                {
                    lstItem.Add(new Weldano.AmisysItem(lstItemDetail[i].Name__IM_ItemName, Convert.ToInt32(lstItemDetail[i].Id__IM_ItemId)));

                }
                alstItem.Items = lstItem;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void dataGridView1_DoubleClick(object sender, EventArgs e)
        {
            set_Pending();


        }

        /// <summary>
        /// Makes the upper grid's current row the chosen job-out row and copies its given (column
        /// 20), received (17) and current (19) metres into the boxes, whose TextChanged handlers
        /// recompute pending metres. An empty given cell leaves the previous given value in place,
        /// while empty received or current cells become "0".
        /// </summary>
        public void set_Pending()
        {
            try
            {
                DataGridViewRow dr = new DataGridViewRow();
                dr = dataGridView1.CurrentRow;

                joboutrow = dr.Index;


                if (dataGridView1[20, dr.Index].Value != null && dataGridView1[20, dr.Index].Value.ToString() != "")
                {
                    txtGivenMtrs.Text = dataGridView1[20, dr.Index].Value.ToString();
                }
                if (dataGridView1[17, dr.Index].Value != null && dataGridView1[17, dr.Index].Value.ToString() != "")
                {
                    txtRcvdMtrs.Text = dataGridView1[17, dr.Index].Value.ToString();
                }
                else
                {
                    txtRcvdMtrs.Text = "0";
                }

                if (dataGridView1[19, dr.Index].Value != null && dataGridView1[19, dr.Index].Value.ToString() != "")
                {
                    txtCurrentMtrs.Text = dataGridView1[19, dr.Index].Value.ToString();
                }
                else
                {
                    txtCurrentMtrs.Text = "0";
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }

        private void txtGivenMtrs_TextChanged(object sender, EventArgs e)
        {
            Calculate_PendingMtrs();
        }

        /// <summary>
        /// Pending = given − received − current, rounded to 2 places; for example 120 − 45.5 − 10 =
        /// 64.5. Empty boxes count as 0, and non-numeric text throws out of the calling TextChanged
        /// handler, since this method has no catch.
        /// </summary>
        public void Calculate_PendingMtrs()
        {
            double Mty = 0;
            double Rcv = 0;
            double cur = 0;
            double snglmt = 0;
            if (txtGivenMtrs.Text != "")
            {
                Mty = Convert.ToDouble(txtGivenMtrs.Text.ToString());
            }
            if (txtRcvdMtrs.Text != "")
            {
                Rcv = Convert.ToDouble(txtRcvdMtrs.Text.ToString());
            }
            if (txtCurrentMtrs.Text != "")
            {
                cur = Convert.ToDouble(txtCurrentMtrs.Text.ToString());
            }
            snglmt = Mty - Rcv - cur;
            snglmt = Math.Round(snglmt, 2);
            txtPendingMtrs.Text = snglmt.ToString();
        }

        private void txtRate_TextChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Pieces and damaged pieces recalculate the metres on every change.
        /// </summary>
        private void txtPcsIn_TextChanged(object sender, EventArgs e)
        {
            Calculate_Mtrs();

        }

        private void txtdamagedIn_TextChanged(object sender, EventArgs e)
        {
            Calculate_Mtrs();

        }

        private void txtsorted_TextChanged(object sender, EventArgs e)
        {

        }

        private void txtCut_TextChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Recomputes the line's metres from the entry boxes, treating empty boxes as 0. With
        /// CalFlag "Cut", used metres = (pcs + damaged pcs) × cut, rounded; with CalFlag "", cut =
        /// used metres ÷ pcs, rounded. Total = used + return + damaged metres + round-off, rounded
        /// to 2 places, and writing it fires txtTotalUsedMtrs_TextChanged. Example: 10 pcs, 2
        /// damaged and a cut of 5.5 give 66 used; with 3 return, 1 damaged and 0.5 round-off the
        /// total is 70.5.
        /// </summary>
        public void Calculate_Mtrs()
        {
            try
            {
                    if (CalcFlag == true)
                    {
                        double Gvnpcs = 0;
                        double Damagedgvn = 0;
                        double UsedCut = 0;
                        double UsedMtrs = 0;
                        double ReturnMtrs = 0;
                            double Damagedmtrs = 0;
                        double TtlUsedMtrs = 0;
                        double faint = 0;
                        double edite = 0;
                        if (txtPcsIn.Text != "")
                        {
                            Gvnpcs = Convert.ToDouble(txtPcsIn.Text.ToString());
                        }
                        if (txtdamagedIn.Text != "")
                        {
                            Damagedgvn = Convert.ToDouble(txtdamagedIn.Text.ToString());
                        }

                        if (txtCut.Text != "")
                        {
                            UsedCut = Convert.ToDouble(txtCut.Text.ToString());
                        }

                        if (txtReturmNtrs.Text != "")
                        {
                            ReturnMtrs = Convert.ToDouble(txtReturmNtrs.Text.ToString());
                        }

                        if (txtDamagedMtrs.Text != "")
                        {
                            Damagedmtrs = Convert.ToDouble(txtDamagedMtrs.Text.ToString());
                        }
                        
                        if (txtFaint.Text != "")
                        {
                            faint = Convert.ToDouble(txtFaint.Text.ToString());
                        }
                        if (txtUsedmtrs.Text != "")
                        {
                            UsedMtrs = Convert.ToDouble(txtUsedmtrs.Text.ToString());
                        }
                        double Totalpcs = Gvnpcs + Damagedgvn;
                        if (CalFlag == "")
                        {
                            // A result that is negative, or NaN from 0 ÷ 0, leaves the Cut box as
                            // it was.
                            UsedCut = UsedMtrs / Gvnpcs;
                            UsedCut = Math.Round(UsedCut, 2);
                            if (UsedCut >= 0)
                            {
                                txtCut.Text =UsedCut.ToString();
                            }
                        }
                       else
                        {
                            UsedMtrs = (Gvnpcs + Damagedgvn) * UsedCut;
                            UsedMtrs = Math.Round(UsedMtrs, 2);
                            // A negative product is not written to Used Mtrs, but the total below
                            // still includes it.
                            if (UsedMtrs >= 0)
                            {
                                txtUsedmtrs.Text = UsedMtrs.ToString();
                            }
                        }
                        TtlUsedMtrs = UsedMtrs + ReturnMtrs + Damagedmtrs + edite;
                        TtlUsedMtrs = TtlUsedMtrs + faint;
                        TtlUsedMtrs = Math.Round(TtlUsedMtrs, 2);
                        txtTotalUsedMtrs.Text = TtlUsedMtrs.ToString();
                        CalFlag = "";
                }
            }
            catch (Exception)
            {
            }

        }

        private void txtDamagedMtrs_TextChanged(object sender, EventArgs e)
        {
            Calculate_Mtrs();
        }

        private void txtReturmNtrs_TextChanged(object sender, EventArgs e)
        {
            Calculate_Mtrs();
        }

        private void CurrentMtrsUsed_TextChanged(object sender, EventArgs e)
        {
            Calculate_PendingMtrs();
        }

        private void txtRcvdMtrs_TextChanged(object sender, EventArgs e)
        {
            Calculate_PendingMtrs();
        }

        /// <summary>
        /// Loads the double-clicked line into the entry boxes, unless another line is already open
        /// for editing.
        /// </summary>
        private void DataGridView2_DoubleClick(object sender, EventArgs e)
        {
            if (btnAdd.Text != "Edit")
            {
                Fill_Controls_From_GridView();
            }
        }

        /// <summary>
        /// Puts the lower grid's current row back into the entry boxes for editing and switches
        /// btnAdd to "Edit". First, the line's total metres (column 23) are taken off its job-out
        /// row's column 19. That row is found through column 14 or, for lines loaded by
        /// Fillgv_Edit, by matching the link columns. set_Pending then selects that job-out row, so
        /// its pending metres include this line again.
        /// </summary>
        public void Fill_Controls_From_GridView()
        {
            try
            {
                btnAdd.Text = "Edit";
                DataGridViewRow dr = new DataGridViewRow();

                dr = DataGridView2.CurrentRow;
                IntRow = dr.Index;
                var tmpCount = DataGridView2.Rows.Count;
                // The last (totals) row is not loaded.
                if ((tmpCount - 1) == IntRow)
                {
                    return;
                }

                // RcvdPcs holds the line's total metres from column 23, the amount SetAddItemNew
                // added to the job-out row.
                double RcvdPcs = Convert.ToDouble(DataGridView2[23, IntRow].Value.ToString());

                int rIndex = -1;
                // Column 14 is set only for lines added in this session, and it holds the
                // upper-grid row index.
                if(DataGridView2[14, IntRow].Value != null && DataGridView2[14, IntRow].Value.ToString() != "")
                {
                    rIndex = Convert.ToInt32(DataGridView2[14, IntRow].Value.ToString());
                }
                double Available = 0;
                if (rIndex >= 0)
                {
                    if (dataGridView1[19, rIndex].Value != null && dataGridView1[19, rIndex].Value.ToString() != "")
                    {
                        Available = Convert.ToDouble(dataGridView1[19, rIndex].Value.ToString());
                    }
                }
                else
                {
                    // The fallback checks every upper row but the last. Id, SrNo, rate, item id,
                    // item name and Desc1 must all be equal, and the last match wins. With no
                    // match, rIndex stays -1, the indexer below throws and the catch reports it.
                    for (int k = 0; k < dataGridView1.Rows.Count - 1; k++)
                    {
                        if (dataGridView1[1, k].Value.ToString() == DataGridView2[1, IntRow].Value.ToString())
                        {
                            if (dataGridView1[0, k].Value.ToString() == DataGridView2[2, IntRow].Value.ToString())
                            {
                                if (dataGridView1[21, k].Value.ToString() == DataGridView2[3, IntRow].Value.ToString())
                                {
                                    if (dataGridView1[6, k].Value.ToString() == DataGridView2[6, IntRow].Value.ToString())
                                    {
                                        if (dataGridView1[7, k].Value.ToString() == DataGridView2[7, IntRow].Value.ToString())
                                        {
                                            if (dataGridView1[12, k].Value.ToString() == DataGridView2[12, IntRow].Value.ToString())
                                            {
                                                rIndex = k;
                                                Available = Convert.ToDouble(dataGridView1[19, rIndex].Value.ToString());
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                // Example: 100 current on the job-out row and a 70.5 line leave 29.5, so pending
                // rises by 70.5 while the line is being edited.
                dataGridView1[19, rIndex].Value = Available - RcvdPcs;
                // Making that cell current lets set_Pending, which reads the current row, pick the
                // same job-out row.
                dataGridView1.CurrentCell = dataGridView1[19, rIndex];
                set_Pending();
                // Calculations stay off while the boxes are filled, so each text change does not
                // recalculate from half-loaded values; a single Calculate_Mtrs runs at the end.
                CalcFlag = false;
                rIndex = IntRow;

                // The boxes are filled from the line's cells in the column order SetAddItemNew
                // wrote them.
                if (DataGridView2[5, rIndex].Value.ToString() == "Y")
                {
                    chkStockIn.Checked = true;
                }
                else
                {
                    chkStockIn.Checked = false;
                }

                alstItem.SelId = int.Parse(DataGridView2[8, rIndex].Value.ToString());
                alstItem.SelText = DataGridView2[9, rIndex].Value.ToString();
                txtTraRemarks.Text = DataGridView2[11, rIndex].Value.ToString();
                cmbYN.Text = DataGridView2[13, rIndex].Value.ToString();
                // "P" maps back to Pcs, and anything else to Mtrs.
                if (DataGridView2[15, rIndex].Value.ToString() == "P")
                {
                    cmbUnit.Text = "Pcs";
                }
                else
                {
                    cmbUnit.Text = "Mtrs";
                }
                txtPcsIn.Text = DataGridView2[16, rIndex].Value.ToString();
                txtdamagedIn.Text = DataGridView2[17, rIndex].Value.ToString();
                txtCut.Text = DataGridView2[18, rIndex].Value.ToString();
                txtUsedmtrs.Text = DataGridView2[19, rIndex].Value.ToString();
                txtReturmNtrs.Text = DataGridView2[20, rIndex].Value.ToString();

                txtDamagedMtrs.Text = DataGridView2[21, rIndex].Value.ToString();
                txtFaint.Text = DataGridView2[22, rIndex].Value.ToString();
                txtTotalUsedMtrs.Text = DataGridView2[23, rIndex].Value.ToString();
                txtrate.Text = DataGridView2[24, rIndex].Value.ToString();
                CalcFlag = true;
                Calculate_Mtrs();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }


        }

        /// <summary>
        /// Recomputes the totals row once the deleted line is gone; the recalculation in the
        /// deleting handler ran while the row was still present.
        /// </summary>
        private void DataGridView2_UserDeletedRow(object sender, DataGridViewRowEventArgs e)
        {
            try
            {
                Calculate_BillTotal();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }

        /// <summary>
        /// Decides whether a Delete key press may remove a lower-grid line. Deletion is refused
        /// while a line is being edited, for the totals row, and unless Flag is "N" and at least
        /// one "I" line exists. Otherwise Delete_RowFrom_ItemGridView asks for confirmation and
        /// gives the line's metres back to its job-out row.
        /// </summary>
        private void DataGridView2_UserDeletingRow(object sender, DataGridViewRowCancelEventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                // A line that is open for editing cannot be deleted; cancelling the event and
                // keeping the row visible leaves it in place.
                if (btnAdd.Text == "Edit")
                {
                    e.Cancel = true;
                    if (e.Cancel) { e.Row.Visible = true; }
                    return;
                }

                long myLng = DataGridView2.Rows.Count;
                String myStr = "";

                // Rows.Count - 1 leaves the totals row out of the check.
                for (int tmp = 0; tmp < myLng - 1; tmp++)
                {
                    if (DataGridView2[10, tmp].Value.ToString() == "I")
                    {
                        if (Flag == "N")
                        {
                            myStr = "T";
                        }
                    }
                }
                DataGridViewRow dr = new DataGridViewRow();
                dr = DataGridView2.CurrentRow;
                int rowIndex = dr.Index;
                // The last row holds the totals and is never deleted.
                if (rowIndex == (myLng - 1))
                {
                    e.Cancel = true;
                    if (e.Cancel) { e.Row.Visible = true; }
                    return;
                }
                if (myStr == "T")
                {
                    Delete_RowFrom_ItemGridView(sender, e);
                    Calculate_BillTotal();
                    Program.oGlobal.objLog.WriteLog(" Deleting Item Name : " + dataGridView1.CurrentCell.FormattedValue.ToString());
                }
                else
                {
                    e.Cancel = true;
                    if (e.Cancel) { e.Row.Visible = true; }
                    Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   End.");
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }

        /// <summary>
        /// On Yes, takes the line's total metres (column 23) off its job-out row's column 19,
        /// finding that row the same way as Fill_Controls_From_GridView. On No, it cancels the
        /// deletion through e. The grid removes the row itself after the event; this method does
        /// not.
        /// </summary>
        public void Delete_RowFrom_ItemGridView(object sender, DataGridViewRowCancelEventArgs e)
        {
            try
            {

                switch (MessageBox.Show("Are You sure want to delete This Record", "Delete", MessageBoxButtons.YesNo, MessageBoxIcon.Question))
                {
                    case DialogResult.Yes:
                        DataGridViewRow dr = new DataGridViewRow();
                        dr = DataGridView2.CurrentRow;
                        int rIndex1 = dr.Index;
                        // DelAvailable is the line's total metres, the amount this line added to
                        // the job-out row.
                        double DelAvailable = Convert.ToDouble(DataGridView2[23, rIndex1].Value.ToString());

                        int rIndex = -1;
                        if (DataGridView2[14, rIndex1].Value != null && DataGridView2[14, rIndex1].Value.ToString() != "")
                        {
                            rIndex = Convert.ToInt32(DataGridView2[14, rIndex1].Value.ToString());
                        }
                        double Available = 0;
                        if (rIndex >= 0)
                        {
                            if (dataGridView1[19, rIndex].Value != null && dataGridView1[19, rIndex].Value.ToString() != "")
                            {
                                Available = Convert.ToDouble(dataGridView1[19, rIndex].Value.ToString());
                            }
                        }
                        else
                        {
                            // Same six-column fallback as in Fill_Controls_From_GridView, for
                            // lines without a stored row index; with no match, the write below
                            // throws, the catch reports it and the deletion is not cancelled.
                            for (int k = 0; k < dataGridView1.Rows.Count - 1; k++)
                            {
                                if (dataGridView1[1, k].Value.ToString() == DataGridView2[1, rIndex1].Value.ToString())
                                {
                                    if (dataGridView1[0, k].Value.ToString() == DataGridView2[2, rIndex1].Value.ToString())
                                    {
                                        if (dataGridView1[21, k].Value.ToString() == DataGridView2[3, rIndex1].Value.ToString())
                                        {
                                            if (dataGridView1[6, k].Value.ToString() == DataGridView2[6, rIndex1].Value.ToString())
                                            {
                                                if (dataGridView1[7, k].Value.ToString() == DataGridView2[7, rIndex1].Value.ToString())
                                                {
                                                    if (dataGridView1[12, k].Value.ToString() == DataGridView2[12, rIndex1].Value.ToString())
                                                    {
                                                        rIndex = k;
                                                        Available = Convert.ToDouble(dataGridView1[19, rIndex].Value.ToString());
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                        dataGridView1[19, rIndex].Value = Available - DelAvailable;
                        break;
                    case DialogResult.No:
                        e.Cancel = true;
                        if (e.Cancel) { e.Row.Visible = true; }
                        break;
                }

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }

        /// <summary>
        /// Lets through digits and backspace (8), plus '.' only while the box has no dot yet, so at
        /// most one decimal point can be typed; every other key is swallowed.
        /// </summary>
        public void KeyPressValidation(ref TextBox t, KeyPressEventArgs e)
        {
            try
            {
                if (t.Text.Contains("."))
                {
                    if ((e.KeyChar < '0' || e.KeyChar > '9') && e.KeyChar != 8)
                    { e.Handled = true; return; }
                    e.Handled = false;
                }
                else
                {
                    if ((e.KeyChar < '0' || e.KeyChar > '9') && e.KeyChar != 8 && e.KeyChar != '.')
                    { e.Handled = true; return; }
                    e.Handled = false;
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }

 

        /// <summary>
        /// Round-off may be negative, so '-' is accepted too, at any position. A stray '-', as in
        /// "5-", makes Convert in Calculate_Mtrs throw, and its empty catch leaves the metre boxes
        /// unchanged.
        /// </summary>
        private void txtFaint_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (txtFaint.Text.Contains("."))
            {
                if ((e.KeyChar < '0' || e.KeyChar > '9') && e.KeyChar != 8 && e.KeyChar!= '-')
                { e.Handled = true; return; }
                e.Handled = false;
            }
            else
            {
                if ((e.KeyChar < '0' || e.KeyChar > '9') && e.KeyChar != 8 && e.KeyChar != '.' && e.KeyChar != '-')
                { e.Handled = true; return; }
                e.Handled = false;
            }
        }

        private void txtFaint_TextChanged(object sender, EventArgs e)
        {
            Calculate_Mtrs();
        }

        /// <summary>
        /// Sums columns 16, 17 and 19 to 25 over every lower-grid row except the last, writes the
        /// sums into the last row, labels its column 3 "Total" and colours it. Cut (18) is not
        /// totalled, while rate (24) is summed like the others. A non-numeric cell, or a grid with
        /// no rows (index -1), throws, and the empty catch leaves the totals row as it was.
        /// </summary>
        public void Calculate_BillTotal()
        {
            try
            {
                int tmpCount = DataGridView2.Rows.Count;
                double Temppcs = 0;
                double TempDamagedPcs = 0;
                double TempUsedMtrs = 0;
                double TempReturnMtrs = 0;
                double TempDamagedMtrs = 0;
                double TempRoundOff = 0;
                double Tempqty = 0;
                double temprate = 0;
                double tempsubtot = 0;


                for (int i = 0; i < tmpCount - 1; i++)
                {
                    // Empty cells are skipped, so they add nothing to their column's total.
                    if (DataGridView2[16, i].Value != null && DataGridView2[16, i].Value.ToString() != "")
                    {
                        Temppcs = Temppcs + double.Parse(DataGridView2[16, i].Value.ToString());
                    }
                    if (DataGridView2[17, i].Value != null && DataGridView2[17, i].Value.ToString() != "")
                    {
                        TempDamagedPcs = TempDamagedPcs + double.Parse(DataGridView2[17, i].Value.ToString());
                    }
                    if (DataGridView2[19, i].Value != null && DataGridView2[19, i].Value.ToString() != "")
                    {
                        TempUsedMtrs = TempUsedMtrs + double.Parse(DataGridView2[19, i].Value.ToString());
                    }
                    if (DataGridView2[20, i].Value != null && DataGridView2[20, i].Value.ToString() != "")
                    {
                        TempReturnMtrs = TempReturnMtrs + double.Parse(DataGridView2[20, i].Value.ToString());
                    }
                    if (DataGridView2[21, i].Value != null && DataGridView2[21, i].Value.ToString() != "")
                    {
                        TempDamagedMtrs = TempDamagedMtrs + double.Parse(DataGridView2[21, i].Value.ToString());
                    }
                    if (DataGridView2[22, i].Value != null && DataGridView2[22, i].Value.ToString() != "")
                    {
                        TempRoundOff = TempRoundOff + double.Parse(DataGridView2[22, i].Value.ToString());
                    }
                    if (DataGridView2[23, i].Value != null && DataGridView2[23, i].Value.ToString() != "")
                    {
                        Tempqty = Tempqty + double.Parse(DataGridView2[23, i].Value.ToString());
                    }
                    if (DataGridView2[24, i].Value != null && DataGridView2[24, i].Value.ToString() != "")
                    {
                        temprate = temprate + double.Parse(DataGridView2[24, i].Value.ToString());
                    }
                    if (DataGridView2[25, i].Value != null && DataGridView2[25, i].Value.ToString() != "")
                    {
                        tempsubtot = tempsubtot + double.Parse(DataGridView2[25, i].Value.ToString());
                    }
                }
                DataGridView2[16, tmpCount - 1].Value = Temppcs.ToString();
                DataGridView2[17, tmpCount - 1].Value = TempDamagedPcs.ToString();
                DataGridView2[19, tmpCount - 1].Value = TempUsedMtrs.ToString();
                DataGridView2[20, tmpCount - 1].Value = TempReturnMtrs.ToString();
                DataGridView2[21, tmpCount - 1].Value = TempDamagedMtrs.ToString();
                DataGridView2[22, tmpCount - 1].Value = TempRoundOff.ToString();
                DataGridView2[23, tmpCount - 1].Value = Tempqty.ToString();
                DataGridView2[24, tmpCount - 1].Value = temprate.ToString();
                DataGridView2[25, tmpCount - 1].Value = tempsubtot.ToString();
                DataGridView2[3, DataGridView2.Rows.Count - 1].Value = "Total";
                DataGridView2.Focus();
                // The totals row takes the program-wide last-row colours.
                DataGridView2.Rows[DataGridView2.Rows.Count - 1].DefaultCellStyle.BackColor = Program.GridViewLastRorBackColor;
                DataGridView2.Rows[DataGridView2.Rows.Count - 1].DefaultCellStyle.ForeColor = Program.GridViewLastRorForeColor;



            }
            catch (Exception)
            {
            }
        }

        private void DataGridView2_DragEnter(object sender, DragEventArgs e)
        {

        }

        /// <summary>
        /// Keeps the lower grid read-only except in columns 5 (stock Y/N) and 13 (the value from
        /// cmbYN) of line rows, which can be edited in place; Set_DataObject reads both. On the
        /// totals row the grid stays read-only from the first line.
        /// </summary>
        private void DataGridView2_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
            DataGridView2.ReadOnly = true;
            if (!(DataGridView2.Rows.Count - 1 == e.RowIndex))
            {
                if (e.ColumnIndex == 13 || e.ColumnIndex == 5)
                {
                    DataGridView2.ReadOnly = false;
                    
                }
                else
                {
                    DataGridView2.ReadOnly = true;
                }
            }
            

        }

        /// <summary>
        /// Choosing an item copies its name into the line remarks, which the user can then change.
        /// </summary>
        private void alstItem_SelIndexChanged()
        {
            txtTraRemarks.Text = alstItem.SelText;
        }

        private void label13_Click(object sender, EventArgs e)
        {

        }

        private void DataGridView2_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {

        }

        /// <summary>
        /// Recalculates with CalFlag as it stands; after any earlier run it is "", so the cut
        /// follows from the typed used metres.
        /// </summary>
        private void txtUsedmtrs_Leave(object sender, EventArgs e)
        {
            Calculate_Mtrs();
        }

        /// <summary>
        /// Leaving Cut makes the used metres be recomputed from the cut.
        /// </summary>
        private void txtCut_Leave(object sender, EventArgs e)
        {
            CalFlag = "Cut";
            Calculate_Mtrs();
        }

        private void txtDiffMtrs_TextChanged(object sender, EventArgs e)
        {
            Calculate_Mtrs();
        }

        /// <summary>
        /// Shows in red how much of the job-out row's pending metres this line leaves: pending −
        /// total when the total is below pending, otherwise 0. Example: 100 pending and a 70.5
        /// total show 29.5, while 64.5 pending and a 70.5 total show 0, and btnAdd_Click then
        /// refuses that total.
        /// </summary>
        private void txtTotalUsedMtrs_TextChanged(object sender, EventArgs e)
        {
            double tmpTotalMtrs = 0;
            double tmpPendingmtrs = 0;
            double tmpBalance = 0;
            if (txtTotalUsedMtrs.Text != null && txtTotalUsedMtrs.Text.ToString() != "")
            {
                tmpTotalMtrs = Double.Parse(txtTotalUsedMtrs.Text.ToString());
            }
            if (txtPendingMtrs.Text != null && txtPendingMtrs.Text.ToString() != "")
            {
                tmpPendingmtrs = Double.Parse(txtPendingMtrs.Text.ToString());
            }
            if (tmpTotalMtrs < tmpPendingmtrs)
            {
                tmpBalance = tmpPendingmtrs - tmpTotalMtrs;
                tmpBalance = Math.Round(tmpBalance, 2);
            }
            lblPendingMtrs.Text = "Your Pending material is : " + tmpBalance.ToString();
            lblPendingMtrs.ForeColor = System.Drawing.Color.Red;
            lblPendingMtrs.Font = new System.Drawing.Font("Calibri", 10, System.Drawing.FontStyle.Bold);
        }
    }
}
