/*
 * Works out one line's amounts on the pharma invoice form from rate, quantity and the discount,
 * VAT and additional-tax percentages, and writes the results back into text boxes. Text-change
 * handlers on quantity, VAT percent and add-tax percent rerun that calculation on each edit. The
 * VAT handler may also fill in the add-tax percent, which can start a second recalculation. A
 * credit-note button needs a customer and a bill total before it opens a pending credit note
 * dialog; when that dialog is accepted, its result sets the received amount and its chosen
 * references are kept on the form for the next opening. Other handlers limit invoice number keys
 * to digits, keep the challan and Lr dates equal to the invoice date, and on close reset the
 * shared selection IDs and put a new form instance in the program-wide reference.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using ABM6_Invoice;
using ABM6_Account;
using ObbeNix;
using ABM6_Item;
using System.Reflection;
using System.IO.Ports;
using Microsoft.Office.Interop.Excel;
using LorraTor;
using ABM6_reference;
using IxveRix;
using ABM6_Reports;
namespace ABM_6.Forms.Invoice
{
    public partial class frmInvoicePharmaNew : Form
    {
     
        /// <summary>
        /// Passes the add-tax percent box by ref, together with the key event, to
        /// KeyPressValidation; the add-tax amount handler below does the same for its own box.
        /// </summary>
        private void txtAddTaxper_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                KeyPressValidation(ref txtAddTaxper, e);
            }
            catch (Exception ex)
            {
                // The error text holds the form name and the current method name, found through
                // reflection; it is shown to the user and then written to the exception log.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        private void txtAddTaxAmt_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                KeyPressValidation(ref txtAddTaxAmt, e);
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
          /// <summary>
          /// Recomputes the line from the current box contents each time it is called, so it keeps
          /// no state of its own between calls, apart from RoundOff, which is read again each time.
          /// </summary>
          public void CalculateTransactionAmt()
          {
              try
              {
                  // When the company INI has no RoundOff entry, "F" is used; only the exact text
                  // "T" turns on rounding to whole numbers.
                  string RoundOff = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "Common", "RoundOff", "F");



                  double TransDiscPer = 0;
                  double TransDiscAmt = 0;
                  double TransVatPer = 0;
                  double TransVatAmt = 0;
                  double TransAddTaxPer = 0;
                  double TransAddTaxAmt = 0;
                  double Total = 0;
                  double Netamt = 0;
                  double Qty = 0;
                  double ItemTtotal = 0;


                  // If the rate or quantity box is empty, nothing is computed or cleared, so the
                  // earlier figures stay on screen.
                  if ((txtRate.Text.Length > 0)  && (txtQty.Text.Length > 0))
                  {

                      if (TxtDiscPer.Text != "")
                      { TransDiscPer = Convert.ToDouble(TxtDiscPer.Text.ToString()); }
                      if (txtVatPer.Text != "")
                      { TransVatPer = Convert.ToDouble(txtVatPer.Text.ToString()); }
                      if (txtAddTaxper.Text != "")
                      { TransAddTaxPer = Convert.ToDouble(txtAddTaxper.Text.ToString()); }

                      if (txtRate.Text != "")
                      { Netamt = Convert.ToDouble(txtRate.Text.ToString()); }
                      if (txtQty.Text != "")
                      { Qty = Convert.ToDouble(txtQty.Text.ToString()); }

                      double Rate = 0;
                      #region After calculation previous fixed second Time Update labels Total , Discount , and Value
                      Rate =  Netamt;

                      // The line amount before discount fills all the total boxes first, so they
                      // are already correct when no discount or tax applies; for example, rate 100
                      // and quantity 3 give 300.
                      double TransAmt = Qty * Rate;
                      txtTotalRate1.Text = Rate.ToString();

                      txtTotalRate2.Text = TransAmt.ToString() ;
                      txtTotalRate3.Text = TransAmt.ToString();
                      txtNetAt.Text = TransAmt.ToString();
                      Total = TransAmt;

                      ItemTtotal = TransAmt;

                      if (TransDiscPer > 0)
                      {
                          // The discount is taken per unit from Rate, not from the line amount.
                          // With rate 100, quantity 3 and 10%, the discount box shows 10, the rate
                          // becomes 90 and the line amount becomes 270.
                          TransDiscAmt = Rate * TransDiscPer / 100;
                          TransDiscAmt = Math.Round(TransDiscAmt, 2);
                          if (RoundOff == "T")
                          {
                              // Math.Round with no digits rounds halves to even by default, so a
                              // value of 2.5 becomes 2 and 3.5 becomes 4.
                              TransDiscAmt = Math.Round(TransDiscAmt);
                          }
                          txtDiscAmt.Text = TransDiscAmt.ToString();
                          Rate = Rate - TransDiscAmt;
                          // This box gets the discounted rate before the two-decimal and
                          // whole-number rounding below; the line amount uses the rounded rate.
                          txtTotalRate1.Text = Rate.ToString();
                          Rate = Math.Round(Rate, 2);
                          if (RoundOff == "T")
                          {
                              Rate = Math.Round(Rate);
                          }
                          TransAmt = Qty * Rate;
                          txtTotalRate2.Text = TransAmt.ToString();

                          Total = TransAmt;
                          txtTotalRate3.Text = Total.ToString();
                          txtNetAt.Text = Total.ToString();
                          ItemTtotal = Total;
                      }
                      else
                      {
                          // The discount amount box is cleared when no discount applies, so an old
                          // figure does not stay on screen.
                          txtDiscAmt.Text = "";
                      }
                    

                      if (TransVatPer > 0)
                      {
                          // VAT is charged on the discounted line amount. Continuing the example,
                          // 5% of 270 gives 13.5, or 14 when RoundOff is "T", and the running
                          // Total becomes 283.5.
                          TransVatAmt = TransAmt * TransVatPer / 100;
                          TransVatAmt = Math.Round(TransVatAmt, 2);
                          if (RoundOff == "T")
                          {
                              TransVatAmt = Math.Round(TransVatAmt);
                          }
                          txtVatAmt.Text = TransVatAmt.ToString();
                          ItemTtotal = TransAmt + TransVatAmt;
                          Total = ItemTtotal;
                          
                          ItemTtotal = Math.Round(ItemTtotal, 2);
                          if (RoundOff == "T")
                          {
                              ItemTtotal = Math.Round(ItemTtotal);
                          }

                          // The net box is copied from txtTotalRate2, so it shows the line amount
                          // before tax rather than the tax-inclusive total.
                          txtNetAt.Text = txtTotalRate2.Text;

                      }
                      else { txtVatAmt.Text = ""; }

                      if (TransAddTaxPer > 0)
                      {
                          // The additional tax is also charged on TransAmt, not on the
                          // VAT-inclusive Total, and is then added to Total. At 1% of 270 it gives
                          // 2.7, and with the 5% VAT above the item total becomes 286.2. When
                          // there is no VAT, Total is still the line amount.
                          TransAddTaxAmt = TransAmt * TransAddTaxPer / 100;
                          TransAddTaxAmt = Math.Round(TransAddTaxAmt, 2);
                          if (RoundOff == "T")
                          {
                              TransAddTaxAmt = Math.Round(TransAddTaxAmt);
                          }
                          txtAddTaxAmt.Text = TransAddTaxAmt.ToString();
                          ItemTtotal = Total + TransAddTaxAmt;
                          ItemTtotal = Math.Round(ItemTtotal, 2);
                          if (RoundOff == "T")
                          {
                              ItemTtotal = Math.Round(ItemTtotal);
                          }
                          txtNetAt.Text = txtTotalRate2.Text;
                      }
                      else { txtAddTaxAmt.Text = ""; }

                      #endregion
                  }

              }
              catch (Exception Ex)
              {
                  LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                  MessageBox.Show(LogMessage);
                  Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
              }
          }
          /// <summary>
          /// The quantity is recalculated on every keystroke, and an empty box stops at the length
          /// check inside the calculation.
          /// </summary>
          private void txtQty_TextChanged(object sender, EventArgs e)
          {
              try
              {

                  CalculateTransactionAmt();
                 
              }
              catch (Exception ex)
              {
                  LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                  MessageBox.Show(LogMessage);
                  Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
              }
          }
          private void txtVatPer_TextChanged(object sender, EventArgs e)
          {
              try
              {
                  // The add-tax percent is filled in only when the tax type reads exactly "VAT",
                  // and the VAT text must match exactly, so "12.50" falls into the else branch and
                  // clears it.
                  if (cmbtaxtype.Text == "VAT")
                  {
                      if (txtVatPer.Text == "12.5")
                      {
                          txtAddTaxper.Text = "2.5";
                      }
                      else if (txtVatPer.Text == "15")
                      {
                          txtAddTaxper.Text = "2.5";
                      }
                      else if (txtVatPer.Text == "4")
                      {
                          txtAddTaxper.Text = "1";
                      }
                      else
                      {
                          txtAddTaxper.Text = "";
                      }
                  }
                  // Setting txtAddTaxper.Text raises its own TextChanged when the value changes,
                  // which recalculates once; this call recalculates again, so the amounts are also
                  // refreshed when the add-tax text stays the same or the tax type is not VAT.
                  CalculateTransactionAmt();
              }
              catch (Exception ex)
              {
                  LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                  MessageBox.Show(LogMessage);
                  Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
              }
          }
          /// <summary>
          /// This runs for typed edits and also when the VAT handler sets the text.
          /// </summary>
          private void txtAddTaxper_TextChanged(object sender, EventArgs e)
          {
              try
              {
                  CalculateTransactionAmt();
              }
              catch (Exception ex)
              {
                  LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                  MessageBox.Show(LogMessage);
                  Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
              }
          }
        
    
          
          private void groupBox2_Enter(object sender, EventArgs e)
          {

          }
          private void label28_Click(object sender, EventArgs e)
          {

          }
          private void cmbCashCredit_SelectedIndexChanged(object sender, EventArgs e)
          {


          }
          private void dataGridView1_Scroll(object sender, ScrollEventArgs e)
          {
              try
              {
                  if (e.ScrollOrientation == ScrollOrientation.HorizontalScroll)
                  {
                  }
              }
              catch (Exception ex)
              {
                  LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                  MessageBox.Show(LogMessage);
                  Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
              }
          }
          private void txtVatAmt_TextChanged(object sender, EventArgs e)
          {

          }
          private void btncreditnote_Click(object sender, EventArgs e)
          {
              
              try
              {

                  // A SelId of 0 is taken to mean that no customer has been chosen.
                  long CustId = alstCustomer.SelId;
                  if (CustId == 0)
                  {
                      MessageBox.Show("Select Customer Name First.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Information);
                      alstCustomer.Focus();
                      return;
                  }

                  // The list is created empty here; whether the dialog opens or the "not
                  // available" message shows depends on its count.
                  List<referenceM> ObjreferenceLst = new List<referenceM>();
                  referenceM ObjreferenceM = new referenceM(Program.MyCmp2, Program.oGlobal);

                

                  // Without a bill total there is no amount to set credit notes against, so focus
                  // moves to the group box.
                  if (txtTotal.Text.Length == 0)
                  {
                      MessageBox.Show("Add Transaction Data First.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Information);
                      cmbGroup.Focus();
                      return;
                  }

                  if (ObjreferenceLst.Count > 0)
                  {
                      frmPendingCreditNote frmPendingCreditNote = new frmPendingCreditNote();
                      // A selection accepted earlier is passed back in, so the dialog can start
                      // from the previous choice.
                      if (ObjreferenceMLst.Count > 0)
                      {
                          frmPendingCreditNote.ObjreferenceMLst = ObjreferenceMLst;
                      }
                      frmPendingCreditNote.ObjreferenceLst = ObjreferenceLst;
                      frmPendingCreditNote.CustId = CustId;
                      // If the total text is not numeric, Double.Parse throws here and the catch
                      // below reports it.
                      frmPendingCreditNote.BillAmt = Double.Parse(txtTotal.Text.ToString());
                      frmPendingCreditNote.ShowDialog();
                      // A CancelFlag of "F" means the dialog was accepted; any other value leaves
                      // both the received amount and the stored references unchanged.
                      if (frmPendingCreditNote.CancelFlag == "F")
                      {
                          Double TotalCurrentAmt = frmPendingCreditNote.TotalCurrentAmt;
                          txtRcvdAmt.Text = TotalCurrentAmt.ToString();

                          ObjreferenceMLst = frmPendingCreditNote.ObjreferenceMLst;
                      }
                  }
                  else
                  {
                      MessageBox.Show("Not available credit note for " + alstCustomer.SelText, "Message", MessageBoxButtons.OK, MessageBoxIcon.Information);
                      return;
                  }
              }
              catch (Exception ex)
              {
                  LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                  MessageBox.Show(LogMessage);
                  Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
              }
          }
      

          private void txtstock_TextChanged(object sender, EventArgs e)
          {

          }

          private void txtInvNo_KeyPress(object sender, KeyPressEventArgs e)
          {
              // Only digits and backspace (character code 8) get through; every other typed
              // character is suppressed by setting Handled.
              if ((e.KeyChar < '0' || e.KeyChar > '9') && e.KeyChar != 8)
              {
                  e.Handled = true;
              }
              else
              {
                  e.Handled = false;
              }
          }

       
          private void dtpDate_ValueChanged(object sender, EventArgs e)
          {
              // Each change of the invoice date overwrites the challan and Lr dates, so dates
              // entered by hand in those boxes are lost.
              dtpChallanDate.Value = dtpDate.Value;
              dtpLrDate.Value = dtpDate.Value;
          }

          private void frmInvoicePharmaNew_FormClosed(object sender, FormClosedEventArgs e)
          {
              // Sets the program-wide selected customer, item, supplier and agent IDs to zero, so
              // a form that reads them later does not get this form's choices.
              Program.oGlobal.SelectedCustomerId = 0;
              Program.oGlobal.SelectedItemId = 0;
              Program.oGlobal.SelectedSupplierId = 0;
              Program.oGlobal.SelectedAgentId = 0;

              // Puts a new instance in the shared reference, so code that uses
              // Program.frmZInvoiceNew afterwards gets an object other than the closed one.
              Program.frmZInvoiceNew = new frmInvoicePharmaNew();
          }

          private void frmInvoicePharmaNew_FormClosing(object sender, FormClosingEventArgs e)
          {
            
          }

      }


      }
