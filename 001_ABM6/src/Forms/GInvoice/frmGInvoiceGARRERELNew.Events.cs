/*
 * Event handlers for a garment invoice form. Three text boxes (design, delivery city and
 * delivery-by) open a modal keyword pick list on key-down. The list is filled from the keyword
 * data layer, its choice is written back, and focus moves on with a Tab. Other handlers filter
 * keystrokes, copy account fields when an agent or haste entry is picked, fill the invoice number
 * boxes from the selected sales entry and the invoice type, and recalculate the line amount,
 * discount, CGST, SGST, IGST and net amount. The handlers share state through the form's
 * ObjInvoice, the Program.oGlobal selected ids and the LogMessage field.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using Weldano;
using ABM6_Item;
using ABM6_Invoice;
using ABM6_Complaint.DataLayer;
using ABM6_Complaint;
using ABM6_Reports;
using LorraTor;
using ABM_6.Forms.GInvoice;
using ABM_6.MDI;
using ABM6_Reference;
using ABM6_Reference.DataLayer;
using IxveRix.DataLayer;
using ABM6_Challan.DataLayer;
using ABM6_Invoice.Defination;

namespace ABM_6.Forms.GInvoice
{
    public partial class frmGInvoiceGARRERELNew : Form
    {
        /// <summary>
        /// Any key-down in the design box opens the pick list, Enter included. A letter key A–Z
        /// (key values 65–90) is passed as the list's starting input text; any other key leaves
        /// InputText unset.
        /// </summary>
        private void txtDesign_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                AmisysItem MySelItem;
                MDI.frmList MyList = new MDI.frmList();
                MyList.strKeyCode = "DesignNo";
                MyList.intKeyNo = 60;


                if (e.KeyValue >= 65 && e.KeyValue <= 90)
                {
                    MyList.InputText = e.KeyCode.ToString();
                }



                // The empty list made here is replaced at once by the keyword list that FillList
                // returns for key number 60.
                List<Keyword> MyKeywordList = new List<Keyword>();
                MyKeywordList = Program.ObjKeywordDL.FillList(MyList.intKeyNo);

                List<AmisysItem> myitems = new List<AmisysItem>();
                for (int i = 0; i < MyKeywordList.Count; i++)
                {
                    // Each keyword becomes a list item holding its value text and its group
                    // number.
                    myitems.Add(new AmisysItem(MyKeywordList[i].KeyValue__Z_KeyValue, MyKeywordList[i].GrpNo__Z_GrpNo));
                }





                MyList.Myitems = myitems;

                // The list is placed by offsets from the gbWork group box. For example, gbWork at
                // (10, 20) puts the list at (285, 525).
                MyList.X_Axis = gbWork.Location.X + 275;
                MyList.Y_Axis = gbWork.Location.Y + 505;
                MyList.W_Width = 300;
                MyList.H_Height = 350;

                // Tells the list whether it was opened by Enter rather than by a typed letter.
                if (e.KeyCode == Keys.Enter)
                    MyList.EnterKeyPressed = true;
                else
                    MyList.EnterKeyPressed = false;

                MyList.ShowDialog();


                // SelItem is never null. Closing the list without a choice leaves it empty, so the
                // design box is cleared.
                MySelItem = MyList.SelItem;
                txtDesign.Text = MySelItem.Text;

                // Tab moves focus to the next control after every pick, even an empty one.
                SendKeys.Send("{TAB}");
            }
            catch (Exception Err)
            {
                // The message carries the form name and, through reflection, the current method
                // name. It is shown to the user and then written to the exception log; the other
                // catch blocks follow the same pattern.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Err.Message + " Source : " + Err.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void groupBox2_Enter(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Fills the prefix, numeric invoice number, invoice number text and bale number boxes.
        /// cmbSales must hold DataRowView items. If nothing is selected, the cast gives null, .Row
        /// throws, and the error is only shown, not logged.
        /// </summary>
        public void Get_InvNo()
        {
            try
            {

                DataRowView MySelectedRow = (DataRowView)cmbSales.SelectedItem;
                DataRow TempDataRow = MySelectedRow.Row;
                string prefix = TempDataRow["AM_Prefix"].ToString();
                txtPrefix.Text = prefix;

                txtPrefix.Text = prefix;
                // The sales prefix is captured here before the proforma branch overwrites the
                // prefix box with "PI", so non-proforma lookups always use the sales prefix.
                string predexTxt = txtPrefix.Text;
                string InvoiceType = cmbinvoicetype.Text;
                int invNo = 0;
                string invoiceNumber = "";

                if (cmbinvoicetype.Text == "Proforma Invoice")
                {
                    txtProformaNo.Text = "0";

                    // An existing proforma keeps its stored number. A loaded non-proforma invoice
                    // that is switched to proforma, or an invoice with a null type, gets a fresh
                    // number from GetProforma.
                    if (ObjInvoice.InvoiceType__IM_InvoiceType != null && ObjInvoice.InvoiceType__IM_InvoiceType == "Proforma Invoice")
                    {
                        invNo = ObjInvoice.PerformaNo__IM_PerformaNo;

                    }
                    else
                    {
                        invNo = Program.ObjInvoiceDL.GetProforma();
                    }

                    invoiceNumber = Program.ObjInvoiceDL.GetInvoiceNumber(invNo);

                    txtProformaNo.Text = invNo.ToString();

                    txtPrefix.Text = "PI";
                }
                else
                {
                    // The reverse rule: a loaded non-proforma invoice reuses its InvNo. A null
                    // type or a loaded proforma fetches a new number for the captured prefix.
                    if (ObjInvoice.InvoiceType__IM_InvoiceType != null && ObjInvoice.InvoiceType__IM_InvoiceType != "Proforma Invoice")
                    {
                        invNo = ObjInvoice.InvNo__IM_InvNo;

                    }
                    else
                    {
                        invNo = Program.ObjInvoiceDL.GetInvNoTypeWise(predexTxt);
                    }

                    invoiceNumber = Program.ObjInvoiceDL.GetInvoiceNumber(invNo);
                }


                // The numeric number and the text from GetInvoiceNumber go to separate boxes, and
                // the bale number copies the text form.
                txtInvNo.Text = invNo.ToString();
                txtInvoiceNo.Text = invoiceNumber;

                txtBaleNo.Text = txtInvoiceNo.Text.ToString();

            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }

        }
        /// <summary>
        /// The same pick-list pattern as the design box, with key code "City", key number 2, and
        /// the list placed near the top right of gbWork (offsets 650, 45).
        /// </summary>
        private void txtDeliveryAt_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                AmisysItem MySelItem;
                MDI.frmList MyList = new MDI.frmList();
                MyList.strKeyCode = "City";
                MyList.intKeyNo = 2;


                if (e.KeyValue >= 65 && e.KeyValue <= 90)
                {
                    MyList.InputText = e.KeyCode.ToString();
                }



                List<Keyword> MyKeywordList = new List<Keyword>();
                MyKeywordList = Program.ObjKeywordDL.FillList(MyList.intKeyNo);

                List<AmisysItem> myitems = new List<AmisysItem>();
                for (int i = 0; i < MyKeywordList.Count; i++)
                {
                    myitems.Add(new AmisysItem(MyKeywordList[i].KeyValue__Z_KeyValue, MyKeywordList[i].GrpNo__Z_GrpNo));
                }



                MyList.Myitems = myitems;

                MyList.X_Axis = gbWork.Location.X + 650;
                MyList.Y_Axis = gbWork.Location.Y + 45;
                MyList.W_Width = 300;
                MyList.H_Height = 350;

                if (e.KeyCode == Keys.Enter) MyList.EnterKeyPressed = true; else MyList.EnterKeyPressed = false;

                MyList.ShowDialog();


                MySelItem = MyList.SelItem;
                // The chosen city replaces the box text; an empty choice clears it.
                txtDeliveryAt.Text = MySelItem.Text;

                SendKeys.Send("{TAB}");
            }
            catch (Exception Err)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Err.Message + " Source : " + Err.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Only digits and backspace (char 8) get through; every other typed character is marked
        /// handled and ignored.
        /// </summary>
        private void txtpymtdays_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if ((e.KeyChar < '0' || e.KeyChar > '9') && e.KeyChar != 8) e.Handled = true; else e.Handled = false;
            }
            catch (Exception Err)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Err.Message + " Source : " + Err.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }


        /// <summary>
        /// The same digits-and-backspace rule keeps the invoice number box numeric, matching what
        /// Get_InvNo writes into it.
        /// </summary>
        private void txtInvNo_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if ((e.KeyChar < '0' || e.KeyChar > '9') && e.KeyChar != 8) e.Handled = true; else e.Handled = false;
            }
            catch (Exception Err)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Err.Message + " Source : " + Err.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }


        private void dataGridView1_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            try
            {
                DataGridViewCell cel = dataGridView1.CurrentCell;
                int rowsCount = dataGridView1.Rows.Count;
                int col = cel.ColumnIndex;
                int row = cel.RowIndex;
                // Custom key filters are attached only for column 34, for the last row, or for
                // rows whose column 10 is not "I". A null value in column 10 makes ToString throw,
                // and that error is logged. EditingControlShowing fires on every edit, so the
                // handlers are removed from the reused editing control before being added again.
                e.Control.KeyPress -= new System.Windows.Forms.KeyPressEventHandler(AmiGridView.AllowAll);
                e.Control.KeyPress -= new KeyPressEventHandler(AmiGridView.CheckKeyDigitForInvoice);
                // The || checks run left to right, so column 10 is read only when the column is
                // not 34 and the row is not the last. Editing column 34 therefore never touches
                // column 10, even when it is null.
                if (col == 34 || row == rowsCount - 1 || dataGridView1[10, row].Value.ToString() != "I")
                {
                    // Column 3 gets AllowAll and column 34 gets CheckKeyDigitForInvoice; other
                    // columns get no extra key handler.
                    if (col == 3)
                        e.Control.KeyPress += new System.Windows.Forms.KeyPressEventHandler(AmiGridView.AllowAll);
                    else if (col == 34)
                        e.Control.KeyPress += new KeyPressEventHandler(AmiGridView.CheckKeyDigitForInvoice);
                }
            }
            catch (Exception Err)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Err.Message + " Source : " + Err.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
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

        private void txtAgentComPer_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                // The box is passed by ref to the shared KeyPressValidation used by the other
                // numeric boxes.
                KeyPressValidation(ref txtAgentComPer, e);
            }
            catch (Exception Err)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Err.Message + " Source : " + Err.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void alstAgent_SelIndexChanged()
        {
            try
            {
                // The global agent id is set before the check below, so a zero id is stored too.
                Program.oGlobal.SelectedAgentId = alstAgent.SelId;
                long intShift = alstAgent.SelId;
                if (intShift > 0)
                {
                    System.Data.DataTable dglist = new System.Data.DataTable();
                    Program.ObjAccountDL.ReadAccountNew_DataTable(intShift, ref dglist);
                    // Rows[0] is read without a row-count check, so an empty result throws and is
                    // logged. A DBNull value passes the null test but gives "" from ToString, so a
                    // blank commission leaves the previous text in place.
                    if (dglist.Rows[0]["AD_Comm"] != null && dglist.Rows[0]["AD_Comm"].ToString() != "")
                    {
                        txtAgentComPer.Text = dglist.Rows[0]["AD_Comm"].ToString();
                    }
                }


            }
            catch (Exception Err)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Err.Message + " Source : " + Err.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void dtpChallanDate_ValueChanged(object sender, EventArgs e)
        {
        }



        private void dtpDate_ValueChanged(object sender, EventArgs e)
        {
            try
            {

                // Every change to the invoice date overwrites the challan, LR and order dates. The
                // challan date handler is empty, so this does not loop back.
                dtpChallanDate.Value = dtpDate.Value;
                dtpLrDate.Value = dtpDate.Value;
                dtpOrderDate.Value = dtpDate.Value;


            }
            catch (Exception Err)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Err.Message + " Source : " + Err.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtMtrs_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                KeyPressValidation(ref txtMtrs, e);
            }
            catch (Exception Err)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Err.Message + " Source : " + Err.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }


        /// <summary>
        /// A direct challan flagged "T" has its active flag set to "F" on close. The four global
        /// selected ids are reset. A new form instance replaces Program.frmZGInvoiceNew so the next
        /// open starts empty. Nothing here catches an exception, so a failing challan update skips
        /// the steps after it.
        /// </summary>
        private void frmGInvoiceGARRERELNew_FormClosed(object sender, FormClosedEventArgs e)
        {
            if (DirectFlag == "T")
            {
                ObjChallanDL.Update_IsActivechallanflag(strChallanId, "F");
            }
            Program.oGlobal.SelectedCustomerId = 0;
            Program.oGlobal.SelectedItemId = 0;
            Program.oGlobal.SelectedSupplierId = 0;
            Program.oGlobal.SelectedAgentId = 0;
            Program.frmZGInvoiceNew = new frmGInvoiceGARRERELNew();
        }

        private void txtDeliveryBy_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                AmisysItem MySelItem;
                MDI.frmList MyList = new MDI.frmList();
                MyList.strKeyCode = "DeliveryBy";
                MyList.Text = "DeliveryBy";
                // Key number 101 is passed to FillList, and the list title is set to match the key
                // code.
                MyList.intKeyNo = 101;
                if (e.KeyValue >= 65 && e.KeyValue <= 90)
                {
                    MyList.InputText = e.KeyCode.ToString();
                }
                // This recomputes InputText from the key code. A letter gives its name, such as
                // "K"; any other key, including Enter, sets it to "".
                if (Convert.ToInt32(e.KeyCode) >= 65 && Convert.ToInt32(e.KeyCode) <= 90)
                {
                    MyList.InputText = Convert.ToString(e.KeyCode);
                }
                else
                {
                    MyList.InputText = "";
                }


                List<Keyword> MyKeywordList = new List<Keyword>();
                MyKeywordList = Program.ObjKeywordDL.FillList(MyList.intKeyNo);

                List<AmisysItem> myitems = new List<AmisysItem>();
                for (int i = 0; i < MyKeywordList.Count; i++)
                {
                    myitems.Add(new AmisysItem(MyKeywordList[i].KeyValue__Z_KeyValue, MyKeywordList[i].GrpNo__Z_GrpNo));
                }



                MyList.Myitems = myitems;

                MyList.X_Axis = (gbWork.Location.X) + 115;
                // The vertical position follows the transport box, 5 pixels above it, and the list
                // is wider here (320).
                MyList.Y_Axis = txtTransport.Location.Y - 5;
                MyList.W_Width = 320;
                MyList.H_Height = 350;

                if (e.KeyCode == Keys.Enter) MyList.EnterKeyPressed = true; else MyList.EnterKeyPressed = false;

                MyList.ShowDialog();

                MySelItem = MyList.SelItem;
                txtDeliveryBy.Text = MySelItem.Text;
                SendKeys.Send("{TAB}");
            }
            catch (Exception Err)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Err.Message + " Source : " + Err.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void alstHaste_SelIndexChanged()
        {
            try
            {
                string strName = alstHaste.SelText;
                Int64 Id = alstHaste.SelId;
                // Only a positive id loads the account. The row-count check means an empty result
                // leaves both boxes unchanged.
                if (Id > 0)
                {
                    DataTable dt = new DataTable();
                    Program.ObjAccountDL.ReadAccountNew_DataTable((long)alstHaste.SelId, ref dt);
                    if (dt.Rows.Count > 0)
                    {
                        // The account's transport fills delivery-by and its city fills
                        // delivery-at, overwriting anything picked from the lists.
                        txtDeliveryBy.Text = dt.Rows[0]["AD_Transport"].ToString();
                        txtDeliveryAt.Text = dt.Rows[0]["AD_City"].ToString();
                    }
                }
            }
            catch (Exception Err)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Err.Message + " Source : " + Err.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtTransport_TextChanged(object sender, EventArgs e)
        {
            // Every edit of the transport box overwrites delivery-by, so whichever of this, the
            // haste account or the pick list runs last decides the value.
            txtDeliveryBy.Text = txtTransport.Text.ToString();
        }
        private void alstItem_Leave(object sender, EventArgs e)
        {
            // The ItemLeave key in the SalesInvoiceNew section of the company INI is read with "T"
            // as the fallback argument; when it is "T", leaving the item list jumps to the pieces
            // box.
            if (ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceNew", "ItemLeave", "T") == "T")
            {
                txtPcs.Focus();
            }
        }


        #region GST Function
        private void txtcgstper_KeyPress(object sender, KeyPressEventArgs e)
        {
            KeyPressValidation(ref txtcgstper, e);
        }

        private void txtsgstper_KeyPress(object sender, KeyPressEventArgs e)
        {
            KeyPressValidation(ref txtsgstper, e);
        }

        private void txtIgstPer_KeyPress(object sender, KeyPressEventArgs e)
        {
            KeyPressValidation(ref txtIgstPer, e);
        }

        private void txtDiscper_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Discount input has three forms: a plain percent "10", a percent "10%" or an amount
            // "=250". The rule depends on the current text and is checked in this order. Once a
            // '.' is present, another '.' is blocked but '=' and '%' are allowed. After '=' or
            // '%', only digits, backspace and '.' (46) are allowed. Otherwise digits, backspace,
            // '.', '=' (61) and '%' are all accepted.
            if (Enumerable.Contains(txtDiscper.Text, '.'))
            {
                if ((e.KeyChar < '0' || e.KeyChar > '9') && (e.KeyChar != 8 && e.KeyChar != 61 && e.KeyChar != '%')) e.Handled = true; else e.Handled = false;
            }
            else if (Enumerable.Contains(txtDiscper.Text, '='))
            {
                if ((e.KeyChar < '0' || e.KeyChar > '9') && e.KeyChar != 8 && e.KeyChar != 46) e.Handled = true; else e.Handled = false;
            }
            else if (Enumerable.Contains(txtDiscper.Text, '%'))
            {
                if ((e.KeyChar < '0' || e.KeyChar > '9') && e.KeyChar != 8 && e.KeyChar != 46) e.Handled = true; else e.Handled = false;
            }
            else
            {
                if ((e.KeyChar < '0' || e.KeyChar > '9') && (e.KeyChar != 8 && e.KeyChar != 46 && e.KeyChar != 61 && e.KeyChar != '%')) e.Handled = true; else e.Handled = false;
            }
        }

        private void txtDiscAmt_KeyPress(object sender, KeyPressEventArgs e)
        {
            KeyPressValidation(ref txtDiscAmt, e);
        }


        private void txtPcs_TextChanged(object sender, EventArgs e)
        {
            // Recalculates on each change to the pieces text, so a blank box counts as 0 pieces.
            GST_Fuction();
        }

        private void cmbPCSMtrs_SelectedIndexChanged(object sender, EventArgs e)
        {
            GST_Fuction();
        }
        /// <summary>
        /// Blank quantity, metre, rate, discount and GST boxes count as 0. Text that does not parse
        /// throws, and the error is shown and logged; boxes after the failing step keep their old
        /// values. For example, 10 pcs at 105.5 gives 1055. A discount of "10" gives 105.5, leaving
        /// a taxable amount of 949.5. CGST and SGST at 2.5% each give 23.7375, rounded to 23.74.
        /// With IGST at 0, total GST is 47.48 and the net amount is 996.98.
        /// </summary>
        public void GST_Fuction()
        {
            try
            {
                double qty = 0;
                double mtrs = 0;
                double rate = 0;
                double total1 = 0;
                double discper = 0;
                double discamt = 0;
                double taxableamt = 0;
                double cgstper = 0;
                double cgstamt = 0;
                double sgstper = 0;
                double sgstamt = 0;
               
                double igstper = 0;
                double igstamt = 0;
                double allgstamt = 0;
                if (txtPcs.Text.ToString().Trim() != "")
                {
                    qty = double.Parse(txtPcs.Text.ToString());
                }

                if (txtMtrs.Text.ToString().Trim() != "")
                {
                    mtrs = double.Parse(txtMtrs.Text.ToString());
                }
                if (txtRate.Text.ToString().Trim() != "")
                {
                    rate = double.Parse(txtRate.Text.ToString());
                }
                // The unit combo picks the multiplier: "PCS" uses pieces, and any other text uses
                // metres.
                if (cmbPCSMtrs.Text == "PCS")
                {
                    total1 = rate * qty;
                }
                else
                {
                    total1 = rate * mtrs;
                }

                // Rounding is to two places with midpoint values away from zero, so 12.345 becomes
                // 12.35 rather than 12.34.
                total1 = Math.Round(total1, 2, MidpointRounding.AwayFromZero);

                txtTotal1.Text = total1.ToString();
                if (txtDiscper.Text.ToString().Trim() != "")
                {
                    // A "%" entry is read as a percentage of total1 after any "=" and "%" are stripped, so
                    // "5%" gives a discount of 5% of total1. This discount is not rounded, unlike
                    // the plain-number case below.
                    if (txtDiscper.Text.Contains('%'))
                    {
                        string st = txtDiscper.Text.ToString();
                        st = st.Replace("=", string.Empty);
                        st = st.Replace("%", string.Empty);
                        if (st.Trim().Length > 0)
                        {
                            discper = double.Parse(st.ToString());
                            discamt = total1 * discper / 100;
                        }
                    }
                    else if (txtDiscper.Text.Contains('='))
                    {
                        // "=250" makes the discount amount exactly 250; discper stays 0.
                        string st = txtDiscper.Text.ToString();
                        st = st.Replace("=", string.Empty);
                        if (st.Trim().Length > 0)
                        {
                            discamt = double.Parse(st.ToString());
                        }
                    }

                    else
                    {
                        // A plain number is a percent of total1, so "10" on 1055 gives 105.5, and
                        // the result is rounded to two places.
                        discper = double.Parse(txtDiscper.Text.ToString());
                        discamt = total1 * discper / 100;
                        discamt = Math.Round(discamt, 2, MidpointRounding.AwayFromZero);
                    }
                }

                txtDiscAmt.Text = discamt.ToString();
                // The taxable amount is not rounded or clamped, so an "=" discount larger than
                // total1 makes it negative, and the GST amounts follow.
                taxableamt = total1 - discamt;
                txtTaxableAmt.Text = taxableamt.ToString();

                if (txtcgstper.Text.ToString().Trim() != "")
                {
                    cgstper = double.Parse(txtcgstper.Text.ToString());
                }

                // Each GST amount is taxable amount × percent / 100, rounded separately before the
                // three are summed.
                cgstamt = (taxableamt * cgstper / 100);
                cgstamt = Math.Round(cgstamt, 2, MidpointRounding.AwayFromZero);
                txtcgstAmt.Text = cgstamt.ToString();

                if (txtsgstper.Text.ToString().Trim() != "")
                {
                    sgstper = double.Parse(txtsgstper.Text.ToString());
                }

                sgstamt = (taxableamt * sgstper / 100);
                sgstamt = Math.Round(sgstamt, 2, MidpointRounding.AwayFromZero);
                txtsgstAmt.Text = sgstamt.ToString();

                if (txtIgstPer.Text.ToString().Trim() != "")
                {
                    igstper = double.Parse(txtIgstPer.Text.ToString());
                }

                igstamt = taxableamt * igstper / 100;
                igstamt = Math.Round(igstamt, 2, MidpointRounding.AwayFromZero);
                txtigstAmt.Text = igstamt.ToString();


                // allgstamt first holds the total GST shown, then is reused as taxable amount plus
                // GST for the net amount.
                allgstamt = cgstamt + sgstamt + igstamt;
                txtTotalGST.Text = allgstamt.ToString();
                allgstamt = taxableamt + allgstamt;
                txtNetAmt.Text = allgstamt.ToString();

            }
            catch (Exception Err)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Err.Message + " Source : " + Err.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion
    }
}
