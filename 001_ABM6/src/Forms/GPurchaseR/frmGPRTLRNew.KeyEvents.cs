/*
 * Handles keyboard and selection events for a goods purchase-return entry form, turning Enter into
 * Tab, limiting what can be typed into number and percentage boxes, and deciding which grid cells
 * may be edited. Choosing an item from the item list looks up its rates and details, using a rate
 * source read from the company INI file. Choosing a sales type fills in the invoice prefix and the
 * next invoice number. Most handlers catch their exceptions, show them in a message box and write
 * them to the exception log, so a failure stops only the rest of that handler.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Weldano;

namespace ABM_6.Forms.GPurchaseR
{
    public partial class frmGPRTLRNew : Form
    {
        #region --------- User Defined Function ------

        private void frmGPRTLRNew_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                // Key code 13 is Enter; turning it into a Tab keystroke moves focus to the next
                // control, so Enter steps through the fields.
                if (e.KeyChar == (char)13)
                {
                    SendKeys.Send("{TAB}");
                    
                }              

            }

            catch (Exception err)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + err.Message + " Source : " + err.Source;

                MessageBox.Show(LogMessage);               
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Prepares the item list before it is shown. The first two lines place it relative to the
        /// work group box, and the item group comes from the group combo. If no group is selected,
        /// the cast gives null, reading Value throws, and the error is shown and logged.
        /// </summary>
        private void alstItem_ShowList()
        {
            try
            {
               
                alstItem.X_Axis = gbWork.Location.X + 125;
                alstItem.Y_Axis = gbWork.Location.Y + 630;
                alstItem.GrpNo = ((AmisysItem)cmbGroup.SelectedItem).Value.ToString();
                alstItem.objCmp = Program.MyCmp2;               
                // The INI value is stored as the raw string, and "false" is used when the key is
                // missing.
                alstItem.SearchFlag = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "Common", "ItemFilter", "false");

            }

            catch (Exception err)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + err.Message + " Source : " + err.Source;

                MessageBox.Show(LogMessage);
               
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtDeliveryAt_TextChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Locks the whole grid on every cell entry, then unlocks it only for the cell just entered
        /// when that cell qualifies. Example with 5 rows: entering row 4 (the last) keeps it
        /// locked, and entering row 3 at column 0 unlocks it. In other rows, column 10 picks the
        /// editable column: "I" allows column 9, and any other non-empty value allows column 34. A
        /// null or empty column 10 leaves the row locked.
        /// </summary>
        private void dataGridView1_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                // Setting read-only first means a cell that matches none of the branches below can
                // never be edited.
                dataGridView1.ReadOnly = true;

                if (e.RowIndex == dataGridView1.Rows.Count - 1)
                {

                }
                else if (e.RowIndex == dataGridView1.Rows.Count - 2 && e.ColumnIndex == 0)
                {
                    dataGridView1.ReadOnly = false;

                }
                else if (dataGridView1[10, e.RowIndex].Value != null && dataGridView1[10, e.RowIndex].Value.ToString() != "")
                {
                    if (dataGridView1[10, e.RowIndex].Value.ToString() =="I" )
                    {
                        if (e.ColumnIndex == 9)
                        {
                            // Both colour assignments target the entered cell, because the column
                            // index is already known to be 9, so its selection colour ends up
                            // LightSeaGreen.
                            dataGridView1[9, e.RowIndex].Style.SelectionBackColor = Color.LightPink;
                            dataGridView1[e.ColumnIndex, e.RowIndex].Style.SelectionBackColor = Color.LightSeaGreen;
                            dataGridView1.ReadOnly = false;
                        }
                       
                    }
                    else
                    {
                        if (e.ColumnIndex == 34)
                        {
                            dataGridView1[34, e.RowIndex].Style.SelectionBackColor = Color.LightPink;
                            dataGridView1[e.ColumnIndex, e.RowIndex].Style.SelectionBackColor = Color.LightSeaGreen;
                            dataGridView1.ReadOnly = false;
                        }

                    }


                }

            }
            catch (Exception err)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + err.Message + " Source : " + err.Source;

                MessageBox.Show(LogMessage);
                
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Fills the line-entry fields for the chosen item. The sale rate comes from a source
        /// picked by the INI ItemRateType setting. The detail fields come from the same lookup, and
        /// two further lookups fill txtGRate and txtWRate. Focus moves to txtMrp even when no item
        /// is selected.
        /// </summary>
        private void alstItem_SelIndexChanged()
        {

            try

            {
                // The global selected item id is updated before the check below, so a selection of
                // 0 is also stored.
                Program.oGlobal.SelectedItemId = alstItem.SelId;
                

                if (alstItem.SelId > 0)
                {
                    DataTable oDT_price = new DataTable();
                    // MRP is cleared first, so it stays empty if the detail lookup returns no
                    // rows.
                    txtMrp.Text = "";

                    string IMType = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "PurchaseInvoiceNew", "ItemRateType", "1");
                    Int64 RateTypeId = 0;
                    #region  --------- Geting Detail For  None 0  Request With Customer Id  ----


                    // ItemRateType picks whose id is passed as the rate type: "5" uses the
                    // rate-list combo, "2" the customer, and "4" the agent. "1" and any other
                    // value pass 0.
                    if (IMType == "5")
                    {
                        RateTypeId = ((AmisysItem)cmbratelist.SelectedItem).Value;
                        // if rattypeid= 0  then there is no custom rate and get standared rate.
                        oDT_price = Program.ObjItemDL.ReadItemInvoice_dt(RateTypeId, alstItem.SelId);
                        // Each pass reads row 0, so only the first row counts, and an empty table
                        // leaves txtRateNetAmt unchanged. A positive CRate is used, otherwise
                        // IM_PRate1. Example: CRate "0" and IM_PRate1 "125.50" give "125.50". An
                        // empty or non-numeric CRate makes double.Parse throw, which skips the
                        // rest of the handler.
                        for (int i = 0; i < oDT_price.Rows.Count; i++)
                        {
                            if (double.Parse(oDT_price.Rows[0]["CRate"].ToString()) > 0.00)
                            {
                                txtRateNetAmt.Text = oDT_price.Rows[0]["CRate"].ToString();

                            }
                            else
                            {
                                txtRateNetAmt.Text = oDT_price.Rows[0]["IM_PRate1"].ToString();

                            }

                        }
                    }
                    else if (IMType == "2")
                    {
                        RateTypeId = alstcustomerNew.SelId;
                        oDT_price = Program.ObjItemDL.ReadItemInvoice_dt(RateTypeId, alstItem.SelId);
                        for (int i = 0; i < oDT_price.Rows.Count; i++)
                        {
                            if (double.Parse(oDT_price.Rows[0]["CRate"].ToString()) > 0.00)
                            {
                                txtRateNetAmt.Text = oDT_price.Rows[0]["CRate"].ToString();

                            }
                            else
                            {
                                txtRateNetAmt.Text = oDT_price.Rows[0]["IM_PRate1"].ToString();

                            }

                        }
                    }
                    else if (IMType == "4")
                    {
                        RateTypeId = alstAgent.SelId;
                        oDT_price = Program.ObjItemDL.ReadItemInvoice_dt(RateTypeId, alstItem.SelId);
                        for (int i = 0; i < oDT_price.Rows.Count; i++)
                        {
                            if (double.Parse(oDT_price.Rows[0]["CRate"].ToString()) > 0.00)
                            {
                                txtRateNetAmt.Text = oDT_price.Rows[0]["CRate"].ToString();

                            }
                            else
                            {
                                txtRateNetAmt.Text = oDT_price.Rows[0]["IM_PRate1"].ToString();

                            }
                        }

                    }
                    else if( IMType =="1")
                    {
                        RateTypeId = 0;
                        oDT_price = Program.ObjItemDL.ReadItemInvoice_dt(RateTypeId, alstItem.SelId);
                        for (int i = 0; i < oDT_price.Rows.Count; i++)
                        {
                            // With rate type 0 there is no CRate check; the IM_PRate1 rate is used
                            // directly.
                            txtRateNetAmt.Text = oDT_price.Rows[0]["IM_PRate1"].ToString();
                        }

                    }
                    else
                    {
                        RateTypeId = 0;
                        oDT_price = Program.ObjItemDL.ReadItemInvoice_dt(RateTypeId, alstItem.SelId);
                        for (int i = 0; i < oDT_price.Rows.Count; i++)
                        {
                            txtRateNetAmt.Text = oDT_price.Rows[0]["IM_PRate1"].ToString();
                        }
                    }

                    #endregion
                    // --------- Reading Item Related Data   -------

                    for (int i = 0; i < oDT_price.Rows.Count; i++)
                    {
                        // These fields reuse the table from the rate lookup above. If IM_HSNId is
                        // empty, Int64.Parse throws, and the barcode, godown and later fields stay
                        // unset.
                        alstHSNCode.SelId = Int64.Parse(oDT_price.Rows[0]["IM_HSNId"].ToString());
                        alstHSNCode.SelText = oDT_price.Rows[0]["HSNCode"].ToString();                       
                        txtBarCode.Text = oDT_price.Rows[0]["IM_Extra5"].ToString();
                        txtGodown.Text = oDT_price.Rows[0]["Godown"].ToString();
                        txtSrNo.Text = oDT_price.Rows[0]["IM_ItemNumber"].ToString();
                        txtMrp.Text = oDT_price.Rows[0]["IM_Remark1"].ToString();
                        txtIPacking.Text = oDT_price.Rows[0]["IM_Packing"].ToString();

                    }
                    // A second lookup with rate type 0 supplies IM_SRate1 for txtGRate whatever
                    // rate source was chosen above.
                    oDT_price = Program.ObjItemDL.ReadItemInvoice_dt(0, alstItem.SelId);
                    for (int i = 0; i < oDT_price.Rows.Count; i++)
                    {
                        txtGRate.Text = oDT_price.Rows[0]["IM_SRate1"].ToString();
                    }
                    //WholeSales
                    oDT_price = Program.ObjItemDL.ReadItemInvoice_dt(20501264, (long)alstItem.SelId);
                    for (int i = 0; i < oDT_price.Rows.Count; i++)
                    {
                        // Uses the same rule as the sale rate: a positive CRate wins, otherwise
                        // IM_PRate1 is used.
                        if (double.Parse(oDT_price.Rows[0]["CRate"].ToString()) > 0.00)
                        {
                            txtWRate.Text = oDT_price.Rows[0]["CRate"].ToString();

                        }
                        else
                        {
                            txtWRate.Text = oDT_price.Rows[0]["IM_PRate1"].ToString();

                        }

                    }

                }
                // Runs after the block, so focus moves to MRP even when SelId is 0.
                txtMrp.Focus();
            }

            catch (Exception err)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + err.Message + " Source : " + err.Source;

                MessageBox.Show(LogMessage);
                
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }

        private void groupBox1_Enter(object sender, EventArgs e)
        {

        }

        private void cmbSales_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                Get_InvNo();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;

                MessageBox.Show(LogMessage);
                
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Builds the invoice number from the selected sales type and tax type. The prefix is read
        /// from the selected row, and that prefix together with the tax type goes to
        /// GetInvNoTypeWise for the series number. GetInvoiceNumber then formats that number. Any
        /// exception is swallowed with no message or log, so fields set before the failure keep
        /// their new values.
        /// </summary>
        public void Get_InvNo()
        {
            try
            {
                // The cast requires cmbSales to be bound to a DataTable; with no selection the
                // cast or the Row access throws and the method stops silently.
                DataRowView drv = (DataRowView)cmbSales.SelectedItem;
                DataRow row = drv.Row;
                long TaxType = long.Parse(cmbtaxtype.SelectedValue.ToString());
                string strprefix = row["AM_Prefix"].ToString();
                txtPrefix.Text = strprefix;
                txtPrefix.Text = strprefix;
                string Suffix = txtPrefix.Text;
                // The prefix shown in txtPrefix is what gets passed, so the number comes from the
                // series matching that prefix and tax type.
                txtInvNo.Text = Convert.ToString(ObjPurchaseDL.GetInvNoTypeWise(Suffix,"",TaxType,0,0));
                // Parsing to int and writing the value back strips leading zeros, so "007" becomes
                // "7". A non-numeric result throws and leaves the raw value in txtInvNo.
                int strGetSeries = Convert.ToInt32(txtInvNo.Text.ToString());
                txtInvNo.Text = strGetSeries.ToString();
                int intcnt = Convert.ToInt32(txtInvNo.Text.ToString());
                txtInvoiceNo.Text = ObjPurchaseDL.GetInvoiceNumber(intcnt);
            }
            catch (Exception)
            {


            }
        }

        /// <summary>
        /// Any key pressed in the delivery box opens a modal city picker, and its choice replaces
        /// the box text. Key values 65–90 are the letters A–Z, and the key name seeds the picker's
        /// search text.
        /// </summary>
        private void txtDeliveryAt_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                ABM_6.MDI.frmList objwork = new ABM_6.MDI.frmList();

                objwork.strKeyCode = "City";
                objwork.intKeyNo = 2;

                if (e.KeyValue >= 65 && e.KeyValue <= 90)
                {
                    objwork.InputText = e.KeyCode.ToString();
                }

                List<ABM6_Item.Keyword> arrItems = new List<ABM6_Item.Keyword>();
                // Keyword group 2 is the list whose entries are offered as picker items.
                arrItems = Program.ObjKeywordDL.FillList(objwork.intKeyNo);
                List<AmisysItem> myitems = new List<AmisysItem>();
                for (int i = 0; i < arrItems.Count; i++)
                {
                    myitems.Add(new AmisysItem(arrItems[i].KeyValue__Z_KeyValue, arrItems[i].GrpNo__Z_GrpNo));
                }
                objwork.Myitems = myitems;
                objwork.X_Axis = gbWork.Location.X + 650;
                objwork.Y_Axis = gbWork.Location.Y + 45;
                objwork.W_Width = 300;
                objwork.H_Height = 350;
                // The picker is told whether it was opened with Enter, because Enter and other
                // keys open it in different ways.
                if (e.KeyCode == Keys.Return) objwork.EnterKeyPressed = true; else objwork.EnterKeyPressed = false;
                objwork.ShowDialog();

                // The selection is read before Dispose. If the picker returns no item, oItem is
                // null, reading Text throws, and the error is shown and logged instead of changing
                // the text.
                AmisysItem oItem = objwork.SelItem;
                objwork.Dispose();
                txtDeliveryAt.Text = oItem.Text;
                // Tab moves focus on after a choice, matching the Enter behaviour elsewhere on the
                // form.
                SendKeys.Send("{TAB}");
            }
            catch (Exception err)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + err.Message + " Source : " + err.Source;

                MessageBox.Show(LogMessage);
               
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtpymtdays_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                // Only digits (48–57) and backspace (8) are accepted, so pasted text and
                // navigation keys are not covered by this check.
                if ((e.KeyChar < 48 || e.KeyChar > 57) && e.KeyChar != 8)
                {
                    e.Handled = true;
                }
                else
                {
                    e.Handled = false;
                }
            }
            catch (Exception err)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + err.Message + " Source : " + err.Source;

                MessageBox.Show(LogMessage);
                
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtInvNo_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                // Uses the same digit-and-backspace filter as the payment-days box. Get_InvNo
                // relies on this box holding a number it can parse.
                if ((e.KeyChar < 48 || e.KeyChar > 57) && e.KeyChar != 8)
                {
                    e.Handled = true;
                }
                else
                {
                    e.Handled = false;
                }
            }
            catch (Exception err)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + err.Message + " Source : " + err.Source;

                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void dataGridView1_KeyPress(object sender, KeyPressEventArgs e)
        {

        }

        private void dataGridView1_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            try
            {
                

                // The grid reuses its editing control across cells, so the handler is removed
                // before it is added to keep it attached only once. Without the removal, each cell
                // edit would add another copy of the same check.
                e.Control.KeyPress -= new KeyPressEventHandler(AmiGridView.CheckKeyDigitForRCPT);
                e.Control.KeyPress += new KeyPressEventHandler(AmiGridView.CheckKeyDigitForRCPT);

                
            }
            catch (Exception err)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + err.Message + " Source : " + err.Source;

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
                // The box is passed by ref to the form's shared key validator, which decides
                // whether the key is accepted.
                KeyPressValidation(ref txtAgentComPer, e);

            }
            catch (Exception err)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + err.Message + " Source : " + err.Source;

                MessageBox.Show(LogMessage);
                
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtRateNetAmt_KeyPress(object sender, KeyPressEventArgs e)
        {
            KeyPressValidation(ref txtRateNetAmt, e);
        }

        private void dtpChallanDate_ValueChanged(object sender, EventArgs e)
        {

        }

        private void dtpDate_ValueChanged(object sender, EventArgs e)
        {
            try
            {
                // Changing the main date copies it to the challan and LR dates. Changing those
                // later does not flow back to the main date.
                dtpChallanDate.Value = dtpDate.Value;
                dtpLrDate.Value = dtpDate.Value;
            }
            catch (Exception err)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + err.Message + " Source : " + err.Source;

                MessageBox.Show(LogMessage);
                
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtCut_KeyPress(object sender, KeyPressEventArgs e)
        {

            try
            {
            }
            catch (Exception err)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + err.Message + " Source : " + err.Source;

                MessageBox.Show(LogMessage);
                
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }        

        }
       
       
        
        #endregion

        /// <summary>
        /// Resets the global selection ids so the next screen does not start from this form's
        /// customer, item, supplier or agent. It also stores a new, unused instance in the
        /// program-wide field so the next open does not reuse this closed form.
        /// </summary>
        private void frmGPRTLRNew_FormClosed(object sender, FormClosedEventArgs e)
        {
            Program.oGlobal.SelectedCustomerId = 0;
            Program.oGlobal.SelectedItemId = 0;
            Program.oGlobal.SelectedSupplierId = 0;
            Program.oGlobal.SelectedAgentId = 0;
            Program.frmZGPurchaseReturnNew = new frmGPRTLRNew();
        }

        private void alstItem_Leave(object sender, EventArgs e)
        {

        }

     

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

        /// <summary>
        /// Filters keys in the discount box, where 46 is '.', 61 is '=' and 37 is '%'. Once one of
        /// these is in the text, that same mark can't be typed again. With none present, all three
        /// are allowed along with digits and backspace. The '.' check comes first, so text holding
        /// both '.' and '=' still follows the first branch.
        /// </summary>
        private void txtDiscper_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (txtDiscper.Text.Contains('.'))
            {

                // A '.' is already present, so a second one is refused while '=' or '%' may still
                // follow, as in "2.5%".
                if ((e.KeyChar < 48 || e.KeyChar > 57) && e.KeyChar != 8 && e.KeyChar != 61 && e.KeyChar != 37)
                {
                    e.Handled = true;
                }
                else
                {
                    e.Handled = false;
                }
            }
            else if (txtDiscper.Text.Contains('='))
            {
                // After '=' only a decimal point can be added, so '%' and a second '=' are
                // refused.
                if ((e.KeyChar < 48 || e.KeyChar > 57) && e.KeyChar != 8 && e.KeyChar != 46)
                {
                    e.Handled = true;
                }
                else
                {
                    e.Handled = false;
                }
            }
            else if (txtDiscper.Text.Contains('%'))
            {
                // After '%' the same rule applies: digits, backspace and '.' only.
                if ((e.KeyChar < 48 || e.KeyChar > 57) && e.KeyChar != 8 && e.KeyChar != 46)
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
                // With no mark present, a value can begin with any of '.', '=' or '%' as well as
                // digits, for example "10%" or "=50".
                if ((e.KeyChar < 48 || e.KeyChar > 57) && e.KeyChar != 8 && e.KeyChar != 46 && e.KeyChar != 61 && e.KeyChar != 37)
                {
                    e.Handled = true;
                }
                else
                {
                    e.Handled = false;
                }
            }
        }

        private void txtDiscAmt_KeyPress(object sender, KeyPressEventArgs e)
        {
            KeyPressValidation(ref txtDiscAmt, e);
       }

    
    }
}
