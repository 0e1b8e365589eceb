/*
 * Fills and maintains an invoice grid plus the customer, item and transport controls around it.
 * FillSetChargesAndTotal writes the invoice's charge, tax and total figures into rows counted back
 * from the end of dataGridView1. The customer and item selection handlers copy account and item
 * details into the agent, transport and unit controls. Grid edits and deletions recalculate
 * through AmiGridView.InvoiceGridCalculateForBRIBERIO whenever blnGridChanged is true. The
 * transport combo saves typed text that is not yet listed as a keyword in group 12, then reloads
 * the list. Every handler catches its own exceptions, shows the message and writes it to the
 * exception log.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using ABM_6.Properties;
using System.Data.OleDb;
using System.Diagnostics;
using CrystalDecisions.Shared;
using System.Net.NetworkInformation;
using LorraTor;
using ABM6_Item;
using ABM6_Account;
using System.Linq;
using Weldano;
using ABM_6.MDI;
using ObbeNix;
using CrystalDecisions.CrystalReports.Engine;
using System.Reflection;

namespace ABM_6.Forms.Invoice
{
    public partial class frmSalesRetunAgencyBRIBERIONew : Form
    {
        /// <summary>
        /// Copies the invoice's footer figures into the last 33 grid rows, addressed as offsets
        /// from Rows.Count. Six subtotal rows sit at offsets 33, 27, 21, 15, 9 and 3 and get only
        /// column 35. They bracket five groups of five lines each: charges 1-5, taxes 1-5, charges
        /// 6-10, taxes 6-10 and charges 11-15. Each of those lines gets a description in column 3,
        /// a percentage and an amount in column 35. There is no try/catch, so a grid with fewer
        /// than 33 rows makes a negative row index throw to the caller.
        /// </summary>
        private void FillSetChargesAndTotal()
        {
            // Worked example: with 40 rows, TotalAmt01 lands in row 7, Charges01 in row 8, and the
            // bill amount in row 39.
            dataGridView1[35, dataGridView1.Rows.Count - 33].Value = ObjInvoice.TotalAmt01__IM_TotalAmt01.ToString();
            dataGridView1[3, dataGridView1.Rows.Count - 32].Value = ObjInvoice.Charges01Desc__IM_Charges01Desc.ToString();
            // The percentage is not written to a cell here; it is handed to ReversSetChargesPerc
            // together with the same row index that the description and amount use.
            ReversSetChargesPerc(dataGridView1.Rows.Count - 32, ObjInvoice.Charges01Perc__IM_Charges01Perc);            
            dataGridView1[35, dataGridView1.Rows.Count - 32].Value = ObjInvoice.Charges01Amt__IM_Charges01Amt.ToString();
            dataGridView1[3, dataGridView1.Rows.Count - 31].Value = ObjInvoice.Charges02Desc__IM_Charges02Desc.ToString();
            ReversSetChargesPerc(dataGridView1.Rows.Count - 31, ObjInvoice.Charges02Perc__IM_Charges02Perc);
            dataGridView1[35, dataGridView1.Rows.Count - 31].Value = ObjInvoice.Charges02Amt__IM_Charges02Amt.ToString();
            dataGridView1[3, dataGridView1.Rows.Count - 30].Value = ObjInvoice.Charges03Desc__IM_Charges03Desc.ToString();
            ReversSetChargesPerc(dataGridView1.Rows.Count - 30, ObjInvoice.Charges03Perc__IM_Charges03Perc);
            dataGridView1[35, dataGridView1.Rows.Count - 30].Value = ObjInvoice.Charges03Amt__IM_Charges03Amt.ToString();
            dataGridView1[3, dataGridView1.Rows.Count - 29].Value = ObjInvoice.Charges04Desc__IM_Charges04Desc.ToString();
            ReversSetChargesPerc(dataGridView1.Rows.Count - 29, ObjInvoice.Charges04Perc__IM_Charges04Perc);
            dataGridView1[35, dataGridView1.Rows.Count - 29].Value = ObjInvoice.Charges04Amt__IM_Charges04Amt.ToString();
            dataGridView1[3, dataGridView1.Rows.Count - 28].Value = ObjInvoice.Charges05Desc__IM_Charges05Desc.ToString();
            ReversSetChargesPerc(dataGridView1.Rows.Count - 28, ObjInvoice.Charges05Perc__IM_Charges05Perc);
            dataGridView1[35, dataGridView1.Rows.Count - 28].Value = ObjInvoice.Charges05Amt__IM_Charges05Amt.ToString();
            // Second subtotal row, placed directly after the fifth charge line (offset 28) and
            // before the first tax line (offset 26).
            dataGridView1[35, dataGridView1.Rows.Count - 27].Value = ObjInvoice.TotalAmt02__IM_TotalAmt02.ToString();
            dataGridView1[3, dataGridView1.Rows.Count - 26].Value = ObjInvoice.Tax01Desc__IM_Tax01Desc.ToString();
            ReversSetChargesPerc(dataGridView1.Rows.Count - 26, ObjInvoice.Tax01Perc__IM_Tax01Perc);            
            dataGridView1[35, dataGridView1.Rows.Count - 26].Value = ObjInvoice.Tax01Amt__IM_Tax01Amt.ToString();
            dataGridView1[3, dataGridView1.Rows.Count - 25].Value = ObjInvoice.Tax02Desc__IM_Tax02Desc.ToString();
            ReversSetChargesPerc(dataGridView1.Rows.Count - 25, ObjInvoice.Tax02Perc__IM_Tax02Perc);
            dataGridView1[35, dataGridView1.Rows.Count - 25].Value = ObjInvoice.Tax02Amt__IM_Tax02Amt.ToString();
            dataGridView1[3, dataGridView1.Rows.Count - 24].Value = ObjInvoice.Tax03Des__IM_Tax03Desc.ToString();
            ReversSetChargesPerc(dataGridView1.Rows.Count - 24, ObjInvoice.Tax03Perc__IM_Tax03Perc);
            dataGridView1[35, dataGridView1.Rows.Count - 24].Value = ObjInvoice.Tax03Amt__IM_Tax03Amt.ToString();
            dataGridView1[3, dataGridView1.Rows.Count - 23].Value = ObjInvoice.Tax04Desc__IM_Tax04Desc.ToString();
            ReversSetChargesPerc(dataGridView1.Rows.Count - 23, ObjInvoice.Tax04Perc__IM_Tax04Perc);
            dataGridView1[35, dataGridView1.Rows.Count - 23].Value = ObjInvoice.Tax04Amt__IM_Tax04Amt.ToString();
            dataGridView1[3, dataGridView1.Rows.Count - 22].Value = ObjInvoice.Tax05Desc__IM_Tax05Desc.ToString();
            ReversSetChargesPerc(dataGridView1.Rows.Count - 22, ObjInvoice.Tax05Perc__IM_Tax05Perc);
            dataGridView1[35, dataGridView1.Rows.Count - 22].Value = ObjInvoice.Tax05Amt__IM_Tax05Amt.ToString();
            // Third subtotal row, separating taxes 1-5 from charges 6-10; the same
            // three-cells-per-line pattern continues below.
            dataGridView1[35, dataGridView1.Rows.Count - 21].Value = ObjInvoice.TotalAmt03__IM_TotalAmt03.ToString();
            dataGridView1[3, dataGridView1.Rows.Count - 20].Value = ObjInvoice.Charges06Desc__IM_Charges06Desc.ToString();
            ReversSetChargesPerc(dataGridView1.Rows.Count - 20, ObjInvoice.Charges06Perc__IM_Charges06Perc);            
            dataGridView1[35, dataGridView1.Rows.Count - 20].Value = ObjInvoice.Charges06Amt__IM_Charges06Amt.ToString();
            dataGridView1[3, dataGridView1.Rows.Count - 19].Value = ObjInvoice.Charges07Desc__IM_Charges07Desc.ToString();
            ReversSetChargesPerc(dataGridView1.Rows.Count - 19, ObjInvoice.Charges07Perc__IM_Charges07Perc);
            dataGridView1[35, dataGridView1.Rows.Count - 19].Value = ObjInvoice.Charges07Amt__IM_Charges07Amt.ToString();
            dataGridView1[3, dataGridView1.Rows.Count - 18].Value = ObjInvoice.Charges08Desc__IM_Charges08Desc.ToString();
            ReversSetChargesPerc(dataGridView1.Rows.Count - 18, ObjInvoice.Charges08Perc__IM_Charges08Perc);
            dataGridView1[35, dataGridView1.Rows.Count - 18].Value = ObjInvoice.Charges08Amt__IM_Charges08Amt.ToString();
            dataGridView1[3, dataGridView1.Rows.Count - 17].Value = ObjInvoice.Charges09Desc__IM_Charges09Desc.ToString();
            ReversSetChargesPerc(dataGridView1.Rows.Count - 17, ObjInvoice.Charges09Perc__IM_Charges09Perc);
            dataGridView1[35, dataGridView1.Rows.Count - 17].Value = ObjInvoice.Charges09Amt__IM_Charges09Amt.ToString();
            dataGridView1[3, dataGridView1.Rows.Count - 16].Value = ObjInvoice.Charges10Desc__IM_Charges10Desc.ToString();
            ReversSetChargesPerc(dataGridView1.Rows.Count - 16, ObjInvoice.Charges10Perc__IM_Charges10Perc);
            dataGridView1[35, dataGridView1.Rows.Count - 16].Value = ObjInvoice.Charges10Amt__IM_Charges10Amt.ToString();
            // Fourth subtotal row, between charges 6-10 and taxes 6-10.
            dataGridView1[35, dataGridView1.Rows.Count - 15].Value = ObjInvoice.TotalAmt04__IM_TotalAmt04.ToString();
            dataGridView1[3, dataGridView1.Rows.Count - 14].Value = ObjInvoice.tax06Desc__IM_Tax06Desc.ToString();
            ReversSetChargesPerc(dataGridView1.Rows.Count - 14, ObjInvoice.Tax06Perc__IM_Tax06Perc);            
            dataGridView1[35, dataGridView1.Rows.Count - 14].Value = ObjInvoice.Tax06Amt__IM_Tax06Amt.ToString();
            dataGridView1[3, dataGridView1.Rows.Count - 13].Value = ObjInvoice.tax07Desc__IM_Tax07Desc.ToString();
            ReversSetChargesPerc(dataGridView1.Rows.Count - 13, ObjInvoice.Tax07Perc__IM_Tax07Perc);
            dataGridView1[35, dataGridView1.Rows.Count - 13].Value = ObjInvoice.Tax07Amt__IM_Tax07Amt.ToString();
            dataGridView1[3, dataGridView1.Rows.Count - 12].Value = ObjInvoice.tax08Desc__IM_Tax08Desc.ToString();
            ReversSetChargesPerc(dataGridView1.Rows.Count - 12, ObjInvoice.Tax08Perc__IM_Tax08Perc);
            dataGridView1[35, dataGridView1.Rows.Count - 12].Value = ObjInvoice.Tax08Amt__IM_Tax08Amt.ToString();
            dataGridView1[3, dataGridView1.Rows.Count - 11].Value = ObjInvoice.tax09Desc__IM_Tax09Desc.ToString();
            ReversSetChargesPerc(dataGridView1.Rows.Count - 11, ObjInvoice.Tax09Perc__IM_Tax09Perc);
            dataGridView1[35, dataGridView1.Rows.Count - 11].Value = ObjInvoice.Tax09Amt__IM_Tax09Amt.ToString();
            dataGridView1[3, dataGridView1.Rows.Count - 10].Value = ObjInvoice.tax10Desc__IM_Tax10Desc.ToString();
            ReversSetChargesPerc(dataGridView1.Rows.Count - 10, ObjInvoice.Tax10Perc__IM_Tax10Perc);
            dataGridView1[35, dataGridView1.Rows.Count - 10].Value = ObjInvoice.Tax10Amt__IM_Tax10Amt.ToString();
            // Fifth subtotal row, between taxes 6-10 and charges 11-15.
            dataGridView1[35, dataGridView1.Rows.Count - 9].Value = ObjInvoice.TotalAmt05__IM_TotalAmt05.ToString();
            dataGridView1[3, dataGridView1.Rows.Count - 8].Value = ObjInvoice.Charges11Desc__IM_Charges11Desc.ToString();
            ReversSetChargesPerc(dataGridView1.Rows.Count - 8, ObjInvoice.Charges11Perc__IM_Charges11Perc);            
            dataGridView1[35, dataGridView1.Rows.Count - 8].Value = ObjInvoice.Charges11Amt__IM_Charges11Amt.ToString();
            dataGridView1[3, dataGridView1.Rows.Count - 7].Value = ObjInvoice.Charges12Desc__IM_Charges12Desc.ToString();
            ReversSetChargesPerc(dataGridView1.Rows.Count - 7, ObjInvoice.Charges12Perc__IM_Charges12Perc);
            dataGridView1[35, dataGridView1.Rows.Count - 7].Value = ObjInvoice.Charges12Amt__IM_Charges12Amt.ToString();
            dataGridView1[3, dataGridView1.Rows.Count - 6].Value = ObjInvoice.Charges13Desc__IM_Charges13Desc.ToString();
            ReversSetChargesPerc(dataGridView1.Rows.Count - 6, ObjInvoice.Charges13Perc__IM_Charges13Perc);
            dataGridView1[35, dataGridView1.Rows.Count - 6].Value = ObjInvoice.Charges13Amt__IM_Charges13Amt.ToString();
            dataGridView1[3, dataGridView1.Rows.Count - 5].Value = ObjInvoice.Charges14Desc__IM_Charges14Desc.ToString();
            ReversSetChargesPerc(dataGridView1.Rows.Count - 5, ObjInvoice.Charges14Perc__IM_Charges14Perc);
            dataGridView1[35, dataGridView1.Rows.Count - 5].Value = ObjInvoice.Charges14Amt__IM_Charges14Amt.ToString();
            dataGridView1[3, dataGridView1.Rows.Count - 4].Value = ObjInvoice.Charges15Desc__IM_Charges15Desc.ToString();
            ReversSetChargesPerc(dataGridView1.Rows.Count - 4, ObjInvoice.Charges15Perc__IM_Charges15Perc);
            dataGridView1[35, dataGridView1.Rows.Count - 4].Value = ObjInvoice.Charges15Amt__IM_Charges15Amt.ToString();
            // Sixth subtotal row; the round-off value and the bill amount follow in the last two
            // rows.
            dataGridView1[35, dataGridView1.Rows.Count - 3].Value = ObjInvoice.TotalAmt06__IM_TotalAmt06.ToString();
            dataGridView1[35, dataGridView1.Rows.Count - 2].Value = ObjInvoice.RoundOff__IM_RndOff.ToString();
            // The bill amount sits in column 35 of the last row, the same cell
            // dataGridView1_CellValueChanged copies into txtTotal.
            dataGridView1[35, dataGridView1.Rows.Count - 1].Value = ObjInvoice.BillAmt__IM_BillAmt.ToString();
        }
        
        /// <summary>
        /// Puts the selected item's unit name into cmbUnit. A SelId of zero or below leaves cmbUnit
        /// with whatever text it already had.
        /// </summary>
        private void alstItem_SelIndexChanged()
        {
            try
            {
                if (alstItem.SelId > 0)
                {
                    // SelId goes through ToString and int.Parse, so a value outside the int range
                    // throws and lands in the catch, and cmbUnit stays unchanged.
                    int itemid = int.Parse(alstItem.SelId.ToString());
                    ABM6_Item.Item Objitem = new ABM6_Item.Item();
                    Objitem = Program.ObjItemDL.ReadItem(itemid);
                    cmbUnit.Text = Objitem.UnitName;
                }
            }
            catch (Exception ue)
            {
                // Message layout shared by every handler in this form: "Err ~", form name, "~",
                // method name with "()", the exception message, then "Source :" and the exception
                // source. It is shown in a message box before it is written to the exception log.
                LogMessage = "Err ~ " + this.Name + "" + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ue.Message + " Source : " + ue.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        //Customer Sel Index Changed
        private void alstCustomer_SelIndexChanged()
        {
            try
            {
                long SelID = alstCustParty.SelId;
                if (alstCustParty.SelId > 0)
                {
                    ABM6_Account.Account Obj = new ABM6_Account.Account();
                    Obj = Program.ObjAccountDL.ReadAccountNew((long)alstCustParty.SelId);
                    // AgentId1 is parsed as int, so a non-numeric value throws here. The transport
                    // and delivery fields and the alstCustomer1 sync below are then skipped,
                    // because the catch is reached first.
                    alstAgent.SelId = int.Parse(Obj.AccDetails.AgentId1__AD_AgentId1.ToString());
                    alstAgent.SelText = Obj.AccDetails.AgentName1;
                    txtTransport.Text = Obj.AccDetails.Transport__AD_Transport.ToString();
                    // Delivery city is set only here; the alstCustomer1 path does not touch
                    // txtDeliveryAt.
                    txtDeliveryAt.Text = Obj.AccDetails.City__AD_City.ToString();
                }
                // Runs even when alstCustomer1's SelId is zero or negative, so alstCustomer1 is
                // always kept in step with alstCustPaty. Its handler tests "!= 0" rather than ">
                // 0", so a negative id would still be looked up there.
                alstCustomer1.SelId = alstCustParty.SelId;
                alstCustomer1.SelText = alstCustParty.SelText;
                alstCustomer1_SelIndexChanged();
            }
            catch (Exception ue)
            {
                LogMessage = "Err ~ " + this.Name + "" + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ue.Message + " Source : " + ue.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }        
        private void frmSalesRetunAgencyBRIBERIONew_Activate(object sender, EventArgs e)
        {
            
        }

        private void alstCustomer_Load(object sender, EventArgs e)
        {

        }
        /// <summary>
        /// Every cell write raises this event, including writes made by this form's own methods.
        /// Recalculation runs only while blnGridChanged is true.
        /// </summary>
        private void dataGridView1_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                if (blnGridChanged == true)
                {
                    AmiGridView.InvoiceGridCalculateForBRIBERIO(ref dataGridView1);
                    int r = dataGridView1.Rows.Count;
                    // Takes the total from column 35 of the last row, the bill amount row. If that
                    // cell's Value is null, ToString throws and the error goes to the catch below.
                    txtTotal.Text = dataGridView1[35, r - 1].Value.ToString();
                }

            }
            catch (Exception ue)
            {
                LogMessage = "Err ~ " + this.Name + "" + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ue.Message + " Source : " + ue.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        //Event Handler For New Row Is Deleting
        private void dataGridView1_UserDeletingRow(object sender, DataGridViewRowCancelEventArgs e)
        {
            try
            {
                // The Start entry is always written, but the matching End entry further down is
                // written only when the delete reaches the confirmation step.
                Program.oGlobal.objLog.WriteLog(this.Name + "" + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                // While Flag is "E", every user delete is refused with a warning. Setting e.Cancel
                // keeps the row in the grid, and Visible is reset to true so it shows again.
                if (Flag == "E")
                {
                    MessageBox.Show("Edit Process is Running. Please Add Record First Then You Can Delete this Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    e.Cancel = true;
                    e.Row.Visible = true;
                    return;
                }

                long r = dataGridView1.Rows.Count;
                string AminityFlag1 = "";
                int I = e.Row.Index;
                // Column 10 holding "I" marks an item row. Only item rows may be deleted; footer
                // charge, tax and total rows fall to the else branch and the delete is cancelled.
                // The check reads the row being deleted.
                if (dataGridView1[10, I].Value.ToString() == "I")
                {
                    AminityFlag1 = "T";
                }
                if (AminityFlag1 == "T")
                {
                    // The logged name is the formatted value of whichever cell is current, not a
                    // fixed column of row I.
                    Program.oGlobal.objLog.WriteLog(" Deleting Item Name : "+ dataGridView1.CurrentCell.FormattedValue.ToString());
                    // The same event args are passed on so the confirmation dialog can still
                    // cancel this delete.
                    Delete_RowFrom_ItemGridView(sender, e);
                }
                else
                {
                    // Rows not marked "I" are refused silently, with no message to the user.
                    e.Cancel = true;
                    e.Row.Visible = true;
                    return;
                }

                Program.oGlobal.objLog.WriteLog(this.Name + "" + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception ue)
            {
                LogMessage = "Err ~ " + this.Name + "" + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ue.Message + " Source : " + ue.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }       
        /// <summary>
        /// Asks the user to confirm a delete already in progress. On Yes, recalculation runs while
        /// the row is still in the grid, because the deleting event fires before removal;
        /// dataGridView1_UserDeletedRow recalculates again after it is gone. On No, the delete is
        /// cancelled and the row is shown again. The sender argument is not used.
        /// </summary>
        public void Delete_RowFrom_ItemGridView(object sender, DataGridViewRowCancelEventArgs e)
        {
            try
            {
                switch (MessageBox.Show("Are You sure want to delete This Record", "Confirmation Delete", MessageBoxButtons.YesNo, MessageBoxIcon.Question))
                {
                    case DialogResult.Yes:

                        if (blnGridChanged == true)
                        {
                            AmiGridView.InvoiceGridCalculateForBRIBERIO(ref dataGridView1);
                        }
                        break;
                    case DialogResult.No:
                        // Cancelling here stops the grid from removing the row when control
                        // returns to dataGridView1_UserDeletingRow.
                        e.Cancel = true;
                        if (e.Cancel == true)
                        {
                            e.Row.Visible = true;
                        }
                        break;
                }
            }
            catch (Exception ue)
            {
                LogMessage = "Err ~ " + this.Name + "" + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ue.Message + " Source : " + ue.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        //Event Handler For New Row  Is Deleted
        private void dataGridView1_UserDeletedRow(object sender, DataGridViewRowEventArgs e)
        {
            try
            {
                Fill_SequenceNo();
                if (blnGridChanged == true)
                {
                    AmiGridView.InvoiceGridCalculateForBRIBERIO(ref dataGridView1);
                }
            }
            catch (Exception ue)
            {
                LogMessage = "Err ~ " + this.Name + "" + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ue.Message + " Source : " + ue.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Writes each item row's own grid index into column 0. The result is the row position, not
        /// a running count. With items at rows 0 and 2 and a non-item row at 1, the items get 0 and
        /// 2. With items at rows 0, 1 and 2, deleting row 1 leaves 0 and 1.
        /// </summary>
        public  void  Fill_SequenceNo()
        {
            try
            {
                long r = dataGridView1.Rows.Count;
                for (int i = 0; i < r; i++)
                {
                    // A null value in column 10 of any row throws here and stops the loop. Rows
                    // already visited keep their new numbers; later rows keep their old ones.
                    if (dataGridView1[10, i].Value.ToString() == "I")
                    {
                        dataGridView1[0, i].Value = i;
                    }             
                }
            }
            catch (Exception ue)
            {
                LogMessage = "Err ~ " + this.Name + "" + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ue.Message + " Source : " + ue.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        } 
        /// <summary>
        /// Sets the combo back to height 21, undoing the height of 100 that
        /// cmbTransport_TextChanged applies while the combo holds text.
        /// </summary>
        private void cmbTransport_Click(object sender, EventArgs e)
        {
            try
            {
                cmbTransport.Height = 21;
            }
            catch (Exception ue)
            {
                LogMessage = "Err ~ " + this.Name + "" + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ue.Message + " Source : " + ue.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Same height reset as on click, applied on each key press. cmbTransport_TextChanged,
        /// which fires on text edits, can raise the height again.
        /// </summary>
        private void cmbTransport_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                cmbTransport.Height = 21;
            }
            catch (Exception ue)
            {
                LogMessage = "Err ~ " + this.Name + "" + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ue.Message + " Source : " + ue.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Stores the transport combo's current text as a new keyword in group 12 under the code
        /// "Transport". If IsDuplicate_Name reports a match, it returns without saving. If the save
        /// throws, the error is shown and logged here, and the caller carries on.
        /// </summary>
        public void Save_TransportKeyword()
        {
            try
            {
                ABM6_Item.Keyword Objkeyword = new ABM6_Item.Keyword();
                // Group 12 must match the group read by Fill_ComboTransport and
                // btnTransport_Click, or saved values will not appear in either list.
                Objkeyword.GrpNo__Z_GrpNo = int.Parse("12");
                Objkeyword.KeyWord__Z_KeyWord = "Transport";
                Objkeyword.Flag__Z_Flag = "I";
                Weldano.AmisysItem itm = (Weldano.AmisysItem)cmbTransport.SelectedItem;
                Objkeyword.KeyValue__Z_KeyValue = cmbTransport.Text.ToString();
                Objkeyword.SaveFlag = "New";
                Objkeyword.WhereCondition = "";

                // The duplicate check is given the value, the code "Transport" and 0 as its last
                // argument.
                Boolean dupResult = Program.ObjKeywordDL.IsDuplicate_Name(Objkeyword.KeyValue__Z_KeyValue, "Transport", 0);
                if (dupResult)
                {
                    return;
                }
                else
                {
                    Program.ObjKeywordDL.Save(Objkeyword);
                }
            }
            catch (Exception ue)
            {
                LogMessage = "Err ~ " + this.Name + "" + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ue.Message + " Source : " + ue.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// When the combo loses focus with text that matches no entry, that text is saved as a
        /// keyword, the list is reloaded, and focus goes back to the combo with the text selected.
        /// Empty text returns at once, before the height reset, so the combo keeps whatever height
        /// it had.
        /// </summary>
        private void cmbTransport_Leave(object sender, EventArgs e)
        {
            try
            {   
                if (cmbTransport.Text.ToString() == "") { return; }

                cmbTransport.Height = 21;
                string Found = "";
                string FillSearch = "";
                int TotItems = cmbTransport.Items.Count;
                int ItemNo = TotItems - 1;
                for (int i = 0; i < TotItems; i++)
                {
                    // Exact, case-sensitive match against each entry's ToString. "truck" and
                    // "Truck" count as different, so either one can be saved as a new keyword.
                    if (cmbTransport.Text.ToString() == cmbTransport.Items[i].ToString())
                        Found = "True";
                }
                if (Found != "True")
                {
                    if (cmbTransport.Text == "")
                    {
                    }
                    else
                    {
                        if (cmbTransport.Text == "") { return; }
                        // Saving comes before the reload, so the new value is already stored when
                        // Fill_ComboTransport reads group 12 back.
                        Save_TransportKeyword();
                        cmbTransport.Items.Clear();
                        Fill_ComboTransport();
                        // The text is read back after the reload and assigned again, then
                        // selected, so the typed value stays in the box.
                        string SaveText = cmbTransport.Text.ToString();
                        FillSearch = "Y";
                        cmbTransport.Text = SaveText.ToString();
                        cmbTransport.Select(0, SaveText.Length);
                    }
                }
                // The second pass scans the reloaded list. When a new value has just been saved,
                // it normally finds that value now.
                TotItems = cmbTransport.Items.Count;
                for (int i = 0; i < TotItems; i++)
                {
                    if (cmbTransport.Text.ToString() == cmbTransport.Items[i].ToString())
                    {
                        Found = "True";
                        ItemNo = i;
                    }
                    else
                    {
                    }
                }
                // Re set the Height
                cmbTransport.Height = 21;
                // FillSearch is "Y" only on the save path. In that case focus is pulled back into
                // the combo, so leaving after typing a new transport returns the user to it with
                // the text selected.
                if (FillSearch == "Y")
                {
                    cmbTransport.Focus();
                    cmbTransport.SelectAll();
                    FillSearch = "N";
                }
            }
            catch (Exception ue)
            {
                LogMessage = "Err ~ " + this.Name + "" + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ue.Message + " Source : " + ue.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Rebuilds the combo from the group-12 keywords, one AmisysItem per keyword carrying its
        /// value and Id. Clearing first means repeated calls do not stack duplicate entries. If the
        /// fetch throws, the combo has not been cleared yet, because the call comes before
        /// Items.Clear.
        /// </summary>
        public  void  Fill_ComboTransport()
        {
            try
            {
                List<ABM6_Item.Keyword> Objkeyworddetails = new List<ABM6_Item.Keyword>();
                Objkeyworddetails = Program.ObjKeywordDL.FillList(12);
                List<Weldano.AmisysItem> itm = new List<Weldano.AmisysItem>();
                cmbTransport.Items.Clear();
                for (int i = 0; i < Objkeyworddetails.Count; i++)
                {
                    // The second argument here is the keyword's Id, whereas btnTransport_Click
                    // builds its list items with GrpNo in that position.
                    cmbTransport.Items.Add(new Weldano.AmisysItem(Objkeyworddetails[i].KeyValue__Z_KeyValue, Objkeyworddetails[i].Id__Z_Id));
                    
                }
                if (cmbTransport.Items.Count > 0)
                {
                }
            }
            catch (Exception ue)
            {
                LogMessage = "Err ~ " + this.Name + "" + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ue.Message + " Source : " + ue.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Non-empty text raises the combo to height 100 and brings it in front of neighbouring
        /// controls, so the taller control is drawn over them. Clearing the text drops it back to
        /// 21.
        /// </summary>
        private void cmbTransport_TextChanged(object sender, EventArgs e)
        {
            try
            {
                if (cmbTransport.Text.ToString() == "") { cmbTransport.Height = 21; }
                else
                {
                    cmbTransport.Height = 100;
                    cmbTransport.BringToFront();
                    cmbTransport.BringToFront();
                }
            }
            catch (Exception ue)
            {
                LogMessage = "Err ~ " + this.Name + "" + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ue.Message + " Source : " + ue.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Opens the frmList picker modally, showing the group-12 transport keywords in a 320 by
        /// 350 window placed 20 pixels right of txtTransport's location. The chosen item's text
        /// goes into txtTransport. This path writes txtTransport rather than cmbTransport, so no
        /// keyword is saved from here.
        /// </summary>
        private void btnTransport_Click(object sender, EventArgs e)
        {
            try
            {
                AmisysItem itm;
                frmList Objfrm = new frmList();
                Objfrm.strKeyCode = "Transport";
                Objfrm.Text = "Transport";
                Objfrm.intKeyNo = 12;
                List<Keyword> Objkeyworddetails = new List<Keyword>();
                Objkeyworddetails = Program.ObjKeywordDL.FillList(12);
                List<AmisysItem> list = new List<AmisysItem>();
                for (int i = 0; i < Objkeyworddetails.Count; i++)

                    list.Add(new AmisysItem(Objkeyworddetails[i].KeyValue__Z_KeyValue, Objkeyworddetails[i].GrpNo__Z_GrpNo));

                Objfrm.Myitems = list;
                Objfrm.X_Axis = txtTransport.Location.X + 20;
                Objfrm.Y_Axis = txtTransport.Location.Y;
                Objfrm.W_Width = 320;
                Objfrm.H_Height = 350;
                Objfrm.ShowDialog();
                // If the picker is closed with SelItem left null, reading itm.Text throws and the
                // error is shown and logged by the catch.
                itm = Objfrm.SelItem;
                txtTransport.Text = itm.Text;
            }
            catch (Exception ue)
            {
                LogMessage = "Err ~ " + this.Name + "" + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ue.Message + " Source : " + ue.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void label25_Click(object sender, EventArgs e)
        {

        }
        //New Customer Sel Index Changed 
        private void alstCustomer1_SelIndexChanged()
        {
            try
            {
                if (alstCustomer1.SelId != 0)
                {
                    ABM6_Account.Account Obj = new ABM6_Account.Account();
                    Obj = Program.ObjAccountDL.ReadAccountNew((long)alstCustomer1.SelId);
                    // As in alstCustomer_SelIndexChanged, a non-numeric AgentId1 throws here and
                    // skips both the transport fields and the supplier handler call.
                    alstAgent.SelId = int.Parse(Obj.AccDetails.AgentId1__AD_AgentId1.ToString());
                    alstAgent.SelText = Obj.AccDetails.AgentName1;
                    alstTrasport.SelText = Obj.AccDetails.Transport__AD_Transport;
                    txtTransport.Text = Obj.AccDetails.Transport__AD_Transport.ToString();
                }
                alstSupplier1_SelIndexChanged();
            }
            catch (Exception ue)
            {
                LogMessage = "Err ~ " + this.Name + "" + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ue.Message + " Source : " + ue.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

     
    }   
}
