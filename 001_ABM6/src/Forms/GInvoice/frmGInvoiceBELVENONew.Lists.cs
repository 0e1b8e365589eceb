/*
 * Partial form code that fills and drives the invoice entry grid and header fields. Fillgv loads
 * the lines of a saved invoice into the grid. Fill_DirectData_FromChallan builds a new invoice
 * from challans: header fields come from the first challan and the lines from the challan
 * transactions, with GST columns worked out afterwards. AddColumns rebuilds the grid layout and
 * must run before either fill, since both insert rows after a hidden row 0 that it creates.
 * Selecting a customer pulls account details and TCS settings into the form, and the Add button
 * gets more lines from a pending-roll dialog. Each method catches its own exceptions, shows the
 * message and writes it to the exception log.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Reflection;
using ClassLibrary1;
using Weldano;
using ObbeNix;
using ABM_6.Forms.Invoice;
using ABM6_Invoice.Defination;
using ABM6_Invoice.DataLayer;
using ABM6_Reports;
using ABM6_Account.Defination;
using ABM6_Account.DataLayer;
using ABM6_Item.Defination;
using ABM6_Item.DataLayer;
using ABM6_Reference.Defination;
using ABM6_Reference.DataLayer;
using ABM6_Voucher.Defination;
using ABM6_Voucher.DataLayer;
using ABM6_Challan.DataLayer;
using ABM6_Challan.Defination;
using ABM6_Challan;

namespace ABM_6.Forms.GInvoice {

    public partial class frmGInvoiceBELVENONew : Form {

        #region *Function

        /// <summary>
        /// Reads the saved transaction lines for invoice Id and writes one grid row per line,
        /// mapping each field to a fixed column index. Several values go to two columns: pieces go
        /// to 12 and 28, and metres go to 9 and 29. Column 1 receives the invoice Id itself, not a
        /// customer id. The objI parameter is not read here.
        /// </summary>
        public void Fillgv(long Id, ABM6_Invoice.Defination.Invoice objI)
        {
            try
            {
               
                List<InvoiceTransaction> lstTran = new List<InvoiceTransaction>();
                lstTran = Program.ObjInvoiceDL.Read_Transaction_BELVENO(Id);
                // The flag is cleared before rows are written, just as AddColumns clears it while
                // it rebuilds the grid.
                blnGridChanged = false;

                for (int i = 0; i < lstTran.Count; i++)
                {
                    // Rows go in at index i + 1 because row 0 is the row that AddColumns hides, so
                    // the first transaction lands in row 1. Column 0 gets a 1-based serial number,
                    // for example 1, 2, 3 for three lines.
                    dataGridView1.Rows.Insert(i + 1, 1);
                    dataGridView1[0, i + 1].Value = i + 1;
                    dataGridView1[1, i + 1].Value = Id;
                    dataGridView1[2, i + 1].Value = lstTran[i].GroupNo;
                    dataGridView1[3, i + 1].Value = lstTran[i].GrpName;
                    dataGridView1[4, i + 1].Value = lstTran[i].ItemId__IT_ItemId.ToString();
                    dataGridView1[5, i + 1].Value = lstTran[i].ItemName.ToString();
                    // Column 10 is set to the literal "I" on every loaded row, and the challan
                    // fill does the same.
                    dataGridView1[10, i + 1].Value = "I";
                    dataGridView1[7, i + 1].Value = lstTran[i].Desc1__IT_Desc1;
                    dataGridView1[8, i + 1].Value = lstTran[i].Desc3__IT_Desc3;
                    dataGridView1[9, i + 1].Value = Convert.ToDouble(lstTran[i].Mtrs__IT_Mtrs.ToString());
                    dataGridView1[11, i + 1].Value = lstTran[i].Desc4__IT_Desc4;
                    dataGridView1[12, i + 1].Value = Convert.ToDouble(lstTran[i].Pcs__IT_Pcs.ToString());
                    dataGridView1[13, i + 1].Value = lstTran[i].Extra3__IT_Extra3.ToString();
                    dataGridView1[14, i + 1].Value = lstTran[i].Extra4__IT_Extra4.ToString();
                    dataGridView1[16, i + 1].Value = Convert.ToDouble(lstTran[i].PTS__IT_PTS.ToString());
                    dataGridView1[17, i + 1].Value = Convert.ToDouble(lstTran[i].PTR__IT_PTR.ToString());
                    dataGridView1[18, i + 1].Value = Convert.ToDouble(lstTran[i].Packing__IT_Packing.ToString());
                    // Formatting the date as a short date string and parsing it back drops the
                    // time of day, and both steps use the current culture.
                    dataGridView1[19, i + 1].Value = Convert.ToDateTime(lstTran[i].MfgDate__IT_MfgDate.ToShortDateString());
                    dataGridView1[20, i + 1].Value = lstTran[i].Extra1__IT_Extra1;
                    dataGridView1[21, i + 1].Value = lstTran[i].Flag__IT_Flag;
                    dataGridView1[22, i + 1].Value = lstTran[i].RefId__IT_refId;
                    dataGridView1[25, i + 1].Value = lstTran[i].RefType__IT_RefType;
                    dataGridView1[33, i + 1].Value = Convert.ToDouble(lstTran[i].InvQty__IT_InvQty.ToString());
                    dataGridView1[28, i + 1].Value = Convert.ToDouble(lstTran[i].Pcs__IT_Pcs.ToString());
                    dataGridView1[29, i + 1].Value = Convert.ToDouble(lstTran[i].Mtrs__IT_Mtrs.ToString());
                    dataGridView1[31, i + 1].Value = lstTran[i].RateType__IT_RateType.ToString();
                    dataGridView1[32, i + 1].Value = lstTran[i].InvQty__IT_InvQty.ToString();
                    dataGridView1[32, i + 1].Value = lstTran[i].StockQty__IT_StockQty.ToString();
                    dataGridView1[34, i + 1].Value = lstTran[i].Rate__IT_Rate.ToString();
                    dataGridView1[35, i + 1].Value = lstTran[i].Total1__IT_Total1.ToString();
                    dataGridView1[36, i + 1].Value = lstTran[i].HSNCode;
                    dataGridView1[37, i + 1].Value = lstTran[i].HSNId__IT_HSNId;
                    dataGridView1[40, i + 1].Value = lstTran[i].Remark4__IT_Remark4.ToString();
                    dataGridView1[41, i + 1].Value = lstTran[i].DiscPer__IT_DisPer.ToString();
                    dataGridView1[42, i + 1].Value = lstTran[i].DisAmt__IT_DisAmt.ToString();
                    dataGridView1[45, i + 1].Value = lstTran[i].TaxablAmt__IT_TaxablAmt.ToString();
                    dataGridView1[46, i + 1].Value = lstTran[i].CGSTPer__IT_CGSTPer.ToString();
                    dataGridView1[47, i + 1].Value = lstTran[i].CGSTAmt__IT_CGSTAmt.ToString();
                    dataGridView1[48, i + 1].Value = lstTran[i].SGSTPer__IT_SGSTPer.ToString();
                    dataGridView1[49, i + 1].Value = lstTran[i].SGSTAmt__IT_SGSTAmt.ToString();
                    dataGridView1[50, i + 1].Value = lstTran[i].IGSTPer__IT_IGSTPer.ToString();
                    dataGridView1[51, i + 1].Value = lstTran[i].IGSTAmt__IT_IGSTAmt.ToString();
                    dataGridView1[52, i + 1].Value = lstTran[i].TotalGST__IT_TotalGST.ToString();
                    dataGridView1[55, i + 1].Value = lstTran[i].SubTotal__IT_SubTotal.ToString();

                    // Because each insert goes at i + 1, any rows that sat below row 0 before the
                    // loop are pushed down and stay at the end. So the last row read here is such
                    // a trailing row when one exists, and otherwise the newest inserted row. The
                    // text box is overwritten on every pass, so only the value after the last line
                    // counts. A null cell in column 55 throws and ends the fill in the catch.
                    int J = dataGridView1.Rows.Count; 
                    txtTotal.Text = dataGridView1[55, (J - 1)].Value.ToString();
                   
                }
            }
            catch (Exception e)
            {
                // The same pattern appears in every catch here: form name, method name, exception
                // message and source are joined into one string, shown to the user and then
                // written to the exception log.
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + e.Message + " Source : " + e.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Filters typed characters for a numeric text box. Digits 0 to 9 (codes 48 to 57) and
        /// backspace (8) always pass. A decimal point (46) passes only while the box has no '.'
        /// yet, so typing '.' into "12.5" is rejected while typing '3' is accepted. Every other
        /// key, including a minus sign, is marked handled and so dropped. Only keystrokes are
        /// checked, not pasted text. The box is passed by ref but never reassigned.
        /// </summary>
        public void KeyPressValidation(ref TextBox t, KeyPressEventArgs e)
        {
            try
            {
                // The test looks at the whole current text, so it ignores the caret position and
                // any selected text.
                if (((System.String)t.Text).Contains('.'))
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
            catch (Exception e1)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + e1.Message + " Source : " + e1.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        public void Fill_PrintPreview_CheckBox()
        {
            try
            {
                // PrintPreview falls back to "T" when the key is missing, so preview starts
                // checked by default.
                var strPP = INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesGInvoiceNew", "PrintPreview", "T");
                var strDsgn = INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesGInvoiceNew", "DesignVisible", "");
                // Only "T" and "F" change the checkbox, and any other stored value leaves it in
                // whatever state it already had.
                if (strPP == "T")
                {
                    chkPrintPreview.Checked = true;
                }
                else if (strPP == "F")
                {
                    chkPrintPreview.Checked = false;
                }
            }
            catch (Exception e)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + e.Message + " Source : " + e.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Fills the invoice header and grid from one or more challans for Id. Header values come
        /// from the first record returned, so an empty result throws at lstChallan[0] and is caught
        /// before anything is shown. The grid lines are read for the form's strChallanId field
        /// rather than for Id, so that field must already be set. All GST columns are computed once
        /// after every line is written.
        /// </summary>
        public void Fill_DirectData_FromChallan(String Id)
        {
            try
            {
                List<ABM6_Challan.Defination.Challan> lstChallan = new List<ABM6_Challan.Defination.Challan>();
                ABM6_Challan.Defination.Challan Obj = new ABM6_Challan.Defination.Challan();

                // With custmoreFlag set to "T" the customer picker is disabled, so the customer
                // taken from the challan cannot be changed. A missing key defaults to "F", which
                // keeps it enabled.
                var str2306 = INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesGInvoiceNew", "custmoreFlag", "F");
                if (str2306 == "T")
                {
                    alstcustomerNew.Enabled = false;
                }
                else
                {
                    alstcustomerNew.Enabled = true;
                }

                lstChallan = ObjChallanDL.Read_ChallanForInvoice(Id);
                Obj = lstChallan[0];

                string str = "";
                string strB = "";
                // Challan and bale numbers of every record are joined with commas. For example,
                // challans 101 and 102 build "101,102," and the trailing comma is removed just
                // below.
                for (int L = 0; L < lstChallan.Count; L++)
                {
                    str = str + lstChallan[L].InvoiceNumber__IM_InvoiceNo + ",";
                    strB = strB + lstChallan[L].BaleNo__IM_BaleNo + ",";
                }
                if (str.Length > 0)
                {
                    str = str.Substring(0, str.Length - 1);
                }
                if (strB.Length > 0)
                {
                    strB = strB.Substring(0, strB.Length - 1);
                }
                txtChallanNo.Text = str.ToString();
                txtBaleNo.Text = strB.ToString();

                // Ids are parsed from their string form, so a value that is not an integer throws
                // FormatException.
                alstcustomerNew.SelId = int.Parse(Obj.CustomerId__IM_CustId.ToString());
                alstcustomerNew.SelText = Obj.CustName.ToString();
                txtLrNo.Text = Obj.LRNo__IM_LRNo.ToString();
                txtOrderNo.Text = Obj.OrderNo__IM_OrderNo.ToString();
                txtNoOfBales.Text = Obj.NoOFBale__IM_NoOfBale.ToString();
                // The invoice date and the challan date are both set to the first challan's date.
                dtpDate.Value = Obj.Date__IM_Date;
                dtpChallanDate.Value = Obj.Date__IM_Date;
                dtpLrDate.Value = Obj.LRDate__IM_LRDate;
                alstAgent.SelId = int.Parse(Obj.AgentId__IM_AgentId.ToString());
                alstAgent.SelText = Obj.AgentName.ToString();
                alstHaste.SelId = Obj.HasteId__IM_HasteId;
                alstHaste.SelText = Obj.HasteName;
                txtTransport.Text = Obj.TransportName__IM_Transport.ToString();
                alstDelivery.SelText = Obj.DeliveryAt__IM_DeliveryAt.ToString();
                txtRemarks.Text = Obj.Remarks1__IM_Remarks1;

                ABM6_Item.ItemGroup ObjG = new ABM6_Item.ItemGroup();
                ABM6_Item.Item ObjI = new ABM6_Item.Item();

                List<ChallanTransaction> lstTran = new List<ChallanTransaction>();

                // Each line returned here becomes one grid row, placed after hidden row 0 in the
                // same way Fillgv places its rows.
                lstTran = ObjChallanDL.Read_Transaction_Data_ForInvoice(strChallanId);

                int Id1 = 0;
                int GroupNo = 0;

                for (int i = 0; i < lstTran.Count; i++)
                {

                    dataGridView1.Rows.Insert(i + 1, 1);
                    dataGridView1[0, i + 1].Value = i + 1;

                    // The challan line has no group data, so the item record is read for each line
                    // to get its group number and name. That means one ReadItem call per row.
                    Id1 = System.Convert.ToInt32(lstTran[i].ItemId__IT_ItemId.ToString());
                    ObjI = ABM_6.Program.ObjItemDL.ReadItem(Id1);
                    GroupNo = System.Convert.ToInt32(((ABM6_Item.baseItem)ObjI).GroupNo__IM_GrpNo.ToString());


                    // On this path column 1 holds the selected customer's id, whereas Fillgv
                    // writes the invoice Id there.
                    dataGridView1[1, i + 1].Value = alstcustomerNew.SelId;
                    dataGridView1[2, i + 1].Value = GroupNo;
                    dataGridView1[3, i + 1].Value = ((ABM6_Item.baseItem)ObjI).GroupName;
                    dataGridView1[4, i + 1].Value = lstTran[i].ItemId__IT_ItemId.ToString();
                    dataGridView1[5, i + 1].Value = lstTran[i].ItemName.ToString();
                    dataGridView1[10, i + 1].Value = "I";

                    dataGridView1[6, i + 1].Value = lstTran[i].Desc1__IT_Desc1;
                    dataGridView1[7, i + 1].Value = lstTran[i].Desc2__IT_Desc2;
                    dataGridView1[8, i + 1].Value = lstTran[i].Desc3__IT_Desc3;
                    dataGridView1[31, i + 1].Value = lstTran[i].RateType__IT_RateType.ToString();
                    dataGridView1[21, i + 1].Value = lstTran[i].Desc3__IT_Desc3.ToString();
                    dataGridView1[23, i + 1].Value = lstTran[i].Desc4__IT_Desc4;
                    dataGridView1[22, i + 1].Value = lstTran[i].Remark2__IT_Remark2.ToString();
                    dataGridView1[33, i + 1].Value = Convert.ToDouble(lstTran[i].Pcs__IT_Pcs.ToString());
                    dataGridView1[28, i + 1].Value = Convert.ToDouble(lstTran[i].Pcs__IT_Pcs.ToString());
                    dataGridView1[29, i + 1].Value = Convert.ToDouble(lstTran[i].Cut__IT_Cut.ToString());
                    dataGridView1[32, i + 1].Value = lstTran[i].StockQty__IT_StockQty.ToString();
                    dataGridView1[33, i + 1].Value = lstTran[i].Pcs__IT_Pcs.ToString();
                    dataGridView1[34, i + 1].Value = lstTran[i].Rate__IT_Rate.ToString();
                    dataGridView1[35, i + 1].Value = lstTran[i].SubTotal__IT_SubTotal.ToString();
                }

                // GST figures are computed over the whole grid in one pass, after all lines are
                // written and before column 55 of the last row is read into txtTotal.
                AmiGridView.InvoiceGridCalculate_GST(ref dataGridView1);

                int J = dataGridView1.Rows.Count;
                
                txtTotal.Text = dataGridView1[55, (J - 1)].Value.ToString();

            }
            catch (Exception e)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + e.Message + " Source : " + e.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        #endregion

        #region *Events
        /// <summary>
        /// On load the form writes a start entry to the log, applies the theme, applies the current
        /// user's rights to its controls, puts focus on the customer picker and writes an end
        /// entry.
        /// </summary>
        private void frmGInvoiceBELVENONew_Load(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteFormLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                AmiTheme2016.ApplyTheme(this);

                Program.oGlobal.UserStatus(this, Program.LstUserRights);
                alstcustomerNew.Focus();
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   End.");

            }
            catch (Exception e1)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + e1.Message + " Source : " + e1.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        private void alstcustomerNew_ShowList()
        {
            try
            {
                // The popup opens 30 pixels to the right of the picker's own position and is 500
                // by 500.
                alstcustomerNew.X_Axis = alstcustomerNew.Location.X + 30;
                alstcustomerNew.Y_Axis = alstcustomerNew.Location.Y;
                alstcustomerNew.W_Width = 500;
                alstcustomerNew.H_Height = 500;
            }
            catch (Exception e1)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + e1.Message + " Source : " + e1.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Runs when a customer is chosen and fills agent, transport, city, address, GST, credit,
        /// balance, turnover and TCS fields from that account's data table. The customer id is
        /// first stored globally. The TCS combo is reset to its second item, so that combo must
        /// hold at least two items. A zero or negative id stops after these two steps. The code
        /// assumes the table has at least one row, and an empty table throws and is caught.
        /// </summary>
        private void alstcustomerNew_SelIndexChanged()
        {
            try
            {
                Program.oGlobal.SelectedCustomerId = alstcustomerNew.SelId;
                cmbtcs.Text = cmbtcs.Items[1].ToString();
                string strList = alstcustomerNew.SelText;
                long accid = alstcustomerNew.SelId;
                if (accid > 0)
                {
                    DataTable dt = new DataTable();
                    Program.ObjAccountDL.ReadAccountNew_salesamt_DataTable(alstcustomerNew.SelId, ref dt, "I");
                    // The agent is copied only when AD_AgentId1 is non-empty. Transport has no
                    // such check, so an empty AD_TransportId makes int.Parse throw and skips every
                    // later field.
                    if ((dt.Rows[0]["AD_AgentId1"] != null) && ((dt.Rows[0]["AD_AgentId1"].ToString() != "")))
                    {
                        alstAgent.SelId = int.Parse(dt.Rows[0]["AD_AgentId1"].ToString());
                        alstAgent.SelText = dt.Rows[0]["SubAgent"].ToString();
                    }
                    alstTransport.SelId = int.Parse(dt.Rows[0]["AD_TransportId"].ToString());
                    alstTransport.SelText = dt.Rows[0]["TransportName"].ToString();
                    txtTransport.Text = dt.Rows[0]["AD_Transport"].ToString();
                    txtCity.Text = dt.Rows[0]["AD_City"].ToString();
                    string comp = "";
                    if ((dt.Rows[0]["AD_Address2"] != null) && ((dt.Rows[0]["AD_Address2"].ToString() != "")))
                    {
                       comp = dt.Rows[0]["AD_Address2"].ToString();
                    }
                    // comp with , so remove 
                    if (comp != "")
                    {

                        string letter = comp.Substring(comp.Length - 1, 1);
                        if (letter == ",")
                        {
                            comp = comp.Remove(comp.Length-1);
                        }

                        txtcomplex.Text = comp.ToString();
                        
                    }
                    if ((dt.Rows[0]["AD_GStateCode"] != null) && ((dt.Rows[0]["AD_GStateCode"].ToString() != "")))
                    {
                        txtGStateCode.Text = dt.Rows[0]["AD_GStateCode"].ToString();
                    }
                    else
                    {
                        txtGStateCode.Text = "";
                    }
                    if ((dt.Rows[0]["AD_GSTType"] != null) && ((dt.Rows[0]["AD_GSTType"].ToString() != "")))
                    {
                        cmbRegisterd.Text = dt.Rows[0]["AD_GSTType"].ToString();
                    }

                    // An account with no GST state code disables Add and Save and returns early.
                    // Credit days, closing balance, turnover and TCS are then left as they were
                    // from the previous customer.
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
                    if ((dt.Rows[0]["AD_CreditDays"] != null) && ((dt.Rows[0]["AD_CreditDays"].ToString() != "")))
                    {
                        txtpymtdays.Text = dt.Rows[0]["AD_CreditDays"].ToString();
                    }
                    double Dis = 0.0;
                    if ((dt.Rows[0]["AD_Discount"] != null) && ((dt.Rows[0]["AD_Discount"].ToString() != "")))
                    {
                        Dis = System.Convert.ToDouble(dt.Rows[0]["AD_Discount"].ToString());
                    }
                    System.DateTime dt1 = dtpDate.Value;

                    // Closing amount and sign are shown joined by a space. When AB_Closing is
                    // empty this gives "0 " with an empty sign.
                    double Closing = 0.0;
                    string Sign = "";
                    if ((dt.Rows[0]["AB_Closing"] != null) && ((dt.Rows[0]["AB_Closing"].ToString() != "")))
                    {
                        Closing = System.Convert.ToDouble(dt.Rows[0]["AB_Closing"].ToString());
                        Sign = dt.Rows[0]["AB_ClosingSign"].ToString();
                    }
                    txtCustClosing.Text = Closing.ToString() + " " + Sign;

                    // salesamt is converted without an empty check, so a null or blank value
                    // throws here. The 5000000 comparison only picks the label colour, red at or
                    // above it and blue below.
                    double TotalLimit = System.Convert.ToDouble(dt.Rows[0]["salesamt"].ToString());
                    if (TotalLimit >= 5000000)
                    {
                        lblCustomerTurnover.ForeColor = Color.Red;
                    }
                    else
                    {
                        lblCustomerTurnover.ForeColor = Color.Blue;
                    }

                    lblCustomerTurnover.Text = TotalLimit.ToString();

                    if (Program.oGlobal.TcsApply == "T")
                    {
                        // TCS percent is resolved in three steps: first the customer's own
                        // AD_TCSPer, then, if that is 0, the AD_TCSPer of the configured TCS
                        // account, and if that is still 0 the global default TcsPer.
                        TcsPer = System.Convert.ToDouble(dt.Rows[0]["AD_TCSPer"].ToString());
                        if (TcsPer == 0)
                        {
                            DataTable dtTcs = new DataTable();
                            Program.ObjAccountDL.ReadAccountNew_AccountDetail_DataTable(Program.oGlobal.TCSAcc, ref dtTcs, "I");
                            if (dtTcs.Rows.Count > 0)
                            {
                                TcsPer = System.Convert.ToDouble(dtTcs.Rows[0]["AD_TCSPer"].ToString());
                            }
                        }
                        if (TcsPer == 0)
                        {
                            TcsPer = Program.oGlobal.TcsPer;
                        }
                        if (dt.Rows[0]["AD_TCSFlag"].ToString() == "Y")
                        {
                            cmbtcs.Text = "Yes";
                        }
                        else
                        {
                            cmbtcs.Text = "No";
                        }
                        // A prompt to turn TCS on appears only for a new invoice whose customer is
                        // flagged "No" and whose sales total is at or above the same threshold
                        // used for the label colour. Answering No keeps "No".
                        if ((cmbtcs.Text == "No") && (SaveFlag == "New"))
                        {
                            if (TotalLimit >= 5000000)
                            {
                                string msg = "Total sales in " + Program.CurrentYear + " : " + TotalLimit + " " + Environment.NewLine + " Do you want to apply TCS on this bill ? ";

                                if (MessageBox.Show(msg, "Message", MessageBoxButtons.YesNo, MessageBoxIcon.Error) == DialogResult.Yes)
                                {
                                    cmbtcs.Text = "Yes";
                                }
                            }
                        }
                        // set_tcsper is called only inside the TcsApply branch, after both TcsPer
                        // and the TCS combo have their final values.
                        set_tcsper();
                    }
                }
            }
            catch (Exception e1)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + e1.Message + " Source : " + e1.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        private void alstDelivery_ShowList()
        {
            try
            {
                // The delivery list is rebuilt from the DeliveryAt keywords every time it opens,
                // and each keyword becomes an item holding its text and id.
                List<ABM6_Item.Keyword> lstRef = new List<ABM6_Item.Keyword>();
                lstRef = Program.ObjKeywordDL.FillList((long)Keywords.DeliveryAt);
                List<AmisysItem> lst = new List<AmisysItem>();
                for (int i = 0; i < lstRef.Count; i++)
                {
                    lst.Add(new AmisysItem(lstRef[i].KeyValue__Z_KeyValue, lstRef[i].Id__Z_Id));
                }
                alstDelivery.Items = lst;
            }
            catch (Exception e1)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + e1.Message + " Source : " + e1.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        private void alstAgent_ShowList()
        {
            try
            {
                // The popup is placed relative to the gbWork group box rather than the picker. Its
                // items are reloaded from the agent account group each time it opens.
                alstAgent.X_Axis = gbWork.Location.X + 650;
                alstAgent.Y_Axis = gbWork.Location.Y - 10;
                alstAgent.W_Width = 300;
                alstAgent.H_Height = 350;
                alstAgent.Items = Program.ObjAccountDL.GetAccountListByGroupNo(Program.oGlobal.GrpAgent.ToString());
            }
            catch (Exception e1)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + e1.Message + " Source : " + e1.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Reloads the item group combo and preselects the group whose id equals the global
        /// ItemGroup. Items[i] is the item just added in the same pass, because items are added in
        /// list order. When ItemGroup is 0 the first group is chosen. A nonzero ItemGroup that
        /// matches no group gets no text set by this method.
        /// </summary>
        public void Fill_ComboItemGrp()
        {
            try
            {
                List<ABM6_Item.ItemGroup> lstItem = new List<ABM6_Item.ItemGroup>();
                lstItem = Program.ObjItemDL.ComboItemGroup();
                cmbGroup.Items.Clear();
                if (lstItem.Count > 0)
                {

                    for (int i = 0; i < lstItem.Count; i++)
                    {
                        cmbGroup.Items.Add(new AmisysItem(lstItem[i].Name__IM_ItemName.ToString(), lstItem[i].Id__IM_ItemId));

                        if (lstItem[i].Id__IM_ItemId == Program.oGlobal.ItemGroup)
                        {
                            cmbGroup.Text = cmbGroup.Items[i].ToString();
                        }

                    }
                    if (Program.oGlobal.ItemGroup == 0)
                    {
                        cmbGroup.Text = cmbGroup.Items[0].ToString();
                    }
                }
            }
            catch (Exception e1)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + e1.Message + " Source : " + e1.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Rebuilds the grid from the "SalesGInvoiceNew" layout. The later steps assume that layout
        /// leaves at least two rows. Row 0 is hidden, and it is the row both fill methods insert
        /// after. The first cell of the second-to-last row is replaced by a checked checkbox cell.
        /// If fewer than two rows exist, the indexing throws, the catch runs, and blnGridChanged
        /// stays false.
        /// </summary>
        public  void AddColumns()
        {
            try
            {
                blnGridChanged = false;
                dataGridView1.Rows.Clear();
                dataGridView1.Columns.Clear();
                dataGridView1.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
                dataGridView1.AllowUserToAddRows = false;
                AmiGridView.SetGridViewInvoice("SalesGInvoiceNew", ref dataGridView1);
                dataGridView1.Rows[0].Visible = false;
                DataGridViewCheckBoxCell chk = new DataGridViewCheckBoxCell();
                dataGridView1.Rows[dataGridView1.Rows.Count - 2].Cells[0] = chk;
                dataGridView1[0, dataGridView1.Rows.Count - 2].Value = true;

                // The flag is set back to true only after the layout and checkbox are in place, so
                // nothing between the two assignments sees it true.
                blnGridChanged = true;
            }
            catch (Exception e1)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + e1.Message + " Source : " + e1.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        public void Duplicate_ItemEntry()
        {
            try
            {
                DialogResult result = MessageBox.Show("Do You want to allow Duplicate Item ", " ",
                    MessageBoxButtons.YesNo, MessageBoxIcon.Question);

                if (result == DialogResult.Yes)
                {
                }
                else
                {
                    return;
                }
            }
            catch (Exception e1)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + e1.Message + " Source : " + e1.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        private void btnAdd_Click(object sender, EventArgs e)
        {
            try
            {
                // An item must be chosen before the pending-roll dialog can open, and otherwise
                // focus goes back to the item picker.
                if (alstItem.SelText.ToString() == "")
                {
                    MessageBox.Show("Select First Item");
                    alstItem.Focus();
                    return;
                }

                frmPendinRoll Frm1 = new frmPendinRoll();

                Frm1.ItemId = alstItem.SelId;
                if (SaveFlag == "Edit")
                {
                    // The grid id is passed only when editing, so a new invoice leaves the
                    // dialog's GvId at whatever default it has.
                    Frm1.GvId = GvId;
                }

                // The dialog's flag is "ISR" when the sales-return box is ticked and "I"
                // otherwise.
                if (chkSalesreturn.Checked)
                {
                    Frm1.InvoiceFlag = "ISR";
                }
                else
                {
                    Frm1.InvoiceFlag = "I";
                }
                Frm1.ItemName = alstItem.SelText;
                Frm1.SaveFlag = SaveFlag;

                // Set_Existing_Value runs just before TemplstPendingInvoiceTran is handed to the
                // dialog, so the dialog receives that list as it stands after the call.
                Set_Existing_Value();
                Frm1.tempObjlstInvoiceTran = TemplstPendingInvoiceTran;
                Frm1.ShowDialog();
                // The lines the dialog returns replace lstPendingInvoiceTran and are written to
                // the grid only when CancelFlag is "N". Any other value discards them.
                if (Frm1.CancelFlag == "N")
                {

                    lstPendingInvoiceTran = Frm1.ObjlstInvoiceTran;
                    Fillgv_FromPendingRoll(lstPendingInvoiceTran);
                }
                // A form shown with ShowDialog is not disposed when it closes, so it is disposed
                // here once its results have been read.
                Frm1.Dispose();
            }
            catch (Exception e1)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + e1.Message + " Source : " + e1.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion 

    }
}
