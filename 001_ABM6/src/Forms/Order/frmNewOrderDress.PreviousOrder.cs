/*
 * Fills the previous-order picker for the chosen customer, keeps the LR date in step with the
 * order date, matches a typed barcode to an item, and resets shared selection state when the form
 * closes. Fill_PreviousOrder reads the customer's earlier orders through ObjOrderDL, passing the
 * customer id and EditId, and turns each one into a combo entry. The barcode handler writes what
 * it finds into alstItem. Both try blocks show any failure in a message box and write the same
 * text to the exception log through Program.oGlobal.objLog.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using IxveRix.DataLayer;
using IxveRix.Defination;
using ABM6_Item.Defination;
using ABM6_Reference.DataLayer;
using ABM6_Reference.Defination;
using ABM6_Account.Defination;
using ABM6_Voucher.Defination;
using ABM6_Challan.Defination;
using Weldano;
using System.Data;

namespace ABM_6.Forms.Order
{
    public partial class frmNewOrderDress : Form
    {
        #region "Get Previous Order"
        public void Fill_PreviousOrder()
        {
            try
            {
                // A customer id of zero or less means no customer is chosen. In that case the
                // combo shows only the "----" placeholder, whose id is 0.
                long custId = alstCustomer.SelId;
                if (custId > 0)
                {
                    List<IxveRix.Defination.Order> lstObj = new List<IxveRix.Defination.Order>();
                    cmbPreviousOrder.Items.Clear();
                    lstObj = ObjOrderDL.ReadPreviousOrder(alstCustomer.SelId, EditId);
                    for (int i = 0; i < lstObj.Count; i++)
                    {
                        // A suffix adds a third part to the text: prefix SO, number 12 and suffix
                        // A give SO-12-A, while a null or empty suffix gives SO-12. Each entry
                        // also carries the order id, the customer reference and the manual-cleared
                        // flag.
                        if (lstObj[i].Suffix__IM_Suffix != null && lstObj[i].Suffix__IM_Suffix.ToString() != "")
                        {
                            cmbPreviousOrder.Items.Add(new AmisysItem(lstObj[i].Prefix__IM_Prefix + "-" + lstObj[i].InvoiceNumber__IM_InvoiceNo.ToString() + "-" + lstObj[i].Suffix__IM_Suffix, lstObj[i].Id__IM_Id, lstObj[i].CustRefNo__IM_CustRefNo, 0, lstObj[i].ManualCLeared__IM_ManualCLeared, 0));
                        }
                        else
                        {
                            cmbPreviousOrder.Items.Add(new AmisysItem(lstObj[i].Prefix__IM_Prefix + "-" + lstObj[i].InvoiceNumber__IM_InvoiceNo.ToString(), lstObj[i].Id__IM_Id, lstObj[i].CustRefNo__IM_CustRefNo, 0, lstObj[i].ManualCLeared__IM_ManualCLeared, 0));

                        }
                    }
                    // The first entry is shown so the combo is never blank. When no orders are
                    // found, the combo falls back to the placeholder.
                    if (cmbPreviousOrder.Items.Count > 0)
                    {
                        cmbPreviousOrder.Text = cmbPreviousOrder.Items[0].ToString();
                    }
                    else
                    {
                        cmbPreviousOrder.Items.Clear();
                        cmbPreviousOrder.Items.Add(new AmisysItem("----", 0));
                        cmbPreviousOrder.Text = cmbPreviousOrder.Items[0].ToString();
                    }
                }
                else
                {
                    cmbPreviousOrder.Items.Clear();
                    cmbPreviousOrder.Items.Add(new AmisysItem("----", 0));
                    cmbPreviousOrder.Text = cmbPreviousOrder.Items[0].ToString();
                }
            }
            catch (Exception Ex)
            {

                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion
        private void dtpDate_ValueChanged(object sender, EventArgs e)
        {
            // The LR date follows every change of the order date, so any earlier LR date is
            // overwritten.
            dtpLrDate.Value = dtpDate.Value;
        }

        private void frmNewOrderDress_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Clearing the shared selection ids keeps the values chosen on this form out of the
            // global state after it closes.
            Program.oGlobal.SelectedCustomerId = 0;
            Program.oGlobal.SelectedItemId = 0;
            Program.oGlobal.SelectedSupplierId = 0;
            Program.oGlobal.SelectedAgentId = 0;

            // A new instance replaces the closed one in Program, so the next opening starts from a
            // fresh form and not a disposed one.
            Program.frmZOrderSalesNew = new frmNewOrderDress();
        }

        private void txtBarCode_Leave(object sender, EventArgs e)
        {
            try
            {
                // Blank or whitespace-only text skips the lookup and leaves the current item
                // unchanged.
                if (txtBarCode.Text.Trim().Length > 0)
                {
                    // The barcode is upper-cased before the lookup, so abc1 and ABC1 search for
                    // the same value.
                    string barcode = txtBarCode.Text.ToString().ToUpper();
                    DataTable dt = new DataTable();
                    Program.ObjItemDL.Read_ItemFromBarcode(barcode, ref dt);
                    // When no row matches, the item and rate are cleared and focus returns to the
                    // barcode box with its text selected, ready to be typed again.
                    if (dt.Rows.Count == 0)
                    {
                        MessageBox.Show("Item is not available for this barcode");
                        alstItem.SelText = "";
                        alstItem.SelId = 0;
                        txtRate.Text = "";
                        txtBarCode.Focus();
                        txtBarCode.SelectAll();
                    }
                    else
                    {

                        // Only the first row is used when several rows match. If the group or item
                        // id column is not a whole number, int.Parse throws and the catch clears
                        // the item.
                        alstItem.SelText = dt.Rows[0]["IM_ItemName"].ToString();
                        alstItem.SelGroupId = int.Parse(dt.Rows[0]["IM_GrpNo"].ToString());
                        alstItem.SelId = int.Parse(dt.Rows[0]["IM_ItemId"].ToString());
                    }
                }
            }
            catch (Exception Ex)
            {
                alstItem.SelText = "";
                alstItem.SelId = 0;
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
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
