/*
 * Handles keystroke filtering, date syncing, grid-cell editing hooks, the category picker and the
 * loading of a challan into this purchase invoice form. Fill_DirectData_FromChallan reads the
 * challan's header rows and transaction rows through ObjChallanPDL, fills the header controls and
 * inserts grid rows marked "I" in column 10. dataGridView1_EditingControlShowing later reads that
 * mark to decide which key filter an editing cell gets. Every handler that has a try block catches
 * all exceptions, shows the LogMessage text in a message box and writes it to the global exception
 * log, so one failed step stops the rest of that handler. Closing the form clears the global
 * selected-ID fields and puts a new form instance into Program.frmZPurchaseNew.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using ABM_6.MDI;
using Weldano;
using ObbeNix;
using ABM6_Challan;
using ABM6_Challan.Defination;

using ClassLibrary1;
using IxveRix;
using IxveRix.Defination;

namespace ABM_6.Forms.InvoiceP
{
    public partial class frmPurchaseInventoryNew : Form
    {
        #region constructor

        /// <summary>
        /// Has no body, so entering the group box runs nothing.
        /// </summary>
        private void groupBox2_Enter(object sender, EventArgs e)
        {

        }
        #endregion

       
        /// <summary>
        /// Copies the invoice date into the challan and LR date pickers on every change.
        /// Fill_DirectData_FromChallan relies on this order: setting dtpDate first updates both
        /// pickers, and its next lines then overwrite them with the challan's own dates.
        /// </summary>
        private void dtpDate_ValueChanged(object sender, EventArgs e)
        {
            try
            {
                dtpChallanDate.Value = dtpDate.Value;
                dtpLrDate.Value = dtpDate.Value;
            }
            catch (Exception Ex)
            {
                // The logged text has the form "Err ~ <form name> ~  <method>()  :   <message>
                // Source : <source>". The same text goes to the message box and to
                // WriteExceptionLog, and every other catch block in this form builds it the same
                // way.
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #region Events
        /// <summary>
        /// Allows only the digit characters 0 to 9 (codes 48 to 57) and backspace (code 8). Setting
        /// Handled to true drops any other character, so typing '5' (code 53) goes through while
        /// '.' (code 46) is discarded.
        /// </summary>
        private void txtInvNo_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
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
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// DataGridView reuses its editing controls, so both key filters are removed first. Without
        /// this step, a handler would be added again on each edit and would run several times per
        /// key.
        /// </summary>
        private void dataGridView1_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            try
            {
                DataGridViewCell cell = dataGridView1.CurrentCell;
                int iRow = dataGridView1.Rows.Count;
                int iCol = cell.ColumnIndex;
                int iCurrRow = cell.RowIndex;


                e.Control.KeyPress -= new KeyPressEventHandler(AmiGridView.AllowAll);
                e.Control.KeyPress -= new KeyPressEventHandler(AmiGridView.CheckKeyDigitForInvoice);
                // This check stops early, so column 10 is read only when the cell is not in column
                // 34 and is not in the grid's last row. Rows loaded from a challan carry "I" in
                // column 10, so they get only the digit filter and only in column 34. Other rows,
                // or the last row, get AllowAll in column 3. If column 10 holds null, ToString
                // throws and the catch block reports it.
                if (iCol == 34 || iCurrRow == (iRow - 1) || (dataGridView1[10, iCurrRow].Value).ToString() != "I")
                {
                    if (iCol == 3)
                    {
                        e.Control.KeyPress += new KeyPressEventHandler(AmiGridView.AllowAll);
                    }
                    else if (iCol == 34)
                    {
                        e.Control.KeyPress += new KeyPressEventHandler(AmiGridView.CheckKeyDigitForInvoice);
                    }
                }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Fills the header from the first challan row and joins the reference and bale numbers of
        /// every row. It then appends one grid row per transaction, starting at grid index 1 so the
        /// existing row 0 stays first.
        /// </summary>
        public void Fill_DirectData_FromChallan(string Id)
        {
            try
            {
                List<PChallan> ObjChallanList = new List<PChallan>();
                PChallan ObjChallanP = new PChallan();
                // The default "F" means the customer picker stays enabled unless the INI value is
                // exactly "T".
                string custmoreFlag = INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceNew", "custmoreFlag", "F");
                if (custmoreFlag == "T")
                {
                    this.alstCustomer.Enabled = false;

                }
                else
                {
                    this.alstCustomer.Enabled = true;
                }
                ObjChallanList = ObjChallanPDL.Read_ChallanForInvoice(Id);
                // An empty result makes this index throw. The catch block then shows the error and
                // no fields are filled.
                ObjChallanP = ObjChallanList[0];
                string StrChallNo = "", baleNo = "";
                // Each value is followed by a comma, and the trailing comma is cut afterwards. For
                // example, reference numbers "A1" and "B2" become "A1,B2," and then "A1,B2".
                for (int i = 0; i < ObjChallanList.Count; i++)
                {
                    StrChallNo = StrChallNo + ObjChallanList[i].CustRefNo__IM_CustRefNo + ",";
                    baleNo = baleNo + ObjChallanList[i].BaleNo__IM_BaleNo + ",";
                }

                //To Strip the "," from Both the Variables
                if (StrChallNo.Length > 0)
                    StrChallNo = StrChallNo.Substring(0, StrChallNo.Length - 1);

                if (baleNo.Length > 0)
                    baleNo = baleNo.Substring(0, baleNo.Length - 1);
                
                txtChallanNo.Text = StrChallNo;
                txtBaleNo.Text = baleNo.ToString();
                //Fill Challan In Invoice
                alstCustomer.SelId = int.Parse(ObjChallanP.CustomerId__IM_CustId.ToString());
                alstCustomer.SelText = ObjChallanP.CustName.ToString();
                txtLrNo.Text = ObjChallanP.LRNo__IM_LRNo.ToString();
                // Setting dtpDate fires dtpDate_ValueChanged, which copies the date into both
                // pickers. The next two lines then set them explicitly, so the LR picker ends up
                // with the challan's LR date.
                dtpDate.Value = ObjChallanP.Date__IM_Date;
                dtpChallanDate.Value = ObjChallanP.Date__IM_Date;
                dtpLrDate.Value = ObjChallanP.LRDate__IM_LRDate;
                alstAgent.SelId = int.Parse(ObjChallanP.AgentId__IM_AgentId.ToString());
                alstAgent.SelText = ObjChallanP.AgentName.ToString();
                alstHaste.SelId = ObjChallanP.HasteId__IM_HasteId;
                alstHaste.SelText = ObjChallanP.HasteName;
                txtTransport.Text = ObjChallanP.TransportName__IM_Transport.ToString();
                txtRemarks.Text = ObjChallanP.Remarks1__IM_Remarks1;

                //For transaction Data
                ABM6_Item.ItemGroup OBJ_ItemG = new ABM6_Item.ItemGroup();
                ABM6_Item.Item Obj_Item = new ABM6_Item.Item();

                List<ABM6_Challan.PChallanTransaction> ObjTransactionList = new List<ABM6_Challan.PChallanTransaction>();
                // Transactions are read by the strChallanId field, not by the Id parameter, so
                // that field must already hold the challan's ID before this method runs.
                ObjTransactionList = ObjChallanPDL.Read_Transaction_Data_ForInvoice(strChallanId);

                //Transaction Read
                for (int i = 0; i < ObjTransactionList.Count; i++)
                {




                    // Inserts one row at index i + 1. With three transactions, rows 1, 2 and 3 are
                    // created with serial numbers 1, 2 and 3 in columns 0 and 24. Insert needs at
                    // least i + 1 rows to exist already, so the grid must hold row 0 first.
                    dataGridView1.Rows.Insert(i + 1, 1);
                    dataGridView1[0, i + 1].Value = (i + 1);
                    dataGridView1[24, i + 1].Value = (i + 1);

                    // The ID is converted through Convert.ToInt32 and then widened to long for
                    // ReadItem, so an ID outside the int range throws here.
                    long Item_Id = Convert.ToInt32(ObjTransactionList[i].ItemId__IT_ItemId.ToString());
                    Obj_Item = Program.ObjItemDL.ReadItem(Item_Id);
                    int ItemGrpId = Convert.ToInt32(Obj_Item.GroupNo__IM_GrpNo.ToString());

                    // Column 1 takes the customer just chosen from the challan header, and columns
                    // 2 and 3 take the item's group number and name from the item record.
                    dataGridView1[1, i + 1].Value = alstCustomer.SelId;
                    dataGridView1[2, i + 1].Value = ItemGrpId;
                    dataGridView1[3, i + 1].Value = Obj_Item.GroupName;
                    dataGridView1[4, i + 1].Value = ObjTransactionList[i].ItemId__IT_ItemId.ToString();
                    dataGridView1[5, i + 1].Value = ObjTransactionList[i].ItemName.ToString();
                    // This "I" mark is what dataGridView1_EditingControlShowing checks to limit
                    // editing on loaded rows.
                    dataGridView1[10, i + 1].Value = "I";
                    dataGridView1[6, i + 1].Value = ObjTransactionList[i].Desc1__IT_Desc1;
                    dataGridView1[7, i + 1].Value = ObjTransactionList[i].Desc2__IT_Desc2;
                    dataGridView1[23, i + 1].Value = ObjTransactionList[i].Desc3__IT_Desc3;
                    dataGridView1[31, i + 1].Value = ObjTransactionList[i].RateType__IT_RateType.ToString();
                    dataGridView1[22, i + 1].Value = ObjTransactionList[i].Remark2__IT_Remark2.ToString();

                    dataGridView1[33, i + 1].Value = Convert.ToDouble(ObjTransactionList[i].Pcs__IT_Pcs.ToString());
                    dataGridView1[28, i + 1].Value = Convert.ToDouble(ObjTransactionList[i].Pcs__IT_Pcs.ToString());
                    dataGridView1[29, i + 1].Value = Convert.ToDouble(ObjTransactionList[i].Mtrs__IT_Mtrs.ToString());
                    if (ObjTransactionList[i].RateType__IT_RateType == "M")
                    {
                        dataGridView1[32, i + 1].Value = Convert.ToDouble(ObjTransactionList[i].Mtrs__IT_Mtrs.ToString());
                    }
                    else
                    {
                        dataGridView1[32, i + 1].Value = Convert.ToDouble(ObjTransactionList[i].Pcs__IT_Pcs.ToString());
                    }
                    dataGridView1[32, i + 1].Value = ObjTransactionList[i].StockQty__IT_StockQty.ToString();
                    dataGridView1[33, i + 1].Value = ObjTransactionList[i].Pcs__IT_Pcs.ToString();
                    // Rate and subtotal are stored as text taken straight from the challan
                    // transaction, not recalculated.
                    dataGridView1[34, i + 1].Value = ObjTransactionList[i].Rate__IT_Rate.ToString();
                    dataGridView1[35, i + 1].Value = ObjTransactionList[i].SubTotal__IT_SubTotal.ToString();
                }
                // The invoice total comes from the challan header's bill amount, not from summing
                // the grid rows.
                txtTotal.Text = ObjChallanP.BillAmt__IM_BillAmt.ToString();

            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Uses the same rule as txtInvNo_KeyPress: only digits 0 to 9 and backspace reach the
        /// payment-days box.
        /// </summary>
        private void txtpymtdays_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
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
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void label16_Click(object sender, EventArgs e)
        {

        }

        private void label17_Click(object sender, EventArgs e)
        {

        }

        private void label31_Click(object sender, EventArgs e)
        {

        }

        private void txtItemRemarks_TextChanged(object sender, EventArgs e)
        {

        }

        private void txtnetwt_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                // Validation is passed to KeyPressValidation with the text box by reference and
                // the event args. txtGrosswt, txtweight, txtwidth and txtMeterQty use the same
                // call with their own boxes.
                KeyPressValidation(ref txtnetwt, e);
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtGrosswt_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                KeyPressValidation(ref txtGrosswt, e);
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtshade_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                // Always validates against txtshade1, whichever control raised the event.
                KeyPressValidation(ref txtshade1, e);
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Any key pressed in the category box opens the frmList picker, loaded with keyword group
        /// 25. The item the user picks replaces the box text.
        /// </summary>
        private void txtCategory_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                string SelCategory = txtCategory.Text.ToString();
                AmisysItem ObjItem;

                frmList F1 = new frmList();
                F1.strKeyCode = "Category";
                F1.intKeyNo = 25; // Category
                // Key values 65 to 90 are the letters A to Z, and KeyCode.ToString() gives that
                // letter, for example "K". The picker then opens with that letter already filled
                // in.
                if (e.KeyValue >= 65 && e.KeyValue <= 90) // if the user pressed A-Z than only the Frmlist
                    F1.InputText = e.KeyCode.ToString();

                List<ABM6_Item.Keyword> ObjData = new List<ABM6_Item.Keyword>();
                ObjData = Program.ObjKeywordDL.FillList(25);
                List<AmisysItem> ObjPersonList = new List<AmisysItem>();
                for (int iCal = 0; iCal < ObjData.Count; iCal++)
                {
                    // Each keyword becomes a picker item, shown as its key value and carrying its
                    // group number.
                    ObjPersonList.Add(new AmisysItem(ObjData[iCal].KeyValue__Z_KeyValue, ObjData[iCal].GrpNo__Z_GrpNo));
                }
                F1.Myitems = ObjPersonList;
                // The picker is placed 200 pixels right of and 165 pixels below gbWork's top-left
                // corner, with a size of 320 by 350 pixels.
                F1.X_Axis = gbWork.Location.X + 200;
                F1.Y_Axis = gbWork.Location.Y + 165;
                F1.W_Width = 320;
                F1.H_Height = 350;
                // Tells the picker whether Enter opened it, so it can act on that key itself.
                if (e.KeyCode == Keys.Return)
                    F1.EnterKeyPressed = true;
                else
                    F1.EnterKeyPressed = false;

                F1.ShowDialog();
                ObjItem = F1.SelItem;
                txtCategory.Text = ObjItem.Text;
                // Sends a Tab key to move focus on after a choice is made.
                SendKeys.Send("{TAB}");
                // If the picker returns empty text, the category typed before the picker opened is
                // put back.
                if (txtCategory.Text.Length == 0)
                {
                    txtCategory.Text = SelCategory.ToString();
                }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }

        private void label40_Click(object sender, EventArgs e)
        {

        }

        private void cmbCashCredit_SelectedIndexChanged(object sender, EventArgs e)
        {

        }

        private void txtweight_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                KeyPressValidation(ref txtweight, e);
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtwidth_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                KeyPressValidation(ref txtwidth, e);
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtMeterQty_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                KeyPressValidation(ref txtMeterQty, e);
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtRate_TextChanged(object sender, EventArgs e)
        {
            try
            {
                // An empty rate box is replaced by "0". Setting Text fires this handler again, but
                // the text is then "0", so it does not repeat.
                if (this.txtRate.Text == "")
                {
                    this.txtRate.Text = "0";
                }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }


        private void frmPurchaseInventoryNew_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Resets the shared customer, item, supplier and agent selections to 0, so other forms
            // do not pick up choices made here.
            Program.oGlobal.SelectedCustomerId = 0;
            Program.oGlobal.SelectedItemId = 0;
            Program.oGlobal.SelectedSupplierId = 0;
            Program.oGlobal.SelectedAgentId = 0;

            // Puts a new, unshown instance of this form into Program.frmZPurchaseNew, so code that
            // later uses that field gets a new form instead of the closed one.
            Program.frmZPurchaseNew = new frmPurchaseInventoryNew();
        }
        #endregion
    }
}
