/*
 * Loads a purchase entry into two grids and reads it back into objects for saving. Fillgv fills
 * dataGridView1 with the saved item lines and DataGridView2 with the account's pending bills.
 * Set_DataObject copies the header controls and each item row marked "I" into the Purchase held in
 * ObjInvoice, then calls Set_TransactionData. That method turns each pending bill row with an
 * amount into a referenceM, and Set_reference_transactionData adds one detail per non-zero amount
 * column. Both the fill and the read paths use the same fixed column positions, so a moved column
 * must be changed in both.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using ABM6_Invoice.DataLayer;
using ABM6_Invoice.Defination;
using IxveRix.DataLayer;
using ABM6_Account.DataLayer;
using ABM6_Account;
using IxveRix.Defination;
using ABM6_Item.Defination;
using Weldano;
using CrystalDecisions.Windows.Forms;
using ABM6_reference;
using System.Linq;
using System.Drawing;
using System.Collections.Generic;
using System.ComponentModel;
using System.Reflection;
using ABM6_Challan.DataLayer;
using ABM6_Challan.Defination;

namespace ABM_6.Forms.GPurchaseR
{
    public partial class frmGPRMGMNew : Form
    {
        public string Flag = "N";
        public string SFlag = "F";
        /// <summary>
        /// When this is "New", Set_DataObject stamps the entry date; any other value keeps the
        /// entry date already on ObjInvoice and only refreshes the modified date.
        /// </summary>
        public string SaveFlag = "New";

        /// <summary>
        /// Fillgv holds this false while it writes rows and sets it true only after
        /// AmiGridView.InvoiceGridCalculate has run over the filled grid.
        /// </summary>
        bool blnGridChanged = false;
        public Double Discount = 0.00;
        /// <summary>
        /// Copied unchanged into the purchase header's challan ids by Set_DataObject.
        /// </summary>
        public string strChallanId = "";
        public string DirectFlag = "F";
        public int SelectedChallanNo = 0;
        public string EditDirectFlag = "F";
        public double ClosingBal = 0;
        public double CreaditLimit = 0;
        #region Data Object
        baseAccount ObjAccount = new ABM6_Account.baseAccount();
        /// <summary>
        /// This object is reused across calls rather than rebuilt, so any optional field left empty
        /// on the form keeps the value it held from an earlier fill or save.
        /// </summary>
        Purchase ObjInvoice = new Purchase();
        PChallan ObjOrder = new PChallan();
        PChallanDL ObjChallanPDL = new PChallanDL(Program.MyCmp2, Program.oGlobal);
        PurchaseDL ObjPurchaseDL = new PurchaseDL(Program.MyCmp2, Program.oGlobal);
        /// <summary>
        /// Rebuilt from scratch by Set_TransactionData on every save, one entry per pending bill
        /// row that has an amount.
        /// </summary>
        List<referenceM> ObjreferenceMLst = new List<referenceM>();
        /// <summary>
        /// Set_DataObject appends to this without clearing it first, so each call adds its text
        /// after whatever earlier calls wrote.
        /// </summary>
        public string MasterLogString = "";
        public string TransactionLogString = "";
        #endregion Data Object
        public frmGPRMGMNew()
        {
            InitializeComponent();
        }
        #region Methods
        #region  Set Data Object
        /// <summary>
        /// Copies the header controls into ObjInvoice, replaces its item list with the grid's "I"
        /// rows, and then builds the bill references. The tax type, invoice type and sales combos
        /// must each have a selection, and txtInvNo must hold a whole number. Otherwise a parse
        /// throws, and the catch shows and logs the error without rethrowing. The caller then
        /// carries on with whatever was set before the failure.
        /// </summary>
        public void Set_DataObject()
        {
            try
            {
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                #region Master Details
                ObjInvoice.UserId__IM_UserId = Program.UserId;
                ObjInvoice.Year__IM_Year = Program.CurrentYear;
                ObjInvoice.TaxTypeId__IM_TaxTypeId = Int32.Parse(cmbtaxtype.SelectedValue.ToString());
                ObjInvoice.InvoiceTypeId__IM_InvoiceTypeId = Int32.Parse(cmbInvType.SelectedValue.ToString());
                ObjInvoice.SalesAccId__IM_SalesAccId = Int32.Parse(cmbSales.SelectedValue.ToString());
                ObjInvoice.CustomerId__IM_CustId = alstcustomerNew.SelId;
                MasterLogString = MasterLogString + "Customer Id :" + alstcustomerNew.SelId.ToString() + " ,";
                MasterLogString = MasterLogString + "Customer Name :" + alstcustomerNew.SelText.ToString() + " ,";
                ObjInvoice.Suffix__IM_Suffix = txtSuffix.Text.ToString();
                ObjInvoice.Prefix__IM_Prefix = txtPrefix.Text;
                ObjInvoice.InvNo__IM_InvNo = Int32.Parse(txtInvNo.Text);
                MasterLogString = MasterLogString + txtInvNo.Text.ToString() + " ,";
                ObjInvoice.InvoiceNumber__IM_InvoiceNo = txtInvoiceNo.Text;
                MasterLogString = MasterLogString + txtInvoiceNo.Text.ToString() + " ,";
                ObjInvoice.ChallanNo__IM_ChallanNo = txtChallanNo.Text;
                MasterLogString = MasterLogString + txtChallanNo.Text.ToString() + " ,";
                
                ObjInvoice.LRNo__IM_LRNo = txtLrNo.Text;
                ObjInvoice.OrderNo__IM_OrderNo = txtOrderNo.Text.ToString();
                MasterLogString = MasterLogString + txtLrNo.Text.ToString() + " ,";
                ObjInvoice.CustRefNo__IM_CustRefNo = txtPurchaseInvNo.Text;

              

                // Only the exact text "Cash Purchase" gives "Cash"; any other text, including an
                // empty box, is saved as "Credit".
                if (cmbCashCredit.Text == "Cash Purchase")
                {
                    ObjInvoice.CashCredit__IM_CashCredit = "Cash";
                }
                else
                {
                    ObjInvoice.CashCredit__IM_CashCredit = "Credit";
                }

                ObjInvoice.ChallanId__IM_ChallanIds = strChallanId;

                // These two values come from the picked list item, but the account read that
                // follows assigns both fields again, so when it succeeds the stored account
                // details are what remain.
                if (alstcustomerNew.SelectedItem != null)
                {
                    ObjInvoice.CustomerAdd__IM_CustAdd = alstcustomerNew.SelectedItem.AccDetails.PrintingAddress__AD_PrintingAddress;
                    ObjInvoice.GSTNo__IM_GSTNo = alstcustomerNew.SelectedItem.AccDetails.CGSTNo__AD_CGSTNo;
                }
                ABM6_Account.Account c = new ABM6_Account.Account();
                c = Program.ObjAccountDL.Readaccount_detail(Convert.ToInt64(alstcustomerNew.SelId));
                ObjInvoice.CustomerAdd__IM_CustAdd = c.AccDetails.PrintingAddress__AD_PrintingAddress;
                ObjInvoice.GSTNo__IM_GSTNo = c.AccDetails.CGSTNo__AD_CGSTNo;
              
                if (SaveFlag == "New")
                {
                    ObjInvoice.EntryDate__IM_EntryDate = DateTime.Now;
                }

                ObjInvoice.ModifiedDate__IM_ModifiedDate = DateTime.Now;
                // Formatting to a day-month-year string and converting back keeps only the date
                // part of the picker value.
                ObjInvoice.Date__IM_Date = Convert.ToDateTime(dtpDate.Value.ToString("dd/MM/yyyy"));
                MasterLogString = MasterLogString + ObjInvoice.Date__IM_Date.ToString() + " ,";
                ObjInvoice.HasteId__IM_HasteId = Convert.ToInt32(alstHaste.SelId.ToString());
                MasterLogString = MasterLogString + " Haste Id : " + ObjInvoice.HasteId__IM_HasteId + " ,";
                ObjInvoice.HasteName = alstHaste.SelText.ToString();
                MasterLogString = MasterLogString + " Haste Name : " + ObjInvoice.HasteName + " ,";
                ObjInvoice.Remarks3__IM_Remarks3 = cmbRegisterd.Text.ToString();

                if (chkReverseCharge.Checked == true)
                {
                    ObjInvoice.ReverseCharge__IM_ReverseCharge = "T";
                }
                else
                {
                    ObjInvoice.ReverseCharge__IM_ReverseCharge = "F";
                }
                
                // Bales are stored as a 16-bit number, so the count must fit below 32768; an empty
                // box leaves the previous count on the reused object.
                if (txtNoOfBales.Text.ToString() != "")
                {
                    ObjInvoice.NoOFBale__IM_NoOfBale = Convert.ToInt16(txtNoOfBales.Text.ToString());
                    MasterLogString = MasterLogString + txtNoOfBales.Text.ToString() + " ,";
                }
                ObjInvoice.ChallanDate__IM_ChallanDate = Convert.ToDateTime(dtpChallanDate.Value.ToString("dd/MM/yyyy"));
                MasterLogString = MasterLogString + ObjInvoice.ChallanDate__IM_ChallanDate.ToString() + " ,";
                ObjInvoice.LRDate__IM_LRDate = Convert.ToDateTime(dtpLrDate.Value.ToString("dd/MM/yyyy"));
                MasterLogString = MasterLogString + dtpLrDate.Value.ToString() + " ,";
                ObjInvoice.AgentId__IM_AgentId = alstAgent.SelId;

                MasterLogString = MasterLogString + alstAgent.SelId.ToString() + " ,";
                // Commission percentages are set only when their boxes are filled; an empty box
                // leaves whatever percentage the object already held.
                if (txtAgentComPer.Text != null && txtAgentComPer.Text.ToString() != "")
                {
                    ObjInvoice.AgentCommPer__IM_AgentCommPer = Convert.ToDouble(txtAgentComPer.Text.ToString());
                }
                if (txtNetPer.Text != null && txtNetPer.Text.ToString() != "")
                {
                    ObjInvoice.CommPer__IM_CommPer = Convert.ToDouble(txtNetPer.Text.ToString());
                }
                ObjInvoice.TransportName__IM_Transport = txtTransport.Text.ToString();
                MasterLogString = MasterLogString + txtTransport.Text.ToString() + " ,";
                ObjInvoice.DeliveryAt__IM_DeliveryAt = txtDeliveryAt.Text.ToString();
                MasterLogString = MasterLogString + txtDeliveryAt.Text.ToString() + " ,";

                ObjInvoice.Remarks1__IM_Remarks1 = txtRemarks.Text;
                MasterLogString = MasterLogString + txtRemarks.Text.ToString() + " Set_MasterObject   End. ,";
                ObjInvoice.Remarks2__IM_Remarks2 = txtTranRemarks.Text;
                // The net amount takes the received amount as it stands before SetChargesAndTotal
                // runs, not the totals worked out afterwards.
                ObjInvoice.NetAmt__IM_NetAmt = ObjInvoice.ReceivedAmount;
                Program.oGlobal.objLog.WriteLog(MasterLogString);
                #endregion

                //Charges From Gud to netValue..
                SetChargesAndTotal();
                // Read after SetChargesAndTotal so the reference amount is the taxable total it
                // has just set.
                ObjInvoice.RefAmt__IM_RefAmt = ObjInvoice.GTaxable__IM_GTaxable;
                // A bill is open while less has been received than billed: a bill of 1000 with 600
                // received gives "F"; 1000 or more received gives "T".
                if (ObjInvoice.BillAmt__IM_BillAmt > ObjInvoice.ReceivedAmount)
                {
                    ObjInvoice.Cleared__IM_Cleared = "F";
                }
                else
                {
                    ObjInvoice.Cleared__IM_Cleared = "T";
                }
                // The old lines are removed from the last index down, so each removal leaves the
                // indexes still to visit unchanged and a second save does not duplicate lines.
                int TC = ObjInvoice.InvoiceItemDetail.Count;
                if (TC > 0)
                {
                    for (int index = TC - 1; index >= 0; index--)
                    {
                        ObjInvoice.InvoiceItemDetail.Remove(ObjInvoice.InvoiceItemDetail[index]);
                    }
                }
                #region Set Transaction Information

                TransactionLogString = "frmGInvoiceVALRALINNew ~ Set_DataObject Set Transaction Data   Start. ";
                Program.oGlobal.objLog.WriteLog(TransactionLogString);
                // Column 10 must hold a value on every row, since its text is read with no null
                // check; a null there ends the loop through the catch below.
                for (int i = 0; i < dataGridView1.Rows.Count; i++)
                {
                    // Only rows marked "I" are item lines; Fillgv writes this marker on every row
                    // it loads, and other rows are passed over.
                    if (dataGridView1[10, i].Value.ToString() == "I")
                    {
                        PurchaseTransaction PurchaseTransObj = new PurchaseTransaction();
                        // The serial comes from the display numbering in column 0, so saved lines
                        // are renumbered in grid order; the earlier serial Fillgv keeps in column
                        // 24 is not read here.
                        PurchaseTransObj.SrNo__IT_SrNo = Convert.ToInt32(dataGridView1[0, i].Value.ToString());
                        PurchaseTransObj.ItemId1__IT_ItemId1 = Convert.ToInt32(dataGridView1[2, i].Value.ToString());
                        PurchaseTransObj.ItemId__IT_ItemId = Convert.ToInt32(dataGridView1[4, i].Value.ToString());
                        PurchaseTransObj.ItemName = dataGridView1[5, i].Value.ToString();
                        if (dataGridView1[6, i].Value != null && dataGridView1[6, i].Value.ToString() != "")
                        {
                            PurchaseTransObj.Desc1__IT_Desc1 = dataGridView1[6, i].Value.ToString();
                        }
                        if (dataGridView1[7, i].Value != null && dataGridView1[7, i].Value.ToString() != "")
                        {
                            PurchaseTransObj.Desc2__IT_Desc2 = dataGridView1[7, i].Value.ToString();
                        }
                        if (dataGridView1[8, i].Value != null && dataGridView1[8, i].Value.ToString() != "")
                        {
                            PurchaseTransObj.Desc3__IT_Desc3 = dataGridView1[8, i].Value.ToString();
                        }
                        if (dataGridView1[9, i].Value != null && dataGridView1[9, i].Value.ToString() != "")
                        {
                            PurchaseTransObj.Desc4__IT_Desc4 = dataGridView1[9, i].Value.ToString();
                        }
                        if (dataGridView1[11, i].Value != null && dataGridView1[11, i].Value.ToString() != "")
                        {
                            PurchaseTransObj.Remark1__IT_Remark1 = dataGridView1[11, i].Value.ToString();
                        }
                        if (dataGridView1[12, i].Value != null && dataGridView1[12, i].Value.ToString() != "")
                        {
                            PurchaseTransObj.Remark4__IT_Remark4 = dataGridView1[12, i].Value.ToString();
                        }
                        PurchaseTransObj.Remark3__IT_Remark3 = "PR";
                        // The challan id in column 20 is read with no empty check, so every item
                        // row must carry one.
                        PurchaseTransObj.ChallanId__IT_ChallanId = Convert.ToInt64(dataGridView1[20, i].Value.ToString());

                        if (dataGridView1[13, i].Value != null && dataGridView1[13, i].Value.ToString() != "")
                        {
                            PurchaseTransObj.UnitId__IT_UnitId = Convert.ToInt32(dataGridView1[13, i].Value.ToString());
                        }

                        // One quantity column feeds both metres and pieces, and the invoice and
                        // stock quantities below copy it, so all four always hold the same number.
                        if (dataGridView1[29, i].Value != null && dataGridView1[29, i].Value.ToString() != "")
                        {
                            PurchaseTransObj.Mtrs__IT_Mtrs = Convert.ToDouble(dataGridView1[29, i].Value.ToString());
                            PurchaseTransObj.Pcs__IT_Pcs = Convert.ToDouble(dataGridView1[29, i].Value.ToString());
                        }
                    


                        PurchaseTransObj.InvQty__IT_InvQty = PurchaseTransObj.Mtrs__IT_Mtrs;
                        PurchaseTransObj.StockQty__IT_StockQty = PurchaseTransObj.Mtrs__IT_Mtrs;
                        PurchaseTransObj.RateType__IT_RateType = "M";
                        if (dataGridView1[34, i].Value != null && dataGridView1[34, i].Value.ToString() != " ")
                        {
                            PurchaseTransObj.Rate__IT_Rate = Convert.ToDouble(dataGridView1[34, i].Value.ToString());
                        }
                        // Column 35 is read with no empty check, so each item row needs a total.
                        PurchaseTransObj.Total1__IT_Total1 = Convert.ToDouble(dataGridView1[35, i].Value.ToString());

                        if (dataGridView1[37, i].Value != null && dataGridView1[37, i].Value.ToString() != "")
                        {
                            PurchaseTransObj.HSNId__IT_HSNId = Int64.Parse(dataGridView1[37, i].Value.ToString());
                        }

                        // Column 40 overrides the remark read from column 12 whenever it is
                        // filled; Fillgv loads the same saved remark into both columns.
                        if (dataGridView1[40, i].Value != null && dataGridView1[40, i].Value.ToString() != "")
                        {
                            PurchaseTransObj.Remark4__IT_Remark4 = dataGridView1[40, i].Value.ToString();
                        }
                        if (dataGridView1[41, i].Value != null && dataGridView1[41, i].Value.ToString() != "")
                        {
                            PurchaseTransObj.DiscPer__IT_DisPer = Convert.ToDouble(dataGridView1[41, i].Value.ToString());
                        }
                        if (dataGridView1[42, i].Value != null && dataGridView1[42, i].Value.ToString() != "")
                        {
                            PurchaseTransObj.DisAmt__IT_DisAmt = Convert.ToDouble(dataGridView1[42, i].Value.ToString());
                        }

                        if (dataGridView1[45, i].Value != null && dataGridView1[45, i].Value.ToString() != "")
                        {
                            PurchaseTransObj.TaxablAmt__IT_TaxablAmt = Convert.ToDouble(dataGridView1[45, i].Value.ToString());
                        }
                        if (dataGridView1[46, i].Value != null && dataGridView1[46, i].Value.ToString() != "")
                        {
                            PurchaseTransObj.CGSTPer__IT_CGSTPer = Convert.ToDouble(dataGridView1[46, i].Value.ToString());
                        }
                        if (dataGridView1[47, i].Value != null && dataGridView1[47, i].Value.ToString() != "")
                        {
                            PurchaseTransObj.CGSTAmt__IT_CGSTAmt = Convert.ToDouble(dataGridView1[47, i].Value.ToString());
                        }
                        if (dataGridView1[48, i].Value != null && dataGridView1[48, i].Value.ToString() != "")
                        {
                            PurchaseTransObj.SGSTPer__IT_SGSTPer = Convert.ToDouble(dataGridView1[48, i].Value.ToString());
                        }
                        if (dataGridView1[49, i].Value != null && dataGridView1[49, i].Value.ToString() != "")
                        {
                            PurchaseTransObj.SGSTAmt__IT_SGSTAmt = Convert.ToDouble(dataGridView1[49, i].Value.ToString());
                        }
                        if (dataGridView1[50, i].Value != null && dataGridView1[50, i].Value.ToString() != "")
                        {
                            PurchaseTransObj.IGSTPer__IT_IGSTPer = Convert.ToDouble(dataGridView1[50, i].Value.ToString());
                        }
                        if (dataGridView1[51, i].Value != null && dataGridView1[51, i].Value.ToString() != "")
                        {
                            PurchaseTransObj.IGSTAmt__IT_IGSTAmt = Convert.ToDouble(dataGridView1[51, i].Value.ToString());
                        }
                        if (dataGridView1[52, i].Value != null && dataGridView1[52, i].Value.ToString() != "")
                        {
                            PurchaseTransObj.TotalGST__IT_TotalGST = Convert.ToDouble(dataGridView1[52, i].Value.ToString());
                        }
                        // A line taxed by IGST keeps that rate as its GST rate; otherwise the rate
                        // is CGST plus SGST, so 2.5 and 2.5 give 5.
                        if (PurchaseTransObj.IGSTPer__IT_IGSTPer > 0)
                        {
                            PurchaseTransObj.GSTPer__IT_GSTPer = PurchaseTransObj.IGSTPer__IT_IGSTPer;
                        }
                        else
                        {
                            PurchaseTransObj.GSTPer__IT_GSTPer = PurchaseTransObj.SGSTPer__IT_SGSTPer + PurchaseTransObj.CGSTPer__IT_CGSTPer;
                        }

                        if (dataGridView1[55, i].Value != null && dataGridView1[55, i].Value.ToString() != "")
                        {
                            PurchaseTransObj.SubTotal__IT_SubTotal = Convert.ToDouble(dataGridView1[55, i].Value.ToString());
                        }

                        ObjInvoice.InvoiceItemDetail.Add(PurchaseTransObj);


                        Program.oGlobal.objLog.WriteLog(TransactionLogString);
                    }
                }
                #endregion Set Transaction Information
                // References are built only after the item lines, and from the second grid, so
                // they hold the settlements chosen against pending bills.
                Set_TransactionData();

                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion Set Data Object
        #region Set RecepitPaymentData Object
        /// <summary>
        /// Rebuilds ObjreferenceMLst from DataGridView2. Only rows from index 3 up to the row
        /// before the last are scanned, which matches Fillgv inserting bill rows just above the
        /// final row. Each row marked "P" whose column 11 holds more than zero becomes one
        /// referenceM; rows with an empty or zero amount add nothing.
        /// </summary>
        public void Set_TransactionData()
        {
            try
            {
                ObjreferenceMLst.Clear();
                int Tcount = DataGridView2.Rows.Count;
                for (int i = 3; i < Tcount - 1; i++)
                {

                    if (DataGridView2[0, i].Value.ToString() == "P")
                    {
                        double Total = 0;
                        if (DataGridView2[11, i].Value != null && DataGridView2[11, i].Value.ToString() != "")
                        {
                            Total = Convert.ToDouble(DataGridView2[11, i].Value.ToString());
                        }

                        if (Total > 0)
                        {
                            referenceM ObjreferenceM = new referenceM(Program.MyCmp2, Program.oGlobal);
                            referenceT ObjreferenceT = new referenceT(Program.MyCmp2, Program.oGlobal);
                            ObjreferenceM.Type__R_Type = "PR";
                            ObjreferenceM.RefId__R_RefId = Convert.ToInt64(DataGridView2[2, i].Value.ToString());
                            ObjreferenceM.RefType__R_RefType = DataGridView2[3, i].Value.ToString();
                            ObjreferenceM.MacId__R_MacId = Program.oGlobal.MacId;
                            // The record id counts scanned rows from one, so the first bill row at
                            // index 3 gets 1.
                            ObjreferenceM.RecId__R_RecId = i - 2;
                            ObjreferenceM.UserId__R_UserId = Program.UserId;
                            ObjreferenceM.Year__R_Year = Program.CurrentYear;
                            ObjreferenceM.InvoiceNo = DataGridView2[4, i].Value.ToString();
                            ObjreferenceM.Date__R_Date = Convert.ToDateTime(dtpDate.Value.ToString("dd/MM/yyyy"));
                            ObjreferenceM.AccId__R_AccId = alstcustomerNew.SelId;
                            // Column 19 is read with no empty check, so a bill row with an amount
                            // in column 11 must also have one here.
                            ObjreferenceM.Amount__R_Amt = Convert.ToDouble(DataGridView2[19, i].Value.ToString());
                            ObjreferenceM.AmtInWords__R_AmtInWords = AmiGridView.CurrencyToWord(ObjreferenceM.Amount__R_Amt, ""); ;
                            ObjreferenceM.Sign__R_Sign = 'D';
                            ObjreferenceM.Flag__R_Flag = "PR";
                            double totalamt = 0;
                            // The total stays 0 unless both the already received amount in column
                            // 9 and this row's amount in column 19 are filled.
                            if (DataGridView2[9, i].Value != null && DataGridView2[9, i].Value.ToString() != "")
                            {
                                if (DataGridView2[19, i].Value != null && DataGridView2[19, i].Value.ToString() != "")
                                {
                                    totalamt = Convert.ToDouble(DataGridView2[9, i].Value.ToString()) + Convert.ToDouble(DataGridView2[19, i].Value.ToString());
                                }
                            }
                            if (DataGridView2[8, i].Value != null && DataGridView2[19, i].Value != null)
                            {
                                // The bill is marked cleared only when the received-plus-settled
                                // total equals the bill amount in column 8, both rounded to two
                                // places, so 500.10 plus 500.20 clears a bill of 1000.30.
                                if (Math.Round(Convert.ToDouble(DataGridView2[8, i].Value.ToString()), 2) == Math.Round(totalamt, 2))
                                {
                                    ObjreferenceM.Clear__R_Clear = "T";
                                }
                                else
                                {
                                    ObjreferenceM.Clear__R_Clear = "F";
                                }
                            }
                            else
                            {
                                ObjreferenceM.Clear__R_Clear = "F";
                            }
                            Set_reference_transactionData(ref ObjreferenceM, i);
                            ObjreferenceMLst.Add(ObjreferenceM);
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
        /// Adds one referenceT to the given referenceM for each of columns 11 to 18 that holds
        /// something other than empty or "0". Serial numbers run from 1 for column 11 to 8 for
        /// column 18, which is the mapping Fillgv reverses when it reloads a saved bill. Each
        /// detail is booked to the cash account from Program.oGlobal with sign "D".
        /// </summary>
        public void Set_reference_transactionData(ref referenceM ObjreferenceM, int i)
        {
            try
            {
                for (int j = 11; j <= 18; j++)
                {
                    if (DataGridView2[j, i].Value != null && DataGridView2[j, i].Value.ToString() != "0" && DataGridView2[j, i].Value.ToString() != "")
                    {
                        referenceT ObjreferenceT = new referenceT(Program.MyCmp2, Program.oGlobal);
                        ObjreferenceT.Type__R_Type = "PR";
                        ObjreferenceT.RefId__R_RefId = Convert.ToInt64(DataGridView2[2, i].Value.ToString());
                        ObjreferenceT.RefType__R_RefType = DataGridView2[3, i].Value.ToString();
                        ObjreferenceT.SrNo__R_SrNo = j - 10;
                        ObjreferenceT.AccId__R_AccId = Int32.Parse(Program.oGlobal.cashAcc.ToString());
                        ObjreferenceT.Flag__R_Flag = "PR";
                        if (DataGridView2[j, i].Value != null)
                        {
                            ObjreferenceT.Amt__R_Amt = Convert.ToDouble(DataGridView2[j, i].Value.ToString());
                        }
                        else
                        {
                            ObjreferenceT.Amt__R_Amt = 0;
                        }
                        ObjreferenceT.Sign__R_Sign = "D";
                        ObjreferenceM.ItemDetail.Add(ObjreferenceT);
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
        #endregion Set RecepitPaymentData Object
        #region Fillgv
        #region Fillgv
        /// <summary>
        /// Loads the saved item lines for the given id into dataGridView1 and, when a customer is
        /// picked, the account's pending bills into DataGridView2. Item rows are inserted from
        /// index 1 down, so the grid's existing first row stays on top. The grid is recalculated
        /// after all rows are in, and any exception is shown and logged rather than thrown.
        /// </summary>
        public void Fillgv(long Id, Purchase objI)
        {
            try
            {
                List<PurchaseTransaction> AItemDetail = new List<PurchaseTransaction>();
                AItemDetail = ObjPurchaseDL.Read_TransactionNew_VALRALIN(Id, 0);
                blnGridChanged = false;
                for (int i = 0; i < AItemDetail.Count; i++)
                {
                    dataGridView1.Rows.Insert(i + 1, 1);
                    // Column 0 gets the display serial that Set_DataObject saves, while column 24
                    // keeps the serial read from storage.
                    dataGridView1[0, i + 1].Value = (i + 1);
                    dataGridView1[24, i + 1].Value = AItemDetail[i].SrNo__IT_SrNo.ToString();
                    dataGridView1[1, i + 1].Value = AItemDetail[i].ChallanId__IT_ChallanId.ToString();
                    dataGridView1[2, i + 1].Value = AItemDetail[i].ItemId1__IT_ItemId1;
                    dataGridView1[3, i + 1].Value = AItemDetail[i].ItemName1;
                    dataGridView1[4, i + 1].Value = AItemDetail[i].ItemId__IT_ItemId.ToString();
                    dataGridView1[5, i + 1].Value = AItemDetail[i].ItemName.ToString();
                    // The "I" marker is what Set_DataObject looks for when it reads item rows
                    // back.
                    dataGridView1[10, i + 1].Value = "I";
                    dataGridView1[6, i + 1].Value = AItemDetail[i].Desc1__IT_Desc1;
                    dataGridView1[7, i + 1].Value = AItemDetail[i].Desc2__IT_Desc2;
                    dataGridView1[8, i + 1].Value = AItemDetail[i].Desc3__IT_Desc3;
                    dataGridView1[9, i + 1].Value = AItemDetail[i].Desc4__IT_Desc4;
                    dataGridView1[12, i + 1].Value = AItemDetail[i].Remark4__IT_Remark4;
                    dataGridView1[11, i + 1].Value = AItemDetail[i].Remark1__IT_Remark1;
                    // The challan id goes into both column 1 and column 20, and Set_DataObject
                    // reads it back from column 20.
                    dataGridView1[20, i + 1].Value = AItemDetail[i].ChallanId__IT_ChallanId;
                    dataGridView1[13, i + 1].Value = AItemDetail[i].UnitId__IT_UnitId;
                    dataGridView1[14, i + 1].Value = AItemDetail[i].Unit;
                    dataGridView1[31, i + 1].Value = "M";
                    dataGridView1[29, i + 1].Value = Convert.ToDouble(AItemDetail[i].Mtrs__IT_Mtrs.ToString());
                    
                    dataGridView1[34, i + 1].Value = AItemDetail[i].Rate__IT_Rate.ToString();
                    dataGridView1[35, i + 1].Value = AItemDetail[i].Total1__IT_Total1.ToString();
                   
                    dataGridView1[37, i + 1].Value = AItemDetail[i].HSNId__IT_HSNId;
                    dataGridView1[36, i + 1].Value = AItemDetail[i].HSNCode;

                

                    dataGridView1[40, i + 1].Value = AItemDetail[i].Remark4__IT_Remark4.ToString();
                    dataGridView1[41, i + 1].Value = AItemDetail[i].DiscPer__IT_DisPer.ToString();
                    dataGridView1[42, i + 1].Value = AItemDetail[i].DisAmt__IT_DisAmt.ToString();

                    dataGridView1[45, i + 1].Value = AItemDetail[i].TaxablAmt__IT_TaxablAmt.ToString();
                    dataGridView1[46, i + 1].Value = AItemDetail[i].CGSTPer__IT_CGSTPer.ToString();
                    dataGridView1[47, i + 1].Value = AItemDetail[i].CGSTAmt__IT_CGSTAmt.ToString();
                    dataGridView1[48, i + 1].Value = AItemDetail[i].SGSTPer__IT_SGSTPer.ToString();
                    dataGridView1[49, i + 1].Value = AItemDetail[i].SGSTAmt__IT_SGSTAmt.ToString();
                    dataGridView1[50, i + 1].Value = AItemDetail[i].IGSTPer__IT_IGSTPer.ToString();
                    dataGridView1[51, i + 1].Value = AItemDetail[i].IGSTAmt__IT_IGSTAmt.ToString();
                    dataGridView1[52, i + 1].Value = AItemDetail[i].TotalGST__IT_TotalGST.ToString();

                    dataGridView1[55, i + 1].Value = AItemDetail[i].SubTotal__IT_SubTotal.ToString();
                }
                // Recalculating once after every row is written lets the grid totals cover all
                // loaded lines.
                AmiGridView.InvoiceGridCalculate(ref dataGridView1, "F");
                blnGridChanged = true;
                int AcIdN = 0;
                AcIdN = alstcustomerNew.SelId;
                // Pending bills are read only for a picked customer; with no customer the second
                // grid is left as it was.
                if (AcIdN > 0)
                {
                    List<referenceM> ObjReferenceMLst = new List<referenceM>();
                    referenceM ObjReference = new referenceM(Program.MyCmp2, Program.oGlobal);
                    ObjReferenceMLst = ObjReference.Read_Pending_references_RCPTPYMT_Edit_July_18(AcIdN, "P", Id, "", "PR");
                    int count = ObjReferenceMLst.Count;
                    // Set_DataGridView runs before any bill row is written; row 1 then gets the
                    // form total, and text that is not a number throws into the catch below.
                    Set_DataGridView();
                    if (txtTotal.Text.Length > 0)
                        DataGridView2[11, 1].Value = double.Parse(txtTotal.Text);
                    else
                        DataGridView2[11, 1].Value = 0;
                    for (int i = 0; i < count; i++)
                    {
                        int j;
                        // Each bill goes in just above the grid's last row, which keeps it inside
                        // the range Set_TransactionData scans.
                        j = DataGridView2.Rows.Count - 1;
                        DataGridView2.Rows.Insert(j, 1);
                        DataGridView2[0, j].Value = "P";
                        DataGridViewCheckBoxCell ACheckBox = new DataGridViewCheckBoxCell();
                        DataGridView2.Rows[j].Cells[1] = ACheckBox;
                        DataGridView2[1, j].Value = false;

                        // Columns 8, 9 and 10 hold the bill amount, the amount already received
                        // and the amount pending; Set_TransactionData later uses 8 and 9 to decide
                        // whether a bill is cleared.
                        DataGridView2[2, j].Value = ObjReferenceMLst[i].Id__R_Id;
                        DataGridView2[3, j].Value = ObjReferenceMLst[i].Type__R_Type;
                        DataGridView2[4, j].Value = ObjReferenceMLst[i].No__R_No;
                        DataGridView2[5, j].Value = "";
                        DataGridView2[6, j].Value = ObjReferenceMLst[i].Date__R_Date.ToShortDateString();
                        DataGridView2[7, j].Value = ""; 
                        DataGridView2[8, j].Value = ObjReferenceMLst[i].Amount__R_Amt;
                        DataGridView2[9, j].Value = ObjReferenceMLst[i].TotalAmountRcvd;
                        DataGridView2[10, j].Value = ObjReferenceMLst[i].AmountPending;
                        DataGridView2.Rows[j].DefaultCellStyle.BackColor = System.Drawing.Color.Pink;
                        // Each detail amount goes back to the column its serial came from (serial 1
                        // is column 11). The checkbox is ticked only when the bill has at least one
                        // saved detail.
                        for (int k = 0; k < ObjReferenceMLst[i].ItemDetail.Count; k++)
                        {
                            DataGridView2[10 + Convert.ToInt32(ObjReferenceMLst[i].ItemDetail[k].SrNo__R_SrNo), j].Value = ObjReferenceMLst[i].ItemDetail[k].Amt__R_Amt;
                            DataGridView2[1, j].Value = true;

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
        #endregion Fillgv
        #region KeyPressValidation
        /// <summary>
        /// Allows digits and backspace, and a decimal point only while the text has none: typing a
        /// point into "12" is kept, into "12.5" it is dropped. Setting Handled to true discards the
        /// key, so minus signs and other control keys are refused too.
        /// </summary>
        public void KeyPressValidation(ref TextBox t, KeyPressEventArgs e)
        {
            try
            {
                if (t.Text.Contains('.'))
                {
                    if ((e.KeyChar < '0' || e.KeyChar > '9') && (e.KeyChar != 8))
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
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
            #endregion KeyPressValidation
        }
        #endregion Basic Methods
        #endregion Methods

        public string stringKeyValue = "";

        #region Variables Declaration

        private IContainer components = null;

        #endregion Variables Declaration
    }
}
