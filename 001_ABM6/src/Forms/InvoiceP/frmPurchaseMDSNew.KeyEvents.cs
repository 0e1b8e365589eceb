/*
 * Handles keystrokes, focus moves and total changes on the purchase invoice form. The VAT and
 * additional tax percentage boxes pass themselves by reference, with the key event, to
 * KeyPressValidation; any exception there is shown to the user and written to the exception log.
 * Leaving the customer list moves focus according to an INI setting. A change to Total1 recomputes
 * the discount amount and then calls Set_GrandTotal.
 */
using System;
using System.Windows.Forms;
using System.Data.SqlClient;
using ObbeNix;
using ClassLibrary1;
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.Shared;
using Excel = Microsoft.Office.Interop.Excel;
using System.Reflection;




namespace ABM_6.Forms.InvoiceP
{
    public partial class frmPurchaseMDSNew : Form
    {
        #region [Method]

        #region [Event]
        private void txtVatPer_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                KeyPressValidation(ref txtVatPer, e);
            }
            catch (Exception ex)
            {
                // The message holds the form name, the handler's name, the exception text and its
                // source, so one log entry identifies where the error happened.
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }

        private void txtAddTaxper_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                KeyPressValidation(ref txtAddTaxper, e);
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        private void alstCustomer_Leave(object sender, EventArgs e)
        {
 
            // FocusFlag defaults to "G" when unset: "B" goes to the barcode box, "I" to the item
            // list, and any other value to the group combo.
            string focusTarget = INIAccess.INIRead(Program.oGlobal.CompanyIni, "PurchaseInvoiceNew", "FocusFlag", "G");

            if (focusTarget == "B")
            {
                txtBarCode.Focus();
                
            }
            else if (focusTarget == "I")
            {
                alstItem.Focus();
                
            }
            else
            {
                cmbGroup.Focus();
            }

            
        }
        /// <summary>
        /// Leaving the group combo always moves on to the item list.
        /// </summary>
        private void cmbGroup_Leave(object sender, EventArgs e)
        {
            alstItem.Focus();
        }
        private void txtTotal1_TextChanged(object sender, EventArgs e)
        {
             double Total1 = 0;
             double DiscPer = 0;
             double DiscAmt = 0;

             if (txtTotal1.Text != "")
             {
                 Total1 = Convert.ToDouble(txtTotal1.Text.ToString()); 
             }
             if (txtDiscper.Text != "")
             {
                 DiscPer = Convert.ToDouble(txtDiscper.Text.ToString()); 
             }

             // The discount is computed only when both values are positive, otherwise txtDiscAmt
             // is reset to 0; e.g. total 250 at 10% gives 25.
             if (Total1 > 0 && DiscPer > 0)
             {
                 DiscAmt = Total1 * DiscPer / 100;
                 DiscAmt = Math.Round(DiscAmt, 2); 
             }
                       
                 txtDiscAmt.Text = DiscAmt.ToString();
                 
              // Set_GrandTotal runs only after txtDiscAmt holds the new discount.
              Set_GrandTotal();
        }

      

        #endregion
        #endregion
        
    }                                                                                                   
}
