/*
 * Handles input on the purchase invoice form. Choosing a sales entry fills the invoice prefix and
 * next number from the data layer. Several text boxes open a modal keyword list and copy the
 * chosen text back, and key-press handlers limit input to digits or pass it to KeyPressValidation.
 * Fill_DirectData_FromChallan fills the header controls and dataGridView1 from a challan and marks
 * the loaded rows with "I" in column 10. dataGridView1_EditingControlShowing reads that mark to
 * decide which key filter, if any, a cell gets. Handlers wrapped in try report errors with a
 * message box and the exception log.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Weldano;
using ObbeNix;
using ABM6_Invoice.Defination;
using ABM6_Invoice.DataLayer;
using ABM6_Item;

using ClassLibrary1;
using ABM6_Challan;
using ABM6_Challan.DataLayer;
using ABM6_Challan.Defination;
using ABM6_Account;


namespace ABM_6.Forms.InvoiceP
{
    public partial class frmPurchaseMATNew : Form
    {
        private void txtTotal_TextChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Builds the invoice number in a chain: the selected item's Value is the account id, that
        /// account's first contact person becomes the prefix, the prefix gets the max number, and
        /// that number gets the formatted invoice number.
        /// </summary>
        private void cmbsales_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // A null SelectedItem or a non-integer Value throws into the catch block, and
                // later boxes keep their old text. If a later step fails, the boxes assigned
                // before it keep their new values.
                int SelectedId = int.Parse(((AmisysItem)cmbsales.SelectedItem).Value.ToString());   // sales person
                ABM6_Account.AccountDetail Acnt = new ABM6_Account.AccountDetail();
                Acnt = ObjPurchaseDL.Read(SelectedId);
                txtPrefix.Text = Acnt.ContactPerson1__AD_CtPerson1;
                string Code = txtPrefix.Text;
                txtInvNo.Text = Convert.ToString(ObjPurchaseDL.GetInvNo(Code));           // get max invoice number
                // The number is read back from txtInvNo, so GetInvNo must return text that
                // Convert.ToInt32 accepts, or the formatted number is not refreshed.
                int no = Convert.ToInt32(txtInvNo.Text.ToString());
                txtInvoiceNo.Text = ObjPurchaseDL.GetInvoiceNumber(no);
            }
            catch (Exception ex)
            {
                // Message shape: "Err ~ <form name> ~  <method>()  :   <exception message> Source
                // : <source>". It is shown to the user and then written to the exception log.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Any KeyDown reaching the box opens a modal picker over keyword group 11 and puts the
        /// picked text into txtDeliveryAt.
        /// </summary>
        private void txtDeliveryAt_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                Weldano.AmisysItem item;
                MDI.frmList frmList = new MDI.frmList();
                frmList.strKeyCode = "DeliveryAt";
                frmList.intKeyNo = 11;
                // 65–90 are the key codes A to Z, so KeyCode.ToString() yields the letter.
                // Pressing D seeds the search with "D". Other keys open the list with no preset
                // text.
                if (e.KeyValue >= 65 && e.KeyValue <= 90)
                {
                    frmList.InputText = (e.KeyCode).ToString();
                }
                List<Keyword> KeywordListItems = new List<Keyword>();
                KeywordListItems = Program.ObjKeywordDL.FillList(11);
                List<AmisysItem> AItems = new List<AmisysItem>();
                for (int i = 0; i < KeywordListItems.Count; i++)
                {
                    // Each Keyword becomes one AmisysItem from its KeyValue and GrpNo fields, in
                    // the order FillList returns them.
                    AItems.Add(new AmisysItem(KeywordListItems[i].KeyValue__Z_KeyValue, KeywordListItems[i].GrpNo__Z_GrpNo));
                }
                frmList.Myitems = AItems;
                // The dialog is placed relative to the gbWork group box: 650 px right and 40 px
                // down, 320 by 350 in size.
                frmList.X_Axis = gbWork.Location.X + 650;
                frmList.Y_Axis = gbWork.Location.Y + 40;
                frmList.W_Width = 320;
                frmList.H_Height = 350;
                frmList.ShowDialog();
                // SelItem is read only after the modal dialog returns. If it is null, item.Text
                // throws and the catch block reports it.
                item = frmList.SelItem;

                txtDeliveryAt.Text = item.Text;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtDeliveryAt_TextChanged(object sender, EventArgs e)
        {

        }

        private void cmbPCSMtrs_SelectedIndexChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Any edit to the pieces box resets the unit combo to its first entry. An empty combo
        /// throws on Items[0], which is reported.
        /// </summary>
        private void txtPcs_TextChanged(object sender, EventArgs e)
        {
            try
            {
                cmbPCSMtrs.Text = cmbPCSMtrs.Items[0].ToString();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void groupBox2_Enter(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Changing the invoice date overwrites both the challan date and the LR date with it, so
        /// those pickers must be set after dtpDate if they need other values.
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
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtInvNo_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                // 48–57 are the characters '0' to '9' and 8 is backspace. Every other character,
                // including '.' and '-', is marked handled and never reaches the box.
                if ((e.KeyChar >= 48 && e.KeyChar <= 57) || e.KeyChar == 8)
                {
                    e.Handled = false;
                }
                else
                {
                    e.Handled = true;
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
        /// Attaches a per-column key filter to the grid's editing control. The handlers are removed
        /// first so that a control reused from another cell does not keep or stack a filter.
        /// </summary>
        private void dataGridView1_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            try
            {
                DataGridViewCell cell = dataGridView1.CurrentCell;
                int RowCount = dataGridView1.Rows.Count;
                int ColumnIndex = cell.ColumnIndex;
                int RowIndex = cell.RowIndex;

                e.Control.KeyPress -= new KeyPressEventHandler(Weldano.AmiGridView.AllowAll);
                e.Control.KeyPress -= new KeyPressEventHandler(Weldano.AmiGridView.CheckKeyDigitForInvoice);

                // Rows loaded from a challan ("I" in column 10) get no filter and return here
                // unless the cell is in column 34 or on the last row. A null in column 10 on
                // another row throws and is reported.
                if (ColumnIndex != 34 && !(RowIndex == RowCount - 1) && dataGridView1[10, RowIndex].Value.ToString() == "I") return;

                // Column 3 accepts any key and column 34 gets the invoice digit check. All other
                // columns are left without a filter.
                if (ColumnIndex == 3)   // pDesc
                {
                    e.Control.KeyPress += new KeyPressEventHandler(Weldano.AmiGridView.AllowAll);
                }
                else if (ColumnIndex == 34)   // rate
                {
                    e.Control.KeyPress += new KeyPressEventHandler(Weldano.AmiGridView.CheckKeyDigitForInvoice);
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        //---------------------------Fill Data direct from Challan------------------------
        public void Fill_DirectData_FromChallan(string Id)
        {
            // Loads a challan into the form: header fields come from the first returned row,
            // reference and bale numbers are joined from all rows, and transaction lines are
            // inserted into the grid.
            try
            {
                List<PChallan> Obj = new List<PChallan>();
                PChallan OChallan = new PChallan();
                // Only the exact value "T" under SalesInvoiceNew/custmoreFlag locks the customer
                // picker. A missing key defaults to "F" and leaves it enabled.
                string AFLg = INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceNew", "custmoreFlag", "F");
                if (AFLg == "T")
                {
                    alstCustomer.Enabled = false;
                }
                else
                {
                    alstCustomer.Enabled = true;
                }

                Obj = ObjChallanPDL.Read_ChallanForInvoice(Id);
                // An empty result throws here, before SRFlag or any field is set, and the catch
                // block reports it.
                OChallan = Obj[0];
                SRFlag = 1;


                string challanNo = "";
                string baleNo = "";
                // Each value gets a trailing comma and the last comma is cut off below. For
                // references "A12" and "A15" the text becomes "A12,A15," and then "A12,A15".
                for (int ki = 0; ki < Obj.Count; ki++)
                {
                    challanNo = challanNo + Obj[ki].CustRefNo__IM_CustRefNo + ",";
                    baleNo = baleNo + Obj[ki].BaleNo__IM_BaleNo + ",";
                }
                if (challanNo.Length > 0)
                {
                    challanNo = challanNo.Substring(0, challanNo.Length - 1);
                }
                if (baleNo.Length > 0)
                {
                    baleNo = baleNo.Substring(0, baleNo.Length - 1);
                }
                txtChallanNo.Text = challanNo;
                txtBaleNo.Text = baleNo.ToString();
                // Customer, agent, haste, transport and the other header values come from the
                // first row only. Other rows add only their reference and bale numbers.
                alstCustomer.SelId = int.Parse(OChallan.CustomerId__IM_CustId.ToString());
                alstCustomer.SelText = OChallan.CustName.ToString();
                txtLrNo.Text = OChallan.LRNo__IM_LRNo.ToString();
                // Setting dtpDate raises dtpDate_ValueChanged, which copies it into both other
                // pickers. The two lines after it must stay after it so that the challan date and
                // the challan's own LR date win.
                dtpDate.Value = OChallan.Date__IM_Date;
                dtpChallanDate.Value = OChallan.Date__IM_Date;
                dtpLrDate.Value = OChallan.LRDate__IM_LRDate;
                alstAgent.SelId = int.Parse(OChallan.AgentId__IM_AgentId.ToString());
                alstAgent.SelText = OChallan.AgentName.ToString();
                alstHaste.SelId = OChallan.HasteId__IM_HasteId;
                alstHaste.SelText = OChallan.HasteName;
                txtTransport.Text = OChallan.TransportName__IM_Transport.ToString();
                txtDeliveryAt.Text = OChallan.DeliveryAt__IM_DeliveryAt.ToString();
                txtRemarks.Text = OChallan.Remarks1__IM_Remarks1;
                txtBaleWeight.Text = OChallan.Weight__IM_Weight.ToString();
                txtMarketing.Text = OChallan.Note1__IM_Note1.ToString();
                txtTempo.Text = OChallan.OtherRef__IM_OtherRef.ToString();

                List<PChallanTransaction> ListTransaction = new List<PChallanTransaction>();
                // The lines are read with the form's strChallanId field, not the Id argument, so
                // that field must already hold the same challan.
                ListTransaction = ObjChallanPDL.Read_Transaction_Data_ForInvoice_Common(strChallanId);

                for (int i = 0; i < ListTransaction.Count; i++)
                {
                    // Each line is inserted at i + 1, so the existing row 0 stays on top and the
                    // serial in column 0 runs 1, 2, 3 in load order.
                    dataGridView1.Rows.Insert(i + 1, 1);
                    dataGridView1[0, i + 1].Value = (i + 1);
                    dataGridView1[1, i + 1].Value = ListTransaction[i].Id__IT_Id.ToString();
                    dataGridView1[2, i + 1].Value = ListTransaction[i].GrpNo.ToString();
                    dataGridView1[3, i + 1].Value = ListTransaction[i].GrpName.ToString();
                    dataGridView1[4, i + 1].Value = ListTransaction[i].ItemId__IT_ItemId.ToString();
                    dataGridView1[5, i + 1].Value = ListTransaction[i].ItemName.ToString();
                    dataGridView1[6, i + 1].Value = ListTransaction[i].SrNo__IT_SrNo.ToString();
                    // The "I" mark is what dataGridView1_EditingControlShowing checks to restrict
                    // editing of loaded lines.
                    dataGridView1[10, i + 1].Value = "I";
                    dataGridView1[11, i + 1].Value = ListTransaction[i].Desc1__IT_Desc1;
                    dataGridView1[24, i + 1].Value = ListTransaction[i].Remark1__IT_Remark1;
                    dataGridView1[31, i + 1].Value = ListTransaction[i].RateType__IT_RateType.ToString();
                    dataGridView1[22, i + 1].Value = ListTransaction[i].Remark2__IT_Remark2.ToString();
                    dataGridView1[33, i + 1].Value = Convert.ToDouble(ListTransaction[i].Pcs__IT_Pcs.ToString());
                    dataGridView1[28, i + 1].Value = Convert.ToDouble(ListTransaction[i].Pcs__IT_Pcs.ToString());
                    dataGridView1[29, i + 1].Value = Convert.ToDouble(ListTransaction[i].Mtrs__IT_Mtrs.ToString());
                    if (ListTransaction[i].RateType__IT_RateType == "M")
                    {
                        dataGridView1[32, i + 1].Value = Convert.ToDouble(ListTransaction[i].Mtrs__IT_Mtrs.ToString());
                    }
                    else
                    {
                        dataGridView1[32, i + 1].Value = Convert.ToDouble(ListTransaction[i].Pcs__IT_Pcs.ToString());
                    }

                    dataGridView1[32, i + 1].Value = ListTransaction[i].StockQty__IT_StockQty.ToString();
                    // Column 33 ends as the pieces text, replacing the double written above.
                    dataGridView1[33, i + 1].Value = ListTransaction[i].Pcs__IT_Pcs.ToString();
                    dataGridView1[34, i + 1].Value = ListTransaction[i].Rate__IT_Rate.ToString();
                    dataGridView1[35, i + 1].Value = ListTransaction[i].SubTotal__IT_SubTotal.ToString();
                }
                // The total is taken from the challan's bill amount, not summed from the grid
                // rows.
                txtTotal.Text = OChallan.BillAmt__IM_BillAmt.ToString();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtpymtdays_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                // Same digit-and-backspace filter as the invoice number box.
                if ((e.KeyChar >= 48 && e.KeyChar <= 57) || e.KeyChar == 8)
                {
                    e.Handled = false;
                }
                else
                {
                    e.Handled = true;
                }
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
        /// Clears the global selected ids to 0 and puts a new form into Program.frmZPurchaseNew, so
        /// later uses of that field get a new form and not this closed one.
        /// </summary>
        private void frmPurchaseMATNew_FormClosed(object sender, FormClosedEventArgs e)
        {
            Program.oGlobal.SelectedCustomerId = 0;
            Program.oGlobal.SelectedItemId = 0;
            Program.oGlobal.SelectedSupplierId = 0;
            Program.oGlobal.SelectedAgentId = 0;
            Program.frmZPurchaseNew = new frmPurchaseMATNew();
        }

        private void txtAgentComPer_KeyPress(object sender, KeyPressEventArgs e)
        {
            KeyPressValidation(ref txtAgentComPer, e);
        }

        /// <summary>
        /// Only a positive agent id is looked up. If the account's commission is null,
        /// txtAgentComPer keeps its previous text.
        /// </summary>
        private void alstAgent_SelIndexChanged()
        {
            long id = alstAgent.SelId;
            if (id > 0)
            {
                ABM6_Account.Account CAcnt = new ABM6_Account.Account();
                CAcnt = Program.ObjAccountDL.ReadAccountNew(id);
                if (CAcnt.AccDetails.Comm__AD_Comm != null)
                {
                    txtAgentComPer.Text = CAcnt.AccDetails.Comm__AD_Comm.ToString();

                }
            }
        }

        /// <summary>
        /// Same picker as txtDeliveryAt_KeyDown but for keyword group 34, with no try block, so a
        /// null selection throws out of the handler.
        /// </summary>
        private void txtMarketing_KeyDown(object sender, KeyEventArgs e)
        {
            string LogId = txtMarketing.Text.ToString();
            Weldano.AmisysItem item;
            MDI.frmList frmList = new MDI.frmList();
            frmList.strKeyCode = "Marketing";
            frmList.intKeyNo = 34;

            if (e.KeyValue >= 65 && e.KeyValue <= 90)
            {
                frmList.InputText = (e.KeyCode).ToString();
            }

            List<Keyword> KeywordListItems = new List<Keyword>();
            KeywordListItems = Program.ObjKeywordDL.FillList(34);
            List<AmisysItem> AItems = new List<AmisysItem>();


            for (int i = 0; i < KeywordListItems.Count; i++)
            {
                AItems.Add(new AmisysItem(KeywordListItems[i].KeyValue__Z_KeyValue, KeywordListItems[i].GrpNo__Z_GrpNo));
            }

            frmList.Myitems = AItems;
            frmList.X_Axis = gbWork.Location.X + 400;
            frmList.Y_Axis = gbWork.Location.Y + 180;
            frmList.W_Width = 300;
            frmList.H_Height = 350;

            frmList.ShowDialog();
            item = frmList.SelItem;

            txtMarketing.Text = item.Text;

            // The TAB keystroke moves focus to the next control once a value has been picked.
            SendKeys.Send("{TAB}");
        }

        /// <summary>
        /// Same picker for keyword group 33, with the same placement, the same TAB step and the
        /// same lack of a try block.
        /// </summary>
        private void txtColor_KeyDown(object sender, KeyEventArgs e)
        {
            string LogId = txtColor.Text.ToString();
            Weldano.AmisysItem item;
            MDI.frmList frmList = new MDI.frmList();
            frmList.strKeyCode = "Color";
            frmList.intKeyNo = 33;

            if (e.KeyValue >= 65 && e.KeyValue <= 90)
            {
                frmList.InputText = (e.KeyCode).ToString();
            }

            List<Keyword> KeywordListItems = new List<Keyword>();
            KeywordListItems = Program.ObjKeywordDL.FillList(33);
            List<AmisysItem> AItems = new List<AmisysItem>();


            for (int i = 0; i < KeywordListItems.Count; i++)
            {
                AItems.Add(new AmisysItem(KeywordListItems[i].KeyValue__Z_KeyValue, KeywordListItems[i].GrpNo__Z_GrpNo));
            }

            frmList.Myitems = AItems;
            frmList.X_Axis = gbWork.Location.X + 400;
            frmList.Y_Axis = gbWork.Location.Y + 180;
            frmList.W_Width = 300;
            frmList.H_Height = 350;

            frmList.ShowDialog();
            item = frmList.SelItem;

            txtColor.Text = item.Text;

            SendKeys.Send("{TAB}");
        }

        private void txtChallanNo_TextChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Disposes the designer's components container only when called with disposing true, then
        /// lets the base Form release the rest.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
