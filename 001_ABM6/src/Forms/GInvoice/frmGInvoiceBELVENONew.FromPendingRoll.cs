/*
 * Handlers and a fill routine for an invoice entry form that fill header fields and add pending
 * transactions to the item grid as item rows. Fillgv_FromPendingRoll counts the grid's item rows,
 * inserts each transaction after them and copies its values into fixed columns. It then looks up
 * HSN tax slabs to set CGST and SGST, or IGST, depending on the party's state code, and appends
 * the transactions' LR numbers to the LR box. The other handlers fill the agent commission, push a
 * sales rate onto matching item rows and open a keyword picker for the complex box. Closing the
 * form clears the global selected ids and puts a fresh form instance in Program.frmZGInvoiceNew.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Weldano;
using System.Data;
using ABM6_Invoice.Defination;

namespace ABM_6.Forms.GInvoice
{
    public partial class frmGInvoiceBELVENONew : Form
    {
        /// <summary>
        /// Hands key filtering for the agent commission box to the shared KeyPressValidation, which
        /// takes the text box by reference.
        /// </summary>
        private void txtAgentComPer_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                KeyPressValidation(ref txtAgentComPer, e);
            }
            catch (Exception ex)
            {
                // The message has the form "Err ~ form ~ method() : message Source : source", so
                // each report names the form and method where the exception was caught.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Runs on an agent selection change and reads the account only for a positive id, so an id
        /// of zero or below leaves the commission box as it is.
        /// </summary>
        private void alstAgent_SelIndexChanged()
        {
            try
            {
                long id = alstAgent.SelId;
                if (id > 0)
                {
                    ABM6_Account.Account read = new ABM6_Account.Account();
                    read = Program.ObjAccountDL.ReadAccountNew(id);
                    // A null commission leaves the box's existing text in place, which may still
                    // hold the previous agent's percentage.
                    if (read.AccDetails.Comm__AD_Comm != null)
                    {
                        txtAgentComPer.Text = read.AccDetails.Comm__AD_Comm.ToString();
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

        private void dtpChallanDate_ValueChanged(object sender, EventArgs e)
        {

        }
        /// <summary>
        /// Copies the invoice date to the challan, LR and order dates, overwriting any of them set
        /// by hand until the invoice date changes again.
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
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Adds one grid row per pending transaction, keeping the list's order, and collects their
        /// ids to look up LR numbers. Any exception stops the loop, and rows already inserted stay
        /// in the grid.
        /// </summary>
        public void Fillgv_FromPendingRoll(List<InvoiceTransaction> ObjlstInvoiceTran)
        {
            try
            {
                 // Cleared here so only ids from this call go into the LR lookup.
                 PurchaseIds = "";

                // Counts rows whose type column 10 is "I". New rows go at rowIndex + 1, so with
                // three item rows the first transaction is inserted at index 4 with serial 4.
                // Every row needs a value in column 10, or ToString throws and the fill is
                // abandoned.
                int rowIndex = 0;
                for (int i = 0; i < dataGridView1.Rows.Count; i++)
                {
                    if (dataGridView1[10, i].Value.ToString() == "I")
                    {
                        rowIndex++;
                    }
                }
                // IGST applies only when a state code is entered and differs from
                // Program.oGlobal.StateCode. An empty code is treated as the same state and gets
                // CGST plus SGST.
                bool IsIGST = true;
                if (txtGStateCode.Text == "" || txtGStateCode.Text == Program.oGlobal.StateCode)
                {
                    IsIGST = false;
                }

                for (int i = 0; i < ObjlstInvoiceTran.Count; i++)
                {
                    // Ids build up with a trailing comma, for example "12,15,", which is removed
                    // after the loop.
                    PurchaseIds = PurchaseIds + ObjlstInvoiceTran[i].Id__IT_Id.ToString() + ",";
                    // Inserts one blank row at this index and pushes any later rows down.
                    dataGridView1.Rows.Insert(rowIndex + 1, 1);
                    dataGridView1[0, rowIndex + 1].Value = (rowIndex + 1);
                    dataGridView1[1, rowIndex + 1].Value = ObjlstInvoiceTran[i].Id__IT_Id.ToString();
                    // Group and item come from the current cmbGroup and alstItem selections, not
                    // from the transaction, so all rows added in one call share them. A null
                    // SelectedItem throws here.
                    dataGridView1[2, rowIndex + 1].Value = ((Weldano.AmisysItem)cmbGroup.SelectedItem).Value.ToString();
                    dataGridView1[3, rowIndex + 1].Value = cmbGroup.Text;//GrpName
                    dataGridView1[4, rowIndex + 1].Value = alstItem.SelId;
                    dataGridView1[5, rowIndex + 1].Value = alstItem.SelText;
                    // The "I" marker is what this routine and btnUpdate_Click use to recognise
                    // item rows.
                    dataGridView1[10, rowIndex + 1].Value = "I";// _iColIndx_ROW_TYPE
                    dataGridView1[7, rowIndex + 1].Value = ObjlstInvoiceTran[i].Desc1__IT_Desc1;
                    dataGridView1[8, rowIndex + 1].Value = ObjlstInvoiceTran[i].Desc3__IT_Desc3;
                    dataGridView1[9, rowIndex + 1].Value = Convert.ToDouble(ObjlstInvoiceTran[i].Mtrs__IT_Mtrs.ToString());
                    dataGridView1[11, rowIndex + 1].Value = ObjlstInvoiceTran[i].Desc4__IT_Desc4;
                    dataGridView1[12, rowIndex + 1].Value = Convert.ToDouble(ObjlstInvoiceTran[i].Pcs__IT_Pcs.ToString());

                    // Extra3 and Extra4 are written only when non-empty; otherwise the cell keeps
                    // the new row's default.
                    if (ObjlstInvoiceTran[i].Extra3__IT_Extra3 != null && ObjlstInvoiceTran[i].Extra3__IT_Extra3.ToString() != "")
                    {
                        dataGridView1[13, rowIndex + 1].Value = ObjlstInvoiceTran[i].Extra3__IT_Extra3.ToString();
                    }
                    
                    if (ObjlstInvoiceTran[i].Extra4__IT_Extra4 != null && ObjlstInvoiceTran[i].Extra4__IT_Extra4.ToString() != "")// Lot No
                    {
                        dataGridView1[14, rowIndex + 1].Value = ObjlstInvoiceTran[i].Extra4__IT_Extra4.ToString();
                    }

                    dataGridView1[16, rowIndex + 1].Value = Convert.ToDouble(ObjlstInvoiceTran[i].PTS__IT_PTS.ToString());
                    dataGridView1[17, rowIndex + 1].Value = Convert.ToDouble(ObjlstInvoiceTran[i].PTR__IT_PTR.ToString());
                    dataGridView1[18, rowIndex + 1].Value = Convert.ToDouble(ObjlstInvoiceTran[i].Packing__IT_Packing.ToString());
                    // Converting to a short date string and back drops the time of day; both steps
                    // use the current culture.
                    dataGridView1[19, rowIndex + 1].Value = Convert.ToDateTime(ObjlstInvoiceTran[i].MfgDate__IT_MfgDate.ToShortDateString());
                    dataGridView1[20, rowIndex + 1].Value = ObjlstInvoiceTran[i].Extra1__IT_Extra1;
                    dataGridView1[21, rowIndex + 1].Value = ObjlstInvoiceTran[i].SrNo__IT_SrNo;
                    dataGridView1[22, rowIndex + 1].Value = ObjlstInvoiceTran[i].Id__IT_Id;
                    dataGridView1[25, rowIndex + 1].Value = ObjlstInvoiceTran[i].RefType__IT_RefType; //RefType
                    dataGridView1[33, rowIndex + 1].Value = Convert.ToDouble(ObjlstInvoiceTran[i].InvQty__IT_InvQty.ToString());
                    dataGridView1[28, rowIndex + 1].Value = Convert.ToDouble(ObjlstInvoiceTran[i].Pcs__IT_Pcs.ToString());
                    dataGridView1[29, rowIndex + 1].Value = Convert.ToDouble(ObjlstInvoiceTran[i].Mtrs__IT_Mtrs.ToString());
                    dataGridView1[31, rowIndex + 1].Value = ObjlstInvoiceTran[i].RateType__IT_RateType.ToString();
                    dataGridView1[32, rowIndex + 1].Value = ObjlstInvoiceTran[i].InvQty__IT_InvQty.ToString();
                    dataGridView1[32, rowIndex + 1].Value = ObjlstInvoiceTran[i].StockQty__IT_StockQty.ToString();
                    dataGridView1[34, rowIndex + 1].Value = ObjlstInvoiceTran[i].Rate__IT_Rate.ToString();
                    dataGridView1[35, rowIndex + 1].Value = ObjlstInvoiceTran[i].SubTotal__IT_SubTotal.ToString();
                    // Reads the HSN tax slabs for the transaction's own item, which can differ
                    // from the alstItem id written in column 4.
                    DataTable Dttax = Program.ObjItemDL.Read_HSNDetail((long)ObjlstInvoiceTran[i].ItemId__IT_ItemId, 0);
                    // Every slab visited writes its HSN id and code, so when no slab matches, the
                    // last slab's code stays. A slab matches when StartRate < rate <= EndRate: a
                    // rate of 1000 fits a 0–1000 slab but not a 1000–5000 slab. A match writes its
                    // tax rates and stops the scan. A slab with EndRate 0 writes rates without
                    // stopping, so a later matching slab overwrites them.
                    for (int j = 0; j < Dttax.Rows.Count; j++)
                    {
                        double StartRate, EnddRate, SalesRate;
                        StartRate = 0; EnddRate = 0; SalesRate = 0;
                        SalesRate = ObjlstInvoiceTran[i].Rate__IT_Rate;
                        StartRate = double.Parse(Dttax.Rows[j]["HT_StartRate"].ToString());
                        EnddRate = double.Parse(Dttax.Rows[j]["HT_EndRate"].ToString());
                        dataGridView1[37, rowIndex + 1].Value = Dttax.Rows[j]["HM_Id"].ToString();
                        dataGridView1[36, rowIndex + 1].Value = Dttax.Rows[j]["HM_HSNCode"].ToString();
                        if (StartRate < SalesRate && EnddRate >= SalesRate)
                        {
                            if (!IsIGST)
                            {
                                dataGridView1[46, rowIndex + 1].Value = Dttax.Rows[j]["HT_CGST"].ToString();
                                dataGridView1[48, rowIndex + 1].Value = Dttax.Rows[j]["HT_SGST"].ToString();
                            }
                            else
                            {
                                dataGridView1[50, rowIndex + 1].Value = Dttax.Rows[j]["HT_IGST"].ToString();
                            }
                            break;
                        }
                        else
                        {
                            if (EnddRate == 0)
                            {
                                if (!IsIGST)
                                {
                                    dataGridView1[46, rowIndex + 1].Value = Dttax.Rows[j]["HT_CGST"].ToString();
                                    dataGridView1[48, rowIndex + 1].Value = Dttax.Rows[j]["HT_SGST"].ToString();
                                }
                                else
                                {
                                    dataGridView1[50, rowIndex + 1].Value = Dttax.Rows[j]["HT_IGST"].ToString();
                                }
                            }
                        }
                    }
                    // Moves the insert point below the new row so the next transaction follows it.
                    rowIndex++;
                    int gvCount = dataGridView1.Rows.Count;
                    // The total box copies column 55 of the grid's last row after each insert.
                    txtTotal.Text = dataGridView1[55, gvCount - 1].Value.ToString();
                }
                // Skipped when the list was empty, so the LR box is untouched.
                if (PurchaseIds.Length > 0)
                {
                    // Drops the trailing comma before the id list is passed to the LR lookup.
                    PurchaseIds = PurchaseIds.Substring(0, PurchaseIds.Length - 1);
                    string LRNo = Program.ObjInvoiceDL.Get_LrNoFromPurchase(PurchaseIds);
                    string lrtext = txtLrNo.Text;
                    string Text = "";
                    // LR numbers are appended after a comma to the existing text, so each further
                    // call adds more.
                    if (lrtext.Length > 0)
                    {
                        Text = lrtext + "," + LRNo;
                    }
                    else
                    {
                        Text = LRNo;
                    }
                    txtLrNo.Text = Text;
                }

            }

            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void label8_Click(object sender, EventArgs e)
        {

        }

        private void txtRate_TextChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Checks the rate before the item. Only "0" or an empty rate is rejected, so a value such
        /// as "0.00" passes.
        /// </summary>
        private void btnUpdate_Click(object sender, EventArgs e)
        {
            try
            {
                if ((txtRate.Text == "0") || (txtRate.Text.ToString() == ""))
                {
                    MessageBox.Show("Add Sales Rate First...");
                    return;
                }
                else if (alstItem.SelId == 0)
                {
                    MessageBox.Show("Select Item First...");
                    return;
                }
                else
                {
                    // Writes the rate text into column 34 of every item row whose column 4 item id
                    // equals the selected item, comparing both as strings.
                    for (int i = 0; i < dataGridView1.Rows.Count; i++)
                    {
                        if (dataGridView1[10, i].Value.ToString() == "I")
                        {
                            if (dataGridView1[4, i].Value.ToString() == alstItem.SelId.ToString())
                            {
                                dataGridView1[34, i].Value = txtRate.Text.ToString();
                            }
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
        /// Any key press in the complex box opens a picker over keyword list 26 and writes the
        /// chosen text back.
        /// </summary>
        private void txtcomplex_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                string str = txtcomplex.Text.ToString();

                AmisysItem selItem;
                ABM_6.MDI.frmList frm = new ABM_6.MDI.frmList();
                frm.strKeyCode = "Complex";
                frm.intKeyNo = 26;
                if (e.KeyValue >= 65 & e.KeyValue <= 90)
                {
                    frm.InputText = e.KeyCode.ToString();
                }
                // This test covers the same A–Z key range as the one above and sets InputText in
                // both branches, so it alone decides the starting text: a letter key gives its
                // letter, any other key an empty string.
                if (Convert.ToInt32(e.KeyCode) >= 65 & Convert.ToInt32(e.KeyCode) <= 90)
                {
                    frm.InputText = Convert.ToString(e.KeyCode);

                }
                else
                {
                    frm.InputText = "";
                }
                List<ABM6_Item.Keyword> items = new List<ABM6_Item.Keyword>();
                items = Program.ObjKeywordDL.FillList(26);

                List<AmisysItem> AmisysItem = new List<AmisysItem>();
                for (int i = 0; i < items.Count; i++)
                {
                    // Each keyword becomes a picker entry built from its KeyValue and GrpNo.
                    AmisysItem.Add(new AmisysItem(items[i].KeyValue__Z_KeyValue, items[i].GrpNo__Z_GrpNo));
                }
                frm.Myitems = AmisysItem;
                // Places the picker at a fixed offset from gbWork's location with a fixed 320 by
                // 350 size.
                frm.X_Axis = gbWork.Location.X + 650;
                frm.Y_Axis = gbWork.Location.Y + 90;
                frm.W_Width = 320;
                frm.H_Height = 350;
                // Tells the picker whether Enter opened it.
                if (e.KeyCode == Keys.Return) frm.EnterKeyPressed = true; else frm.EnterKeyPressed = false;
                frm.ShowDialog();
                // The picker's selected text replaces the box's text, Tab moves focus on, and an
                // empty choice brings back the text typed before the picker opened.
                selItem = frm.SelItem;
                txtcomplex.Text = selItem.Text;
                System.Windows.Forms.SendKeys.Send("{TAB}");
                if (txtcomplex.Text.Length == 0)
                {
                    txtcomplex.Text = str.ToString();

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
        /// Resets the global customer, item, supplier and agent ids and stores a new form instance,
        /// so the next invoice starts from a blank form. This handler has no exception handling.
        /// </summary>
        private void frmGInvoiceBELVENONew_FormClosed(object sender, FormClosedEventArgs e)
        {
            Program.oGlobal.SelectedCustomerId = 0;
            Program.oGlobal.SelectedItemId = 0;
            Program.oGlobal.SelectedSupplierId = 0;
            Program.oGlobal.SelectedAgentId = 0;
            Program.frmZGInvoiceNew = new frmGInvoiceBELVENONew();
        }
    }
}
