/*
 * Builds a challan record from an entry form: lookup lists and combo boxes are filled from
 * account, keyword and item-group data, the item grid gets its layout, and item rows come either
 * from a saved challan or from the add-item fields. Rows holding items are marked "I" in column
 * 10, and each routine that reads, counts or checks items looks only at those rows. AddColumns has
 * to run before Fillgv or SetAddItemNew, because both place items from row 1 onward beneath the
 * row 0 that AddColumns hides. Set_DataObject then copies the header fields and every marked grid
 * row into the shared ObjChallan, writing progress into the two log strings as it goes.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using ABM6_Account.Defination;
using Weldano;
using ClassLibrary1;

//MYSQL
using MySql.Data;
using MySql.Data.MySqlClient;
//Excel
using Excel = Microsoft.Office.Interop.Excel;
//Weldano Global
using ABM6_Account;
using IxveRix.Defination;
using ABM6_Voucher;
using ABM6_Item;
using ABM6_Reference;
using ABM6_Attendence;
using ABM6_Invoice.Defination;
using ABM6_Challan;

namespace ABM_6.Forms.Challan
{
    public partial class frmNewChallanAgainOrder : Form
    {
        private System.ComponentModel.IContainer components = null;

        public string Flag = "N";
        /// <summary>
        /// Only the exact value "New" makes Set_DataObject stamp EntryDate with the current time.
        /// Any other value leaves the entry date as it was, while ModifiedDate is refreshed on
        /// every call.
        /// </summary>
        public string SaveFlag = "New"; // Default 

        /// <summary>
        /// Held false while AddColumns and Fillgv rewrite the grid in code, and set true once they
        /// finish.
        /// </summary>
        private bool blnGridChanged = false;

        public string SelectedOrderNo ="";
        /// <summary>
        /// Set_DataObject copies this id into the challan's order id, but it takes the order number
        /// from txtOrderNo, not from SelectedOrderNo.
        /// </summary>
        public long SelectedOrderId = 0;
        /// <summary>
        /// Nothing in this code clears these strings, so each call to Set_DataObject adds to the
        /// text left by the previous call.
        /// </summary>
        public string MasterLogString = "";
        public string TransactionLogString = "";

        baseAccount ObjAccount = new baseAccount();
        /// <summary>
        /// One challan object serves the whole life of the form. Set_DataObject overwrites its
        /// header fields and rebuilds its ItemDetail list on each call.
        /// </summary>
        ABM6_Challan.Defination.Challan ObjChallan = new ABM6_Challan.Defination.Challan();
        /// <summary>
        /// Program.MyCmp2 and Program.oGlobal are read at this point, when the form is constructed,
        /// not each time data is saved.
        /// </summary>
        ABM6_Challan.DataLayer.ChallanDL ObjChallanDL = new ABM6_Challan.DataLayer.ChallanDL(Program.MyCmp2, Program.oGlobal);
        /// <summary>
        /// Starts as "RD". AddColumns replaces it with the text of one cell from the freshly
        /// laid-out grid.
        /// </summary>
        private string RD = "RD";
        public frmNewChallanAgainOrder()
        {
            InitializeComponent();
        }
        #region "Methods "

        /// <summary>
        /// Copies the header controls into ObjChallan, runs SetChargesAndTotal, and then rebuilds
        /// ObjChallan.ItemDetail from the grid rows marked "I". Any failed conversion is caught at
        /// the bottom, shown in a message box and written to the exception log, so the caller gets
        /// no return value telling it whether the copy finished.
        /// </summary>
        public void Set_DataObject()
        {
            try
            {
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");

                ABM6_Account.Account objAccount = new ABM6_Account.Account();
                ObjChallan.UserId__IM_UserId = Program.UserId;
                ObjChallan.Year__IM_Year = Program.CurrentYear;

                // With no customer the method returns early. User id and year are already set by
                // then, no other field has changed, and MasterLogString holds only the warning
                // text.
                if (alstCustomer.SelText == "")
                {
                    MessageBox.Show("Please Select customer", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    MasterLogString = "Please Select Customer";
                    alstCustomer.Focus();
                    return;
                }

                MasterLogString = MasterLogString + "Master Set_DataObject Start : ";

                // If the sales combo has no selected item, Amis is null and the next line throws.
                // The catch below reports the error, and the header stays half copied.
                AmisysItem Amis = (AmisysItem)cmbSales.SelectedItem;
                long intt = Amis.Value;
                ObjChallan.SalesAccId__IM_SalesAccId = Convert.ToInt32(intt);                
                
                ObjChallan.CustomerId__IM_CustId = alstCustomer.SelId;
                MasterLogString = MasterLogString + "Customer Id :" + alstCustomer.SelId.ToString() + " ,";
                MasterLogString = MasterLogString + "Customer Name :" + alstCustomer.SelText.ToString() + " ,";
                ObjChallan.Suffix__IM_Suffix = txtSuffix.Text.ToString();
                ObjChallan.Prefix__IM_Prefix = txtPrefix.Text;
                // int.Parse throws on a blank or non-numeric invoice number, so every field after
                // this line keeps its old value.
                ObjChallan.InvNo__IM_InvNo = int.Parse(txtInvNo.Text);
                MasterLogString = MasterLogString + txtInvNo.Text.ToString() + " ,";
                ObjChallan.InvoiceNumber__IM_InvoiceNo = txtInvoiceNo.Text;
                MasterLogString = MasterLogString + txtInvoiceNo.Text.ToString() + " ,";
                ObjChallan.ChallanNo__IM_ChallanNo = txtChallanNo.Text;
                MasterLogString = MasterLogString + txtChallanNo.Text.ToString() + " ,";
                ObjChallan.LRNo__IM_LRNo = txtLrNo.Text;
                MasterLogString = MasterLogString + txtLrNo.Text.ToString() + " ,";
                ObjChallan.OrderId__IM_OrderId = SelectedOrderId;
                ObjChallan.OrderNo__IM_OrderNo = txtOrderNo.Text.ToString();
                // Only the exact text "Cash Sale" gives "Cash". Any other text, blank included,
                // gives "Credit".
                if (cmbCashCredit.Text == "Cash Sale")  // Cash / Credit
                {
                    ObjChallan.CashCredit__IM_CashCredit = "Cash";
                }
                else
                {
                    ObjChallan.CashCredit__IM_CashCredit = "Credit";
                }
                // The customer account is read again here to get its printing address, so the
                // address reflects the stored account at the time of saving.
                objAccount = Program.ObjAccountDL.ReadAccountNew(Convert.ToInt64(alstCustomer.SelId));
                ObjChallan.CustomerAdd__IM_CustAdd = objAccount.AccDetails.PrintingAddress__AD_PrintingAddress;
               
                MasterLogString = MasterLogString + ObjChallan.CustomerAdd__IM_CustAdd + " ,";

                if (SaveFlag == "New")
                {
                    ObjChallan.EntryDate__IM_EntryDate = System.DateTime.Now;
                }

                ObjChallan.ModifiedDate__IM_ModifiedDate = System.DateTime.Now;
                // Taking the Date of the picker value keeps only the date part, with the time at
                // midnight.
                ObjChallan.Date__IM_Date = dtpDate.Value.Date;
                MasterLogString = MasterLogString + ObjChallan.Date__IM_Date.ToString() + " ,";

                // The haste id goes through its string form before conversion to Int32, and a
                // value outside the Int32 range throws into the catch.
                ObjChallan.HasteId__IM_HasteId = Convert.ToInt32(alstHaste.SelId.ToString());
                MasterLogString = MasterLogString + " Haste Id : " + ObjChallan.HasteId__IM_HasteId + " ,";

                ObjChallan.HasteName = alstHaste.SelText.ToString();
                MasterLogString = MasterLogString + " Haste Name : " + ObjChallan.HasteName + " ," ;

                ObjChallan.BaleNo__IM_BaleNo = txtBaleNo.Text.ToString();
                MasterLogString = MasterLogString + txtBaleNo.Text.ToString() + " ,";

                // A blank bale count leaves the bale count from any earlier call in place. A
                // non-numeric value, or one outside the Int16 range, throws.
                if (txtNoOfBales.Text.ToString() != "")
                {
                    ObjChallan.NoOFBale__IM_NoOfBale = Convert.ToInt16(txtNoOfBales.Text.ToString());
                    MasterLogString = MasterLogString + txtNoOfBales.Text.ToString() + " ,";
                }

                ObjChallan.ChallanDate__IM_ChallanDate = dtpChallanDate.Value.Date;
                MasterLogString = MasterLogString + ObjChallan.ChallanDate__IM_ChallanDate.ToString() + " ,";

                ObjChallan.LRDate__IM_LRDate = dtpLrDate.Value.Date;
                // The LR date is stored as its date part only, but the log records the full picker
                // value, time included.
                MasterLogString = MasterLogString + dtpLrDate.Value.ToString() + " ,";

                ObjChallan.AgentId__IM_AgentId = alstAgent.SelId;
                MasterLogString = MasterLogString + alstAgent.SelId.ToString() + " ,";

                ObjChallan.TransportName__IM_Transport = txtTransport.Text.ToString();
                MasterLogString = MasterLogString + txtTransport.Text.ToString() + " ,";

                ObjChallan.DeliveryAt__IM_DeliveryAt = txtDeliveryAt.Text.ToString();
                MasterLogString = MasterLogString + txtDeliveryAt.Text.ToString()  + " ,";

                ObjChallan.Remarks1__IM_Remarks1 = txtRemarks.Text;
                MasterLogString = MasterLogString + txtRemarks.Text.ToString() + " Set_MasterObject   End. ,";

                ObjChallan.Remarks2__IM_Remarks2 = txtTranRemarks.Text;


                // The sales account id is set a second time from the same selected combo item,
                // this time by parsing its string form, so the stored value matches the one set
                // above.
                ObjChallan.SalesAccId__IM_SalesAccId = int.Parse(((AmisysItem)cmbSales.SelectedItem).Value.ToString()); 
                
                Program.oGlobal.objLog.WriteLog(MasterLogString);

            

                #region " Calculation "
        
                // This runs before ItemDetail is cleared and refilled, while the list still holds
                // the items from any earlier call.
                SetChargesAndTotal();
                #endregion

                #region " Empty ObjInvoice Transaction "
                // Items are removed from the last index down to the first, so each removal leaves
                // the indexes still to be visited unchanged. With three items, indexes 2, 1 and 0
                // go in that order.
                int P = ObjChallan.ItemDetail.Count;
                if (P > 0)
                {
                    for (int j = P - 1; j >= 0; j--)
                    {
                        ObjChallan.ItemDetail.Remove(ObjChallan.ItemDetail[j]);
                    }
                }
                #endregion

                #region "ObjInvoice Set Transaction Data "

                TransactionLogString = " frmNewChallanAgainOrder ~ Set_DataObject Set Transaction Data   Start. ";
                Program.oGlobal.objLog.WriteLog(TransactionLogString);
                // Only rows whose column 10 holds "I" become transactions, which skips the hidden
                // row 0 and any row that is not an item. A null in column 10 throws here.
                for (int i = 0; i < dataGridView1.Rows.Count; i++)
                {
                    #region "ObjInvoice Add Transaction on Grid Layer "
                    if (dataGridView1[10, i].Value.ToString() == "I")
                    {
                        ChallanTransaction objT = new ChallanTransaction();

                        objT.SrNo__IT_SrNo = Convert.ToInt32(dataGridView1[0, i].Value.ToString());
                        TransactionLogString = TransactionLogString + dataGridView1[0, i].Value.ToString() + " ,"; 
                        
                        objT.Id__IT_Id = Convert.ToInt64(dataGridView1[1, i].Value.ToString());
                        TransactionLogString = TransactionLogString + " Id : " + dataGridView1[1, i].Value.ToString() + " ,"; 
                        
                        objT.ItemId__IT_ItemId = Convert.ToInt32(dataGridView1[4, i].Value.ToString());
                        TransactionLogString = TransactionLogString + " Item Id : " + dataGridView1[4, i].Value.ToString() + " ,"; 
                        
                        objT.ItemName = dataGridView1[5, i].Value.ToString();
                        TransactionLogString = TransactionLogString + " Item Name : " + dataGridView1[5, i].Value.ToString() + " ,";  
                        
                        // Column 6 is read with Convert.ToString, which turns a null cell into an
                        // empty string. SetAddItemNew never fills column 6, while the other
                        // columns here use .Value.ToString(), which throws on a null cell.
                        objT.Desc1__IT_Desc1 = Convert.ToString(dataGridView1[6, i].Value);
                        objT.Desc2__IT_Desc2 = dataGridView1[7, i].Value.ToString();

                        objT.Desc3__IT_Desc3 = dataGridView1[21, i].Value.ToString();
                       
                        objT.Desc4__IT_Desc4 = dataGridView1[23, i].Value.ToString();

                        // The column numbers read here (28 pieces, 29 cut, 31 rate type, 33
                        // quantity, 34 rate, 35 subtotal) are the same ones Fillgv and
                        // SetAddItemNew write to, so all three routines must be changed together.
                        objT.Pcs__IT_Pcs = Convert.ToDouble(dataGridView1[28, i].Value.ToString());
                        objT.Cut__IT_Cut = Convert.ToDouble(dataGridView1[29, i].Value.ToString());
                        TransactionLogString = TransactionLogString + " PCS : " + dataGridView1[28, i].Value.ToString() + " ,";

                        objT.InvQty__IT_InvQty = Convert.ToDouble(dataGridView1[33, i].Value.ToString());
                        TransactionLogString = TransactionLogString + " Qty : " + dataGridView1[33, i].Value.ToString() + " ,"; 
                        
                        objT.RateType__IT_RateType = dataGridView1[31, i].Value.ToString();
                        objT.Rate__IT_Rate = Convert.ToDouble(dataGridView1[34, i].Value.ToString());
                        TransactionLogString = TransactionLogString + " Rate : " + dataGridView1[34, i].Value.ToString() + " ,"; 
                        
                        objT.SubTotal__IT_SubTotal = Convert.ToDouble(dataGridView1[35, i].Value.ToString());
                        TransactionLogString = TransactionLogString + " SubTotal : " + dataGridView1[35, i].Value.ToString() + " ,"; 
                        
                        ObjChallan.ItemDetail.Add(objT);
                        TransactionLogString += " Set To the ObjInvoie.ItemDetail.Add Transaction   End. ";
                        // The log string grows across rows, so each write repeats every row logged
                        // before it along with the new one.
                        Program.oGlobal.objLog.WriteLog(TransactionLogString);
                    }
                    #endregion
                }
                #endregion

                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception Exc)
            {
                // A conversion error partway through the grid leaves ItemDetail holding only the
                // rows read before the failing one.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Exc.Message + " Source : " + Exc.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Adds one grid row for each transaction in objI and then recalculates the grid. Rows go
        /// in at index i + 1 beneath the hidden row 0, with serial numbers from 1 upward. Two
        /// transactions, for example, fill rows 1 and 2 with serials 1 and 2.
        /// </summary>
        public void Fillgv(long Id, ABM6_Challan.Defination.Challan objI)
        {
            try
            {
                #region " Declarations "
                int P;
                int I;
                ItemGroup ObjGroup = new ItemGroup();
                ABM6_Item.Item objItem = new ABM6_Item.Item();
                List<ABM6_Challan.ChallanTransaction> lstChallanT = new List<ABM6_Challan.ChallanTransaction>();
                // lstChallanT now points at objI's own item list, so the rows come straight from
                // the challan that was passed in.
                lstChallanT = objI.ItemDetail;
                blnGridChanged = false;
                #endregion
                #region "Grid set"
                for (int i = 0; i < lstChallanT.Count; i++)
                {
                    dataGridView1.Rows.Insert(i + 1, 1);
                    dataGridView1[0, i + 1].Value = i + 1;

                    P = Convert.ToInt32(lstChallanT[i].ItemId__IT_ItemId.ToString());
                    // Each item is looked up one at a time to get its group number and group name,
                    // so the grid shows the item's current group rather than anything stored with
                    // the transaction.
                    objItem = Program.ObjItemDL.ReadItem(P);
                    I = Convert.ToInt32(objItem.GroupNo__IM_GrpNo.ToString());
                    // Column 1 gets the same Id on every row. SetAddItemNew writes the selected
                    // customer id into this column instead.
                    dataGridView1[1, i + 1].Value = Id;
                    dataGridView1[2, i + 1].Value = I;
                    dataGridView1[3, i + 1].Value = objItem.GroupName;
                    dataGridView1[4, i + 1].Value = lstChallanT[i].ItemId__IT_ItemId.ToString();
                    dataGridView1[5, i + 1].Value = lstChallanT[i].ItemName.ToString();
                    // This marks the row as an item, which is what Set_DataObject and
                    // SetAddItemNew look for in column 10.
                    dataGridView1[10, i + 1].Value = "I";
                    dataGridView1[6, i + 1].Value = lstChallanT[i].Desc1__IT_Desc1;
                    dataGridView1[7, i + 1].Value = lstChallanT[i].Desc2__IT_Desc2;
                    dataGridView1[21, i + 1].Value = lstChallanT[i].Desc3__IT_Desc3;
                    dataGridView1[23, i + 1].Value = lstChallanT[i].Desc4__IT_Desc4;
                    dataGridView1[31, i + 1].Value = lstChallanT[i].RateType__IT_RateType.ToString();
                    dataGridView1[33, i + 1].Value = Convert.ToDouble(lstChallanT[i].InvQty__IT_InvQty.ToString());
                    dataGridView1[28, i + 1].Value = Convert.ToDouble(lstChallanT[i].Pcs__IT_Pcs.ToString());
                    dataGridView1[29, i + 1].Value = Convert.ToDouble(lstChallanT[i].Cut__IT_Cut.ToString());
                    // Stock quantity in column 32 is filled only by this routine. Rows added
                    // through SetAddItemNew leave it empty, and Set_DataObject does not read it.
                    dataGridView1[32, i + 1].Value = lstChallanT[i].StockQty__IT_StockQty.ToString();
                    dataGridView1[34, i + 1].Value = lstChallanT[i].Rate__IT_Rate.ToString();
                    dataGridView1[35, i + 1].Value = lstChallanT[i].SubTotal__IT_SubTotal.ToString();

                }
                #endregion
                #region "Set SubTotal and Calculation "
                // The grid is recalculated once, after all rows are in, with blnGridChanged still
                // false. The flag is set true only after the recalculation.
                AmiGridView.InvoiceGridCalculate(ref dataGridView1, "F");
                blnGridChanged = true;
                #endregion
            }
            catch (Exception Exc)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Exc.Message + " Source : " + Exc.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }
        /// <summary>
        /// Lets a TextBox accept only digits, backspace and at most one decimal point. For example,
        /// with "12.5" already typed, a further '.' is swallowed, while '7' or backspace goes
        /// through. Every other character, Enter and Tab included, is blocked.
        /// </summary>
        public void KeyPressValidation(ref TextBox t, KeyPressEventArgs e)
        {
            try
            {
                // Once the text holds a point, only digits and backspace get through, so a second
                // point can't be typed.
                if (t.Text.Contains('.'))
                {
                    if ((e.KeyChar < 48 || e.KeyChar > 57) && e.KeyChar != 8)                  //48=0 and 57=9  8=Backspace
                    {
                        e.Handled = true;
                    }
                    else e.Handled = false;
                }
                else
                {
                    // The & binds more tightly than &&, so this test reads as "not a digit, and
                    // not backspace, and not a point", which blocks the key.
                    if ((e.KeyChar < 48 || e.KeyChar > 57) && e.KeyChar != 8 & e.KeyChar != '.')  //48=0 and 57=9  8=Backspace
                    {
                        e.Handled = true;
                    }
                    else e.Handled = false;
                }
            }
            catch (Exception Exc)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Exc.Message + " Source : " + Exc.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Sets the print-preview checkbox and the design field's visibility from the company INI
        /// file.
        /// </summary>
        public void Fill_PrintPreview_CheckBox()
        {
            try
            {
                // Print preview defaults to "T" when the key is missing, so a missing key leaves
                // preview checked.
                string strPP = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "ChallanItemNew", "PrintPreview", "T");

                #region " visible Design "

                // The design setting is read from the "SalesInvoiceNew" section, not
                // "ChallanItemNew", with a blank default. Only the exact value "T" shows the
                // design label and text box.
                string strDesign = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceNew", "DesignVisible", "");
                if (strDesign == "T")
                {
                    lblDesign.Visible = true;
                    txtDesign.Visible = true;
                }
                else
                {
                    lblDesign.Visible = false;
                    txtDesign.Visible = false;
                }
                #endregion

                // Values other than "T" or "F" leave the checkbox in its designer state.
                if (strPP == "T")
                {
                    chkPrintPreview.Checked = true;
                }
                else if (strPP == "F")
                {
                    chkPrintPreview.Checked = false;
                }



            }
            catch (Exception Exc)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Exc.Message + " Source : " + Exc.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion
        #region " Forms Event "
        /// <summary>
        /// Applies the shared theme first and then the current user's rights to this form's
        /// controls. The start is logged through WriteFormLog and the end through WriteLog.
        /// </summary>
        private void frmNewChallanAgainOrder_Load(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteFormLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                Weldano.AmiTheme.ApplyTheme(this);
                Program.oGlobal.UserStatus(this, Program.LstUserRights);
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception Exc)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Exc.Message + " Source : " + Exc.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

        #region "List functions"
        /// <summary>
        /// Places the customer pop-up list 125 and 90 pixels from the container group box's corner,
        /// and gives it the company, a fixed size, an INI section name and the customer group
        /// number as a string.
        /// </summary>
        private void alstCustomer_ShowList()
        {
            try
            {
                alstCustomer.X_Axis = gbContainer.Location.X + 125;
                alstCustomer.Y_Axis = gbContainer.Location.Y + 90;
                alstCustomer.objCmp = Program.MyCmp2;
                alstCustomer.W_Width = 420;
                alstCustomer.H_Height = 350;
                alstCustomer.strSectionName = "UserAccountList12";

                alstCustomer.GrpNo = Program.oGlobal.GrpCustomer.ToString();
            }
            catch (Exception Exc)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Exc.Message + " Source : " + Exc.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Stores the chosen customer id in the shared global, then fills agent, transport and city
        /// from that customer's account.
        /// </summary>
        private void alstCustomer_SelIndexChanged()
        {
            try
            {
                // The global is updated even when no customer is chosen, so an id of 0 is stored
                // as well.
                Program.oGlobal.SelectedCustomerId = alstCustomer.SelId;
                string strx = alstCustomer.SelText;
                long Cid = alstCustomer.SelId;

                // When the id is zero or negative, agent, transport and city keep whatever they
                // showed before.
                if (Cid > 0)
                {
                    ABM6_Account.Account objA = new ABM6_Account.Account();
                    objA = Program.ObjAccountDL.ReadAccountNew(Cid);
                    // The agent id is parsed from its string form, and a null transport makes the
                    // ToString below throw into the catch.
                    alstAgent.SelId = int.Parse(objA.AccDetails.AgentId1__AD_AgentId1.ToString());
                    alstAgent.SelText = objA.AccDetails.AgentName1;
                    alstTrasport.SelText = objA.AccDetails.Transport__AD_Transport;
                    txtTransport.Text = objA.AccDetails.Transport__AD_Transport.ToString();
                    txtCity.Text = objA.AccDetails.City__AD_City;
                }

            }
            catch (Exception Exc)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Exc.Message + " Source : " + Exc.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Builds the delivery list from keyword list 2, with each keyword's text as the shown item
        /// and its id as the value.
        /// </summary>
        private void alstDelivery_ShowList()
        {
            try
            {
                List<Keyword> JV = new List<Keyword>();
                JV = Program.ObjKeywordDL.FillList(2);

                List<Weldano.AmisysItem> objAccList = new List<AmisysItem>();

                for (int i = 0; i < JV.Count; i++)
                {
                    Weldano.AmisysItem item = new AmisysItem(JV[i].KeyValue__Z_KeyValue, JV[i].Id__Z_Id);
                    objAccList.Add(item);
                }
                alstDelivery.Items = objAccList;

            }
            catch (Exception Exc)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Exc.Message + " Source : " + Exc.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }  
        /// <summary>
        /// Fills the sales-account combo with the single account that matches the global sales
        /// account, taken from the accounts in the sales group, and selects it.
        /// </summary>
        public void fill_comboSales()
        {
            try
            {
                cmbSales.Items.Clear();

                string strST = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceNew", "SalesAccId", "");
                // The INI value read on the line above is replaced here, so the global SalesAcc
                // setting alone decides which account is shown.
                strST = Program.oGlobal.SalesAcc.ToString();
                long STV = Convert.ToInt64(strST.ToString());
                int index = 0;
                List<ABM6_Account.Account> JV = new List<ABM6_Account.Account>();
                JV = Program.ObjAccountDL.ReadAllAccountByGroupNo(Program.oGlobal.GrpSales.ToString(), "","","");
                if (JV.Count > 0)
                {
                    for (int i = 0; i < JV.Count; i++)
                    {
                        // Only the account whose id equals STV is added. With STV 15 and group
                        // accounts 12, 15 and 20, the combo holds just account 15.
                        if (STV == JV[i].Id__AM_AccId)
                        {
                            index = i;
                            cmbSales.Items.Add(new Weldano.AmisysItem(JV[i].Name__AM_AccName.ToString(), JV[i].Id__AM_AccId, JV[i].AccDetails.ContactPerson1__AD_CtPerson1, 0));
                        }
                    }
                    // If the group has accounts but none matches STV, the combo is empty, Items[0]
                    // throws, and the catch reports it.
                    cmbSales.Text = cmbSales.Items[0].ToString();
                }
            }
            catch (Exception Exc)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Exc.Message + " Source : " + Exc.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// The agent list opens at a fixed screen position (600, 50), not at one worked out from a
        /// control, and lists the accounts of the agent group.
        /// </summary>
        private void alstAgent_ShowList()
        {
            try
            {
                alstAgent.X_Axis =600;
                alstAgent.Y_Axis = 50;
                alstAgent.W_Width = 375;
                alstAgent.H_Height = 350;

                alstAgent.Items = Program.ObjAccountDL.GetAccountListByGroupNo(Program.oGlobal.GrpAgent.ToString());
            }
            catch (Exception Exc)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Exc.Message + " Source : " + Exc.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Builds the transport list from keyword list 1 in the same way the delivery list uses
        /// list 2.
        /// </summary>
        private void alstTrasport_ShowList()
        {
            try
            {
                List<Keyword> JV = new List<Keyword>();
                JV = Program.ObjKeywordDL.FillList(1);

                List<Weldano.AmisysItem> objAccList = new List<AmisysItem>();

                for (int i = 0; i < JV.Count; i++)
                {
                    Weldano.AmisysItem item = new AmisysItem(JV[i].KeyValue__Z_KeyValue, JV[i].Id__Z_Id);
                    objAccList.Add(item);
                }

                alstTrasport.Items = objAccList;
            }
            catch (Exception Exc)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Exc.Message + " Source : " + Exc.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

        #region "Add Item New Layer"
        /// <summary>
        /// Fills the item-group combo. It selects the second group when there are at least two,
        /// otherwise the only one, and with no groups the combo is left empty.
        /// </summary>
        public void Fill_ComboItemGrp()
        {
            try
            {
                cmbGroup.Items.Clear();
                List<ItemGroup> lstGrp = new List<ItemGroup>();
                lstGrp = Program.ObjItemDL.ComboItemGroup();
                if (lstGrp.Count > 0)
                {
                    for (int i = 0; i < lstGrp.Count; i++)
                    {
                        cmbGroup.Items.Add(new AmisysItem(lstGrp[i].Name__IM_ItemName.ToString(), lstGrp[i].Id__IM_ItemId));
                    }
                    if (cmbGroup.Items.Count >= 2)
                    {
                        cmbGroup.Text = cmbGroup.Items[1].ToString();
                    }
                    else cmbGroup.Text = cmbGroup.Items[0].ToString();
                }

            }
            catch (Exception Exc)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Exc.Message + " Source : " + Exc.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

        /// <summary>
        /// Rebuilds the item grid from nothing and reads one cell from the new layout into RD. It
        /// must run before Fillgv or SetAddItemNew, which both expect the layout rows and the
        /// hidden row 0 it creates.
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
                // Columns and their starting rows come from the shared layout for
                // "ChallanItemNew". Row adding by the user is turned off first, so the grid holds
                // only those rows and the ones code inserts.
                AmiGridView.SetGridViewInvoice("ChallanItemNew", ref dataGridView1);
                blnGridChanged = true;

                // Row 0 stays in the grid but hidden. Item rows are inserted from index 1, which
                // is why the other routines count rows from 1.
                dataGridView1.Rows[0].Visible = false;
                int a = dataGridView1.Rows.Count;
                // RD takes the column 3 text of the row 25 places from the end. With 30 layout
                // rows that is row 5. With fewer than 25 rows the index is negative, the catch
                // fires, and RD keeps its earlier value.
                RD = dataGridView1[3, a - 25].Value.ToString(); 
            }
            catch (Exception Exc)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Exc.Message + " Source : " + Exc.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Asks whether a duplicate item should be allowed. SetAddItemNew asks the same question
        /// itself whenever it finds a matching item id.
        /// </summary>
        public void Duplicate_ItemEntry()
        {
            try
            {
                DialogResult dlgbox = MessageBox.Show("Do You want to allow Duplicate Item ", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                if (dlgbox == DialogResult.No)
                {
                    return;
                }
            }
            catch (Exception Exc)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Exc.Message + " Source : " + Exc.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Adds the chosen item as a new grid row after the existing item rows, once the user has
        /// confirmed any duplicate or zero value. It then copies columns 28 and 35 of the grid's
        /// former last row into txtP and txtTotal.
        /// </summary>
        public void SetAddItemNew()
        {
            try
            {
                #region "Duplicate Item"
                string strDuplicate = "";
                int nRows = dataGridView1.Rows.Count;
                // Any item row whose item id in column 4 equals the chosen item's id counts as a
                // duplicate. Pressing No returns the focus to the item list and adds nothing.
                for (int k = 0; k < nRows; k++)
                {
                    if (dataGridView1[10, k].Value.ToString() == "I")
                    {
                        if (dataGridView1[4, k].Value.ToString() == alstItem.SelId.ToString())
                        {
                            strDuplicate = "T";
                        }
                    }
                }
                if (strDuplicate == "T")
                {
                    DialogResult dlgDuplicate = MessageBox.Show("Do You want to allow Duplicate Item ", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (dlgDuplicate == DialogResult.No)
                    {
                        alstItem.Focus();
                        return;
                    }
                }
                #endregion

                #region "Allow Zero Pieces"
                // Blank pieces or rate are written back into the text boxes as "0", so the user
                // sees 0 even when they then decline the zero-value prompt.
                if (txtPcs.Text.ToString() == "")
                {
                    txtPcs.Text = "0";
                }
                if (txtRate.Text == "")
                {
                    txtRate.Text = "0";
                }
                // A zero or negative value in either field needs confirmation. Non-numeric text
                // throws here, before any row is added.
                if (Convert.ToDouble(txtPcs.Text.ToString()) <= 0 || Convert.ToDouble(txtRate.Text.ToString()) <= 0)
                {
                    DialogResult dlgbox = MessageBox.Show("Do You want to allow Zero Value ", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (dlgbox == DialogResult.No)
                    {
                        alstItem.Focus();
                        return;
                    }
                }
                #endregion

                int i;
                int rNo = 1;
                // rNo is one more than the number of item rows. With three item rows in rows 1 to
                // 3, the new row goes in at index 4 with serial 4. This relies on item rows
                // sitting together directly after the hidden row 0.
                for (i = 0; i <= dataGridView1.Rows.Count - 1; i++)
                {
                    if (dataGridView1[10, i].Value.ToString() == "I")
                    {
                        rNo = rNo + 1;
                    }
                }
                #region "Add Row to dataGrid "
                double dCut = double.Parse(txtCut.Text.ToString());
                dataGridView1.Rows.Insert(rNo, 1);
                dataGridView1[0, rNo].Value = rNo;
                // Column 1 gets the selected customer id here, where Fillgv puts its Id argument.
                dataGridView1[1, rNo].Value = alstCustomer.SelId;
                AmisysItem grpno = (AmisysItem)cmbGroup.SelectedItem;
                dataGridView1[2, rNo].Value = grpno.Value.ToString();
                dataGridView1[3, rNo].Value = grpno.Text.ToString();
                AmisysItem itemno = (AmisysItem)alstItem.SelectedItem;
                dataGridView1[4, rNo].Value = itemno.Value.ToString();
                dataGridView1[5, rNo].Value = itemno.Text.ToString();
                dataGridView1[7, rNo].Value = txtDesign.Text;
                dataGridView1[21, rNo].Value = txtItemRemarks.Text;
                dataGridView1[23, rNo].Value = txtTrnasBaleNo.Text;
                dataGridView1[10, rNo].Value = "I";
                // Cut is written to both column 26 and column 29, and Set_DataObject reads cut
                // from column 29. Cut is parsed before the row is inserted, so a blank or
                // non-numeric cut stops the add before any row goes in.
                dataGridView1[26, rNo].Value = dCut;

                dataGridView1[28, rNo].Value = double.Parse(txtPcs.Text.ToString());
                dataGridView1[29, rNo].Value = dCut;

                // Rate type "P" is used, and quantity in column 33 is set equal to pieces.
                // Set_DataObject stores both values as given.
                dataGridView1[31, rNo].Value = "P";
                dataGridView1[33, rNo].Value = double.Parse(txtPcs.Text.ToString());
                dataGridView1[34, rNo].Value = double.Parse(txtRate.Text);
                double QT = Convert.ToDouble(txtPcs.Text);
                double TR8 = Convert.ToDouble(txtRate.Text);
                // The subtotal is pieces times rate, so 10 pieces at 45.5 give 455. Here it is
                // written straight into column 35 without a grid recalculation.
                double SubT = QT * TR8;
                dataGridView1[35, rNo].Value = SubT;
                dataGridView1[21, rNo].Value = this.txtItemRemarks.Text;
                // The current cell moves to the last row first and then to the new row, which
                // leaves the new row current.
                dataGridView1.CurrentCell = dataGridView1[0, dataGridView1.Rows.Count - 1];
                dataGridView1.CurrentCell = dataGridView1[0, rNo];
                #endregion


                // nRows is the row count from before the insert, so index nRows now holds the row
                // that was last before it. Its pieces and subtotal are shown in txtP and txtTotal.
                txtP.Text = dataGridView1[28, nRows].Value.ToString();
                txtTotal.Text = dataGridView1[35, nRows].Value.ToString(); 
            }
            catch (Exception Exc)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Exc.Message + " Source : " + Exc.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }


        }
        
    }
}
