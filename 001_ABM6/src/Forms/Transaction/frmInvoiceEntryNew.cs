/*
 * Builds a sales invoice from this form's header controls and item grid, and fills that grid back
 * from saved transaction rows. Set_DataObject copies header text, dates, charges and totals into
 * the shared ObjInvoice, then rebuilds its InvoiceItemDetail list from every grid row marked "I".
 * Fillgv does the reverse: it reads rows by id, writes them into the same column layout, and marks
 * each row "I" so a later Set_DataObject picks it up. Set_DataObject returns true to mean stop,
 * after a failed check or a caught error, and false once the object is filled. KeyPressValidation
 * filters numeric keystrokes, and Fill_PrintPreview_CheckBox sets the preview box from the company
 * INI file.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using MySql.Data.MySqlClient;
using System.Reflection;
using ABM6_Account.DataLayer;
using ABM6_Account;
using ABM6_Invoice.DataLayer;
using ABM6_Invoice.Defination;
using System.Windows.Forms.DataVisualization.Charting;
using Microsoft.Office.Interop.Excel;
using ClassLibrary1;
using CrystalDecisions.CrystalReports;
using Newtonsoft.Json;
namespace ABM_6.Forms.Transaction 
{
    public partial class frmInvoiceEntryNew : Form
    {
        public string Flag = "N";
        public string Flag2 = "N";
        public string SelectedOrderIds = "";
        public string strRateType = "";
        public string SFlag = "F";
        /// <summary>
        /// When SaveFlag is "New", Set_DataObject stamps EntryDate with the current time. Any other
        /// value keeps the EntryDate already on ObjInvoice, so an edited invoice retains its first
        /// entry time.
        /// </summary>
        public string SaveFlag = "New";
        private bool blnGridChanged = false;
        private BranchDL ObjBranchDL =new BranchDL(Program.MyCmp2, Program.oGlobal); 
        private SRAllocationDL ObjSRAllocationDL = new SRAllocationDL(Program.MyCmp2, Program.oGlobal); 
        /// <summary>
        /// Copied once from the global settings when the form is built. As a double it is a value
        /// copy, so a later change to the global does not reach this form.
        /// </summary>
        private double TcsPer = Program.oGlobal.TcsPer;
        private double Discount = 0;
        public string MasterLogString = "";
        public string TransactionLogString = "";
        private string TimeEnable = "T";
        private string TimeAutoUpdate = "F";
        private int TimeInterval = 60;
        private string TimeFormate = "24H";
        Timer timer = new Timer();
        baseAccount ObjAccount = new baseAccount();
        /// <summary>
        /// One invoice object is reused for the life of the form. Set_DataObject overwrites its
        /// fields in place, so any field it skips, such as an amount whose text box is blank, keeps
        /// the value from earlier use.
        /// </summary>
        ABM6_Invoice.Defination.Invoice ObjInvoice = new ABM6_Invoice.Defination.Invoice();
        List<string> TemplstInvoiceTran = new List<string>();
        public frmInvoiceEntryNew()
        {
            InitializeComponent();
        }
        /// <summary>
        /// Returns true when the save should not go on, either because a check failed and focus was
        /// moved to the control at fault, or because an exception was caught and reported. Returns
        /// false only after every header field and item row has been copied into ObjInvoice.
        /// </summary>
        public bool Set_DataObject()  //Set_Data_Object ku panra function 
        {
            try
            {
                Program.oGlobal.objLog.WriteLog(Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                // The bill party is checked before anything is written, so a failed check here
                // leaves ObjInvoice untouched.
                if (alstcustomerNew.SelText == "")
                {
                    MessageBox.Show("Please Select Invoice Bill Party", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    alstcustomerNew.Focus();
                    return true;
                }
                if (SaveFlag == "New")
                {
                    ObjInvoice.EntryDate__IM_EntryDate = DateTime.Now; 
                }
                ObjInvoice.ModifiedDate__IM_ModifiedDate = DateTime.Now;
                // The full value of the time picker is stored. Only its time of day is meaningful,
                // because the date comes from dtpDate below.
                ObjInvoice.Time__IM_Time = dtpTime.Value;
                ObjInvoice.UserId__IM_UserId = Program.UserId;
                ObjInvoice.Year__IM_Year = Program.CurrentYear;
                ObjInvoice.TaxTypeId__IM_TaxTypeId =10 ;
                ObjInvoice.InvoiceTypeId__IM_InvoiceTypeId = 2;
                ObjInvoice.SalesAccId__IM_SalesAccId = (int.Parse(Program.oGlobal.GSTSalesAcc.ToString()));
                // SelectedValue is read with ToString, so a sales combo with nothing selected
                // throws here and the method returns true through the catch.
                ObjInvoice.SalesDrAccId__IM_SalesDrAccId = (int.Parse(cmbSales.SelectedValue.ToString()));
                ObjInvoice.To__IM_To = txtToStation.Text.ToString();
                ObjInvoice.From__IM_From = txtFromStation.Text.ToString();
                ObjInvoice.vehicleNo__IM_vehicleNo = txtTruckNo.Text.ToString();
                ObjInvoice.DeliverdBy__IM_DeliverdBy = txtDriver.Text.ToString();
                ObjInvoice.CustomerId__IM_CustId = alstcustomerNew.SelId;
                ObjInvoice.Suffix__IM_Suffix = txtSuffix.Text.ToString();
                ObjInvoice.Prefix__IM_Prefix = txtPrefix.Text;
                // int.Parse throws on a blank or non-numeric invoice number, and the catch then
                // shows the error and returns true.
                ObjInvoice.InvNo__IM_InvNo = int.Parse(txtInvNo.Text);
                // MasterLogString builds a comma-separated trail of invoice number, invoice text,
                // challan number, address and date. For example, "12", "INV-12" and "CH5" give "12
                // ,INV-12 ,CH5 ," before the address is added. This method only ever appends to
                // the string.
                MasterLogString = MasterLogString + txtInvNo.Text.ToString() + " ,";
                ObjInvoice.InvoiceNumber__IM_InvoiceNo = txtInvoiceNo.Text;
                MasterLogString = MasterLogString + txtInvoiceNo.Text.ToString() + " ,";
                ObjInvoice.StrInvNo__IM_StrInvNo = txtStrInvNo.Text.ToString();
                ObjInvoice.ChallanNo__IM_ChallanNo = txtChallanNo.Text;
                MasterLogString = MasterLogString + txtChallanNo.Text.ToString() + " ,";
                ObjInvoice.PackedBy__IM_PackedBy = cmbHamalipaid.Text.ToString();
               
                // Only the exact text "Cash Sale" maps to "Cash". Every other combo text,
                // including an empty one, is saved as "Credit".
                if (cmbCashCredit.Text == "Cash Sale")
                {
                    ObjInvoice.CashCredit__IM_CashCredit = "Cash";
                }
                else
                {
                    ObjInvoice.CashCredit__IM_CashCredit = "Credit";
                }
                // The selected HSN id becomes the header HSN and also the default HSN for each
                // item row further down.
                ObjInvoice.HasteId__IM_HasteId = int.Parse(alstHSNCode.SelId.ToString());
             
                // This local hides the form-level ObjAccount field of another type. The account
                // detail read by customer id supplies the printing address, GST number and
                // distance saved on the invoice.
                ABM6_Account.Account ObjAccount=new ABM6_Account.Account();
                ObjAccount = Program.ObjAccountDL.Readaccount_detail(Convert.ToInt64(alstcustomerNew.SelId));

                ObjInvoice.CustomerAdd__IM_CustAdd = ObjAccount.AccDetails.PrintingAddress__AD_PrintingAddress;
                ObjInvoice.GSTNo__IM_GSTNo =ObjAccount.AccDetails.CGSTNo__AD_CGSTNo;
                ObjInvoice.Distance__IM_Distance=ObjAccount.AccDetails.Distance__AD_Distance;
             
                MasterLogString = MasterLogString + ObjInvoice.CustomerAdd__IM_CustAdd + " ,";
                if (SaveFlag == "New")
                {
                    ObjInvoice.EntryDate__IM_EntryDate = DateTime.Now; 
                }
                ObjInvoice.ModifiedDate__IM_ModifiedDate = DateTime.Now;
                // Taking only the date part drops the time of day. The time is kept separately
                // in Time__IM_Time.
                ObjInvoice.Date__IM_Date = dtpDate.Value.Date;
                MasterLogString = MasterLogString + ObjInvoice.Date__IM_Date.ToString() + " ,";
                ObjInvoice.ChallanDate__IM_ChallanDate = dtpChallanDate.Value.Date;
                // A blank payment-days box leaves PymtDays at whatever ObjInvoice already held.
                if (txtpymtdays.Text != null && txtpymtdays.Text.ToString() != "")
                {
                    ObjInvoice.PymtDays__IM_PymtDays = int.Parse(txtpymtdays.Text.ToString());

                }
                // The selected order ids are stored as one string exactly as they were built
                // elsewhere on the form.
                ObjInvoice.ChallanId__IM_ChallanIds = SelectedOrderIds;
                ObjInvoice.Remarks1__IM_Remarks1 =txtRemarks.Text     ;
                ObjInvoice.TransMode__IM_TransMode = "Road";
                ObjInvoice.vehicleType__IM_vehicleType = txtTruckType.Text.ToString();
            
                ObjInvoice.Note1__IM_Note1 = txtChasisNo.Text;
                ObjInvoice.Note2__IM_Note2 = txtEngineNo.Text;
                ObjInvoice.Note3__IM_Note3 = txtPanNo.Text;
                ObjInvoice.Remarks3__IM_Remarks3 = txtLicenseNo.Text;
                ObjInvoice.Remarks2__IM_Remarks2 = txtCtNo.Text;
                ObjInvoice.PartyId__IM_CPartyId = alstExpesne1.SelId;
                ObjInvoice.SuppPartyId__IM_SPartyId = alstExpesne2.SelId;
                // This runs before the amount boxes below are read, so those reads see whatever
                // values it leaves in them.
                SetChargesAndTotal();
                if (this.txtTruckHireChange.Text != null && this.txtTruckHireChange.Text.ToString() != "")
                {
                    ObjInvoice.TotalAmt01__IM_TotalAmt01 = Convert.ToDouble(this.txtTruckHireChange.Text.ToString());
                }
                if (this.txtCheckPost.Text != null && this.txtCheckPost.Text.ToString() != "")
                {
                    ObjInvoice.Charges01Amt__IM_Charges01Amt = Convert.ToDouble(this.txtCheckPost.Text.ToString());
                }
                if (this.txtNetLRAmt.Text != null && this.txtNetLRAmt.Text.ToString() != "")
                {
                    ObjInvoice.TotalAmt02__IM_TotalAmt02 = Convert.ToDouble(this.txtNetLRAmt.Text.ToString());
                }
                if (this.txtExpenseAmt1.Text != null && this.txtExpenseAmt1.Text.ToString() != "")
                {
                    ObjInvoice.Charges09Amt__IM_Charges09Amt = Convert.ToDouble(this.txtExpenseAmt1.Text.ToString());
                }
                if (this.txtExpenseAmt2.Text != null && this.txtExpenseAmt2.Text.ToString() != "")
                {
                    ObjInvoice.Charges10Amt__IM_Charges10Amt = Convert.ToDouble(this.txtExpenseAmt2.Text.ToString());
                }
                ObjInvoice.Charges09Desc__IM_Charges09Desc = alstExpesne1.SelText;
                ObjInvoice.Charges10Desc__IM_Charges10Desc = alstExpesne2.SelText;
                // An expense amount above zero needs its expense account to be selected. Both
                // charge amounts are already written by this point, so a stop here leaves
                // ObjInvoice partly filled.
                if (ObjInvoice.Charges09Amt__IM_Charges09Amt>0 && alstExpesne1.SelId==0)
                {
                    MessageBox.Show("Please Select Expense1 ", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    alstExpesne1.Focus();
                    return true;
                }
                if (ObjInvoice.Charges10Amt__IM_Charges10Amt > 0 && alstExpesne2.SelId == 0)
                {
                    MessageBox.Show("Please Select Expense2 ", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    alstExpesne2.Focus();
                    return true;
                }
                if (this.txtGrossAmt.Text != null && this.txtGrossAmt.Text.ToString() != "")
                {
                    ObjInvoice.TotalAmt06__IM_TotalAmt06 = Convert.ToDouble(this.txtGrossAmt.Text.ToString());
                }
               
                if (this.txtTaxableAmt.Text != null && this.txtTaxableAmt.Text.ToString() != "")
                {
                    // The taxable total is stored twice, as GTotalAmt01 and as GTaxable, and
                    // RefAmt later copies GTaxable.
                    ObjInvoice.GTotalAmt01__IM_GTotalAmt01 = Convert.ToDouble(this.txtTaxableAmt.Text.ToString());
                   
                    ObjInvoice.GTaxable__IM_GTaxable = ObjInvoice.GTotalAmt01__IM_GTotalAmt01;
                  
                }
                if (this.txtcgstAmt.Text != null && this.txtcgstAmt.Text.ToString() != "")
                {
                    ObjInvoice.GCGST__IM_GCGST = Convert.ToDouble(this.txtcgstAmt.Text.ToString());
                    
                }
                if (this.txtsgstAmt.Text != null && this.txtsgstAmt.Text.ToString() != "")
                {
                    ObjInvoice.GSGST__IM_GSGST = Convert.ToDouble(this.txtsgstAmt.Text.ToString());
                    
                }
                if (this.txtigstAmt.Text != null && this.txtigstAmt.Text.ToString() != "")
                {
                    ObjInvoice.GIGST__IM_GIGST = Convert.ToDouble(this.txtigstAmt.Text.ToString());
                    
                }
                if (this.txtNetAmt.Text != null && this.txtNetAmt.Text.ToString() != "")
                {
                    ObjInvoice.GST__IM_GST = Convert.ToDouble(this.txtNetAmt.Text.ToString());
                    
                }
                // The grand net amount takes the gross amount read from txtGrossAmt, not the value
                // of txtNetAmt, which goes into the GST field above.
                ObjInvoice.GNetAmt__IM_GNetAmt =
                                                                ObjInvoice.TotalAmt06__IM_TotalAmt06
                                                                ;
                if (this.txtRndOff.Text != null && this.txtRndOff.Text.ToString() != "")
                {
                    ObjInvoice.RoundOff__IM_RndOff = Convert.ToDouble(this.txtRndOff.Text.ToString());
                }
                // NetAmt is taken from the invoice's received amount, not from any text box on the
                // form.
                ObjInvoice.NetAmt__IM_NetAmt = ObjInvoice.ReceivedAmount;
                if (this.txtTotal.Text != null && this.txtTotal.Text.ToString() != "")
                {
                    ObjInvoice.BillAmt__IM_BillAmt = Convert.ToDouble(this.txtTotal.Text.ToString());
                }
                
                ObjInvoice.RefAmt__IM_RefAmt = ObjInvoice.GTaxable__IM_GTaxable;
                ObjInvoice.DiscPer__IM_DiscPer = 0;
                // Cleared is "F" only while the bill exceeds the amount received. For example, a
                // bill of 1000 with 400 received gives "F", and with 1000 received gives "T".
                if (ObjInvoice.BillAmt__IM_BillAmt > ObjInvoice.ReceivedAmount)
                {
                    ObjInvoice.Cleared__IM_Cleared = "F";
                }
                else
                {
                    ObjInvoice.Cleared__IM_Cleared = "T";
                }
                #region Common Transaction
               
                // The item list is emptied from the last index down, so each removal leaves the
                // indices still to be visited unchanged. The grid is then the only source for the
                // new item rows.
                int c = ObjInvoice.InvoiceItemDetail.Count;
                if (c > 0)
                {
                    for (int i = c - 1; i >= 0; i--)
                    {
                        ObjInvoice.InvoiceItemDetail.Remove(ObjInvoice.InvoiceItemDetail[i]);
                    }
                }
                TransactionLogString = ("frmInvoiceEntryNew ~ Set_DataObject Set Transaction Data   Start. ");
                Program.oGlobal.objLog.WriteLog(TransactionLogString);
                // Only rows whose column 10 holds "I" become item rows. Column 10 is read without
                // a null check, so an empty cell there throws and the catch ends the method.
                for (int i = 0; i < dataGridView1.Rows.Count; i++)
                {
                    if (dataGridView1[10, i].Value.ToString() == "I")
                    {
                        InvoiceTransaction ObjInvoiceTran = new InvoiceTransaction();
                        // SrNo is the grid row index, so the numbers can skip values where rows
                        // that are not marked "I" sit between item rows.
                        ObjInvoiceTran.SrNo__IT_SrNo = i;
                        if (dataGridView1[2, i].Value != null && dataGridView1[2, i].Value.ToString() != "")
                        {
                            ObjInvoiceTran.ChallanId__IT_ChallanId = Convert.ToInt64((dataGridView1[2, i].Value.ToString()));

                        }
                        if (dataGridView1[1, i].Value != null && dataGridView1[1, i].Value.ToString() != "")
                        {
                            ObjInvoiceTran.OrderId__IT_OrderId = Convert.ToInt64(dataGridView1[1, i].Value.ToString());

                        }
                        // This is the default HSN for the row. Column 12, when filled, replaces it
                        // further down.
                        ObjInvoiceTran.HSNId__IT_HSNId = ObjInvoice.HasteId__IM_HasteId;
                        // ItemId1 takes the challan id. When that is zero, the value is taken from
                        // column 2 of the next grid row, if there is one.
                        ObjInvoiceTran.ItemId1__IT_ItemId1 = ObjInvoiceTran.ChallanId__IT_ChallanId;
                        if (ObjInvoiceTran.ItemId1__IT_ItemId1 == 0 && i + 1 < dataGridView1.Rows.Count)
                        {
                            ObjInvoiceTran.ItemId1__IT_ItemId1 = Convert.ToInt64(dataGridView1[2, i + 1].Value.ToString());
                        }
                        if (dataGridView1[3, i].Value != null && dataGridView1[3, i].Value.ToString() != "")
                        {
                            ObjInvoiceTran.CustRefNo__IT_CustRefNo = dataGridView1[3, i].Value.ToString();
                        }
                        if (dataGridView1[5, i].Value != null && dataGridView1[5, i].Value.ToString() != "")
                        {
                            // The date is parsed from the cell text with the current culture.
                            // Fillgv writes it back with DateTime.ToString under the same culture,
                            // so the text reads back the same way.
                            ObjInvoiceTran.MfgDate__IT_MfgDate = Convert.ToDateTime(dataGridView1[5, i].Value.ToString());
                        }
                        if (dataGridView1[4, i].Value != null && dataGridView1[4, i].Value.ToString() != "")
                        {
                            ObjInvoiceTran.Godown__IT_Godown = dataGridView1[4, i].Value.ToString();
                        }
                        // Unit text in column 7 is read only when column 6 has a unit id, so a row
                        // without an id keeps an empty unit.
                        if (dataGridView1[6, i].Value != null && dataGridView1[6, i].Value.ToString() != "")
                        {
                            ObjInvoiceTran.UnitId__IT_UnitId = Convert.ToInt32(dataGridView1[6, i].Value.ToString());
                            ObjInvoiceTran.Unit = dataGridView1[7, i].Value.ToString();
                        }
                        // Columns 8, 9 and 15 are read without a blank check, so each "I" row
                        // needs non-null values there. Column 15 holds the row type that Fillgv
                        // uses to choose which columns to show.
                        ObjInvoiceTran.Extra3__IT_Extra3 = dataGridView1[8, i].Value.ToString();
                        ObjInvoiceTran.Extra4__IT_Extra4 = dataGridView1[9, i].Value.ToString();
                        ObjInvoiceTran.Extra2__IT_Extra2 = dataGridView1[15, i].Value.ToString();
                        if (dataGridView1[14, i].Value != null && dataGridView1[14, i].Value.ToString() != "")
                        {
                            ObjInvoiceTran.Remark4__IT_Remark4 = dataGridView1[14, i].Value.ToString();
                        }
                        if (dataGridView1[36, i].Value != null && dataGridView1[36, i].Value.ToString() != "")
                        {
                            ObjInvoiceTran.Desc3__IT_Desc3 = dataGridView1[36, i].Value.ToString();
                        }
                        if (dataGridView1[30, i].Value != null && dataGridView1[30, i].Value.ToString() != "")
                        {
                            ObjInvoiceTran.Extra1__IT_Extra1 = dataGridView1[30, i].Value.ToString();
                        }
                        if (dataGridView1[28, i].Value != null && dataGridView1[28, i].Value.ToString() != "")
                        {
                            ObjInvoiceTran.Pcs__IT_Pcs = Convert.ToDouble(dataGridView1[28, i].Value.ToString());
                        }
                        if (dataGridView1[29, i].Value != null && dataGridView1[29, i].Value.ToString() != "")
                        {
                            ObjInvoiceTran.Mtrs__IT_Mtrs = Convert.ToDouble(dataGridView1[29, i].Value.ToString());
                        }
                        // Rate type in column 31 and the amount in column 35 are also read
                        // unchecked. Column 35 sets Total1 first.
                        ObjInvoiceTran.RateType__IT_RateType = dataGridView1[31, i].Value.ToString();
                        if (dataGridView1[34, i].Value != null && dataGridView1[34, i].Value.ToString() != "")
                        {
                            ObjInvoiceTran.Rate__IT_Rate = Convert.ToDouble(dataGridView1[34, i].Value.ToString());
                        }
                        ObjInvoiceTran.Total1__IT_Total1 = Convert.ToDouble(dataGridView1[35, i].Value.ToString());

                        if (dataGridView1[12, i].Value != null && dataGridView1[12, i].Value.ToString() != "")
                        {
                            ObjInvoiceTran.HSNId__IT_HSNId = long.Parse(dataGridView1[12, i].Value.ToString());
                        }
                        if (dataGridView1[37, i].Value != null && dataGridView1[37, i].Value.ToString() != "")
                        {
                            ObjInvoiceTran.XS__IT_XS = Convert.ToDouble(dataGridView1[37, i].Value.ToString());
                        }
                        if (dataGridView1[38, i].Value != null && dataGridView1[38, i].Value.ToString() != "")
                        {
                            ObjInvoiceTran.S__IT_S = Convert.ToDouble(dataGridView1[38, i].Value.ToString());
                        }
                        if (dataGridView1[39, i].Value != null && dataGridView1[39, i].Value.ToString() != "")
                        {
                            ObjInvoiceTran.M__IT_M = Convert.ToDouble(dataGridView1[39, i].Value.ToString());
                        }
                        if (dataGridView1[40, i].Value != null && dataGridView1[40, i].Value.ToString() != "")
                        {
                            ObjInvoiceTran.L__IT_L = Convert.ToDouble(dataGridView1[40, i].Value.ToString());
                        }
                        if (dataGridView1[41, i].Value != null && dataGridView1[41, i].Value.ToString() != "")
                        {
                            ObjInvoiceTran.XL__IT_XL = Convert.ToDouble(dataGridView1[41, i].Value.ToString());
                        }
                        if (dataGridView1[42, i].Value != null && dataGridView1[42, i].Value.ToString() != "")
                        {
                            ObjInvoiceTran.TwoXL__IT_2XL = Convert.ToDouble(dataGridView1[42, i].Value.ToString());
                        }
                        if (dataGridView1[43, i].Value != null && dataGridView1[43, i].Value.ToString() != "")
                        {
                            ObjInvoiceTran.ThreeXL__IT_3XL = Convert.ToDouble(dataGridView1[43, i].Value.ToString());
                        }
                        if (dataGridView1[44, i].Value != null && dataGridView1[44, i].Value.ToString() != "")
                        {
                            ObjInvoiceTran.FourXL__IT_4XL = Convert.ToDouble(dataGridView1[44, i].Value.ToString());
                        }
                        if (dataGridView1[45, i].Value != null && dataGridView1[45, i].Value.ToString() != "")
                        {
                            ObjInvoiceTran.FiveXL__IT_5XL = Convert.ToDouble(dataGridView1[45, i].Value.ToString());
                        }
                        if (dataGridView1[46, i].Value != null && dataGridView1[46, i].Value.ToString() != "")
                        {
                            ObjInvoiceTran.SixXL__IT_6XL = Convert.ToDouble(dataGridView1[46, i].Value.ToString());
                        }
                        // A non-blank column 50 replaces the Total1 taken from column 35. For
                        // example, 500 in column 35 and 480 in column 50 give Total1 = 480, while
                        // taxable amount and subtotal both stay at 500.
                        if (dataGridView1[50, i].Value != null && dataGridView1[50, i].Value.ToString() != "")
                        {
                            ObjInvoiceTran.Total1__IT_Total1 = Convert.ToDouble(dataGridView1[50, i].Value.ToString());
                        }
                        if (dataGridView1[35, i].Value != null && dataGridView1[35, i].Value.ToString() != "")
                        {
                            ObjInvoiceTran.TaxablAmt__IT_TaxablAmt =Convert.ToDouble(dataGridView1[35, i].Value.ToString());
                        }
                        if (dataGridView1[35, i].Value != null && dataGridView1[35, i].Value.ToString() != "")
                        {
                            ObjInvoiceTran.SubTotal__IT_SubTotal = Convert.ToDouble(dataGridView1[35, i].Value.ToString());
                        }
                        if(dataGridView1[53,i].Value  !=null && dataGridView1[53,i].Value .ToString () !="")
                        {
                            ObjInvoiceTran.Remark2__IT_Remark2  =dataGridView1[53,i].Value.ToString() ;
                        }
                        if(dataGridView1[54,i].Value  !=null && dataGridView1[54,i].Value .ToString () !="")
                        {
                            ObjInvoiceTran.Remark3__IT_Remark3  =dataGridView1[54,i].Value.ToString() ;
                        }
                        ObjInvoice.InvoiceItemDetail.Add(ObjInvoiceTran);
                        // The log text is appended to for each row and then written in full, so
                        // each later write also repeats the text from earlier rows.
                        TransactionLogString += " Set To the ObjInvoie.ItemDetail.Add Transaction   End. ";
                        Program.oGlobal.objLog.WriteLog(TransactionLogString);
                    }
                }
                #endregion Common Transaction
                // False tells the caller that ObjInvoice is fully set and the save can go ahead.
                return false;
            }
            catch (Exception Ex)
            {
                // The message carries the form name, method name, exception message and source. It
                // is shown to the user and written to the exception log, and the method returns
                // true just as a failed check does.
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage); 
                return true;
            }
        }
        /// <summary>
        /// Loads the saved item rows for the given id into the grid and writes them in the same
        /// columns that Set_DataObject reads back. Any exception is shown and logged, and rows
        /// already inserted stay in the grid.
        /// </summary>
        public void Fillgv(Int64 Id)
        {
            try
            {
                List<InvoiceTransaction> lstInvoiceTran = new List<InvoiceTransaction>();
                lstInvoiceTran = Program.ObjInvoiceDL.Read_TransactionNew_LR(Id);
                // The changed flag is cleared before the rows are written, so filling the grid
                // from stored data starts out as unchanged.
                blnGridChanged = false;
                for (int i = 0; i < lstInvoiceTran.Count; i++)
                {

                    // Each loaded row is inserted at index i + 1, so the first loaded row lands at
                    // index 1 and the row already at index 0 stays above the loaded ones.
                    dataGridView1.Rows.Insert(i + 1, 1);
                    dataGridView1[0, i + 1].Value = lstInvoiceTran[i].SrNo;
                    dataGridView1[2, i + 1].Value = lstInvoiceTran[i].ChallanId__IT_ChallanId;

                    dataGridView1[1, i + 1].Value = lstInvoiceTran[i].OrderId__IT_OrderId;
                    // Rows of type "O" show the customer reference in column 3 and are shaded
                    // pink. All other rows show godown and manufacturing date in columns 4 and 5
                    // instead.
                    if (lstInvoiceTran[i].Extra2__IT_Extra2 == "O")
                    {
                        dataGridView1[3, i + 1].Value = lstInvoiceTran[i].CustRefNo__IT_CustRefNo;
                        dataGridView1.Rows[i + 1].DefaultCellStyle.BackColor = System.Drawing.Color.LightPink;
                    }
                    else
                    {
                        dataGridView1[4, i + 1].Value = lstInvoiceTran[i].Godown__IT_Godown;
                        dataGridView1[5, i + 1].Value = lstInvoiceTran[i].MfgDate__IT_MfgDate.ToString();


                    }
                    dataGridView1[6, i + 1].Value = lstInvoiceTran[i].UnitId__IT_UnitId.ToString();
                    dataGridView1[7, i + 1].Value = lstInvoiceTran[i].Unit.ToString();
                    dataGridView1[8, i + 1].Value = lstInvoiceTran[i].Extra3__IT_Extra3;
                    dataGridView1[9, i + 1].Value = lstInvoiceTran[i].Extra4__IT_Extra4;
                    // Column 15 carries the row type that Set_DataObject reads back into Extra2,
                    // which keeps the pink "O" rows recognisable on the next load.
                    dataGridView1[15, i + 1].Value = lstInvoiceTran[i].Extra2__IT_Extra2;
                    dataGridView1[14, i + 1].Value = lstInvoiceTran[i].Remark4__IT_Remark4;
                    // Marking the row "I" is what makes Set_DataObject turn it back into an item
                    // row on save.
                    dataGridView1[10, i + 1].Value = "I";
                    dataGridView1[30, i + 1].Value = lstInvoiceTran[i].Extra1__IT_Extra1.ToString();
                    dataGridView1[31, i + 1].Value = lstInvoiceTran[i].RateType__IT_RateType.ToString();

                    // Quantities in columns 33, 28 and 29 are stored as doubles, while most other
                    // cells get strings. Columns 32 and 33 are filled here but Set_DataObject does
                    // not read them.
                    dataGridView1[33, i + 1].Value = Convert.ToDouble(lstInvoiceTran[i].InvQty__IT_InvQty.ToString());
                    dataGridView1[28, i + 1].Value = Convert.ToDouble(lstInvoiceTran[i].Pcs__IT_Pcs.ToString());
                    dataGridView1[29, i + 1].Value = Convert.ToDouble(lstInvoiceTran[i].Mtrs__IT_Mtrs.ToString());
                    dataGridView1[32, i + 1].Value = lstInvoiceTran[i].StockQty__IT_StockQty.ToString();
                    dataGridView1[34, i + 1].Value = lstInvoiceTran[i].Rate__IT_Rate.ToString();
                    dataGridView1[35, i + 1].Value = lstInvoiceTran[i].SubTotal__IT_SubTotal.ToString();
                    dataGridView1[36, i + 1].Value = lstInvoiceTran[i].Desc3__IT_Desc3.ToString();

                    // Column 11 shows the HSN code text, and column 12 keeps the HSN id that
                    // Set_DataObject reads.
                    dataGridView1[11, i + 1].Value = lstInvoiceTran[i].HSNCode;
                    dataGridView1[12, i + 1].Value = lstInvoiceTran[i].HSNId__IT_HSNId;


                    dataGridView1[37, i + 1].Value = lstInvoiceTran[i].XS__IT_XS.ToString();
                    dataGridView1[38, i + 1].Value = lstInvoiceTran[i].S__IT_S.ToString();
                    dataGridView1[39, i + 1].Value = lstInvoiceTran[i].M__IT_M.ToString();
                    dataGridView1[40, i + 1].Value = lstInvoiceTran[i].L__IT_L.ToString();
                    dataGridView1[41, i + 1].Value = lstInvoiceTran[i].XL__IT_XL.ToString();
                    dataGridView1[42, i + 1].Value = lstInvoiceTran[i].TwoXL__IT_2XL.ToString();
                    dataGridView1[43, i + 1].Value = lstInvoiceTran[i].ThreeXL__IT_3XL.ToString();
                    dataGridView1[44, i + 1].Value = lstInvoiceTran[i].FourXL__IT_4XL.ToString();
                    dataGridView1[45, i + 1].Value = lstInvoiceTran[i].FiveXL__IT_5XL.ToString();
                    dataGridView1[46, i + 1].Value = lstInvoiceTran[i].SixXL__IT_6XL.ToString();
                    dataGridView1[53, i + 1].Value = lstInvoiceTran[i].Remark2__IT_Remark2.ToString();
                    dataGridView1[54, i + 1].Value = lstInvoiceTran[i].Remark3__IT_Remark3.ToString();

                }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage); 
            }
        }
        /// <summary>
        /// Blocks every key except digits 0 to 9 (codes 48 to 57), Backspace (8) and a single '.'
        /// (46). The whole text is checked for an existing '.', so with "12.5" in the box another
        /// '.' is blocked, while in "125" it is let through. Setting Handled to true stops the
        /// character from reaching the box.
        /// </summary>
        public void KeyPressValidation(ref System.Windows.Forms.TextBox t, KeyPressEventArgs e)
        {
            try
            {
                if (t.Text.Contains("."))
                {
                    // A decimal point is already present, so only digits and Backspace get
                    // through.
                    if ((e.KeyChar < 48 || e.KeyChar > 57) && (e.KeyChar != 8))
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
                    // No decimal point yet, so a '.' is allowed along with digits and Backspace.
                    if ((e.KeyChar < 48 || e.KeyChar > 57) && (e.KeyChar != 8) && (e.KeyChar != 46))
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
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage); 
            }
        }
        /// <summary>
        /// Reads the PrintPreview key under the InvoiceEntryNew section of the company INI file,
        /// with "T" as the default when the key is missing.
        /// </summary>
        public void Fill_PrintPreview_CheckBox()
        {
            try
            {
                string value = INIAccess.INIRead(Program.oGlobal.CompanyIni, "InvoiceEntryNew", "PrintPreview", "T");
                // "T" ticks the box and "F" clears it. Any other value leaves the box as it was.
                if (value == "T")
                {
                    chkPrintPreview.Checked = true;
                }
                else if (value == "F")
                {
                    chkPrintPreview.Checked = false;
                }
            }
            catch (Exception e)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + e.Message + " Source : " + e.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage); 
            }
        }
        public void fill_comboRateList()
        {
            try
            {
               
            }
            catch (Exception e)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + e.Message + " Source : " + e.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage); 
            }
        }
    }
}
