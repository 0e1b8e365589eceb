/*
 * Lists invoices in a data grid, colours each row by payment and document status, sums the amount
 * columns into the grid's last row, and guards the edit and delete actions for a single invoice.
 * FillGV and Update_FillGV load rows from Program.ObjInvoiceDL into the shared DataTable dt and
 * bind it. Both then call Set_Color_CalculateTotal, which reads dt and the grid side by side and
 * leaves Flag values that btnDelete_Click later checks. The edit and delete handlers choose one
 * invoice into the shared GvId and intRow fields, run their checks, then open the edit form or
 * call DELETE_Function, which removes the row locally and rebinds. SetGv indexes columns 0 to 4,
 * so it runs only after AddColumns has built the columns.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using Weldano;
using ClassLibrary1;

namespace ABM_6.Forms.GInvoice
{
   public partial class frmGInvoiceDressRDList : Form
   {
      #region Function declaration

      #region  Public Function

      /// <summary>
      /// Builds the grid's columns from the "DBSalesGInvoiceList" setting through AmiGridView, then
      /// sets the grid's behaviour. Columns are cleared first so that calling it again does not
      /// stack duplicate columns.
      /// </summary>
      public void AddColumns()
      {
         try
         {
            dataGridView1.Columns.Clear();
            dataGridView1.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            AmiGridView.SetGridViewList("DBSalesGInvoiceList", ref dataGridView1, "T");

            dataGridView1.AllowUserToDeleteRows = false;
            // With AutoGenerateColumns off, binding dt later shows only the columns set up above
            // rather than every column in the table. AllowUserToAddRows keeps a trailing blank
            // row, which the rest of this code uses as the totals row.
            dataGridView1.AutoGenerateColumns = false;
            dataGridView1.AllowUserToAddRows = true;
         }
         catch (Exception ex)
         {
            // Each handler in this form builds the same message ("Err ~ form ~ method() : message
            // Source : source"), shows it and writes it to the exception log, so a failure is
            // reported without closing the form.
            LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
            MessageBox.Show(LogMessage);
            Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
         }
      }

      /// <summary>
      /// Sets ChkWithAddress from the company INI file, section "DBSalesGInvoiceList", key
      /// "WithAddress".
      /// </summary>
      public void With_Address_CheckBox()
      {
         try
         {
            string Withaddress = INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesGInvoiceList", "WithAddress", "");

            // Only "T" checks the box and only "F" clears it, so any other stored value leaves the
            // checkbox as it already was.
            if (Withaddress.ToString() == "T")
            {
               ChkWithAddress.Checked = true;
            }
            else if (Withaddress.ToString() == "F")
            {
               ChkWithAddress.Checked = false;
            }
         }
         catch (Exception ex)
         {
            LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
            MessageBox.Show(LogMessage);
            Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
         }
      }
      #endregion

      #region  Private Functions
      ///Set Net GridView , 
      public void SetGv()
      {
         // Assumes the grid already has at least five columns, because columns 0 to 4 are reached
         // by index. Otherwise the indexer throws and the catch below reports it.
         try
         {
            dataGridView1.BorderStyle = BorderStyle.Fixed3D;

            dataGridView1.Columns[0].Width = 40;
            dataGridView1.Columns[1].Visible = true;
            dataGridView1.Columns[2].Visible = true;
            dataGridView1.Columns[3].Visible = true;
            dataGridView1.Columns[4].Visible = true;
            dataGridView1.Columns[2].Width = 150;


            dataGridView1.RowsDefaultCellStyle.BackColor = Color.White;
            // Sets the zebra background for data rows. Set_Color_CalculateTotal later replaces it
            // per row with status colours.
            dataGridView1.AlternatingRowsDefaultCellStyle.BackColor = Color.Pink;

            dataGridView1.RowsDefaultCellStyle.SelectionBackColor = Color.Blue;
            dataGridView1.RowsDefaultCellStyle.SelectionForeColor = Color.White;
            dataGridView1.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
         }
         catch (Exception ex)
         {
            LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
            MessageBox.Show(LogMessage);
            Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
         }
      }
      // For Editing Entry 
      private void btnEdit_Click(object sender, EventArgs e)
      {
         // Picks one invoice, refuses rows that must not be edited, and opens
         // frmGInvoiceDressRDNew in edit mode for it.
         try
         {
            Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   Start.");
            int cnt = 0;
            // A CurrentRowFlag of "T" means selection by the check column through
            // Get_Selected_Invoices, which fills cnt with the number of ticked rows and GvId with
            // the chosen id. Any other value uses the grid's current row.
            if (Program.oGlobal.CurrentRowFlag == "T")
            {
               // check wether some invoice is selected
               Get_Selected_Invoices(ref cnt, ref GvId);
               // Exactly one ticked row is required. Zero or two or more clears column 0 on every
               // row, which unticks them all, and puts focus back on the current row's first cell.
               if (cnt > 1 || cnt == 0)
               {
                  MessageBox.Show("Please select one record.", "Information", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                  for (int i = 0; i < dataGridView1.Rows.Count; i++)
                  { dataGridView1[0, i].Value = 0; }
                  dataGridView1.Focus(); dataGridView1.CurrentCell = dataGridView1[0, dataGridView1.CurrentRow.Index];
                  return;
               }
            }
            else
            { // for current row selection
               if (dataGridView1.CurrentRow == null)
               { return; }
               // The last grid row holds the totals, not an invoice, so selecting it ends the
               // handler without doing anything.
               if (!(dataGridView1.Rows.Count - 1 == dataGridView1.CurrentRow.Index))
               {
                  intRow = dataGridView1.CurrentRow.Index;
                  GvId = long.Parse(dataGridView1["IM_Id", intRow].Value.ToString());
               }
               else
               { return; }
            }

            // A LightYellow column-1 cell is painted by Set_Color_CalculateTotal for invoices
            // whose IM_Year differs from Program.CurrentYear. The colour's text form is compared
            // to detect such rows.
            if (dataGridView1[1, intRow].Style.BackColor.ToString() == Color.LightYellow.ToString())
            {
               MessageBox.Show("You can not edit this Record.");
               return;
            }

            // A positive AgentCommId blocks editing. The same value makes Set_Color_CalculateTotal
            // colour the AgentName cell.
            if (Convert.ToInt64(dataGridView1["AgentCommId", intRow].Value.ToString()) > 0)
            {
               MessageBox.Show(" You can not  Edit This Record", "Message", MessageBoxButtons.OK,MessageBoxIcon.Exclamation);
               return;
            }

            // When Validate_InvoiceEdit returns true, the user is warned that an amount was
            // received and may still choose to edit. Answering No stops here.
            bool bl = Program.ObjInvoiceDL.Validate_InvoiceEdit(GvId);

            if (bl)
            {
               DialogResult dr = MessageBox.Show("Amount Received against this bill." + Environment.NewLine + "  You Want Edit This Record", "Question", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
               if (dr == DialogResult.No)
               { return; }
            }


            // When Validate_InvoiceDelete_IsGST returns true, the invoice must be handled from the
            // other invoice list, so both edit and delete are refused here.
            bl = Program.ObjInvoiceDL.Validate_InvoiceDelete_IsGST(GvId);
            if (bl)
            {
               LogMessage = "Sorry you can not edit or Delete this  Invoice here... " + Environment.NewLine;
               LogMessage += " To edit or Delete this record please go to Invoice --> Invocie List. ";
               MessageBox.Show(LogMessage, "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
               Program.oGlobal.objLog.WriteLog(LogMessage);
               return;
            }



            #region  Play With Flags and Show Invoice with edit mode

            string strInv = dataGridView1["IM_StrInvNo", intRow].Value.ToString();

            Program.oGlobal.objLog.WriteLog("Edit Id : " + GvId + " and  InvNo : " + strInv);

            // The edit form gets SaveFlag "Edit", Flag "N" and the invoice id, and opens as a
            // sibling in the same MDI parent.
            frmGInvoiceDressRDNew ofrmGInvoiceDressRDNew = new frmGInvoiceDressRDNew();
            ofrmGInvoiceDressRDNew.SaveFlag = "Edit";
            ofrmGInvoiceDressRDNew.Flag = "N";
            ofrmGInvoiceDressRDNew.GvId = Convert.ToInt64(GvId.ToString());
            ofrmGInvoiceDressRDNew.MdiParent = this.MdiParent;
            ofrmGInvoiceDressRDNew.Show();
            // The form is filled with the invoice's data only after it has been shown.
            ofrmGInvoiceDressRDNew.Fill_ControlsWithData(GvId);
            Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   End.");
            #endregion
         }
         catch (Exception ex)
         {
            LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
            MessageBox.Show(LogMessage);
            Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
         }
      }

      private void btnCancel_Click(object sender, EventArgs e)
      {
         try
         {
            this.Close();
         }
         catch (Exception ex)
         {
            LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
            MessageBox.Show(LogMessage);
            Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
         }
      }
      #endregion
      #endregion

      #region Fill Gridview
      /// <summary>
      /// Reloads the whole list for the given filter into a new dt, binds it, then colours rows and
      /// writes totals. The id argument is 0 here, whereas Update_FillGV passes one invoice's id.
      /// </summary>
      public void FillGV(InvoiceFilter ObjInvoiceFilter)
      {
         try
         {
            dt = new DataTable();
            Program.ObjInvoiceDL.ReadAll_InvoiceList_GST(ref dt, ObjInvoiceFilter, 0);
            dataGridView1.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.EnableResizing;
            dataGridView1.DataSource = dt;

            Set_Color_CalculateTotal();
         }
         catch(Exception ex)
         {
            LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
            MessageBox.Show(LogMessage);
            Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
         }
      }

      public void Set_Color_CalculateTotal()
      {
         try
         {
               // The loop stops before the last grid row because that row is the totals row.
               // dt.Rows[i] is read together with grid row i, so the grid's row order must match
               // dt's.
               for (int i = 0; i < dataGridView1.Rows.Count - 1; i++)
               {
                  #region row color

                  if (!(dataGridView1.Rows.Count - 1 == i))
                  {
                     // A cancelled invoice ("Y") gets brown with white text and Flag "F". The
                     // continue then skips every later step for that row, including due days,
                     // status colours and the other-year marking.
                     if (dt.Rows[i]["IM_Cancelled"] != null && dt.Rows[i]["IM_Cancelled"].ToString() != "")
                     {
                        if (dt.Rows[i]["IM_Cancelled"].ToString() == "Y")
                        {
                           dataGridView1.Rows[i].DefaultCellStyle.BackColor = Color.SaddleBrown;
                           dataGridView1.Rows[i].DefaultCellStyle.ForeColor = Color.White;
                           dataGridView1["Flag", i].Value = "F";
                           continue;
                        }
                     }
                     // Each row's status steps run in their own try, so one bad value, such as an
                     // unparsable number, logs that row and moves on to the next step and the next
                     // row.
                     try
                     {
                     #region due Days Calculation
                     // DueDays is written only while something is pending. With chkWithPymtDays
                     // ticked, it counts only the days past the credit period. For example, an
                     // invoice 40 days old with IM_PymtDays 30 gives 10, one 20 days old gives 0,
                     // and with the box unticked the 40-day invoice shows 40.
                     if(Convert.ToDouble(dataGridView1["PendingAmt", i].Value.ToString()) != 0)
                     {
                        TimeSpan ts = DateTime.Now - Convert.ToDateTime(dataGridView1["IM_Date", i].Value.ToString());
                        int diffDays = 0;
                        if (chkWithPymtDays.Checked)
                        {
                           if (ts.Days > int.Parse(dataGridView1["IM_PymtDays", i].Value.ToString()))
                           {
                              diffDays = ts.Days - int.Parse(dataGridView1["IM_PymtDays", i].Value.ToString());
                           }
                        }
                        else
                        {
                           diffDays = ts.Days;
                        }
                        dataGridView1["DueDays", i].Value = diffDays.ToString();
                     }
                     #endregion due Days Calculation

                     #region Pymt Status Calculation
                     // For cleared
                     if (Convert.ToDouble(dataGridView1["PendingAmt", i].Value.ToString()) <= 0)
                     {
                        // The payment branches are tested in order. Nothing pending, or a "Cash"
                        // invoice, gives green with "C". A positive RcvdAmount with an amount
                        // still pending gives blue with "P". Any other received value, or none,
                        // gives pink with "F". btnDelete_Click reads these Flag values.
                        dataGridView1.Rows[i].DefaultCellStyle.BackColor = Color.LightGreen;
                        dataGridView1["Flag", i].Value = "C";

                     }
                     else if (dataGridView1["IM_CashCredit", i].Value.ToString() == "Cash")
                     {
                        dataGridView1.Rows[i].DefaultCellStyle.BackColor = Color.LightGreen;
                        dataGridView1["Flag", i].Value = "C";
                     }
                     else if (dataGridView1["RcvdAmount", i].Value != null && dataGridView1["RcvdAmount", i].Value.ToString() != "")
                     {
                        if (Convert.ToDouble(dataGridView1["RcvdAmount", i].Value.ToString()) > 0 && Convert.ToDouble(dataGridView1["PendingAmt", i].Value.ToString()) != 0)
                        {
                           dataGridView1.Rows[i].DefaultCellStyle.BackColor = Color.LightBlue;
                           dataGridView1["Flag", i].Value = "P";
                        }
                        else
                        {
                           dataGridView1.Rows[i].DefaultCellStyle.BackColor = Color.LightPink;
                           dataGridView1["Flag", i].Value = "F";
                        }
                     }
                     else
                     {
                        dataGridView1.Rows[i].DefaultCellStyle.BackColor = Color.LightPink;
                        dataGridView1["Flag", i].Value = "F";
                     }

                     // IM_RMClear "T" overrides the colour and flag picked above with
                     // LightSeaGreen and "C".
                     if (dataGridView1["IM_RMClear", i].Value.ToString() == "T")
                     {
                        dataGridView1.Rows[i].DefaultCellStyle.BackColor = Color.LightSeaGreen;
                        dataGridView1["Flag", i].Value = "C";
                     }

                     #endregion color Payment Status

                     #region Cancel Color
                     // IM_IsCancel must parse as a boolean. The violet-red override applies only
                     // when the grid has an IM_EInvoiceIRN column, and it replaces any payment
                     // colour set above.
                     if (dt.Rows[i]["IM_IsCancel"] != null && dt.Rows[i]["IM_IsCancel"].ToString() != "")
                     {
                        if (Convert.ToBoolean(dt.Rows[i]["IM_IsCancel"].ToString()))
                        {
                           if (dataGridView1.Columns.Contains("IM_EInvoiceIRN"))
                           {
                              dataGridView1.Rows[i].DefaultCellStyle.BackColor = Color.MediumVioletRed;
                              dataGridView1.Rows[i].DefaultCellStyle.ForeColor = Color.White;
                           }
                        }
                     }
                     #endregion Cancel Color

                     #region EInvoice Generated
                     // Only cell 3 turns cyan, and only when both the e-invoice acknowledgement
                     // number and the IRN are non-empty.
                     if (dt.Rows[i]["IM_EInvoiceAckNo"].ToString().Length > 0
                        && dt.Rows[i]["IM_EInvoiceIRN"].ToString().Length > 0)
                     {
                        dataGridView1.Rows[i].Cells[3].Style.BackColor = System.Drawing.Color.Cyan;
                     }
                     #endregion EInvoice Generated

                     #region Sales Return Color
                     // A sales return amount above zero paints cells 0 to 7 dark blue with white
                     // text. These cell styles take priority over the row colours chosen above.
                     if (Convert.ToDouble(dataGridView1["SRAmt", i].Value.ToString()) > 0)
                     {
                        dataGridView1.Rows[i].Cells[0].Style.BackColor = Color.DarkBlue;
                        dataGridView1.Rows[i].Cells[1].Style.BackColor = Color.DarkBlue;
                        dataGridView1.Rows[i].Cells[2].Style.BackColor = Color.DarkBlue;
                        dataGridView1.Rows[i].Cells[3].Style.BackColor = Color.DarkBlue;
                        dataGridView1.Rows[i].Cells[4].Style.BackColor = Color.DarkBlue;
                        dataGridView1.Rows[i].Cells[5].Style.BackColor = Color.DarkBlue;
                        dataGridView1.Rows[i].Cells[6].Style.BackColor = Color.DarkBlue;
                        dataGridView1.Rows[i].Cells[7].Style.BackColor = Color.DarkBlue;
                        dataGridView1.Rows[i].Cells[0].Style.ForeColor = Color.White;
                        dataGridView1.Rows[i].Cells[1].Style.ForeColor = Color.White;
                        dataGridView1.Rows[i].Cells[2].Style.ForeColor = Color.White;
                        dataGridView1.Rows[i].Cells[3].Style.ForeColor = Color.White;
                        dataGridView1.Rows[i].Cells[4].Style.ForeColor = Color.White;
                        dataGridView1.Rows[i].Cells[5].Style.ForeColor = Color.White;
                        dataGridView1.Rows[i].Cells[6].Style.ForeColor = Color.White;
                        dataGridView1.Rows[i].Cells[7].Style.ForeColor = Color.White;
                     }
                     #endregion Sales Return Color

                     #region Agency 
                     if (Convert.ToInt64(dataGridView1["AgentCommId", i].Value.ToString()) > 0)
                     {
                        dataGridView1["AgentName", i].Style.BackColor = Color.YellowGreen;
                     }
                     #endregion
                     }
                     catch (Exception ex)
                     {
                        // Row failures are only logged, with the row index, and no message box is
                        // shown.
                        LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :  Row " + i + " : " + ex.Message + " Source : " + ex.Source;
                        Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                     }
                     #region for other years
                     // This step runs outside the inner try, so it still runs after a logged row
                     // failure. Cells 0 to 3 turn LightYellow, replacing the dark blue of a sales
                     // return on those cells, and edit and delete use column 1 of this colour to
                     // refuse the row.
                     if (dataGridView1["IM_Year", i].Value.ToString() != Program.CurrentYear)
                     {
                        dataGridView1[0, i].Style.BackColor = Color.LightYellow;
                        dataGridView1[1, i].Style.BackColor = Color.LightYellow;
                        dataGridView1[2, i].Style.BackColor = Color.LightYellow;
                        dataGridView1[3, i].Style.BackColor = Color.LightYellow;
                     }
                     #endregion For other Years


                  }

                  #endregion

               }



            #region Calculate total
            // Sum over no rows, or over only nulls, returns DBNull, whose text is empty. In that
            // case the total cell is left unchanged rather than set to DBNull.
            if (dt.Compute("Sum(IM_GTotalAmt01)", "") != null && dt.Compute("Sum(IM_GTotalAmt01)", "").ToString() != "")
            {
               dataGridView1["IM_GTotalAmt01", dataGridView1.Rows.Count - 1].Value = dt.Compute("Sum(IM_GTotalAmt01)", "");
            }

            if (dt.Compute("Sum(IM_GDiscAmt)", "") != null && dt.Compute("Sum(IM_GDiscAmt)", "").ToString() != "")
            {
               dataGridView1["IM_GDiscAmt", dataGridView1.Rows.Count - 1].Value = dt.Compute("Sum(IM_GDiscAmt)", "");
            }

            if (dt.Compute("Sum(IM_GTaxable)", "") != null && dt.Compute("Sum(IM_GTaxable)", "").ToString() != "")
            {
               dataGridView1["IM_GTaxable", dataGridView1.Rows.Count - 1].Value = dt.Compute("Sum(IM_GTaxable)", "");
            }

            if (dt.Compute("Sum(IM_GCGST)", "") != null && dt.Compute("Sum(IM_GCGST)", "").ToString() != "")
            {
               dataGridView1["IM_GCGST", dataGridView1.Rows.Count - 1].Value = dt.Compute("Sum(IM_GCGST)", "");
            }

            if (dt.Compute("Sum(IM_GSGST)", "") != null && dt.Compute("Sum(IM_GSGST)", "").ToString() != "")
            {
               dataGridView1["IM_GSGST", dataGridView1.Rows.Count - 1].Value = dt.Compute("Sum(IM_GSGST)", "");
            }

            if (dt.Compute("Sum(IM_GIGST)", "") != null && dt.Compute("Sum(IM_GIGST)", "").ToString() != "")
            {
               dataGridView1["IM_GIGST", dataGridView1.Rows.Count - 1].Value = dt.Compute("Sum(IM_GIGST)", "");
            }

            if (dt.Compute("Sum(IM_GST)", "") != null && dt.Compute("Sum(IM_GST)", "").ToString() != "")
            {
               dataGridView1["IM_GST", dataGridView1.Rows.Count - 1].Value = dt.Compute("Sum(IM_GST)", "");
            }

            if (dt.Compute("Sum(IM_BillAmt)", "") != null && dt.Compute("Sum(IM_BillAmt)", "").ToString() != "")
            {
               dataGridView1["IM_BillAmt", dataGridView1.Rows.Count - 1].Value = dt.Compute("Sum(IM_BillAmt)", "");
            }

            if (dt.Compute("Sum(RcvdAmount)", "") != null && dt.Compute("Sum(RcvdAmount)", "").ToString() != "")
            {
               dataGridView1["RcvdAmount", dataGridView1.Rows.Count - 1].Value = dt.Compute("Sum(RcvdAmount)", "");
            }
            if (dt.Compute("Sum(TcsAmt)", "") != null && dt.Compute("Sum(TcsAmt)", "").ToString() != "")
            {
               // TcsAmt is written only when the grid has that column, since the grid layout comes
               // from settings and may leave it out.
               if (dataGridView1.Columns.Contains("TcsAmt"))
               {
                  dataGridView1["TcsAmt", dataGridView1.Rows.Count - 1].Value = dt.Compute("Sum(TcsAmt)", "");
               }
            }

            if (dt.Compute("Sum(PendingAmt)", "") != null && dt.Compute("Sum(PendingAmt)", "").ToString() != "")
            {
               dataGridView1["PendingAmt", dataGridView1.Rows.Count - 1].Value = dt.Compute("Sum(PendingAmt)", "");
            }
            if (dt.Compute("Sum(SRAmt)", "") != null && dt.Compute("Sum(SRAmt)", "").ToString() != "")
            {
               dataGridView1["SRAmt", dataGridView1.Rows.Count - 1].Value = dt.Compute("Sum(SRAmt)", "");
            }
            #endregion Calculate Total

            #region Last Row Color
            dataGridView1.Focus();
            // The totals row takes the program-wide last-row colours, so it stands apart from the
            // status colours.
            dataGridView1.Rows[dataGridView1.Rows.Count - 1].DefaultCellStyle.BackColor = Program.GridViewLastRorBackColor;
            dataGridView1.Rows[dataGridView1.Rows.Count - 1].DefaultCellStyle.ForeColor = Program.GridViewLastRorForeColor;
            #endregion Last Row Color


            #region
            // After a reload or re-sort, the row of the invoice just worked on is found again by
            // its IM_Id, because its position may have moved.
            if (intRow >= 0)
            {
               if (GvId > 0)
               {
                  // With an invoice id remembered, its row is found again by IM_Id and made
                  // current. After Update_FillGV re-sorts the table, that row's position may
                  // differ from the old intRow.
                  DataRow[] drs = dt.Select("IM_Id = " + GvId.ToString());
                  intRow = dt.Rows.IndexOf(drs[0]);
                  dataGridView1.CurrentCell = dataGridView1["IM_Date", intRow];
               }
               else
               {
                  // With no id (DELETE_Function resets GvId to 0 first), the old index is made
                  // current and then forgotten. For example, after deleting row 5, the invoice
                  // that moved up into row 5 becomes current.
                  dataGridView1.CurrentCell = dataGridView1["IM_Date", intRow];
                  intRow = -1;
               }

            }
            #endregion
         }
         catch(Exception ex)
         {
            LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
            Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
         }
      }
      #endregion Set Row Color


      #region UpdateFill GridView
      /// <summary>
      /// Refreshes one invoice instead of reloading the list. The row for GvId is read again
      /// through ObjInvoiceDL using the form's ObjInvoiceFilter. The old copy is removed from dt
      /// and the new one imported. If the read returns nothing, dt stays as it is but is still
      /// re-sorted and rebound.
      /// </summary>
      public void Update_FillGV()
      {
         DataTable dtr = new DataTable();
         Program.ObjInvoiceDL.ReadAll_InvoiceList_GST(ref dtr, ObjInvoiceFilter, GvId);
         if (dtr.Rows.Count > 0)
         {
            // The invoice GvId is expected to be present in dt already, because the first match is
            // taken without checking that one was found.
            DataRow[] drs = dt.Select("IM_Id='" + GvId + "'");
            int ind = dt.Rows.IndexOf(drs[0]);
            dt.Rows.RemoveAt(ind);
            // ImportRow appends at the end of dt, so the sort below moves the refreshed invoice
            // back to its date position.
            dt.ImportRow(dtr.Rows[0]);
         }
         // Forced sorting
         DataView dv = new DataView(dt);
         // The sort is IM_date then IM_InvoiceNo. ToTable builds a new table, and dt is reassigned
         // to it so that the grid and the row-index reads in Set_Color_CalculateTotal use the same
         // sorted order.
         dv.Sort = " IM_date Asc, IM_InvoiceNo Asc";
         dt = dv.ToTable();
         dataGridView1.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.EnableResizing;
         dataGridView1.DataSource = dt;

         Set_Color_CalculateTotal();
      }

      public void DELETE_Function()
      {
         try
         {
            // Deletes invoice GvId in the data layer, then updates the grid without a full reload.
            // It is reached only from btnDelete_Click after the user has confirmed.
            Program.oGlobal.objLog.WriteLog("DeleteId : " + GvId);

            // The delete runs before the grid is changed. If it throws, the catch reports the
            // error and dt and the grid are left as they were.
            Program.ObjInvoiceDL.DeleteInvoice(GvId,false);

            LogMessage = "Record Deleted Successfully.";
            MessageBox.Show(LogMessage, "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
            Program.oGlobal.objLog.WriteLog(LogMessage);

            #region Update The Grid

            // for Forece Sorting
            DataRow[] drs = dt.Select("IM_Id='" + GvId + "'");
            // The deleted invoice's row is removed from the local table, and the remaining rows
            // are re-sorted into a new table.
            int ind = dt.Rows.IndexOf(drs[0]);
            dt.Rows.RemoveAt(ind);

            DataView dv = new DataView(dt);
            dv.Sort = " IM_date Asc, IM_InvoiceNo Asc";
            dt = dv.ToTable();

            dataGridView1.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.EnableResizing;
            dataGridView1.DataSource = dt;
            // GvId is cleared before the recolouring so that Set_Color_CalculateTotal does not
            // search for the deleted id and instead restores the cursor by intRow.
            GvId = 0;

            #endregion

            Set_Color_CalculateTotal();
         }
         catch(Exception ex)
         {
            LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
            MessageBox.Show(LogMessage);
            Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
         }
      }

      /// <summary>
      /// Picks one invoice, checks in turn the grid state and then the data layer, and deletes only
      /// after the user confirms.
      /// </summary>
      private void btnDelete_Click(object sender, EventArgs e)
      {
         try
         {
            Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   Start.");
            int cnt = 0;
            if (Program.oGlobal.CurrentRowFlag == "T")
            {
               // This selection step, including the "exactly one ticked row" rule, the unticking
               // and the totals-row guard, is the same as in btnEdit_Click.
               Get_Selected_Invoices(ref cnt, ref GvId);
               if (cnt > 1 || cnt == 0)
               {
                  MessageBox.Show("Please select one record.", "Information", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                  for (int i = 0; i < dataGridView1.Rows.Count; i++)
                  { dataGridView1[0, i].Value = 0; }
                  dataGridView1.Focus(); dataGridView1.CurrentCell = dataGridView1[0, dataGridView1.CurrentRow.Index];
                  return;
               }
            }
            else
            {
               if (dataGridView1.CurrentRow == null)
               { return; }

               if (!(dataGridView1.Rows.Count - 1 == dataGridView1.CurrentRow.Index))
               {
                  intRow = dataGridView1.CurrentRow.Index;
                  GvId = long.Parse(dataGridView1["IM_Id", intRow].Value.ToString());
               }
               else
               { return; }
            }
            // Invoices from another year, marked LightYellow in column 1, cannot be deleted here.
            if (dataGridView1[1, intRow].Style.BackColor.ToString() == Color.LightYellow.ToString())
            {
               MessageBox.Show("You can not delete this Record.");
               return;
            }

            // A bill with an amount above zero that is flagged "C" (cleared) or "P" (part paid)
            // cannot be deleted unless it is a cash invoice. So credit bills with nothing received
            // ("F"), and cash bills, pass this check.
            if (Convert.ToDouble(dataGridView1["IM_BillAmt", intRow].Value.ToString()) > 0)
            {
               if ((dataGridView1["Flag", intRow].Value.ToString() == "C" || dataGridView1["Flag", intRow].Value.ToString() == "P") && dataGridView1["IM_CashCredit", intRow].Value.ToString() != "Cash")
               {
                  LogMessage = "User can not delete this record";
                  MessageBox.Show(LogMessage, "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                  Program.oGlobal.objLog.WriteLog(LogMessage);
                  return;
               }
            }
            // Invoices with a generated agent commission (AgentCommId above zero) are refused
            // before any data-layer check runs.
            if (Convert.ToInt64(dataGridView1["AgentCommId", intRow].Value.ToString()) > 0)
            {
               LogMessage = "User can not delete this record ... Agent Commission Generated";
               MessageBox.Show(LogMessage, "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
               Program.oGlobal.objLog.WriteLog(LogMessage);
               return;
            }

            // The data-layer checks run in this order: general delete validation, e-invoice
            // generated, then GST invoice. For each one, true means refuse. The first refusal logs
            // its message and ends the handler.
            bool bl = Program.ObjInvoiceDL.Validate_InvoiceDelete(GvId.ToString());
            if (bl)
            {
               LogMessage = "Sorry... This Record Can Not Be Deleted.";
               MessageBox.Show(LogMessage, "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
               Program.oGlobal.objLog.WriteLog(LogMessage);
               return;
            }
            bl = Program.ObjInvoiceDL.Validate_InvoiceDelete_IsgeneratedInvioce(GvId);
            if (bl)
            {
                LogMessage = "User can not delete this record as EInvoice generated " + Environment.NewLine;
                MessageBox.Show(LogMessage, "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                Program.oGlobal.objLog.WriteLog(LogMessage);
                return;
            }

            bl = Program.ObjInvoiceDL.Validate_InvoiceDelete_IsGST(GvId);
            if (bl)
            {
               LogMessage = "Sorry you can not edit or Delete this  Invoice here... " + Environment.NewLine;
               LogMessage += " To edit or Delete this record please go to Invoice --> Invocie List. ";
               MessageBox.Show(LogMessage, "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
               Program.oGlobal.objLog.WriteLog(LogMessage);
               return;
            }
            string InvoiceNo = dataGridView1["IM_StrInvNo", intRow].Value.ToString();

            // Only Yes deletes. No just logs the choice, and closing the box without an answer
            // does neither.
            switch (MessageBox.Show("Are You sure want to delete This Invoice No : " + InvoiceNo + " Record", "Confirmation Delete", MessageBoxButtons.YesNo, MessageBoxIcon.Question))
            {
               case DialogResult.Yes:
                  DELETE_Function();
                  break;
               case DialogResult.No:
                  Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   User selected No to delete the record.");
                  break;
            }
            // GvId is cleared whatever the user chose, so later refreshes do not pick up this
            // invoice by mistake.
            GvId = 0;
            Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   End.");
         }
         catch(Exception ex)
         {
            LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
            MessageBox.Show(LogMessage);
            Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
         }
      }

      #endregion
   }
}
