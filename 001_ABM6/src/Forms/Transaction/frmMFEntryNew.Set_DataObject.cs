/*
 * Gathers what the user has entered on this form into the form-level ObjInvoice, a PChallan object
 * that lives as long as the form, and reports through its return value whether the data was
 * usable. Set_DataObject first checks three required fields. It then copies header values from the
 * text boxes, combos and the owner/broker's account record, and reads fixed rows of dataGridView3
 * into charge, party and commission fields. Last, it rebuilds the two item lists from
 * dataGridView1 and dataGridView2. SaveFlag, SelectedOrderIds and the two log strings are form
 * fields that this method reads or appends to, and ObjInvoice keeps any value a call does not
 * overwrite.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Data.SqlClient;
using ABM6_Account;
using System.Reflection;
using System.Threading;
using ABM6_Account.DataLayer;

namespace ABM_6.Forms.Transaction
{
    public partial class frmMFEntryNew : Form
    {

        /// <summary>
        /// These data-layer helpers are built by field initializers, which run before the
        /// constructor body, so Program.MyCmp2 and Program.oGlobal must already be set when the
        /// form is created.
        /// </summary>
        ABM6_Account.DataLayer.BranchDL ObjBranchDL = new ABM6_Account.DataLayer.BranchDL(Program.MyCmp2, Program.oGlobal);
        ABM6_Account.DataLayer.SRAllocationDL ObjSRAllocationDL = new ABM6_Account.DataLayer.SRAllocationDL(Program.MyCmp2, Program.oGlobal);
        public string Flag = "N";
        public string Flag2 = "N";
        /// <summary>
        /// Set_DataObject copies this string unchanged into ChallanId__IM_ChallanIds; its format is
        /// not checked here.
        /// </summary>
        public string SelectedOrderIds = "";
        public string SFlag = "F";
        public bool blnShowControl = false;
        /// <summary>
        /// Only when this is exactly "New" does Set_DataObject stamp EntryDate with the current
        /// time; any other value leaves the stored entry date alone and only ModifiedDate is
        /// refreshed.
        /// </summary>
        public string SaveFlag = "New";
        private bool blnGridChanged = false;
        ABM6_Account.DataLayer.TruckDL ObjTruckDL = new ABM6_Account.DataLayer.TruckDL(Program.MyCmp2, Program.oGlobal);
        /// <summary>
        /// Read once when the form is constructed; as a double it is a copy, so later changes to
        /// Program.oGlobal.TcsPer are not seen by this field.
        /// </summary>
        private double TcsPer = Program.oGlobal.TcsPer;

        private double Discount = 0.0;
        /// <summary>
        /// Set_DataObject appends header values here, each followed by " ,", and does not clear the
        /// string, so text from earlier calls stays in front unless other code resets it.
        /// </summary>
        public string MasterLogString = "";
        /// <summary>
        /// Set_DataObject restarts this string when it starts building item lines, then appends a
        /// marker for each line added.
        /// </summary>
        public string TransactionLogString = "";
        private string TimeEnable = "T";
        private string TimeAutoUpdate = "F";
        private int TimeInterval = 60;
        private string TimeFormate = "24H";
        System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer();
        double Amount = 0;
        baseAccount ObjAccount = new ABM6_Account.baseAccount();
       
        private List<string> TemplstInvoiceTran = new List<string>();
        /// <summary>
        /// The object Set_DataObject fills; it is reused across calls, so a field the method skips,
        /// such as PymtDays when its box is blank, keeps its earlier value.
        /// </summary>
        ABM6_Challan.Defination.PChallan ObjInvoice = new ABM6_Challan.Defination.PChallan();
       
        IxveRix.Defination.Order ObjOrder = new IxveRix.Defination.Order();
        IxveRix.DataLayer.OrderDL ObjOrderDL = new IxveRix.DataLayer.OrderDL(Program.MyCmp2, Program.oGlobal);
        ABM6_Challan.DataLayer.PChallanDL ObjChallanPDL = new ABM6_Challan.DataLayer.PChallanDL(Program.MyCmp2, Program.oGlobal);
      
        ABM6_Invoice.DataLayer.PurchaseDL ObjPurchaseDL = new ABM6_Invoice.DataLayer.PurchaseDL(Program.MyCmp2, Program.oGlobal);
      
        ABM6_Invoice.Defination.Purchase ObjPurchase = new ABM6_Invoice.Defination.Purchase();
       
        /// <summary>
        /// Both start at -1, before any grid position has been recorded.
        /// </summary>
        int currentrow = -1, currentcell = -1;

        public frmMFEntryNew()
        {
            InitializeComponent();
        }

      

        /// <summary>
        /// Returns false when all checks passed and ObjInvoice has been filled. Returns true when a
        /// required field is empty, after a warning and a focus move, or when any exception is
        /// raised, in which case ObjInvoice may be left partly updated.
        /// </summary>
        public bool Set_DataObject()
        {
            try
            {
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "() ~   Start.");
                // The three checks run in this order and stop at the first empty field, so each
                // call shows at most one warning.
                if (alstcustomerNew.SelText == "")
                {
                    MessageBox.Show("Please Select Owner/Broker", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    alstcustomerNew.Focus();
                    return true;

                }
                if (txtFromStation.Text == "")
                {
                    MessageBox.Show("Please Select From Station", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    txtFromStation.Focus();
                    return true;
                }
                if (txtToStation.Text == "")
                {
                    MessageBox.Show("Please Select To Station", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    txtToStation.Focus();
                    return true;
                }
                if (SaveFlag == "New")
                {
                    ObjInvoice.EntryDate__IM_EntryDate = System.DateTime.Now;
                }
                ObjInvoice.ModifiedDate__IM_ModifiedDate = System.DateTime.Now;

                ObjInvoice.Time__IM_Time = dtpTime.Value;

                ObjInvoice.UserId__IM_UserId = Program.UserId;

                ObjInvoice.Year__IM_Year = Program.CurrentYear;
                // Int32.Parse on SelectedValue throws when cmbSales has no selection or a
                // non-integer value; the catch block then reports it and the method returns true.
                ObjInvoice.SalesAccId__IM_SalesAccId = Int32.Parse(cmbSales.SelectedValue.ToString());

                ObjInvoice.To__IM_To = txtToStation.Text.ToString();

                ObjInvoice.From__IM_From = txtFromStation.Text.ToString();

                ObjInvoice.vehicleNo__IM_vehicleNo = txtTruckNo.Text.ToString();
                ObjInvoice.DeliverdBy__IM_DeliverdBy = txtDriver.Text.ToString();

                ObjInvoice.CustomerId__IM_CustId = alstcustomerNew.SelId;

                ObjInvoice.Suffix__IM_Suffix = txtSuffix.Text.ToString();

                ObjInvoice.Prefix__IM_Prefix = txtPrefix.Text;

                // txtInvNo must hold a whole number; blank or non-numeric text throws and ends the
                // method through the catch block.
                ObjInvoice.InvNo__IM_InvNo = Int32.Parse(txtInvNo.Text);

                // Each logged value is followed by " ,"; with InvNo 12 and invoice number A-12,
                // the string gains "12 ,A-12 ,".
                MasterLogString = MasterLogString + txtInvNo.Text.ToString() + " ,";

                ObjInvoice.InvoiceNumber__IM_InvoiceNo = txtInvoiceNo.Text;
                MasterLogString = MasterLogString + txtInvoiceNo.Text.ToString() + " ,";
                ObjInvoice.StrInvNo__IM_StrInvNo = txtStrInvNo.Text.ToString();
                ObjInvoice.ChallanNo__IM_ChallanNo = txtChallanNo.Text;
                MasterLogString = MasterLogString + txtChallanNo.Text.ToString() + " ,";
                // Only the exact text "Cash Sale" gives "Cash"; any other text, blank included, is
                // stored as "Credit".
                if (cmbCashCredit.Text == "Cash Sale")
                {
                    ObjInvoice.CashCredit__IM_CashCredit = "Cash";
                }
                else
                {
                    ObjInvoice.CashCredit__IM_CashCredit = "Credit";
                }

                // This local hides the baseAccount field of the same name for the rest of the
                // method. The owner/broker account is read by SelId, and its printing address, GST
                // number and distance are copied onto the challan.
                ABM6_Account.Account ObjAccount = new ABM6_Account.Account();
                ObjAccount = Program.ObjAccountDL.Readaccount_detail(Convert.ToInt64(alstcustomerNew.SelId));

                ObjInvoice.CustomerAdd__IM_CustAdd = ObjAccount.AccDetails.PrintingAddress__AD_PrintingAddress;
                ObjInvoice.GSTNo__IM_GSTNo = ObjAccount.AccDetails.CGSTNo__AD_CGSTNo;
                ObjInvoice.Distance__IM_Distance = ObjAccount.AccDetails.Distance__AD_Distance;

                MasterLogString = MasterLogString + ObjInvoice.CustomerAdd__IM_CustAdd + " ,";



                if (SaveFlag == "New")
                {
                    ObjInvoice.EntryDate__IM_EntryDate = System.DateTime.Now;
                }
                ObjInvoice.ModifiedDate__IM_ModifiedDate = System.DateTime.Now;

                // Taking only the date part keeps only the calendar day. The time of day is
                // stored separately in Time from dtpTime.
                ObjInvoice.Date__IM_Date = dtpDate.Value.Date;
               
                MasterLogString = MasterLogString + ObjInvoice.Date__IM_Date.ToString() + " ,";
               
                // The round-off account id comes from the global settings, not from the form.
                ObjInvoice.RndOffAccId__IM_RndOffAccId = Program.oGlobal.RoundOffPurchase;

                ObjInvoice.ChallanDate__IM_ChallanDate = dtpChallanDate.Value.Date;

                // Left unchanged when the box is blank; non-numeric text throws into the catch
                // block.
                if ((txtpymtdays.Text != null) && (txtpymtdays.Text.ToString() != ""))
                {
                    ObjInvoice.PymtDays__IM_PymtDays = int.Parse(txtpymtdays.Text.ToString());
                }
                ObjInvoice.ChallanId__IM_ChallanIds = SelectedOrderIds;
                ObjInvoice.Remarks1__IM_Remarks1 = txtRemarks.Text;
                ObjInvoice.TransMode__IM_TransMode = "Road";

                ObjInvoice.vehicleType__IM_vehicleType = txtTruckType.Text.ToString();
                ObjInvoice.Note1__IM_Note1 = txtChasisNo.Text;
                ObjInvoice.Note2__IM_Note2 = txtEngineNo.Text;
                ObjInvoice.Note3__IM_Note3 = txtPanNo.Text;
                ObjInvoice.Remarks3__IM_Remarks3 = txtLicenseNo.Text;
                ObjInvoice.Remarks2__IM_Remarks2 = txtCtNo.Text;
                ObjInvoice.PackingPaidFlag__IM_PackingPaidFlag = cmbAutoCalculate.Text;

                // Truck hire goes into Chrg1Amt, which is not in the zeroing list below, so a
                // blank box leaves whatever value ObjInvoice already held.
                if ((txtTruckHireChange.Text != null) && (txtTruckHireChange.Text.ToString() != ""))
                {
                    ObjInvoice.Chrg1Amt__IM_Chrg1Amt = Convert.ToDouble(txtTruckHireChange.Text.ToString());
                }
                
                // These amounts are zeroed first so that the grid rows and boxes left blank below
                // store 0 rather than values from an earlier call.
                ObjInvoice.Chrg2Amt__IM_Chrg2Amt = 0;
                ObjInvoice.Chrg3Amt__IM_Chrg3Amt = 0;
                ObjInvoice.Chrg4Amt__IM_Chrg4Amt = 0;
                ObjInvoice.Chrg5Amt__IM_Chrg5Amt = 0;
                ObjInvoice.Chrg7Amt__IM_Chrg7Amt = 0;
                ObjInvoice.Chrg8Amt__IM_Chrg8Amt = 0;
                ObjInvoice.Chrg9Amt__IM_Chrg9Amt = 0;
                ObjInvoice.Chrg10Amt__IM_Chrg10Amt = 0;
                ObjInvoice.Chrg11Amt__IM_Chrg11Amt = 0;
                ObjInvoice.Chrg12Amt__IM_Chrg12Amt = 0;
                ObjInvoice.CommAmt__IM_CommAmt = 0;
                ObjInvoice.SComm__IM_SComm = 0;
                ObjInvoice.CommRcvd__IM_CommRcvd = 0;

                double TChrg12 = 0;
                double Chrg2 = 0;
                double Chrg3 = 0;
                double Chrg4 = 0;
                double Chrg5 = 0;
                double Chrg6 = 0;
                double Chrg7 = 0;
                double Chrg8 = 0;
                double Chrg9 = 0;
                double Chrg10 = 0;



                // dataGridView3 is indexed [column, row]. In rows 0 to 4, column 7 holds the
                // amount and column 8 the description. The rows fill Chrg3, Chrg2, Chrg4, Chrg6
                // and Chrg11 in that order, so moving a grid row changes which charge it feeds.
                // TryParse yields 0 for text that is not a number; for example, "12a" stores 0.
                if (dataGridView3[7, 0].Value != null && dataGridView3[7, 0].Value.ToString() != "")
                {
                    double.TryParse(dataGridView3[7, 0].Value.ToString(), out Chrg3);
                    ObjInvoice.Chrg3Amt__IM_Chrg3Amt = Chrg3;
                    if (dataGridView3[8, 0].Value != null)
                        ObjInvoice.Charges01Desc__IM_Charges01Desc = dataGridView3[8, 0].Value.ToString();
                }
                if (dataGridView3[7, 1].Value != null && dataGridView3[7, 1].Value.ToString() != "")
                {
                    double.TryParse(dataGridView3[7, 1].Value.ToString(), out Chrg2);
                    ObjInvoice.Chrg2Amt__IM_Chrg2Amt = Chrg2;
                    if (dataGridView3[8, 1].Value != null)
                        ObjInvoice.Charges02Desc__IM_Charges02Desc = dataGridView3[8, 1].Value.ToString();
                }
                if (dataGridView3[7, 2].Value != null && dataGridView3[7, 2].Value.ToString() != "")
                {
                    double.TryParse(dataGridView3[7, 2].Value.ToString(), out Chrg4);
                    ObjInvoice.Chrg4Amt__IM_Chrg4Amt = Chrg4;
                    if (dataGridView3[8, 2].Value != null)
                        ObjInvoice.Charges03Desc__IM_Charges03Desc = dataGridView3[8, 2].Value.ToString();
                }
                if (dataGridView3[7, 3].Value != null && dataGridView3[7, 3].Value.ToString() != "")
                {
                    double.TryParse(dataGridView3[7, 3].Value.ToString(), out Chrg6);
                    ObjInvoice.Chrg6Amt__IM_Chrg6Amt = Chrg6;
                    if (dataGridView3[8, 3].Value != null)
                        ObjInvoice.Charges04Desc__IM_Charges04Desc = dataGridView3[8, 3].Value.ToString();
                }
                if (dataGridView3[7, 4].Value != null && dataGridView3[7, 4].Value.ToString() != "")
                {
                    double.TryParse(dataGridView3[7, 4].Value.ToString(), out Chrg10);
                    ObjInvoice.Chrg11Amt__IM_Chrg11Amt = Chrg10;
                    if (dataGridView3[8, 4].Value != null)
                        ObjInvoice.Charges05Desc__IM_Charges05Desc = dataGridView3[8, 4].Value.ToString();
                }

                // Rows 5 to 9 are read only when column 5 is filled. Column 4 then gives an
                // account id, and Convert.ToInt32 throws on non-integer text; column 7 gives the
                // amount. Row 5 sets PartyId and Chrg9, and its description is kept even without
                // an amount.
                if (dataGridView3[5, 5].Value != null && dataGridView3[5, 5].Value.ToString() != "")
                {
                    if (dataGridView3[4, 5].Value != null && dataGridView3[4, 5].Value.ToString() != "")
                    {
                        ObjInvoice.PartyId__IM_CPartyId = Convert.ToInt32(dataGridView3[4, 5].Value.ToString());
                    }
                    if (dataGridView3[7, 5].Value != null && dataGridView3[7, 5].Value.ToString() != "")
                    {
                        double.TryParse(dataGridView3[7, 5].Value.ToString(), out Chrg7);
                        ObjInvoice.Chrg9Amt__IM_Chrg9Amt = Chrg7;
                    }
                    if (dataGridView3[8, 5].Value != null)
                        ObjInvoice.Charges06Desc__IM_Charges06Desc = dataGridView3[8, 5].Value.ToString();
                }
                // Row 6 sets SuppPartyId and Chrg10; here the column 8 description is stored only
                // when an amount is present.
                if (dataGridView3[5, 6].Value != null && dataGridView3[5, 6].Value.ToString() != "")
                {
                    if (dataGridView3[4, 6].Value != null && dataGridView3[4, 6].Value.ToString() != "")
                    {
                        ObjInvoice.SuppPartyId__IM_SPartyId = Convert.ToInt32(dataGridView3[4, 6].Value.ToString());
                    }
                    if (dataGridView3[7, 6].Value != null && dataGridView3[7, 6].Value.ToString() != "")
                    {
                        double.TryParse(dataGridView3[7, 6].Value.ToString(), out Chrg8);
                        ObjInvoice.Chrg10Amt__IM_Chrg10Amt = Chrg8;
                         if (dataGridView3[8, 6].Value != null)
                        ObjInvoice.Charges11Desc__IM_Charges11Desc = dataGridView3[8, 6].Value.ToString();
                    }
                }

                // Row 7 sets Charges12AccId and CommAmt, again storing the description only
                // together with an amount.
                if (dataGridView3[5, 7].Value != null && dataGridView3[5, 7].Value.ToString() != "")
                {
                    if (dataGridView3[4, 7].Value != null && dataGridView3[4, 7].Value.ToString() != "")
                    {
                        ObjInvoice.Charges12AccId__IM_Charges12AccId = Convert.ToInt32(dataGridView3[4, 7].Value.ToString());
                    }
                    if (dataGridView3[7, 7].Value != null && dataGridView3[7, 7].Value.ToString() != "")
                    {
                        double.TryParse(dataGridView3[7, 7].Value.ToString(), out Chrg5);
                        ObjInvoice.CommAmt__IM_CommAmt = Chrg5;
                        if (dataGridView3[8, 7].Value != null)
                            ObjInvoice.Charges12Desc__IM_Charges12Desc = dataGridView3[8, 7].Value.ToString();
                    }
                }

                // Row 8 sets Charges13AccId and CommRcvd; its description is kept even without an
                // amount.
                if (dataGridView3[5, 8].Value != null && dataGridView3[5, 8].Value.ToString() != "")
                {
                    if (dataGridView3[4, 8].Value != null && dataGridView3[4, 8].Value.ToString() != "")
                    {
                        ObjInvoice.Charges13AccId__IM_Charges13AccId = Convert.ToInt32(dataGridView3[4, 8].Value.ToString());
                    }
                    if (dataGridView3[7, 8].Value != null && dataGridView3[7, 8].Value.ToString() != "")
                    {
                        double.TryParse(dataGridView3[7, 8].Value.ToString(), out Chrg9);
                        ObjInvoice.CommRcvd__IM_CommRcvd = Chrg9;
                    }
                    if (dataGridView3[8, 8].Value != null)
                        ObjInvoice.Charges13Desc__IM_Charges13Desc = dataGridView3[8, 8].Value.ToString();
                }
                // Row 9 sets Charges14AccId and SComm. The grid must have at least ten rows, since
                // a missing row makes the indexer throw and the method return true.
                if (dataGridView3[5, 9].Value != null && dataGridView3[5, 9].Value.ToString() != "")
                {
                    if (dataGridView3[4, 9].Value != null && dataGridView3[4, 9].Value.ToString() != "")
                    {
                        ObjInvoice.Charges14AccId__IM_Charges14AccId = Convert.ToInt32(dataGridView3[4, 9].Value.ToString());
                    }
                    if (dataGridView3[7, 9].Value != null && dataGridView3[7, 9].Value.ToString() != "")
                    {
                        double.TryParse(dataGridView3[7, 9].Value.ToString(), out TChrg12);
                        ObjInvoice.SComm__IM_SComm = TChrg12;
                    }
                    if (dataGridView3[8, 9].Value != null)
                        ObjInvoice.Charges14Desc__IM_Charges14Desc = dataGridView3[8, 9].Value.ToString();
                }

                if ((txtTDSPer.Text != null) && (txtTDSPer.Text.ToString() != ""))
                {
                    ObjInvoice.Chrg7Amt__IM_Chrg7Amt = Convert.ToDouble(txtTDSPer.Text.ToString());
                }

                if ((txtTDSAmt.Text != null) && (txtTDSAmt.Text.ToString() != ""))
                {
                    ObjInvoice.Chrg8Amt__IM_Chrg8Amt = Convert.ToDouble(txtTDSAmt.Text.ToString());
                }

                if ((txtAdvancePaid.Text != null) && (txtAdvancePaid.Text.ToString() != ""))
                {
                    ObjInvoice.Chrg12Amt__IM_Chrg12Amt = Convert.ToDouble(txtAdvancePaid.Text.ToString());
                }

                // The net amount copies ReceivedAmount as it already stands on the object; this
                // method never assigns ReceivedAmount.
                ObjInvoice.NetAmt__IM_NetAmt = ObjInvoice.ReceivedAmount;

                if ((textBox1.Text != null) && (textBox1.Text.ToString() != ""))
                {
                    ObjInvoice.RoundOff__IM_RndOff = Convert.ToDouble(textBox1.Text.ToString());
                }
                if ((txtTotal.Text != null) && (txtTotal.Text.ToString() != ""))
                {
                    ObjInvoice.BillAmt__IM_BillAmt = Convert.ToDouble(txtTotal.Text.ToString());

                }
                // The reference amount copies GTaxable as it already stands on the object, and the
                // discount percent is always zero here.
                ObjInvoice.RefAmt__IM_RefAmt = ObjInvoice.GTaxable__IM_GTaxable;
                ObjInvoice.DiscPer__IM_DiscPer = 0;
                // Cleared is "F" while the bill exceeds the received amount and "T" otherwise. A
                // bill of 1000 with 600 received gives "F"; with 1000 or 1200 received it gives
                // "T".
                if (ObjInvoice.BillAmt__IM_BillAmt > ObjInvoice.ReceivedAmount)
                {
                    ObjInvoice.Cleared__IM_Cleared = "F";
                }
                else
                {
                    ObjInvoice.Cleared__IM_Cleared = "T";
                }

                // Item lines are rebuilt from the grid on every call. Removing from the last index
                // down empties the list first, so a second call does not double the lines.
                int cntRow = ObjInvoice.InvoiceItemDetail.Count;
                if (cntRow > 0)
                {
                    for (int l = cntRow - 1; l >= 0; l--)
                    {
                        ObjInvoice.InvoiceItemDetail.Remove(ObjInvoice.InvoiceItemDetail[l]);

                    }

                }

                // The log string restarts here. Each added line appends a marker and writes the
                // whole string, so the entry written for the third line holds the start text plus
                // three markers.
                TransactionLogString = "frmMFEntryNew ~ Set_DataObject Set Transaction Data   Start. ";
                Program.oGlobal.objLog.WriteLog(TransactionLogString);
                // Only rows whose column 10 reads "I" become item lines. Column 10 is read in
                // every row and must not be null. In "I" rows, columns 0, 2 to 9, 31, 35 and 36
                // are also read without a null check, so a null there ends the method through the
                // catch block.
                for (int i = 0; i < dataGridView1.Rows.Count; i++)
                {
                    if (dataGridView1[10, i].Value.ToString() == "I")
                    {

                        ABM6_Challan.PChallanTransaction ObjTran = new ABM6_Challan.PChallanTransaction();
                        // Each line copies the master's PackingPaidFlag, which is taken from
                        // cmbAutoCalculate above, so the master must be filled before the lines
                        // are built.
                        ObjTran.Desc4__IT_Desc4 = ObjInvoice.PackingPaidFlag__IM_PackingPaidFlag;

                        ObjTran.SrNo__IT_SrNo = Convert.ToInt32(dataGridView1[0, i].Value.ToString());
                        ObjTran.ChallanId__IT_ChallanId = Convert.ToInt64(dataGridView1[2, i].Value.ToString());
                        ObjTran.OrderId__IT_OrderId = (Convert.ToInt64(dataGridView1[4, i].Value.ToString()));
                        // The cell text is converted by Convert.ToDateTime using the current
                        // culture's date rules.
                        ObjTran.MfgDate__IT_MfgDate = (Convert.ToDateTime(dataGridView1[5, i].Value.ToString()));

                        ObjTran.Godown__IT_Godown = dataGridView1[3, i].Value.ToString();

                        ObjTran.Extra3__IT_Extra3 = dataGridView1[8, i].Value.ToString();
                        ObjTran.Extra4__IT_Extra4 = dataGridView1[9, i].Value.ToString();

                        ObjTran.UnitId__IT_UnitId = Convert.ToInt32(dataGridView1[6, i].Value.ToString());
                        ObjTran.Unit = dataGridView1[7, i].Value.ToString();
                        ObjTran.Desc3__IT_Desc3 = dataGridView1[36, i].Value.ToString();
                        if (dataGridView1[30, i].Value != null)
                        {
                            if (dataGridView1[30, i].Value.ToString() != "")

                                ObjTran.Extra1__IT_Extra1 = dataGridView1[30, i].Value.ToString();
                        }
                        if (dataGridView1[28, i].Value != null)
                        {
                            if (dataGridView1[28, i].Value.ToString() != "")

                                ObjTran.Pcs__IT_Pcs = Convert.ToDouble(dataGridView1[28, i].Value.ToString());
                        }
                        if (dataGridView1[29, i].Value != null)
                        {
                            if (dataGridView1[29, i].Value.ToString() != "")
                                ObjTran.Mtrs__IT_Mtrs = Convert.ToDouble(dataGridView1[29, i].Value.ToString());
                        }
                        ObjTran.RateType__IT_RateType = dataGridView1[31, i].Value.ToString();
                        if (dataGridView1[34, i].Value != null)
                        {
                            if (dataGridView1[34, i].Value.ToString() != "")
                                ObjTran.Rate__IT_Rate = Convert.ToDouble(dataGridView1[34, i].Value.ToString());
                        }

                        // Column 35 is read here without a null check, and the same cell also
                        // feeds TaxablAmt and SubTotal below.
                        ObjTran.Total1__IT_Total1 = Convert.ToDouble(dataGridView1[35, i].Value.ToString());
                        if (dataGridView1[12, i].Value != null)
                        {
                            if (dataGridView1[12, i].Value.ToString() != "")
                            ObjTran.HSNId__IT_HSNId = long.Parse(dataGridView1[12, i].Value.ToString());
                        }

                        // Columns 37 to 46 map in order to XS, S, M, L, XL and 2XL to 6XL; a blank
                        // cell leaves that size quantity unset.
                        if (dataGridView1[37, i].Value != null)
                        {
                            if (dataGridView1[37, i].Value.ToString() != "")
                                ObjTran.XS__IT_XS = Convert.ToDouble(dataGridView1[37, i].Value.ToString());
                        }
                        if (dataGridView1[38, i].Value != null)
                        {
                            if (dataGridView1[38, i].Value.ToString() != "")
                                ObjTran.S__IT_S = Convert.ToDouble(dataGridView1[38, i].Value.ToString());
                        }
                        if (dataGridView1[39, i].Value != null)
                        {
                            if (dataGridView1[39, i].Value.ToString() != "")
                                ObjTran.M__IT_M = Convert.ToDouble(dataGridView1[39, i].Value.ToString());
                        }
                        if (dataGridView1[40, i].Value != null)
                        {
                            if (dataGridView1[40, i].Value.ToString() != "")
                                ObjTran.L__IT_L = Convert.ToDouble(dataGridView1[40, i].Value.ToString());
                        }
                        if (dataGridView1[41, i].Value != null)
                        {
                            if (dataGridView1[41, i].Value.ToString() != "")
                                ObjTran.XL__IT_XL = Convert.ToDouble(dataGridView1[41, i].Value.ToString());
                        }
                        if (dataGridView1[42, i].Value != null)
                        {
                            if (dataGridView1[42, i].Value.ToString() != "")
                                ObjTran.TwoXL__IT_2XL = Convert.ToDouble(dataGridView1[42, i].Value.ToString());
                        }
                        if (dataGridView1[43, i].Value != null)
                        {
                            if (dataGridView1[43, i].Value.ToString() != "")
                                ObjTran.ThreeXL__IT_3XL = Convert.ToDouble(dataGridView1[43, i].Value.ToString());
                        }
                        if (dataGridView1[44, i].Value != null)
                        {
                            if (dataGridView1[44, i].Value.ToString() != "")
                                ObjTran.FourXL__IT_4XL = Convert.ToDouble(dataGridView1[44, i].Value.ToString());
                        }
                        if (dataGridView1[45, i].Value != null)
                        {
                            if (dataGridView1[45, i].Value.ToString() != "")
                                ObjTran.FiveXL__IT_5XL = Convert.ToDouble(dataGridView1[45, i].Value.ToString());
                        }
                        if (dataGridView1[46, i].Value != null)
                        {
                            if (dataGridView1[46, i].Value.ToString() != "")
                                ObjTran.SixXL__IT_6XL = Convert.ToDouble(dataGridView1[46, i].Value.ToString());
                        }
                        if (dataGridView1[35, i].Value != null)
                        {
                            if (dataGridView1[35, i].Value.ToString() != "")
                                ObjTran.TaxablAmt__IT_TaxablAmt = Convert.ToDouble(dataGridView1[35, i].Value.ToString());
                        }
                        // Columns 51, 53 and 54, and the SubTotal read of column 35, also skip the
                        // text "NaN" and leave the property unset; column 52 has only the blank
                        // check.
                        if (dataGridView1[51, i].Value != null)
                        {
                            if (dataGridView1[51, i].Value.ToString() != "" && dataGridView1[51, i].Value.ToString() != "NaN")
                                ObjTran.PTR__IT_PTR = Convert.ToDouble(dataGridView1[51, i].Value.ToString());
                        }
                        if (dataGridView1[52, i].Value != null)
                        {
                            if (dataGridView1[52, i].Value.ToString() != "")
                                ObjTran.PTS__IT_PTS = Convert.ToDouble(dataGridView1[52, i].Value.ToString());
                        }
                        if (dataGridView1[53, i].Value != null)
                        {
                            if (dataGridView1[53, i].Value.ToString() != "" && dataGridView1[53, i].Value.ToString() != "NaN")
                                ObjTran.Cut__IT_Cut = Convert.ToDouble(dataGridView1[53, i].Value.ToString());
                        }
                        if (dataGridView1[54, i].Value != null)
                        {
                            if (dataGridView1[54, i].Value.ToString() != "" && dataGridView1[54, i].Value.ToString() != "NaN")
                                ObjTran.MRP__IT_MRP = Convert.ToDouble(dataGridView1[54, i].Value.ToString());
                        }
                        if (dataGridView1[35, i].Value != null)
                        {
                            if (dataGridView1[35, i].Value.ToString() != "" && dataGridView1[35, i].Value.ToString() != "NaN")
                                ObjTran.SubTotal__IT_SubTotal = Convert.ToDouble(dataGridView1[35, i].Value.ToString());
                        }
                       

                        // The line is added only after all of its fields have been set, so an
                        // exception partway through leaves that row out of the list.
                        ObjInvoice.InvoiceItemDetail.Add(ObjTran);




                        TransactionLogString += " Set To the ObjInvoie.ItemDetail.Add Transaction   End. ";
                        Program.oGlobal.objLog.WriteLog(TransactionLogString);

                    }
                }

                // The second list is emptied the same way before being rebuilt from dataGridView2.
                cntRow = ObjInvoice.InvoiceItemDetail1.Count;
                if (cntRow > 0)
                {
                    for (int l = cntRow - 1; l >= 0; l--)
                    {
                        ObjInvoice.InvoiceItemDetail1.Remove(ObjInvoice.InvoiceItemDetail1[l]);

                    }


                }
                // Rows.Count - 1 leaves out the last grid row; with 4 rows, indices 0 to 2 are
                // read. Each row read needs non-null values in columns 0, 1, 4, 5, 14 and 15.
                for (int i = 0; i < dataGridView2.Rows.Count - 1; i++)
                {


                    ABM6_Challan.PChallanTransaction1 ObjTran = new ABM6_Challan.PChallanTransaction1();
                    ObjTran.SrNo__IT_SrNo = Convert.ToInt32(dataGridView2[0, i].Value.ToString());
                    ObjTran.Id__IT_Id = Convert.ToInt64(dataGridView2[1, i].Value.ToString());
                    ObjTran.ChallanId__IT_ChallanId = Convert.ToInt64(dataGridView2[4, i].Value.ToString());
                    ObjTran.BillNo__IT_BillNo = dataGridView2[5, i].Value.ToString();
                    // Remarks comes from column 15 and Remarks1 from column 14, the reverse of
                    // their column order.
                    ObjTran.Remarks__IT_Remarks = dataGridView2[15, i].Value.ToString();
                    ObjTran.Remarks1__IT_Remarks1 = dataGridView2[14, i].Value.ToString();
                    // The amounts in columns 11 to 13 are optional; blank cells leave them unset.
                    if (dataGridView2[11, i].Value != null)
                    {
                        if (dataGridView2[11, i].Value.ToString() != "")
                            ObjTran.Amount__IT_Amount = Convert.ToDouble(dataGridView2[11, i].Value.ToString());
                    }
                    if (dataGridView2[12, i].Value != null)
                    {
                        if (dataGridView2[12, i].Value.ToString() != "")
                            ObjTran.Amount1__IT_Amount1 = Convert.ToDouble(dataGridView2[12, i].Value.ToString());
                    }
                    if (dataGridView2[13, i].Value != null)
                    {
                        if (dataGridView2[13, i].Value.ToString() != "")
                            ObjTran.Amount2__IT_Amount2 = Convert.ToDouble(dataGridView2[13, i].Value.ToString());
                    }

                    ObjInvoice.InvoiceItemDetail1.Add(ObjTran);
                }


                // False tells the caller that all checks passed and both item lists were rebuilt.
                return (false);
            }


            catch (Exception ex)
            {
                // LogMessage is a member declared outside this method. The message joins the form
                // name, method name, exception text and source; it is shown to the user and
                // written to the exception log. Values assigned before the failure stay on
                // ObjInvoice.
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                return true;
            }
        }


      
    }
}
