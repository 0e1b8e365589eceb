/*
 * Event handlers for an invoice-entry form built around dataGridView1, header text boxes and a
 * chain of combo boxes. Choosing a tax type refills the invoice types, choosing an invoice type
 * refills the sales accounts, and choosing a sales account recalculates the prefix and invoice
 * number, so each combo depends on the one before it being filled. Grid rows marked "I" in column
 * 10 are the editable item lines: CellEnter and EditingControlShowing decide which of their cells
 * may be typed into and which key filter applies. Fillgv_FromPendingRoll inserts such rows from
 * pending transactions, looks up their GST rates and merges the related LR numbers into txtLrNo.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Weldano;
using ObbeNix;
using ABM6_Account;
using ABM6_Account.Defination;
using ABM6_Invoice.Defination;
using ABM6_Item;
using System.Windows.Forms.DataVisualization.Charting;
using System.Reflection;
using ClassLibrary1;

namespace ABM_6.Forms.GInvoiceR
{
    public partial class frmGSRKTTNew : Form
    {
        /// <summary>
        /// Decides on every cell entry whether the grid may be edited, by starting read-only and
        /// then unlocking it only for the allowed cells.
        /// </summary>
        private void dataGridView1_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                // Read-only is set first so that every cell not matched below stays locked,
                // including cells on rows whose column 10 is empty or null.
                dataGridView1.ReadOnly = true;
                // The last grid row is excluded entirely, so entering it always leaves the grid
                // read-only.
                if (!(e.RowIndex == dataGridView1.Rows.Count - 1))//New Row
                {
                    // Only column 0 of the second-to-last row is editable regardless of the row's
                    // column 10 value; for a 12-row grid that is column 0 of row index 10.
                    if (e.RowIndex == dataGridView1.Rows.Count - 2 && e.ColumnIndex == 0)
                    {
                        dataGridView1.ReadOnly = false;
                    }
                   
                    else if (dataGridView1[10, e.RowIndex].Value != null && dataGridView1[10, e.RowIndex].Value.ToString() != "")
                    {
                            // Only rows whose column 10 holds exactly "I" can unlock editing of
                            // their value columns.
                            if (dataGridView1[10, e.RowIndex].Value.ToString() == "I")
                            {
                                // Column 34 is tinted along with the others below but is not in
                                // this list, so entering column 34 does not by itself unlock the
                                // grid here.
                                if (e.ColumnIndex == 28 || e.ColumnIndex == 29 || e.ColumnIndex == 40 || e.ColumnIndex == 48 || e.ColumnIndex == 46 || e.ColumnIndex == 50)
                                {
                                    // All editable value cells of the row get a pink selection
                                    // colour so the editable set is visible whichever of them is
                                    // entered.
                                    dataGridView1[28, e.RowIndex].Style.SelectionBackColor = Color.LightPink;//Qty Color
                                    dataGridView1[34, e.RowIndex].Style.SelectionBackColor = Color.LightPink;//Rate Color
                                    dataGridView1[29, e.RowIndex].Style.SelectionBackColor = Color.LightPink;
                                    dataGridView1[40, e.RowIndex].Style.SelectionBackColor = Color.LightPink;
                                    dataGridView1[46, e.RowIndex].Style.SelectionBackColor = Color.LightPink;
                                    dataGridView1[48, e.RowIndex].Style.SelectionBackColor = Color.LightPink;
                                    dataGridView1[50, e.RowIndex].Style.SelectionBackColor = Color.LightPink;

                                    // Applied after the pink pass so the entered cell overrides
                                    // its own pink with the green selection colour.
                                    dataGridView1[e.ColumnIndex, e.RowIndex].Style.SelectionBackColor = Color.LightSeaGreen;//Column Select Color
                                    dataGridView1.ReadOnly = false;
                                }
                        }
                        
                    }
                }
            }
            catch (Exception ex)
            {
                // The same pattern recurs in every handler: the message combines the form name,
                // the current method name, the exception message and its source, is shown to the
                // user and is then written to the exception log.
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Opens the shared pick-list dialog over keyword list 12 and writes the chosen entry into
        /// txtTransport, restoring the previous text when nothing is chosen.
        /// </summary>
        private void txtTransport_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                // The old text is kept so that an empty selection can be rolled back after the
                // dialog closes.
                string PrevLrno = txtTransport.Text.ToString();
                AmisysItem selItem;
                ABM_6.MDI.frmList frmList = new ABM_6.MDI.frmList();
                frmList.strKeyCode = "Transport";
                frmList.Text = "Transport";
                frmList.intKeyNo = 12;
                // This first assignment is always replaced by the if/else that follows, which sets
                // the final seed text.
                if (e.KeyValue >= 65 && e.KeyValue <= 90)
                {
                    frmList.InputText = e.KeyCode.ToString();
                }

                // A-Z keys seed the dialog with their letter; for example pressing T (key code 84)
                // passes "T", and any other key passes an empty string.
                if ((Convert.ToInt32(e.KeyCode) >= 65) && (Convert.ToInt32(e.KeyCode) <= 90))
                {//For A-Z
                    frmList.InputText = Convert.ToString(e.KeyCode);
                }
                else
                {
                    frmList.InputText = "";
                }
                // Each keyword is wrapped as an AmisysItem holding its KeyValue and GrpNo, which
                // is the item shape the dialog's Myitems list takes.
                List<Keyword> lstRemarks = new List<Keyword>();
                lstRemarks = Program.ObjKeywordDL.FillList(12);

                List<AmisysItem> AitmobjColkur = new List<AmisysItem>();
                for (int k = 0; k < lstRemarks.Count; k++)
                {
                    AitmobjColkur.Add(new AmisysItem(lstRemarks[k].KeyValue__Z_KeyValue, lstRemarks[k].GrpNo__Z_GrpNo));
                }
                frmList.Myitems = AitmobjColkur;

                // The dialog is positioned relative to the gbWork group box and given the text
                // box's width, so it lines up with the field.
                frmList.X_Axis = gbWork.Location.X + 650;
                frmList.Y_Axis = gbWork.Location.Y + 20;
                frmList.W_Width = txtTransport.Width;
                frmList.H_Height = 350;

                // The dialog is told whether it was opened by Return, so it can treat that key
                // differently from a typed letter.
                if (e.KeyCode == Keys.Return)
                    frmList.EnterKeyPressed = true;
                else
                    frmList.EnterKeyPressed = false;

                frmList.ShowDialog();

                // SelItem is read before Dispose so the selection is captured while the dialog
                // object is still intact.
                selItem = frmList.SelItem;
                frmList.Dispose();
                txtTransport.Text = selItem.Text;
                // A Tab keystroke is sent so that focus moves on to the next control after a pick.
                SendKeys.Send("{TAB}");
                if (txtTransport.Text.Length == 0)
                {
                    txtTransport.Text = PrevLrno.ToString();
                }

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtNoOfBales_KeyPress(object sender, KeyPressEventArgs e)
        {

        }

        private void groupBox1_Enter(object sender, EventArgs e)
        {

        }


        /// <summary>
        /// Prepares the alstHaste list: positions it relative to gbWork and loads the accounts of
        /// the group number held in Program.oGlobal.GrpHaste.
        /// </summary>
        private void alstHaste_ShowList()
        {
            try
            {
                alstHaste.X_Axis = gbWork.Location.X + 650;
                alstHaste.Y_Axis = gbWork.Location.Y + 40;
                alstHaste.W_Width = alstHaste.Width;
                alstHaste.H_Height = 350;
                alstHaste.Items = Program.ObjAccountDL.GetAccountListByGroupNo(Program.oGlobal.GrpHaste.ToString());
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }


        /// <summary>
        /// Recomputes the invoice number from the selected sales account and tax type, with no
        /// exception handling of its own, so any exception goes to the caller.
        /// </summary>
        public void Get_InvNo()
        {
            // Requires cmbSales to be bound to a DataTable, as fill_comboSales1 does, so that
            // SelectedItem is a DataRowView with an AM_Prefix column; cmbtaxtype.SelectedValue
            // must parse as a long.
            DataRowView dataRowView = (DataRowView)(cmbSales.SelectedItem);
            DataRow dataRow = dataRowView.Row;
            long Tax = long.Parse(cmbtaxtype.SelectedValue.ToString());
            string Prefix = dataRow["AM_Prefix"].ToString();
            txtPrefix.Text = Prefix;
            string pref = txtPrefix.Text;
            // The raw number comes from the data layer using the prefix, the fixed type code "SR"
            // and the tax type, and must be an integer string because the next line converts it.
            txtInvNo.Text = Convert.ToString(Program.ObjInvoiceDL.GetInvNoTypeWise(pref, "SR", Tax));
            int InvNo = Convert.ToInt32(txtInvNo.Text.ToString());
            // GetInvoiceNumber builds the displayed invoice number from the raw integer, and the
            // same text is then copied into the bale number field.
            txtInvoiceNo.Text = Program.ObjInvoiceDL.GetInvoiceNumber(InvNo);
            txtBaleNo.Text = txtInvoiceNo.Text.ToString();

        }
        /// <summary>
        /// Fires whenever the sales account changes, including the programmatic SelectedIndex
        /// change in fill_comboSales1, and the try/catch here reports any exception from Get_InvNo.
        /// </summary>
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
            }
        }

      

        /// <summary>
        /// The remarks pick list runs only when the company INI sets SalesInvoiceNew/Remarks2 to
        /// "T"; a missing key reads as "F", and then the key is left alone.
        /// </summary>
        private void txtRemarks_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                string Remarks2 = INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceNew", @"Remarks2", "F");
                if (Remarks2 == "T")
                {
                    AmisysItem selItem;
                    ABM_6.MDI.frmList frmList = new ABM_6.MDI.frmList();
                    frmList.strKeyCode = "Remarks";
                    frmList.intKeyNo = 16;
                    // InputText is seeded only for A-Z key codes (65 to 90); for other keys it
                    // keeps whatever default the dialog has.
                    if (e.KeyValue >= 65 && e.KeyValue <= 90)
                    {
                        frmList.InputText = e.KeyCode.ToString();
                    }
                    List<Keyword> lstRemarks = new List<Keyword>();
                    lstRemarks = Program.ObjKeywordDL.FillList(16);

                    List<AmisysItem> AitmobjColkur = new List<AmisysItem>();
                    for (int k = 0; k < lstRemarks.Count; k++)
                    {
                        AitmobjColkur.Add(new AmisysItem(lstRemarks[k].KeyValue__Z_KeyValue, lstRemarks[k].GrpNo__Z_GrpNo));
                    }
                    frmList.Myitems = AitmobjColkur;

                    // Unlike the transport list, this dialog uses fixed screen coordinates and a
                    // fixed 300 width rather than positions derived from gbWork.
                    frmList.X_Axis = 195;
                    frmList.Y_Axis = 0;
                    frmList.W_Width = 300;
                    frmList.H_Height = 350;

                    frmList.ShowDialog();

                    selItem = frmList.SelItem;
                    frmList.Dispose();
                    txtRemarks.Text = selItem.Text;
                    SendKeys.Send("{TAB}");
                }
                else
                {

                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

      

        /// <summary>
        /// Lets only the digits 0 to 9 and Backspace (character 8) through; every other character
        /// is marked Handled and never reaches the text box.
        /// </summary>
        private void txtpymtdays_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if ((e.KeyChar < '0' || e.KeyChar > '9') && e.KeyChar != 8) e.Handled = true;
                else
                    e.Handled = false;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Stores the last typed character of the transport box in the form-level stringKeyValue
        /// field.
        /// </summary>
        private void txtTransport_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                stringKeyValue = e.KeyChar.ToString();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }


        private void txtInvNo_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if ((e.KeyChar < '0' || e.KeyChar > '9') && e.KeyChar != 8) e.Handled = true;
                else
                    e.Handled = false;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Attaches a key filter to the grid's editing control each time a cell goes into edit
        /// mode.
        /// </summary>
        private void dataGridView1_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            try
            {
                DataGridViewCell cell = dataGridView1.CurrentCell;
                int RowCount = dataGridView1.Rows.Count;
                int ColumnIndex = cell.ColumnIndex;
                int RowIndex = cell.RowIndex;
                e.Control.KeyPress -= new KeyPressEventHandler(AmiGridView.AllowAll);
                e.Control.KeyPress -= new System.Windows.Forms.KeyPressEventHandler(AmiGridView.CheckKeyDigitForInvoice);
                // The filters apply when editing column 34, when editing the last row, or when the
                // row's column 10 is not "I"; for example column 3 of an "I" row that is not the
                // last row gets no filter at all.
                if ((ColumnIndex == 34 || RowIndex == RowCount - 1) || dataGridView1[10, RowIndex].Value.ToString() != "I")
                {
                    // Column 3 accepts any key via AllowAll, while column 34 is restricted by
                    // CheckKeyDigitForInvoice.
                    if (ColumnIndex == 3)
                    {
                        e.Control.KeyPress += new KeyPressEventHandler(AmiGridView.AllowAll);
                    }
                    else if (ColumnIndex == 34)
                    {
                        // Handlers from earlier edits are detached above before this one is
                        // added to the shared editing control.
                        e.Control.KeyPress += new System.Windows.Forms.KeyPressEventHandler(AmiGridView.CheckKeyDigitForInvoice);
                    }    
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

      

        /// <summary>
        /// Configures the customer list: positions it relative to gbWork and passes it the company
        /// object and the customer group number it should list.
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
            }
        }

     

        /// <summary>
        /// Delegates the key check for the agent commission box to KeyPressValidation, passing the
        /// box by reference.
        /// </summary>
        private void txtAgentComPer_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                KeyPressValidation(ref txtAgentComPer, e);
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// When an agent is picked, copies that agent's stored commission into txtAgentComPer.
        /// </summary>
        private void alstAgent_SelIndexChanged()
        {
            try
            {
                long SelAgentId = alstAgent.SelId;

                // A SelId of 0 or less is taken as no agent, and the commission box is left
                // unchanged.
                if (SelAgentId > 0)
                {
                    ABM6_Account.Account ObjAgentAccount = new ABM6_Account.Account();
                    ObjAgentAccount = Program.ObjAccountDL.ReadAccountNew(SelAgentId);
                    // A null commission on the account also leaves the existing commission text as
                    // it was.
                    if (ObjAgentAccount.AccDetails.Comm__AD_Comm != null)
                    {
                        txtAgentComPer.Text = ObjAgentAccount.AccDetails.Comm__AD_Comm.ToString();
                    }
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Copies the invoice date into the challan, LR and order date pickers, so changing the
        /// main date overwrites any dates entered there earlier.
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
            }
        }

        private void alstItem_Load_1(object sender, EventArgs e)
        {

        }
        
        /// <summary>
        /// Inserts one "I" row per pending transaction, fills its quantities, rates and GST
        /// columns, and appends the matching LR numbers to txtLrNo.
        /// </summary>
        public void Fillgv_FromPendingRoll(List<InvoiceTransaction> ObjlstInvoiceTran)
        {
            try
            {
                // PurchaseIds is reset on every call, so it only ever holds the ids of the rows
                // added by this call.
                PurchaseIds = "";
                // i counts the rows already marked "I" and sets the insertion point; with 3 such
                // rows, the first new row goes to index 4 and gets serial 4 in column 0.
                int i = 0;
                for (int j = 0; j < dataGridView1.Rows.Count; j++)
                {
                    if (dataGridView1[10, j].Value.ToString() == "I")
                    {
                        i++;
                    }
                }

                //--------CGST+SGST----------
                bool IGSt = true;
                // An empty party state code, or one equal to the company's own state code, selects
                // CGST plus SGST; any other state code selects IGST.
                if (txtGStateCode.Text == "" || txtGStateCode.Text == Program.oGlobal.StateCode)
                {
                    IGSt = false;
                }
                //---------Over---------------

                for (int is1 = 0; is1 < ObjlstInvoiceTran.Count; is1++)
                {
                    // Each id is followed by a comma, and the trailing comma is trimmed after the
                    // loop.
                    PurchaseIds = PurchaseIds + ObjlstInvoiceTran[is1].Id__IT_Id.ToString() + ",";

                    dataGridView1.Rows.Insert(i + 1, 1);
                    dataGridView1[0, i + 1].Value = i+1;
                    dataGridView1[1, i + 1].Value = ObjlstInvoiceTran[is1].Id__IT_Id.ToString();
                    // Group and item columns come from the form's current cmbGroup and alstItem
                    // selections rather than from the transaction, so every row added in one call
                    // shares them.
                    dataGridView1[2, i + 1].Value = ((AmisysItem)cmbGroup.SelectedItem).Value.ToString();
                    dataGridView1[3, i + 1].Value = cmbGroup.Text;
                    dataGridView1[4, i + 1].Value = alstItem.SelId; ;
                    dataGridView1[5, i + 1].Value = alstItem.SelText;
                    dataGridView1[10, i + 1].Value = "I";
                    dataGridView1[7, i + 1].Value = ObjlstInvoiceTran[is1].Desc1__IT_Desc1;
                    dataGridView1[8, i + 1].Value = ObjlstInvoiceTran[is1].Desc3__IT_Desc3;
                    dataGridView1[9, i + 1].Value = Convert.ToDouble(ObjlstInvoiceTran[is1].Mtrs__IT_Mtrs.ToString());
                    dataGridView1[11, i + 1].Value = ObjlstInvoiceTran[is1].Desc4__IT_Desc4;
                    dataGridView1[12, i + 1].Value = Convert.ToDouble(ObjlstInvoiceTran[is1].Pcs__IT_Pcs.ToString());
                    dataGridView1[16, i + 1].Value = Convert.ToDouble(ObjlstInvoiceTran[is1].PTS__IT_PTS.ToString());
                    dataGridView1[17, i + 1].Value = Convert.ToDouble(ObjlstInvoiceTran[is1].PTR__IT_PTR.ToString());
                    dataGridView1[18, i + 1].Value = Convert.ToDouble(ObjlstInvoiceTran[is1].Packing__IT_Packing.ToString());
                    dataGridView1[19, i + 1].Value = Convert.ToDateTime(ObjlstInvoiceTran[is1].MfgDate__IT_MfgDate.ToShortDateString());
                    dataGridView1[20, i + 1].Value = ObjlstInvoiceTran[is1].Extra1__IT_Extra1;
                    dataGridView1[21, i + 1].Value = ObjlstInvoiceTran[is1].SrNo__IT_SrNo;
                    dataGridView1[22, i + 1].Value = ObjlstInvoiceTran[is1].Id__IT_Id;
                    dataGridView1[24, i + 1].Value = ObjlstInvoiceTran[is1].StockRemarks__IT_StockRemarks;
                    dataGridView1[33, i + 1].Value = Convert.ToDouble(ObjlstInvoiceTran[is1].InvQty__IT_InvQty.ToString());
                    dataGridView1[28, i + 1].Value = Convert.ToDouble(ObjlstInvoiceTran[is1].Pcs__IT_Pcs.ToString());
                    dataGridView1[29, i + 1].Value = Convert.ToDouble(ObjlstInvoiceTran[is1].Mtrs__IT_Mtrs.ToString());
                    dataGridView1[31, i + 1].Value = ObjlstInvoiceTran[is1].RateType__IT_RateType.ToString();
                    dataGridView1[32, i + 1].Value = ObjlstInvoiceTran[is1].InvQty__IT_InvQty.ToString();
                    dataGridView1[32, i + 1].Value = ObjlstInvoiceTran[is1].StockQty__IT_StockQty.ToString();
                    dataGridView1[34, i + 1].Value = ObjlstInvoiceTran[is1].Rate__IT_Rate.ToString();
                    dataGridView1[35, i + 1].Value = ObjlstInvoiceTran[is1].SubTotal__IT_SubTotal.ToString();

                    // The HSN slab rows for the transaction's item are checked in order against
                    // its rate to find the tax percentages.
                    DataTable dt1 = Program.ObjItemDL.Read_HSNDetail(ObjlstInvoiceTran[is1].ItemId__IT_ItemId, 0);

                    for (int i1 = 0; i1 < dt1.Rows.Count; i1++)
                    {
                        double StartRate = 0, EndRate = 0, Rate = 0;
                        Rate = ObjlstInvoiceTran[is1].Rate__IT_Rate;
                        StartRate = double.Parse(dt1.Rows[i1]["HT_StartRate"].ToString());
                        EndRate = double.Parse(dt1.Rows[i1]["HT_EndRate"].ToString());

                        //--------CGST+SGST----------
                        dataGridView1[37, i + 1].Value = dt1.Rows[i1]["HM_Id"].ToString();
                        dataGridView1[36, i + 1].Value = dt1.Rows[i1]["HM_HSNCode"].ToString();

                        // A slab matches when its start is strictly below the rate and its end is
                        // at or above it; the first match writes the taxes and stops the search.
                        if (StartRate < Rate && EndRate >= Rate)
                        {
                            if (!IGSt)
                            {
                                dataGridView1[46, i + 1].Value = dt1.Rows[i1]["HT_CGST"].ToString();
                                dataGridView1[48, i + 1].Value = dt1.Rows[i1]["HT_SGST"].ToString();
                            }
                            else
                            {
                                dataGridView1[50, i + 1].Value = dt1.Rows[i1]["HT_IGST"].ToString();
                            }
                            break;
                        }
                        else
                        {
                            // A slab with end 0 acts as open-ended: its taxes are written but the
                            // search continues, so a later matching slab can still overwrite them;
                            // for example with rate 1200 and slabs (0-1000) and (1000-0), the
                            // second slab applies.
                            if (EndRate == 0)
                            {
                                if (!IGSt)
                                {
                                    dataGridView1[46, i + 1].Value = dt1.Rows[i1]["HT_CGST"].ToString();
                                    dataGridView1[48, i + 1].Value = dt1.Rows[i1]["HT_SGST"].ToString();
                                }
                                else
                                {
                                    dataGridView1[50, i + 1].Value = dt1.Rows[i1]["HT_IGST"].ToString();
                                }
                            }
                        }
                        //------Over-----------
                    }
                    // i advances so the next transaction is inserted directly below the row just
                    // added, keeping the new rows consecutive.
                    i++;
                    int RowCount = dataGridView1.Rows.Count;
                    // The total is read from column 55 of the grid's last row after each
                    // insertion.
                    txtTotal.Text = dataGridView1[55, RowCount - 1].Value.ToString();
                }
                if (PurchaseIds.Length > 0)
                {
                    // For example "5,9," becomes "5,9" before it is passed to the LR lookup.
                    PurchaseIds = PurchaseIds.Substring(0, PurchaseIds.Length - 1);
                    string Str = Program.ObjInvoiceDL.Get_LrNoFromPurchase(PurchaseIds);
                    string LrStr = txtLrNo.Text;
                    string final = "";
                    // New LR numbers are appended after a comma when txtLrNo already has text, and
                    // otherwise replace the empty text.
                    if(LrStr.Length>0)
                    {
                        final = LrStr + "," + Str;
                    }
                    else
                    {
                        final = Str;
                    }
                    txtLrNo.Text = final;
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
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
        /// Applies the rate in txtRate to every "I" row whose item id in column 4 matches the item
        /// selected in alstItem.
        /// </summary>
        private void btnUpdate_Click(object sender, EventArgs e)
        {
            try
            {
                // A rate of exactly "0" or an empty rate is refused.
                if (txtRate.Text == "0" || txtRate.Text.ToString() == "")
                {
                    MessageBox.Show("Add Sales Rate First...");
                    return;
                }
                // An unselected item (SelId 0) stops the update before any row is touched.
                if (alstItem.SelId == 0)
                {
                    MessageBox.Show("Select Item First...");
                    return;
                }
                else
                {
                    for (int i = 0; i < dataGridView1.Rows.Count; i++)
                    {
                        if (dataGridView1[10, i].Value.ToString() == "I")
                        {
                            // Item ids are compared as strings, so the text of column 4 must match
                            // the selected id exactly.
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
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Clears the global customer, item, supplier and agent selections and puts a fresh form
        /// instance in Program.frmZGSalesReturnNew, so the next opening does not carry over this
        /// instance's state.
        /// </summary>
        private void frmGSRKTTNew_FormClosed(object sender, FormClosedEventArgs e)
        {
            Program.oGlobal.SelectedCustomerId = 0;
            Program.oGlobal.SelectedItemId = 0;
            Program.oGlobal.SelectedSupplierId = 0;
            Program.oGlobal.SelectedAgentId = 0;
            Program.frmZGSalesReturnNew = new frmGSRKTTNew();
        }


        /// <summary>
        /// Loads the tax types into cmbtaxtype and preselects the entry with value 10.
        /// </summary>
        public void Fill_CmbTaxType1()
        {
            try
            {
                TaxType ObjTaxType = new TaxType(Program.MyCmp2);
                DataTable dt = new DataTable();

                ObjTaxType.ReadAllTaxType_DataTable(ref dt,10);
                // Binding happens only when rows were returned; the empty catch below means a
                // failed load leaves the combo as it was, without a message or a log entry.
                if (dt.Rows.Count > 0)
                {
                    cmbtaxtype.DisplayMember = "z_taxtype";
                    cmbtaxtype.ValueMember = "Z_Id";
                    // Setting the DataSource and SelectedValue can raise SelectedIndexChanged,
                    // which starts the invoice-type and sales-account refill chain.
                    cmbtaxtype.DataSource = dt;
                    cmbtaxtype.SelectedValue = 10;
                }
            }
            catch
            {

            }

        }


        /// <summary>
        /// Loads the invoice types for the selected tax type and preselects the entry with value 2,
        /// which in turn triggers the sales-account refill.
        /// </summary>
        public void Fill_CmbInvType1()
        {
            try
            {
                DataTable dt = new DataTable();
                // cmbtaxtype must already hold a value that parses as an int, so this runs only
                // after Fill_CmbTaxType1 has bound the tax types.
                int SelId = int.Parse(cmbtaxtype.SelectedValue.ToString());
                InvoiceType ObjInvoiceType = new InvoiceType(Program.MyCmp2);

                ObjInvoiceType.Read_InvoiceType_DataTable(SelId, ref dt);
                if (dt.Rows.Count > 0)
                {
                    cmbInvType.DisplayMember = "Z_InvType";
                    cmbInvType.ValueMember = "Z_ID";
                    cmbInvType.DataSource = dt;
                    cmbInvType.SelectedValue = 2;
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Loads the sales accounts for the selected tax type and invoice type and selects the
        /// first one, which recalculates the invoice number through cmbSales_SelectedIndexChanged.
        /// </summary>
        public void fill_comboSales1()
        {
            try
            {
                int taxtype = int.Parse(cmbtaxtype.SelectedValue.ToString());
                int invtype = int.Parse(cmbInvType.SelectedValue.ToString());
                DataTable dt1 = new DataTable();
                #region Sales accounts

                int selectindex = 0;
                // The account group number comes from Program.oGlobal.GrpSales, together with the
                // two selected type values and fixed filter arguments.
                Program.ObjAccountDL.ReadAccountSales_DataTable_July(Program.oGlobal.GrpSales.ToString(), taxtype, invtype, "0", "G",  "", ref dt1);
                if (dt1.Rows.Count > 0)
                {
                    cmbSales.DisplayMember = "AM_AccName";
                    cmbSales.ValueMember = "AM_AccId";
                    cmbSales.DataSource = dt1;
                }
                // Index 0 is selected even when no rows came back; if the combo is then empty, the
                // resulting exception is swallowed by the empty catch.
                cmbSales.SelectedIndex = selectindex;
                #endregion
            }
            catch
            {
            }
        }

        /// <summary>
        /// First link of the cascade: a new tax type refills the invoice types.
        /// </summary>
        private void cmbtaxtype_SelectedIndexChanged(object sender, EventArgs e)
        {
            Fill_CmbInvType1();
        }

        /// <summary>
        /// Second link of the cascade: a new invoice type refills the sales accounts.
        /// </summary>
        private void cmbInvType_SelectedIndexChanged(object sender, EventArgs e)
        {
            fill_comboSales1();
        }

        /// <summary>
        /// Suppresses three specific grid data errors, matched by their exact exception text, but
        /// only when the cell's value is null; any other error keeps the grid's default handling.
        /// </summary>
        private void dataGridView1_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {

            // A null value that cannot be formatted for the cell type is ignored instead of being
            // raised.
            if (e.Exception.Message == "Formatted value of the cell has a wrong type.")
            {
                object value = dataGridView1.Rows[e.RowIndex].Cells[e.ColumnIndex].Value;

                if (value == null)
                    e.ThrowException = false;
            }
            else if (e.Exception.Message == " is not a valid value for Boolean.")
            {
                // For the Boolean parse error the handler returns early after suppressing, so the
                // check-box test below is skipped.
                object value = dataGridView1.Rows[e.RowIndex].Cells[e.ColumnIndex].Value;
                if (value == null)
                {
                    e.ThrowException = false;
                    return;
                }
            }


            // A null value in a check-box cell that reports the wrong type is likewise ignored.
            if (e.Exception.Message == "The value provided for the DataGridViewCheckBoxCell has the wrong type.")
            {
                object value = dataGridView1.Rows[e.RowIndex].Cells[e.ColumnIndex].Value;
                if (value == null)
                    e.ThrowException = false;
            }
        }
    }
}
