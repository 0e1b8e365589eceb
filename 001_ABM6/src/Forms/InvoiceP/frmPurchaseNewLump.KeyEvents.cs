/*
 * Event handlers and a loader for a purchase-invoice form. Choosing an account in the sales combo
 * derives an invoice prefix and next number. A key press in the delivery box opens a popup list
 * built from keyword records. Changing the main date copies it to the challan and LR dates. Grid
 * edit handlers attach per-column key filters. Fill_DirectData_FromChallan copies challan headers
 * and line items into the form and grid, relying on that date handler firing first. Every handler
 * that catches an error builds the same LogMessage text, shows it in a message box and writes it
 * to the exception log.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Reflection;
using System.Data.SqlClient;
using Weldano; 
using ABM_6.MDI;
using ABM6_Item;
using ABM6_Voucher;
using ABM6_Challan;
using ABM6_Voucher.DataLayer;
using ABM6_Invoice;
using ClassLibrary1;
using ABM6_Account;

namespace ABM_6.Forms.InvoiceP
{
    public partial class frmPurchaseNewLump : Form
    {
        private void txtMeterQty_Enter(object sender, EventArgs e)
        {
            try
            {
                // Selecting the whole value on entry lets the next keystroke replace the quantity
                // instead of appending to it.
                txtMeterQty.SelectAll();
            }
            catch (Exception ex)
            {
                // The message reads as "Err ~ form name ~ method() : error text Source : source",
                // so the log line identifies the form and handler without a stack trace.
                LogMessage = "Err ~ " + this.Name + " ~  "
                          + MethodBase.GetCurrentMethod().Name + "()  :   "
                          + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

       
        private void alstCustomer_Load(object sender, EventArgs e)
        {

        }

        private void txtP_TextChanged(object sender, EventArgs e)
        {

        }

        private void txtTotal_TextChanged(object sender, EventArgs e)
        {

        }

        private void cmbsales_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // The selected combo item's Value is parsed as the account id; a non-numeric value
                // throws and is reported by the catch below.
                int i = int.Parse(((Weldano.AmisysItem)cmbsales.SelectedItem).Value.ToString());
                AccountDetail id = new AccountDetail();

                id = ObjPurchaseDL.Read(i);
                // The account's first contact-person field serves as the invoice prefix, and
                // GetInvNo looks up the next number for that prefix.
                txtPrefix.Text = id.ContactPerson1__AD_CtPerson1;
                string prefix1 = txtPrefix.Text;
                txtInvNo.Text = Convert.ToString(ObjPurchaseDL.GetInvNo(prefix1));

                // The number goes through the text box and back to an int, so GetInvoiceNumber
                // receives exactly what is displayed; a non-integer result throws here.
                int getInvoiceNumber = Convert.ToInt32(txtInvNo.Text.ToString());

                txtInvoiceNo.Text = ObjPurchaseDL.GetInvoiceNumber(getInvoiceNumber);
            }
            catch (System.Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  "
                        + MethodBase.GetCurrentMethod().Name + "()  :   "
                        + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
       

        private void txtDeliveryAt_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                AmisysItem item;
                frmList flist = new frmList();

                flist.strKeyCode = "DeliveryAt";
                flist.intKeyNo = 11;

                // Key values 65 to 90 are the letter keys A to Z, so typing a letter opens the
                // list pre-filtered by that letter; other keys open it unfiltered.
                if (e.KeyValue >= 65 && e.KeyValue <= 90)
                {
                    flist.InputText = e.KeyCode.ToString();
                }

                List<Keyword> lst = new List<Keyword>();
                // Keyword rows from group 11 become the list entries; the same number is passed to
                // the popup as intKeyNo.
                lst = Program.ObjKeywordDL.FillList(11);

                List<AmisysItem> listvals = new List<AmisysItem>();
                for (int i = 0; i < lst.Count; i++)
                {
                    // Each entry shows the keyword's KeyValue text and carries its GrpNo as the
                    // item value.
                    listvals.Add(new AmisysItem(lst[i].KeyValue__Z_KeyValue, lst[i].GrpNo__Z_GrpNo));
                }

                flist.Myitems = listvals;

                // The popup is placed at a fixed offset from the work group box with a fixed 320
                // by 350 size, independent of where the text box sits.
                flist.X_Axis = gbWork.Location.X + 650;
                flist.Y_Axis = gbWork.Location.Y + 40;
                flist.W_Width = 320;
                flist.H_Height = 350;

                flist.ShowDialog();

                // Whatever item the dialog leaves in SelItem replaces the delivery text after the
                // modal list closes.
                item = flist.SelItem;
                txtDeliveryAt.Text = item.Text;
            }
            catch (System.Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  "
                          + MethodBase.GetCurrentMethod().Name + "()  :   "
                          + ex.Message + " Source : " + ex.Source;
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

        private void txtPcs_TextChanged(object sender, EventArgs e)
        {
            try
            {
                // Any edit to the pieces box resets the unit combo to its first entry; an empty
                // combo throws ArgumentOutOfRangeException, caught below.
                cmbPCSMtrs.Text = cmbPCSMtrs.Items[0].ToString();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  "
                         + MethodBase.GetCurrentMethod().Name + "()  :   "
                         + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void groupBox2_Enter(object sender, EventArgs e)
        {

        }

        private void dtpDate_ValueChanged(object sender, EventArgs e)
        {
            try
            {
                // Keeping the challan and LR dates equal to the main date means a caller that
                // needs different values must set them after dtpDate, as
                // Fill_DirectData_FromChallan does.
                dtpChallanDate.Value = dtpDate.Value;
                dtpLrDate.Value = dtpDate.Value;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  "
                        + MethodBase.GetCurrentMethod().Name + "()  :   "
                        + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtInvNo_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                // Only digits and Backspace get through; setting Handled to true drops the
                // character, so a typed "a" or "-" never reaches the box.
                if ((e.KeyChar < '0' || e.KeyChar > '9') && e.KeyChar != (char)Keys.Back)
                {
                    e.Handled = true; //this handles all characters except your desired character
                }
                else
                {
                    e.Handled = false;
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  "
                          + MethodBase.GetCurrentMethod().Name + "()  :   "
                          + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void dataGridView1_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            try
            {
                DataGridViewCell cell = dataGridView1.CurrentCell;
                int rowscount = dataGridView1.Rows.Count;
                int ColIndex = cell.ColumnIndex;
                int rowIndex = cell.RowIndex;

                // The grid reuses one editing control, so handlers from an earlier cell are
                // detached before any are attached for this one.
                e.Control.KeyPress -= new KeyPressEventHandler(Weldano.AmiGridView.AllowAll);
                // Removing both handlers first is harmless even when none are attached, and keeps
                // one filter per edit session.
                e.Control.KeyPress -= new KeyPressEventHandler(Weldano.AmiGridView.CheckKeyDigitForInvoice);

                // Column 34 always gets the rate filter; other columns get a handler only on the
                // last (new) row or on rows whose column 10 is not "I", which excludes rows loaded
                // from a challan. The conditions short-circuit, so column 10 is not read on the
                // last row, while a null column 10 on another row throws and is caught.
                if (ColIndex == 34 || rowIndex == rowscount - 1
                    || dataGridView1[10, rowIndex].Value.ToString() != "I")
                {
                    if ((ColIndex == 3))
                    {
                        // Column 3 holds the group name, so any character is allowed there.
                        e.Control.KeyPress += new KeyPressEventHandler(Weldano.AmiGridView.AllowAll);
                    }
                    else if ((ColIndex == 34))
                    {
                        // Column 34 holds the rate, so keys are checked by
                        // CheckKeyDigitForInvoice.
                        e.Control.KeyPress += new KeyPressEventHandler(Weldano.AmiGridView.CheckKeyDigitForInvoice);
                    }
                }
            }
            catch (System.Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  "
                       + MethodBase.GetCurrentMethod().Name + "()  :   "
                       + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// fill Invoice Items Detail Direct from Challan
        /// </summary>
        public void Fill_DirectData_FromChallan(string Id)
        {
            try
            {
                List<ABM6_Challan.Defination.PChallan> Octr = new List<ABM6_Challan.Defination.PChallan>();
                ABM6_Challan.Defination.PChallan objCtr = new ABM6_Challan.Defination.PChallan();

                //For Enabling Disabling Custmore Flag
                string custmoreFlag = INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceNew", "custmoreFlag", "F");
                // "T" in the SalesInvoiceNew section locks the customer picker to the challan's
                // customer; a missing key reads as "F" and leaves it editable.
                if (custmoreFlag == "T")
                {
                    alstCustomer.Enabled = false;
                }
                else
                {
                    alstCustomer.Enabled = true;
                }

                // Octr[0] supplies all header fields; an empty result throws at the indexing and
                // the form is left as it was apart from the customer picker state.
                Octr = ObjChallanPDL.Read_ChallanForInvoice(Id);
                objCtr = Octr[0];

                //Code To Get Multiple Challan No. and BaleNo for Invoice
                string strgetchallan = "";
                string strgetbaleno = "";
                // Numbers are joined in result order with a trailing comma, then trimmed: challans
                // C1 and C2 give "C1,C2," and then "C1,C2".
                for (int i = 0; i < Octr.Count; i++)
                {
                    strgetchallan = strgetchallan + Octr[i].CustRefNo__IM_CustRefNo + ",";
                    strgetbaleno = strgetbaleno + Octr[i].BaleNo__IM_BaleNo + ",";
                }

                if (strgetchallan.Length > 0)
                {
                    strgetchallan = strgetchallan.Substring(0, strgetchallan.Length - 1);
                }

                if (strgetbaleno.Length > 0)
                {
                    strgetbaleno = strgetbaleno.Substring(0, strgetbaleno.Length - 1);
                }

                txtChallanNo.Text = strgetchallan;
                txtBaleNo.Text = strgetbaleno.ToString();

                // Id and text are both set on the picker, so the shown name comes from the challan
                // record, not a fresh lookup.
                alstCustomer.SelId = int.Parse((objCtr.CustomerId__IM_CustId).ToString());
                alstCustomer.SelText = (objCtr.CustName).ToString();
                txtLrNo.Text = objCtr.LRNo__IM_LRNo.ToString();

                // The main date is set first; its change handler copies it into the challan and LR
                // dates, then the next two lines overwrite those with the challan's own values.
                dtpDate.Value = objCtr.Date__IM_Date;
                dtpChallanDate.Value = objCtr.Date__IM_Date;
                dtpLrDate.Value = (DateTime)objCtr.LRDate__IM_LRDate;

                alstAgent.SelId = int.Parse((objCtr.AgentId__IM_AgentId).ToString());
                alstAgent.SelText = (objCtr.AgentName).ToString();

                alstHaste.SelId = objCtr.HasteId__IM_HasteId;
                alstHaste.SelText = objCtr.HasteName;

                txtTransport.Text = objCtr.TransportName__IM_Transport.ToString();
                txtDeliveryAt.Text = objCtr.DeliveryAt__IM_DeliveryAt.ToString();
                txtRemarks.Text = objCtr.Remarks1__IM_Remarks1;


                ItemGroup og1 = new ItemGroup();
                ABM6_Item.Item item = new ABM6_Item.Item();

                List<PChallanTransaction> odtlst = new List<PChallanTransaction>();
                // Line items are read using the form's strChallanId field, and each row's item
                // record is loaded to find its group number and name.
                odtlst = ObjChallanPDL.Read_Transaction_Data_ForInvoice(strChallanId);

                int itemId;
                int itemgroup;
                for (int i = 0; i < odtlst.Count; i++)
                {
                    // Rows go in at index i + 1, leaving row 0 in place above them; column 0 gets
                    // a 1-based serial, so the first item shows 1.
                    dataGridView1.Rows.Insert(i + 1, 1);
                    dataGridView1[0, i + 1].Value = i + 1;
                    itemId = Convert.ToInt32((odtlst[i].ItemId__IT_ItemId).ToString());
                    item = Program.ObjItemDL.ReadItem(itemId);
                    itemgroup = Convert.ToInt32((item.GroupNo__IM_GrpNo).ToString());

                    // Every loaded row takes the customer id currently set in the picker.
                    dataGridView1[1, i + 1].Value = alstCustomer.SelId; //Customer Id
                    dataGridView1[2, i + 1].Value = itemgroup;
                    dataGridView1[3, i + 1].Value = item.GroupName;
                    dataGridView1[4, i + 1].Value = odtlst[i].ItemId__IT_ItemId.ToString();
                    dataGridView1[5, i + 1].Value = odtlst[i].ItemName.ToString(); //Item Name

                    // "I" in column 10 marks the row as challan-loaded, which the editing-control
                    // handler uses to withhold key filters for columns other than 34.
                    dataGridView1[10, i + 1].Value = "I";
                    dataGridView1[6, i + 1].Value = odtlst[i].Desc1__IT_Desc1;
                    dataGridView1[7, i + 1].Value = odtlst[i].Desc2__IT_Desc2;
                    dataGridView1[23, i + 1].Value = odtlst[i].Desc3__IT_Desc3;

                    dataGridView1[31, i + 1].Value = (odtlst[i].RateType__IT_RateType).ToString();     //Ratetype
                    dataGridView1[22, i + 1].Value = odtlst[i].Remark2__IT_Remark2.ToString();

                    dataGridView1[33, i + 1].Value = Convert.ToDouble((odtlst[i].Pcs__IT_Pcs).ToString());
                    dataGridView1[28, i + 1].Value = Convert.ToDouble((odtlst[i].Pcs__IT_Pcs).ToString());
                    dataGridView1[29, i + 1].Value = Convert.ToDouble((odtlst[i].Mtrs__IT_Mtrs).ToString());

                    if (odtlst[i].RateType__IT_RateType == "M")
                    {
                        dataGridView1[32, i + 1].Value = Convert.ToDouble((odtlst[i].Mtrs__IT_Mtrs).ToString());
                    }
                    else
                    {
                        dataGridView1[32, i + 1].Value = Convert.ToDouble((odtlst[i].Pcs__IT_Pcs).ToString());
                    }

                    dataGridView1[32, i + 1].Value = odtlst[i].StockQty__IT_StockQty.ToString();
                    dataGridView1[33, i + 1].Value = odtlst[i].Pcs__IT_Pcs.ToString();
                    dataGridView1[34, i + 1].Value = odtlst[i].Rate__IT_Rate.ToString();

                    dataGridView1[35, i + 1].Value = odtlst[i].SubTotal__IT_SubTotal.ToString();

                }
                // The total is the sum of the challans' bill amounts.
                var billTotal = objCtr.BillAmt__IM_BillAmt;
                // The loop starts at 1 because objCtr already is Octr[0]; bill amounts 1000, 250
                // and 50 give a total of 1300.
                for (int i = 1; i < Octr.Count; i++) { billTotal += Octr[i].BillAmt__IM_BillAmt; }
                txtTotal.Text = billTotal.ToString();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  "
                         + MethodBase.GetCurrentMethod().Name + "()  :   "
                         + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtpymtdays_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if ((e.KeyChar < '0' || e.KeyChar > '9') && e.KeyChar != (char)Keys.Back)
                {
                    e.Handled = true; //this handles all characters except your desired character
                }
                else
                {
                    e.Handled = false;
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  "
                     + MethodBase.GetCurrentMethod().Name + "()  :   "
                     + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtMeterQty_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                // Validation is delegated to the shared KeyPressValidation routine, which receives
                // the box by reference along with the key event.
                KeyPressValidation(ref txtMeterQty, e);
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  "
                          + MethodBase.GetCurrentMethod().Name + "()  :   "
                          + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void frmPurchaseNewLump_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Clearing the shared selection ids stops the next form that reads Program.oGlobal
            // from picking up this form's customer, item, supplier or agent.
            Program.oGlobal.SelectedCustomerId = 0;
            Program.oGlobal.SelectedItemId = 0;
            Program.oGlobal.SelectedSupplierId = 0;
            Program.oGlobal.SelectedAgentId = 0;
            // A fresh instance replaces the global reference, so the next opening uses a new form
            // rather than the one just closed.
            Program.frmZPurchaseNew = new frmPurchaseNewLump();
        }

        private void label26_Click(object sender, EventArgs e)
        {

        }
    }
}
