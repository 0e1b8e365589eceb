/*
 * Fills and edits two grids of an invoice form along with its pickers and combo boxes.
 * dataGridView1 holds item lines, and DataGridView2 lists the selected customer's pending
 * references under a few fixed total rows. Picking a customer runs
 * alstcustomerNew_SelIndexChanged, which copies account defaults into the form, rebuilds the item
 * grid through AddColumns when the GST state code changes, and then reloads DataGridView2 through
 * Fill_PendingBill and Set_DataGridView. Fillgv loads the stored lines of an existing record and
 * then calls Fill_PendingBill_Edit, while SetAddItemNew writes the entry boxes into a new or
 * existing line and recalculates totals. The blnGridChanged, Flag and IntRow fields are shared
 * between these methods, and every method here catches its exceptions, shows the message and
 * writes it to the exception log.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Weldano;
using CrystalDecisions.Shared;
using ABM6_Account;
using ABM6_Item;
using ABM6_Invoice;
using LorraTor;
using ABM6_Reports;
using System.Reflection;
using ABM6_Voucher;
using System.Net.Mail;
using ABM6_reference;
using System.Data;
using CrystalDecisions.CrystalReports.Engine;
using ClassLibrary1;
using System.Runtime.InteropServices;
using ABM_6.Forms.Invoice;
using CrystalDecisions.Windows.Forms;

namespace ABM_6.Forms.GInvoiceR
{
    public partial class frmGSRPharmaNew : Form
    {
        /// <summary>
        /// Loads the stored lines of record Id into dataGridView1 and then loads the pending
        /// references for that record. List item i goes to grid row i+1, because AddColumns hides
        /// row 0, so the grid must already be built by AddColumns. Example: three stored lines land
        /// in rows 1, 2 and 3 and get serial numbers 1 to 3 in column 0.
        /// </summary>
        public void Fillgv(long Id, ABM6_Invoice.Defination.Invoice objI)
        {
            try
            {
                List<ABM6_Invoice.Defination.InvoiceTransaction> lst = new List<ABM6_Invoice.Defination.InvoiceTransaction>();
                // An empty result adds no rows, and control goes straight on to
                // Fill_PendingBill_Edit.
                lst = Program.ObjInvoiceDL.Read_TransactionNew(Id, 0);

                // The flag is cleared before the rows go in. In this method it only becomes true
                // again through Set_DataGridView inside Fill_PendingBill_Edit, which runs only
                // when a customer is selected.
                blnGridChanged = false;

                for (int i = 0; i < lst.Count; i++)
                {
                    // Each row is inserted at i+1, which pushes the rows after it down, so the
                    // loaded lines keep list order ahead of the rows that follow them.
                    dataGridView1.Rows.Insert(i + 1, 1);
                    dataGridView1[0, i + 1].Value = i + 1;
                    dataGridView1[1, i + 1].Value = Id;
                    dataGridView1[2, i + 1].Value = lst[i].GroupNo;
                    dataGridView1[3, i + 1].Value = lst[i].GrpName;
                    dataGridView1[4, i + 1].Value = lst[i].ItemId__IT_ItemId.ToString();
                    dataGridView1[5, i + 1].Value = lst[i].ItemName.ToString();
                    dataGridView1[6, i + 1].Value = lst[i].ItemId1__IT_ItemId1.ToString();
                    dataGridView1[7, i + 1].Value = lst[i].ItemName1.ToString();
                    dataGridView1[16, i + 1].Value = lst[i].Extra1__IT_Extra1.ToString();
                    dataGridView1[17, i + 1].Value = lst[i].MfgDate__IT_MfgDate.ToString();
                    // Column 10 set to "I" marks the row as an item line. SetAddItemNew counts
                    // these marks to find where the next line goes, and checks them when looking
                    // for duplicates.
                    dataGridView1[10, i + 1].Value = "I";
                    dataGridView1[18, i + 1].Value = lst[i].MRP__IT_MRP.ToString();
                    dataGridView1[19, i + 1].Value = lst[i].PTS__IT_PTS.ToString();
                    dataGridView1[20, i + 1].Value = lst[i].PTR__IT_PTR.ToString();
                    // Packing, free quantity, invoice quantity and pieces go through ToString and
                    // back to double. A value that does not parse throws, and the catch runs with
                    // the rows added so far left in the grid.
                    dataGridView1[14, i + 1].Value = Convert.ToDouble(lst[i].Packing__IT_Packing.ToString());
                    dataGridView1[15, i + 1].Value = Convert.ToDouble(lst[i].FreeQty__IT_FreeQty.ToString());

                    dataGridView1[31, i + 1].Value = lst[i].RateType__IT_RateType.ToString();
                    dataGridView1[33, i + 1].Value = Convert.ToDouble(lst[i].InvQty__IT_InvQty.ToString());
                    dataGridView1[28, i + 1].Value = Convert.ToDouble(lst[i].Pcs__IT_Pcs.ToString());
                    dataGridView1[32, i + 1].Value = lst[i].StockQty__IT_StockQty.ToString();
                    dataGridView1[34, i + 1].Value = lst[i].Rate__IT_Rate.ToString();
                    dataGridView1[35, i + 1].Value = lst[i].Total1__IT_Total1.ToString();
                    dataGridView1[11, i + 1].Value = lst[i].HSNCode;
                    dataGridView1[12, i + 1].Value = lst[i].HSNId__IT_HSNId;
                    dataGridView1[40, i + 1].Value = lst[i].Remark4__IT_Remark4.ToString();
                    dataGridView1[41, i + 1].Value = lst[i].DiscPer__IT_DisPer.ToString();
                    dataGridView1[42, i + 1].Value = lst[i].DisAmt__IT_DisAmt.ToString();
                    dataGridView1[45, i + 1].Value = lst[i].TaxablAmt__IT_TaxablAmt.ToString();
                    dataGridView1[46, i + 1].Value = lst[i].CGSTPer__IT_CGSTPer.ToString();
                    dataGridView1[47, i + 1].Value = lst[i].CGSTAmt__IT_CGSTAmt.ToString();
                    dataGridView1[48, i + 1].Value = lst[i].SGSTPer__IT_SGSTPer.ToString();
                    dataGridView1[49, i + 1].Value = lst[i].SGSTAmt__IT_SGSTAmt.ToString();
                    dataGridView1[50, i + 1].Value = lst[i].IGSTPer__IT_IGSTPer.ToString();
                    dataGridView1[51, i + 1].Value = lst[i].IGSTAmt__IT_IGSTAmt.ToString();
                    dataGridView1[52, i + 1].Value = lst[i].TotalGST__IT_TotalGST.ToString();
                    dataGridView1[55, i + 1].Value = lst[i].SubTotal__IT_SubTotal.ToString();
                }
                // Id is passed on so that the references tied to this record come back with their
                // item details and get ticked.
                Fill_PendingBill_Edit(Id);

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Rebuilds DataGridView2 with the selected customer's pending references while a record is
        /// being edited. When SelId is zero or less nothing happens and the grid keeps its content.
        /// Unlike Fill_PendingBill, this method writes the form total into row 1 and ticks the
        /// references that carry item details.
        /// </summary>
        public void Fill_PendingBill_Edit(long Id)
        {
            try
            {
                int oaccId = 0;
                oaccId = alstcustomerNew.SelId;

                if (oaccId > 0)
                {
                    List<referenceM> lst;
                    lst = new List<referenceM>();
                    referenceM objref = new referenceM(Program.MyCmp2, Program.oGlobal);
                    // Reads references of type "I" for this customer and record, with "SR" as the
                    // last argument. The result replaces the empty list made above.
                    lst = objref.Read_Pending_references_RCPTPYMT_Edit_July_18(oaccId, "I", Id, "", "SR");
                    int rCount;
                    rCount = lst.Count;
                    // Set_DataGridView clears and rebuilds the grid, so it has to run before any
                    // cell is written. Rows 1 to 3 of the rebuilt grid are its fixed total rows.
                    Set_DataGridView();
                    // Column 11 of row 1, the row labelled "Total On A/c.", takes the form total.
                    // double.Parse throws on non-numeric text, and the catch then ends the fill
                    // before any reference row is added.
                    if (txtTotal.Text.Length > 0)
                        DataGridView2[11, 1].Value = double.Parse(txtTotal.Text); else
                        DataGridView2[11, 1].Value = 0;
                    for (int i = 0; i < rCount; i++)
                    {
                        // Each reference is inserted above the current last row. Example: if the
                        // rebuilt grid has only rows 0 to 3, the first reference goes to index 3
                        // and the "Total" row moves to 4, then the next reference goes to 4, and
                        // so on.
                        int row = DataGridView2.Rows.Count - 1;
                        DataGridView2.Rows.Insert(row, 1);
                        DataGridView2[0, row].Value = "I";
                        DataGridViewCheckBoxCell chk;
                        chk = new DataGridViewCheckBoxCell();
                        // A new checkbox cell replaces the column 1 cell of each inserted row, and
                        // it starts unticked.
                        DataGridView2.Rows[row].Cells[1] = chk;
                        DataGridView2[1, row].Value = false;
                        DataGridView2[2, row].Value = lst[i].Id__R_Id;
                        DataGridView2[3, row].Value = lst[i].Type__R_Type;
                        DataGridView2[4, row].Value = lst[i].No__R_No;
                        DataGridView2[5, row].Value = "";
                        DataGridView2[6, row].Value = lst[i].Date__R_Date.ToShortDateString();
                        DataGridView2[7, row].Value = "";
                        DataGridView2[8, row].Value = lst[i].Amount__R_Amt;
                        DataGridView2[9, row].Value = lst[i].TotalAmountRcvd;
                        DataGridView2[10, row].Value = lst[i].AmountPending;
                        // Pink marks the rows that came from the reference read, which sets them
                        // apart from the fixed rows.
                        DataGridView2.Rows[row].DefaultCellStyle.BackColor = Color.Pink;

                        // A reference with item details is ticked and its column 11 takes the
                        // detail amount. With several details only the last amount stays in the
                        // cell. With no details the row stays unticked and column 11 is left
                        // unset.
                        for (int k = 0; k < lst[i].ItemDetail.Count; k++)
                        {
                            DataGridView2[11, row].Value = lst[i].ItemDetail[k].Amt__R_Amt;
                            DataGridView2[1, row].Value = true;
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
        /// Filters key presses for a numeric text box, where setting e.Handled to true drops the
        /// key. Digits (char codes 48 to 57) and backspace (8) always pass, and a full stop (46)
        /// passes only while the text has no full stop yet. Example: in "125" a '.' is accepted,
        /// but in "12.5" it is dropped. The test looks at the whole text, so a full stop inside a
        /// selection the key would replace still counts. Any other character, control keys
        /// included, is dropped.
        /// </summary>
        public void KeyPressValidation(ref TextBox t, KeyPressEventArgs e)
        {
            try
            {
                if (t.Text.Contains('.'))
                {
                    if ((e.KeyChar < 48 || e.KeyChar > 57) && e.KeyChar != 8)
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
                    if ((e.KeyChar < 48 || e.KeyChar > 57) && e.KeyChar != 8 && e.KeyChar != 46)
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
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        public void Fill_PrintPreview_CheckBox()
        {
            try
            {
                string tmp;
                // Reads the PrintPreview key from the "SalesInvoiceNew" section of the company INI
                // file, passing "T" as the last argument.
                tmp = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceNew", "PrintPreview", "T");
                // Only "T" or "F" changes the box. Any other value leaves chkPrintPreview as it
                // was.
                if ((tmp == "T"))
                {
                    chkPrintPreview.Checked = true;
                }
                else if ((tmp == "F"))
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
        /// Refills cmbratelist with the accounts of the rate-list account group, placed after a
        /// "------" placeholder with value 0 that starts out selected.
        /// alstcustomerNew_SelIndexChanged later picks an entry by value, so a customer whose rate
        /// list Id is 0 or empty lands on the placeholder.
        /// </summary>
        public void fill_comboRateList()
        {
            try
            {
                cmbratelist.Items.Clear();
                List<ABM6_Account.Account> lstgrp;
                lstgrp = new List<ABM6_Account.Account>();
                lstgrp = Program.ObjAccountDL.ReadAllAccountByGroupNo(Program.oGlobal.RateListAcc.ToString(), "", "", "");
                cmbratelist.Items.Add(new AmisysItem("------", 0));
                // If the group has no accounts, only the placeholder remains.
                if ((lstgrp.Count > 0))
                {
                    for (int j = 0; j < lstgrp.Count; j++)
                    {
                        cmbratelist.Items.Add(new AmisysItem(lstgrp[j].Name__AM_AccName.ToString(), lstgrp[j].Id__AM_AccId));
                    }
                }
                // Setting Text to the first item selects the placeholder, which always exists
                // because it was added above.
                cmbratelist.Text = cmbratelist.Items[0].ToString();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Applies the form theme and puts focus on the customer picker so that entry starts there.
        /// The start and end of loading are each written to the log.
        /// </summary>
        private void frmGSRPharmaNew_Load(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteFormLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   Start.");

                AmiTheme2016.ApplyTheme(this);
                alstcustomerNew.Focus();

                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Sets up the customer picker before its list is shown. The list is placed 125 to the
        /// right of and 90 below the top-left corner of gbWork, and the picker gets the company
        /// object and the customer group number from the global settings.
        /// </summary>
        private void alstcustomerNew_ShowList()
        {
            try
            {
                alstcustomerNew.X_Axis = gbWork.Location.X + 125;
                alstcustomerNew.Y_Axis = gbWork.Location.Y + 90;
                alstcustomerNew.objCmp = Program.MyCmp2;
                alstcustomerNew.GrpNo = Program.oGlobal.GrpCustomer.ToString();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Runs when the picked customer changes. The picked Id is stored in the global settings
        /// and the entry boxes are cleared. For a positive Id the handler copies account defaults
        /// into the form (payment days, agent, transport, delivery, commission, discount, GST type,
        /// state code and rate list), gives the credit-limit warning and reloads the pending bills.
        /// alstHSNCode_SelIndexChanged runs at the end for any Id, unless the early return for a
        /// missing GST state code or the catch cuts the handler short.
        /// </summary>
        private void alstcustomerNew_SelIndexChanged()
        {
            try
            {
                Program.oGlobal.SelectedCustomerId = alstcustomerNew.SelId;
                Clear_GridTextBoxes();

                if (alstcustomerNew.SelId > 0)
                {
                    DataTable dt = new DataTable();
                    // The account is read into dt through ref, and only row 0 is used. If no row
                    // comes back, the defaults below are skipped, but the pending bills still
                    // load.
                    Program.ObjAccountDL.ReadAccountNew_DataTable(alstcustomerNew.SelId, ref dt);
                    if (dt.Rows.Count > 0)
                    {
                        // Credit days are copied here unconditionally and again below when the
                        // value is non-empty, so both copies put in the same value.
                        txtpymtdays.Text = dt.Rows[0]["AD_CreditDays"].ToString();

                        // A database null reads back as DBNull, whose ToString is empty, so the
                        // empty-string test is what skips missing values. int.Parse throws on text
                        // that is not an integer, and the catch then ends the handler.
                        if (dt.Rows[0]["AD_AgentId1"] != null && dt.Rows[0]["AD_AgentId1"].ToString() != "")
                        {
                            alstAgent.SelId = int.Parse(dt.Rows[0]["AD_AgentId1"].ToString());
                            alstAgent.SelText = dt.Rows[0]["SubAgent"].ToString();
                        }

                        txtTransport.Text = dt.Rows[0]["AD_Transport"].ToString();
                        txtDeliveryAt.Text = dt.Rows[0]["AD_DeliveryAt"].ToString();

                        if (dt.Rows[0]["AD_Comm"] != null && dt.Rows[0]["AD_Comm"].ToString() != "")
                        {
                            txtAgentComPer.Text = dt.Rows[0]["AD_Comm"].ToString();
                        }
                        if (dt.Rows[0]["AD_CreditDays"] != null && dt.Rows[0]["AD_CreditDays"].ToString() != "")
                        {
                            txtpymtdays.Text = dt.Rows[0]["AD_CreditDays"].ToString();
                        }
                        Discount = 0;
                        if (dt.Rows[0]["AD_Discount"] != null && dt.Rows[0]["AD_Discount"].ToString() != "")
                        {
                            // Discount, ClosingBal and CreaditLimit are reset to 0 first, so an
                            // empty column does not keep what the fields held for the previous
                            // customer.
                            Discount = Convert.ToDouble(dt.Rows[0]["AD_Discount"].ToString());
                        }
                        ClosingBal = 0;
                        if (dt.Rows[0]["AB_Closing"] != null && dt.Rows[0]["AB_Closing"].ToString() != "")
                        {
                            ClosingBal = Convert.ToDouble(dt.Rows[0]["AB_Closing"].ToString());
                        }
                        CreaditLimit = 0;
                        if (dt.Rows[0]["AD_CreditLimit"] != null && dt.Rows[0]["AD_CreditLimit"].ToString() != "")
                        {
                            CreaditLimit = Convert.ToDouble(dt.Rows[0]["AD_CreditLimit"].ToString());
                        }

                        // The account's GST type goes into cmbRegisterd and its discount into
                        // txtDiscper, which SetAddItemNew reads when it adds a line.
                        cmbRegisterd.Text = dt.Rows[0]["AD_GSTType"].ToString();
                        txtDiscper.Text = Discount.ToString();
                        string tmpGstState;
                        // The previous state code is kept so that a change can be detected after
                        // the new one is written.
                        tmpGstState = txtGStateCode.Text.ToString();

                        txtGStateCode.Text = dt.Rows[0]["AD_GStateCode"].ToString();
                        // With an empty state code the handler stops here: Add and Save are
                        // disabled, focus goes back to the customer picker, and neither the
                        // pending bills nor the HSN refresh run. Picking a customer that has a
                        // state code enables both buttons again.
                        if (txtGStateCode.Text == "")
                        {
                            MessageBox.Show("Add GST State In Account ");
                            btnAdd.Enabled = false;
                            btnSave.Enabled = false;
                            alstcustomerNew.Focus();
                            return;
                        }
                        else
                        {
                            btnAdd.Enabled = true;
                            btnSave.Enabled = true;
                        }

                        // When the state code differs from the previous one, AddColumns rebuilds
                        // the item grid, which removes every line already entered. Picking another
                        // customer with the same code keeps the lines.
                        if (txtGStateCode.Text != tmpGstState)
                        {
                            AddColumns();
                        }

                        // The credit check is only a warning, and a limit of 0 skips it. Example:
                        // with limit 50000 and closing balance 62000 the message shows, with
                        // closing 48000 nothing shows, and entry goes on either way.
                        if (CreaditLimit > 0)
                        {
                            if (ClosingBal > CreaditLimit)
                            {
                                string msgcreditLimit;
                                msgcreditLimit = @"Credit Limit exceeds...!!!" + Environment.NewLine + "Credit Limit : " + CreaditLimit + " " + Environment.NewLine + "Outstanding Amount : " + ClosingBal + " ";
                                MessageBox.Show(msgcreditLimit, "Message", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            }
                        }
                        int tmpId;
                        tmpId = 0;
                        if (dt.Rows[0]["AD_RatelistId"] != null && dt.Rows[0]["AD_RatelistId"].ToString() != "")
                        {
                            tmpId = int.Parse(dt.Rows[0]["AD_RatelistId"].ToString());
                        }
                        // Selects the rate-list entry whose Value equals the account's rate list
                        // Id. The loop has no break, so the last match wins. With no match the
                        // combo keeps its current text, and an Id of 0 matches the placeholder.
                        for (int i = 0; i < cmbratelist.Items.Count; i++)
                        {
                            AmisysItem tmpitm = new AmisysItem();
                            tmpitm = (AmisysItem)cmbratelist.Items[i];
                            if (tmpitm.Value == tmpId)
                            {
                                cmbratelist.Text = tmpitm.Text;
                            }
                        }

                    }
                    // Runs for any positive customer Id, even when the account read returned no
                    // rows.
                    Fill_PendingBill();
                    double tmpval;
                    tmpval = 0;
                    if (txtTotal.Text != null && txtTotal.Text.ToString() != "")
                    {
                        tmpval = Convert.ToDouble(txtTotal.Text.ToString());
                    }
                    if (DataGridView2.Rows.Count > 1)
                    {
                        // Rows 1 and 2 are the "Total On A/c." and "On A/c." rows set up by
                        // Set_DataGridView.
                        DataGridView2[11, 1].Value = tmpval.ToString();
                        DataGridView2[11, 2].Value = tmpval.ToString();
                    }
                }
                // This runs for every selection, including a cleared one with Id 0.
                alstHSNCode_SelIndexChanged();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Rebuilds DataGridView2 with the selected customer's pending references for a new entry.
        /// It uses the same row layout as Fill_PendingBill_Edit, but passes no record Id, leaves
        /// every row unticked and fills no column 11 amounts, so the caller writes the totals
        /// afterwards. It does not check SelId itself.
        /// </summary>
        public void Fill_PendingBill()
        {
            try
            {
                List<referenceM> lstref;
                lstref = new List<referenceM>();
                referenceM objref = new referenceM(Program.MyCmp2, Program.oGlobal);
                lstref = objref.Read_Pending_references_RCPTPYMT_New_July_18(alstcustomerNew.SelId, "I", "", "");
                int rCount;
                rCount = lstref.Count;
                Set_DataGridView();
                // Each reference is inserted above the current last row, which keeps the fixed
                // rows 1 to 3 ahead of the references, as in Fill_PendingBill_Edit.
                for (int i = 0; i < rCount; i++)
                {
                    int row = DataGridView2.Rows.Count - 1;
                    DataGridView2.Rows.Insert(row, 1);
                    DataGridView2[0, row].Value = "I";
                    DataGridViewCheckBoxCell chk;
                    chk = new DataGridViewCheckBoxCell();
                    DataGridView2.Rows[row].Cells[1] = chk;
                    DataGridView2[1, row].Value = false;
                    DataGridView2[2, row].Value = lstref[i].Id__R_Id;
                    DataGridView2[3, row].Value = lstref[i].Type__R_Type;
                    DataGridView2[4, row].Value = lstref[i].No__R_No;
                    DataGridView2[5, row].Value = "";
                    DataGridView2[6, row].Value = lstref[i].Date__R_Date.ToShortDateString();
                    DataGridView2[7, row].Value = "";
                    DataGridView2[8, row].Value = lstref[i].Amount__R_Amt;
                    DataGridView2[9, row].Value = lstref[i].TotalAmountRcvd;
                    DataGridView2[10, row].Value = lstref[i].AmountPending;
                    DataGridView2.Rows[row].DefaultCellStyle.BackColor = Color.Pink;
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
        /// Refills cmbUnit with every unit, using the unit name as text and its Id as value, and
        /// selects the first unit. There is no placeholder, so an empty unit list leaves the combo
        /// empty with no text set.
        /// </summary>
        public void Fill_ComboUnit()
        {
            try
            {
                List<UnitMaster> ls;
                ls = new List<UnitMaster>();
                ls = Program.ObjUnitMasterDL.ReadAll();
                cmbUnit.Items.Clear();
                if (ls.Count > 0)
                {
                    for (int j = 0; j < ls.Count; j++)
                    {
                        cmbUnit.Items.Add(new AmisysItem(ls[j].Unit__UM_Unit.ToString(), ls[j].UnitID__UM_Id));
                    }
                    cmbUnit.Text = cmbUnit.Items[0].ToString();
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
        /// Sets up the agent picker before its list is shown. The list is placed 580 right of and
        /// 130 below the top-left corner of gbWork and sized 420 by 350, and the picker gets the
        /// company object, the agent group number and the section name "UserAccountList12".
        /// </summary>
        private void alstAgent_ShowList()
        {
            try
            {
                alstAgent.X_Axis = gbWork.Location.X + 580;
                alstAgent.Y_Axis = gbWork.Location.Y + 130;
                alstAgent.W_Width = 420;
                alstAgent.H_Height = 350;

                alstAgent.objCmp = Program.MyCmp2;
                alstAgent.GrpNo = Program.oGlobal.GrpAgent.ToString();
                alstAgent.strSectionName = "UserAccountList12";
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Refills cmbGroup with "--ALL--" (value 0) at index 0 followed by the item groups, so
        /// list index i sits at combo index i+1. The entry matching the global ItemGroup is
        /// selected, or "--ALL--" when ItemGroup is 0. Example: ItemGroup 7 found at ls[2] selects
        /// Items[3]. If ItemGroup is non-zero and not found, or the list is empty, Text is not set
        /// here.
        /// </summary>
        public void Fill_ComboItemGrp()
        {
            try
            {
                List<ItemGroup> ls;
                ls = new List<ItemGroup>();
                ls = Program.ObjItemDL.ComboItemGroup();
                cmbGroup.Items.Clear();
                cmbGroup.Items.Add(new AmisysItem("--ALL--", 0));
                if (ls.Count > 0)
                {
                    for (int i = 0; i < ls.Count; i++)
                    {
                        cmbGroup.Items.Add(new AmisysItem(ls[i].Name__IM_ItemName.ToString(), ls[i].Id__IM_ItemId));
                        if (ls[i].Id__IM_ItemId == Program.oGlobal.ItemGroup)
                        {
                            cmbGroup.Text = cmbGroup.Items[i + 1].ToString();
                        }
                    }
                    if (Program.oGlobal.ItemGroup == 0)
                    {
                        cmbGroup.Text = cmbGroup.Items[0].ToString();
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
        /// Rebuilds dataGridView1 from the "SalesGInvoiceNew" GST layout, dropping all rows and
        /// columns. blnGridChanged stays false during the rebuild and becomes true at the end. Row
        /// 0 is hidden, which is why Fillgv and SetAddItemNew place lines from row 1 on. The
        /// second-last row gets a ticked checkbox in column 0. If the layout yields fewer than two
        /// rows, the index is negative and throws, and the catch runs with the flag still false.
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
                AmiGridView.SetGridViewInvoice_GST("SalesGInvoiceNew", ref dataGridView1);
                dataGridView1.Rows[0].Visible = false;
                DataGridViewCheckBoxCell chkSelect;
                chkSelect = new DataGridViewCheckBoxCell();
                dataGridView1.Rows[dataGridView1.Rows.Count - 2].Cells[0] = chkSelect;
                dataGridView1[0, dataGridView1.Rows.Count - 2].Value = true;                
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
        /// Rebuilds DataGridView2 from the "selesReturnBillNew" layout and labels its fixed rows:
        /// row 1 "Total On A/c.", row 2 "On A/c." and row 3 "Total", each with 0 in column 0. Row 0
        /// gets 0 and an empty string and is then hidden. Both pending-bill fills call this first,
        /// so anything already in the grid is lost. blnGridChanged is set true at the end.
        /// </summary>
        public void Set_DataGridView()
        {
            try
            {
                DataGridView2.Rows.Clear();
                DataGridView2.Columns.Clear();
                DataGridView2.AllowUserToAddRows = false;
                AmiGridView.SetGridViewRcptPymt("selesReturnBillNew", ref DataGridView2);
                DataGridView2.Rows[0].Visible = true;
                DataGridView2[0, 0].Value = 0;
                DataGridView2[1, 0].Value = "";
                DataGridView2[0, 1].Value = 0;
                DataGridView2[4, 1].Value = "Total On A/c.";
                DataGridView2[0, 2].Value = 0;
                DataGridView2[4, 2].Value = "On A/c.";
                DataGridView2[0, 3].Value = 0;
                DataGridView2[4, 3].Value = "Total";
                DataGridView2.Rows[0].Visible = false;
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
        /// Checks the entry boxes and writes them either into a new line (Flag "N") or over the
        /// line at IntRow (any other Flag). InvoiceGridCalculate_GST then recalculates, and the
        /// grid totals are read back into txtP and txtTotal. Afterwards Flag goes back to "N", the
        /// button caption to "&amp;Add" and the boxes are cleared, so an edit lasts for one add. A
        /// failed check or a No answer returns before the grid is touched.
        /// </summary>
        public void SetAddItemNew()
        {
            try
            {
                if (alstItem.SelId == 0)
                {
                    MessageBox.Show("Please Enter Item", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    alstItem.Focus();
                    return;
                }
                if (txtPcs.Text.ToString() == "")
                {
                    txtPcs.Text = "0";
                }
                if (txtRate.Text.ToString() == "")
                {
                    txtRate.Text = "0";
                }

                if (Convert.ToDouble(txtPcs.Text.ToString()) <= 0)
                {
                    DialogResult dr2;
                    dr2 = MessageBox.Show("Do You want to allow Zero Value In PCS ?", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (dr2 == DialogResult.No)
                    {
                        txtPcs.Focus();
                        return;
                    }
                }
                if (Convert.ToDouble(txtRate.Text.ToString()) <= 0)
                {
                    DialogResult dr2;
                    dr2 = MessageBox.Show("Do You want to allow Zero Value In Rate ?", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (dr2 == DialogResult.No)
                    {
                        txtRate.Focus();
                        return;
                    }
                }

                int sno;
                sno = 1;
                string blnExist;
                blnExist = "";
                int rc;
                rc = dataGridView1.Rows.Count;
                // Scans rows from 0 up to Count minus 34, so the last 34 rows are never checked.
                // Example: with 40 rows, rows 0 to 5 are scanned. A row counts as a duplicate when
                // column 10 holds "I" and column 4 equals the picked item Id as text, and row
                // IntRow is skipped so an edited line does not match itself. A null cell throws in
                // ToString.
                for (int i = 0; i < rc - 34; i++)
                {
                    if (dataGridView1[10, i].Value.ToString() == "I" && i != IntRow)
                    {
                        if (dataGridView1[4, i].Value.ToString() == alstItem.SelId.ToString())
                        {

                            blnExist = "T";
                        }
                    }
                }
                // A duplicate only triggers a prompt, and Yes adds the item as another line.
                if (blnExist.ToString() == "T")
                {
                    DialogResult dr2;
                    dr2 = MessageBox.Show("Do You want to allow Duplicate Item ", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (dr2 == DialogResult.No)
                    {
                        alstItem.Focus();
                        return;
                    }
                }
                // The batch Id is read from the selected combo item before any row is inserted or
                // written. If no batch is selected, SelectedItem is null and the cast throws here,
                // so the catch below reports it and the grid is left as it was.
                string strBatchId = ((AmisysItem)cmbbatch.SelectedItem).Value.ToString();
                // The flag stays false from here until after the recalculation. If a parse below
                // throws, the catch leaves it false, and a row already inserted for a new line
                // stays partly filled.
                blnGridChanged = false;
                if (Flag == "N")
                {
                    int i;
                    i = 0;
                    // For a new line, sno starts at 1 and rises by one for each "I" row in the
                    // whole grid, which places the line right after the existing lines. Example:
                    // hidden row 0 with lines at rows 1 to 3 gives sno 4, so the line is inserted
                    // at 4 and numbered 4.
                    while (i <= dataGridView1.Rows.Count - 1)
                    {
                        if (dataGridView1[10, i].Value.ToString() == "I")
                        {
                            sno = sno + 1;
                        }
                        i = i + 1;
                    }
                    dataGridView1.Rows.Insert(sno, 1);
                }
                else
                {
                    // For an edit, row IntRow is overwritten in place and keeps IntRow as its
                    // serial number in column 0.
                    sno = IntRow;
                }
                // Column 1 gets 0 for lines added here, whereas Fillgv writes the record Id into
                // it.
                dataGridView1[0, sno].Value = sno;
                dataGridView1[1, sno].Value = 0;
                dataGridView1[2, sno].Value = alstItem.SelGroupId.ToString();
                dataGridView1[3, sno].Value = alstItem.SelGroup.ToString();
                dataGridView1[4, sno].Value = alstItem.SelId;
                dataGridView1[5, sno].Value = alstItem.SelText;
                dataGridView1[7, sno].Value = cmbbatch.Text;
                dataGridView1[6, sno].Value = strBatchId;
                dataGridView1[10, sno].Value = "I";
                // The Pcs entry feeds column 28 and column 33 as doubles and column 14 as text,
                // and column 31 is always set to "P".
                dataGridView1[28, sno].Value = double.Parse(txtPcs.Text.ToString()); //PCS
                dataGridView1[16, sno].Value = txtPacking.Text;
                dataGridView1[17, sno].Value = dtpExpdate.Value.ToString();
                dataGridView1[18, sno].Value = txtmrp.Text.ToString();
                dataGridView1[19, sno].Value = txtpts.Text.ToString();
                dataGridView1[20, sno].Value = txtptr.Text.ToString();
                dataGridView1[14, sno].Value = txtPcs.Text.ToString();//Pks
                dataGridView1[15, sno].Value = txtFreeQty.Text.ToString();//Free
                dataGridView1[31, sno].Value = "P";
                dataGridView1[33, sno].Value = double.Parse(txtPcs.Text.ToString());
                dataGridView1[34, sno].Value = double.Parse(txtRate.Text);
                dataGridView1[35, sno].Value = double.Parse(txtTotal1.Text.ToString());
                dataGridView1[11, sno].Value = alstHSNCode.SelText;
                dataGridView1[12, sno].Value = alstHSNCode.SelId;
                string remdisc;
                // Column 40 keeps the discount text as typed, and column 41 gets the same text
                // with "%" and "=" removed and trimmed. Example: "10 %" stays "10 %" in column 40
                // and becomes "10" in column 41.
                remdisc = txtDiscper.Text.ToString();
                dataGridView1[40, sno].Value = remdisc.ToString();
                remdisc = remdisc.Replace("%", string.Empty);
                remdisc = remdisc.Replace("=", string.Empty);
                dataGridView1[41, sno].Value = remdisc.Trim();
                dataGridView1[42, sno].Value = txtDiscAmt.Text.ToString();
                dataGridView1[45, sno].Value = txtTaxableAmt.Text.ToString();
                dataGridView1[46, sno].Value = txtcgstper.Text.ToString();
                dataGridView1[47, sno].Value = txtcgstAmt.Text.ToString();
                dataGridView1[48, sno].Value = txtsgstper.Text.ToString();
                dataGridView1[49, sno].Value = txtsgstAmt.Text.ToString();
                dataGridView1[50, sno].Value = txtIgstPer.Text.ToString();
                dataGridView1[51, sno].Value = txtigstAmt.Text.ToString();
                dataGridView1[52, sno].Value = txtTotalGST.Text.ToString();
                dataGridView1[55, sno].Value = txtNetAmt.Text.ToString();
                dataGridView1.CurrentCell = dataGridView1[0, sno];
                // The recalculation runs after all cells of the line are written, so the new
                // values are included in the totals.
                AmiGridView.InvoiceGridCalculate_GST(ref dataGridView1);
                blnGridChanged = true;
                // The totals come from the last row: column 28 goes to txtP and column 55 to
                // txtTotal. A null in either cell throws, and the catch runs with blnGridChanged
                // already set back to true.
                txtP.Text = dataGridView1[28, dataGridView1.Rows.Count - 1].Value.ToString();
                txtTotal.Text = dataGridView1[55, dataGridView1.Rows.Count - 1].Value.ToString();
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


    }
}
