/*
 * Runs a Windows Forms screen for entering or editing one job-out record: a header with the job
 * number parts, date, worker, a chosen item and master pieces and rate, plus a grid of item lines
 * below it. The first activation builds the grid columns and resets the controls. Refilling the
 * hidden sales combo then selects its first account, which sets the prefix and the next job
 * number. Lines are typed into the entry row above the grid and placed by btnAdd_Click through
 * SetAddItemNew, and Grid_Calculation keeps each line's meters and the running total in the last
 * grid row. Saving validates the header, copies controls and grid lines into ObjInvoice through
 * Set_DataObject and hands it to the data layer. Flag and IntRow decide whether Add inserts or
 * overwrites a line, and SaveFlag ("New", "Edit" or "View") decides how loading, saving and
 * closing behave.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using ABM6_Invoice.DataLayer;
using ABM6_Invoice.Defination;
using ABM6_Item;
using ABM6_Invoice;
using ABM6_Account;
using LorraTor;
using ClassLibrary1;
using Weldano;
using ABM6_Voucher;
using ABM_6.Reports.Master;

namespace ABM_6.Forms.Process
{
    using Account = ABM6_Account.Account;
    public partial class frmProcess1GSMNew : Form
    {
        #region Variables

        /// <summary>
        /// Line entry mode: "N" makes SetAddItemNew insert a new grid row, "E" (set by
        /// Fill_Controls_From_GridView) makes it overwrite row IntRow. While it is "E",
        /// dataGridView1_UserDeletingRow refuses deletes.
        /// </summary>
        public string Flag = "N";
        /// <summary>
        /// Index of the grid row being edited through the entry controls, or -1 when none is.
        /// SetAddItemNew's duplicate-item check skips this row, and Clear_GridTextBoxes sets it
        /// back to -1.
        /// </summary>
        public int IntRow = -1;
        public string Originaldup;
        /// <summary>
        /// Compared against "New", "Edit" and "View". It picks the save path in btnSave_Click and
        /// whether Save is enabled after loading. Only in "New" does picking an item in alstGrpItem
        /// load a stored record.
        /// </summary>
        public string SaveFlag = "New";
        /// <summary>
        /// Record id passed to the duplicate job-number check and to the filter in
        /// Fill_ControlsWithData. An edit save overwrites it with ObjInvoice's id.
        /// </summary>
        public long EditId = 0;
        public string MasterLogString = "";
        public string TransactionLogString = "";
        /// <summary>
        /// Shared buffer for the error text that every catch block builds, shows and writes to the
        /// exception log.
        /// </summary>
        string LogMessage;
        /// <summary>
        /// False until the first Activated call, which then runs AddColumns and Clear_Controls once
        /// and sets it.
        /// </summary>
        bool _FormReady = false;

        /// <summary>
        /// Data layer used for all reads and saves here: job lists and lines, account detail, next
        /// job numbers and the duplicate-number check.
        /// </summary>
        JobworkDL ObjJobworkDL = new JobworkDL(Program.MyCmp2, Program.oGlobal);
        baseAccount ObjAccount = new baseAccount();
        /// <summary>
        /// The single record object reused across saves. Fill_ControlsWithData sets its ids, and
        /// Set_DataObject refills its header fields and rebuilds its line list before every save.
        /// </summary>
        Jobwork ObjInvoice = new Jobwork();
        /// <summary>
        /// Copied into alstItem.SelGroupId when a grid row is loaded back into the entry controls.
        /// </summary>
        public int GrpId = 0;
        public int DesginId = 0;


        #endregion


        #region  Construction
        public frmProcess1GSMNew ()
        {
            this.InitializeComponent();
        }

        #endregion

            #region Function

        /// <summary>
        /// Copies the header controls and every grid line marked "I" into ObjInvoice. Returns false
        /// when that works. Any parse, cast or null failure is shown and logged, and the method
        /// then returns true, so btnSave_Click stops before saving.
        /// </summary>
        public bool Set_DataObject ()
        {
            try
            {
                Program.oGlobal.objLog.WriteLog(Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                // Nothing in the try block sets this, so the normal path always returns false.
                bool _ErrorFlag = false;
                Account myAcc = new Account();
                // Only a new record gets a fresh entry date, while the modified date is refreshed
                // on every save.
                if (SaveFlag == "New")
                    ObjInvoice.EntryDate__IM_EntryDate = DateTime.Now;
                ObjInvoice.ModifiedDate__IM_ModifiedDate = DateTime.Now;
                ObjInvoice.UserId__IM_UserId = Program.UserId;
                ObjInvoice.Year__IM_Year = Program.CurrentYear;
                ObjInvoice.CustomerId__IM_CustId = alstWorker.SelId;
                ObjInvoice.Prefix__IM_Prefix = txtPrefix.Text;
                // int.Parse throws on empty text. btnSave_Click rejects an empty job number before
                // calling here, and txtInvNo_KeyPress lets only digits in.
                ObjInvoice.InvNo__IM_InvNo = int.Parse(txtInvNo.Text);
                ObjInvoice.Suffix__IM_Suffix = txtSuffix.Text.ToString();
                ObjInvoice.InvoiceNumber__IM_InvoiceNo = txtInvoiceNo.Text;
                ObjInvoice.To__IM_To = txtInvSuffix.Text.ToString();

                if (SaveFlag == "New")
                    ObjInvoice.EntryDate__IM_EntryDate = DateTime.Now;
                ObjInvoice.ModifiedDate__IM_ModifiedDate = DateTime.Now;
                // Only the date part is kept, so the time of day is removed.
                ObjInvoice.Date__IM_Date = dtpDate.Value.Date;
                // The worker's account is read only to copy its printing address onto the record.
                myAcc = Program.ObjAccountDL.ReadAccountNew( Convert.ToInt64( alstWorker.SelId ) );
                ObjInvoice.CustomerAdd__IM_CustAdd = myAcc.AccDetails.PrintingAddress__AD_PrintingAddress;
                // Needs an account selected in cmbsales. A null SelectedItem throws, and the catch
                // turns that into a true return.
                ObjInvoice.SalesAccId__IM_SalesAccId = int.Parse( ( ( AmisysItem )cmbsales.SelectedItem ).Value.ToString() );
                ObjInvoice.Remarks1__IM_Remarks1 = txtRemarks.Text;
                ObjInvoice.Remarks2__IM_Remarks2 = txtRemarks1.Text;
                ObjInvoice.HasteId__IM_HasteId = alstGrpItem.SelId;
                ObjInvoice.BillAmt__IM_BillAmt = Convert.ToDouble(txtBillAmt.Text.ToString());
                // The master pieces box is stored in CommAmt and the master rate in CommPer.
                // Fill_ControlsWithData reads them back into the same boxes.
                ObjInvoice.CommAmt__IM_CommAmt = Convert.ToDouble(txtMPcs.Text.ToString());
                ObjInvoice.CommPer__IM_CommPer = Convert.ToDouble(txtMRate.Text.ToString());

                

                // ObjInvoice is reused between saves, so its old lines are removed first. Going
                // from the end backwards keeps each index valid while items are removed.
                int TransactionRowCount = ObjInvoice.InvoiceItemDetail.Count;
                if (TransactionRowCount > 0)
                    for (int i = TransactionRowCount - 1; i >= 0; i--)
                        ObjInvoice.InvoiceItemDetail.Remove(ObjInvoice.InvoiceItemDetail[i]);
                TransactionLogString = "frmProcess1GSMNew ~ Set_DataObject Set Transaction Data Start().";
                Program.oGlobal.objLog.WriteLog(TransactionLogString);
                JobworkTransaction _myTrsaction;
                // The last grid row is skipped. It is the trailing row in which Grid_Calculation
                // keeps the meter total.
                for (int i = 0; i < dataGridView1.Rows.Count - 1; i++)
                {
                    // Only rows marked "I" in column 10 become lines. A null marker throws, and
                    // the catch makes the method return true.
                    if (dataGridView1[10, i].Value.ToString() == "I")
                    {
                        _myTrsaction = new JobworkTransaction();

                        // The serial number comes from column 0. Column 1 holds 0 for lines added
                        // here, or the record id that Fillgv wrote for loaded lines.
                        _myTrsaction.SrNo__IT_SrNo = Convert.ToInt32(dataGridView1[0, i].Value.ToString());
                        _myTrsaction.Id__IT_Id = Convert.ToInt64(dataGridView1[1, i].Value.ToString());

                        _myTrsaction.ItemId__IT_ItemId = (long)Convert.ToInt32(dataGridView1[4, i].Value.ToString());
                        _myTrsaction.Desc2__IT_Desc2 = dataGridView1[7, i].Value.ToString();
                        _myTrsaction.Desc3__IT_Desc3 = dataGridView1[21, i].Value.ToString();
                        // For each optional number, a null cell or a cell holding a single space
                        // is skipped, so that property keeps the value the new JobworkTransaction
                        // started with.
                        if (dataGridView1[28, i].Value != null && dataGridView1[28, i].Value.ToString() != " ")
                            _myTrsaction.Pcs__IT_Pcs = Convert.ToDouble(dataGridView1[28, i].Value.ToString());
                        if (dataGridView1[26, i].Value != null && dataGridView1[26, i].Value.ToString() != " ")
                            _myTrsaction.Cut__IT_Cut =Convert.ToDouble(dataGridView1[26, i].Value.ToString());
                        if (dataGridView1[29, i].Value != null && dataGridView1[29, i].Value.ToString() != " ")
                            _myTrsaction.Mtrs__IT_Mtrs = Convert.ToDouble(dataGridView1[29, i].Value.ToString());
                        if (dataGridView1[33, i].Value != null && dataGridView1[33, i].Value.ToString() != " ")
                            _myTrsaction.InvQty__IT_InvQty = Convert.ToDouble(dataGridView1[33, i].Value.ToString());
                       
                        // SetAddItemNew always writes "P" here, while Fillgv copies the stored
                        // rate type.
                        _myTrsaction.RateType__IT_RateType = dataGridView1[31, i].Value.ToString();
                        if (dataGridView1[34, i].Value != null && dataGridView1[34, i].Value.ToString() != " ")
                            _myTrsaction.Rate__IT_Rate = Convert.ToDouble(dataGridView1[34, i].Value.ToString());
                        // The subtotal has no null guard, so a row without one throws and stops
                        // the save.
                        _myTrsaction.SubTotal__IT_SubTotal = Convert.ToDouble( dataGridView1[35,i].Value.ToString());

                        ObjInvoice.InvoiceItemDetail.Add( _myTrsaction );
                    }
                }
                // The meter total that Grid_Calculation leaves in the last row is saved as the
                // packing charges. For example, lines of 10 and 7.5 meters store 17.5.
                if (dataGridView1[29, dataGridView1.Rows.Count - 1].Value != null && dataGridView1[29, dataGridView1.Rows.Count - 1].Value.ToString() != " ")
                    ObjInvoice.PackinCharges__IM_PackingCharges = Convert.ToDouble(dataGridView1[29, dataGridView1.Rows.Count - 1].Value.ToString());
              
                Program.oGlobal.objLog.WriteLog(Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   End.");
                return _ErrorFlag;
            }
            catch ( Exception ex )
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show( LogMessage );
                Program.oGlobal.objLog.WriteExceptionLog( LogMessage );
                return true;
            } // catch Exception ex Closed
        }

        /// <summary>
        /// Loads the stored lines of record Id into the grid. Each line is inserted at index i,
        /// which keeps it ahead of the trailing total row, and is marked "I". The record id goes
        /// into column 1 and serials are renumbered from 1. Grid_Calculation then rewrites each
        /// line's meters as cut times pieces and refreshes the total.
        /// </summary>
        public void Fillgv( long Id )
        {
            try
            {
                List<JobworkTransaction> myTs = new List<JobworkTransaction>();
                myTs = ObjJobworkDL.Read_Transaction_OutProcess1_GSM( Id );
                for ( int i = 0; i < myTs.Count; i++ )
                {
                    dataGridView1.Rows.Insert( i, 1 );
                    dataGridView1[0, i].Value = i + 1;
                    dataGridView1[1, i].Value = Id;
                    dataGridView1[2, i].Value = myTs[i].GrpId;
                    dataGridView1[3, i].Value = myTs[i].GrpName;
                    dataGridView1[4, i].Value = myTs[i].ItemId__IT_ItemId.ToString();
                    dataGridView1[5, i].Value = myTs[i].ItemName.ToString();
                    dataGridView1[10, i].Value = "I";
                    dataGridView1[7, i].Value = myTs[i].Desc2__IT_Desc2;
                    dataGridView1[21, i].Value = myTs[i].Desc3__IT_Desc3;
                    dataGridView1[31, i].Value = myTs[i].RateType__IT_RateType.ToString();
                    dataGridView1[26, i].Value = Convert.ToDouble(myTs[i].Cut__IT_Cut.ToString());
                    dataGridView1[28, i].Value = Convert.ToDouble(myTs[i].Pcs__IT_Pcs.ToString());
                    dataGridView1[29, i].Value = Convert.ToDouble(myTs[i].Mtrs__IT_Mtrs.ToString());
                    dataGridView1[32, i].Value = myTs[i].StockQty__IT_StockQty.ToString();
                    dataGridView1[34, i].Value = myTs[i].Rate__IT_Rate.ToString();
                    dataGridView1[35, i].Value = myTs[i].SubTotal__IT_SubTotal.ToString();
                }
                Grid_Calculation();
            }
            catch ( Exception ex )
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show( LogMessage );
                Program.oGlobal.objLog.WriteExceptionLog( LogMessage );
            }// catch Exception ex Closed
        }

        /// <summary>
        /// Key filter for decimal entry. It accepts digits and backspace, and accepts one '.' only
        /// while the box has no '.' yet. For example, with "12.5" in the box, a further '.' is
        /// swallowed and a '7' is let through.
        /// </summary>
        public void KeyPressValidation(ref TextBox t, KeyPressEventArgs e)
        {
            try
            {
                if (t.Text.Contains('.'))
                {
                    if ((e.KeyChar < 48 || e.KeyChar > 57) && e.KeyChar != 08)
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
                    if ((e.KeyChar < 48 || e.KeyChar > 57) && e.KeyChar != 08 && e.KeyChar != 46)
                    {
                        e.Handled = true;
                    }
                    else
                    {
                        e.Handled = false;
                    }
                }
            } // try End
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage );
                Program.oGlobal.objLog.WriteExceptionLog( LogMessage );

            } // catch Exception ex End
        } // void KeyPressValidation() End)

        public void Fill_PrintPreview_CheckBox()
        {
            try
            {
                string PrintPreview = INIAccess.INIRead(Program.oGlobal.CompanyIni, "JobworkOutNew",
                                                                    "PrintPreview", "");

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Refills cmbsales with the accounts that ReadAccountAll returns for the id held in
        /// Process1OutAcc. Each entry shows the account name and carries the account id as its
        /// value.
        /// </summary>
        public void fill_comboSales()
        {
            try
            {
                cmbsales.Items.Clear();
                // Falls back to "0" as the lookup key. It is then replaced by the configured
                // account at once.
                string tt = "0";
                {
                    tt = Program.oGlobal.Process1OutAcc.ToString();
                }

                List<ABM6_Account.Account> _items = new List<ABM6_Account.Account>();
                _items = Program.ObjAccountDL.ReadAccountAll(tt.ToString());

                if (_items.Count > 0)
                {
                    for (int i = 0; i < _items.Count; i++)
                    {
                        cmbsales.Items.Add(new Weldano.AmisysItem(_items[i].Name__AM_AccName.ToString(), _items[i].Id__AM_AccId));
                    }
                    // Setting Text on this drop-down-list combo selects the matching entry, which
                    // runs cmbsales_SelectedIndexChanged and so sets the prefix and the next job
                    // number. The combo is hidden on the form, so the first account is the one
                    // used.
                    if (cmbsales.Items.Count > 0) cmbsales.Text = cmbsales.Items[0].ToString();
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
        /// Rebuilds the grid columns from the layout named "JobworkOutProcss1GSMNew". Every column
        /// index used in this form (0 to 35) depends on that layout. Errors here are only logged,
        /// not shown.
        /// </summary>
        public void AddColumns()
        {
            try
            {
                dataGridView1.Columns.Clear();
                dataGridView1.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
                AmiGridView.SetGridViewList("JobworkOutProcss1GSMNew", ref dataGridView1);
                // AllowUserToAddRows keeps a trailing row in the grid. That is why the loops here
                // stop at Rows.Count - 1 and why Grid_Calculation uses that row for the total.
                dataGridView1.SelectionMode = DataGridViewSelectionMode.FullRowSelect; dataGridView1.AllowUserToAddRows = true;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        public void Duplicate_ItemEntry()
        {
            try
            {
                DialogResult result = MessageBox.Show("Do You want to allow Duplicate Item ", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                if (result == DialogResult.No)
                {
                    return;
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
        /// Reads the record matching EditId and the item chosen in alstGrpItem (filter flag "D")
        /// and copies its first row into ObjInvoice and the controls. It then rebuilds the grid and
        /// loads the record's lines. When no row comes back, nothing is changed.
        /// </summary>
        public void Fill_ControlsWithData()
        {
            try
            {
                System.Data.DataTable dt = new DataTable();
                InvoiceFilter Filter = new InvoiceFilter();
                Filter.EditId = EditId;
                Filter.HasteId = alstGrpItem.SelId;
                Filter.Flag = "D";
                ObjJobworkDL.ReadAll_JobList_Process1_GSM( ref dt, Filter );
                if ( dt.Rows.Count > 0 )
                {
                    ObjInvoice.Id__IM_Id = long.Parse( dt.Rows[0]["IM_Id"].ToString() );
                    ObjInvoice.RecordId__IM_RecId = int.Parse( dt.Rows[0]["IM_RecId"].ToString() );
                    ObjInvoice.MacId__IM_MacId = int.Parse( dt.Rows[0]["IM_MacId"].ToString() );
                    ObjInvoice.UserId__IM_UserId = int.Parse( dt.Rows[0]["IM_UserId"].ToString() );
                    ObjInvoice.Year__IM_Year = dt.Rows[0]["IM_Year"].ToString();
                    alstWorker.SelId = int.Parse( dt.Rows[0]["IM_CustId"].ToString() );
                    alstWorker.SelText = dt.Rows[0]["CustName"].ToString();
                    alstGrpItem.SelId = int.Parse( dt.Rows[0]["IM_HasteId"].ToString() );
                    alstGrpItem.SelText = dt.Rows[0]["ItemName"].ToString();
                    ObjInvoice.SalesAccId__IM_SalesAccId = int.Parse( dt.Rows[0]["IM_SalesAccId"].ToString() );
                    // Selects the sales entry whose value equals the stored account id. That
                    // selection runs cmbsales_SelectedIndexChanged, which computes a new prefix
                    // and number. The stored prefix and numbers are written after this loop, so
                    // they take the place of those values.
                    for ( int i = 0; i < cmbsales.Items.Count; i++ )
                    {
                        AmisysItem _temp = new AmisysItem();
                        _temp = ( AmisysItem )cmbsales.Items[i];
                        if ( _temp.Value == ObjInvoice.SalesAccId__IM_SalesAccId )
                        {
                            cmbsales.Text = _temp.Text;
                        }
                    }
                    
                    // DateTime.Parse reads the stored date text using the current culture.
                    dtpDate.Value = DateTime.Parse( dt.Rows[0]["IM_Date"].ToString() );
                    txtPrefix.Text = dt.Rows[0]["IM_Prefix"].ToString();
                    // Setting the number fires txtInvNo_TextChanged, which rebuilds txtInvoiceNo.
                    // The next line then puts back the stored invoice number.
                    txtInvNo.Text = dt.Rows[0]["IM_InvNo"].ToString();
                    txtInvoiceNo.Text = dt.Rows[0]["IM_InvoiceNo"].ToString();
                    txtSuffix.Text = dt.Rows[0]["IM_Suffix"].ToString();
                    txtInvSuffix.Text = dt.Rows[0]["IM_To"].ToString();
                    txtRemarks.Text = dt.Rows[0]["IM_Remarks1"].ToString();
                    txtRemarks1.Text = dt.Rows[0]["IM_Remarks2"].ToString();
                    // Each of these two assignments fires txtMPcs_TextChanged. It recomputes
                    // txtBillAmt and writes these pieces into the old grid rows, but the grid is
                    // cleared below and the stored bill amount is written last.
                    txtMPcs.Text = Convert.ToDouble(dt.Rows[0]["IM_CommAmt"].ToString()).ToString();
                    txtMRate.Text = dt.Rows[0]["IM_CommPer"].ToString();
                    txtBillAmt.Text = dt.Rows[0]["IM_BillAmt"].ToString();

                    // Clearing rows, then columns, then re-adding the columns gives Fillgv an
                    // empty grid with a fresh layout.
                    dataGridView1.Rows.Clear(); dataGridView1.Columns.Clear(); AddColumns();
                    Fillgv(ObjInvoice.Id__IM_Id);


                    // A record opened for viewing cannot be saved again.
                    if ( SaveFlag == "View" )
                    {
                        btnSave.Enabled = false;
                    }
                    else
                    {
                        btnSave.Enabled = true;
                    }
                }
            }
            catch ( Exception ex )
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show( LogMessage );
                Program.oGlobal.objLog.WriteExceptionLog( LogMessage );
            }
        }

        /// <summary>
        /// Resets the form for a fresh entry. It clears all controls, puts back the "P1" suffix,
        /// and empties the worker and item pickers. It then refills both combos, and the sales
        /// combo sets the prefix and the next job number again. The grid is not touched here.
        /// </summary>
        public void Clear_Controls ()
        {
            try
            {
                // This clears every control, including the suffix box, so the suffix is restored
                // on the next line.
                AmiTheme.ClearFormControls( this );
                txtSuffix.Text = "P1";
                alstWorker.Clear();
                alstGrpItem.Clear();
                // Runs after the clear, so the prefix and number it sets through the sales combo
                // handler are not wiped again.
                fill_comboSales();
                Fill_ComboItemGrp();
            }
            catch ( Exception ex )
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show( LogMessage );
                Program.oGlobal.objLog.WriteExceptionLog( LogMessage );
            }
        } // Clear_Controls () Closed

        #endregion

        #region Events
        /// <summary>
        /// Applies only the theme and the user rights. Grid building and control reset happen on
        /// the first Activated call.
        /// </summary>
        private void frmProcess1GSMNew_Load(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteFormLog(Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                AmiTheme2016.ApplyTheme(this);
                Program.oGlobal.UserStatus(this, Program.LstUserRights);
                Program.oGlobal.objLog.WriteLog(Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }
        /// <summary>
        /// Sets where the worker list pops up (offset from gbWork), its size and its stored layout
        /// name. It also sets the account groups it lists. GrpNo is a comma-separated pair, so
        /// group ids 5 and 9 would give "5,9".
        /// </summary>
        private void alstWorker_ShowList()
        {
            try
            {
                alstWorker.X_Axis = gbWork.Location.X + 150 ;
                alstWorker.Y_Axis = gbWork.Location.Y + 115 ;
                alstWorker.objCmp = Program.MyCmp2;
                alstWorker.W_Width = 420; alstWorker.H_Height = 350; alstWorker.strSectionName = "UserAccountList12";
                alstWorker.GrpNo = Program.oGlobal.WrpGrp1Acc.ToString() + "," + Program.oGlobal.GrpWorker.ToString();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        } // alstWorker_ShowList () Closed
        private void alstWorker_SelIndexChanged()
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
        /// Puts the entry row into the grid. It first asks before allowing an item that is already
        /// on another line. It then inserts after the last "I" row in add mode, or overwrites
        /// IntRow in edit mode. Last it fills the cells, returns to add mode and clears the entry
        /// controls. Each cell write fires CellValueChanged, so Grid_Calculation reruns as the row
        /// fills.
        /// </summary>
        public void SetAddItemNew()
        {
            try
            {
                int row;
                string DuplicateItem = "";
                int Count = dataGridView1.Rows.Count;
                // Stops at Count - 2 so the trailing total row is not checked. With IntRow at -1,
                // no row is skipped.
                for (int i = 0; i <= Count - 2; i++)
                {
                    if (dataGridView1[10, i].Value.ToString() == "I" && i != IntRow)
                    {
                        // Both sides are compared as text, because column 4 holds a number when
                        // added here and a string when loaded by Fillgv.
                        if (dataGridView1[4, i].Value.ToString() == (alstItem.SelId).ToString())
                        {
                            DuplicateItem = "T";
                        }
                        else
                        { }
                    }
                }
                if (DuplicateItem.ToString() == "T")
                {
                    DialogResult result = MessageBox.Show("Do You want to allow Duplicate Item ", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (result == DialogResult.No)
                    {
                        alstItem.Focus();
                        return;
                    }
                }
                if (Flag == "N")
                {
                    row = 0;
                    // Counting the "I" rows gives the index just after the last item line. For
                    // example, three lines plus the trailing row give row = 3, so the new line
                    // goes in at index 3 with serial 4.
                    for (int i = 0; i <= dataGridView1.Rows.Count - 1; i++)
                    {
                        if (dataGridView1[10, i].Value != null && dataGridView1[10, i].Value.ToString() == "I")
                        {
                            row++;
                        }
                    }
                    dataGridView1.Rows.Insert(row, 1);
                }
                else
                {
                    row = IntRow;
                }

                // The serial is the row index plus one, so an edited row keeps its place.
                dataGridView1[0, row].Value = (row) + 1;
                // New and edited rows alike get 0 in column 1, which replaces the record id that
                // Fillgv stored for a loaded line.
                dataGridView1[1, row].Value = 0;
                dataGridView1[2, row].Value = alstItem.SelGroupId.ToString();
                dataGridView1[3, row].Value = alstItem.SelGroup.ToString();
                dataGridView1[4, row].Value = alstItem.SelId;
                dataGridView1[5, row].Value = alstItem.SelText;
                dataGridView1[7, row].Value = txtDesign.Text;
                dataGridView1[21, row].Value = txtItemRemarks.Text;
                dataGridView1[10, row].Value = "I";
                // Cut is stored as text here but as a double by Fillgv. Grid_Calculation and
                // Set_DataObject convert either form.
                dataGridView1[26, row].Value = txtCut.Text.ToString();
                dataGridView1[28, row].Value = double.Parse(txtPcs.Text.ToString());
                // txtRate holds meters, which txtCut_TextChanged computes as cut times pieces, and
                // the same value goes into columns 29 and 34.
                dataGridView1[29, row].Value = txtRate.Text.ToString();
                dataGridView1[31, row].Value = "P";
               
                // double.Parse throws on empty text. btnAdd_Click puts "0" into empty boxes before
                // calling here.
                dataGridView1[33, row].Value = double.Parse( txtPcs.Text.ToString() );
                dataGridView1[34, row].Value = double.Parse( txtRate.Text );
                double qty = Convert.ToDouble( txtPcs.Text );
                double rate = Convert.ToDouble( txtRate.Text );
                // The subtotal is pieces times the txtRate value. For example, cut 2.5 and pieces
                // 4 give txtRate 10 and a subtotal of 40.
                var total = qty * rate;
                dataGridView1[35, row].Value = total;
                dataGridView1[21, row].Value = txtItemRemarks.Text;
                dataGridView1.CurrentCell = dataGridView1[0, row];
                // Returns to add mode. Clear_GridTextBoxes then sets IntRow to -1.
                Flag = "N";
                btnAdd.Text = "&Add";
                Clear_GridTextBoxes();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage); 
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Checks the entry row before placing it. An item must be chosen, empty numbers become
        /// "0", and cut and pieces must each be above zero. After SetAddItemNew, focus moves
        /// according to the AddItemFocus setting: "Item" goes to the item picker, "Barcode" leaves
        /// focus alone, and anything else goes to the group combo.
        /// </summary>
        private void btnAdd_Click (object sender, EventArgs e)
        {
            try
            {
                if ( alstItem.SelId == 0 )
                {
                    MessageBox.Show( "Please Enter Item", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation );
                    alstItem.Focus();
                    return;
                }
                // These assignments fire the TextChanged handlers. Writing "0" into an empty cut
                // box recomputes txtRate as cut times pieces, which replaces any "0" written into
                // txtRate just before.
                if ( txtPcs.Text.ToString() == "" ) { txtPcs.Text = "0"; }; if ( txtRate.Text.ToString() == "" ) { txtRate.Text = "0"; };
                if ( txtCut.Text.ToString() == "" ) { txtCut.Text = "0"; };
                if ( Convert.ToDouble( txtCut.Text.ToString() ) <= 0 )
                {
                    MessageBox.Show( "Entrt Cut", " ", MessageBoxButtons.OK, MessageBoxIcon.Error );
                    txtCut.Focus();
                    return;
                }
                if ( Convert.ToDouble( txtPcs.Text.ToString() ) <= 0 )
                {
                    MessageBox.Show( "Entrt Pcs", " ", MessageBoxButtons.OK, MessageBoxIcon.Error );
                    txtPcs.Focus();
                    return;
                }



                SetAddItemNew();
               

                string mc = INIAccess.INIRead( Program.oGlobal.CompanyIni, "Process", "AddItemFocus", "Group" );
                if ( mc == "Item" ) 
                {
                    alstItem.Focus();
               
                }
                else 
                {
                    if ( mc == "Barcode" ) { }
                    else { cmbGroup.Focus(); }
                }
                
            
            }
            catch ( Exception ex )
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show( LogMessage );
                Program.oGlobal.objLog.WriteExceptionLog( LogMessage );
            } // catch Exception ex Closed
        } // btnAdd_Click() Closed

        /// <summary>
        /// Clears the entry row after a line is placed. The pieces box is reset to the master
        /// pieces, so the next line starts with the header's count.
        /// </summary>
        public void Clear_GridTextBoxes ()
        {
            try
            {
                IntRow = -1;
                // The pieces change recomputes txtRate. Clearing the cut box then recomputes it as
                // 0 times pieces, and the next assignment leaves it empty.
                txtPcs.Text = txtMPcs.Text.ToString();
                alstItem.Clear();
                txtCut.Text = "";
                txtRate.Text = "";
                txtItemRemarks.Text = "";
                cmbGroup.Focus();
                txtDesign.Text = "";
                
            }
            catch ( Exception ex )
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show( LogMessage );
                Program.oGlobal.objLog.WriteExceptionLog( LogMessage );
            } // catch (Exception ex) Closed
        } // Clear_GridTextBoxes () Closed

        /// <summary>
        /// Checks the header, the job number, the date and the lines, then saves a new record or
        /// updates the loaded one. After a new save it loads the next job number for the prefix and
        /// rebuilds the grid if the save worked. It can then offer to print, and finally returns
        /// focus to the worker picker.
        /// </summary>
        private void btnSave_Click (object sender, EventArgs e)
        {
            long RetId, transId;
            string saveflag;
            int GenInvNo;
            Program.oGlobal.objLog.WriteLog(Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.  SaveFlag : " + SaveFlag);

            try
            {
                RetId = 0;
                saveflag = "T";

                #region Validation

                if ( txtInvNo.Text.ToString().Trim() == "" )
                {
                    MessageBox.Show( "Enter JobNo ", "Meassge", MessageBoxButtons.OK, MessageBoxIcon.Exclamation );
                    txtInvNo.Focus();
                    return;
                }
                if ( alstWorker.SelText.Trim() == "" )
                {
                    MessageBox.Show( "Please Select Worker", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation );
                    alstWorker.Focus();
                    return;
                }
                if ( alstGrpItem.SelText.Trim() == "" )
                {
                    MessageBox.Show( "Please Select Item", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation );
                    alstGrpItem.Focus();
                    return;
                }
                // Empty master pieces or rate become "0" and are then rejected as zero, so both
                // must be non-zero to save.
                if ( txtMPcs.Text.ToString().Trim() == "" )
                {
                    txtMPcs.Text = "0";
                }
                if ( txtMRate.Text.ToString().Trim() == "" )
                {
                    txtMRate.Text = "0";
                }
                if ( Convert.ToDouble( txtMPcs.Text.ToString() ) == 0.0 )
                {
                    MessageBox.Show( "Please Enter Pcs", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation );
                    txtMPcs.Focus();
                    return;
                }
                if ( Convert.ToDouble( txtMRate.Text.ToString() ) == 0.0 )
                {
                    MessageBox.Show( "Please Enter Rate", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation );
                    txtMRate.Focus();
                    return;
                }

                // Returns true when the number built from the invoice number, prefix, suffix and
                // "to" parts is already taken. EditId goes with them, together with an empty
                // argument.
                bool fg = ObjJobworkDL.Check_Invoice_Duplication( txtInvoiceNo.Text.ToString(),
                                                                   txtPrefix.Text.ToString(),
                                                                       txtSuffix.Text.ToString(), txtInvSuffix.Text.ToString(), "", EditId );
                if ( fg == true )
                {
                    MessageBox.Show( "This Job No Is alredy exist", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation );
                    txtInvNo.Focus();
                    return;
                }
                string msg = "";
                // Fills msg and returns false when the chosen date fails the date/license rule,
                // and the message is then shown.
                if ( !( MyString.Validate_Date_License( dtpDate.Value, ref msg ) ) )
                {
                    MessageBox.Show( msg, "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation );
                    dtpDate.Focus();
                    return;
                }
                #endregion Validation
                // A true return means Set_DataObject already showed its error, so the save stops
                // here.
                if ( Set_DataObject() ) return;

                // No grid rows marked "I" means no lines, and a record without lines is not saved.
                if ( ObjInvoice.InvoiceItemDetail.Count == 0 )
                {
                    MessageBox.Show( "Add Transaction" );
                    return;
                }

                if ( SaveFlag == "New" )
                {
                    ObjInvoice.SaveFlag = "New";
                    ObjInvoice.WhereCondition = "";
                    // A new save counts as done when the returned id is above 0. The form is then
                    // cleared for the next entry.
                    RetId = ObjJobworkDL.SaveProcess1_GSM( ObjInvoice );
                    if ( RetId > 0 )
                    {
                        LogMessage = "Record Saved Succesfully ";
                        MessageBox.Show( LogMessage, "Information", MessageBoxButtons.OK, MessageBoxIcon.Information );
                        Program.oGlobal.objLog.WriteLog( LogMessage );
                        Clear_Controls();
                    }
                    else
                    {
                        LogMessage = "Record Not Saved ";
                        MessageBox.Show( LogMessage, "Warning", MessageBoxButtons.OK, MessageBoxIcon.Exclamation );
                        Program.oGlobal.objLog.WriteLog( LogMessage );
                        saveflag = "F";
                    }
                }
                else if ( SaveFlag == "Edit" )
                {
                    // The id comes from the record that Fill_ControlsWithData loaded. The update
                    // targets that row through the IM_Id condition.
                    EditId = Convert.ToInt64( ObjInvoice.Id__IM_Id.ToString() ); 
                    ObjInvoice.SaveFlag = "Edit";
                    ObjInvoice.WhereCondition = "IM_Id=" + ObjInvoice.Id__IM_Id;
                    RetId = ObjJobworkDL.SaveProcess1_GSM( ObjInvoice );
                    // An update counts as done only when the return value is above 1. The form is
                    // then cleared and closed.
                    if ( RetId > 1 )
                    {
                        LogMessage = "Record Update Successfully.";
                        MessageBox.Show( LogMessage, "Information", MessageBoxButtons.OK, MessageBoxIcon.Information );
                        Program.oGlobal.objLog.WriteLog( LogMessage );
                        Clear_Controls();
                        Close();
                    }
                    else
                    {
                        LogMessage = "Record is not Updated ";
                        MessageBox.Show( LogMessage, "Warning", MessageBoxButtons.OK, MessageBoxIcon.Exclamation );
                        Program.oGlobal.objLog.WriteLog( LogMessage );
                        saveflag = "F";
                    }
                }
                // Runs after a new save, even a failed one, so txtInvNo shows the next number
                // for the prefix. Its TextChanged handler then rebuilds txtInvoiceNo.
                if ( SaveFlag == "New" ) { int GetInvNo = 0; GetInvNo = ObjJobworkDL.GetInvNoTypeWise(txtPrefix.Text); GenInvNo = System.Convert.ToInt32(GetInvNo); txtInvNo.Text = GetInvNo.ToString(); }
                // The grid is rebuilt only after a new save that worked, so after a failure the
                // lines stay for another try.
                if ( SaveFlag == "New" )
                {
                    if ( RetId > 0 )
                    {
                        dataGridView1.Rows.Clear(); dataGridView1.Columns.Clear(); AddColumns();
                    }
                }
                transId = RetId;

                // The print prompt appears only when PrintFlag in the company INI is anything
                // other than its default "F". RetId is passed as the id list for the report.
                string PrintFlag = INIAccess.INIRead( Program.oGlobal.CompanyIni, "JobworkOutProcss1GSMNew", "PrintFlag", "F" );
                if ( PrintFlag != "F" )
                {
                    switch ( MessageBox.Show( "Do you Want To Print ", "Print", MessageBoxButtons.YesNo , MessageBoxIcon.Question ) )
                    {
                        case DialogResult.Yes:
                            Print_JobOut( transId.ToString() );
                            break;
                        case DialogResult.No:
                            break;
                    } // switch RetVal Closed
                }
                alstWorker.Focus();
                Program.oGlobal.objLog.WriteLog( Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   End." );
            }
            catch ( Exception ex )
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show( LogMessage );
                Program.oGlobal.objLog.WriteExceptionLog( LogMessage );
            }
        } // btnSave_Click() Closed

        /// <summary>
        /// Opens the job-out report for the given ids. It passes four parameters: whether to show
        /// the address header (from chkWithAddress), the ids, the MaxCounter1 setting (default
        /// "20") and the company name. This method has no catch, so its errors reach
        /// btnSave_Click's handler.
        /// </summary>
        public void Print_JobOut(string StrRefIds)
        {
            ABM_6.Reports.Master.rptViewer rpt = new ABM_6.Reports.Master.rptViewer();

            rpt.ReportName = "rptJobOut1.Rpt";
            string HeaderVisible = "N";
            if (chkWithAddress.Checked == true) HeaderVisible = "Y"; else HeaderVisible = "N";
            rpt.ReportPath = Program.oGlobal.RptPath;


            // With Preview unchecked the viewer is told to print straight away instead of showing
            // the report.
            if ( chkPrintPreview.Checked == false ) rpt.DirectPrint = "T";
            string FDesigns = INIAccess.INIRead( Program.oGlobal.CompanyIni, "JobworkOutProcss1GSMList", "MaxCounter1", "20");
            List<AmisysItem> _RPrm = new List<AmisysItem>();
            _RPrm.Add( new AmisysItem( "HeaderVisible", 0, HeaderVisible, 0 ) );
           _RPrm.Add( new AmisysItem( "strIds1", 0, StrRefIds, 0 ) );
           _RPrm.Add( new AmisysItem( "DMFactor", 0, FDesigns, 0 ) );
            _RPrm.Add( new AmisysItem( "FooterName", 0,Program.CmpName, 0 ) );
           rpt.ParameterList = _RPrm;


            rpt.Show();
        }
        /// <summary>
        /// Asks before closing, and answering No keeps the form open.
        /// </summary>
        private void btnCancel_Click (object sender, EventArgs e)
        {
            try
            {
                DialogResult Result = MessageBox.Show( "Do You want to Close  ", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question );
                if ( Result == DialogResult.No ) return;
                Close();
                if ( SaveFlag == "Edit" || SaveFlag == "View" )
                {
                    Close();
                }
            }
            catch ( Exception ex )
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show( LogMessage );
                Program.oGlobal.objLog.WriteExceptionLog( LogMessage );
            }// catch (Exception ex) Closed
        } // btnCancel_Click () Closed

        #endregion

        /// <summary>
        /// Runs on every activation. The grid is built and all entry cleared only on the first
        /// activation, so switching back to this form keeps unsaved lines.
        /// </summary>
        private void frmProcess1GSMNew_Activated (object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteFormLog( Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start." );
                AmiTheme2016.ApplyTheme( this );
                Program.oGlobal.UserStatus( this, Program.LstUserRights );
                // Making btnCancel the cancel button lets Esc go through the same close prompt.
                CancelButton = btnCancel;
                if ( !_FormReady )
                {
                    _FormReady = true;
                    AddColumns();
                    Clear_Controls();
                }
                Program.oGlobal.objLog.WriteLog( Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   End." );
            }
            catch ( Exception ex )
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show( LogMessage );
                Program.oGlobal.objLog.WriteExceptionLog( LogMessage );
            }
        }

        /// <summary>
        /// Resets the shared selected customer, item, supplier and agent ids. It then gives Program
        /// a new instance of this form, whose _FormReady is false, so the next opening starts
        /// fresh.
        /// </summary>
        private void frmProcess1GSMNew_FormClosed (object sender, FormClosedEventArgs e)
        {
            Program.oGlobal.SelectedCustomerId = 0;
            Program.oGlobal.SelectedItemId = 0;
            Program.oGlobal.SelectedSupplierId = 0;
            Program.oGlobal.SelectedAgentId = 0;
            
            Program.frmZJobworkOutNew = new ABM_6.Forms.Process.frmProcess1GSMNew();
        }

        #region Transaction DataGridView Events

        /// <summary>
        /// Each key pressed in the material box opens a keyword list dialog. After the dialog
        /// closes, the chosen keyword's text goes into the box and a Tab moves focus onward.
        /// </summary>
        private void txtDesign_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                AmisysItem selItem;
                MDI.frmList f1 = new MDI.frmList();
                f1.strKeyCode = "DesignNo";
                f1.intKeyNo = 60;
                {
                    // KeyValue 65 to 90 are the letters A to Z. That letter (for example "D") is
                    // passed as the starting search text, and other keys open the list with no
                    // text.
                    if ( e.KeyValue >= 65 && e.KeyValue <= 90 )
                        f1.InputText = e.KeyCode.ToString();
                }

                List<Keyword> _LK = new List<Keyword>();
                _LK = Program.ObjKeywordDL.FillList( f1.intKeyNo );

                List<AmisysItem> _Item = new List<AmisysItem>();
                for ( int i = 0; i < _LK.Count; i++ )
                {
                    // Each list entry shows the keyword's value and carries its group number as
                    // its value.
                    _Item.Add( new AmisysItem( _LK[i].KeyValue__Z_KeyValue, _LK[i].GrpNo__Z_GrpNo ) );
                }
                f1.Myitems = _Item;

                f1.X_Axis = gbWork.Location.X + 275; f1.Y_Axis = gbWork.Location.Y + 505; f1.W_Width = 300; f1.H_Height = 350;
                // Enter sets EnterKeyPressed on the dialog, and any other key clears it.
                if ( e.KeyCode == Keys.Return ) f1.EnterKeyPressed = true; else f1.EnterKeyPressed = false;
                f1.ShowDialog(); selItem = f1.SelItem; txtDesign.Text = selItem.Text;

                SendKeys.Send( "{TAB}" );
            }
            catch ( Exception ex )
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show( LogMessage );
                Program.oGlobal.objLog.WriteExceptionLog( LogMessage );
            }
        }


        /// <summary>
        /// Positions the item list and limits it to the group selected in cmbGroup, whose value is
        /// the group id. This handler has no catch, so an empty group selection throws out of it.
        /// </summary>
        private void alstItem_ShowList ()
        {
            alstItem.X_Axis = gbWork.Location.X + 125; alstItem.Y_Axis = gbWork.Location.Y + 630;
            alstItem.GrpNo = ((AmisysItem)cmbGroup.SelectedItem).Value.ToString();
            alstItem.objCmp = Program.MyCmp2;
            // SearchFlag comes from the ItemFilter setting and defaults to "false".
            alstItem.SearchFlag = INIAccess.INIRead( Program.oGlobal.CompanyIni, "Common", "ItemFilter", "false" );
        }

        /// <summary>
        /// Keeps txtRate at cut times pieces, rounded to 2 places with halves away from zero. For
        /// example, cut 2.75 and pieces 3 give 8.25.
        /// </summary>
        private void txtCut_TextChanged(object sender, EventArgs e)
        {
              double _Rate = 0.00, _OldQty = 0.00, _Amt = 0.00;
            if ( txtCut.Text != "" )
                double.TryParse( txtCut.Text.ToString(), out _Rate );
            if ( txtPcs.Text != "" )
                _OldQty = Convert.ToDouble( txtPcs.Text.ToString().Trim() );
            _Amt = _Rate * _OldQty;
            _Amt = Math.Round( _Amt, 2, MidpointRounding.AwayFromZero );
            txtRate.Text = _Amt.ToString();
        }
        /// <summary>
        /// A change in pieces reruns the same meters calculation.
        /// </summary>
        private void txtPcs_TextChanged( object sender, EventArgs e )
        {
            txtCut_TextChanged( sender, e);
        }

        /// <summary>
        /// Fires when master pieces or master rate change. It copies the pieces into the entry row,
        /// sets txtBillAmt to rate times pieces rounded to 2 places, and writes the pieces into
        /// every grid line before Grid_Calculation recomputes meters and the total. For example, 10
        /// pieces at 12.5 give a bill amount of 125.
        /// </summary>
        private void txtMPcs_TextChanged( object sender, EventArgs e )
        {
            // This write fires txtPcs_TextChanged, so txtRate in the entry row is recomputed too.
            txtPcs.Text = txtMPcs.Text.ToString() ;

           
            
            
            double _Rate = 0.00, _OldQty = 0.00, _Amt = 0.00;
            if ( txtMRate.Text != "" )
                double.TryParse( txtMRate.Text.ToString(), out _Rate );
            if ( txtMPcs.Text != "" )
                _OldQty = Convert.ToDouble( txtMPcs.Text.ToString() );
            _Amt = _Rate * _OldQty;
            _Amt = Math.Round( _Amt, 2, MidpointRounding.AwayFromZero );
            txtBillAmt.Text = _Amt.ToString();

            // Each line's column 28 takes the header pieces, so changing the header changes the
            // pieces and meters of all lines. An empty box leaves the lines as they were.
            if ( txtMPcs.Text != "" )
            {
                for ( int i = 0; i < dataGridView1.Rows.Count - 1; i++ )
                {
                    dataGridView1[28, i].Value = txtMPcs.Text.ToString();
                }
            }
            Grid_Calculation();
        }
        /// <summary>
        /// A change in rate takes the same path as a change in pieces, which also rewrites the grid
        /// pieces.
        /// </summary>
        private void txtMRate_TextChanged( object sender, EventArgs e )
        {
            txtMPcs_TextChanged( sender, e );
        }

        /// <summary>
        /// Master pieces accept only digits and backspace, so no fractions.
        /// </summary>
        private void txtMPcs_KeyPress( object sender, KeyPressEventArgs e )
        {
            if ( ( e.KeyChar < 48 || e.KeyChar > 57 ) && e.KeyChar != 08 )
            {
                e.Handled = true;
            }
            else
            {
                e.Handled = false;
            }
        }

        /// <summary>
        /// Master rate accepts digits, backspace and one decimal point, which is refused once the
        /// text already contains '.'.
        /// </summary>
        private void txtMRate_KeyPress( object sender, KeyPressEventArgs e )
        {

            if ( txtMRate.Text.Contains( '.' ) )
            {
                if ( ( e.KeyChar < 48 || e.KeyChar > 57 ) && e.KeyChar != 08 )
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
                if ( ( e.KeyChar < 48 || e.KeyChar > 57 ) && e.KeyChar != 08 && e.KeyChar != 46 )
                {
                    e.Handled = true;
                }
                else
                {
                    e.Handled = false;
                }
            }
        }


        /// <summary>
        /// Cut accepts digits, backspace and one decimal point, which is refused once the text
        /// already contains '.'.
        /// </summary>
        private void txtCut_KeyPress( object sender, KeyPressEventArgs e )
        {

            if ( txtCut.Text.Contains( '.' ) )
            {
                if ( ( e.KeyChar < 48 || e.KeyChar > 57 ) && e.KeyChar != 08 )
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
                if ( ( e.KeyChar < 48 || e.KeyChar > 57 ) && e.KeyChar != 08 && e.KeyChar != 46 )
                {
                    e.Handled = true;
                }
                else
                {
                    e.Handled = false;
                }
            }
        }

        /// <summary>
        /// Line pieces accept only digits and backspace.
        /// </summary>
        private void txtPcs_KeyPress( object sender, KeyPressEventArgs e )
        {
            if ( ( e.KeyChar < 48 || e.KeyChar > 57 ) && e.KeyChar != 08 )
            {
                e.Handled = true;
            }
            else
            {
                e.Handled = false;
            }
        }



        /// <summary>
        /// Only in New mode and only once an item is chosen: it loads the stored record for that
        /// item. Then fill_comboSales selects the first sales account again, and that account's
        /// handler sets the prefix and the job number boxes afresh.
        /// </summary>
        private void alstGrpItem_SelIndexChanged()
        {
            if (SaveFlag == "New" && alstGrpItem.SelId > 0)
            {
                Fill_ControlsWithData();
                fill_comboSales();
            }
        }

        /// <summary>
        /// Places the item list relative to this picker's own position inside gbWork. The search
        /// mode comes from the ItemFilter setting, default "false".
        /// </summary>
        private void alstGrpItem_ShowList()
        {
            try
            {
                alstGrpItem.X_Axis = this.gbWork.Location.X + this.alstGrpItem.Location.X -100; alstGrpItem.Y_Axis = this.gbWork.Location.Y + this.alstGrpItem.Location.Y + 95;
                alstGrpItem.objCmp = Program.MyCmp2;
                alstGrpItem.SearchFlag = INIAccess.INIRead(Program.oGlobal.CompanyIni, "Common", "ItemFilter", "false");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }


        #endregion Transaction DataGridView Events

        #region Invoice Number
        /// <summary>
        /// Rebuilds the full invoice number from the typed job number, with empty text counting as
        /// 0. MaxLength 5 and the digit-only key filter keep the text small enough for
        /// Convert.ToInt32.
        /// </summary>
        private void txtInvNo_TextChanged( object sender, EventArgs e )
        {
            try
            {
                int a = 0;
                if ( txtInvNo.Text.Length > 0 )
                {
                    a = Convert.ToInt32( txtInvNo.Text );
                }
                txtInvoiceNo.Text = ObjJobworkDL.GetInvoiceNumber(a);
            }
            catch ( Exception ex )
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show( LogMessage );
                Program.oGlobal.objLog.WriteExceptionLog( LogMessage );
            }
        }


        /// <summary>
        /// The job number accepts only digits and backspace.
        /// </summary>
        private void txtInvNo_KeyPress( object sender, KeyPressEventArgs e )
        {
            if ( ( e.KeyChar < 48 || e.KeyChar > 57 ) && e.KeyChar != 08 )
            {
                e.Handled = true;
            }
            else
            {
                e.Handled = false;
            }
        }


     
        #endregion Invoice Number

        #region Miscellaneous Function

        /// <summary>
        /// With KeyPreview on, the form sees keys first. Enter (13) becomes a Tab, so Enter moves
        /// to the next control.
        /// </summary>
        private void frmProcess1GSMNew_KeyPress( object sender, KeyPressEventArgs e )
        {
            try
            {
                if ( e.KeyChar == 13 )
                    SendKeys.Send( "{TAB}" );
            }
            catch ( Exception ex )
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show( LogMessage );
                Program.oGlobal.objLog.WriteExceptionLog( LogMessage );
            }
        }

        /// <summary>
        /// Enter (13) in the worker picker is turned into a Tab as well.
        /// </summary>
        private void alstWorker_KeyPress( object sender, KeyPressEventArgs e )
        {
            try
            {
                if ( e.KeyChar == 13 )
                    SendKeys.Send( "{TAB}" );
            }
            catch ( Exception ex )
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show( LogMessage );
                Program.oGlobal.objLog.WriteExceptionLog( LogMessage );
            }
        }
        #endregion

        /// <summary>
        /// Takes the chosen account's first contact-person field as the job prefix. It then asks
        /// for the next number for that prefix and builds the full invoice number. Setting txtInvNo
        /// already fires txtInvNo_TextChanged, and txtInvoiceNo is then set again from the same
        /// number.
        /// </summary>
        private void cmbsales_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                int AccId = int.Parse(((AmisysItem)cmbsales.SelectedItem).Value.ToString());
                AccountDetail _AccDetail = new AccountDetail();
                _AccDetail = ObjJobworkDL.Read(AccId);
               
                txtPrefix.Text = _AccDetail.ContactPerson1__AD_CtPerson1;
                string Prfx;
                Prfx = txtPrefix.Text;
                txtInvNo.Text = Convert.ToString(ObjJobworkDL.GetInvNoTypeWise(Prfx));
                int GenInvNo;
                GenInvNo = Convert.ToInt32(txtInvNo.Text.ToString());
                txtInvoiceNo.Text = ObjJobworkDL.GetInvoiceNumber(GenInvNo);
                
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Refills the group combo, showing each group name and carrying its id as the value. It
        /// selects the group equal to ItemGroupProcessOut, or the first group when that setting is
        /// 0. A non-zero setting that matches no group leaves nothing selected.
        /// </summary>
        public void Fill_ComboItemGrp()
        {
            try
            {
                List<ItemGroup> _Groups = new List<ItemGroup>();
                _Groups = Program.ObjItemDL.ComboItemGroup();
                cmbGroup.Items.Clear();
                if (_Groups.Count > 0)
                {
                    for (int i = 0; i < _Groups.Count; i++)
                    {
                        cmbGroup.Items.Add(new AmisysItem(_Groups[i].Name__IM_ItemName.ToString(), _Groups[i].Id__IM_ItemId));
                        if (_Groups[i].Id__IM_ItemId == Program.oGlobal.ItemGroupProcessOut)
                        {
                            cmbGroup.Text = cmbGroup.Items[i].ToString();
                        }
                    }
                    if (Program.oGlobal.ItemGroupProcessOut == 0)
                    {
                        cmbGroup.Text = cmbGroup.Items[0].ToString();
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
        /// Sets the grid read-only again on each cell entry, so lines cannot be typed into
        /// directly. They are changed by double-clicking a row and using the entry controls.
        /// </summary>
        private void dataGridView1_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                dataGridView1.ReadOnly = true;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
            return;

        }

        /// <summary>
        /// Any cell change recomputes meters and the total, including the writes made by
        /// SetAddItemNew and txtMPcs_TextChanged.
        /// </summary>
        private void dataGridView1_CellValueChanged( object sender, DataGridViewCellEventArgs e )
        {
            try
            {
                Grid_Calculation();
            }
            catch ( Exception ex )
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show( LogMessage );
                Program.oGlobal.objLog.WriteExceptionLog( LogMessage );
            }
        }

        /// <summary>
        /// Loads the current grid row back into the entry controls and sets Flag to "E", so the
        /// next Add overwrites that row. Only rows with a marker of "I" and no 'T' in column 1 are
        /// loaded, and other rows leave the form as it was.
        /// </summary>
        public void Fill_Controls_From_GridView ()
        {
            try
            {
                DataGridViewRow dgr = new DataGridViewRow();
                dgr = dataGridView1.CurrentRow;
                if ( dataGridView1[10, dgr.Index].Value != null && dataGridView1[10, dgr.Index].Value.ToString() != "" )
                {
                    if ( !dataGridView1[1, dgr.Index].Value.ToString().Contains( 'T' ) )
                    {
                        if ( dataGridView1[10, dgr.Index].Value.ToString() == "I" )
                        {
                            IntRow = dgr.Index;
                            string GrpName = dataGridView1[3, dgr.Index].Value.ToString();
                            cmbGroup.Text = GrpName.ToString();
                            alstItem.SelGroup = GrpName.ToString();
                            // The group id comes from the GrpId field and not from the row's
                            // column 2.
                            alstItem.SelGroupId = GrpId;
                            int ItemId = int.Parse( dataGridView1[4, dgr.Index].Value.ToString() );
                            string ItemName = dataGridView1[5, dgr.Index].Value.ToString();
                            alstItem.SelText = ItemName.ToString();
                            alstItem.SelId = ItemId;
                           
                            txtDesign.Text = dataGridView1[7, dgr.Index].Value.ToString();
                            txtItemRemarks.Text = dataGridView1[21, dgr.Index].Value.ToString();

                            // Setting cut and pieces recomputes txtRate, and the row's stored
                            // meters then replace that result.
                            txtCut.Text = dataGridView1[26, dgr.Index].Value.ToString();
                            txtPcs.Text = dataGridView1[28, dgr.Index].Value.ToString();
                            txtRate.Text = dataGridView1[29, dgr.Index].Value.ToString();

                            Flag = "E";
                        }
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
        /// The button reads Edit before the row is loaded. SetAddItemNew puts "&amp;Add" back after
        /// the next placement.
        /// </summary>
        private void dataGridView1_DoubleClick(object sender, EventArgs e)
        {
            try
            {
                btnAdd.Text = "&Edit";
                Fill_Controls_From_GridView();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }


        /// <summary>
        /// Adds key filters to the grid's edit box, and only when the cell is in column 34, in the
        /// trailing row or in a row not marked "I". Column 3 then accepts any key, and column 34
        /// gets the invoice digit filter.
        /// </summary>
        private void dataGridView1_EditingControlShowing( object sender, DataGridViewEditingControlShowingEventArgs e )
        {
            try
            {
                DataGridViewCell cell = dataGridView1.CurrentCell;
                int TotalRow = dataGridView1.Rows.Count;
                int ColIndex = cell.ColumnIndex;
                int RowIndex = cell.RowIndex;
                if ( ColIndex == 34 || RowIndex == TotalRow - 1 || dataGridView1[10, RowIndex].Value.ToString() != "I" )
                {
                    if ( ColIndex == 3 )
                    {
                        e.Control.KeyPress += new KeyPressEventHandler( AmiGridView.AllowAll );
                    }
                    else if ( ColIndex == 34 )
                    {
                        e.Control.KeyPress += new KeyPressEventHandler( AmiGridView.CheckKeyDigitForInvoice );
                    }
                }
            } // try closed
            catch ( Exception ex )
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show( LogMessage );
                Program.oGlobal.objLog.WriteExceptionLog( LogMessage );
            } // catch (Exception ex) Closed
        } // dataGridView1_EditingControlShowing() Closed

        /// <summary>
        /// Deletes are refused while a line is being edited. Only rows marked "I" can be deleted,
        /// and only after the confirmation in Delete_RowFrom_ItemGridView. Any refused delete sets
        /// Cancel and keeps the row visible.
        /// </summary>
        private void dataGridView1_UserDeletingRow ( object sender, DataGridViewRowCancelEventArgs e )
        {
            try
            {
                Program.oGlobal.objLog.WriteLog( Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start." );
                if ( Flag == "E" )
                {
                    MessageBox.Show( "Edit Process is Running. Please Add Record First Then You Can Delete this Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning );
                    e.Cancel = true;
                    e.Row.Visible = true;
                    return;
                }
                // The row is found through CurrentCell and not through e.Row.
                int i = dataGridView1.CurrentCell.RowIndex;
                string Y = "";
                if ( dataGridView1[10, i].Value.ToString() == "I" )
                {
                    Y = "T";
                }
                if ( Y == "T" )
                {
                    // Logs the current cell's shown value as the name of the deleted item.
                    Program.oGlobal.objLog.WriteLog( " Deleting Item Name : " + dataGridView1.CurrentCell.FormattedValue.ToString() );
                    Delete_RowFrom_ItemGridView( sender, e );

                }
                else
                {
                    e.Cancel = true;
                    e.Row.Visible = true;
                    return;
                }
                Program.oGlobal.objLog.WriteLog( Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   End." );
            }
            catch ( Exception ex )
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show( LogMessage );
                Program.oGlobal.objLog.WriteExceptionLog( LogMessage );
            }
        } // dataGridView1_UserDeletingRow() Closed

        /// <summary>
        /// Sets each line's column 29 to cut times pieces, rounded to 2 places with halves away
        /// from zero, treating empty or null cells as 0. It writes the sum into column 29 of the
        /// trailing row and colours that row. For example, lines of (2.5, 4) and (1.25, 6) give 10
        /// and 7.5, so the total is 17.5.
        /// </summary>
        public void Grid_Calculation()
        {
            try
            {
                double _Mtrs = 0.00, _Cut = 0.00, _Pcs = 0.00, _Total = 0.00;
                for ( int i = 0; i < dataGridView1.Rows.Count - 1; i++ )
                {
                    _Cut = 0.00; _Pcs = 0.00;
                    if ( dataGridView1[26, i].Value != null && dataGridView1[26, i].Value.ToString() != "" )
                        _Cut = Convert.ToDouble( dataGridView1[26, i].Value.ToString() );
                    if ( dataGridView1[28, i].Value != null && dataGridView1[28, i].Value.ToString() != "" )
                        _Pcs = Convert.ToDouble( dataGridView1[28, i].Value.ToString() );
                    _Total = _Cut * _Pcs;
                    _Total = Math.Round( _Total, 2, MidpointRounding.AwayFromZero );
                    dataGridView1[29, i].Value = _Total.ToString();
                    if ( dataGridView1[29, i].Value != null && dataGridView1[29, i].Value.ToString() != "" )
                        _Mtrs = _Mtrs + Convert.ToDouble( dataGridView1[29, i].Value.ToString() );
                }
                // Set_DataObject later saves this total as the packing charges.
                dataGridView1[29, dataGridView1.Rows.Count - 1].Value = _Mtrs;
                dataGridView1.Rows[dataGridView1.Rows.Count - 1].DefaultCellStyle.BackColor = Program.GridViewLastRorBackColor;
                dataGridView1.Rows[dataGridView1.Rows.Count - 1].DefaultCellStyle.ForeColor = Program.GridViewLastRorForeColor;
            }
            catch ( Exception ex )
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show( LogMessage );
                Program.oGlobal.objLog.WriteExceptionLog( LogMessage );
            }
        }

        /// <summary>
        /// Asks before a line is deleted. Yes lets the delete go ahead after recalculating, and No
        /// cancels it and keeps the row visible.
        /// </summary>
        public void Delete_RowFrom_ItemGridView ( object sender, DataGridViewRowCancelEventArgs e )
        {
            try
            {
                DialogResult Result = MessageBox.Show( "Are You sure want to delete This Record", "Confirmation Delete", MessageBoxButtons.YesNo, MessageBoxIcon.Question );
                switch ( Result )
                {
                    // This runs during UserDeletingRow, before the grid removes the row.
                    case DialogResult.Yes: Grid_Calculation(); break;
                    case DialogResult.No:
                        e.Cancel = true;
                        if ( e.Cancel == true )
                        {
                            e.Row.Visible = true;
                        }
                        break;
                } // switch Result Closed
            }// try Closed
            catch ( Exception ex )
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show( LogMessage );
                Program.oGlobal.objLog.WriteExceptionLog( LogMessage );
            } // catch Closed
        } // Delete_RowFrom_ItemGridView() Closed

        /// <summary>
        /// Renumbers column 0 as row index plus one for every "I" row above the trailing row. For
        /// example, after the second of three lines is deleted, the rest read 1 and 2.
        /// </summary>
        public void Fill_SequenceNo()
        {
            try
            {
                long Count = dataGridView1.Rows.Count - 1;
                for ( int i = 0; i < Count; i++ )
                {
                    if ( dataGridView1[10, i].Value.ToString() == "I" )
                        dataGridView1[0, i].Value = i + 1;
                }
            } // try Closed
            catch ( Exception ex )
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show( LogMessage );
                Program.oGlobal.objLog.WriteExceptionLog( LogMessage );
            } // catch Closed
        }

        /// <summary>
        /// Runs after the grid has removed the row, so serials close the gap it left.
        /// </summary>
        private void dataGridView1_UserDeletedRow( object sender, DataGridViewRowEventArgs e )
        {
            try
            {
                Fill_SequenceNo();
            }
            catch ( Exception ex )
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show( LogMessage );
                Program.oGlobal.objLog.WriteExceptionLog( LogMessage );
            }
        }
    }
}
