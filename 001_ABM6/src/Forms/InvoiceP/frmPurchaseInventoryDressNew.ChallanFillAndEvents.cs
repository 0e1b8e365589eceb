/*
 * Handles events for the purchase inventory form and loads a saved challan into it.
 * Fill_DirectData_FromChallan copies the challan header into the form's controls and its
 * transaction rows into dataGridView1, marking each loaded row with "I" in column 10.
 * dataGridView1_EditingControlShowing reads that marker to decide which key handler the grid's
 * editing control gets. The key-press handlers filter typed characters, either inline (digits and
 * backspace) or through KeyPressValidation, and every handler reports errors the same way. Closing
 * the form clears the shared selection ids in Program.oGlobal and replaces Program.frmZPurchaseNew
 * with a new instance.
 */
using System;
using System.Windows.Forms;
using System.Collections.Generic;
using ABM6_Item;
using ABM_6 ;
using Weldano;
using ABM_6.MDI;
using ABM6_Challan.DataLayer ;
using ABM6_Challan.Defination;
using ABM6_Challan;
namespace ABM_6.Forms.InvoiceP
{
    public partial class frmPurchaseInventoryDressNew : Form
    {
        private void txtPcs_TextChanged(object sender, EventArgs e)
        {

        }

        private void groupBox2_Enter(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Keeps the challan date and the LR date equal to the main date whenever the main date
        /// changes, so a user who picks only the main date gets all three filled.
        /// </summary>
        private void dtpDate_ValueChanged(object sender, EventArgs e)
        {


            try
            {

                dtpChallanDate.Value = dtpDate.Value;

                dtpLrDate.Value = dtpDate.Value;

            }
            catch (Exception ex)
            {
                // The message holds the form name, the running method's name (found by
                // reflection), the exception text and its source. It is shown to the user and
                // written to the exception log, and the same pattern is used in every handler
                // here.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }

        /// <summary>
        /// Lets only the digits 0 to 9 (character codes 48 to 57) and backspace (code 8) reach the
        /// invoice number box; any other key is marked handled and so dropped.
        /// </summary>
        private void txtInvNo_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {

                if ((e.KeyChar < 48 || e.KeyChar > 57) && e.KeyChar != (char)8)
                {
                    e.Handled = true;
                }
                else
                {
                    e.Handled = false;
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
        /// The grid reuses one editing control across cells, so handlers added on earlier edits
        /// would pile up. Both key handlers are therefore removed first, and at most one is added
        /// back for the cell now being edited.
        /// </summary>
        private void dataGridView1_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            try
            {

                DataGridViewCell oCell = this.dataGridView1.CurrentCell;
                int TotalRows = dataGridView1.Rows.Count;
                int CurrentColumnIndex = oCell.ColumnIndex;
                int CurrentRowIndex = oCell.RowIndex;
                e.Control.KeyPress -= new KeyPressEventHandler(Weldano.AmiGridView.AllowAll);
                e.Control.KeyPress -= new KeyPressEventHandler(Weldano.AmiGridView.CheckKeyDigitForInvoice);

                // Column 34 always passes this test. Other columns pass only on the last grid row
                // or on a row whose column 10 is not "I". For rows loaded from a challan, that
                // leaves only column 34 with a filter, so column 3 keeps no handler there. Column
                // 10 is read with ToString, so it needs a value on every row that is not last.
                if (CurrentColumnIndex == 34 || CurrentRowIndex == TotalRows - 1 || dataGridView1[10, CurrentRowIndex].Value.ToString() != "I")
                {
                    // Column 3 gets the AllowAll handler and column 34 gets
                    // CheckKeyDigitForInvoice. Other columns get neither, since both were removed
                    // above.
                    if (CurrentColumnIndex == 3)
                    {
                        e.Control.KeyPress += new KeyPressEventHandler(Weldano.AmiGridView.AllowAll);
                    }
                    else if (CurrentColumnIndex == 34)
                    {
                        e.Control.KeyPress += new KeyPressEventHandler(Weldano.AmiGridView.CheckKeyDigitForInvoice);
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
        /// Fills the whole form from one challan. The id goes to Read_ChallanForInvoice, the first
        /// returned record supplies the header fields, and all records supply the reference and
        /// bale lists. The transaction rows then go into the grid starting at row 1. Any failure,
        /// including an empty result that makes the index at [0] throw, stops the fill at that
        /// point and is reported through the catch.
        /// </summary>
        public void Fill_DirectData_FromChallan(string Id)
        {
            try
            {
                List<PChallan> lstObjChallanPDL = new List<PChallan>();
                PChallan objChallan = new PChallan();

                // The INI setting defaults to "F" when missing. Only the exact value "T" locks the
                // customer list, so a customer loaded from the challan cannot be changed.
                string CustomerFlag = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceNew", "custmoreFlag", "F");

                if (CustomerFlag == "T")
                {
                    alstCustomer.Enabled = false;
                }
                else
                    alstCustomer.Enabled = true;


                lstObjChallanPDL = this.ObjChallanPDL.Read_ChallanForInvoice(Id);
                objChallan = lstObjChallanPDL[0];

                string CustomerRefNo = "";
                string StrBale = "";
                // Joins every record's customer reference and bale number with commas. For
                // example, references "A1" and "B2" build "A1,B2,", and the trailing comma is cut
                // below to give "A1,B2".
                for (int i = 0; i < lstObjChallanPDL.Count; i++)
                {
                    CustomerRefNo = CustomerRefNo + lstObjChallanPDL[i].CustRefNo__IM_CustRefNo + ",";
                    StrBale = StrBale + lstObjChallanPDL[i].BaleNo__IM_BaleNo + ",";
                }
                // With no records the string stays empty, and this check avoids a Substring with
                // length -1.
                if (CustomerRefNo.Length > 0)
                {
                    CustomerRefNo = CustomerRefNo.Substring(0, CustomerRefNo.Length - 1);
                }


                if (StrBale.Length > 0)
                {
                    StrBale = StrBale.Substring(0, StrBale.Length - 1);
                }

                txtChallanNo.Text = CustomerRefNo;

                txtBaleNo.Text = StrBale.ToString();


                // SelId is parsed from the challan's customer id. The grid rows written later copy
                // this value into column 1, so it has to be set before the loop.
                alstCustomer.SelId = int.Parse(objChallan.CustomerId__IM_CustId.ToString());
                alstCustomer.SelText = objChallan.CustName.ToString();
                txtLrNo.Text = objChallan.LRNo__IM_LRNo.ToString();


                // Setting dtpDate can raise its ValueChanged handler, which copies that date into
                // the other two pickers. The challan date and LR date are therefore set again
                // right after, with the LR date last so it keeps its own value.
                dtpDate.Value = objChallan.Date__IM_Date;
                dtpChallanDate.Value = objChallan.Date__IM_Date;
                dtpLrDate.Value = objChallan.LRDate__IM_LRDate;

                alstAgent.SelId = int.Parse(objChallan.AgentId__IM_AgentId.ToString());
                alstAgent.SelText = objChallan.AgentName.ToString();

                // Unlike the customer and agent ids, the haste id is assigned directly with no
                // int.Parse, so its type has to match SelId already.
                alstHaste.SelId = objChallan.HasteId__IM_HasteId;
                alstHaste.SelText = objChallan.HasteName;
                txtTransport.Text = objChallan.TransportName__IM_Transport.ToString();


                txtRemarks.Text = objChallan.Remarks1__IM_Remarks1;


                ItemGroup obj = new ItemGroup();
                ABM6_Item.Item objItem = new ABM6_Item.Item();
                List<PChallanTransaction> ObjDL = new List<PChallanTransaction>();
                // The transaction rows are read by the form's strChallanId field, not the Id
                // parameter. strChallanId must name the same challan for the grid to match the
                // header filled above.
                ObjDL = this.ObjChallanPDL.Read_Transaction_Data_ForInvoice(strChallanId);
                for (int j = 0; j < ObjDL.Count; j++)
                {

                    // Each row is inserted at j + 1, so the loaded items start at row 1 and the
                    // row already at index 0 stays in place. Columns 0 and 24 both get the 1-based
                    // serial number: the first item is row 1 with serial 1.
                    dataGridView1.Rows.Insert(j + 1, 1);
                    dataGridView1[0, j + 1].Value = (j + 1);
                    dataGridView1[24, j + 1].Value = (j + 1);


                    int ItemNo = Convert.ToInt32(ObjDL[j].ItemId__IT_ItemId.ToString());
                    // The item master is read once per row to get the item's group number and
                    // group name for columns 2 and 3. A transaction's item id therefore has to
                    // exist in the item master.
                    objItem = Program.ObjItemDL.ReadItem(ItemNo);

                    int GrpNo = Convert.ToInt32(objItem.GroupNo__IM_GrpNo.ToString());

                    dataGridView1[1, j + 1].Value = alstCustomer.SelId;
                    dataGridView1[2, j + 1].Value = GrpNo;
                    dataGridView1[3, j + 1].Value = objItem.GroupName;
                    dataGridView1[4, j + 1].Value = ObjDL[j].ItemId__IT_ItemId.ToString();
                    dataGridView1[5, j + 1].Value = ObjDL[j].ItemName.ToString();
                    // "I" marks the row as loaded from a challan.
                    // dataGridView1_EditingControlShowing checks this marker to limit editing on
                    // the row.
                    dataGridView1[10, j + 1].Value = "I";
                    dataGridView1[6, j + 1].Value = ObjDL[j].Desc1__IT_Desc1;
                    dataGridView1[7, j + 1].Value = ObjDL[j].Desc2__IT_Desc2;
                    dataGridView1[23, j + 1].Value = ObjDL[j].Desc3__IT_Desc3;
                    dataGridView1[31, j + 1].Value = ObjDL[j].RateType__IT_RateType.ToString();
                    dataGridView1[22, j + 1].Value = ObjDL[j].Remark2__IT_Remark2.ToString();
                    dataGridView1[33, j + 1].Value = Convert.ToDouble(ObjDL[j].Pcs__IT_Pcs.ToString());//PCS STOCK

                    dataGridView1[28, j + 1].Value = Convert.ToDouble(ObjDL[j].Pcs__IT_Pcs.ToString());//PCS 
                    dataGridView1[29, j + 1].Value = Convert.ToDouble(ObjDL[j].Mtrs__IT_Mtrs.ToString());//mTR
                    if (ObjDL[j].RateType__IT_RateType == "M")
                    {

                        dataGridView1[32, j + 1].Value = Convert.ToDouble(ObjDL[j].Mtrs__IT_Mtrs.ToString());//Meter & StockQuantity
                    }
                    else
                    {
                        dataGridView1[32, j + 1].Value = Convert.ToDouble(ObjDL[j].Pcs__IT_Pcs.ToString());//Pcs & StockQuantity

                    }
                    dataGridView1[32, j + 1].Value = ObjDL[j].StockQty__IT_StockQty.ToString();
                    dataGridView1[33, j + 1].Value = ObjDL[j].Pcs__IT_Pcs.ToString();//StockQtyPcs
                    // The rate and subtotal go into the grid as strings exactly as stored. Nothing
                    // here recomputes them from the quantity columns.
                    dataGridView1[34, j + 1].Value = ObjDL[j].Rate__IT_Rate.ToString();
                    dataGridView1[35, j + 1].Value = ObjDL[j].SubTotal__IT_SubTotal.ToString();
                }


                // The total comes straight from the challan's bill amount, not from adding up the
                // grid rows.
                txtTotal.Text = objChallan.BillAmt__IM_BillAmt.ToString();


            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }






        /// <summary>
        /// Uses the same digits-and-backspace filter as the invoice number box, so the payment days
        /// box only ever holds a whole number without a sign.
        /// </summary>
        private void txtpymtdays_KeyPress(object sender, KeyPressEventArgs e)
        {
          
          
            try
            {
                if ((e.KeyChar < 48 || e.KeyChar > 57) && e.KeyChar != (char)8)
                {
                    e.Handled = true;
                }
                else
                {
                    e.Handled = false;
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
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
                // The text box is passed by ref together with the event, and KeyPressValidation
                // decides whether the key is kept. The weight, width, shade and meter quantity
                // boxes below use the same call.
                KeyPressValidation(ref txtnetwt, e);

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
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
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtshade_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                // The txtshade handler checks txtshade1, the control passed here, not one named
                // after the handler.
                KeyPressValidation(ref txtshade1, e);

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Any key pressed in the category box opens a list dialog of category keywords. A letter
        /// key, codes 65 to 90 for A to Z, is passed on as the dialog's starting search text. The
        /// Enter key is passed as a flag.
        /// </summary>
        private void txtCategory_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                string Temp = txtCategory.Text.ToString();
                AmisysItem objitm;

                ABM_6.MDI.frmList frmlst = new ABM_6.MDI.frmList();
                frmlst.strKeyCode = "Category";
                frmlst.intKeyNo = 25;
                if (e.KeyValue >= 65 && e.KeyValue <= 90)
                    frmlst.InputText = e.KeyCode.ToString();

                List<Keyword> lstKeyword = new List<Keyword>();
                // Keyword group 25 is loaded and matches intKeyNo above. Each keyword becomes a
                // list item whose text is its value and whose number is its group number.
                lstKeyword = Program.ObjKeywordDL.FillList(25);

                List<AmisysItem> lstItm = new List<AmisysItem>();
                for (int i = 0; i < lstKeyword.Count; i++)
                {
                    lstItm.Add(new AmisysItem(lstKeyword[i].KeyValue__Z_KeyValue, (long)lstKeyword[i].GrpNo__Z_GrpNo));
                }

                frmlst.Myitems = lstItm;

                // The dialog opens at a fixed offset from the gbWork group box, with a fixed 320
                // by 350 size.
                frmlst.X_Axis = this.gbWork.Location.X + 200;
                frmlst.Y_Axis = this.gbWork.Location.Y + 165;
                frmlst.W_Width = 320;
                frmlst.H_Height = 350;
                if (e.KeyCode == Keys.Return) frmlst.EnterKeyPressed = true; else frmlst.EnterKeyPressed = false;
                // ShowDialog blocks until the list closes. SelItem is read only after that, and
                // its Text replaces the category.
                frmlst.ShowDialog();
                objitm = frmlst.SelItem;
                this.txtCategory.Text = objitm.Text;
              

            


                // TAB is sent to move focus to the next control once a choice is made. If the
                // chosen text is empty, the text saved before the dialog opened is put back, so
                // dismissing the list keeps the old category.
                SendKeys.Send("{TAB}");
                if (txtCategory.Text.Length == 0)
                {
                    txtCategory.Text = Temp.ToString();
                }

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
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
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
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
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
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
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }



        /// <summary>
        /// Keeps the rate box from ever being empty by putting "0" back when it is cleared. That
        /// assignment raises TextChanged again, but the text is no longer empty, so the recursion
        /// stops after one step.
        /// </summary>
        private void txtRate_TextChanged(object sender, EventArgs e)
        {
            try { if (txtRate.Text == "") { txtRate.Text = "0"; } }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        
        /// <summary>
        /// Clears the customer, item, supplier and agent ids held in the shared global object, so
        /// the next form does not start with this one's choices. A new instance is stored for the
        /// next open, because this closed form cannot be shown again.
        /// </summary>
        private void frmPurchaseInventoryDressNew_FormClosed(object sender, FormClosedEventArgs e)
        {
            Program.oGlobal.SelectedCustomerId = 0; 
            Program.oGlobal.SelectedItemId = 0;
            Program.oGlobal.SelectedSupplierId = 0;
            Program.oGlobal.SelectedAgentId = 0;

            Program.frmZPurchaseNew = new frmPurchaseInventoryDressNew();
        }



        

        /// <summary>
        /// Disposes the designer's component container only for an explicit dispose and only when
        /// it exists, then lets the base Form release its own resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
