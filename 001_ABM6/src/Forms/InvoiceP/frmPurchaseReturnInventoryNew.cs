/*
 * Builds a purchase return entry screen and moves data both ways between the form controls and a
 * shared Purchase object. Set_DataObject copies the header controls and the item grid into
 * ObjInvoice. Fillgv and Fill_DirectData_FromChallan go the other way: they load stored purchase
 * lines or challan data into dataGridView1 and then recalculate it through
 * Weldano.AmiGridView.InvoiceGridCalculate. The grid is addressed by fixed column indexes, so the
 * columns the fill methods write and the columns Set_DataObject reads must stay in step. Print
 * preview and customer locking come from the company INI section PurchaseReturnNew, and each
 * method other than the constructor catches its own exceptions, shows them and logs them rather
 * than rethrowing.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using Weldano;
using System.Data.SqlClient;
using ABM6_Item;
using IxveRix;
using ABM6_Account;
using ABM6_Challan.Defination;
using ABM6_Invoice.Defination;
using ABM6_Challan.DataLayer;
using ABM6_Invoice.DataLayer;
using System.Linq;
using ObbeNix;
using ABM6_Voucher;
using ClassLibrary1;

namespace ABM_6.Forms.InvoiceP
{
    public partial class frmPurchaseReturnInventoryNew : Form
    {
        #region D E C L A R A T I O N
         
        /// <summary>
        /// Set_DataObject stamps EntryDate only when SaveFlag is exactly "New"; any other value
        /// leaves EntryDate as it already is on ObjInvoice, while ModifiedDate is set on every
        /// call.
        /// </summary>
        public string
            Flag = "N",
            SFlag = "F",
            SaveFlag = "New";
        /// <summary>
        /// Fillgv sets this false while it writes rows and sets it true only after the grid has
        /// been recalculated; if Fillgv throws part way through, the flag stays false.
        /// </summary>
        bool blnGridChanged = false;
       

        private ABM6_Account.baseAccount ObjAccount = new ABM6_Account.baseAccount();
        /// <summary>
        /// Set_DataObject fills this one Purchase object on every call: its header fields are
        /// overwritten in place, and its item list is emptied and rebuilt from the grid.
        /// </summary>
        private ABM6_Invoice.Defination.Purchase ObjInvoice = new ABM6_Invoice.Defination.Purchase();

        private List<ABM6_Invoice.Defination.PurchaseTransaction> lstPendingInvoiceTran = new List<ABM6_Invoice.Defination.PurchaseTransaction>();
        private List<ABM6_Invoice.Defination.PurchaseTransaction> TemplstPendingInvoiceTran = new List<ABM6_Invoice.Defination.PurchaseTransaction>();
        
        /// <summary>
        /// Both data-layer objects are created when the form is constructed from Program.MyCmp2 and
        /// Program.oGlobal, so those must be set before the form is created.
        /// </summary>
        private ABM6_Challan.DataLayer.ChallanDL ObjChallanDL = new ABM6_Challan.DataLayer.ChallanDL(Program.MyCmp2, Program.oGlobal);
        private ABM6_Invoice.DataLayer.PurchaseDL ObjPurchaseDL = new ABM6_Invoice.DataLayer.PurchaseDL(Program.MyCmp2, Program.oGlobal);
        /// <summary>
        /// Set_DataObject stores this on the invoice as its challan ids, and
        /// Fill_DirectData_FromChallan reads the challan item lines with it, so it must be set
        /// before either method runs.
        /// </summary>
        public string strChallanId = "";
        public string DirectFlag = "F";
       private ABM6_Challan.Defination.Challan ObjOrder = new ABM6_Challan.Defination.Challan();
       public int SelectedChallanNo = 0;

       public string stringKeyValue = "";
       private string PurchaseIds = "";

       /// <summary>
       /// Set_DataObject appends to MasterLogString with += and never clears it, so the string
       /// grows with each call; TransactionLogString is reset at the start of each grid pass.
       /// </summary>
       public string MasterLogString = "";
       public string TransactionLogString = "";
        #endregion 

        #region C O N S T R U C T O R

        public frmPurchaseReturnInventoryNew()
        {
            InitializeComponent();
        }
        #endregion 

        #region M E T H O D S

      



        #region F U N C T I O N 

        /// <summary>
        /// Copies the form into ObjInvoice in two passes: header controls first, then every grid
        /// row marked "I" becomes a PurchaseTransaction in InvoiceItemDetail. An empty customer
        /// text stops the method before anything is written. A parse failure, such as an empty
        /// invoice number or payment days box, jumps to the catch, which shows and logs the error
        /// and returns normally, leaving ObjInvoice partly updated with no signal to the caller.
        /// </summary>
        public void Set_DataObject()
        {
            try
            {

                Program.oGlobal.objLog.WriteLog(Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");

                ABM6_Account.Account objAccountTemp = new ABM6_Account.Account();
                // Only empty text counts as no selection; SelId is not checked here.
                if (alstcustomerNew.SelText == "")
                {
                    MessageBox.Show("Please Select customer", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    alstcustomerNew.Focus();
                    return;
                }

                ObjInvoice.UserId__IM_UserId = Program.UserId;
                ObjInvoice.Year__IM_Year = Program.CurrentYear;
                // The cast assumes the sales combo holds AmisysItem entries and has a selection,
                // and a null SelectedItem throws on the next line. The long value passes through a
                // string into Convert.ToInt32, which throws OverflowException above
                // Int32.MaxValue.
                AmisysItem ar = (AmisysItem)cmbSales.SelectedItem;
                long ts = ar.Value;
                ObjInvoice.SalesAccId__IM_SalesAccId = Convert.ToInt32(ts.ToString());

                ObjInvoice.CustomerId__IM_CustId = alstcustomerNew.SelId;
                MasterLogString += "Customer Id :" + alstcustomerNew.SelId.ToString() + " ,";

                MasterLogString += "Customer Name :" + alstcustomerNew.SelText.ToString() + " ,";
               
                
                ObjInvoice.Suffix__IM_Suffix = txtSuffix.Text.ToString();
                ObjInvoice.Prefix__IM_Prefix = txtPrefix.Text;
                // int.Parse throws FormatException on an empty or non-numeric box, and that skips
                // every step after this one.
                ObjInvoice.InvNo__IM_InvNo = int.Parse(txtInvNo.Text);
                MasterLogString += txtInvNo.Text.ToString() + " ,";

                ObjInvoice.InvoiceNumber__IM_InvoiceNo = txtInvoiceNo.Text;
                MasterLogString += txtInvoiceNo.Text.ToString() + " ,";

                
                ObjInvoice.ChallanNo__IM_ChallanNo = txtChallanNo.Text;
                MasterLogString += txtChallanNo.Text.ToString() + " ,";

                ObjInvoice.LRNo__IM_LRNo = txtLrNo.Text;
                ObjInvoice.OrderNo__IM_OrderNo = txtOrderNo.Text.ToString();
                MasterLogString += txtLrNo.Text.ToString() + " ,";

                // Only the exact text "Cash Sale" maps to Cash; any other text, including an empty
                // combo, is stored as Credit.
                if (cmbCashCredit.Text == "Cash Sale" )
                {
                   
                    ObjInvoice.CashCredit__IM_CashCredit = "Cash";
                }
                else
                {
                    ObjInvoice.CashCredit__IM_CashCredit = "Credit";
                }

                ObjInvoice.ChallanId__IM_ChallanIds = strChallanId;
                ObjInvoice.Weight__IM_Weight = txtweight.Text.ToString();
               ObjInvoice.Freight__IM_Freight = txtwidth.Text.ToString();

                // The customer's account is read here only to copy its printing address onto the
                // invoice.
                objAccountTemp = Program.ObjAccountDL.ReadAccountNew(Convert.ToInt64(alstcustomerNew.SelId));
                ObjInvoice.CustomerAdd__IM_CustAdd = objAccountTemp.AccDetails.PrintingAddress__AD_PrintingAddress;
                MasterLogString += ObjInvoice.CustomerAdd__IM_CustAdd + " ,";

            

                if (SaveFlag == "New")
                {
                    ObjInvoice.EntryDate__IM_EntryDate = System.DateTime.Now;
                }
                ObjInvoice.ModifiedDate__IM_ModifiedDate = System.DateTime.Now;

                // Taking the Date part drops the time of day, so only the calendar date is stored.
                ObjInvoice.Date__IM_Date = dtpDate.Value.Date;
                MasterLogString += ObjInvoice.Date__IM_Date.ToString() + " ,";

                // SelId is converted through a string to Int32, so an id outside the int range
                // throws.
                ObjInvoice.HasteId__IM_HasteId = Convert.ToInt32(alstHaste.SelId.ToString());
                MasterLogString += " Haste Id : " + ObjInvoice.HasteId__IM_HasteId + " ,";

                ObjInvoice.HasteName = alstHaste.SelText.ToString();
               MasterLogString += " Haste Name : " + ObjInvoice.HasteName +   " ,";
                
               
                 
                ObjInvoice.BaleNo__IM_BaleNo = txtBaleNo.Text.ToString();
                MasterLogString += txtBaleNo.Text.ToString() + " ,";

                // The bale count is optional: an empty box leaves NoOFBale unchanged, while a
                // value outside -32768 to 32767 makes Convert.ToInt16 throw.
                if (txtNoOfBales.Text.ToString() != "")
                {

                    ObjInvoice.NoOFBale__IM_NoOfBale = Convert.ToInt16(txtNoOfBales.Text.ToString());
                    MasterLogString += txtNoOfBales.Text.ToString() + " ,";
                }

                // The challan and LR dates are stored without the time of day, but the LR log
                // entry writes the full control value, time included.
                ObjInvoice.ChallanDate__IM_ChallanDate = dtpChallanDate.Value.Date;
                MasterLogString += ObjInvoice.ChallanDate__IM_ChallanDate.ToString() + " ,";

                ObjInvoice.LRDate__IM_LRDate = dtpLrDate.Value.Date;
                MasterLogString += dtpLrDate.Value.ToString() + " ,";

                ObjInvoice.AgentId__IM_AgentId = alstAgent.SelId;

                MasterLogString += alstAgent.SelId.ToString() + " ,";
              
                if ((object)txtAgentComPer.Text != null)
                {
                    if (txtAgentComPer.Text.ToString() != "")
                    {
                        ObjInvoice.AgentCommPer__IM_AgentCommPer = Convert.ToDouble(txtAgentComPer.Text.ToString());
                    }
                }

                // Payment days has no empty check like the bale count, so an empty box throws and
                // skips everything after it, including the totals and the item lines.
                ObjInvoice.PymtDays__IM_PymtDays = int.Parse(txtpymtdays.Text.ToString());
                ObjInvoice.TransportName__IM_Transport = txtTransport.Text.ToString();
                MasterLogString += txtTransport.Text.ToString() + " ,";
              
                ObjInvoice.Remarks2__IM_Remarks2 = txtcomplex.Text;
               
                ObjInvoice.Remarks1__IM_Remarks1 = txtRemarks.Text;

                // MasterLogString is written once, after the header fields and before the totals
                // and the lines are handled.
                MasterLogString += txtRemarks.Text.ToString() + " Set_MasterObject   End. ,";

                ObjInvoice.SalesAccId__IM_SalesAccId = int.Parse(((AmisysItem)cmbSales.SelectedItem).Value.ToString());


                // NetAmt is copied from ReceivedAmount at this point, before SetChargesAndTotal
                // runs.
                ObjInvoice.NetAmt__IM_NetAmt = ObjInvoice.ReceivedAmount;

               
                Program.oGlobal.objLog.WriteLog(MasterLogString);
                
                // This call comes before the cleared test, so the test sees whatever amounts this
                // call leaves on ObjInvoice.
                SetChargesAndTotal();

                // Cleared is "F" while the bill exceeds the amount received and "T" otherwise. A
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


                // Removing from the last index downward keeps the remaining indexes valid as the
                // list shrinks. The list ends empty, so repeated calls do not add the same grid
                // rows twice.
                int ia = ObjInvoice.InvoiceItemDetail.Count;
                if (ia > 0)
                {
                    for (int iIndex = ia - 1; iIndex >= 0; iIndex--)
                    {
                        ObjInvoice.InvoiceItemDetail.Remove(ObjInvoice.InvoiceItemDetail[iIndex]);
                    }
                }


                // The transaction log is reset here, then appended to for each row and written
                // after each row, so every log write repeats the text of the rows before it.
                TransactionLogString = "frmPurchaseInventoryNew ~ Set_DataObject Set Transaction Data   Start. ";
                
                Program.oGlobal.objLog.WriteLog(TransactionLogString);
                
                // Every grid row is visited, including any row the fill methods left at index 0.
                // Only rows whose column 10 holds "I" become lines, and a null in column 10
                // throws.
                for (int iIndex = 0; iIndex < dataGridView1.Rows.Count; iIndex++)
                {
                    if (dataGridView1[10, iIndex].Value.ToString() == "I")
                    {
                        ABM6_Invoice.Defination.PurchaseTransaction transaction = new ABM6_Invoice.Defination.PurchaseTransaction();

                        // This column map is shared with the fill methods: 0 is the serial, 1 the
                        // id, 4 the item id and 5 the item name. These cells are required, and a
                        // null value throws NullReferenceException.
                        transaction.SrNo__IT_SrNo = Convert.ToInt32(dataGridView1[0, iIndex].Value.ToString());
                        TransactionLogString += dataGridView1[0, iIndex].Value.ToString() + " ,";

                        transaction.Id__IT_Id = Convert.ToInt64(dataGridView1[1, iIndex].Value.ToString());
                        TransactionLogString += " Id : " + dataGridView1[1, iIndex].Value.ToString() + " ,";

                          transaction.ItemId__IT_ItemId = Convert.ToInt32(dataGridView1[4, iIndex].Value.ToString());
                        TransactionLogString += " Item Id : " + dataGridView1[4, iIndex].Value.ToString() + " ,";

                            transaction.ItemName = dataGridView1[5, iIndex].Value.ToString();
                        TransactionLogString += " Item Name : " + dataGridView1[5, iIndex].Value.ToString() + " ,";

                          // Columns 7, 8, 11, 13, 14, 16 to 19 and 29 are optional: a null or
                          // empty cell leaves that field at the new transaction's default instead
                          // of throwing.
                          if (dataGridView1[7, iIndex].Value != null)
                            {
                                if (dataGridView1[7, iIndex].Value.ToString() != "")
                                {
                                    transaction.Desc1__IT_Desc1 = dataGridView1[7, iIndex].Value.ToString();
                                }
                            }


                        if (dataGridView1[8, iIndex].Value != null)
                        {
                            if (dataGridView1[8, iIndex].Value.ToString() != "")
                            {
                                transaction.Desc3__IT_Desc3 = dataGridView1[8, iIndex].Value.ToString();
                            }
                        }
                        if (dataGridView1[11, iIndex].Value != null)
                        {
                            if (dataGridView1[11, iIndex].Value.ToString() != "")
                            {
                                transaction.Desc4__IT_Desc4 = dataGridView1[11, iIndex].Value.ToString();
                            }
                        }
                        if (dataGridView1[16, iIndex].Value != null)
                        {
                            if (dataGridView1[16, iIndex].Value.ToString() != "")
                            {
                                transaction.PTS__IT_PTS = Convert.ToDouble(dataGridView1[16, iIndex].Value.ToString());
                            }
                        }
                        if (dataGridView1[17, iIndex].Value != null)
                        {
                            if (dataGridView1[17, iIndex].Value.ToString() != "")
                            {
                                transaction.PTR__IT_PTR = Convert.ToDouble(dataGridView1[17, iIndex].Value.ToString());
                            }
                        }
                        if (dataGridView1[18, iIndex].Value != null)
                        {
                            if (dataGridView1[18, iIndex].Value.ToString() != "")
                            {
                                transaction.Packing__IT_Packing = Convert.ToDouble(dataGridView1[18, iIndex].Value.ToString());
                            }
                        }
                        if (dataGridView1[19, iIndex].Value != null)
                        {
                            if (dataGridView1[19, iIndex].Value.ToString() != "")
                            {
                                // Convert.ToDateTime parses the cell text with the current
                                // culture, so a date in another format throws and stops the whole
                                // pass.
                                transaction.MfgDate__IT_MfgDate = Convert.ToDateTime(dataGridView1[19, iIndex].Value.ToString());
                            }
                        }

                        if (dataGridView1[13, iIndex].Value != null)
                        {
                            if (dataGridView1[13, iIndex].Value.ToString() != "")
                            {
                                transaction.Extra3__IT_Extra3 = dataGridView1[13, iIndex].Value.ToString();
                            }
                        }
                        if (dataGridView1[14, iIndex].Value != null)
                        {
                            if (dataGridView1[14, iIndex].Value.ToString() != "")
                            {
                                transaction.Extra4__IT_Extra4 = dataGridView1[14, iIndex].Value.ToString();
                            }
                        }


                        // Columns 20, 21, 22, 25, 28, 31 and 32 to 35 are required. Columns 21 and
                        // 22 must parse as whole numbers, and 28 and 32 to 35 as numbers.
                        transaction.Extra1__IT_Extra1 = dataGridView1[20, iIndex].Value.ToString();
                        transaction.Flag__IT_Flag = Convert.ToInt32(dataGridView1[21, iIndex].Value.ToString()); 

                         transaction.RefId__IT_refId = Convert.ToInt64(dataGridView1[22, iIndex].Value.ToString());

                          transaction.RefType__IT_RefType = dataGridView1[25, iIndex].Value.ToString();

                            transaction.Pcs__IT_Pcs = Convert.ToDouble(dataGridView1[28, iIndex].Value.ToString());
                        TransactionLogString += " PCS : " + dataGridView1[28, iIndex].Value.ToString() + " ,";

                        transaction.StockQty__IT_StockQty = Convert.ToDouble(dataGridView1[32, iIndex].Value.ToString());

                        if (dataGridView1[29, iIndex].Value != null)
                        {
                            if (dataGridView1[29, iIndex].Value.ToString() != "")
                            {
                                transaction.Mtrs__IT_Mtrs = Convert.ToDouble(dataGridView1[29, iIndex].Value.ToString());
                            }
                        }
                      // The MTR log entry writes the metres value taken from column 29.
                      TransactionLogString += " MTR : " + transaction.Mtrs__IT_Mtrs.ToString() + " ,";

                      transaction.InvQty__IT_InvQty = Convert.ToDouble(dataGridView1[33, iIndex].Value.ToString());
                      TransactionLogString += " Qty : " + dataGridView1[33, iIndex].Value.ToString() + " ,";
                        
                       transaction.Rate__IT_Rate = Convert.ToDouble(dataGridView1[34, iIndex].Value.ToString());
                       TransactionLogString += " Rate : " + dataGridView1[34, iIndex].Value.ToString() + " ,";

                       transaction.RateType__IT_RateType = dataGridView1[31, iIndex].Value.ToString();

                        transaction.SubTotal__IT_SubTotal = Convert.ToDouble(dataGridView1[35, iIndex].Value.ToString());
                        TransactionLogString += " SubTotal : " + dataGridView1[35, iIndex].Value.ToString() + " ,";
                      

                         // A line is added only after all of its cells have parsed, so a failing
                         // row adds nothing, but the rows before it stay in InvoiceItemDetail.
                         ObjInvoice.InvoiceItemDetail.Add(transaction);
                         TransactionLogString += " Set To the ObjInvoie.ItemDetail.Add Transaction   End. ";
                        Program.oGlobal.objLog.WriteLog(TransactionLogString);



                    }
                }

               

              
               

                Program.oGlobal.objLog.WriteLog(Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception ex)
            {
                // The error is shown and logged and the method returns normally, so a caller that
                // saves next sees whatever ObjInvoice held when the exception was thrown.
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        
       

        
       

        /// <summary>
        /// Loads the stored purchase lines for Id into the grid, inserting each one at index i + 1
        /// so that a row already at index 0 stays first; an insert at i + 1 needs the grid to hold
        /// at least one row beforehand. Column 1 gets Id on every row and column 10 gets "I", which
        /// is what Set_DataObject later reads back.
        /// </summary>
        public void Fillgv(Int64 Id,ABM6_Invoice.Defination.Purchase objI)
        {
            try
            {
                List<ABM6_Invoice.Defination.PurchaseTransaction> lstO = new List<ABM6_Invoice.Defination.PurchaseTransaction>();
                lstO = ObjPurchaseDL.Read_TransactionNew( Id);
               
                blnGridChanged = false;

                for (int i = 0; i < lstO.Count; i++)
                {
                    dataGridView1.Rows.Insert((i + 1), 1);

                    // Serial numbers start at 1 and match the row index they are inserted at: the
                    // third stored line goes to row 3 with serial 3.
                    dataGridView1[0, (i + 1)].Value = (i + 1);
                    dataGridView1[1, (i + 1)].Value = Id;
                    dataGridView1[2, (i + 1)].Value = lstO[i].GroupNo;
                    dataGridView1[3, (i + 1)].Value = lstO[i].GrpName;
                    dataGridView1[4, (i + 1)].Value = lstO[i].ItemId__IT_ItemId.ToString();
                    dataGridView1[5, (i + 1)].Value = lstO[i].ItemName.ToString();
                   dataGridView1[10, (i + 1)].Value = "I";



                   dataGridView1[7, (i + 1)].Value = lstO[i].Desc1__IT_Desc1;
                   dataGridView1[8, (i + 1)].Value = lstO[i].Desc3__IT_Desc3;
                   // Metres are written to both column 9 and column 29, and pieces to both column
                   // 12 and column 28; Set_DataObject reads 28 and 29 back.
                   dataGridView1[9, (i + 1)].Value = Convert.ToDouble(lstO[i].Mtrs__IT_Mtrs.ToString());

                   dataGridView1[11, (i + 1)].Value = lstO[i].Desc4__IT_Desc4;
                   dataGridView1[12, (i + 1)].Value = Convert.ToDouble(lstO[i].Pcs__IT_Pcs.ToString());

                   dataGridView1[13, (i + 1)].Value = lstO[i].Extra3__IT_Extra3.ToString();
                  
                   // Extra4 is written only when it is present and non-empty; otherwise column 14
                   // keeps whatever the new row's cell already holds.
                   if ((object)lstO[i].Extra4__IT_Extra4 != null)
                   {
                       if (lstO[i].Extra4__IT_Extra4.ToString() != "")
                       {
                           dataGridView1[14, (i + 1)].Value = lstO[i].Extra4__IT_Extra4.ToString();
                       }
                   }
                   
                      dataGridView1[16, (i + 1)].Value = Convert.ToDouble(lstO[i].PTS__IT_PTS.ToString());

                   dataGridView1[17, (i + 1)].Value = Convert.ToDouble(lstO[i].PTR__IT_PTR.ToString());
                   dataGridView1[18, (i + 1)].Value = Convert.ToDouble(lstO[i].Packing__IT_Packing.ToString());
                   // The round trip through ToShortDateString and Convert.ToDateTime drops the
                   // time of day, using the current culture both ways.
                   dataGridView1[19, (i + 1)].Value = Convert.ToDateTime(lstO[i].MfgDate__IT_MfgDate.ToShortDateString());
                   dataGridView1[20, (i + 1)].Value = lstO[i].Extra1__IT_Extra1;
                   dataGridView1[21, (i + 1)].Value = lstO[i].Flag__IT_Flag;

                   dataGridView1[22, (i + 1)].Value = lstO[i].RefId__IT_refId;

                   dataGridView1[25, (i + 1)].Value = lstO[i].RefType__IT_RefType;

                   dataGridView1[33, (i + 1)].Value = Convert.ToDouble(lstO[i].InvQty__IT_InvQty.ToString());
                   dataGridView1[28, (i + 1)].Value = Convert.ToDouble(lstO[i].Pcs__IT_Pcs.ToString());
                   dataGridView1[29, (i + 1)].Value = Convert.ToDouble(lstO[i].Mtrs__IT_Mtrs.ToString());
                   dataGridView1[31, (i + 1)].Value = lstO[i].RateType__IT_RateType.ToString();
                   dataGridView1[32, (i + 1)].Value = lstO[i].InvQty__IT_InvQty.ToString();
                   dataGridView1[32, (i + 1)].Value = lstO[i].StockQty__IT_StockQty.ToString();
                   dataGridView1[34, (i + 1)].Value = lstO[i].Rate__IT_Rate.ToString();
                    dataGridView1[35, (i + 1)].Value = lstO[i].SubTotal__IT_SubTotal.ToString();
                   
                  
                   // txtTotal is refreshed from column 35 of the grid's last row on each pass, so
                   // after the loop it holds that cell's value as it was before the recalculation
                   // below.
                   int Nor = dataGridView1.Rows.Count;
                   txtTotal.Text = dataGridView1[35, Nor - 1].Value.ToString();
                   

                }

                // The recalculation runs once, after every row is written and while blnGridChanged
                // is still false.
                Weldano.AmiGridView.InvoiceGridCalculate(ref dataGridView1, "F");
                
               
                blnGridChanged = true;
                
            
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Filters keystrokes for a numeric text box. Digits 0 to 9 (codes 48 to 57) and backspace
        /// (8) always pass, and a point (46) passes only while the text has none yet: for "12" a
        /// '.' is accepted, giving "12.", but for "12.5" a second '.' is blocked. Setting Handled
        /// to true is what drops the key, and text pasted into the box is not checked by this
        /// method.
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
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

      


        /// <summary>
        /// Sets the print-preview box from the company INI, section PurchaseReturnNew, key
        /// PrintPreview, which defaults to "T" when the key is missing. Only "T" and "F" change the
        /// box; any other value leaves it as it was.
        /// </summary>
        public void Fill_PrintPreview_CheckBox()
        {
            try
            {

                string PrintPrevieusData = INIAccess.INIRead(Program.oGlobal.CompanyIni, "PurchaseReturnNew", "PrintPreview", "T");

                string DesignVisble = INIAccess.INIRead(Program.oGlobal.CompanyIni, "PurchaseReturnNew", "DesignVisible", "");

                if (PrintPrevieusData == "T")
                {
                    chkPrintPreview.Checked = true;
                }
                else if (PrintPrevieusData == "F")
                {
                    chkPrintPreview.Checked = false;
                }
              
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
            
        }

       
        

        #endregion
        /// <summary>
        /// Fills the header and the grid from challan data. Header fields come from the first
        /// challan that Id returns, while the challan and bale numbers are joined from all of them.
        /// Item lines are read with strChallanId rather than the Id argument. An empty challan list
        /// makes lstO[0] throw, so nothing is filled and the error is shown.
        /// </summary>
        public void Fill_DirectData_FromChallan(string Id)
        {
            try
            {

                List<ABM6_Challan.Defination.Challan> lstO = new List<ABM6_Challan.Defination.Challan>();

                ABM6_Challan.Defination.Challan objOChallan = new ABM6_Challan.Defination.Challan();

                // The INI key custmoreFlag set to "T" disables the customer list so the challan's
                // customer stays fixed; any other value, including the default "F", leaves the
                // list enabled.
                string UserKeys = INIAccess.INIRead(Program.oGlobal.CompanyIni, "PurchaseReturnNew", "custmoreFlag", "F");
                if (UserKeys == "T")
                {
                    alstcustomerNew.Enabled = false;
                }
                else
                {
                    alstcustomerNew.Enabled = true;
                }


                lstO = ObjChallanDL.Read_ChallanForInvoice(Id);
                objOChallan = lstO[0];
                string strchallans = "";
                string strbalenos = "";
                // Each number is followed by a comma and the last comma is cut off: challans C1
                // and C2 give "C1,C2".
                for (int i = 0; i < lstO.Count; i++)
                {
                    strchallans = strchallans + lstO[i].InvoiceNumber__IM_InvoiceNo + ",";
                    strbalenos = strbalenos + lstO[i].BaleNo__IM_BaleNo + ",";

                }
                if (strchallans.Length > 0)
                    strchallans = strchallans.Substring(0, strchallans.Length - 1);

                if (strbalenos.Length > 0)
                    strbalenos = strbalenos.Substring(0, strbalenos.Length - 1);

                txtChallanNo.Text = strchallans.ToString();
                txtBaleNo.Text = strbalenos.ToString();

                // The header comes from the first challan only, and the customer and agent ids go
                // through int.Parse of their string form.
                alstcustomerNew.SelId = int.Parse(objOChallan.CustomerId__IM_CustId.ToString());
                alstcustomerNew.SelText = objOChallan.CustName.ToString();
                txtLrNo.Text = objOChallan.LRNo__IM_LRNo.ToString();
                txtOrderNo.Text = objOChallan.OrderNo__IM_OrderNo.ToString();
                txtNoOfBales.Text = objOChallan.NoOFBale__IM_NoOfBale.ToString();
                dtpDate.Value = objOChallan.Date__IM_Date;
                dtpChallanDate.Value = objOChallan.Date__IM_Date;
                dtpLrDate.Value = objOChallan.LRDate__IM_LRDate;
                alstAgent.SelId = int.Parse(objOChallan.AgentId__IM_AgentId.ToString());
                alstAgent.SelText = objOChallan.AgentName.ToString();
                alstHaste.SelId = objOChallan.HasteId__IM_HasteId;
                alstHaste.SelText = objOChallan.HasteName;
                alstTrasport.SelText = objOChallan.TransportName__IM_Transport.ToString();
                txtTransport.Text = objOChallan.TransportName__IM_Transport.ToString();
                alstDelivery.SelText = objOChallan.DeliveryAt__IM_DeliveryAt.ToString();
                txtRemarks.Text = objOChallan.Remarks1__IM_Remarks1;
                ABM6_Item.ItemGroup objOIG = new ABM6_Item.ItemGroup();
                ABM6_Item.Item objOItem = new ABM6_Item.Item();
                List<ABM6_Challan.ChallanTransaction> lstI = new List<ABM6_Challan.ChallanTransaction>();
                lstI = ObjChallanDL.Read_Transaction_Data_ForInvoice(strChallanId);

                // Each line is inserted at i + 1 as in Fillgv, and its item is read again through
                // ObjItemDL to get the group number and name for columns 2 and 3.
                for (int i = 0; i < lstI.Count; i++)
                {
                    dataGridView1.Rows.Insert((i + 1), 1);
                    dataGridView1[0, (i + 1)].Value = (i + 1);

                    int ItemNo = Convert.ToInt32(lstI[i].ItemId__IT_ItemId.ToString());
                    objOItem = Program.ObjItemDL.ReadItem(ItemNo);
                    int Groupno = Convert.ToInt32(objOItem.GroupNo__IM_GrpNo.ToString());


                    // Column 1 holds the customer id here, whereas Fillgv puts the purchase id
                    // there; Set_DataObject reads the column as the transaction id either way.
                    dataGridView1[1, (i + 1)].Value = alstcustomerNew.SelId;
                    dataGridView1[2, (i + 1)].Value = Groupno;
                    dataGridView1[3, (i + 1)].Value = objOItem.GroupName;
                    dataGridView1[4, (i + 1)].Value = lstI[i].ItemId__IT_ItemId.ToString();
                    dataGridView1[5, (i + 1)].Value = lstI[i].ItemName.ToString();
                    dataGridView1[10, (i + 1)].Value = "I";
                    dataGridView1[6, (i + 1)].Value = lstI[i].Desc1__IT_Desc1;
                    dataGridView1[7, (i + 1)].Value = lstI[i].Desc2__IT_Desc2;
                    dataGridView1[8, (i + 1)].Value = lstI[i].Desc3__IT_Desc3;
                    dataGridView1[31, (i + 1)].Value = lstI[i].RateType__IT_RateType.ToString();
                    // Column 21 takes Desc3 and column 22 takes Remark2. Set_DataObject parses 21
                    // as Int32 and 22 as Int64, so both must hold numeric text for a later save to
                    // succeed.
                    dataGridView1[21, (i + 1)].Value = lstI[i].Desc3__IT_Desc3.ToString();
                    dataGridView1[23, (i + 1)].Value = lstI[i].Desc4__IT_Desc4;
                    dataGridView1[22, (i + 1)].Value = lstI[i].Remark2__IT_Remark2.ToString();
                    dataGridView1[33, (i + 1)].Value = Convert.ToDouble(lstI[i].Pcs__IT_Pcs.ToString());
                    dataGridView1[28, (i + 1)].Value = Convert.ToDouble(lstI[i].Pcs__IT_Pcs.ToString());
                    dataGridView1[29, (i + 1)].Value = Convert.ToDouble(lstI[i].Cut__IT_Cut.ToString());
                    dataGridView1[32, (i + 1)].Value = lstI[i].StockQty__IT_StockQty.ToString();
                    dataGridView1[33, (i + 1)].Value = lstI[i].Pcs__IT_Pcs.ToString();
                    dataGridView1[34, (i + 1)].Value = lstI[i].Rate__IT_Rate.ToString();
                    dataGridView1[35, (i + 1)].Value = lstI[i].SubTotal__IT_SubTotal.ToString();
                }

                // After the recalculation, the total box takes column 35 of the last row, read
                // after the calculation rather than inside the loop as in Fillgv.
                Weldano.AmiGridView.InvoiceGridCalculate(ref dataGridView1, "F");

                int Noor = dataGridView1.Rows.Count;
                txtTotal.Text = dataGridView1[35, Noor - 1].Value.ToString();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion 
        
        #region E V E N T S
        /// <summary>
        /// Applies the theme and the current user's rights, then focuses the customer list. The
        /// start entry goes to the form log and the end entry to the general log.
        /// </summary>
        private void frmPurchaseReturnInventoryNew_Load(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteFormLog(Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");

                Weldano.AmiTheme2016.ApplyTheme(this);

                Program.oGlobal.UserStatus(this, Program.LstUserRights);
                alstcustomerNew.Focus();
                Program.oGlobal.objLog.WriteLog(Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

    }
}
