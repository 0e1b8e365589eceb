/*
 * Moves invoice item lines between the entry controls, the grid dataGridView1 and
 * ObjInvoice.InvoiceItemDetail: SetAddItemNew writes rows from the textboxes or checked bales,
 * Fillgv reloads saved lines, and the two SetTransaction methods turn grid rows marked "I" in
 * column 10 into InvoiceTransaction objects. Fixed column positions are the contract shared by all
 * of them, for example 4 and 5 for item id and name, 28 for pcs, 29 for mtrs, 31 for rate type, 34
 * for rate, 35 for subtotal and 36 for the tick column that AddColumns appends. AddColumns has to
 * run first, because it builds the columns and hides row 0, and Fillgv and SetAddItemNew insert
 * item rows after that row. Every method catches its own exceptions, shows the text in a message
 * box and writes it to the exception log, so callers never see a thrown error.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using ABM6_Invoice.Defination;
using ObbeNix;
using Weldano;
using ClassLibrary1;
using ABM6_Account;
using ABM6_Item;
using ABM6_Quote;
using ABM6_Challan;

namespace ABM_6.Forms.Invoice
{
    public partial class frmInvoiceWELNEFENNew : Form
    {
        #region Methods

        /// <summary>
        /// For each grid row marked "I", copies the row's cells into a new InvoiceTransaction,
        /// appends it to ObjInvoice.InvoiceItemDetail and logs the values. Columns 0, 4, 5, 28, 31,
        /// 34 and 35 are read without a null check, so a row with any of them empty throws, and the
        /// catch ends the loop while the rows before it stay added. TransactionLogString is
        /// appended to and not reset here, so each WriteLog call carries the text built so far,
        /// earlier rows included.
        /// </summary>
        public void SetTransaction()
        {
            try
            {
                for (int i = 0; i < dataGridView1.Rows.Count; i++ )
                {
                    // A null in column 10 throws at ToString, so every row, the hidden row 0
                    // included, must have a value there.
                    if (dataGridView1[10, i].Value.ToString() == "I" )
                    {
                        InvoiceTransaction objtrans = new InvoiceTransaction();
                        // The serial number comes from column 0, which SetAddItemNew fills with
                        // the row index and Fillgv with the line's position starting at 1.
                        objtrans.SrNo__IT_SrNo = Convert.ToInt32(dataGridView1[0, i].Value.ToString());
                        TransactionLogString = TransactionLogString + dataGridView1[0, i].Value.ToString() + " ,";
                        objtrans.ItemId__IT_ItemId = Convert.ToInt32(dataGridView1[4, i].Value.ToString());
                        TransactionLogString = TransactionLogString + " Item Id : " + dataGridView1[4, i].Value.ToString() + " ,";
                        objtrans.ItemName = dataGridView1[5, i].Value.ToString();
                        TransactionLogString = TransactionLogString + " Item Name : " + dataGridView1[5, i].Value.ToString() + " ,";
                        // Remarks are optional, and an empty cell leaves that remark unset on the
                        // transaction.
                        if (dataGridView1[24, i].Value != null && dataGridView1[24, i].Value.ToString() != "")
                        {
                            objtrans.Remark3__IT_Remark3 = dataGridView1[24, i].Value.ToString();
                        }
                        if (dataGridView1[23, i].Value != null && dataGridView1[23, i].Value.ToString() != "")
                        {
                            objtrans.Remark1__IT_Remark1 = dataGridView1[23, i].Value.ToString();
                        }

                        objtrans.Pcs__IT_Pcs = Convert.ToDouble(dataGridView1[28, i].Value.ToString());
                        TransactionLogString = TransactionLogString + " PCS : " + dataGridView1[28, i].Value.ToString() + " ,";
                        // The mtrs value in column 29 feeds both Mtrs and StockQty, and an empty
                        // cell leaves both unset.
                        if (dataGridView1[29, i].Value != null && dataGridView1[29, i].Value.ToString() != "")
                        {
                            objtrans.Mtrs__IT_Mtrs = Convert.ToDouble(dataGridView1[29, i].Value.ToString());
                            objtrans.StockQty__IT_StockQty = Convert.ToDouble(dataGridView1[29, i].Value.ToString());
                        }
                        // Column 33 is copied to InvQty only when present, and only then is it
                        // logged.
                        if (dataGridView1[33, i].Value != null && dataGridView1[33, i].Value.ToString() != "")
                        {
                            objtrans.InvQty__IT_InvQty = Convert.ToDouble(dataGridView1[33, i].Value.ToString());
                            TransactionLogString = TransactionLogString + " Qty : " + dataGridView1[33, i].Value.ToString() + " ,";
                        }
                        objtrans.Rate__IT_Rate = Convert.ToDouble(dataGridView1[34, i].Value.ToString());
                        TransactionLogString = TransactionLogString + " Rate : " + dataGridView1[34, i].Value.ToString() + " ,";
                        // Column 31 holds the unit code that SetAddItemNew writes as "P" for
                        // pieces or "M" for meters.
                        objtrans.RateType__IT_RateType = dataGridView1[31, i].Value.ToString();

                        objtrans.SubTotal__IT_SubTotal = Convert.ToDouble(dataGridView1[35, i].Value.ToString());
                        TransactionLogString = TransactionLogString + " SubTotal : " + dataGridView1[35, i].Value.ToString() + " ,";

                        ObjInvoice.InvoiceItemDetail.Add(objtrans);
                        TransactionLogString = TransactionLogString + " Set To the ObjInvoie.ItemDetail.Add Transaction   End. ";

                        Program.oGlobal.objLog.WriteLog(TransactionLogString);


                    }
                }
            }
            catch (Exception Ex)
            {
                // The message joins the form name, the current method name from reflection, and
                // the exception's message and source. It is shown and logged, and the method then
                // returns normally.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Makes three passes over the "I" rows. The second pass counts ticked rows whose column 15
        /// has no 'T', and the third builds a transaction for each row that has a nonzero mtrs
        /// value or is such a ticked row. In Edit mode, a row that is left out can set DeleteFlag
        /// to "T", depending on the count from the second pass and on txtTotal and txtP.
        /// </summary>
        public void SetTransaction_OrderWise()
        {
            try
            {
                int tt1 = 0;
                String strcleart1 = "";
                for (int i = 0; i < dataGridView1.Rows.Count; i++)
                {
                    if (dataGridView1[10, i].Value.ToString() == "I")
                    {

                        // Cleared for every row so that a previous row's column 15 text never
                        // carries over.
                        strcleart1 = "";
                        if (dataGridView1[15, i].Value != null && dataGridView1[15, i].Value.ToString() != "")
                        {
                            strcleart1 = dataGridView1[15, i].Value.ToString();
                        }

                        if (dataGridView1[36, i].Value != null)
                        {
                            // Convert.ToBoolean on the cell text accepts only "True" or "False" in
                            // any case and throws FormatException on anything else, such as an
                            // empty string.
                            if (strcleart1.Contains('T')==false && Convert.ToBoolean(dataGridView1[36, i].Value.ToString()) == true)
                            {
                                if (txtTotal.Text == "0")
                                {
                                    tt1++;
                                }
                            }
                        }
                    }
                }

                // ttt1 counts ticked item rows whose column 15 text has no 'T'. For example, with
                // one row ticked with "F", one ticked with "T" and one unticked, ttt1 is 1.
                int ttt1 = 0;
                for (int i = 0; i < dataGridView1.Rows.Count; i++)
                {
                    if (dataGridView1[10, i].Value.ToString() == "I")
                    {
                        strcleart1 = "";
                        if (dataGridView1[15, i].Value != null && dataGridView1[15, i].Value.ToString() != "")
                        {
                            strcleart1 = dataGridView1[15, i].Value.ToString();
                        }

                        if (dataGridView1[36, i].Value != null)
                        {
                                                        
                            if (strcleart1.Contains('T')==false && Convert.ToBoolean(dataGridView1[36, i].Value.ToString()) == true)
                            {                              

                                ttt1++;
                            } 
                        }
                    }
                }

                for (int i = 0; i < dataGridView1.Rows.Count; i++)
                {

                    if (dataGridView1[10, i].Value.ToString() == "I")
                    {

                        strcleart1 = "";
                        if (dataGridView1[15, i].Value != null && dataGridView1[15, i].Value.ToString() != "")
                        {
                            strcleart1 = dataGridView1[15, i].Value.ToString();
                        }

                        // Column 29 is parsed without a null check, so an empty mtrs cell throws
                        // here. A row with mtrs 0 is still taken when it is ticked and column 15
                        // has no 'T', while a row with mtrs 0 that is unticked goes to the else
                        // branch.
                        if ((Convert.ToDouble(dataGridView1[29, i].Value.ToString()) != 0)
                            || (strcleart1.Contains('T')==false && Convert.ToBoolean(dataGridView1[36, i].Value.ToString()) == true))
                        {
                            // resultFlag1 is cleared whenever at least one row is copied.
                            resultFlag1 = false;
                            InvoiceTransaction objtrans = new InvoiceTransaction();
                            // Unlike SetTransaction, the serial number here comes from column 6,
                            // where Fillgv and SetAddItemNew put the line's serial.
                            objtrans.SrNo__IT_SrNo = Convert.ToInt32(dataGridView1[6, i].Value.ToString());
                            TransactionLogString = TransactionLogString + dataGridView1[6, i].Value.ToString() + " ,";

                            // An empty order id in column 1 is stored as 0.
                            if (dataGridView1[1, i].Value != null && dataGridView1[1, i].Value.ToString() != "")
                            {
                                objtrans.OrderId__IT_OrderId = Convert.ToInt64(dataGridView1[1, i].Value.ToString());
                                TransactionLogString = TransactionLogString + " Id : " + dataGridView1[1, i].Value.ToString() + " ,";
                            }
                            else
                            {
                                objtrans.OrderId__IT_OrderId = 0;
                            }

                            objtrans.ItemId__IT_ItemId = Convert.ToInt32(dataGridView1[4, i].Value.ToString());
                            TransactionLogString = TransactionLogString + " Item Id : " + dataGridView1[4, i].Value.ToString() + " ,";
                            objtrans.ItemName = dataGridView1[5, i].Value.ToString();
                            TransactionLogString = TransactionLogString + " Item Name : " + dataGridView1[5, i].Value.ToString() + " ,";
                            if (dataGridView1[24, i].Value != null && dataGridView1[24, i].Value.ToString() != "")
                            {
                                objtrans.Remark3__IT_Remark3 = dataGridView1[24, i].Value.ToString();
                            }

                            if (dataGridView1[23, i].Value != null && dataGridView1[23, i].Value.ToString() != "")
                            {
                                objtrans.Remark1__IT_Remark1 = dataGridView1[23, i].Value.ToString();
                            }
                            
                            objtrans.Pcs__IT_Pcs = Convert.ToDouble(dataGridView1[28, i].Value.ToString());
                            // The cell was already parsed in the row condition above, so a null or
                            // empty column 29 never reaches this point, and StockQty and PTS both
                            // get the mtrs value.
                            objtrans.Mtrs__IT_Mtrs = Convert.ToDouble(dataGridView1[29, i].Value.ToString());
                            if (dataGridView1[29, i].Value != null && dataGridView1[29, i].Value.ToString() != "")
                            {
                                objtrans.StockQty__IT_StockQty = Convert.ToDouble(dataGridView1[29, i].Value.ToString());
                                objtrans.PTS__IT_PTS = Convert.ToDouble(dataGridView1[29, i].Value.ToString());
                            }

                            objtrans.RateType__IT_RateType = dataGridView1[31, i].Value.ToString();
                            // int.Parse needs whole-number text. Fillgv writes a double here, such
                            // as 2, which becomes "2" and parses, while a value like "2.5" would
                            // throw.
                            if (dataGridView1[30, i].Value != null && dataGridView1[30, i].Value.ToString() != "")
                            {
                                objtrans.Flag__IT_Flag = int.Parse(dataGridView1[30, i].Value.ToString());
                            }

                            objtrans.Rate__IT_Rate = Convert.ToDouble(dataGridView1[34, i].Value.ToString());
                            TransactionLogString = TransactionLogString + " Rate : " + dataGridView1[34, i].Value.ToString() + " ,";

                            objtrans.SubTotal__IT_SubTotal = Convert.ToDouble(dataGridView1[35, i].Value.ToString());
                            TransactionLogString = TransactionLogString + " SubTotal : " + dataGridView1[35, i].Value.ToString() + " ,";

                            if (dataGridView1[26, i].Value != null && dataGridView1[26, i].Value.ToString() != "")
                            {
                                if (dataGridView1[26, i].Value.ToString() != "0")
                                {
                                    double pOrderQty = Convert.ToDouble(dataGridView1[26, i].Value);
                                    double currentQty = Convert.ToDouble(dataGridView1[29, i].Value);
                                    double prev_qty = Convert.ToDouble(dataGridView1[27, i].Value);
                                    double totQty = prev_qty + currentQty;

                                    if (pOrderQty <= totQty)
                                    {
                                        objtrans.Cleard = "T";
                                    }
                                    else
                                    {
                                        objtrans.Cleard = "F";
                                    }
                                }
                            }

                            // A ticked row whose column 15 has no 'T' gets ManualCleared and
                            // Extra1 set to "T". It also gets ManualClear__IT_ManualCLeared "T"
                            // when its pcs is 0. Any other ticked or unticked row gets "F" and " F
                            // " with spaces, and Fillgv ticks column 36 again only for an Extra1
                            // of exactly "T".
                            if (dataGridView1[36, i].Value != null && dataGridView1[36, i].Value.ToString() != "")
                            {


                                // A checked cell holding a bool true gives the text "True", which
                                // is what this compares against.
                                if (dataGridView1[36, i].Value.ToString() == "True")
                                {

                                    string x1Warn = "";
                                    if (dataGridView1[15, i].Value != null && dataGridView1[15, i].Value.ToString() != "")
                                    {
                                        x1Warn = dataGridView1[15, i].Value.ToString();
                                    }


                                    if (x1Warn.Contains('T') == false)
                                    {
                                        if (Convert.ToDouble(dataGridView1[28, i].Value.ToString()) == 0)
                                        {
                                            objtrans.ManualClear__IT_ManualCLeared = "T";
                                        }

                                        objtrans.ManualCleared = "T";
                                        objtrans.Extra1__IT_Extra1 = "T";                                                                                                                                         
                                        
                                    }
                                    else
                                    {
                                        objtrans.ManualCleared = "F";
                                        objtrans.Extra1__IT_Extra1 = " F ";

                                    }
                                }
                                else
                                {
                                    objtrans.ManualCleared = "F";
                                    objtrans.Extra1__IT_Extra1 = " F ";
                                }

                            }

                            // Here the log is written before the transaction is added, the reverse
                            // of the order in SetTransaction.
                            TransactionLogString = TransactionLogString + " Set To the ObjInvoie.ItemDetail.Add Transaction   End. ";
                            Program.oGlobal.objLog.WriteLog(TransactionLogString);

                            ObjInvoice.InvoiceItemDetail.Add(objtrans);
                        }
                        else
                        {

                            // The flag is set when it is not the case that (pcs is 0 or the row is
                            // unticked) and (txtTotal and txtP are both not "0", or ttt1 > 0). For
                            // example, an unticked row with txtTotal "0" and ttt1 = 0 sets
                            // DeleteFlag in Edit mode, while the same row with txtTotal "1800" and
                            // txtP "12" does not. Column 36 is parsed only when pcs is nonzero.
                            if (!((Convert.ToDouble(dataGridView1[28, i].Value.ToString()) == 0
                                || Convert.ToBoolean(dataGridView1[36, i].Value.ToString()) == false)
                                && ((txtTotal.Text != "0" && txtP.Text != "0") || ttt1 > 0)))
                            {
                                if (SaveFlag == "Edit")
                                {
                                    DeleteFlag = "T";
                                }
                            }
                        }
                    }
                }               
                
                
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Loads the saved invoice lines into the grid.
        /// </summary>
        /// <param name="Id"></param>
        public void Fillgv(long Id)
        {
            try
            {
                // The empty list is replaced at once by the one read for Id.
                List<ABM6_Invoice.Defination.InvoiceTransaction> ListRef = new List<ABM6_Invoice.Defination.InvoiceTransaction>();
                ListRef = Program.ObjInvoiceDL.Read_TransactionNew_WELNEFEN(Id, 0);
                // blnGridChanged stays false while rows are written and is set to true only after
                // the recalculation, so an exception leaves it false.
                blnGridChanged = false;
                for (int i = 0; i < ListRef.Count; i++)
                {                    
                    // Inserting at i + 1 keeps the hidden row 0 first. For example, three saved
                    // lines go to rows 1, 2 and 3, numbered 1 to 3 in column 0, and any rows that
                    // already followed row 0 are pushed below them.
                    dataGridView1.Rows.Insert(i + 1, 1);                    
                    dataGridView1[0, i + 1].Value = (i + 1);
                    // Only an Extra1 of exactly "T" ticks the row, and otherwise the tick cell is
                    // not set.
                    if (ListRef[i].Extra1__IT_Extra1 == "T")
                    {
                        dataGridView1[36, i + 1].Value = true;
                    }

                    dataGridView1[1, i + 1].Value = ListRef[i].OrderId__IT_OrderId;
                    dataGridView1[2, i + 1].Value = ListRef[i].GroupNo;
                    dataGridView1[3, i + 1].Value = ListRef[i].GrpName;

                    dataGridView1[4, i + 1].Value = ListRef[i].ItemId__IT_ItemId.ToString();
                    dataGridView1[5, i + 1].Value = ListRef[i].ItemName.ToString();


                    // Marking the row "I" is what lets the SetTransaction methods pick it up
                    // again.
                    dataGridView1[10, i + 1].Value = "I";
                    // The saved serial is written to both column 6 and column 8.
                    dataGridView1[6, i + 1].Value = ListRef[i].SrNo__IT_SrNo.ToString();
                    dataGridView1[8, i + 1].Value = ListRef[i].SrNo__IT_SrNo.ToString();
                    dataGridView1[9, i + 1].Value = ListRef[i].RefId__IT_refId.ToString();
                    dataGridView1[24, i + 1].Value = ListRef[i].Remark3__IT_Remark3;
                    dataGridView1[23, i + 1].Value = ListRef[i].Remark1__IT_Remark1;
                    // Column 26 gets InvQty and column 27 gets FreeQty, and these are the two
                    // values SetTransaction_OrderWise uses as the order quantity and the previous
                    // quantity in its Cleard check.
                    dataGridView1[26, i + 1].Value = Convert.ToDouble(ListRef[i].InvQty__IT_InvQty.ToString());
                    dataGridView1[27, i + 1].Value = ListRef[i].FreeQty__IT_FreeQty;
                    dataGridView1[28, i + 1].Value = Convert.ToDouble(ListRef[i].Pcs__IT_Pcs.ToString());
                    dataGridView1[29, i + 1].Value = Convert.ToDouble(ListRef[i].Mtrs__IT_Mtrs.ToString());
                    dataGridView1[30, i + 1].Value = Convert.ToDouble(ListRef[i].Flag__IT_Flag.ToString());
                    dataGridView1[31, i + 1].Value = ListRef[i].RateType__IT_RateType.ToString();
                    dataGridView1[32, i + 1].Value = ListRef[i].InvQty__IT_InvQty.ToString();
                    // Column 32 is written twice, so only StockQty remains in it.
                    dataGridView1[32, i + 1].Value = ListRef[i].StockQty__IT_StockQty.ToString();
                    dataGridView1[34, i + 1].Value = ListRef[i].Rate__IT_Rate.ToString();
                    dataGridView1[35, i + 1].Value = ListRef[i].SubTotal__IT_SubTotal.ToString();
                    // txtP and txtTotal are overwritten on every pass with the pcs and subtotal of
                    // the grid's last row, not with a sum.
                    int ox = dataGridView1.Rows.Count;
                    txtP.Text = dataGridView1[28, ox - 1].Value.ToString();
                    txtTotal.Text = dataGridView1[35, ox - 1].Value.ToString();
                }

                // The grid is recalculated once, after all saved lines are in.
                AmiGridView.InvoiceGridCalculate(ref dataGridView1, "F");
                blnGridChanged = true;
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Allows only digits, backspace and a single decimal point.
        /// </summary>
        /// <param name="t"></param>
        /// <param name="e"></param>
        public void KeyPressValidation(ref TextBox t, KeyPressEventArgs e)
        {
            try
            {
                // Once the text already holds a point, a second '.' is rejected. Key code 8 is
                // backspace, and any other non-digit key is suppressed by setting Handled.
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
                    if ((e.KeyChar < '0' || e.KeyChar > '9') && e.KeyChar != 8 && (e.KeyChar != '.'))
                    {
                        e.Handled = true;
                    }
                    else
                    {
                        e.Handled = false;
                    }
                }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        public void Fill_PrintPreview_CheckBox()
        {
            try
            {
                // Only the exact returned values "T" and "F" change the checkbox, and any other
                // text leaves its current state.
                string strVal = INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceNew", "PrintPreview", "T");
                if (strVal == "T")
                {
                    chkPrintPreview.Checked = true;
                }
                else if (strVal == "F")
                {
                    chkPrintPreview.Checked = false;
                }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        public void fill_comboSales()
        {
            try
            {
                // The combo is cleared first, so the index i of each added account matches its
                // position in Items.
                cmbsales.Items.Clear();

                String  Acc = "0";
                Acc = Program.oGlobal.SalesAcc.ToString();

                List<ABM6_Account.Account> Ob = new List<ABM6_Account.Account>();
                Ob = Program.ObjAccountDL.ReadAccountAll(Acc);
                if (Ob.Count > 0)
                {
                    for (int i = 0; i < Ob.Count; i++)
                    {
                        // Each entry pairs the account name with its id, and the account whose id
                        // text equals the SalesAcc text becomes the shown text. For example, if
                        // the third account matches, Items[2] is shown, and if none match the text
                        // is not set.
                        cmbsales.Items.Add(new AmisysItem(Ob[i].Name__AM_AccName.ToString(), Ob[i].Id__AM_AccId));
                        if (Ob[i].Id__AM_AccId.ToString() == Acc)
                        {
                            cmbsales.Text = cmbsales.Items[i].ToString();
                        }
                    }
                }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        public void Fill_ComboItemGrp()
        {
            try
            {
                // "--ALL--" with id 0 takes index 0, so each group read sits at Items[i + 1].
                cmbGroup.Items.Clear();
                List<ItemGroup> ObjR = new List<ItemGroup>();
                ObjR = Program.ObjItemDL.ComboItemGroup();
                cmbGroup.Items.Clear();
                cmbGroup.Items.Add(new AmisysItem("--ALL--", 0));
                if (ObjR.Count > 0)
                {
                    for (int i = 0; i < ObjR.Count; i++)
                    {
                        cmbGroup.Items.Add(new AmisysItem(ObjR[i].Name__IM_ItemName.ToString(), ObjR[i].Id__IM_ItemId));
                        if (ObjR[i].Id__IM_ItemId == Program.oGlobal.ItemGroup)
                        {
                            cmbGroup.Text = cmbGroup.Items[i + 1].ToString();
                        }
                    }
                    // Whenever at least one group is read, the text ends as "--ALL--", replacing
                    // any match chosen in the loop.
                    cmbGroup.Text = cmbGroup.Items[0].ToString();
                }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }


        public void AddColumns()
        {
            try
            {
                // blnGridChanged is false while the grid is rebuilt and is set to true before row
                // 0 is hidden.
                blnGridChanged = false;

                dataGridView1.Rows.Clear();
                dataGridView1.Columns.Clear();
                dataGridView1.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
                // With no new-row placeholder, Rows.Count counts only real rows, which the
                // Rows.Count - 1 lookups in this class depend on.
                dataGridView1.AllowUserToAddRows = false;

                AmiGridView.SetGridViewInvoice("SalesInvoiceNew", ref dataGridView1);

                // Ochk is appended after the columns set up by SetGridViewInvoice. Column 36 is
                // read elsewhere as a true or false tick, so the set-up must leave Ochk at that
                // index.
                dataGridView1.Columns.Add(Ochk);

                dataGridView1.Columns[36].Width = 20;


                blnGridChanged = true;
                // This needs at least one row after the set-up, or it throws into the catch. The
                // hidden row 0 is the one that item rows are inserted after.
                dataGridView1.Rows[0].Visible = false;
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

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
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// After checking the item, quantity and rate, adds one row per checked bale in lstBaleNo,
        /// or a single row from the textboxes when none is checked. When Flag is not "N", the row
        /// at IntRow is overwritten instead of a new one being inserted. At the end the entry
        /// controls are reset and Flag returns to "N".
        /// </summary>
        public void SetAddItemNew()
        {
            try
            {
                // With no item selected, the method stops before any grid change.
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

                // Only the exact text "Pcs" selects pieces, and any other text is treated as
                // meters, in both the quantity check and the row values below.
                if (cmbPCSMtrs.Text.ToString() == "Pcs")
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
                else
                {
                    if (Convert.ToDouble(txtMeterQty.Text.ToString()) <= 0)
                    {
                        DialogResult dr = MessageBox.Show("Do You want to allow Zero Pcs ?", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                        if (dr == DialogResult.No)
                        {
                            txtMeterQty.Focus();
                            return;
                        }
                    }

                }

                // A zero or negative rate needs a Yes answer to go on.
                if (Convert.ToDouble(txtRate.Text.ToString()) <= 0)
                {
                    DialogResult dr = MessageBox.Show("Do You want to allow Zero Value In Rate ?", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (dr == DialogResult.No)
                    {
                        txtRate.Focus();
                        return;
                    }
                }

                int x = 0;

                for (int i = 0; i < lstBaleNo.Items.Count; i++)
                {
                    if (!lstBaleNo.GetItemChecked(i))
                    {
                        continue;
                    }
                    // x is reset to 1 for each checked bale and then becomes the row index to
                    // write.
                    x = 1;

                    if (Flag == "N")
                    {
                        // The insert position is 1 plus the count of "I" rows among rows 0 to
                        // Count - 34. For example, with 40 rows, rows 0 to 6 are examined, and if
                        // 3 of them are "I" the new row goes in at index 4. The count is redone
                        // for each bale, because every insert grows Rows.Count.
                        for (int k = 0; k <= dataGridView1.Rows.Count - 34; k++)
                        {
                            if (dataGridView1[10, k].Value.ToString() == "I")
                            {
                                x++;
                            }
                        }

                        dataGridView1.Rows.Insert(x, 1);
                    }
                    else
                    {
                        // In edit mode every checked bale writes to the same IntRow, so the last
                        // checked bale wins.
                        x = IntRow;
                    }

                    dataGridView1[0, x].Value = x;

                    dataGridView1[2, x].Value = alstItem.SelGroupId.ToString();
                    dataGridView1[3, x].Value = alstItem.SelGroup.ToString();
                    dataGridView1[4, x].Value = alstItem.SelId;
                    dataGridView1[5, x].Value = alstItem.SelText;


                    dataGridView1[10, x].Value = "I";
                    // Columns 24, 23, 28 and 29 are the ones the SetTransaction methods read as
                    // Remark3, Remark1, Pcs and Mtrs.
                    dataGridView1[24, x].Value = txtNoOfBale.Text;
                    dataGridView1[23, x].Value = ((AmisysItem)lstBaleNo.Items[i]).Text.ToString();
                    // A bale's pcs comes from its Value4 and its mtrs from its Value2.
                    dataGridView1[28, x].Value = ((AmisysItem)lstBaleNo.Items[i]).Value4.ToString();

                    dataGridView1[29, x].Value = ((AmisysItem)lstBaleNo.Items[i]).Value2.ToString();



                    if (cmbPCSMtrs.Text == "Pcs")
                    {
                        dataGridView1[31, x].Value = "P";

                        // Column 32 copies the quantity of the chosen unit, pcs for "P" and mtrs
                        // for "M".
                        dataGridView1[32, x].Value = dataGridView1[28, x].Value.ToString();
                    }
                    else
                    {
                        dataGridView1[31, x].Value = "M";

                        dataGridView1[32, x].Value = dataGridView1[29, x].Value.ToString();
                    }

                    // Column 33, which SetTransaction reads as InvQty, gets the typed txtPcs text
                    // for every bale and not the bale's own pcs.
                    dataGridView1[33, x].Value = txtPcs.Text.ToString();
                    dataGridView1[34, x].Value = double.Parse(txtRate.Text.ToString());

                    double q = 0, r = 0, s = 0;
                    if (cmbPCSMtrs.Text == "Pcs")
                    {
                        q = Convert.ToDouble(dataGridView1[28, x].Value.ToString());
                        r = Convert.ToDouble(txtRate.Text);
                        // The subtotal uses the bale's own values in columns 28 and 29 with the
                        // typed rate. For example, 12 pcs at 150 gives 1800, and 45.5
                        // mtrs at 80 gives 3640.
                        s = q * r;
                        dataGridView1[35, x].Value = s.ToString();
                    }
                    else
                    {

                        // An empty bale mtrs leaves q at 0, so the subtotal is "0".
                        if (dataGridView1[29, x].Value != null && dataGridView1[29, x].Value.ToString() != "")
                        {
                            q = Convert.ToDouble(dataGridView1[29, x].Value.ToString());
                        }

                        r = Convert.ToDouble(txtRate.Text);
                        s = q * r;
                        dataGridView1[35, x].Value = s.ToString();
                    }


                    dataGridView1[21, x].Value = txtItemRemarks.Text;


                    // The serial number and flag are set only for new rows when DirectChallanId is
                    // not empty. The row is already marked "I" but its column 6 is still null, so
                    // GetMaxNo_srno skips it. When ObjInvoice has challan ids, successive rows get
                    // consecutive SRFlag values, for example 5, 6 and 7.
                    if (Flag == "N" && DirectChallanId != "")
                    {
                        int i1 = GetMaxNo_srno();
                        dataGridView1[6, x].Value = i1.ToString();

                        if ((ObjInvoice).ChallanId__IM_ChallanIds != "")
                        {
                            dataGridView1[30, x].Value = SRFlag;
                            SRFlag = SRFlag + 1;
                        }
                    }

                    // Every row added or rewritten here starts unticked.
                    dataGridView1[36, x].Value = false;

                }

                if (lstBaleNo.CheckedItems.Count == 0)
                {
                    // With no bale checked, a single row is placed by the same position rule as
                    // above.
                    x = 1;
                    if (Flag == "N")
                    {
                        for (int i = 0; i <= dataGridView1.Rows.Count - 34; i++)
                        {
                            if (dataGridView1[10, i].Value.ToString() == "I")
                            {
                                x++;
                            }
                        }

                        dataGridView1.Rows.Insert(x, 1);
                    }
                    else
                    {
                        x = IntRow;
                    }

                    dataGridView1[0, x].Value = x;

                    dataGridView1[2, x].Value = alstItem.SelGroupId.ToString();
                    dataGridView1[3, x].Value = alstItem.SelGroup.ToString();
                    dataGridView1[4, x].Value = alstItem.SelId;
                    dataGridView1[5, x].Value = alstItem.SelText;


                    dataGridView1[10, x].Value = "I";
                    dataGridView1[24, x].Value = txtNoOfBale.Text;

                    // The bale text comes from txtBales when it is filled, and from txtBaleNo
                    // otherwise.
                    if (txtBales.Text != "")
                    {
                        dataGridView1[23, x].Value = txtBales.Text.ToString();
                    }
                    else
                    {
                        dataGridView1[23, x].Value = txtBaleNo.Text.ToString();
                    }

                    // Pcs and mtrs are stored as the raw textbox text, which the SetTransaction
                    // methods convert later.
                    dataGridView1[28, x].Value = txtPcs.Text.ToString();

                    dataGridView1[29, x].Value = txtMeterQty.Text.ToString();


                    if (cmbPCSMtrs.Text == "Pcs")
                    {
                        dataGridView1[31, x].Value = "P";

                        dataGridView1[32, x].Value = dataGridView1[28, x].Value.ToString();
                    }
                    else
                    {
                        dataGridView1[31, x].Value = "M";

                        dataGridView1[32, x].Value = dataGridView1[29, x].Value.ToString();
                    }

                    dataGridView1[33, x].Value = txtPcs.Text.ToString();
                    dataGridView1[34, x].Value = double.Parse(txtRate.Text.ToString());

                    double q = 0, r = 0, s = 0;
                    if (cmbPCSMtrs.Text == "Pcs")
                    {
                        // For example, 10 pcs at rate 25 gives "250".
                        q = Convert.ToDouble(txtPcs.Text);
                        r = Convert.ToDouble(txtRate.Text);
                        s = q * r;
                        dataGridView1[35, x].Value = s.ToString();
                    }
                    else
                    {

                        // txtMeterQty was set to "0" earlier if it was empty, so q is always
                        // parsed here.
                        if (txtMeterQty.Text != null && txtMeterQty.Text.ToString() != "")
                        {
                            q = Convert.ToDouble(txtMeterQty.Text);
                        }

                        r = Convert.ToDouble(txtRate.Text);
                        s = q * r;
                        dataGridView1[35, x].Value = s.ToString();
                    }


                    dataGridView1[21, x].Value = txtItemRemarks.Text;


                    if (Flag == "N" && DirectChallanId != "")
                    {
                        int i1 = GetMaxNo_srno();
                        dataGridView1[6, x].Value = i1.ToString();

                        if ((ObjInvoice).ChallanId__IM_ChallanIds != "")
                        {
                            dataGridView1[30, x].Value = SRFlag;
                            SRFlag = SRFlag + 1;
                        }
                    }

                    dataGridView1[36, x].Value = false;
                }

                dataGridView1.CurrentCell = dataGridView1[0, dataGridView1.Rows.Count - 1];
                dataGridView1.CurrentCell = dataGridView1[0, x];

                // txtP and txtTotal take the values of the grid's last row, which is the new row
                // only when it was inserted at the end.
                txtP.Text = dataGridView1[28, dataGridView1.Rows.Count - 1].Value.ToString();
                txtTotal.Text = dataGridView1[35, dataGridView1.Rows.Count - 1].Value.ToString();

                // Resetting Flag and the button text means the next call inserts a row again
                // instead of editing one.
                Flag = "N";
                btnAdd.Text = "&Add";
                Clear_GridTextBoxes();
                Fill_ListBox();

            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Returns the next free serial number of the item rows.
        /// </summary>
        /// <returns></returns>
        public int GetMaxNo_srno()
        {
            try
            {
                // Returns one more than the highest column 6 value among the "I" rows, and at
                // least 1. For example, serials 1, 4 and 2 give 2, then 5, then 5 again, so the
                // result is 5. A grid with no serials returns 1.
                int TotRow = dataGridView1.Rows.Count;
                int intMax = 1;
                for (int i = 0; i < TotRow; i++)
                {
                    if (dataGridView1[10, i].Value != null)
                    {
                        if (dataGridView1[10, i].Value.ToString() == "I")
                        {
                            int x = 0;
                            if (dataGridView1[6, i].Value != null)
                            {
                                // Non-numeric text in column 6 makes int.Parse throw into the
                                // catch.
                                x = int.Parse(dataGridView1[6, i].Value.ToString());
                                if (intMax <= x)
                                {
                                    intMax = x;
                                    intMax = intMax + 1;
                                }
                            }
                        }
                    }
                }

                return intMax;
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                // On failure 0 is returned, and SetAddItemNew writes that value into column 6 as
                // the serial.
                return 0;
            }
        }

        #endregion Methods
    }
}
