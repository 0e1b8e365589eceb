/*
 * Keeps an invoice list grid and its bound DataTable dt in step: it flags, colours and totals the
 * rows, refreshes or removes one invoice, guards deletion, collects checked invoices and prints
 * them. State is shared through form members: dt is the grid's data source, GvId holds the invoice
 * being acted on, and intRow holds a grid row index. Set_Color_CalculateTotal must run after each
 * rebind of dt, because btnDelete_Click and Get_Selected_PaidInvoices decide by the Flag cells and
 * cell colours it writes. The last grid row holds column totals, so the loops that flag, check or
 * delete rows leave it out.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Resources;
using Microsoft.VisualBasic;
using ABM_6.Reports.Master;
using System.Reflection;
using System.Data;
using ObbeNix;
using ABM6_Invoice.Defination;
using Weldano;
using ClassLibrary1;
using Point = System.Drawing.Point;
using FormBorderStyle = System.Windows.Forms.FormBorderStyle;
using MessageBox = System.Windows.Forms.MessageBox;
using System.Linq;
using SyncModels;
using System.Drawing;
namespace ABM_6.Forms.GInvoice
{
    /// <summary>
    /// documented class frmGInvoiceList
    /// </summary>
    public partial class frmGInvoiceList : Form
    {
        /// <summary>
        /// documented method Set_Color_CalculateTotal
        /// </summary>
        public void Set_Color_CalculateTotal()
        {
            // Colours each invoice row by payment state, sets the Flag value (C, P or F) and
            // overdue days, then writes column sums into the last grid row. A row whose colouring
            // fails is logged and still gets its year marking; any other exception is logged.
            try
            {
                // Stops one short of the row count, so the last grid row, which gets the sums
                // below, is never flagged or coloured. This loop variable hides the form-level
                // intRow, which is read again after the loop.
                for (int intRow = 0; intRow < dataGridView1.Rows.Count-1; intRow++)
                {
                    if (dataGridView1.Rows.Count - 1 != intRow)
                    {
                            try
                            {
                            if (Convert.ToDouble(dataGridView1["PendingAmt", intRow].Value.ToString()) != 0)
                            {
                                // Age of the invoice in whole days, from IM_Date to now. An
                                // invoice dated 40 days ago gives diff1.Days = 40.
                                TimeSpan diff1 = DateTime.Now - Convert.ToDateTime(dataGridView1["IM_Date", intRow].Value.ToString());
                                int DueDays = 0;
                                // With payment days on, only days past the invoice's own term
                                // count. Age 40 with IM_PymtDays 30 gives 10; age 25 with a 30-day
                                // term gives 0, because the age is not greater. With payment days
                                // off, the full 40 is shown.
                                if (chkWithPymtDays.Checked)
                                {
                                    if (diff1.Days > int.Parse(dataGridView1["IM_PymtDays", intRow].Value.ToString()))
                                    {
                                        DueDays = diff1.Days - int.Parse(dataGridView1["IM_PymtDays", intRow].Value.ToString());
                                    }
                                }
                                else
                                {
                                    DueDays = diff1.Days;
                                }
                                dataGridView1["DueDays", intRow].Value = DueDays.ToString();                          
                            }
                            // The branches are tried in order and the first match sets the row
                            // colour and Flag. Nothing pending gives C, a cash sale gives C, any
                            // sales return or receipt gives P, and anything else gives F. Example:
                            // a credit invoice with PendingAmt 500, SRAmt 0 and RcvdAmount 200
                            // falls through to the receipt test and gets P.
                            if (Convert.ToDouble(dataGridView1["PendingAmt", intRow].Value.ToString()) <= 0)
                            {
                                // Green with Flag C means settled. btnDelete_Click refuses C and P
                                // credit invoices, and Get_Selected_PaidInvoices treats C as paid.
                                dataGridView1.Rows[intRow].DefaultCellStyle.BackColor = Color.LightGreen;
                                dataGridView1["Flag", intRow].Value = "C";
                            }
                            else if (dataGridView1["IM_CashCredit", intRow].Value.ToString() == "Cash")
                            {
                                dataGridView1.Rows[intRow].DefaultCellStyle.BackColor = Color.LightGreen;
                                dataGridView1["Flag", intRow].Value = "C";
                            }
                            else if (Convert.ToDouble(dataGridView1["SRAmt", intRow].Value.ToString()) > 0)
                            {
                                dataGridView1.Rows[intRow].DefaultCellStyle.BackColor = Color.LightBlue;
                                dataGridView1["Flag", intRow].Value = "P";
                            }
                            else if (Convert.ToDouble(dataGridView1["RcvdAmount", intRow].Value.ToString()) > 0)
                            {
                                dataGridView1.Rows[intRow].DefaultCellStyle.BackColor = Color.LightBlue;
                                dataGridView1["Flag", intRow].Value = "P";
                            }
                            else if (Convert.ToDouble(dataGridView1["SRAmt", intRow].Value.ToString()) > 0)
                            {
                                dataGridView1.Rows[intRow].DefaultCellStyle.BackColor = Color.LightBlue;
                                dataGridView1["Flag", intRow].Value = "P";
                            }
                            else
                            {
                                // Pink with Flag F is what remains: a credit invoice with pending
                                // money, no receipt and no return.
                                dataGridView1.Rows[intRow].DefaultCellStyle.BackColor = Color.LightPink;
                                dataGridView1["Flag", intRow].Value = "F";
                            }
                            // Runs after the chain, so T in IM_RMClear overrides the flag and
                            // colour chosen above. Such a row becomes C with sea green even while
                            // money is pending.
                            if (dataGridView1["IM_RMClear", intRow].Value.ToString() == "T")
                            {
                                dataGridView1.Rows[intRow].DefaultCellStyle.BackColor = Color.LightSeaGreen;
                                dataGridView1["Flag", intRow].Value = "C";
                            }
                            // This check is separate from the flag. Rows with a return amount get
                            // dark blue, white-text styles on cells 0 to 7, and a cell's own style
                            // takes precedence over the row's default style.
                            if (Convert.ToDouble(dataGridView1["SRAmt", intRow].Value.ToString()) > 0)
                            {
                                dataGridView1.Rows[intRow].Cells[0].Style.BackColor = Color.DarkBlue;
                                dataGridView1.Rows[intRow].Cells[1].Style.BackColor = Color.DarkBlue;
                                dataGridView1.Rows[intRow].Cells[2].Style.BackColor = Color.DarkBlue;
                                dataGridView1.Rows[intRow].Cells[3].Style.BackColor = Color.DarkBlue;
                                dataGridView1.Rows[intRow].Cells[4].Style.BackColor = Color.DarkBlue;
                                dataGridView1.Rows[intRow].Cells[5].Style.BackColor = Color.DarkBlue;
                                dataGridView1.Rows[intRow].Cells[6].Style.BackColor = Color.DarkBlue;
                                dataGridView1.Rows[intRow].Cells[7].Style.BackColor = Color.DarkBlue;

                                dataGridView1.Rows[intRow].Cells[0].Style.ForeColor = Color.White;
                                dataGridView1.Rows[intRow].Cells[1].Style.ForeColor = Color.White;
                                dataGridView1.Rows[intRow].Cells[2].Style.ForeColor = Color.White;
                                dataGridView1.Rows[intRow].Cells[3].Style.ForeColor = Color.White;
                                dataGridView1.Rows[intRow].Cells[4].Style.ForeColor = Color.White;
                                dataGridView1.Rows[intRow].Cells[5].Style.ForeColor = Color.White;
                                dataGridView1.Rows[intRow].Cells[6].Style.ForeColor = Color.White;
                                dataGridView1.Rows[intRow].Cells[7].Style.ForeColor = Color.White;
                            }

                            // Marks rows that already have agent commission.
                            // Get_Selected_PaidInvoices reads this YellowGreen back colour to
                            // report such rows.
                            if (Convert.ToInt64(dataGridView1["AgentCommId", intRow].Value.ToString()) > 0)
                            {
                                dataGridView1["AgentName", intRow].Style.BackColor = Color.YellowGreen;
                            }
                            }
                            catch (Exception ex)
                            {
                                // The failure is logged with its row index and the loop moves on,
                                // so one bad row does not stop the rest from being coloured.
                                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :  Row " + intRow + " : " + ex.Message + " Source : " + ex.Source;
                                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                            }

                            // Sits outside the per-row try, so the year marking runs even when
                            // colouring failed. An exception here, such as a null IM_Year, goes to
                            // the outer catch and ends the loop and every sum after it. Cell 1's
                            // LightYellow is what btnDelete_Click checks to refuse deleting an
                            // invoice from another year.
                            if (dataGridView1["IM_Year", intRow].Value.ToString() !=  Program.CurrentYear)
                            {
                                // Runs after the return colouring, so in a non-current-year row
                                // cells 0 to 3 end up light yellow with black text, even where
                                // they were just set to dark blue.
                                dataGridView1[0, intRow].Style.BackColor = Color.LightYellow;
                                dataGridView1[1, intRow].Style.BackColor = Color.LightYellow;
                                dataGridView1[2, intRow].Style.BackColor = Color.LightYellow;
                                dataGridView1[3, intRow].Style.BackColor = Color.LightYellow;

                                dataGridView1.Rows[intRow].Cells[0].Style.ForeColor = Color.Black;
                                dataGridView1.Rows[intRow].Cells[1].Style.ForeColor = Color.Black;
                                dataGridView1.Rows[intRow].Cells[2].Style.ForeColor = Color.Black;
                                dataGridView1.Rows[intRow].Cells[3].Style.ForeColor = Color.Black;

                            }

                    }
                }

                // Sums come from dt, not from the grid cells. DataTable.Compute gives DBNull for
                // an empty table or an all-null column. Its ToString is empty, so the inner test
                // leaves the total cell unchanged. Each sum is computed up to three times.
                if (dt.Compute("Sum(IM_GTotalAmt01)", "") != null)
                {
                    if (dt.Compute("Sum(IM_GTotalAmt01)", "").ToString() != "")
                    {
                        // The last grid row is the target for every sum here, so it must exist. A
                        // column missing from dt makes Compute throw, which skips all the sums
                        // after it.
                        dataGridView1["IM_GTotalAmt01", dataGridView1.Rows.Count - 1].Value = dt.Compute("Sum(IM_GTotalAmt01)", "");
                    }
                }
                if (dt.Compute("Sum(IM_GDiscAmt)", "") != null)
                {
                    if (dt.Compute("Sum(IM_GDiscAmt)", "").ToString() != "")
                    {
                        dataGridView1["IM_GDiscAmt", dataGridView1.Rows.Count - 1].Value = dt.Compute("Sum(IM_GDiscAmt)", "");
                    }
                }



                if (dt.Compute("Sum(IM_GTaxable)", "") != null)
                {
                    if (dt.Compute("Sum(IM_GTaxable)", "").ToString() != "")
                    {
                        dataGridView1["IM_GTaxable", dataGridView1.Rows.Count - 1].Value = dt.Compute("Sum(IM_GTaxable)", "");
                    }
                }


                if (dt.Compute("Sum(IM_GCGST)", "") != null)
                {
                    if (dt.Compute("Sum(IM_GCGST)", "").ToString() != "")
                    {
                        dataGridView1["IM_GCGST", dataGridView1.Rows.Count - 1].Value = dt.Compute("Sum(IM_GCGST)", "");
                    }
                }
                if (dt.Compute("Sum(IM_GSGST)", "") != null)
                {
                    if (dt.Compute("Sum(IM_GSGST)", "").ToString() != "")
                    {
                        dataGridView1["IM_GSGST", dataGridView1.Rows.Count - 1].Value = dt.Compute("Sum(IM_GSGST)", "");
                    }
                }
                if (dt.Compute("Sum(IM_GIGST)", "") != null)
                {
                    if (dt.Compute("Sum(IM_GIGST)", "").ToString() != "")
                    {
                        dataGridView1["IM_GIGST", dataGridView1.Rows.Count - 1].Value = dt.Compute("Sum(IM_GIGST)", "");
                    }
                }
                if (dt.Compute("Sum(IM_GST)", "") != null)
                {
                    if (dt.Compute("Sum(IM_GST)", "").ToString() != "")
                    {
                        dataGridView1["IM_GST", dataGridView1.Rows.Count - 1].Value = dt.Compute("Sum(IM_GST)", "");
                    }
                }

                // TcsAmt, Pcs, IM_PCS and IM_MTRS are also tested against the grid's columns
                // before writing. The check runs only after Compute, so it helps only when dt has
                // the column and the grid does not.
                if (dt.Compute("Sum(TcsAmt)", "") != null)
                {
                    if (dt.Compute("Sum(TcsAmt)", "").ToString() != "")
                    {
                        if (dataGridView1.Columns.Contains("TcsAmt"))
                        {
                            dataGridView1["TcsAmt", dataGridView1.Rows.Count - 1].Value = dt.Compute("Sum(TcsAmt)", "");
                        }
                    }
                }

               
                
                if (dt.Compute("Sum(IM_BillAmt)", "") != null)
                {
                    if (dt.Compute("Sum(IM_BillAmt)", "").ToString() != "")
                    {
                        dataGridView1["IM_BillAmt", dataGridView1.Rows.Count - 1].Value = dt.Compute("Sum(IM_BillAmt)", "");
                    }
                }
                if (dt.Compute("Sum(RcvdAmount)", "") != null)
                {
                    if (dt.Compute("Sum(RcvdAmount)", "").ToString() != "")
                    {
                        dataGridView1["RcvdAmount", dataGridView1.Rows.Count - 1].Value = dt.Compute("Sum(RcvdAmount)", "");
                    }
                }
                if (dt.Compute("Sum(PendingAmt)", "") != null)
                {
                    if (dt.Compute("Sum(PendingAmt)", "").ToString() != "")
                    {
                        dataGridView1["PendingAmt", dataGridView1.Rows.Count - 1].Value = dt.Compute("Sum(PendingAmt)", "");
                    }
                }
                if (dt.Compute("Sum(SRAmt)", "") != null)
                {
                    if (dt.Compute("Sum(SRAmt)", "").ToString() != "")
                    {
                        dataGridView1["SRAmt", dataGridView1.Rows.Count - 1].Value = dt.Compute("Sum(SRAmt)", "");
                    }
                }
                if (dt.Compute("Sum(Pcs)", "") != null)
                {
                    if (dt.Compute("Sum(Pcs)", "").ToString() != "")
                    {
                        if (dataGridView1.Columns.Contains("Pcs"))
                        {
                            dataGridView1["Pcs", dataGridView1.Rows.Count - 1].Value = dt.Compute("Sum(Pcs)", "");
                        }
                    }
                }
                if (dt.Compute("Sum(IM_PCS)", "") != null)
                {
                    if (dt.Compute("Sum(IM_PCS)", "").ToString() != "")
                    {
                        if (dataGridView1.Columns.Contains("IM_PCS"))
                        {
                            dataGridView1["IM_PCS", dataGridView1.Rows.Count - 1].Value = dt.Compute("Sum(IM_PCS)", "");
                        }
                    }
                }
                if (dt.Compute("Sum(IM_MTRS)", "") != null)
                {
                    if (dt.Compute("Sum(IM_MTRS)", "").ToString() != "")
                    {
                        if (dataGridView1.Columns.Contains("IM_MTRS"))
                        {
                            dataGridView1["IM_MTRS", dataGridView1.Rows.Count - 1].Value = dt.Compute("Sum(IM_MTRS)", "");
                        }
                    }
                }
                if (dt.Compute("Sum(IM_CommAMt)", "") != null)
                {
                    if (dt.Compute("Sum(IM_CommAMt)", "").ToString() != "")
                    {
                        dataGridView1["IM_CommAMt", dataGridView1.Rows.Count - 1].Value = dt.Compute("Sum(IM_CommAMt)", "");
                    }
                }
                if (dt.Compute("Sum(FPending)", "") != null)
                {
                    if (dt.Compute("Sum(FPending)", "").ToString() != "")
                    {
                        dataGridView1["FPending", dataGridView1.Rows.Count - 1].Value = dt.Compute("Sum(FPending)", "");
                    }
                }

                dataGridView1.Focus();

               
                // The totals row takes program-wide colours, set apart from the status colours of
                // the data rows.
                dataGridView1.Rows[dataGridView1.Rows.Count - 1].DefaultCellStyle.BackColor = Program.GridViewLastRorBackColor;
                dataGridView1.Rows[dataGridView1.Rows.Count - 1].DefaultCellStyle.ForeColor = Program.GridViewLastRorForeColor;

                // This is the form-level intRow, not the loop variable. When GvId is set, the
                // cursor goes to that invoice's position in dt. This relies on the grid showing
                // dt's rows in the same order. An id not found in dt leaves Invoicedr empty, and
                // indexing it throws to the outer catch.
                if (intRow >= 0)
                {
                    if (GvId>0)
                    {
                       DataRow[] Invoicedr= dt.Select("IM_Id = " + GvId.ToString() +"");
                        intRow = dt.Rows.IndexOf(Invoicedr[0]);
                        dataGridView1.CurrentCell = dataGridView1["IM_Date", intRow];
                    }
                    else
                    {
                        // Without a GvId, the cursor goes to the stored row and intRow is reset to
                        // -1. Later calls then skip repositioning until something sets intRow
                        // again.
                        dataGridView1.CurrentCell = dataGridView1["IM_Date", intRow];
                        intRow= -1;
                    }

                }

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }

        /// <summary>
        /// documented method Update_FillGV
        /// </summary>
        public void Update_FillGV()
        {
            // Reloads only the invoice in GvId, under the current filter, instead of refetching
            // the whole list.
            DataTable dtInvoice=new DataTable();
            Program.ObjInvoiceDL.ReadAll_InvoiceList_GST(ref dtInvoice, ObjInvoiceFilter, GvId);
            // When the reload returns no row, dt is left as it is, but it is still re-sorted,
            // rebound and recoloured.
            if (dtInvoice.Rows.Count > 0)
            {
                // There is no try here, so an id missing from dt makes drr[0] throw, and the
                // exception goes to the caller.
                DataRow[] drr = dt.Select("IM_Id='"+GvId+"'");
                int intRow = dt.Rows.IndexOf(drr[0]);
                dt.Rows.RemoveAt(intRow);
                // ImportRow appends the fresh copy at the end of dt, and the sort below moves it
                // back into date order.
                dt.ImportRow(dtInvoice.Rows[0]);
            }
            DataView dv = new DataView(dt);
            // Sorts by date, then invoice number. ToTable builds a new table that replaces dt, so
            // the grid rows and dt rows share the sorted order that Set_Color_CalculateTotal
            // relies on.
            dv.Sort = " IM_date Asc, IM_InvoiceNo Asc";
            dt = dv.ToTable();
            dataGridView1.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.EnableResizing;
            dataGridView1.DataSource = dt ;
            // Must follow the rebind, because the flags, colours and totals live in the newly
            // built grid rows.
            Set_Color_CalculateTotal();
        }

        /// <summary>
        /// documented method DELETE_Function
        /// </summary>
        public void DELETE_Function()
        {
            try
            {

                // Works on whatever invoice GvId holds, so the caller has to set GvId first.
                Program.oGlobal.objLog.WriteLog( "DeleteId : " + GvId );
                Program.ObjInvoiceDL.DeleteInvoice(GvId,false);
                LogMessage = "Record Deleted Successfully.";
                MessageBox.Show(LogMessage, "Information", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                Program.oGlobal.objLog.WriteLog(LogMessage);
                // After the database delete, the row is dropped from dt in memory instead of
                // reloading the list.
                DataRow[] drr = dt.Select("IM_Id='" +GvId + "'");
                int intRow = dt.Rows.IndexOf(drr[0]);
                dt.Rows.RemoveAt(intRow);
                DataView dv = new DataView(dt);
                dv.Sort = " IM_date Asc, IM_InvoiceNo Asc";
                dt = dv.ToTable();
                dataGridView1.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.EnableResizing;
                dataGridView1.DataSource = dt;
                // GvId is cleared before recolouring. Otherwise Set_Color_CalculateTotal would
                // look up the deleted id in dt, find nothing and throw on the empty match.
                GvId = 0;
                Set_Color_CalculateTotal();
            }
            catch (Exception ex)
            {
                // A failure after the database delete but before the rebind leaves the deleted row
                // still showing in the grid.
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);

            }
        }




        /// <summary>
        /// documented method btnDelete_Click
        /// </summary>
        /// <param name="sender">param of type object </param>
        /// <param name="e">param of type EventArgs </param>
        private void btnDelete_Click(object sender, EventArgs e)
        {
            
            try
            {
            	Program.oGlobal.objLog.WriteLog(this.Name+" ~  "+MethodInfo.GetCurrentMethod().Name+"() ~   Start.");  
                // The checks below read the colours and Flag cells of the rows as the grid now
                // holds them: under Mono the grid builds its rows again once the list is shown in
                // the main window, without them, so they are worked out again first (as after a sort).
                Set_Color_CalculateTotal();
                // Receives how many checked, visible rows Get_Selected_Invoices found. GvId
                // receives the chosen invoice id.
                int SelectedRow=0;
                // With the CurrentRowFlag setting at T, the invoice is chosen by checkbox, and
                // exactly one must be checked.
                if(Program.oGlobal.CurrentRowFlag=="T")
                {
                 Get_Selected_Invoices(ref SelectedRow,ref GvId);
                    if(SelectedRow>1 || SelectedRow==0)
                    {
                        MessageBox.Show("Please select one record.","Information", MessageBoxButtons.OK, MessageBoxIcon.Warning);
						// Before leaving, clears column 0 in every row, the totals row included,
						// so the next try starts with nothing checked.
						for (int i = 0; i < dataGridView1.Rows.Count; i++)
                        {
                            dataGridView1[0, i].Value = 0;
                        }
						dataGridView1.Focus();
			            if (dataGridView1.CurrentRow != null) dataGridView1.CurrentCell = dataGridView1[0, dataGridView1.CurrentRow.Index];
                        return;
                    }
                }
                else
                {

                    // Otherwise the current row is used. The totals row and an empty grid both end
                    // the click here, without any message.
                    if (dataGridView1.CurrentRow == null) { return; }
                    if (dataGridView1.Rows.Count - 1 != dataGridView1.CurrentRow.Index)
                    {
                        intRow = dataGridView1.CurrentRow.Index;
                        GvId = Int64.Parse(dataGridView1["IM_Id", intRow].Value.ToString());                       
                    }
                    else
                    {
                        return;
                    }
                }
               

                // Colours are compared by their text form. LightYellow on cell 1 is set only for
                // rows whose IM_Year differs from the current year.
                if (dataGridView1[1, intRow].Style.BackColor.ToString() == Color.LightYellow.ToString())
                {
                    MessageBox.Show("You can not delete this Record.");
                    return;
                }
                // Applies only to invoices with a positive bill amount. Among those, a credit
                // invoice flagged C or P cannot be deleted. Example: a credit bill of 1000 with
                // 200 received is P and is refused, while a cash bill flagged C goes on to the
                // next checks.
                if (Convert.ToDouble(dataGridView1["IM_BillAmt", intRow].Value.ToString()) > 0) //For Sales Return Bill Amt=0
                {

                    if ((dataGridView1["Flag", intRow].Value.ToString() == "C" || dataGridView1["Flag", intRow].Value.ToString() == "P") && dataGridView1["IM_CashCredit", intRow].Value.ToString() != "Cash")
                    {
                        LogMessage = "User can not delete this record";
                        MessageBox.Show(LogMessage, "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        Program.oGlobal.objLog.WriteLog(LogMessage);
                        return;
                    }
                }
  				// Any generated agent commission blocks the delete, whatever the bill amount or
  				// flag.
  				if (Convert.ToInt64(dataGridView1["AgentCommId", intRow].Value.ToString()) > 0)
                {
                    LogMessage = "User can not delete this record ... Agent Commission Generated";
                        MessageBox.Show(LogMessage, "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        Program.oGlobal.objLog.WriteLog(LogMessage);
                        return;
                }
                // A true result from the data layer means the invoice is blocked, not that it is
                // valid.
                bool Result = Program.ObjInvoiceDL.Validate_InvoiceDelete(GvId.ToString());
                if (Result)
                {
                    LogMessage = "Sorry... This Record Can Not Be Deleted.";
                    MessageBox.Show(LogMessage, "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    Program.oGlobal.objLog.WriteLog(LogMessage);
                    return;
                }

                // A second block: the message sends the user to another invoice list to change or
                // delete this invoice.
                Result = Program.ObjInvoiceDL.Validate_InvoiceDelete_IsGST(GvId);
                if (Result)
                {

                    LogMessage = "Sorry you can not edit or Delete this  Invoice here... " + Environment.NewLine;
                    LogMessage = LogMessage + " To edit or Delete this record please go to Invoice --> Invocie List. ";
                    MessageBox.Show(LogMessage, "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    Program.oGlobal.objLog.WriteLog(LogMessage);
                    return;
                }



                  string    InvoiceNo = dataGridView1["IM_StrInvNo", intRow].Value.ToString();
                // A YesNo box returns only Yes or No. Yes runs DELETE_Function, which deletes the
                // invoice, rebinds the grid and clears GvId itself.
                switch (MessageBox.Show("Are You sure want to delete This Invoice No : " + InvoiceNo + " Record", "Confirmation Delete", MessageBoxButtons.YesNo, MessageBoxIcon.Question))
                {
                    case DialogResult.Yes:
                       DELETE_Function();
                        break;

                    case DialogResult.No:
                        {
                            Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "() ~   User selected No to delete the record.");        
                            break;

                        }
                }
                    // Clearing GvId here also covers the No answer, so a stale id is not carried
                    // into the next action.
                    GvId = 0;
                    Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "() ~   End.");  
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);

            }
        }




        /// <summary>
        /// documented method Read_InvoiceData_ToPrint
        /// </summary>
        /// <param name="PrintFlag">param of type string </param>
        public void Read_InvoiceData_ToPrint(string PrintFlag)
        {
            try
            {
                // Includes the totals row. Its checkbox is set only by paths that clear every row,
                // such as the cleanup in btnDelete_Click.
                int Rows = dataGridView1.Rows.Count;
                string optinvtype = "";
                string ReportFName = "";

                List<long> SelInvIDs = new List<long>();
                DataGridViewRow dr = new DataGridViewRow();
                // With no current row, dr is null and reading Index throws to the catch, before
                // any checked row is looked at.
                dr = dataGridView1.CurrentRow;
                intRow = dr.Index;
                for (int SelectedRow = 0; SelectedRow < Rows; SelectedRow++)
                {
                    // Column 0 holds the checkbox. Convert.ToBoolean treats the 1 and 0 written by
                    // chkSelectAll_Click as true and false.
                    if (Convert.ToBoolean(dataGridView1[0, SelectedRow].Value) == true)
                    {
                        // One checked row with a null or "reference" value in column 5 stops the
                        // whole print, even when other checked rows are fine.
                        if (dataGridView1[5, SelectedRow].Value != null && dataGridView1[5, SelectedRow].Value.ToString() != "reference")
                        {
                            SelInvIDs.Add(Int64.Parse(dataGridView1["IM_Id", SelectedRow].Value.ToString()));
                        }
                        else
                        {
                            MessageBox.Show("You Can not Print This Record", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            return;
                        }
                    }
                }
                if (SelInvIDs.Count == 0)
                {
                    MessageBox.Show("Please select one record.", "Information", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                int Sel_Invoice_Recs = SelInvIDs.Count;

                //delete the records if exists        
                int intResult = Program.ObjInvoiceDL.Delete_rpt_invoice(0);
                ABM6_Invoice.Defination.Invoice oI = new ABM6_Invoice.Defination.Invoice();
                char cAddress = 'T';
                // Reads the invoice-type option from the company INI file. The default is empty,
                // so only an explicit T brings up the type dialog.
                optinvtype = INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesGInvoiceList", "InvTypeOption", "");
                if (PrintFlag == "Invoice")
                {
                    if (optinvtype.ToString() == "T")
                    {
                        Forms.Invoice.frmInvoiceType fInvType = new Forms.Invoice.frmInvoiceType();
                        fInvType.ShowDialog();
                        // The dialog returns its choice through Program.oGlobal, not as a result
                        // value, and the copy and report name are read back from there.
                        Originaldup = Program.oGlobal.InvoiceType;
                        ReportFName = Program.oGlobal.ReportName;
                        // nothing to print when the type window was closed without choosing a type or report
                        if (Originaldup == "" && ReportFName == "")
                        {
                            return;
                        }
                    }
                    else { }
                }
                else
                {
                    // Every print flag except Invoice prints as Original. For Invoice with the
                    // option not set to T, Originaldup keeps whatever value it had before.
                    Originaldup = "Original";
                }

                for (int SelectedRow = 0; SelectedRow < Sel_Invoice_Recs; SelectedRow++)
                {

                    long Invoice_Id = Convert.ToInt64(SelInvIDs[SelectedRow].ToString());
                    // Each checked id is read in full from the data layer and handed to a print
                    // call, one invoice at a time. The intResult value from each call is
                    // overwritten by the next.
                    oI = Program.ObjInvoiceDL.Read_InvoiceNew(Invoice_Id);
                    if (PrintFlag == "Challan" || PrintFlag == "Packing Slip")
                    {
                        if (chkwithRate.Checked == false)
                        {
                              // Challan and packing slip prints without rates set this remark to
                              // "False" on the in-memory invoice before it is passed on.
                              oI.Remarks3__IM_Remarks3 = "False";
                        }

                    }
                    // Recomputed for each invoice from the checkbox, so the starting value T never
                    // reaches the print calls.
                    if (ChkWithAddress.Checked == true)
                    {
                        cAddress = 'Y';
                    }
                    else
                    {
                        cAddress = 'N';
                    }

                    // The invoice list layout goes through its own data-layer call. Every other
                    // flag uses the general Print call.
                    if (PrintFlag == "InvoiceList")
                    {
                        intResult = Program.ObjInvoiceDL.Print_InvoiceList(oI, Originaldup, cAddress, PrintFlag);
                    }
                    else
                    {
                            intResult = Program.ObjInvoiceDL.Print(oI, Originaldup, cAddress,PrintFlag);
                    }
                }
                if (Sel_Invoice_Recs == 0)
                {
                    MessageBox.Show("Please Select Any Invoice To Print ", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                if (Sel_Invoice_Recs != 0)
                {
                    rptViewerCustomer oReport = new rptViewerCustomer();
                    // Challan and Packing Slip share ChallanNew.rpt. Any other flag uses the name
                    // picked in the invoice-type dialog, which is empty when that dialog was not
                    // shown.
                    if (PrintFlag == "Challan")
                    {
                        oReport.ReportName = "ChallanNew.rpt";
                        ReportFName = "ChallanNew.rpt";
                    }
                    else if (PrintFlag == "Transport")
                    {
                        oReport.ReportName = "Transport.rpt";
                        ReportFName = "Transport.rpt";
                    }
                    else if (PrintFlag == "InvoiceList")
                    {
                        oReport.ReportName = "InvoiceList.rpt";
                        ReportFName = "InvoiceList.rpt";
                    }
                    else if (PrintFlag == "Packing Slip")
                    {
                        oReport.ReportName = "ChallanNew.rpt";
                        ReportFName = "ChallanNew.rpt";
                    }
                    else
                    {
                        oReport.ReportName = ReportFName.ToString();
                    }
                    oReport.ReportPath = Program.oGlobal.RptPath;
                    // The report is given three parameters. Only item[0] is filled, with the
                    // machine id.
                    oReport.ParameterFieldCount = 3;
                    string[] item = new string[10];
                    item[0] = Program.oGlobal.MacId.ToString();
                    // With preview off, the report goes straight to the printer. With preview on,
                    // it opens in the viewer.
                    if (chkPrintPreview.Checked == false)
                    {
                        rptViewerCustomer.MyDirect_PrintToPrinter(ReportFName, Program.oGlobal.RptPath, 3, item);
                    }
                    else if (chkPrintPreview.Checked == true)
                    {
                        oReport.item[0] = Program.oGlobal.MacId.ToString();
                        oReport.Show();
                    }
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);

            }
        }



        /// <summary>
        /// documented method Get_Selected_Invoices
        /// </summary>
        /// <param name="intSelRecs">param of type int </param>
        /// <returns>string</returns>
        public string Get_Selected_Invoices(ref int intSelRecs)
        {
            try
            {
                // Scans every grid row, and hidden rows are skipped even when checked. Example:
                // checked visible rows with ids 12 and 15 give "12,15" with intSelRecs 2.
                int Rows = dataGridView1.Rows.Count;
                string strLastInvoices = "";
                // The count is reset at entry, so it covers only this scan.
                intSelRecs = 0;
                for (int SelectedRow = 0; SelectedRow < Rows; SelectedRow++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, SelectedRow].Value) == true)
                    {
                        long InvoiceID = 0;
                        if (dataGridView1.Rows[SelectedRow].Visible == true)
                        {
                            InvoiceID = Int64.Parse(dataGridView1["IM_Id", SelectedRow].Value.ToString());
                            strLastInvoices = strLastInvoices + InvoiceID.ToString() + ",";
                            intSelRecs = intSelRecs + 1;
                        }
                    }
                }
                if (intSelRecs > 0)
                {
                    // Removes the trailing comma that each id added, which is safe only because at
                    // least one id was appended.
                    strLastInvoices = strLastInvoices.Substring(0, strLastInvoices.Length - 1);
                }
                else
                {
                    strLastInvoices = "";
                }
                return strLastInvoices;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                // On error the caller gets null rather than an empty string, and intSelRecs holds
                // the rows counted before the failure.
                return null;
            }
        }


        /// <summary>
        /// documented method Get_Selected_PaidInvoices
        /// </summary>
        /// <param name="intSelRecs">param of type int </param>
        /// <param name="Result">param of type ref bool </param>
        /// <returns>string</returns>
        public string Get_Selected_PaidInvoices(ref int intSelRecs,ref bool Result)
        {
            try
            {
                int Rows = dataGridView1.Rows.Count;
                string strLastInvoices = "";
                intSelRecs = 0;
                for (int SelectedRow = 0; SelectedRow < Rows; SelectedRow++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, SelectedRow].Value) == true)
                    {
                        long InvoiceID = 0;
                        if (dataGridView1.Rows[SelectedRow].Visible == true)
                        {
                            // Result is set true when any checked row is not flagged C, or has
                            // agent commission (shown by the YellowGreen AgentName cell). Result
                            // is never set back to false here, so the caller must pass false in.
                            // The row's id is collected either way.
                            if (dataGridView1["Flag", SelectedRow].Value.ToString() != "C" || dataGridView1["AgentName", SelectedRow].Style.BackColor==Color.YellowGreen)
                            {
                                Result = true;
                            }
                            InvoiceID = Int64.Parse(dataGridView1["IM_Id", SelectedRow].Value.ToString());
                            strLastInvoices = strLastInvoices + InvoiceID.ToString() + ",";
                            intSelRecs = intSelRecs + 1;
                        }
                    }
                }
                if (intSelRecs > 0)
                {
                    strLastInvoices = strLastInvoices.Substring(0, strLastInvoices.Length - 1);
                }
                else
                {
                    strLastInvoices = "";
                }
                return strLastInvoices;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                return null;
            }
        }




        /// <summary>
        /// documented method btnFilter_Click
        /// </summary>
        /// <param name="sender">param of type object </param>
        /// <param name="e">param of type EventArgs </param>
        private void btnFilter_Click(object sender, EventArgs e)
        {
            try
            {
                // Reloads the whole grid with the current filter values.
                Fill_InviceGridView();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);

            }
        }


        /// <summary>
        /// documented method Fill_ComboUser
        /// </summary>
        public void Fill_ComboUser()
        {
            try
            {
                CmbUser.Items.Clear();
                // The "User" entry with id 0 is added first, as a placeholder shown before any
                // real user is picked.
                CmbUser.Items.Add(new AmisysItem("User",0));
                if (Program.lstUser.Count > 0)
                { 
                    for (int i = 0; i < Program.lstUser.Count; i++)
                    {
                        // Each user shows its name and carries its id, in the order of
                        // Program.lstUser.
                        CmbUser.Items.Add(new AmisysItem(Program.lstUser[i].User__UM_User.ToString(),Program.lstUser[i].ID__UM_Id));
                    }
                }
                // Shows the placeholder, so no real user is selected after a refill.
                CmbUser.Text = CmbUser.Items[0].ToString();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// documented method gbMain_Enter
        /// </summary>
        /// <param name="sender">param of type object </param>
        /// <param name="e">param of type EventArgs </param>
        private void gbMain_Enter(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// documented method cmbSearch_TextChanged
        /// </summary>
        /// <param name="sender">param of type object </param>
        /// <param name="e">param of type EventArgs </param>
        private void cmbSearch_TextChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// documented method cmbFilter_SelectedIndexChanged
        /// </summary>
        /// <param name="sender">param of type object </param>
        /// <param name="e">param of type EventArgs </param>
        private void cmbFilter_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // Changing the filter type clears the earlier pick in the list, so an old id is
                // not used under the new filter.
                alstFilter.SelId = 0;
                alstFilter.SelText = "";

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);

            }
        }

        /// <summary>
        /// documented method pnlFilter_Paint
        /// </summary>
        /// <param name="sender">param of type object </param>
        /// <param name="e">param of type PaintEventArgs </param>
        private void pnlFilter_Paint(object sender, PaintEventArgs e)
        {


        }

        /// <summary>
        /// documented method alstFilter_ShowList
        /// </summary>
        private void alstFilter_ShowList()
        {
            try
            {
                // Places the list at a fixed offset from the gbWork group box, so it tracks where
                // that box sits.
                alstFilter.X_Axis = gbWork.Location.X + 430;
                alstFilter.Y_Axis = gbWork.Location.Y + 96;
                alstFilter.objCmp = Program.MyCmp2;
                alstFilter.strSectionName = "UserAccountList12";

                // The group whose accounts the list shows follows the filter type. Any other
                // filter text leaves GrpNo as it was.
                if (cmbFilter.Text.ToString() == "Customer")
                {
                    alstFilter.GrpNo = Program.oGlobal.GrpCustomer.ToString();
                }
                else if (cmbFilter.Text.ToString() == "Agent")
                {
                    alstFilter.GrpNo = Program.oGlobal.GrpAgent.ToString();
                }
                else if (cmbFilter.Text.ToString() == "Haste")
                {
                    alstFilter.GrpNo = Program.oGlobal.GrpHaste.ToString();
                }

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);

            }
        }

        /// <summary>
        /// documented method alstFilter_SelIndexChanged
        /// </summary>
        private void alstFilter_SelIndexChanged()
        {
            try
            {
                // Each new pick in the list refills the grid straight away.
                Fill_InviceGridView();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);

            }
        }

        /// <summary>
        /// documented method chkSelectAll_Click
        /// </summary>
        /// <param name="sender">param of type object </param>
        /// <param name="e">param of type EventArgs </param>
        private void chkSelectAll_Click(object sender, EventArgs e)
        {
            try
            {


                // Writes 1 or 0 into the checkbox column of every row except the last, so the
                // totals row is never checked.
                if (chkSelectAll.Checked == true)
                {
                    int Rows = dataGridView1.Rows.Count;
                    for (int SelectedRow = 0; SelectedRow < Rows - 1; SelectedRow++)
                    {
                        dataGridView1[0, SelectedRow].Value = 1;
                    }

                }
                else if (chkSelectAll.Checked == false)
                {
                    int Rows = dataGridView1.Rows.Count;
                    for (int SelectedRow = 0; SelectedRow < Rows - 1; SelectedRow++)
                    {
                        dataGridView1[0, SelectedRow].Value = 0;
                    }

                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);

            }
        }
    }
}
