/*
 * Event handlers for the sales return form: they open pick lists that fill text boxes from keyword
 * or account groups, filter keys in number boxes, set the return's numbers, and load pending
 * transactions into the item grid. Picking an entry in cmbSales runs Get_InvNo, which sets the
 * prefix, the invoice number and the bale number together. Fillgv_FromPendingRoll marks each row
 * it adds with "I" in column 10, and btnUpdate_Click and the grid's editing handler both test that
 * mark. Each handler that catches an error shows the same "Err ~ form ~ method()" text and writes
 * it to the exception log. Closing the form clears the global selected ids and stores a fresh form
 * instance.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using ABM6_Invoice;
using ABM6_Item;
using ClassLibrary1;
using ABM6_Account;
using Weldano;

using ABM_6.MDI;
using ABM_6.Forms;
using ABM6_Reference;
using ABM6_Reports;
using LorraTor;
using ABM6_Reference.Defination;
using ABM6_Invoice.Defination;
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.Shared;
using ABM6_Quote;
using System.Reflection;

namespace ABM_6.Forms.Invoice
{
    public partial class frmSalesReturnInventory : Form
    {
        /// <summary>
        /// Every key pressed in the transport box opens a modal pick list built from keyword group
        /// 12, seeded with the typed letter, and copies the chosen text back into the box.
        /// </summary>
        private void txtTransport_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                // The current text is kept so it can be put back if the list returns an empty
                // choice.
                string _OldValue = txtTransport.Text.ToString();
                AmisysItem objWeldanoItemList;
                MDI.frmList frmList1 = new frmList();
                frmList1.strKeyCode = "Transport";
                frmList1.Text = "Transport";
                frmList1.intKeyNo = 12;

                if (((e.KeyValue >= 65 && e.KeyValue <= 90)))
                {
                    frmList1.InputText = e.KeyCode.ToString();
                }


                // Letters A–Z arrive as key codes 65 to 90, so typing "K" seeds the list with "K".
                // This second test repeats the range of the one above and also clears InputText
                // for any other key, so its result is the one the list gets.
                if (System.Convert.ToInt32(e.KeyCode) >= 65 && System.Convert.ToInt32(e.KeyCode) <= 90)
                {
                    frmList1.InputText = System.Convert.ToString(e.KeyCode);
                }
                else
                {
                    frmList1.InputText = "";
                }
                List<ABM6_Item.Keyword> ObjlstKeyword = new List<ABM6_Item.Keyword>();

                ObjlstKeyword = Program.ObjKeywordDL.FillList(12);

                List<Weldano.AmisysItem> lstWeldanoItem = new List<Weldano.AmisysItem>();

                // Each keyword becomes a list item that holds its text and its group number,
                // widened to long.
                for (int i = 0; i < ObjlstKeyword.Count; i++)
                {
                    lstWeldanoItem.Add(new Weldano.AmisysItem(ObjlstKeyword[i].KeyValue__Z_KeyValue, (long)ObjlstKeyword[i].GrpNo__Z_GrpNo));
                }

                frmList1.Myitems = lstWeldanoItem;

                // The list opens 650 to the right of and 20 below the group box's corner, as wide
                // as the transport box and 350 high.
                frmList1.X_Axis = gbWork.Location.X + 650;
                frmList1.Y_Axis = gbWork.Location.Y + 20;
                frmList1.W_Width = txtTransport.Width;
                frmList1.H_Height = 350;


                // EnterKeyPressed tells the list whether Return opened it, as opposed to a letter
                // or another key.
                if (e.KeyCode == Keys.Return)
                    frmList1.EnterKeyPressed = true;
                else
                    frmList1.EnterKeyPressed = false;

                // ShowDialog blocks until the list closes, so SelItem is read only after the user
                // has chosen or left.
                frmList1.ShowDialog();


                objWeldanoItemList = frmList1.SelItem;
                txtTransport.Text = objWeldanoItemList.Text;
                // SendKeys moves focus to the next control as if Tab were pressed.
                SendKeys.Send("{TAB}");

                // An empty choice keeps the transport that was there before the list opened.
                if (txtTransport.Text.Length == 0)
                {

                    txtTransport.Text = _OldValue.ToString();
                }

            }
            catch (Exception ex)
            {
                // The message joins the form name, the running method's name, the exception text
                // and its source; it is shown first and then written to the exception log.
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                return;
            }
        }

        private void txtNoOfBales_KeyPress(object sender, KeyPressEventArgs e)
        {

        }

        private void groupBox1_Enter(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Places the haste list and fills it with the accounts of the haste group.
        /// </summary>
        private void alstHaste_ShowList()
        {
            try
            {
                alstHaste.X_Axis = gbWork.Location.X + 650;
                alstHaste.Y_Axis = gbWork.Location.Y + 40;
                // The width is set to the list's own current width, so only its position and
                // height change.
                alstHaste.W_Width = (alstHaste).Width;
                alstHaste.H_Height = 350;

                // The group number is passed as text, taken from the global haste group setting.
                alstHaste.Items = Program.ObjAccountDL.GetAccountListByGroupNo(Program.oGlobal.GrpHaste.ToString());
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                return;
            }
        }

        private void frmSalesReturnInventory_KeyDown(object sender, KeyEventArgs e)
        {




        }

        private void groupBox2_Enter(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Sets the prefix from the chosen sales entry, asks for the next "SR" number for that
        /// prefix, and turns it into the displayed invoice number. For example, if the number call
        /// returns 57, txtInvNo shows "57" and GetInvoiceNumber(57) gives the text that goes into
        /// both txtInvoiceNo and txtBaleNo.
        /// </summary>
        public void Get_InvNo()
        {
            // SelectedItem must be an AmisysItem; with nothing selected the cast gives null and
            // reading Text2 throws, which cmbSales_SelectedIndexChanged catches and reports.
            string U_U = ((AmisysItem)cmbSales.SelectedItem).Text2.ToString(); //'USER
            txtPrefix.Text = U_U;
            // The prefix is read back from the text box, so it equals the Text2 value set just
            // above.
            string U_P = txtPrefix.Text; //'PREF
            txtInvNo.Text = System.Convert.ToString(Program.ObjInvoiceDL.GetInvNoTypeWise(U_P, "SR")); //' INVNO

            // The number text must parse as an int, otherwise Convert throws a FormatException.
            int inv = System.Convert.ToInt32(txtInvNo.Text.ToString());
            txtInvoiceNo.Text = Program.ObjInvoiceDL.GetInvoiceNumber(inv);

            // The bale number always takes the same value as the invoice number.
            txtBaleNo.Text = txtInvoiceNo.Text.ToString();

        }


        private void cmbSales_SelectedIndexChanged(object sender, EventArgs e)
        {

            try
            {
                Get_InvNo();
            }
            catch (Exception ex)
            {

                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                return;
            }
        }

        private void label10_Click(object sender, EventArgs e)
        {

        }

        private void label23_Click(object sender, EventArgs e)
        {

        }

        private void alstHaste_Load(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Shows the remarks pick list only when the company settings have Remarks2 = "T"; the
        /// default is "F". The list is filled from keyword group 16, the group a remark typed into
        /// it is kept in.
        /// </summary>
        private void txtRemarks_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                string Remarks2 = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceNew", "Remarks2", "F");

                if (Remarks2 == "T")
                {

                    AmisysItem objWeldanoItemList;
                    MDI.frmList frmList1 = new frmList();
                    frmList1.strKeyCode = "Remarks";
                    frmList1.intKeyNo = 16;



                    // Only a letter key seeds the list; with any other key InputText is left as
                    // the list sets it.
                    if (((e.KeyValue >= 65 && e.KeyValue <= 90)))
                    {
                        frmList1.InputText = e.KeyCode.ToString();
                    }

                    List<ABM6_Item.Keyword> ObjlstKeyword = new List<ABM6_Item.Keyword>();

                    ObjlstKeyword = Program.ObjKeywordDL.FillList(16);

                    List<Weldano.AmisysItem> lstWeldanoItem = new List<Weldano.AmisysItem>();

                    for (int i = 0; i < ObjlstKeyword.Count; i++)
                    {
                        lstWeldanoItem.Add(new Weldano.AmisysItem(ObjlstKeyword[i].KeyValue__Z_KeyValue, (long)ObjlstKeyword[i].GrpNo__Z_GrpNo));
                    }

                    frmList1.Myitems = lstWeldanoItem;

                    // Unlike the transport list, this one opens at a fixed position and width that
                    // do not depend on gbWork.
                    frmList1.X_Axis = 195;
                    frmList1.Y_Axis = 0;
                    frmList1.W_Width = 300;
                    frmList1.H_Height = 350;


                    frmList1.ShowDialog();


                    objWeldanoItemList = frmList1.SelItem;
                    // The chosen text is copied in directly, so an empty choice clears the remarks
                    // box; nothing restores the old text.
                    txtRemarks.Text = objWeldanoItemList.Text;
                    SendKeys.Send("{TAB}");


                }




            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                return;
            }
        }

        private void comboBox1_SelectedIndexChanged(object sender, EventArgs e)
        {

        }

        private void txtCut_TextChanged(object sender, EventArgs e)
        {

        }

        private void txtItemRemarks_TextChanged(object sender, EventArgs e)
        {

            // The try block is empty, so this handler has no effect on text changes.
            try
            {

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                return;
            }

        }

        private void txtpymtdays_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                // Only the digits 0–9 and backspace (char 8) get through; setting Handled blocks
                // every other key, including the control characters that Ctrl combinations
                // produce.
                if ((e.KeyChar < '0' || e.KeyChar > '9') && (e.KeyChar != 8))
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
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                return;
            }
        }

        private void txtTransport_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                // Stores the last typed character in the form field stringKeyValue; nothing else
                // happens on a key press here.
                stringKeyValue = e.KeyChar.ToString();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                return;
            }
        }




        private void txtTransport_KeyUp(object sender, KeyEventArgs e)
        {
        }




        private void txtTransport_TextChanged(object sender, EventArgs e)
        {

        }

        private void txtInvNo_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                // Same rule as the payment days box: digits and backspace only.
                if ((e.KeyChar < '0' || e.KeyChar > '9') && (e.KeyChar != 8))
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
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                return;
            }
        }



        private void txtPcs_TextChanged_1(object sender, EventArgs e)
        {
        }

        private void dataGridView1_KeyPress(object sender, KeyPressEventArgs e)
        {

        }


        /// <summary>
        /// Chooses which key filter the grid's editing control gets, based on the current column
        /// and on whether the row is an item row.
        /// </summary>
        private void dataGridView1_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            try
            {
                DataGridViewCell dgv_CurCell = dataGridView1.CurrentCell;
                int RowCount = dataGridView1.Rows.Count;
                int ColIndex = dgv_CurCell.ColumnIndex;
                int RowIndex = dgv_CurCell.RowIndex;

                // Both filters are removed first so a cell never ends up with more than one of
                // them.
                e.Control.KeyPress -= new KeyPressEventHandler(Weldano.AmiGridView.AllowAll);
                e.Control.KeyPress -= new KeyPressEventHandler(Weldano.AmiGridView.CheckKeyDigitForInvoice);
                // Column 10 is read only when the cell is not in column 34 and not in the last
                // row, and there it must hold a value. Traced cases: column 34 always gets the
                // digit check; column 3 gets AllowAll only on the last row or on a row not marked
                // "I"; column 3 of an "I" row gets no filter.
                if (ColIndex == 34 || RowIndex == RowCount - 1 || dataGridView1[10, RowIndex].Value.ToString() != "I")
                {
                    if (ColIndex == 3)
                    {
                        // The same editing control can be shown more than once, so earlier
                        // handlers are removed before one is added.
                        e.Control.KeyPress += new KeyPressEventHandler(Weldano.AmiGridView.AllowAll);
                    }
                    else if (ColIndex == 34)
                    {
                        e.Control.KeyPress += new KeyPressEventHandler(Weldano.AmiGridView.CheckKeyDigitForInvoice);
                    }
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                return;
            }
        }






        private void cmbSales_KeyPress(object sender, KeyPressEventArgs e)
        {

        }

        private void cmbSales_Click(object sender, EventArgs e)
        {

        }

        private void cmbSales_Leave(object sender, EventArgs e)
        {
        }

        private void cmbSales_KeyDown(object sender, KeyEventArgs e)
        {

        }

        /// <summary>
        /// Places the new customer list 125 right and 130 below the group box's corner and gives it
        /// the company object and the customer group number as text.
        /// </summary>
        private void obbeNixGrid1_ShowList()
        {
            try
            {
                alstcustomerNew.X_Axis = gbWork.Location.X + 125;
                alstcustomerNew.Y_Axis = gbWork.Location.Y + 130;
                alstcustomerNew.objCmp = Program.MyCmp2;
                alstcustomerNew.GrpNo = Program.oGlobal.GrpCustomer.ToString();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                return;
            }
        }

        private void alstcustomerNew_SizeChanged(object sender, EventArgs e)
        {

        }

        private void txtpymtdays_TextChanged(object sender, EventArgs e)
        {

        }

        private void txtAgentComPer_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                // The box is passed by reference to KeyPressValidation, which decides whether to
                // accept the key.
                KeyPressValidation(ref txtAgentComPer, e);
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                return;
            }
        }

        /// <summary>
        /// When an agent is chosen, loads that account and copies its commission into the
        /// commission percentage box.
        /// </summary>
        private void alstAgent_SelIndexChanged()
        {
            try
            {
                long custid = alstAgent.SelId;

                // An id of zero or less is taken as no selection, and nothing is loaded.
                if (custid > 0)
                {
                    ABM6_Account.Account objAccount = new ABM6_Account.Account();
                    objAccount = Program.ObjAccountDL.ReadAccountNew(custid);
                    // A null commission leaves whatever percentage the box already held.
                    if (objAccount.AccDetails.Comm__AD_Comm != null)
                    {
                        txtAgentComPer.Text = objAccount.AccDetails.Comm__AD_Comm.ToString();
                    }
                }

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                return;
            }
        }

        private void dtpChallanDate_ValueChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// The challan, LR and order dates all follow the main date; any later change to the main
        /// date overwrites dates edited by hand.
        /// </summary>
        private void dtpDate_ValueChanged(object sender, EventArgs e)
        {
            try
            {
                dtpChallanDate.Value = dtpDate.Value;
                dtpLrDate.Value = dtpDate.Value;
                dtpOrderDate.Value = dtpDate.Value;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                return;
            }
        }

        private void alstItem_Load_1(object sender, EventArgs e)
        {

        }


        /// <summary>
        /// Appends the given transactions to the item grid below the existing item rows, collects
        /// their ids, and adds the lorry receipt numbers of those purchases to the LR number box.
        /// </summary>
        public void Fillgv_FromPendingRoll(List<InvoiceTransaction> ObjlstInvoiceTran)
        {
            try
            {
                

                // PurchaseIds is a form field, so it is cleared first; the ids of each call start
                // over.
                PurchaseIds = "";
                int rowIndex = 0;

                // Counts the item rows so new rows go below them. A row with no value in column
                // 10 is not counted.
                for (int i = 0; i < dataGridView1.Rows.Count; i++)
                {
                    if (Convert.ToString(dataGridView1[10, i].Value) == "I")
                    {
                        rowIndex++;
                    }
                }



                for (int i = 0; i < ObjlstInvoiceTran.Count; i++)
                {


                    PurchaseIds = PurchaseIds + ObjlstInvoiceTran[i].Id__IT_Id.ToString() + ",";
                    // Traced: with two "I" rows counted, the first transaction is inserted at
                    // index 3 and numbered 3 in column 0, and after rowIndex++ the next goes to
                    // index 4 and is numbered 4.
                    dataGridView1.Rows.Insert((rowIndex + 1), 1);
                    dataGridView1[0, rowIndex + 1].Value = rowIndex + 1;
                    dataGridView1[1, rowIndex + 1].Value = ObjlstInvoiceTran[i].Id__IT_Id.ToString();
                    // The group and item columns come from the current cmbGroup and alstItem
                    // choices, so every row added in one call gets the same group and item.
                    dataGridView1[2, rowIndex + 1].Value = ((Weldano.AmisysItem)cmbGroup.SelectedItem).Value.ToString();
                    dataGridView1[3, rowIndex + 1].Value = cmbGroup.Text;
                    dataGridView1[4, rowIndex + 1].Value = alstItem.SelId;
                    dataGridView1[5, rowIndex + 1].Value = alstItem.SelText;
                    // The "I" mark in column 10 is what the row count above, btnUpdate_Click and
                    // the editing handler use to tell item rows from others.
                    dataGridView1[10, rowIndex + 1].Value = "I";
                    dataGridView1[7, rowIndex + 1].Value = ObjlstInvoiceTran[i].Desc1__IT_Desc1;
                    dataGridView1[8, rowIndex + 1].Value = ObjlstInvoiceTran[i].Desc3__IT_Desc3;
                    dataGridView1[9, rowIndex + 1].Value = Convert.ToDouble(ObjlstInvoiceTran[i].Mtrs__IT_Mtrs.ToString());
                    dataGridView1[11, rowIndex + 1].Value = ObjlstInvoiceTran[i].Desc4__IT_Desc4;
                    dataGridView1[12, rowIndex + 1].Value = Convert.ToDouble(ObjlstInvoiceTran[i].Pcs__IT_Pcs.ToString());


                    dataGridView1[16, rowIndex + 1].Value = Convert.ToDouble(ObjlstInvoiceTran[i].PTS__IT_PTS.ToString());
                    dataGridView1[17, rowIndex + 1].Value = Convert.ToDouble(ObjlstInvoiceTran[i].PTR__IT_PTR.ToString());
                    dataGridView1[18, rowIndex + 1].Value = Convert.ToDouble(ObjlstInvoiceTran[i].Packing__IT_Packing.ToString());
                    // Going through ToShortDateString and back keeps only the date part, and both
                    // steps use the current culture's date format.
                    dataGridView1[19, rowIndex + 1].Value = Convert.ToDateTime(ObjlstInvoiceTran[i].MfgDate__IT_MfgDate.ToShortDateString());
                    dataGridView1[20, rowIndex + 1].Value = ObjlstInvoiceTran[i].Extra1__IT_Extra1;
                    dataGridView1[21, rowIndex + 1].Value = ObjlstInvoiceTran[i].SrNo__IT_SrNo;
                    dataGridView1[22, rowIndex + 1].Value = ObjlstInvoiceTran[i].Id__IT_Id;



                    dataGridView1[33, rowIndex + 1].Value = Convert.ToDouble(ObjlstInvoiceTran[i].InvQty__IT_InvQty.ToString());
                    // Pieces and metres are written twice, into columns 12 and 28 and into columns
                    // 9 and 29.
                    dataGridView1[28, rowIndex + 1].Value = Convert.ToDouble(ObjlstInvoiceTran[i].Pcs__IT_Pcs.ToString());
                    dataGridView1[29, rowIndex + 1].Value = Convert.ToDouble(ObjlstInvoiceTran[i].Mtrs__IT_Mtrs.ToString());
                    dataGridView1[31, rowIndex + 1].Value = ObjlstInvoiceTran[i].RateType__IT_RateType.ToString();
                    dataGridView1[32, rowIndex + 1].Value = ObjlstInvoiceTran[i].InvQty__IT_InvQty.ToString();
                    // This second write to column 32 replaces the first, so the column ends up
                    // holding StockQty.
                    dataGridView1[32, rowIndex + 1].Value = ObjlstInvoiceTran[i].StockQty__IT_StockQty.ToString();
                    dataGridView1[34, rowIndex + 1].Value = ObjlstInvoiceTran[i].Rate__IT_Rate.ToString();
                    dataGridView1[35, rowIndex + 1].Value = ObjlstInvoiceTran[i].SubTotal__IT_SubTotal.ToString();


                    rowIndex++;
                    int count = dataGridView1.Rows.Count;

                    // Reads the total from column 35 of the last grid row, not from a row added
                    // here. An empty value there gives an empty total.
                    txtTotal.Text = Convert.ToString(dataGridView1[35, count - 1].Value);
                }


                if (PurchaseIds.Length > 0)
                {
                    // The trailing comma is dropped, so ids 12 and 15 give "12,15".
                    PurchaseIds = PurchaseIds.Substring(0, PurchaseIds.Length - 1);

                    // The LR numbers are looked up for all the collected ids in one call.
                    string lrno = Program.ObjInvoiceDL.Get_LrNoFromPurchase(PurchaseIds);

                    string oldlrno = txtLrNo.Text;
                    string combilrno = "";

                    // An existing LR text is kept and the new numbers are added after a comma:
                    // "A1" plus "B2" gives "A1,B2". An empty lookup result still adds the comma
                    // when old text exists.
                    if (oldlrno.Length > 0)
                    {
                        combilrno = oldlrno + "," + lrno;
                    }
                    else
                    {
                        combilrno = lrno;
                    }

                    txtLrNo.Text = combilrno;
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                return;
            }
        }



        private void label8_Click(object sender, EventArgs e)
        {

        }

        private void txtRate_TextChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Applies the rate in txtRate to column 34 of every item row whose item id matches the
        /// selected item.
        /// </summary>
        private void btnUpdate_Click(object sender, EventArgs e)
        {

            try
            {
                // Only "0" and empty text are refused; a text such as "0.00" passes.
                if (txtRate.Text == "0" || txtRate.Text.ToString() == "")
                {
                    MessageBox.Show("Add Sales Rate First...");
                    return;
                }

                // An item id of 0 means no item is chosen.
                if (alstItem.SelId == 0)
                {
                    MessageBox.Show("Select Item First...");
                    return;
                }

                for (int i = 0; i < dataGridView1.Rows.Count; i++)
                {
                    if (Convert.ToString(dataGridView1[10, i].Value) == "I")
                    {
                        // Ids are compared as text, and every "I" row must have a value in column
                        // 4. Only column 34 changes here; column 35 keeps its value.
                        if (dataGridView1[4, i].Value.ToString() == alstItem.SelId.ToString())
                        {
                            dataGridView1[34, i].Value = txtRate.Text.ToString();
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                return;
            }
        }

        /// <summary>
        /// Clears the customer, item, supplier and agent ids held globally so the next form does
        /// not start with them.
        /// </summary>
        private void frmSalesReturnInventory_FormClosed(object sender, FormClosedEventArgs e)
        {
            Program.oGlobal.SelectedCustomerId = 0;
            Program.oGlobal.SelectedItemId = 0;
            Program.oGlobal.SelectedSupplierId = 0;
            Program.oGlobal.SelectedAgentId = 0;
            // A closed form is disposed by WinForms and cannot be shown again, so a new instance
            // is stored in its place.
            Program.frmZSalesReturnNew = new frmSalesReturnInventory();
        }

        /// <summary>
        /// Disposes the designer's component container when called from Dispose, then lets the base
        /// form release its own resources.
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
