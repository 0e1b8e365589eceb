/*
 * Keyboard, focus and selection handlers for a purchase-entry form. Enter keys become Tab presses,
 * numeric boxes drop unwanted characters, and the item grid unlocks only chosen cells. Picking an
 * item from alstItem fills rate, HSN, barcode, godown and packing boxes through
 * Program.ObjItemDL.ReadItemInvoice_dt, with the rate source set by an INI setting. Changing the
 * sales combo rebuilds the invoice number, and closing the form clears the shared Program.oGlobal
 * selections. Most handlers share one catch pattern that shows the error and writes it to the
 * exception log.
 */
using System;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Linq;
using ABM6_Item;
using ClassLibrary1;
using MySql.Data.MySqlClient;
using System.Net.NetworkInformation;
using System.Data;
using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Printing;
using ABM_6;
using ABM_6.MDI;
using System.Reflection;
using ABM6_Invoice.DataLayer;
using System.Net.Mail;

using ObbeNix;
using Newtonsoft.Json;
namespace ABM_6.Forms.GPurchase
{
    public partial class frmGPurchaseBELLEVIONew : Form
    {
        private void frmGPurchaseBELLEVIONew_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                // Character 13 is Enter; turning it into a Tab moves focus to the next control.
                if (e.KeyChar == (char)13)
                {
                    SendKeys.Send("{TAB}");
                }
            }
            catch (Exception Ex)
            {
                // The message holds the form name, the current method name from reflection, the
                // exception text and its source; it is shown to the user, then written through
                // Program.oGlobal.objLog.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source; MessageBox.Show(LogMessage); Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Sets up the item lookup list before it is shown. A null cmbGroup selection makes the
        /// cast and .Value throw, which the catch reports.
        /// </summary>
        void alstItem_ShowList()
        {
            try
            {

                // The popup position is an offset from gbWork's location, so moving that group box
                // moves the list with it.
                alstItem.X_Axis = (gbWork.Location.X + 125);
                alstItem.Y_Axis = (gbWork.Location.Y + 630);
                alstItem.GrpNo = ((Weldano.AmisysItem)cmbGroup.SelectedItem).Value.ToString();
                alstItem.objCmp = Program.MyCmp2;
                // Reads Common/ItemFilter from the company INI as a string, using "false" when the
                // key is absent.
                alstItem.SearchFlag = INIAccess.INIRead(Program.oGlobal.CompanyIni, "Common", "ItemFilter", "false");
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source; MessageBox.Show(LogMessage); Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        private void txtDeliveryAt_TextChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// The grid is locked on every cell entry and unlocked only for the cases below, so editing
        /// cannot carry over from the previous cell.
        /// </summary>
        private void dataGridView1_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                dataGridView1.ReadOnly = true;
                // Rows.Count - 1 is the grid's last row; entering any cell there leaves the grid
                // read-only.
                if (e.RowIndex != dataGridView1.Rows.Count - 1)
                {
                    // Only column 0 of the second-last row is editable. With 5 rows, entering row
                    // 3, column 0 unlocks it; entering row 3, column 2 does not.
                    if (e.RowIndex == dataGridView1.Rows.Count - 2 && e.ColumnIndex == 0)
                    {
                        dataGridView1.ReadOnly = false;
                    }
                    else
                    {
                        // Column 10 decides which single column may be edited; an empty or null
                        // value leaves the row locked.
                        if ((dataGridView1[10, e.RowIndex].Value) != null && (dataGridView1[10, e.RowIndex].Value).ToString() != "")
                        {
                            // Rows marked "I" unlock only column 9.
                            if ((dataGridView1[10, e.RowIndex].Value).ToString() == "I")
                            {
                                if (e.ColumnIndex == 9)
                                {
                                    dataGridView1[9, e.RowIndex].Style.SelectionBackColor = Color.LightPink;
                                    // Here e.ColumnIndex is 9, so this overwrites the previous
                                    // line and the selection shows LightSeaGreen.
                                    dataGridView1[e.ColumnIndex, e.RowIndex].Style.SelectionBackColor = Color.LightSeaGreen;
                                    dataGridView1.ReadOnly = false;
                                }
                            }
                            else
                            {
                                // Any other non-empty marker in column 10 unlocks only column 34,
                                // with the same colour handling.
                                if (e.ColumnIndex == 34)
                                {
                                    dataGridView1[34, e.RowIndex].Style.SelectionBackColor = Color.LightPink;
                                    dataGridView1[e.ColumnIndex, e.RowIndex].Style.SelectionBackColor = Color.LightSeaGreen;
                                    dataGridView1.ReadOnly = false;
                                }
                            }
                        }
                    }

                }
            }

            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source; MessageBox.Show(LogMessage); Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Runs when an item is picked in alstItem. It publishes the item id globally, then fills
        /// the entry boxes from the item's invoice data.
        /// </summary>
        private void alstItem_SelIndexChanged()
        {
            try
            {

                Program.oGlobal.SelectedItemId = alstItem.SelId;
                // A SelId of 0 or below skips the lookups, but focus still moves to txtMrp at the
                // end.
                if (alstItem.SelId > 0)
                {
                    DataTable dt = new DataTable();

                    // Cleared first so that an item with no rows leaves MRP empty instead of
                    // showing the previous item's value.
                    txtMrp.Text = "";
                    // ItemRateType picks which party's id is passed to ReadItemInvoice_dt: "5" the
                    // rate-list combo, "2" the customer, "4" the agent, and "1" or any other value
                    // id 0. The default is "1".
                    string sRate = INIAccess.INIRead(Program.oGlobal.CompanyIni, "PurchaseInvoiceNew", "ItemRateType", "1");
		     long id = 0;
		     if (sRate == "5")
            {

                id = ((Weldano.AmisysItem)cmbratelist.SelectedItem).Value;
                dt = Program.ObjItemDL.ReadItemInvoice_dt(id, alstItem.SelId);
                // Every loop in this method reads only row 0, so it sets the box once when any row
                // exists and does nothing when the table is empty.
                for (int i = 0; i < dt.Rows.Count; i++)
                {

                    // A positive CRate wins; otherwise the item's IM_PRate1 is used. For example,
                    // CRate "0" with IM_PRate1 "120" gives 120. An empty or non-numeric CRate
                    // makes Double.Parse throw, and the catch reports it.
                    if ((Double.Parse(dt.Rows[0]["CRate"].ToString()) > 0))
                    {
		         txtRateNetAmt.Text = dt.Rows[0]["CRate"].ToString();

                    }
                    else
                    {
       		    txtRateNetAmt.Text = dt.Rows[0]["IM_PRate1"].ToString();

                    }
                }
            }

                else if (sRate == "2")
                    {

                        // The customer lookup's current id is used, so the rate depends on which
                        // customer is selected when the item is picked.
                        id = alstcustomerNew.SelId;
                        dt = Program.ObjItemDL.ReadItemInvoice_dt(id, alstItem.SelId);
                for (int i = 0; i < dt.Rows.Count; i++)
                {

                    if ((double.Parse(dt.Rows[0]["CRate"].ToString()) > 0))
                    {
		         txtRateNetAmt.Text = dt.Rows[0]["CRate"].ToString();
                    }
                    else
                    {
                       txtRateNetAmt.Text = dt.Rows[0]["IM_PRate1"].ToString();
                    }
                }
            }
                        else if (sRate == "4")
                        {

                            // Same CRate-or-IM_PRate1 rule, keyed by the selected agent's id.
                            id = alstAgent.SelId;
                            dt = Program.ObjItemDL.ReadItemInvoice_dt(id, alstItem.SelId);
                for (int i = 0; i < dt.Rows.Count; i++)
                {

                    if ((double.Parse(dt.Rows[0]["CRate"].ToString()) > 0))
                        {
		           txtRateNetAmt.Text = dt.Rows[0]["CRate"].ToString();
                    }
                    else
                        {
		     txtRateNetAmt.Text = dt.Rows[0]["IM_PRate1"].ToString();
                    }
                }
            }

                 else if (sRate == "1")
		    {
			    // id is still 0 here, and only IM_PRate1 is used, with no CRate check.
			    dt = Program.ObjItemDL.ReadItemInvoice_dt(id, alstItem.SelId);
			for (int i = 0; i < dt.Rows.Count; i++)
				{
				    txtRateNetAmt.Text = dt.Rows[0]["IM_PRate1"].ToString();
				}
			    }
                     else
			{
			     dt = Program.ObjItemDL.ReadItemInvoice_dt(id, alstItem.SelId);
                for (int i = 0; i < dt.Rows.Count; i++)
                {


                    txtRateNetAmt.Text = dt.Rows[0]["IM_PRate1"].ToString();

                    }
                    }
                    // Uses the table from the rate branch above, so these fields come from the
                    // same row as the rate.
                    for (int i = 0; i < dt.Rows.Count; i++)
                    {
                        // long.Parse throws on an empty IM_HSNId, which stops the remaining fields
                        // in this loop from being filled.
                        alstHSNCode.SelId = long.Parse(dt.Rows[0]["IM_HSNId"].ToString());


                        alstHSNCode.SelText = dt.Rows[0]["HSNCode"].ToString();
                        txtBarCode.Text = dt.Rows[0]["IM_Extra5"].ToString();
                        txtGodown.Text = dt.Rows[0]["Godown"].ToString();
                        txtSrNo.Text = dt.Rows[0]["IM_ItemNumber"].ToString();
                        txtMrp.Text = dt.Rows[0]["IM_Remark1"].ToString();
                        txtIPacking.Text = dt.Rows[0]["IM_Packing"].ToString();
                        txtCartoon.Text = dt.Rows[0]["IM_PcsPerCarton"].ToString();
                    }
                    //****G.Rate 
                dt = Program.ObjItemDL.ReadItemInvoice_dt(0, alstItem.SelId);
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    txtGRate.Text =dt.Rows[0]["IM_SRate1"].ToString();
                }
                    //****W.Rate
                    dt = Program.ObjItemDL.ReadItemInvoice_dt(20501264, alstItem.SelId);
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    if ((Double.Parse(dt.Rows[0]["CRate"].ToString()) > 0))
                    {
                        txtWRate.Text = dt.Rows[0]["CRate"].ToString();
                    }
                    else
                    {
                        txtWRate.Text = dt.Rows[0]["IM_PRate1"].ToString();
                    }

                }
                }
                    txtMrp.Focus();
                
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source; MessageBox.Show(LogMessage); Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        private void groupBox1_Enter(object sender, EventArgs e)
        {

        }


        /// <summary>
        /// Each sales-account change rebuilds the invoice number from that account's prefix.
        /// </summary>
        private void cmbSales_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                Get_InvNo();
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source; MessageBox.Show(LogMessage); Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Reads the prefix from the selected cmbSales row and the tax type from cmbtaxtype. It
        /// asks ObjPurchaseDL for the next numeric invoice number, then turns that number into the
        /// displayed invoice number.
        /// </summary>
        public void Get_InvNo()
        {
            try
            {
                DataRowView Sales = (DataRowView)cmbSales.SelectedItem;
                DataRow Salesrow = Sales.Row;

                // A null SelectedValue or a non-numeric value throws here, before any box changes.
                long lTaxType = long.Parse(cmbtaxtype.SelectedValue.ToString());

                string Prefix = Salesrow["AM_Prefix"].ToString();
                txtPrefix.Text = Prefix;
                txtPrefix.Text = Prefix;
                string lStrPrefix = txtPrefix.Text;
                // The numeric result is written to txtInvNo first, then parsed back to build
                // txtInvoiceNo. A non-integer result stops at Convert.ToInt32, leaving
                // txtInvoiceNo unchanged.
                txtInvNo.Text = Convert.ToString(ObjPurchaseDL.GetInvNoTypeWise(lStrPrefix, "", lTaxType, 0, 0));
                int Inv = Convert.ToInt32(txtInvNo.Text.ToString());
                txtInvoiceNo.Text = ObjPurchaseDL.GetInvoiceNumber(Inv);
            }
            catch (Exception)
            {
            }
        }
        /// <summary>
        /// Any key pressed in the delivery box opens a modal picker of keyword group 2 ("City"),
        /// and the chosen text replaces the box contents.
        /// </summary>
        private void txtDeliveryAt_KeyDown(object sender, KeyEventArgs e)
        {
             try
                {
                    Weldano.AmisysItem item;
                    frmList list = new frmList();
                    list.strKeyCode = "City";
                    list.intKeyNo = 2;
                    // A letter key seeds the picker's search text with that letter, so typing "M"
                    // opens the list pre-filtered by "M".
                    if (e.KeyValue >= (int)Keys.A && e.KeyValue <= (int)Keys.Z)
                    {
                        list.InputText = e.KeyCode.ToString();
                    }
                    List<Keyword>   oKeyword = new List<Keyword>();

                    oKeyword = Program.ObjKeywordDL.FillList(list.intKeyNo);
                    List<Weldano.AmisysItem> items = new List<Weldano.AmisysItem>();
                    for (int i = 0; i < oKeyword.Count; i++)
                    {
                        // Each keyword becomes a list item built from its value and group number.
                        items.Add(new Weldano.AmisysItem(oKeyword[i].KeyValue__Z_KeyValue , oKeyword[i].GrpNo__Z_GrpNo));
                    }
                    list.Myitems = items;
                    list.X_Axis = gbWork.Location.X + 650;
                    list.Y_Axis = gbWork.Location.Y + 45;
                    list.W_Width = 300;
                    list.H_Height = 350;
                    // Lets the picker know whether Enter opened it.
                    if (e.KeyCode == Keys.Return)
                        list.EnterKeyPressed = true;
                    else list.EnterKeyPressed = false;
                    list.ShowDialog();
                    item = list.SelItem;
                    // If the picker returns a null SelItem, reading Text throws and the catch
                    // reports it; the Tab below then does not run.
                    txtDeliveryAt.Text = item.Text;
                    SendKeys.Send("{TAB}");////TAB  
                }
                catch (Exception Ex)
                {
                    LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source; MessageBox.Show(LogMessage); Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                }
        }
        private void txtpymtdays_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                // Only digits 0–9 and backspace (char 8) are accepted; any other key is marked
                // handled and never reaches the box.
                if ((e.KeyChar < '0' || e.KeyChar > '9') && (e.KeyChar != (char)8))
                {
                    e.Handled = true;
                }
                else { e.Handled = false; }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source; MessageBox.Show(LogMessage); Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtInvNo_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                // The invoice number box accepts only digits and backspace.
                if ((e.KeyChar < '0' || e.KeyChar > '9') && (e.KeyChar != (char)8))
                {
                    e.Handled = true;
                }
                else { e.Handled = false; }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source; MessageBox.Show(LogMessage); Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        private void dataGridView1_KeyPress(object sender, KeyPressEventArgs e)
        {

        }

        /// <summary>
        /// Hooks a digit check onto the grid's editing control each time editing starts.
        /// </summary>
        private void dataGridView1_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            try
            {
                        // Removing the handler before adding it keeps exactly one subscription,
                        // even when the grid shows the same editing control again.
                        e.Control.KeyPress -= new KeyPressEventHandler(Weldano.AmiGridView.CheckKeyDigitForRCPT);
                        e.Control.KeyPress += new KeyPressEventHandler(Weldano.AmiGridView.CheckKeyDigitForRCPT);
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source; MessageBox.Show(LogMessage); Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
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

                // The box is passed by ref to the form's shared KeyPressValidation, which decides
                // e.Handled.
                KeyPressValidation(ref txtAgentComPer, e);
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source; MessageBox.Show(LogMessage); Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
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
                // Changing the bill date copies it into the challan and LR dates. Those dates can
                // be edited afterwards until the bill date changes again.
                dtpChallanDate.Value = dtpDate.Value;
                dtpLrDate.Value = dtpDate.Value;
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source; MessageBox.Show(LogMessage); Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtCut_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source; MessageBox.Show(LogMessage); Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Resets the shared customer, item, supplier and agent selections so the next screen does
        /// not inherit them.
        /// </summary>
        private void frmGPurchaseBELLEVIONew_FormClosed(object sender, FormClosedEventArgs e)
        {
            Program.oGlobal.SelectedCustomerId = 0;
            Program.oGlobal.SelectedItemId = 0;
            Program.oGlobal.SelectedSupplierId = 0;

            Program.oGlobal.SelectedAgentId = 0;
            // Replaces the form instance held in Program with a fresh one, so later code that
            // opens it gets new, empty controls instead of this closed form.
            Program.frmZGPurchaseNew = new frmGPurchaseBELLEVIONew();
        }
        private void alstItem_Leave(object sender, EventArgs e)
        {

        }

        private void txtcgstper_KeyPress(object sender, KeyPressEventArgs e)
        {
            // The CGST, SGST and IGST percentage boxes all use the shared KeyPressValidation.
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
        /// The discount box allows a number with at most one marker among ".", "=" and "%". The
        /// branches test the current text in order: ".", then "=", then "%".
        /// </summary>
        private void txtDiscper_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Text that already has "." rejects a second "." but still allows "=" or "%". For
            // example, "12." accepts "%", giving "12.%".
            if (txtDiscper.Text.Contains("."))
            {
                if ((e.KeyChar < '0' || e.KeyChar > '9') && (e.KeyChar != (char)8) && e.KeyChar != '=' && e.KeyChar != '%')
                {
                e.Handled = true;
                }
                else { e.Handled = false; }
            
            }
            else if (txtDiscper.Text.Contains("="))
            {
                // With "=" present (and no "."), "." is allowed but another "=" or "%" is
                // rejected.
                if ((e.KeyChar < '0' || e.KeyChar > '9') && (e.KeyChar != (char)8) && e.KeyChar != '.')
                {
                e.Handled = true;
                }
                else { e.Handled = false; }

            }
            else if (txtDiscper.Text.Contains("%"))
            {
                // With "%" present (and no "."), "." is allowed but "=" or another "%" is
                // rejected.
                if ((e.KeyChar < '0' || e.KeyChar > '9') && (e.KeyChar != (char)8) && e.KeyChar != '.')
                {
                    e.Handled = true;
                }
                else { e.Handled = false; }

            }
            else if ((e.KeyChar < '0' || e.KeyChar > '9') && (e.KeyChar != (char)8) && e.KeyChar != '.' && e.KeyChar != '=' && e.KeyChar != '%') 
            { e.Handled = true; }

            else { e.Handled = false; }

        }

        private void txtDiscAmt_KeyPress(object sender, KeyPressEventArgs e)
        {
            // The discount amount box uses the shared KeyPressValidation.
            KeyPressValidation(ref txtDiscAmt, e);
        }
    }
}
