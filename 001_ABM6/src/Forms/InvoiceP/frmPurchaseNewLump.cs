/*
 * Backs a Windows form for entering a purchase invoice whose item lines are kept in dataGridView1.
 * In that grid, row 0 is hidden, a value of "I" in column 10 marks an item row, and fixed column
 * indexes hold item, quantity, rate and amount values. SetAddItemNew adds or overwrites a row from
 * the entry boxes, and Fillgv loads saved lines for an invoice id. Set_DataObject then copies the
 * header controls and every item row into ObjInvoice, which the class holds for the whole session.
 * AddColumns has to build the grid before rows are filled, because the other methods index row 0
 * and columns up to 35. Each method apart from the constructor catches any exception, shows it in
 * a message box and writes it to the exception log.
 */
using System;
using System.Windows.Forms;
using System.Data.SqlClient;
using System.Reflection;
using System.Collections.Generic;
using Excel = Microsoft.Office.Interop.Excel;
using System.ComponentModel;

using Weldano;
using ABM6_Account;
using ABM6_Invoice;
using System.Linq;


namespace ABM_6.Forms.InvoiceP
{
    public partial class frmPurchaseNewLump : Form
    {
        #region Variables And DataObjects
        ABM6_Account.baseAccount ObjAccount = new ABM6_Account.baseAccount();

        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Decides how SetAddItemNew places a row: "N" inserts a new row after the existing item
        /// rows, and any other value overwrites the row at IntRow. SetAddItemNew sets it back to
        /// "N" after each row it writes.
        /// </summary>
        public string Flag = "N";
        public string SaveFlag = "New";
        /// <summary>
        /// Set to false while AddColumns rebuilds the grid and while Fillgv loads rows, then set to
        /// true afterwards. If Fillgv throws partway through, the catch does not reset it, so it
        /// stays false.
        /// </summary>
        private bool blnGridChanged = false;

        /// <summary>
        /// Set_DataObject appends header values here and never clears it first, so the text grows
        /// with each call. The one exception is the missing-supplier case, which replaces the whole
        /// string with the warning text.
        /// </summary>
        public string MasterLogString = "";
        public string TransactionLogString = "";
        /// <summary>
        /// Set_DataObject copies this value unchanged into ChallanId__IM_ChallanIds, so it must be
        /// set before that method runs.
        /// </summary>
        public string strChallanId = "";

        public string DirectFlag = "F";
        public int SelectedChallanNo = 0;



        #endregion

        /// <summary>
        /// These field initializers read Program.MyCmp2 and Program.oGlobal when the form is
        /// constructed, so both values must already be set by then.
        /// </summary>
        private ABM6_Invoice.DataLayer.PurchaseDL ObjPurchaseDL = new ABM6_Invoice.DataLayer.PurchaseDL(Program.MyCmp2, Program.oGlobal);
        private ABM6_Invoice.Defination.Purchase ObjInvoice = new ABM6_Invoice.Defination.Purchase();
        private ABM6_Challan.DataLayer.PChallanDL ObjChallanPDL = new ABM6_Challan.DataLayer.PChallanDL(Program.MyCmp2, Program.oGlobal);

        public frmPurchaseNewLump()
        {
            InitializeComponent();
        }

        private string UnitType = "";

        #region Entry Details
        /// <summary>
        /// Fills ObjInvoice from the header controls, runs SetChargesAndTotal, and then rebuilds
        /// the item list from the item rows in the grid. The method returns nothing, and both a
        /// validation stop and a caught exception can leave ObjInvoice partly filled: user id and
        /// year are always set first.
        /// </summary>
        public void Set_DataObject()
        {
            try
            {
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                ObjInvoice.UserId__IM_UserId = Program.UserId;
                ObjInvoice.Year__IM_Year = Program.CurrentYear;
                ABM6_Account.Account acc = new ABM6_Account.Account();
                // Supplier is the only field validated up front. On an empty selection the method
                // stops after setting user and year, and the only trace it leaves is
                // MasterLogString holding the warning.
                if (alstCustomer.SelText == "")
                {
                    MessageBox.Show("Please Select Supplier", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    MasterLogString = "Please Select Supplier";
                    alstCustomer.Focus();
                    return;
                }
                MasterLogString = MasterLogString + "Master Set_DataObject Start : ";
                ObjInvoice.Suffix__IM_Suffix = txtSuffix.Text;
                ObjInvoice.CustomerId__IM_CustId = alstCustomer.SelId;
                MasterLogString = MasterLogString + "Customer Id :" + alstCustomer.SelId.ToString() + " ,";
                MasterLogString = MasterLogString + "Customer Name :" + alstCustomer.SelText.ToString() + " ,";

                ObjInvoice.Prefix__IM_Prefix = txtPrefix.Text;

                // int.Parse throws on a blank or non-numeric invoice number. The catch below then
                // shows the error, and the fields after this line keep whatever values they held
                // before.
                ObjInvoice.InvNo__IM_InvNo = int.Parse(txtInvNo.Text);
                MasterLogString = MasterLogString + txtInvNo.Text.ToString() + " ,";
                ObjInvoice.InvoiceNumber__IM_InvoiceNo = txtInvoiceNo.Text;
                MasterLogString = MasterLogString + txtInvoiceNo.Text.ToString() + " ,";
                // Only the date part is kept; the time of day is dropped.
                ObjInvoice.Date__IM_Date = dtpDate.Value.Date;
                MasterLogString = MasterLogString + ObjInvoice.Date__IM_Date.ToString() + " ,";
                ObjInvoice.CustRefNo__IM_CustRefNo = txtPurchaseInvNo.Text;
                ObjInvoice.ChallanNo__IM_ChallanNo = txtChallanNo.Text;
                MasterLogString = MasterLogString + txtChallanNo.Text.ToString() + " ,";
                ObjInvoice.LRNo__IM_LRNo = txtLrNo.Text;
                MasterLogString = MasterLogString + txtLrNo.Text.ToString() + " ,";
                ObjInvoice.ChallanId__IM_ChallanIds = strChallanId;
                ObjInvoice.ChallanDate__IM_ChallanDate = dtpChallanDate.Value.Date;
                MasterLogString = MasterLogString + ObjInvoice.ChallanDate__IM_ChallanDate.ToString() + " ,";
                ObjInvoice.LRDate__IM_LRDate = dtpLrDate.Value.Date;
                MasterLogString = MasterLogString + dtpLrDate.Value.ToString() + " ,";
                // Payment days are optional. When the box is blank, PymtDays__IM_PymtDays keeps
                // its earlier value rather than being reset to zero.
                if (txtpymtdays.Text != null && txtpymtdays.Text.ToString() != "")
                {
                    ObjInvoice.PymtDays__IM_PymtDays = int.Parse(txtpymtdays.Text.ToString());
                }

                // The supplier's printing address is read fresh from the account data layer using
                // the selected id, not taken from the form.
                acc = Program.ObjAccountDL.ReadAccountNew(Convert.ToInt64(alstCustomer.SelId));
                ObjInvoice.CustomerAdd__IM_CustAdd = acc.AccDetails.PrintingAddress__AD_PrintingAddress;
                MasterLogString = MasterLogString + ObjInvoice.CustomerAdd__IM_CustAdd + " ,";

                // Only the exact text "Cash Purchase" gives "Cash"; any other combo text,
                // including an empty one, is stored as "Credit".
                if (cmbCashCredit.Text == "Cash Purchase")
                {
                    ObjInvoice.CashCredit__IM_CashCredit = "Cash";
                }
                else
                {
                    ObjInvoice.CashCredit__IM_CashCredit = "Credit";
                }

                // The cast reads the account id from the selected AmisysItem that fill_comboSales
                // added. With no selection, SelectedItem is null, this line throws, and the catch
                // ends the method.
                ObjInvoice.SalesAccId__IM_SalesAccId = int.Parse(((AmisysItem)cmbsales.SelectedItem).Value.ToString());
                
                ObjInvoice.BaleNo__IM_BaleNo = txtBaleNo.Text.ToString();
                MasterLogString = MasterLogString + txtBaleNo.Text.ToString() + " ,";
                ObjInvoice.AgentId__IM_AgentId = alstAgent.SelId;
                MasterLogString = MasterLogString + alstAgent.SelId.ToString() + " ,";

                ObjInvoice.TransportName__IM_Transport = txtTransport.Text.ToString();
                MasterLogString = MasterLogString + txtTransport.Text.ToString() + " ,";
                ObjInvoice.DeliveryAt__IM_DeliveryAt = txtDeliveryAt.Text.ToString();
                MasterLogString = MasterLogString + txtDeliveryAt.Text.ToString() + " ,";

                ObjInvoice.Remarks1__IM_Remarks1 = txtRemarks.Text;
                MasterLogString = MasterLogString + txtRemarks.Text.ToString() + " Set_MasterObject   End. ,";

                // NetAmt is copied from ReceivedAmount before SetChargesAndTotal runs, so it takes
                // ReceivedAmount as it stands at this point.
                ObjInvoice.NetAmt__IM_NetAmt = ObjInvoice.ReceivedAmount;
                ObjInvoice.BaleNo__IM_BaleNo = txtBaleNo.Text.ToString();

                Program.oGlobal.objLog.WriteLog(MasterLogString);
                //-------******-- getting and fillig item details from grid to transaction  --********-----------
                SetChargesAndTotal();
                // This comparison runs after SetChargesAndTotal. For example, a bill of 5000 with
                // 3000 received gives "F", while 5000 received against 5000 gives "T".
                if (ObjInvoice.BillAmt__IM_BillAmt > ObjInvoice.ReceivedAmount)
                {
                    ObjInvoice.Cleared__IM_Cleared = "F";
                }
                else
                {
                    ObjInvoice.Cleared__IM_Cleared = "T";
                }

                // Empties the item list by removing from the end, so that calling Set_DataObject
                // again rebuilds the lines from the grid rather than adding them a second time.
                int icountclear = ObjInvoice.InvoiceItemDetail.Count;

                if (icountclear > 0)
                {
                    for (int i = icountclear - 1; i >= 0; i--)
                    {
                        ObjInvoice.InvoiceItemDetail.Remove(ObjInvoice.InvoiceItemDetail[i]);
                    }
                }
                // Unlike MasterLogString, this log text is reset on every call before the rows are
                // read.
                TransactionLogString = "frmPurchaseNewLump ~ Set_DataObject Set Transaction Data   Start. ";
                Program.oGlobal.objLog.WriteLog(TransactionLogString);

                // Adds up column 29 over the item rows; the result is stored as text in Note3
                // after the loop.
                double TotalMeters = 0;
                for (int i = 0; i < dataGridView1.Rows.Count; i++)
                {
                    // Only rows marked "I" in column 10 become transaction lines; the hidden row 0
                    // and any other rows are skipped. A null in column 10 or in any parsed cell
                    // below throws, which stops the loop with only the earlier rows added.
                    if (dataGridView1[10, i].Value.ToString() == "I")
                    {
                        ABM6_Invoice.Defination.PurchaseTransaction objPurchaseT = new ABM6_Invoice.Defination.PurchaseTransaction();
                        objPurchaseT.SrNo__IT_SrNo = Convert.ToInt32(dataGridView1[0, i].Value.ToString());
                        TransactionLogString = TransactionLogString + dataGridView1[0, i].Value.ToString() + " ,";
                        objPurchaseT.Id__IT_Id = Convert.ToInt64(dataGridView1[1, i].Value.ToString());
                        TransactionLogString = TransactionLogString + " Id : " + dataGridView1[1, i].Value.ToString() + " ,";

                        objPurchaseT.ItemId__IT_ItemId = Convert.ToInt32(dataGridView1[4, i].Value.ToString());
                        TransactionLogString = TransactionLogString + " Item Id : " + dataGridView1[4, i].Value.ToString() + " ,";
                        objPurchaseT.ItemName = dataGridView1[5, i].Value.ToString();
                        TransactionLogString = TransactionLogString + " Item Name : " + dataGridView1[5, i].Value.ToString() + " ,";
                        objPurchaseT.Desc1__IT_Desc1 = dataGridView1[6, i].Value.ToString();
                        TransactionLogString = TransactionLogString + " Item Description : " + dataGridView1[6, i].Value.ToString() + " ,";
                        objPurchaseT.Desc2__IT_Desc2 = dataGridView1[7, i].Value.ToString();
                        objPurchaseT.Desc3__IT_Desc3 = dataGridView1[23, i].Value.ToString();

                        objPurchaseT.Pcs__IT_Pcs = Convert.ToDouble(dataGridView1[28, i].Value.ToString());
                        TransactionLogString = TransactionLogString + " PCS : " + dataGridView1[28, i].Value.ToString() + " ,";
                        objPurchaseT.StockQty__IT_StockQty = Convert.ToDouble(dataGridView1[32, i].Value.ToString());

                        // Meters are optional for each row. A null or blank column 29 leaves
                        // Mtrs__IT_Mtrs at its default and adds nothing to TotalMeters. For
                        // example, rows with 10.5 and 4 meters plus one blank row give a total of
                        // 14.5.
                        if (dataGridView1[29, i].Value != null && dataGridView1[29, i].Value.ToString() != ""  )
                        {
                            objPurchaseT.Mtrs__IT_Mtrs = Convert.ToDouble(dataGridView1[29, i].Value.ToString());
                            TotalMeters += objPurchaseT.Mtrs__IT_Mtrs;
                        }
                        TransactionLogString = TransactionLogString + " MTR : " + dataGridView1[33, i].Value.ToString() + " ,"; 
                        objPurchaseT.InvQty__IT_InvQty = Convert.ToDouble(dataGridView1[33, i].Value.ToString());
                        TransactionLogString = TransactionLogString + " Qty : " + dataGridView1[33, i].Value.ToString() + " ,";
                        objPurchaseT.Rate__IT_Rate = Convert.ToDouble(dataGridView1[34, i].Value.ToString());
                        TransactionLogString = TransactionLogString + " Rate : " + dataGridView1[34, i].Value.ToString() + " ,";
                        objPurchaseT.RateType__IT_RateType = dataGridView1[31, i].Value.ToString();
                        objPurchaseT.SubTotal__IT_SubTotal = Convert.ToDouble(dataGridView1[35, i].Value.ToString());
                        TransactionLogString = TransactionLogString + " SubTotal : " + dataGridView1[35, i].Value.ToString() + " ,";

                        ObjInvoice.InvoiceItemDetail.Add(objPurchaseT);
                        TransactionLogString = TransactionLogString + " Set To the ObjInvoie.ItemDetail.Add Transaction   End. ";
                        // The log string is written after each row but never cleared inside the
                        // loop, so each write repeats the text of every earlier row.
                        Program.oGlobal.objLog.WriteLog(TransactionLogString);
                    }
                }

                // Stored with double.ToString, so 14.5 meters becomes "14.5" in the current
                // culture's format.
                ObjInvoice.Note3__IM_Note3 = TotalMeters.ToString();

                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

        #region Function For Access Data From Datalayer and Grid

        /// <summary>
        /// Loads the saved transaction lines for Id into the grid and then lets AmiGridView
        /// recalculate it. The grid is not cleared here, so it relies on AddColumns having rebuilt
        /// it first.
        /// </summary>
        public void Fillgv(long Id)
        {
            try
            {
                List<ABM6_Invoice.Defination.PurchaseTransaction> trnas = new List<ABM6_Invoice.Defination.PurchaseTransaction>();
                trnas = ObjPurchaseDL.Read_TransactionNew (Id);

                blnGridChanged = false;

                for (int i = 0; i < trnas.Count; i++)
                {
                    // Each line is inserted at index i + 1, so row 0 stays at the top. Any rows
                    // already below row 0 are pushed down beneath the loaded lines.
                    dataGridView1.Rows.Insert(i + 1, 1);
                    dataGridView1[0, i + 1].Value = i + 1;
                    // Column 1 receives the invoice Id passed in, whereas SetAddItemNew puts the
                    // supplier id in this column.
                    dataGridView1[1, i + 1].Value = Id;
                    dataGridView1[2, i + 1].Value = trnas[i].GroupNo;
                    dataGridView1[3, i + 1].Value = trnas[i].GrpName;
                    dataGridView1[4, i + 1].Value = trnas[i].ItemId__IT_ItemId.ToString();
                    dataGridView1[5, i + 1].Value = trnas[i].ItemName.ToString();
                    dataGridView1[10, i + 1].Value = "I";
                    dataGridView1[6, i + 1].Value = trnas[i].Desc1__IT_Desc1;
                    dataGridView1[7, i + 1].Value = trnas[i].Desc2__IT_Desc2;
                    dataGridView1[23, i + 1].Value = trnas[i].Desc3__IT_Desc3;

                    dataGridView1[33, i + 1].Value = Convert.ToDouble(trnas[i].InvQty__IT_InvQty.ToString());

                    dataGridView1[28, i + 1].Value = Convert.ToDouble(trnas[i].Pcs__IT_Pcs.ToString());
                    dataGridView1[29, i + 1].Value = Convert.ToDouble(trnas[i].Mtrs__IT_Mtrs.ToString());
                    dataGridView1[31, i + 1].Value = trnas[i].RateType__IT_RateType.ToString();
                    dataGridView1[32, i + 1].Value = trnas[i].InvQty__IT_InvQty.ToString();
                    // Column 32 is written twice, and the stock quantity written second is the
                    // value that remains.
                    dataGridView1[32, i + 1].Value = trnas[i].StockQty__IT_StockQty.ToString();
                    dataGridView1[34, i + 1].Value = trnas[i].Rate__IT_Rate.ToString();
                    dataGridView1[35, i + 1].Value = trnas[i].SubTotal__IT_SubTotal.ToString();
                    
                    // txtP and txtTotal are taken from the last grid row on every pass, not from
                    // the row just inserted. The values left after the loop depend on which row is
                    // last once all lines are in.
                    int count = dataGridView1.Rows.Count;
                    txtP.Text = dataGridView1[28, count - 1].Value.ToString();
                    txtTotal.Text = dataGridView1[35, count - 1].Value.ToString();
                }

                // Runs after all lines are in place, and blnGridChanged is only set back to true
                // after it returns.
                AmiGridView.InvoiceGridCalculate(ref dataGridView1, "F");
                blnGridChanged = true;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Restricts a numeric text box to digits, backspace (char 8) and at most one decimal
        /// point. For example, typing "." into "12.5" is rejected, while typing it into "12" is
        /// accepted. Every other key character is blocked, including a minus sign.
        /// </summary>
        public void KeyPressValidation(ref TextBox t, KeyPressEventArgs e)
        {
            try
            {
                if (t.Text.Contains('.'))
                {
                    if ((e.KeyChar >= '0' && e.KeyChar <= '9') || (e.KeyChar == (char)8))
                    {
                        e.Handled = false;
                    }
                    else
                    {
                        e.Handled = true;
                    }
                }
                else
                {
                    if ((e.KeyChar >= '0' && e.KeyChar <= '9') || (e.KeyChar == (char)8) || e.KeyChar == '.')
                    {
                        e.Handled = false;
                    }
                    else
                    {
                        e.Handled = true;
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
        public void Fill_PrintPreview_CheckBox()
        {
            try
            {
                // Reads the PrintPreview key from the PurchaseInvoiceNew section of the company
                // INI file, defaulting to "T". A value of "T" ticks the box, "F" clears it, and
                // any other value leaves the box as it was.
                string l_strval = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "PurchaseInvoiceNew", "PrintPreview", "T");
                if (l_strval == "T")
                {
                    chkPrintPreview.Checked = true;
                }
                else if (l_strval == "F")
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

        #endregion

        #region Fill Comboboxes

        /// <summary>
        /// Loads the accounts returned by ReadAccountAll for the configured purchase account into
        /// cmbsales. Each item carries the account name and id, and Set_DataObject later reads that
        /// id.
        /// </summary>
        public void fill_comboSales()
        {
            try
            {
                cmbsales.Items.Clear();
                string l_saleacc = "0";
                l_saleacc = Program.oGlobal.PurchaseAcc.ToString();
                List<ABM6_Account.Account> acclist = new List<ABM6_Account.Account>();
                acclist = Program.ObjAccountDL.ReadAccountAll(l_saleacc);

                if (acclist.Count > 0)
                {
                    for (int i = 0; i < acclist.Count; i++)
                    {
                        cmbsales.Items.Add(new AmisysItem(acclist[i].Name__AM_AccName.ToString(), acclist[i].Id__AM_AccId));
                        // Selects the entry whose id matches the configured purchase account.
                        // Items[i] lines up with acclist[i] because the list was cleared first and
                        // items are added in the same order.
                        if (acclist[i].Id__AM_AccId.ToString()  == l_saleacc)
                        {
                            cmbsales.Text = cmbsales.Items[i].ToString();
                        }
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

        /// <summary>
        /// Fills cmbGroup with a "--ALL--" entry of value 0, followed by each item group's name and
        /// id.
        /// </summary>
        public void Fill_ComboItemGrp()
        {
            try
            {
                cmbGroup.Items.Clear();
                List<ABM6_Item.ItemGroup> itmgrp = new List<ABM6_Item.ItemGroup>();
                itmgrp = Program.ObjItemDL.ComboItemGroup();
                cmbGroup.Items.Clear();
                // "--ALL--" is added even when no groups come back, but it is only selected when
                // at least one group was added.
                cmbGroup.Items.Add(new AmisysItem("--ALL--",0));

                if (itmgrp.Count > 0)
                {
                    for (int il_cl = 0; il_cl < itmgrp.Count; il_cl++)
                    {
                        cmbGroup.Items.Add(new AmisysItem(itmgrp[il_cl].Name__IM_ItemName.ToString(), (itmgrp[il_cl].Id__IM_ItemId)));
                    }
                    cmbGroup.Text = cmbGroup.Items[0].ToString();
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

        #region Function Addcolumns And Duplicate_ItemEntry
        /// <summary>
        /// Rebuilds dataGridView1 from the PurchaseInvoiceNew layout, with full-row selection and
        /// no user-added rows. The other methods in this class rely on the column indexes and row 0
        /// that this layout creates.
        /// </summary>
        public void AddColumns()
        {
            try
            {
                blnGridChanged = false;
                dataGridView1.Rows.Clear();
                dataGridView1.Columns.Clear();
                dataGridView1.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
                dataGridView1.AllowUserToAddRows = false;
                AmiGridView.SetGridViewInvoice("PurchaseInvoiceNew", ref dataGridView1);
                blnGridChanged = true;
                // Assumes SetGridViewInvoice leaves at least one row. With none, Rows[0] throws,
                // and the catch reports it after blnGridChanged has already been set to true.
                dataGridView1.Rows[0].Visible = false;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Asks whether duplicate items are allowed. Both answers leave the method without changing
        /// any state.
        /// </summary>
        public void Duplicate_ItemEntry()
        {
            try
            {
                DialogResult dr = MessageBox.Show("Do You want to allow Duplicate Item ", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                if (dr == DialogResult.No)
                {
                    return;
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

        #region Item Grid  Fill Data  Append GridRow And Function Check For Duplicate Item

        /// <summary>
        /// Validates the entry boxes and then writes one item row into the grid. Depending on Flag,
        /// the row is inserted after the existing item rows or written over row IntRow. Finally it
        /// updates txtP and txtTotal, resets the add mode and clears the entry boxes.
        /// </summary>
        public void SetAddItemNew()
        {
            try
            {
                if (alstItem.SelId == 0)
                {
                    MessageBox.Show("Please Enter Item", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    alstItem.Focus();
                    return;
                }

                
                    if (txtPcs.Text.ToString() == "")
                    {
                        txtPcs.Text = "0";
                    }
                    if (txtMeterQty.Text.ToString() == "")
                    {
                        txtMeterQty.Text = "0";
                    }
                    if (txtRate.Text.ToString() == "")
                    {
                        txtRate.Text = "0";
                    }
                    // The zero-quantity check tests meters when cmbPCSMtrs reads "MTRS" in any
                    // letter case, and tests pieces otherwise. Answering No moves focus to the box
                    // that failed and adds nothing.
                    if (cmbPCSMtrs.Text.ToString().ToUpper() == "MTRS")
                    {
                        if (Convert.ToDouble(txtMeterQty.Text.ToString()) <= 0)
                        {
                            DialogResult dr = MessageBox.Show("Do You want to allow Zero Meters ?", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                            if (dr == DialogResult.No)
                            {
                                txtMeterQty.Focus();
                                return;
                            }
                        }
                    }
                    else
                    {
                        if (Convert.ToDouble(txtPcs.Text.ToString()) <= 0)
                        {
                            DialogResult dr = MessageBox.Show("Do You want to allow Zero Pcs ?", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                            if (dr == DialogResult.No)
                            {
                                txtPcs.Focus();
                                return;
                            }
                        }

                    }
                    // A zero or negative rate needs its own confirmation, separate from the
                    // quantity check above.
                    if (Convert.ToDouble(txtRate.Text.ToString()) <= 0 )
                    {
                        DialogResult dr = MessageBox.Show("Do You want to allow Zero Value In Rate ?", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                        if (dr == DialogResult.No)
                        {
                            txtRate.Focus();
                            return;
                        }
                    }

                    

                    // Starts at 1 so that, after counting item rows, it points just past them. For
                    // example, hidden row 0 plus item rows 1 to 3 gives srno = 4, and the new row
                    // is inserted at index 4.
                    int srno = 1;

                
                string l_dup = "";
                
                int rows = dataGridView1.Rows.Count;

                // Skips row IntRow so that, when an existing row is edited, the row being edited
                // does not count as a duplicate of itself. Several matches still give only one
                // prompt.
                for (int i = 0; i < rows; i++)
                {
                    if (dataGridView1[10, i].Value.ToString() == "I" && i != IntRow)
                    {
                        if (dataGridView1[4, i].Value.ToString() == alstItem.SelId.ToString())
                        {
                            l_dup = "T";
                        }
                    }
                }

                if (l_dup.ToString() == "T")
                {
                    DialogResult dr = MessageBox.Show("Do You want to allow Duplicate Item ", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (dr == DialogResult.No)
                    {
                        alstItem.Focus();
                        return;
                    }
                }

                // Only new-row mode inserts a row. The count assumes item rows sit together
                // directly after row 0, so that srno lands right after the last of them.
                if (Flag == "N")
                {
                    for (int i = 0; i <= dataGridView1.Rows.Count - 1; i++)
                    {
                        if (dataGridView1[10, i].Value.ToString() == "I")
                        {
                            srno++;
                        }
                    }

                    dataGridView1.Rows.Insert(srno, 1);
                }
                else
                {
                    // Edit mode overwrites the cells of row IntRow in place, and column 0 takes
                    // IntRow as its serial number.
                    srno = IntRow;
                }

                dataGridView1[0, srno].Value = srno;
                // Column 1 gets the selected supplier id, whereas Fillgv writes the invoice id
                // into this column.
                dataGridView1[1, srno].Value = alstCustomer.SelId;
                dataGridView1[2, srno].Value = alstItem.SelGroupId.ToString();
                dataGridView1[3, srno].Value = alstItem.SelGroup.ToString();
                dataGridView1[4, srno].Value = alstItem.SelId;
                dataGridView1[5, srno].Value = alstItem.SelText;
                dataGridView1[6, srno].Value = alstDesign.SelId;
                dataGridView1[7, srno].Value = alstDesign.SelText;
                dataGridView1[10, srno].Value = "I";
                dataGridView1[23, srno].Value = txtTrnasBaleNo.Text.ToString();
                dataGridView1[28, srno].Value = txtPcs.Text.ToString();
                dataGridView1[29, srno].Value = txtMeterQty.Text.ToString();


                // Only the exact text "PCS" gives rate type "P" and stock quantity in pieces. Any
                // other text, including "pcs" in lower case, gives "M" and uses meters.
                if (cmbPCSMtrs.Text == "PCS")
                {
                    dataGridView1[31, srno].Value = "P";
                }
                else
                {
                    dataGridView1[31, srno].Value = "M";
                }
                if (cmbPCSMtrs.Text == "PCS")
                {
                    dataGridView1[32, srno].Value = txtPcs.Text.ToString();
                }
                else
                {
                    dataGridView1[32, srno].Value = txtMeterQty.Text.ToString();
                }

                // Column 33 always gets the pieces text, whatever the rate type. Set_DataObject
                // reads this column as InvQty__IT_InvQty.
                dataGridView1[33, srno].Value = txtPcs.Text.ToString();

                dataGridView1[34, srno].Value = double.Parse(txtRate.Text.ToString());
 
                double l_qty = 0;

                // The amount is the quantity for the rate type times the rate. For example, 10
                // pieces at 45 gives 450 in "PCS" mode, and 12.5 meters at 80 gives 1000 in any
                // other mode. The amount is stored in column 35 as text.
                if (cmbPCSMtrs.Text == "PCS")
                {
                    l_qty = Convert.ToDouble(txtPcs.Text);
                    double l_rate = Convert.ToDouble (txtRate.Text);
                    double l_amt = l_qty * l_rate;
                    dataGridView1[35, srno].Value = l_amt.ToString();
                }
                else
                {
                    if (txtMeterQty.Text != null && txtMeterQty.Text.ToString() != "")
                    {
                        l_qty = Convert.ToDouble(txtMeterQty.Text);
                    }
                    double l_rate = Convert.ToDouble(txtRate.Text);
                    double l_amt = l_qty * l_rate;
                    dataGridView1[35, srno].Value = l_amt.ToString();
                }

                dataGridView1[21, srno].Value = txtItemRemarks.Text;



                // Focus ends on column 0 of the row just written. The row is selected through the
                // last row first.
                dataGridView1.CurrentCell = dataGridView1[0, dataGridView1.Rows.Count - 1];
                dataGridView1.CurrentCell = dataGridView1[0, srno];

                // Read from the last grid row rather than from the row just written.
                txtP.Text = dataGridView1[28, dataGridView1.Rows.Count - 1].Value.ToString();
                txtTotal.Text = dataGridView1[35, dataGridView1.Rows.Count - 1].Value.ToString();

                // Returns the form to add mode after an edit, so the next add inserts a new row.
                Flag = "N";
                btnAdd.Text = "&Add";


                

                Clear_GridTextBoxes();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Adds a row in pieces mode only, taking the group from cmbGroup rather than from the
        /// selected item. It inserts the row after the existing item rows and leaves Flag, txtP,
        /// txtTotal and the entry boxes untouched.
        /// </summary>
        public void SetAddItemNewOld()
        {
            try
            {
                int srno = 1;
               
                int rows = dataGridView1.Rows.Count;

                // Prompts once for every matching item row, so an item already listed twice asks
                // twice. The first No ends the method with no row added.
                for (int i = 0; i < rows; i++)
                {
                    if (dataGridView1[10, i].Value.ToString() == "I")
                    {
                        if (dataGridView1[4, i].Value.ToString() == alstItem.SelId.ToString())
                        {
                            DialogResult dr = MessageBox.Show("Do You want to allow Duplicate Item ", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                            if (dr == DialogResult.No)
                            {
                                return;
                            }
                        }
                    }
                }

                
                // A single prompt covers both zero pieces and a zero rate. This check runs
                // before the blank-to-zero defaults further down, so a blank box counts as zero here.
                if ((txtPcs.Text == "" ? 0 : Convert.ToDouble(txtPcs.Text.ToString())) <= 0 || (txtRate.Text == "" ? 0 : Convert.ToDouble(txtRate.Text.ToString())) <= 0 )
                {
                    DialogResult dr = MessageBox.Show("Do You want to allow Zero Value ", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (dr == DialogResult.No)
                    {
                        return;
                    }

                }

                // Counts item rows the same way as SetAddItemNew. The group check comes after the
                // duplicate and zero prompts, so the user may answer those prompts before seeing
                // the group warning.
                for (int i = 0; i <= dataGridView1.Rows.Count - 1; i++)
                {
                    if (dataGridView1[10, i].Value.ToString() == "I")
                    {
                        srno += 1;
                    }
                }

                // With nothing selected in cmbGroup, objgrp is null and no row is added.
                AmisysItem objgrp = (AmisysItem)cmbGroup.SelectedItem;
                if (objgrp == null)
                {
                    MessageBox.Show("Please Select Group", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    cmbGroup.Focus();
                    return;
                }

                dataGridView1.Rows.Insert(srno, 1);

                dataGridView1[0, srno].Value = srno;
                dataGridView1[2, srno].Value = objgrp.Value.ToString();
                dataGridView1[3, srno].Value = objgrp.Text.ToString();
                dataGridView1[4, srno].Value = alstItem.SelId;
                dataGridView1[5, srno].Value = alstItem.SelText.ToString();
                dataGridView1[6, srno].Value = alstDesign.SelId;
                dataGridView1[7, srno].Value = alstDesign.SelText;
                dataGridView1[10, srno].Value = "I";

                if (txtPcs.Text != "")
                {
                }
                else
                {
                    txtPcs.Text = "0";
                }
                dataGridView1[28, srno].Value = double.Parse(txtPcs.Text.ToString());
                // The rate type here is a lowercase "p", while SetAddItemNew writes an uppercase
                // "P" or "M".
                dataGridView1[31, srno].Value = "p".ToString();
                dataGridView1[33, srno].Value = double.Parse(txtPcs.Text.ToString());
                if (txtRate.Text != "")
                {
                }
                else
                {
                    txtRate.Text = "0.0";
                }
                dataGridView1[34, srno].Value = double.Parse(txtRate.Text);
                double l_qty = Convert.ToDouble(txtPcs.Text);
                double l_rate = Convert.ToDouble(txtRate.Text);
                double l_amt = l_qty * l_rate;
                // Unlike SetAddItemNew, the amount is stored as a double rather than as text. For
                // example, 10 pieces at 45.5 gives 455.
                dataGridView1[35, srno].Value = l_amt;


                dataGridView1[21, srno].Value = txtItemRemarks.Text;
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
