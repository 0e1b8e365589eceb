/*
 * Turns the grouped rows of the sales order grid into saved invoices. Get_BillNo walks the grid in
 * five-row groups, splits each item amount into two rows by the group's rate type and cap, and
 * gives consecutive invoice numbers to groups whose invoice total is positive. Save_Invoice1 saves
 * the order first when none is selected, renumbers through Get_BillNo, then calls Save once per
 * group. Save checks the date and the number, calls Set_DataObject_Invoice, and writes the main
 * invoice, the dispatch link and the secondary invoice in that order. alstHSNCode_SelIndexChanged
 * looks up GST percentages for a rate, and Set_DataObject_Invoice_1 copies form and grid values
 * into a passed invoice object.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.Reflection;
using Weldano;
using Excel = Microsoft.Office.Interop.Excel;
using LorraTor;
using ABM6_Invoice.Defination;
using ABM6_Invoice;
using System.Data.SqlClient;

using ABM6_Reference;
using CrystalDecisions.Windows.Forms;

using ABM6_Challan.Defination;
using ABM6_Challan;



namespace ABM_6.Forms.Order
{
    public partial class frmSalesOrderManagementNew : Form
    {
        #region Get_BillNo

        /// <summary>
        /// Fills the split rows and invoice number cells of every group, and is called again by
        /// Save_Invoice1 before saving, so numbers are always refreshed just before a save.
        /// </summary>
        public void Get_BillNo()
        {
            try
            {
                // An empty grid returns before the InvNo column is shown and before blnGridChanged
                // is touched.
                if (dataGridView1.Rows.Count == 0)
                    return;
                blnGridChanged = false;
                this.dataGridView1.Columns["InvNo"].Visible = true;
                int invn = 0;
                string pr = "";

                // The i++ here plus the i = i + 4 at the loop's end moves five rows per group: row
                // i holds the customer details, i + 1 the totals, and i + 2 and i + 3 the two
                // parts of each split amount.
                for (int i = (int)TransPortLV.SRNO; i < this.dataGridView1.Rows.Count - 3; i++)
                {
                    // Both split rows are shown even when no item column fills them.
                    this.dataGridView1.Rows[i + 2].Visible = true;
                    this.dataGridView1.Rows[i + 3].Visible = true;

                    // The columns from fTax up to the fourth from last are item columns; row 0 of
                    // each holds an item id, and a blank or non-positive id skips the column.
                    for (int j = (int)TransPortLV.fTax; j < this.dataGridView1.Columns.Count - 3; j++)
                    {
                        int itid = 0;
                        if (this.dataGridView1[j, 0].Value != null && this.dataGridView1[j, 0].Value.ToString().Trim() != "")
                            itid = Convert.ToInt32(this.dataGridView1[j, 0].Value.ToString());
                        if (itid > 0)
                        {
                            double amt1 = 0;
                            double amt = 0;
                            double amt2 = 0;
                            // The amount to split is read from grid row 2 of the column, the same
                            // row for every group.
                            if (this.dataGridView1[j, 2].Value != null && this.dataGridView1[j, 2].Value.ToString() != "")
                                amt1 = Convert.ToDouble(this.dataGridView1[j, 2].Value.ToString());

                            int custid = 0;
                            int haste = 0;
                            if (dataGridView1["CustId", i].Value != null && dataGridView1["CustId", i].Value.ToString() != "")
                                custid = int.Parse(dataGridView1["CustId", i].Value.ToString());

                            if (dataGridView1["HasteId", i].Value != null && dataGridView1["HasteId", i].Value.ToString() != "")
                                haste = int.Parse(dataGridView1["HasteId", i].Value.ToString());

                            // Runs once for each item column with a positive id, with customer and
                            // haste ids of 0 when their cells are blank.
                            Add_CustomerDetail(i, custid, haste, "E");

                            String itemratetype = "";
                            double itemCap = 0;
                            if (this.dataGridView1["ItemRateType", i].Value != null && this.dataGridView1["ItemRateType", i].Value.ToString() != "")
                                itemratetype = this.dataGridView1["ItemRateType", i].Value.ToString();

                            if (this.dataGridView1["CIR", i].Value != null && this.dataGridView1["CIR", i].Value.ToString() != "")
                                itemCap = Convert.ToDouble(this.dataGridView1["CIR", i].Value.ToString());


                            // A cap of zero or less puts the whole amount in the first split row
                            // and zero in the second.
                            if (itemCap > 0)
                            {
                                // The first row gets at most the cap and the second the rest: an
                                // amount of 1500 with a cap of 1000 gives 1000 and 500; an amount
                                // of 800 gives 800 and 0.
                                if (itemratetype == "Fixed")
                                {
                                    if (amt1 < itemCap)
                                    {
                                        amt = amt1;
                                    }
                                    else
                                    {
                                        amt = itemCap;
                                        amt2 = amt1 - amt;
                                    }
                                }
                                else if (itemratetype == "FixedRev")
                                {
                                    if (amt1 < itemCap)
                                    {
                                        amt = amt1;
                                    }
                                    else
                                    {
                                        amt2 = itemCap;
                                        amt = amt1 - amt2;
                                    }
                                }
                                else if (itemratetype == "Per")
                                {
                                    amt = amt1 * itemCap / 100;
                                    amt = Math.Round(amt, 2, MidpointRounding.AwayFromZero);
                                    amt2 = amt1 - amt;
                                }
                                else
                                {
                                    amt = amt1;
                                    amt2 = 0;
                                }


                            }
                            else
                            {
                                amt = amt1;
                                amt2 = 0;
                            }

                            // The rate type is written to both split rows so each row shows which
                            // rule produced it.
                            this.dataGridView1[(int)TransPortLV.fTaxType, i + 2].Value = itemratetype;
                            this.dataGridView1[(int)TransPortLV.fTaxType, i + 3].Value = itemratetype;
                            this.dataGridView1[j, i + 2].Value = amt;
                            this.dataGridView1[j, i + 3].Value = amt2;
                            // Amounts below the cap are shown in red, and for the Per type this
                            // compares the amount with the percentage figure.
                            if (amt1 < itemCap)
                            {
                                this.dataGridView1[j, i + 2].Style.ForeColor = Color.Red;
                                this.dataGridView1[j, i + 3].Style.ForeColor = Color.Red;
                            }

                        }
                    }
                    // The invoice total sits in the third-from-last column of the totals row; only
                    // a positive total gets an invoice number.
                    double fInvoiceAmt = 0;
                    if (this.dataGridView1[this.dataGridView1.Columns.Count - 3, i + 1].Value != null && this.dataGridView1[this.dataGridView1.Columns.Count - 3, i + 1].Value.ToString().Trim() != "")
                        fInvoiceAmt = Convert.ToDouble(this.dataGridView1[this.dataGridView1.Columns.Count - 3, i + 1].Value.ToString());

                    if (fInvoiceAmt > 0)
                    {
                        dataGridView1["InvNo", i].Style.BackColor = Color.LightYellow;



                        string pstatecode = dataGridView1["GStateCode", i].Value.ToString();
                        // With a blank state the group gets a remark and no number, and its InvNo
                        // cell keeps whatever it held before.
                        if (pstatecode == "")
                        {
                            dataGridView1["Remarks2", i].Value = "State is blank";
                        }
                        else
                        {
                            // Only the first numbered group asks the data layer for the next
                            // number of the selected sales account's prefix; later groups add 1,
                            // so the numbers of one pass are consecutive and not checked again
                            // here. If the lookup returns 0, the next group asks again.
                            if (invn == 0)
                            {
                                System.Data.DataRowView Entry1 = (System.Data.DataRowView)this.cmbSales.SelectedItem;
                                System.Data.DataRow Entry_Row1 = Entry1.Row;
                                pr = Entry_Row1["AM_Prefix"].ToString();
                                invn = Program.ObjInvoiceDL.GetInvNoTypeWise(pr);
                            }
                            else
                                invn = invn + 1;
                            // The numeric value becomes the invoice number text, and
                            // Set_strInvoiceNo builds the display string from the prefix, the
                            // number and that text.
                            string invno = Program.ObjInvoiceDL.GetInvoiceNumber(invn);
                            string strinvno = Set_strInvoiceNo(pr, "SalesGInvoiceNew", invn.ToString(), invno, "");
                            // Red marks a group whose number lookup returned 0; green marks a
                            // usable number.
                            if (invn == 0)
                                dataGridView1["InvNo", i].Style.BackColor = Color.Red;
                            else
                                dataGridView1["InvNo", i].Style.BackColor = Color.LightGreen;
                            dataGridView1["InvNo", i].Value = invn;
                            dataGridView1["InvoiceNo", i].Value = invno;
                            dataGridView1["strInvNo", i].Value = strinvno;
                        }
                    }
                    else
                    {
                        // The text "0" marks a group with no invoice total, which Save_Invoice1
                        // does not count as a failed save.
                        dataGridView1["InvNo", i].Value = "0";
                        dataGridView1["InvNo", i].Style.BackColor = Color.Red;
                    }
                    i = i + 4;
                }
                // blnGridChanged stays false while this method writes cells. If an exception is
                // caught, the catch sets it back to true.
                blnGridChanged = true;
            }
            catch (Exception ex)
            {
                blnGridChanged = true;
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }


        #endregion

        #region alstHSNCode_SelIndexChanged
        /// <summary>
        /// Sets the GST percentages for a rate from the HSN code's rate bands, changing only the
        /// outputs that apply: CGST and SGST within the company's state, IGST outside it. An HSN id
        /// of 0 returns with all outputs unchanged, and any exception is swallowed, keeping
        /// whatever was set before it.
        /// </summary>
        private void alstHSNCode_SelIndexChanged(double Rate, string statecode, long HSNId, ref double cgstper, ref double sgstper, ref double igstper)
        {
            try
            {
                if (HSNId == 0)
                    return;

                bool withigst = true;
                // A blank state code counts as the company's own state.
                if (statecode == "" || statecode == Program.oGlobal.StateCode)
                    withigst = false;

                DataTable dt = new DataTable();
                Program.ObjItemDL.ReadAll_HSNMasterTransaction(ref dt, HSNId);


                // The first band whose start and end enclose the rate sets the percentages and
                // ends the search.
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    double startrange = 0, endrange = 0;
                    startrange = double.Parse(dt.Rows[i]["HT_StartRate"].ToString());
                    endrange = double.Parse(dt.Rows[i]["HT_EndRate"].ToString());

                    if (startrange <= Rate && endrange >= Rate)
                    {
                        if (withigst == false)
                        {
                            cgstper = Convert.ToDouble(dt.Rows[i]["HT_CGST"].ToString());
                            sgstper = Convert.ToDouble(dt.Rows[i]["HT_SGST"].ToString());
                        }
                        else
                        {
                            igstper = Convert.ToDouble(dt.Rows[i]["HT_IGST"].ToString());
                        }
                        break;
                    }
                    else
                    {
                        // A band with an end of 0 is open-ended: it sets the percentages but the
                        // loop goes on, so a later enclosing band still wins. With a rate of 1500,
                        // a band 0 to 1000 is passed over and a band from 1000 with end 0 supplies
                        // the rates.
                        if (endrange == 0)
                        {
                            if (withigst == false)
                            {
                                cgstper = Convert.ToDouble(dt.Rows[i]["HT_CGST"].ToString());
                                sgstper = Convert.ToDouble(dt.Rows[i]["HT_SGST"].ToString());
                            }
                            else
                            {
                                igstper = Convert.ToDouble(dt.Rows[i]["HT_IGST"].ToString());
                            }
                        }
                    }
                }
                // Reached only when no exception occurs; an early return on a zero HSN id also
                // leaves the flag unchanged.
                blnGridChanged = false;
            }
            catch (Exception)
            {
            }
        }

        #endregion

        #region btnGetBillNo_Click

        private void btnGetBillNo_Click(object sender, EventArgs e)
        {
            Get_BillNo();
        }

        #endregion

        #region btnInvoiceSave_Click

        private void btnInvoiceSave_Click(object sender, EventArgs e)
        {
            Save_Invoice1();
        }

        /// <summary>
        /// Saves every group of the grid as its own invoice and reports one overall result.
        /// </summary>
        public void Save_Invoice1()
        {
            // With no order selected the order is saved first, so that SelectedOrderId can be used
            // for the dispatch link in Save.
            if (SelectedOrderId == 0)
            {
                Save_Order("I");
            }
            long retval = 0;
            // Renumbers all groups so each save uses freshly fetched numbers.
            Get_BillNo();

            retval = 0;
            bool blnAllSaved = true;
            // Uses the same five-row step as Get_BillNo, so i always points at a group's detail
            // row.
            for (int i = (int)TransPortLV.SRNO; i < dataGridView1.Rows.Count - 3; i++)
            {
                retval = Save(i);
                // A zero result counts as a failure unless the group was marked "0" for having no
                // total; a blank InvNo cell does count.
                if (retval == 0 && Convert.ToString(dataGridView1["InvNo", i].Value) != "0")
                    blnAllSaved = false;
                i = i + 4;
            }
            // Groups saved before the failure stay saved, and the form is not cleared so the rest
            // can be seen.
            if (blnAllSaved == false)
            {
                LogMessage = "Some records were not saved.";
                MessageBox.Show(LogMessage, "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                Program.oGlobal.objLog.WriteLog(LogMessage);
                return;
            }
            // Controls are cleared only when every counted group was saved.
            LogMessage = "Record Saved Successfully.";
            MessageBox.Show(LogMessage, "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
            Clear_Controls();
            Program.oGlobal.objLog.WriteLog(LogMessage);
        }

        #endregion






        /// <summary>
        /// Saves the invoice of the group at introw and returns the id from the data layer, or 0
        /// when any check or write fails; messages are shown here, so callers only test for 0.
        /// </summary>
        public long Save(int introw)
        {
            try
            {
              
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   Start.  SaveFlag : " + SaveFlag);
                int invno = 0;
                // A value that is not a whole number throws and is caught below, returning 0.
                if (dataGridView1["InvNo", introw].Value != null)
                    invno = int.Parse(dataGridView1["InvNo", introw].Value.ToString());

                long retval = 0;
                string Message = "";
                // A date rejected by the license check stops the save and puts the focus on the
                // date picker.
                if (MyString.Validate_Date_License(dtpDate.Value, ref Message) == false)
                {
                    MessageBox.Show(Message, "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    dtpDate.Focus();
                    return 0;
                }

                System.Data.DataRowView Entry = (System.Data.DataRowView)this.cmbSales.SelectedItem;
                System.Data.DataRow Entry_Row = Entry.Row;
                string SPrefix = Entry_Row["AM_Prefix"].ToString();

                // The check uses the prefix of the selected sales account and the grid's number; a
                // duplicate stops the save before any object is built.
                bool ISDup = Program.ObjInvoiceDL.IsDuplicate_InvoiceNo_GST(SPrefix, "", invno, 0);

                if (ISDup == true)
                {
                    Message = "Bill No " + invno.ToString() + "   Already Exists " + System.Environment.NewLine;
                    Message = Message + " Do you want to incerement bill no from " + invno.ToString() + " to " + (invno + 1).ToString() + " ???";
                    MessageBox.Show(Message, "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return 0;
                }

                // The group's data is copied into ObjInvoice and ObjInvoice1; without items in
                // ObjInvoice nothing is written.
                this.Set_DataObject_Invoice(introw);

                if (ObjInvoice.InvoiceItemDetail.Count == 0)
                    return 0;

                ObjInvoice.SaveFlag = "New";
                ObjInvoice.WhereCondition = "";

                // A return of 9 means the number already exists and 0 means failure; any other
                // value is the new invoice id.
                retval = Program.ObjInvoiceDL.Save(ObjInvoice);
                if (retval == 9)
                {
                    Message = "Bill No " + invno.ToString() + "   Already Exists " + System.Environment.NewLine;
                    MessageBox.Show(Message, "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return 0;
                }
                if (retval == 0)
                    return 0;
                // The dispatch link uses the id returned by the main save.
                Program.ObjInvoiceDL.UpdateId_orderdispatch_transaction(retval, SelectedOrderId);

                // The secondary invoice gets the suffix T and is saved to the company code
                // CmpCode1, and only when it has items.
                ObjInvoice1.Suffix = "T";
                ObjInvoice1.blnclosing = false;
                // By this point the main invoice and the dispatch link are already written, so a 0
                // returned below does not undo them.
                if (ObjInvoice1.InvoiceItemDetail1.Count > 0)
                {
                    ObjInvoice1.SaveFlag = "New";
                    ObjInvoice1.WhereCondition = "";
                    if (Program.ObjInvoiceDL.Save_Another(ObjInvoice1, Program.oGlobal.CmpCode1) == 9)
                        retval = 9;
                }
                // A value of 9 is read as a duplicate number. It comes from Save_Another when a
                // secondary invoice was saved.
                if (retval == 9)
                {
                    Message = "Bill No " + invno.ToString() + "   Already Exists " + System.Environment.NewLine;
                    MessageBox.Show(Message, "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return 0;
                }

                // Any return from Save_Another other than 9 is ignored, so the main invoice id is
                // returned.
                return retval;
            }
            catch (Exception ex)
            {
                // An exception anywhere is shown, logged, and reported to the caller as 0.
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                return 0;
            }
        }


        #region Set_DataObject_Invoice
        //Set Data To Object class
        public void Set_DataObject_Invoice_1(ref ABM6_Invoice.Defination.Invoice ObjInvoice1, int i)
        {
            try
            {


                // Copies header values from the form controls and customer values from grid row i
                // into the passed invoice. Most grid fields are set only when their cell is
                // non-blank, so otherwise the object keeps its earlier values; an exception is
                // shown and logged, and the rest of the assignments are skipped, leaving the
                // object partly filled.
                ObjInvoice1.EntryDate = DateTime.Now;
                ObjInvoice1.ModifiedDate = DateTime.Now;

                // Taking the date part of the picker value drops the time part.
                ObjInvoice1.Date = dtpDate.Value.Date;
                ObjInvoice1.ChallanDate = dtpDate.Value.Date;
                ObjInvoice1.LRDate = dtpDate.Value.Date;

                ObjInvoice1.OrderDate = dtpDate.Value.Date;
                ObjInvoice1.Time = dtpTime.Value;
                ObjInvoice1.UserId = Program.UserId;
                ObjInvoice1.Year = Program.CurrentYear;

                // Each combo box must have a selected value that parses as an integer.
                ObjInvoice1.TaxTypeId = Int32.Parse(cmbtaxtype.SelectedValue.ToString());
                ObjInvoice1.InvoiceTypeId = Int32.Parse(cmbInvType.SelectedValue.ToString());
                ObjInvoice1.SalesAccId = Int32.Parse(cmbSales.SelectedValue.ToString());
                ObjInvoice1.OrderNo = txtInvoiceNo.Text.ToString();
                ObjInvoice1.OrderId = SelectedOrderId;

                ObjInvoice1.Suffix = txtSuffix.Text.ToString();
                ObjInvoice1.Prefix = txtPrefix.Text;
                if (dataGridView1["CustId", i].Value != null && dataGridView1["CustId", i].Value.ToString().Trim() != "")
                    ObjInvoice1.CustomerId = Convert.ToInt32(dataGridView1["CustId", i].Value.ToString());


                ObjInvoice1.CustomerAdd = dataGridView1["PrintingAddress", i].Value.ToString();
                ObjInvoice1.GSTNo = dataGridView1["CGSTNo", i].Value.ToString();


                // The number is taken only when InvNo is set, and thousands separators are removed
                // first, so "1,205" becomes 1205.
                if (dataGridView1["InvNo", i].Value != null && dataGridView1["InvNo", i].Value.ToString().Trim() != "")
                {

                    string s = dataGridView1["InvNo", i].Value.ToString();
                    if (s.Contains(","))
                        s = s.Replace(",", "");


                    ObjInvoice1.InvNo = Convert.ToInt32(s);
                    ObjInvoice1.InvoiceNumber = dataGridView1["InvoiceNo", i].Value.ToString();
                    ObjInvoice1.StrInvNo = dataGridView1["strInvNo", i].Value.ToString();
                    // The challan and bale numbers reuse the invoice number text.
                    ObjInvoice1.ChallanNo = ObjInvoice1.InvoiceNumber;
                    ObjInvoice1.BaleNo = ObjInvoice1.InvoiceNumber;

                }

                if (dataGridView1["HasteId", i].Value != null && dataGridView1["HasteId", i].Value.ToString().Trim() != "")
                    ObjInvoice1.HasteId = Convert.ToInt32(dataGridView1["HasteId", i].Value.ToString());

                if (dataGridView1["TransportId", i].Value != null && dataGridView1["TransportId", i].Value.ToString().Trim() != "")
                {
                    ObjInvoice1.TransportId = Convert.ToInt32(dataGridView1["TransportId", i].Value.ToString());
                    ObjInvoice1.TransportName = dataGridView1["Transport", i].Value.ToString();

                }
                if (dataGridView1["AgentId", i].Value != null && dataGridView1["AgentId", i].Value.ToString().Trim() != "")
                    ObjInvoice1.AgentId = Convert.ToInt32(dataGridView1["AgentId", i].Value.ToString());
                if (dataGridView1["AgentComm", i].Value != null && dataGridView1["AgentComm", i].Value.ToString().Trim() != "")
                    ObjInvoice1.AgentCommPer = Convert.ToDouble(dataGridView1["AgentComm", i].Value.ToString());


                if (dataGridView1["PymtDays", i].Value != null && dataGridView1["PymtDays", i].Value.ToString().Trim() != "")
                    ObjInvoice1.PymtDays = Convert.ToInt32(dataGridView1["PymtDays", i].Value.ToString());
                if (dataGridView1["Discount", i].Value != null && dataGridView1["Discount", i].Value.ToString().Trim() != "")
                    ObjInvoice1.DiscPer = Convert.ToDouble(dataGridView1["Discount", i].Value.ToString());

                if (dataGridView1["Distance", i].Value != null && dataGridView1["Distance", i].Value.ToString().Trim() != "")
                    ObjInvoice1.Distance = Convert.ToInt32(dataGridView1["Distance", i].Value.ToString());

                // The bale count is read from the total row (i + 1) and written to the parameter.
                if (dataGridView1["Remarks1", i + 1].Value != null && dataGridView1["Remarks1", i + 1].Value.ToString().Trim() != "")
                    ObjInvoice1.NoOFBale = Int32.Parse(dataGridView1["Remarks1", i + 1].Value.ToString());


                string s1 = "";
                double tcsper = 0;
                if (dataGridView1["TCSFlag", i].Value != null && dataGridView1["TCSFlag", i].Value.ToString().Trim() != "")
                {
                    s1 = dataGridView1["TCSFlag", i].Value.ToString();
                    if (s1 == "Y")
                    {
                        if (dataGridView1["TCSPer", i].Value != null && dataGridView1["TCSPer", i].Value.ToString().Trim() != "")
                            tcsper = Convert.ToDouble(dataGridView1["TCSPer", i].Value.ToString());
                    }
                }

                // Only the exact text "Cash Sale" gives a cash invoice; every other choice,
                // including none, gives credit.
                if (cmbCashCredit.Text == "Cash Sale")
                    ObjInvoice1.CashCredit = "Cash";
                else
                    ObjInvoice1.CashCredit = "Credit";

                // The remaining fields get fixed values for every invoice built here.
                ObjInvoice1.AddInStock = "T";

                string pstatecode = "24";
                if (dataGridView1["GStateCode", i].Value != null && dataGridView1["GStateCode", i].Value.ToString().Trim() != "")
                    pstatecode = dataGridView1["GStateCode", i].Value.ToString();


                ObjInvoice1.Remarks3 = "Registered";
                ObjInvoice1.TransMode = "Road";

                ObjInvoice1.vehicleType = "Regular";


                ObjInvoice1.Cleared = "F";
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
