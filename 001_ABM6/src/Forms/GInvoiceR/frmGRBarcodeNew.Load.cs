/*
 * Fills and maintains the form's item grid (dataGridView1), its pending-bill grid (DataGridView2)
 * and its pick lists. Picking a customer copies the account's defaults into the form and checks
 * its GST state code and credit limit. It rebuilds the item grid when the state code changes and
 * lists the customer's pending bills, while Fillgv loads the transaction lines of a given record
 * and the bills that record referenced. SetAddItemNew validates the entry boxes, writes them into
 * a new or edited item row and recalculates totals; item rows are recognised by "I" in column 10,
 * and a shared blnGridChanged flag is cleared while cells are written from code. Every method
 * catches its own exceptions, shows the message and writes it to the exception log.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using ABM6_Invoice.Defination;
using Weldano;
using ObbeNix;
using IxveRix.Defination;
using ABM6_Challan.Defination;
using ABM6_Item;
using ABM6_reference;
using System.Linq;
using System.Reflection;
using ABM6_Voucher.Defination;
using ClassLibrary1;
using Microsoft.Win32;


namespace ABM_6.Forms.GInvoiceR
{
    public partial class frmGRBarcodeNew : Form
    {
        /// <summary>
        /// Appends one grid row per transaction line of record Id, written at intR + 1 so the
        /// hidden row 0 that AddColumns sets up stays first; for example three lines land in rows
        /// 1, 2 and 3, numbered 1 to 3 in column 0.
        /// </summary>
        public void Fillgv(long Id, ABM6_Invoice.Defination.Invoice objI)
        {
            try
            {
                List<InvoiceTransaction> objIT = new List<InvoiceTransaction>();
                // The second argument is passed as 0. An empty list inserts no rows, but the
                // referenced bills are still loaded below.
                objIT = Program.ObjInvoiceDL.Read_TransactionNew_DNX(Id, 0);
                // Cleared before the cells are written from code. It is not set back here, though
                // Set_DataGridView, reached through Fill_PendingBill_Edit when a customer is
                // selected, sets it to true.
                blnGridChanged = false;
                for (int intR = 0; intR < objIT.Count; intR++)
                {
                    dataGridView1.Rows.Insert(intR + 1, 1);

                    dataGridView1[0, intR + 1].Value = intR + 1;
                    // Column 1 carries the record Id for loaded lines, whereas SetAddItemNew
                    // writes 0 there for lines entered on the form.
                    dataGridView1[1, intR + 1].Value = Id;
                    dataGridView1[2, intR + 1].Value = objIT[intR].GroupNo;

                    dataGridView1[3, intR + 1].Value = objIT[intR].GrpName;
                    dataGridView1[4, intR + 1].Value = objIT[intR].ItemId__IT_ItemId.ToString();
                    dataGridView1[5, intR + 1].Value = objIT[intR].ItemName.ToString();

                    dataGridView1[6, intR + 1].Value = objIT[intR].ChallanId__IT_ChallanId.ToString();
                    // The "I" marker is what SetAddItemNew checks to find item rows, both in its
                    // duplicate scan and when it works out where to insert the next line.
                    dataGridView1[10, intR + 1].Value = "I";
                    dataGridView1[15, intR + 1].Value = objIT[intR].ColorIds__IT_ColorIds;
                    dataGridView1[16, intR + 1].Value = objIT[intR].Color__IT_Color;
                    dataGridView1[17, intR + 1].Value = objIT[intR].Size__IT_Size;
                    dataGridView1[18, intR + 1].Value = objIT[intR].Desc4__IT_Desc4;



                    dataGridView1[7, intR + 1].Value = objIT[intR].Desc2__IT_Desc2;
                    dataGridView1[31, intR + 1].Value = objIT[intR].RateType__IT_RateType.ToString();
                    // Quantity, pieces and metres are stored as doubles parsed from their text
                    // form, while most other columns hold the string form of the value.
                    dataGridView1[33, intR + 1].Value = Convert.ToDouble(objIT[intR].InvQty__IT_InvQty.ToString());
                    dataGridView1[28, intR + 1].Value = Convert.ToDouble(objIT[intR].Pcs__IT_Pcs.ToString());//line added 24Nov
                    dataGridView1[29, intR + 1].Value = Convert.ToDouble(objIT[intR].Mtrs__IT_Mtrs.ToString());//line added 24Nov
                    dataGridView1[32, intR + 1].Value = objIT[intR].StockQty__IT_StockQty.ToString();
                    dataGridView1[34, intR + 1].Value = objIT[intR].Rate__IT_Rate.ToString();
                    dataGridView1[35, intR + 1].Value = objIT[intR].Total1__IT_Total1.ToString();

                    dataGridView1[11, intR + 1].Value = objIT[intR].HSNCode;
                    dataGridView1[12, intR + 1].Value = objIT[intR].HSNId__IT_HSNId;
                    dataGridView1[40, intR + 1].Value = objIT[intR].Remark4__IT_Remark4.ToString();
                    dataGridView1[41, intR + 1].Value = objIT[intR].DiscPer__IT_DisPer.ToString();
                    dataGridView1[42, intR + 1].Value = objIT[intR].DisAmt__IT_DisAmt.ToString();

                    dataGridView1[45, intR + 1].Value = objIT[intR].TaxablAmt__IT_TaxablAmt.ToString();
                    dataGridView1[46, intR + 1].Value = objIT[intR].CGSTPer__IT_CGSTPer.ToString();
                    dataGridView1[47, intR + 1].Value = objIT[intR].CGSTAmt__IT_CGSTAmt.ToString();
                    dataGridView1[48, intR + 1].Value = objIT[intR].SGSTPer__IT_SGSTPer.ToString();
                    dataGridView1[49, intR + 1].Value = objIT[intR].SGSTAmt__IT_SGSTAmt.ToString()   ;
                    dataGridView1[50, intR + 1].Value = objIT[intR].IGSTPer__IT_IGSTPer.ToString();
                    dataGridView1[51, intR + 1].Value = objIT[intR].IGSTAmt__IT_IGSTAmt.ToString();
                    dataGridView1[52, intR + 1].Value = objIT[intR].TotalGST__IT_TotalGST.ToString();
                    dataGridView1[55, intR + 1].Value = objIT[intR].SubTotal__IT_SubTotal.ToString();


                }

                // Runs after the item rows are in place, and does nothing unless a customer is
                // already selected in alstcustomerNew.
                Fill_PendingBill_Edit(Id);


            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);


            }



        }

        /// <summary>
        /// Rebuilds the pending-bill grid for the selected customer while editing record Id,
        /// ticking the bills this record already covers. When no customer is selected (SelId 0 or
        /// less), nothing runs and the grid is left as it was.
        /// </summary>
        public void Fill_PendingBill_Edit(long Id)
        {
            try
            {
                int intID;
                intID = alstcustomerNew.SelId;

                if (intID > 0)
                {
                    List<referenceM> objPB = new List<referenceM>();
                    referenceM objref = new referenceM(Program.MyCmp2, Program.oGlobal);

                    // Unlike Fill_PendingBill, this reader also receives the record Id and an "SR"
                    // argument, and each returned reference can carry ItemDetail entries that are
                    // used below to tick the row.
                    objPB = objref.Read_Pending_references_RCPTPYMT_Edit_July_18((Convert.ToInt64(intID)), "I", Id, "", "SR");
                    int intr = objPB.Count;
                    // Resets DataGridView2 to its label rows before any bill is added, so repeated
                    // calls do not stack bills on top of earlier ones.
                    Set_DataGridView();

                    // Row 1 is the "Total On A/c." row from Set_DataGridView. An empty txtTotal
                    // puts 0 there instead of calling double.Parse, but non-numeric text throws
                    // and ends in the catch.
                    if (txtTotal.Text.Length > 0)
                        DataGridView2[11, 1].Value = double.Parse(txtTotal.Text);
                    else
                        DataGridView2[11, 1].Value = 0;

                    for (int j = 0; j < intr; j++)
                    {
                        // Inserting at Count - 1 places each bill just above the grid's current
                        // last row, so bills keep the order they were read and the last row stays
                        // at the bottom.
                        int lastRow = DataGridView2.Rows.Count - 1;
                        DataGridView2.Rows.Insert(lastRow, 1);
                        DataGridView2[0, lastRow].Value = "I";
                        // A fresh checkbox cell replaces column 1 of each bill row before its
                        // value is set to false.
                        DataGridViewCheckBoxCell dgvcbChecked = new DataGridViewCheckBoxCell();
                        DataGridView2.Rows[lastRow].Cells[1] = dgvcbChecked;

                        DataGridView2[1, lastRow].Value = false;
                        DataGridView2[2, lastRow].Value = objPB[j].Id__R_Id;
                        DataGridView2[3, lastRow].Value = objPB[j].Type__R_Type;
                        DataGridView2[4, lastRow].Value = objPB[j].No__R_No;
                        DataGridView2[5, lastRow].Value = "";
                        DataGridView2[6, lastRow].Value = objPB[j].Date__R_Date.ToShortDateString();
                        DataGridView2[7, lastRow].Value = "";
                        DataGridView2[8, lastRow].Value = objPB[j].Amount__R_Amt;
                        DataGridView2[9, lastRow].Value = objPB[j].TotalAmountRcvd;
                        DataGridView2[10, lastRow].Value = objPB[j].AmountPending;
                        // Pink back colour marks the rows that came from the pending-bill read.
                        DataGridView2.Rows[lastRow].DefaultCellStyle.BackColor = Color.Pink;

                        // A bill with any ItemDetail entry is ticked, and column 11 receives the
                        // detail amount. With several entries each one overwrites column 11, so
                        // the last one's Amt__R_Amt remains. Bills without details stay unticked,
                        // and column 11 is left untouched.
                        for (int y = 0; y < objPB[j].ItemDetail.Count; y++)
                        {
                            DataGridView2[11, lastRow].Value = objPB[j].ItemDetail[y].Amt__R_Amt;
                            DataGridView2[1, lastRow].Value = true;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);


            }


        }

        /// <summary>
        /// Limits a text box to digits, backspace (character code 8) and one decimal point. The
        /// point test looks at the box's whole current text: with "12" a '.' is accepted, with
        /// "12.5" another '.' is rejected, and letters are rejected in both cases.
        /// </summary>
        public void KeyPressValidation(ref TextBox t, KeyPressEventArgs e)
        {
            try
            {
                if (t.Text.Contains('.'))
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
                    if ((e.KeyChar < '0' || e.KeyChar > '9') && (e.KeyChar != 8) && (e.KeyChar != '.'))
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
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }


        }

        public void Fill_PrintPreview_CheckBox()
        {
            try
            {


                // Reads key "PrintPreview" in section "SalesInvoiceNew" of the company INI, with
                // "T" passed as the fourth argument. "T" ticks the box, "F" clears it, and any
                // other value leaves the box in its current state.
                string intPrint = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceNew", "PrintPreview", "T");

                if (intPrint == "T")
                {
                    chkPrintPreview.Checked = true;

                }
                else if (intPrint == "F")
                {
                    chkPrintPreview.Checked = false;
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }

        /// <summary>
        /// Refills the rate-list combo from the accounts in the group held by
        /// Program.oGlobal.RateListAcc.
        /// </summary>
        public void fill_comboRateList()
        {
            try
            {
                cmbratelist.Items.Clear();
                List<ABM6_Account.Account> objMyCom = new List<ABM6_Account.Account>();
                objMyCom = Program.ObjAccountDL.ReadAllAccountByGroupNo(Program.oGlobal.RateListAcc.ToString(), "", "", "");
                // The "------" placeholder carries value 0 and sits at index 0, so it is selected
                // when no account exists. It is also what alstcustomerNew_SelIndexChanged matches
                // when a customer has no rate list id.
                cmbratelist.Items.Add(new Weldano.AmisysItem("------", 0));
                if (objMyCom.Count > 0)
                {
                    for (int i = 0; i < objMyCom.Count; i++)
                    {

                        cmbratelist.Items.Add(new Weldano.AmisysItem(objMyCom[i].Name__AM_AccName.ToString(), objMyCom[i].Id__AM_AccId));

                    }

                }
                // Selection is made through the display text of the first item, not through
                // SelectedIndex.
                cmbratelist.Text = cmbratelist.Items[0].ToString();


            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Only applies the theme and moves focus to the customer list. The combos and grids are
        /// filled by the other methods here, which this handler does not call.
        /// </summary>
        private void frmGRBarcodeNew_Load(object sender, EventArgs e)
        {
            try
            {
                // The start entry goes through WriteFormLog and the end entry through WriteLog. If
                // an exception occurs, the end entry is skipped and the exception log gets the
                // message instead.
                Program.oGlobal.objLog.WriteFormLog(this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "() ~   Start.");
                AmiTheme2016.ApplyTheme(this);

                alstcustomerNew.Focus();

                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }



        /// <summary>
        /// Prepares the customer list before it opens by placing it at fixed offsets from gbWork's
        /// location and binding it to Program.MyCmp2.
        /// </summary>
        private void alstcustomerNew_ShowList()
        {
            try
            {
                alstcustomerNew.X_Axis = gbWork.Location.X + 125;
                alstcustomerNew.Y_Axis = gbWork.Location.Y + 90;
                alstcustomerNew.objCmp = Program.MyCmp2;
                // When key "ShowAllAcc" in section "SalesRGInvoiceNew" reads "T" ("F" is passed as
                // the fourth argument), GrpNo is not assigned and keeps whatever value it already
                // has. Otherwise the list is limited to the customer and supplier groups.
                string strGrp;
                // March 2021
                if (INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesRGInvoiceNew", "ShowAllAcc", "F") == "T")
                {
                }
                else
                {
                    // GrpNo takes a comma-separated list, so group numbers 12 and 15 would give
                    // "12,15".
                    strGrp = Program.oGlobal.GrpCustomer.ToString() + "," + Program.oGlobal.GrpSupplier.ToString();
                    alstcustomerNew.GrpNo = strGrp;
                }             
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Runs when a customer is picked. It publishes the id in
        /// Program.oGlobal.SelectedCustomerId and clears the item entry boxes. For a positive id it
        /// then copies the account's defaults into the form, rebuilds the item grid if the GST
        /// state code changed, warns about the credit limit, selects the customer's rate list and
        /// reloads pending bills. A zero id only clears the boxes and refreshes the HSN selection.
        /// </summary>
        private void alstcustomerNew_SelIndexChanged()
        {
            try
            {
                Program.oGlobal.SelectedCustomerId = alstcustomerNew.SelId;

                Clear_GridTextBoxes();
                DataTable objDT = new DataTable();

                if (alstcustomerNew.SelId > 0)
                {
                    // The account row is read into objDT by reference. If no row comes back, the
                    // defaults block is skipped, but pending bills are still loaded below.
                    Program.ObjAccountDL.ReadAccountNew_DataTable(Convert.ToInt64(alstcustomerNew.SelId), ref objDT);
                    if (objDT.Rows.Count > 0)
                    {
                        txtpymtdays.Text = objDT.Rows[0]["AD_CreditDays"].ToString();


                        // A database NULL arrives as DBNull, whose ToString() is empty, so the !=
                        // "" test is what actually skips missing values; the null test alone would
                        // not.
                        if (objDT.Rows[0]["AD_AgentId1"] != null && objDT.Rows[0]["AD_AgentId1"].ToString() != "")
                        {
                            // int.Parse throws on a non-integer agent id, which ends the whole
                            // handler in the catch.
                            alstAgent.SelId = int.Parse(objDT.Rows[0]["AD_AgentId1"].ToString());
                            alstAgent.SelText = objDT.Rows[0]["SubAgent"].ToString();
                        }

                        txtTransport.Text = objDT.Rows[0]["AD_Transport"].ToString();
                        txtDeliveryAt.Text = objDT.Rows[0]["AD_DeliveryAt"].ToString();

                        // April 2021
                        if (objDT.Rows[0]["AD_Comm"] != null && objDT.Rows[0]["AD_Comm"].ToString() != "")
                        {
                            txtAgentComPer.Text = objDT.Rows[0]["AD_Comm"].ToString();
                        }
                        if (objDT.Rows[0]["AD_CreditDays"] != null && objDT.Rows[0]["AD_CreditDays"].ToString() != "")
                        {
                            txtpymtdays.Text = objDT.Rows[0]["AD_CreditDays"].ToString();
                        }
                        // Discount, ClosingBal and CreaditLimit are reset to 0 before each read,
                        // so a value from the previously selected customer does not carry over
                        // when the column is empty.
                        Discount = 0;
                        if (objDT.Rows[0]["AD_Discount"] != null && objDT.Rows[0]["AD_Discount"].ToString() != "")
                        {
                            Discount = Convert.ToDouble(objDT.Rows[0]["AD_Discount"].ToString());
                        }
                        ClosingBal = 0;
                        if (objDT.Rows[0]["AB_Closing"] != null && objDT.Rows[0]["AB_Closing"].ToString() != "")
                        {
                            ClosingBal = Convert.ToDouble(objDT.Rows[0]["AB_Closing"].ToString());
                        }
                        CreaditLimit = 0;
                        if (objDT.Rows[0]["AD_CreditLimit"] != null && objDT.Rows[0]["AD_CreditLimit"].ToString() != "")
                        {
                            CreaditLimit = Convert.ToDouble(objDT.Rows[0]["AD_CreditLimit"].ToString());
                        }
                       
                       
                        cmbRegisterd.Text = objDT.Rows[0]["AD_GSTType"].ToString();
                        txtDiscper.Text = Discount.ToString();

                        string strstate;//April 2021
                        // The old state code is captured before it is overwritten, so the
                        // comparison below can tell whether the new customer's GST state differs
                        // from the previous one.
                        strstate = txtGStateCode.Text.ToString();

                        txtGStateCode.Text = objDT.Rows[0]["AD_GStateCode"].ToString();

                        // Without a state code both buttons are disabled and the handler returns
                        // early. That skips the column rebuild, credit check, rate list, pending
                        // bills and the HSN refresh at the end.
                        if (txtGStateCode.Text == "")
                        {
                            MessageBox.Show("Add GST State In Account ");
                            btnAdd.Enabled = false;
                            btnSave.Enabled = false;
                            alstcustomerNew.Focus();
                            return;
                        }
                        btnAdd.Enabled = true;
                        btnSave.Enabled = true;

                        // A changed state code rebuilds dataGridView1 through AddColumns, which
                        // drops every item row already entered; the same state code keeps the
                        // rows.
                        if (txtGStateCode.Text != strstate)
                        {
                            AddColumns();
                        }

                        // A limit of 0 means no check. With a limit of 50000 and a closing balance
                        // of 62000 the error is shown, but selection still continues; a balance
                        // equal to the limit passes.
                        if (CreaditLimit > 0)
                        {
                            if (ClosingBal > CreaditLimit)
                            {
                                string strCreditDaysMsg = "Credit Limit exceeds...!!!" + Environment.NewLine +
                                "Credit Limit : " + CreaditLimit + " " + Environment.NewLine +
                                "Outstanding Amount : " + ClosingBal + " ";
                                MessageBox.Show(strCreditDaysMsg, "Message", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            }
                        }

                       


                        // inti stays 0 when the account has no rate list id, and 0 matches the
                        // placeholder added by fill_comboRateList.
                        int inti = 0;//added for ratelist select 09/06/15
                        if (objDT.Rows[0]["AD_RatelistId"] != null && objDT.Rows[0]["AD_RatelistId"].ToString() != "")
                        {
                            inti = int.Parse(objDT.Rows[0]["AD_RatelistId"].ToString());
                        }

                        // The loop does not stop at a match, so if several items share the value
                        // the last one's text is selected. With no match, the combo keeps its
                        // previous text.
                        for (int j = 0; j < cmbratelist.Items.Count; j++)
                        {
                            AmisysItem objTmpItem = new AmisysItem();
                            objTmpItem = (AmisysItem)cmbratelist.Items[j];
                            if (objTmpItem.Value == inti)
                            {
                                cmbratelist.Text = objTmpItem.Text;
                            }
                        }

                    }
                    // Called for every positive id, even when the account read returned no row.
                    Fill_PendingBill();
                    double dblTotal = 0;
                    if ((txtTotal.Text != null) && (txtTotal.Text.ToString() != ""))
                    {
                        dblTotal = Convert.ToDouble(txtTotal.Text.ToString());
                    }
                    // Rows 1 and 2 are the "Total On A/c." and "On A/c." rows from
                    // Set_DataGridView. Both receive the current total as text, and an empty
                    // txtTotal gives "0".
                    if (DataGridView2.Rows.Count > 1)
                    {
                        DataGridView2[11, 1].Value = dblTotal.ToString();
                        DataGridView2[11, 2].Value = dblTotal.ToString();
                    }
                }
                // Runs for every selection that does not return early, including a cleared one.
                alstHSNCode_SelIndexChanged();//Sep 2019
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }


        /// <summary>
        /// Lists every pending reference for the selected customer as an unticked pink row, after
        /// resetting DataGridView2 with Set_DataGridView. It matches Fill_PendingBill_Edit except
        /// that its reader takes no record id and it never ticks rows or fills column 11.
        /// </summary>
        public void Fill_PendingBill()
        {
            try
            {
                List<referenceM> objPB = new List<referenceM>();
                referenceM objref = new referenceM(Program.MyCmp2, Program.oGlobal);
                // The id is taken from the list without a positivity check; the call in
                // alstcustomerNew_SelIndexChanged happens only for a positive id.
                objPB = objref.Read_Pending_references_RCPTPYMT_New_July_18((Convert.ToInt64(alstcustomerNew.SelId)), "I", "", "");
                int intr = objPB.Count;
                Set_DataGridView();
                for (int j = 0; j < intr; j++)
                {
                    int lastRow = DataGridView2.Rows.Count - 1;
                    DataGridView2.Rows.Insert(lastRow, 1);
                    DataGridView2[0, lastRow].Value = "I";
                    DataGridViewCheckBoxCell dgvcbChecked = new DataGridViewCheckBoxCell();
                    DataGridView2.Rows[lastRow].Cells[1] = dgvcbChecked;
                    DataGridView2[1, lastRow].Value = false;
                    DataGridView2[2, lastRow].Value = objPB[j].Id__R_Id;
                    DataGridView2[3, lastRow].Value = objPB[j].Type__R_Type;
                    DataGridView2[4, lastRow].Value = objPB[j].No__R_No;
                    DataGridView2[5, lastRow].Value = "";
                    DataGridView2[6, lastRow].Value = objPB[j].Date__R_Date.ToShortDateString();
                    DataGridView2[7, lastRow].Value = "";
                    DataGridView2[8, lastRow].Value = objPB[j].Amount__R_Amt;
                    DataGridView2[9, lastRow].Value = objPB[j].TotalAmountRcvd;
                    DataGridView2[10, lastRow].Value = objPB[j].AmountPending;
                    DataGridView2.Rows[lastRow].DefaultCellStyle.BackColor = Color.Pink;
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Lists all units with no placeholder. With no units the combo stays empty and its text is
        /// left unchanged; otherwise the first unit is selected.
        /// </summary>
        public void Fill_ComboUnit()
        {
            try
            {
                List<UnitMaster> objI = new List<UnitMaster>();
                objI = Program.ObjUnitMasterDL.ReadAll();
                cmbUnit.Items.Clear();
                if (objI.Count > 0)
                {
                    for (int i = 0; i < objI.Count; i++)
                    {

                        cmbUnit.Items.Add(new Weldano.AmisysItem(objI[i].Unit__UM_Unit.ToString(), objI[i].UnitID__UM_Id));

                    }


                    cmbUnit.Text = cmbUnit.Items[0].ToString();


                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }

        /// <summary>
        /// Sets where the agent list opens (fixed offsets from gbWork), its width and height, the
        /// company, the agent group filter and the section name "UserAccountList12".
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
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Refills the item-group combo behind a "--ALL--" entry of value 0 and preselects the
        /// group held in Program.oGlobal.ItemGroup.
        /// </summary>
        public void Fill_ComboItemGrp()
        {
            try
            {
                List<ItemGroup> objI = new List<ItemGroup>();
                objI = Program.ObjItemDL.ComboItemGroup();
                cmbGroup.Items.Clear();
                cmbGroup.Items.Add(new Weldano.AmisysItem("--ALL--", 0));
                if (objI.Count > 0)
                {
                    for (int i = 0; i < objI.Count; i++)
                    {
                        cmbGroup.Items.Add(new Weldano.AmisysItem(objI[i].Name__IM_ItemName.ToString(), objI[i].Id__IM_ItemId));

                        // The "--ALL--" entry shifts every group one place, so group i sits at
                        // index i + 1. A match on the third group (i = 2) selects Items[3].
                        if (objI[i].Id__IM_ItemId == Program.oGlobal.ItemGroup)
                        {
                            cmbGroup.Text = cmbGroup.Items[i + 1].ToString();
                        }


                    }
                    // An ItemGroup of 0 selects "--ALL--", while a non-zero id that matches no
                    // group leaves the text as it was. With no groups at all nothing is selected,
                    // not even "--ALL--".
                    if (Program.oGlobal.ItemGroup == 0)
                    {
                        cmbGroup.Text = cmbGroup.Items[0].ToString();
                    }
                    else
                    {
                    }
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        
        /// <summary>
        /// Rebuilds the item grid from scratch with the "SalesRGInvoiceNew" layout and drops every
        /// row, so callers lose any items entered. blnGridChanged is false during the rebuild and
        /// true after it.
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
                AmiGridView.SetGridViewInvoice_GST("SalesRGInvoiceNew", ref dataGridView1);
                // Row 0 is kept but hidden, which is why Fillgv and SetAddItemNew start item rows
                // at index 1.
                dataGridView1.Rows[0].Visible = false;
                DataGridViewCheckBoxCell dgvcbChecked = new DataGridViewCheckBoxCell();

                // The second-to-last row's first cell becomes a ticked checkbox. This needs at
                // least two rows from the layout; with fewer the index is negative and the catch
                // reports it.
                dataGridView1.Rows[dataGridView1.Rows.Count - 2].Cells[0] = dgvcbChecked;
                dataGridView1[0, dataGridView1.Rows.Count - 2].Value = true;
                blnGridChanged = true;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

       
        /// <summary>
        /// Rebuilds the pending-bill grid with the "selesReturnBillNew" layout and labels its fixed
        /// rows: row 0 hidden, row 1 "Total On A/c.", row 2 "On A/c." and row 3 "Total", each with
        /// 0 in column 0. The writes need at least four rows from the layout. It also sets the
        /// blnGridChanged flag that the item grid uses.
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
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Validates the entry boxes, then writes them into dataGridView1 as a new item row (Flag
        /// "N") or over row IntRow. It recalculates the grid, copies the totals back and returns
        /// the form to add mode. A No answer to any confirmation returns before the grid is
        /// touched, with focus on the field in question.
        /// </summary>
        public void SetAddItemNew()
        {
            try
            {
                //   '---------------Nov 2019 for Validation Start--------
                if (alstItem.SelId == 0)
                {
                    MessageBox.Show("Please Enter Item", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    alstItem.Focus();
                    return;
                }
                if (cmbPCSMtrs.Text.ToString().ToUpper() == "MTRS")
                {
                    if (txtMtrs.Text == "" || Convert.ToDouble(txtMtrs.Text.ToString()) <= 0)
                    {
                        DialogResult dr = MessageBox.Show("Do You want to allow Zero Value In Mtrs ?", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question); if (dr != DialogResult.No) { } else {; txtMtrs.Focus(); return; }
                    }
                }
                else
                {
                    if (txtPcs.Text == "" || Convert.ToDouble(txtPcs.Text.ToString()) <= 0)
                    {
                        DialogResult dr = MessageBox.Show("Do You want to allow Zero Value In PCS ?", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question); if (dr != DialogResult.No) { } else {; txtPcs.Focus(); return; }
                    }
                }
                if (txtRate.Text == "" || Convert.ToDouble(txtRate.Text.ToString()) <= 0)
                {
                    DialogResult dr = MessageBox.Show("Do You want to allow Zero Value In Rate ?", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question); if (dr != DialogResult.No) { } else {; txtRate.Focus(); return; }
                }
               
                int intI = 1;
                string strDuplicateitem = "";
                int tRows = dataGridView1.Rows.Count;

                // Looks for the same item id among "I" rows, skipping row IntRow so an edited line
                // does not match itself. The scan covers rows 0 to tRows - 35, stopping 34 rows
                // before the end.
                for (int k = 0; k < tRows - 34; k++)
                {
                    if (dataGridView1[10, k].Value.ToString() == "I" && k != IntRow)
                    {
                        if (dataGridView1[4, k].Value.ToString() == alstItem.SelId.ToString())
                        {
                            strDuplicateitem = "T";
                        }
                    }
                }
                if (strDuplicateitem.ToString() == "T")
                {
                    DialogResult dr = MessageBox.Show("Do You want to allow Duplicate Item ", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question); if (dr != DialogResult.No) { } else {; alstItem.Focus(); return; }
                }
               
                blnGridChanged = false;
                // For a new line, intI starts at 1 and gains one per "I" row, giving the index
                // just after hidden row 0 and the existing items. With items in rows 1 to 3, intI
                // becomes 4 and the row is inserted there. In edit mode, row IntRow is overwritten
                // in place and nothing is inserted.
                if (Flag == "N")
                {
                    for (int i = 0; i <= dataGridView1.Rows.Count - 1; i++)
                    {
                        if (dataGridView1[10, i].Value.ToString() == "I")
                        {
                            intI = intI + 1;
                        }
                    }
                    dataGridView1.Rows.Insert(intI, 1);

                }
                else
                {
                    intI = IntRow;
                }
                // Column 0 gets the row index as the line number, and column 1 gets 0 where Fillgv
                // stores the record Id.
                dataGridView1[0, intI].Value = intI;
                dataGridView1[1, intI].Value = 0;
                dataGridView1[2, intI].Value = alstItem.SelGroupId.ToString();
                dataGridView1[3, intI].Value = alstItem.SelGroup.ToString();
                dataGridView1[4, intI].Value = alstItem.SelId;
                dataGridView1[5, intI].Value = alstItem.SelText;
               

                dataGridView1[10, intI].Value = "I";
                dataGridView1[15, intI].Value = alstColorNew.SelId;
                dataGridView1[16, intI].Value = alstColorNew.SelText;
                dataGridView1[17, intI].Value = txtsize.Text;
                dataGridView1[18, intI].Value = txtBranch.Text;
                dataGridView1[26, intI].Value = txtMtrs.Text.ToString();

                //New Added For Return Invoice 12 Jun 15
                dataGridView1[28, intI].Value = txtPcs.Text.ToString();
                dataGridView1[29, intI].Value = txtMtrs.Text.ToString();  //new Added For Return Invoice 12 Jun 15

                if (cmbPCSMtrs.Text == "PCS")
                {
                    dataGridView1[31, intI].Value = "P";
                }
                else
                {
                    dataGridView1[31, intI].Value = "M";
                }
                dataGridView1[33, intI].Value = txtPcs.Text.ToString();
                dataGridView1[34, intI].Value = txtRate.Text;
                dataGridView1[35, intI].Value = txtTotal1.Text.ToString();

                dataGridView1[11, intI].Value = alstHSNCode.SelText;
                dataGridView1[12, intI].Value = alstHSNCode.SelId;
                string strper;
                strper = txtDiscper.Text.ToString();
                dataGridView1[40, intI].Value = strper.ToString();
                // Column 40 keeps the discount text as typed and column 41 gets the bare figure:
                // "5 %" becomes "5", and "=" signs are removed as well.
                strper = strper.Replace("%", string.Empty).Replace("=", string.Empty);
                dataGridView1[41, intI].Value = strper.Trim();
                dataGridView1[42, intI].Value = txtDiscAmt.Text.ToString();
                //New Added for GST 16/03/2021
                dataGridView1[45, intI].Value = txtTaxableAmt.Text.ToString();                
                dataGridView1[46, intI].Value = txtcgstper.Text.ToString();                
                dataGridView1[47, intI].Value = txtcgstAmt.Text.ToString();               
                dataGridView1[48, intI].Value = txtsgstper.Text.ToString();               
                dataGridView1[49, intI].Value = txtsgstAmt.Text.ToString();               
                dataGridView1[50, intI].Value = txtIgstPer.Text.ToString();                
                dataGridView1[51, intI].Value = txtigstAmt.Text.ToString();               
                dataGridView1[52, intI].Value = txtTotalGST.Text.ToString();               
                dataGridView1[55, intI].Value = txtNetAmt.Text.ToString();               

                dataGridView1.CurrentCell = dataGridView1[0, intI];

                // After InvoiceGridCalculate_GST recalculates the grid, the summary boxes are read
                // from the last row's columns 28 and 55, so they show what that row holds after
                // the recalculation.
                AmiGridView.InvoiceGridCalculate_GST(ref dataGridView1);
                blnGridChanged = true;
                txtP.Text = dataGridView1[28, dataGridView1.Rows.Count - 1].Value.ToString();
                txtTotal.Text = dataGridView1[55, dataGridView1.Rows.Count - 1].Value.ToString();

              

                // Resetting Flag, the button caption and the entry boxes returns the form to add
                // mode, whether a line was added or edited.
                Flag = "N";
                btnAdd.Text = "&Add";
                Clear_GridTextBoxes();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
    }
}
