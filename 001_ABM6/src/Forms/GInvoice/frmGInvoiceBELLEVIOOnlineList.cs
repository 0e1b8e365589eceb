/*
 * Lists invoices in a grid that is colour-coded by payment state, and lets the user edit, delete
 * or print them. FillGV loads the shared DataTable dt, binds it to dataGridView1 and calls
 * Set_Color_CalculateTotal, which sets each row's colour and Flag value and writes column sums
 * into the last grid row. The edit and delete handlers then read those colours and Flag values to
 * decide whether a row may be changed. The handlers and helpers share the fields GvId (the chosen
 * invoice id) and intRow (its grid index). A delete removes the invoice, rebuilds dt, recolours
 * the grid and posts negative order quantities to the web service.
 */
namespace ABM_6.Forms.GInvoice
{
    #region USING DIRECTIVES
    using System;
    using System.Web.Script.Serialization;
    using System.Reflection;
    using System.Data;
    using System.Drawing;
    using System.Windows.Forms;
    using System.Web;
    using System.Collections.Generic;
    



    using Newtonsoft.Json;
    using ABM6_Utilites;
    using Weldano;
    using ABM6_Invoice.Defination;
    using ClassLibrary1;
    using IxveRix;
    using SyncModels;

    using ABM_6.Reports.Master;
    using ABM6_Invoice;
    
    using System.Reflection.Emit;
    using System.Windows.Forms;


    #endregion

    public partial class frmGInvoiceBELLEVIOOnlineList : Form
    {
        /// <summary>
        /// Edit opens one invoice in frmGInvoiceBELLEVIOOnlineNew. It stops on the totals row, a wrong
        /// selection count, another year's row, agent commission or a GST block. Received payment
        /// only asks for confirmation.
        /// </summary>
        private void btnEdit_Click(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteLog(Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   Start.");

                // The selection count is reset before each click; the check below relies on the
                // value this call gives it.
                int intSelRecs = 0;
                // With CurrentRowFlag "T" the invoice is picked by the checkbox in column 0; with
                // any other value it is the grid's current row.
                if (Program.oGlobal.CurrentRowFlag == "T")
                {
                    Get_Selected_Invoices(ref intSelRecs, ref GvId);

                    // Exactly one checked row is needed; on zero or several, every checkbox is
                    // cleared and focus returns to column 0 of the current row, so the user starts
                    // the choice again.
                    if (intSelRecs > 1 || intSelRecs == 0)
                    {
                        MessageBox.Show("Please select one record.", "Information", MessageBoxButtons.OK, MessageBoxIcon.Warning);

                        for (int i = 0; i < dataGridView1.Rows.Count; i++)
                        {
                            dataGridView1[0, i].Value = 0;
                        }
                        dataGridView1.Focus();
                        dataGridView1.CurrentCell = dataGridView1[0, dataGridView1.CurrentRow.Index];
                        return;
                    }
                }
                else
                {
                    // The last grid row holds the totals written by Set_Color_CalculateTotal, so a
                    // current row equal to Rows.Count - 1 is ignored rather than parsed as an
                    // invoice.
                    if (dataGridView1.CurrentRow == null)
                    {
                        return;
                    }
                    else if (dataGridView1.Rows.Count - 1 != dataGridView1.CurrentRow.Index)
                    {
                        intRow = dataGridView1.CurrentRow.Index;
                        GvId = long.Parse(dataGridView1["IM_Id", intRow].Value.ToString());
                    }
                    else
                    {
                        return;
                    }
                }

                // Set_Color_CalculateTotal paints column 1 LightYellow when IM_Year differs from
                // Program.CurrentYear, so this colour test blocks edits to another year's
                // invoices. The colours are compared as strings.
                if (dataGridView1[1, intRow].Style.BackColor.ToString() == Color.LightYellow.ToString())
                {
                    MessageBox.Show("You can not edit this Record.");
                    return;
                }

                // Set_Color_CalculateTotal paints AgentName YellowGreen on the same condition, a
                // positive AgentCommId, and any such row is refused here.
                if (Convert.ToInt64(dataGridView1["AgentCommId", intRow].Value.ToString()) > 0)
                {
                    MessageBox.Show(" You can not  Edit This Record", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                bool Result = false;                
                // A true result only asks for confirmation. Only No stops the edit; Yes, or
                // closing the box, goes on to the GST check.
                Result = Program.ObjInvoiceDL.Validate_InvoiceEdit(GvId);
                if (Result)
                {
                    DialogResult dr = MessageBox.Show("Amount Received against this bill." + Environment.NewLine + "  You Want Edit This Record",
                                    "Question", MessageBoxButtons.YesNo, MessageBoxIcon.Question);

                    switch (dr)
                    {
                        case DialogResult.No:
                            return;
                    }
                }


                // This check is a hard block with no prompt, and the message sends the user to the
                // invoice list instead.
                Result = Program.ObjInvoiceDL.Validate_InvoiceDelete_IsGST(GvId);
                if (Result)
                {
                    LogMessage = "Sorry you can not edit or Delete this  Invoice here... " + Environment.NewLine;
                    LogMessage += " To edit or Delete this record please go to Invoice --> Invocie List. ";
                    MessageBox.Show(LogMessage, "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    Program.oGlobal.objLog.WriteLog(LogMessage);
                    return;
                }

                string tmpInvNo = dataGridView1["IM_StrInvNo", intRow].Value.ToString();
                Program.oGlobal.objLog.WriteLog("Edit Id : " + GvId + " and  InvNo : " + tmpInvNo);

                // The form is shown first and then filled with the invoice, and it gets SaveFlag
                // "Edit" and the same id through GvId.
                var frm = new frmGInvoiceBELLEVIOOnlineNew();

                frm.SaveFlag = "Edit";
                frm.Flag = "N";
                frm.GvId = Convert.ToInt64(GvId.ToString());
                frm.MdiParent = this.MdiParent;
                frm.Show();

                frm.Fill_ControlsWithData(GvId);

                Program.oGlobal.objLog.WriteLog(Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   End.");

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }

        /// <summary>
        /// Closes the form; any exception is logged and shown in the same way as the other
        /// handlers.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            try
            {
                this.Close();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }

        /// <summary>
        /// A new DataTable is read on each call and bound at once. The colour and total pass runs
        /// over that same dt, so it must stay the grid's source.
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
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }

        /// <summary>
        /// Each row except the last is classed by payment, and the result goes to its colour and to
        /// the Flag column. Then column sums from dt go into the last row, and the previous
        /// selection is restored.
        /// </summary>
        public void Set_Color_CalculateTotal()
        {

            try
            {
                // The loop stops before Rows.Count - 1, so the totals row is never coloured or
                // classed here.
                for (int iRoll = 0; iRoll < dataGridView1.Rows.Count - 1; iRoll++)
                {
                    if (dataGridView1.Rows.Count - 1 != iRoll)
                    {
                        // The first branch that matches sets Flag. Flag is "C" when PendingAmt is
                        // zero or below or the bill is Cash. It is "P" when RcvdAmount is above
                        // zero and PendingAmt is not zero. Otherwise it is "F". For example:
                        // pending 0 gives LightGreen C; credit, received 200 and pending 500 gives
                        // LightBlue P; received 0 and pending 500 gives LightPink F.
                        if (Convert.ToDouble(dataGridView1["PendingAmt", iRoll].Value.ToString()) <= 0)
                        {
                            dataGridView1.Rows[iRoll].DefaultCellStyle.BackColor = Color.LightGreen;
                            dataGridView1["Flag", iRoll].Value = "C";
                        }
                        else if (dataGridView1["IM_CashCredit", iRoll].Value.ToString() == "Cash")
                        {
                            dataGridView1.Rows[iRoll].DefaultCellStyle.BackColor = Color.LightGreen;
                            dataGridView1["Flag", iRoll].Value = "C";
                        }
                        else if (dataGridView1["RcvdAmount", iRoll].Value != null && dataGridView1["RcvdAmount", iRoll].Value.ToString() != "")
                        {
                            if (Convert.ToDouble(dataGridView1["RcvdAmount", iRoll].Value.ToString()) > 0 && Convert.ToDouble(dataGridView1["PendingAmt", iRoll].Value.ToString()) != 0)
                            {
                                dataGridView1.Rows[iRoll].DefaultCellStyle.BackColor = Color.LightBlue;
                                dataGridView1["Flag", iRoll].Value = "P";
                            }
                            else
                            {
                                dataGridView1.Rows[iRoll].DefaultCellStyle.BackColor = Color.LightPink;
                                dataGridView1["Flag", iRoll].Value = "F";
                            }
                        }
                        else
                        {
                            dataGridView1.Rows[iRoll].DefaultCellStyle.BackColor = Color.LightPink;
                            dataGridView1["Flag", iRoll].Value = "F";
                        }

                        // The check runs only when the list includes IM_RMClear; a value of "T"
                        // then overrides the earlier class with LightSeaGreen and Flag "C".
                        if (dataGridView1.Columns.Contains("IM_RMClear"))
                        {
                            if (dataGridView1["IM_RMClear", iRoll].Value.ToString() == "T")
                            {
                                dataGridView1.Rows[iRoll].DefaultCellStyle.BackColor = Color.LightSeaGreen;
                                dataGridView1["Flag", iRoll].Value = "C";
                            }
                        }

                        // A positive SRAmt marks the first eight cells dark blue with white text.
                        // This sets cell styles, so it sits on top of the row colour picked above.
                        if (Convert.ToDouble(dataGridView1["SRAmt", iRoll].Value.ToString()) > 0)
                        {
                            dataGridView1.Rows[iRoll].Cells[0].Style.BackColor = Color.DarkBlue;
                            dataGridView1.Rows[iRoll].Cells[1].Style.BackColor = Color.DarkBlue;
                            dataGridView1.Rows[iRoll].Cells[2].Style.BackColor = Color.DarkBlue;
                            dataGridView1.Rows[iRoll].Cells[3].Style.BackColor = Color.DarkBlue;
                            dataGridView1.Rows[iRoll].Cells[4].Style.BackColor = Color.DarkBlue;
                            dataGridView1.Rows[iRoll].Cells[5].Style.BackColor = Color.DarkBlue;
                            dataGridView1.Rows[iRoll].Cells[6].Style.BackColor = Color.DarkBlue;
                            dataGridView1.Rows[iRoll].Cells[7].Style.BackColor = Color.DarkBlue;

                            dataGridView1.Rows[iRoll].Cells[0].Style.ForeColor = Color.White;
                            dataGridView1.Rows[iRoll].Cells[1].Style.ForeColor = Color.White;
                            dataGridView1.Rows[iRoll].Cells[2].Style.ForeColor = Color.White;
                            dataGridView1.Rows[iRoll].Cells[3].Style.ForeColor = Color.White;
                            dataGridView1.Rows[iRoll].Cells[4].Style.ForeColor = Color.White;
                            dataGridView1.Rows[iRoll].Cells[5].Style.ForeColor = Color.White;
                            dataGridView1.Rows[iRoll].Cells[6].Style.ForeColor = Color.White;
                            dataGridView1.Rows[iRoll].Cells[7].Style.ForeColor = Color.White;
                        }

                        // This YellowGreen mark is the one that Get_Selected_PaidInvoices tests
                        // for to spot agent commission.
                        if (Convert.ToInt64(dataGridView1["AgentCommId", iRoll].Value.ToString()) > 0)
                        {
                            dataGridView1["AgentName", iRoll].Style.BackColor = Color.YellowGreen;
                        }


                        // Only columns 0 to 3 turn LightYellow. The edit and delete handlers test
                        // column 1 of this group.
                        if (dataGridView1["IM_Year", iRoll].Value.ToString() != Program.CurrentYear)
                        {
                            dataGridView1[0, iRoll].Style.BackColor = Color.LightYellow;
                            dataGridView1[1, iRoll].Style.BackColor = Color.LightYellow;
                            dataGridView1[2, iRoll].Style.BackColor = Color.LightYellow;
                            dataGridView1[3, iRoll].Style.BackColor = Color.LightYellow;
                        }

                    }

                }

                // Compute with an empty filter sums the column over every row of dt. If every
                // value is DBNull, the result prints as "" and that total is left unset. Each sum
                // is computed up to three times.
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

                if (dt.Compute("Sum(PendingAmt)", "") != null && dt.Compute("Sum(PendingAmt)", "").ToString() != "")
                {
                    dataGridView1["PendingAmt", dataGridView1.Rows.Count - 1].Value = dt.Compute("Sum(PendingAmt)", "");
                }

                if (dt.Compute("Sum(SRAmt)", "") != null && dt.Compute("Sum(SRAmt)", "").ToString() != "")
                {
                    dataGridView1["SRAmt", dataGridView1.Rows.Count - 1].Value = dt.Compute("Sum(SRAmt)", "");
                }

                // The last row takes the program-wide total-row colours, set after the loop, so
                // they are not overwritten by the per-row colours.
                dataGridView1.Focus();
                dataGridView1.Rows[dataGridView1.Rows.Count - 1].DefaultCellStyle.BackColor = Program.GridViewLastRorBackColor;
                dataGridView1.Rows[dataGridView1.Rows.Count - 1].DefaultCellStyle.ForeColor = Program.GridViewLastRorForeColor;

                // With GvId set, the row is found again by IM_Id, because its index may
                // change after a reload or re-sort. If the id is gone, row[0] throws and the empty
                // catch ends the method silently.
                if (intRow >= 0)
                {
                    if (GvId > 0)
                    {
                        DataRow[] row = dt.Select("IM_Id = " + GvId.ToString());
                        intRow = dt.Rows.IndexOf(row[0]);
                        dataGridView1.CurrentCell = dataGridView1["IM_Date", intRow];
                    }
                    else
                    {
                        // With no id, the stored index is used once and then reset to -1, so later
                        // reloads skip reselection.
                        dataGridView1.CurrentCell = dataGridView1["IM_Date", intRow];
                        intRow = -1;
                    }
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Posts a reference back to the order service when the invoice came from an order (OrderId
        /// above zero). One entry is sent for each item line with its own order id, and the
        /// quantity is negated: 12 pieces is sent as "-12".
        /// </summary>
        public void UpdateToServer(long Id, Invoice ObjInvoice)
        {

            try
            {
                if (ObjInvoice.OrderId__IM_OrderId > 0)
                {
                    // The endpoint is built from Program.oGlobal.WebURL, and the client code and
                    // registration id identify the sender.
                    string urinew = Program.oGlobal.WebURL + "ABM6/PHP/v0/order_del_reference.php";
                    var post = new OrderInsert();
                    post.clientcode = Program.oGlobal.CmpCode;
                    post.username = Program.oGlobal.RegId;
                    post.orders_data = new List<OrderInsert.OrderDetails>();
                    for (int i = 0; i < ObjInvoice.InvoiceItemDetail.Count; i++)
                    {
                        if (ObjInvoice.InvoiceItemDetail[i].OrderId__IT_OrderId > 0)
                        {
                            var data = new OrderInsert.OrderDetails();
                            data.orderid = ObjInvoice.OrderId__IM_OrderId.ToString();
                            data.refid = Id.ToString();
                            data.reftype = "Invoice";
                            data.itemid = ObjInvoice.InvoiceItemDetail[i].ItemId__IT_ItemId.ToString();
                            data.refqty = (ObjInvoice.InvoiceItemDetail[i].Pcs__IT_Pcs * -1).ToString();

                            post.orders_data.Add(data);
                        }

                    }

                    // JavaScriptSerializer turns the OrderInsert object into JSON, and
                    // webPostMethod posts it to the endpoint.
                    var ser = new JavaScriptSerializer();
                    string json = ser.Serialize(post);
                    string kk = Program.ObjAccountDL.webPostMethod(json, urinew);
                }
            }
            catch (Exception)
            {

            }
        }

        /// <summary>
        /// Deletes the invoice GvId and keeps the grid in step without a full reload. The invoice
        /// is read before DeleteInvoice so that UpdateToServer still has its item lines afterwards.
        /// </summary>
        public void DELETE_Function()
        {
            try
            {
                Program.oGlobal.objLog.WriteLog("DeleteId : " + GvId);
                var objInvoice = new Invoice();
                objInvoice = Program.ObjInvoiceDL.Read_Invoice_InvoiceTransaction(GvId, "");
                Program.ObjInvoiceDL.DeleteInvoice(GvId, false);

                LogMessage = "Record Deleted Successfully.";
                MessageBox.Show(LogMessage, "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                Program.oGlobal.objLog.WriteLog(LogMessage);

                // The deleted row is removed from dt by id. dt is then rebuilt through a DataView
                // sorted by IM_date and IM_InvoiceNo, and the rebuilt table is bound again.
                DataRow[] row = dt.Select("IM_Id='" + GvId + "'");
                int Indx = dt.Rows.IndexOf(row[0]);
                dt.Rows.RemoveAt(Indx);
                DataView dv = new DataView(dt);
                dv.Sort = " IM_date Asc, IM_InvoiceNo Asc";
                dt = dv.ToTable();

                dataGridView1.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.EnableResizing;
                dataGridView1.DataSource = dt;

                // GvId still holds the deleted id here. The totals are written first; then the
                // reselect step in Set_Color_CalculateTotal finds no match, and its empty catch
                // ends it.
                Set_Color_CalculateTotal();
                UpdateToServer(GvId, objInvoice);

                // The id is cleared so that no later action uses the deleted invoice.
                GvId = 0;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Runs the same row choice as Edit and then a chain of checks, each of which can stop the
        /// delete with a message. Only after all of them does it ask for confirmation and call
        /// DELETE_Function.
        /// </summary>
        private void btnDelete_Click(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteLog(Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   Start.");

                int intSelRecs = 0;
                bool Result = false;

                if (Program.oGlobal.CurrentRowFlag == "T")
                {
                    Get_Selected_Invoices(ref intSelRecs, ref GvId);

                    if (intSelRecs > 1 || intSelRecs == 0)
                    {
                        MessageBox.Show("Please select one record.", "Information", MessageBoxButtons.OK, MessageBoxIcon.Warning);

                        for (int i = 0; i < dataGridView1.Rows.Count; i++)
                        {
                            dataGridView1[0, i].Value = 0;
                        }
                        dataGridView1.Focus();
                        dataGridView1.CurrentCell = dataGridView1[0, dataGridView1.CurrentRow.Index];
                        return;
                    }
                }
                else
                {
                    if (dataGridView1.CurrentRow == null)
                    {
                        return;
                    }
                    else if (dataGridView1.Rows.Count - 1 != dataGridView1.CurrentRow.Index)
                    {
                        intRow = dataGridView1.CurrentRow.Index;
                        GvId = long.Parse(dataGridView1["IM_Id", intRow].Value.ToString());
                    }
                    else
                    {
                        return;
                    }
                }


                // The LightYellow mark from Set_Color_CalculateTotal means another year's invoice,
                // which cannot be deleted.
                if (dataGridView1[1, intRow].Style.BackColor.ToString() == Color.LightYellow.ToString())
                {
                    MessageBox.Show("You can not delete this Record.");
                    return;
                }

                if (Convert.ToInt64(dataGridView1["AgentCommId", intRow].Value.ToString()) > 0)
                {
                    LogMessage = "User can not delete this record ... Agent Commission Generated";
                    MessageBox.Show(LogMessage, "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    Program.oGlobal.objLog.WriteLog(LogMessage);
                    return;
                }

                // A positive credit bill whose Flag is "C" or "P" cannot be deleted. For example,
                // credit 1000 with 1000 received and pending 0 is "C" and is blocked. A Cash bill,
                // or a credit bill with Flag "F", passes on to the data-layer checks.
                if (Convert.ToDouble(dataGridView1["IM_BillAmt", intRow].Value.ToString()) > 0)
                {
                    if ((dataGridView1["Flag", intRow].Value.ToString() == "C" ||
                        dataGridView1["Flag", intRow].Value.ToString() == "P")
                        && dataGridView1["IM_CashCredit", intRow].Value.ToString() != "Cash")
                    {
                        LogMessage = "User can not delete this record";
                        MessageBox.Show(LogMessage, "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        Program.oGlobal.objLog.WriteLog(LogMessage);
                        return;
                    }
                }

                // A true result from this check means the delete is refused.
                Result = Program.ObjInvoiceDL.Validate_InvoiceDelete(GvId.ToString());
                if (Result)
                {
                    LogMessage = "Sorry... This Record Can Not Be Deleted.";
                    MessageBox.Show(LogMessage, "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    Program.oGlobal.objLog.WriteLog(LogMessage);
                    return;
                }

                // The same GST block as in Edit comes after the general delete check.
                Result = Program.ObjInvoiceDL.Validate_InvoiceDelete_IsGST(GvId);
                if (Result)
                {
                    LogMessage = "Sorry you can not edit or Delete this  Invoice here... " + Environment.NewLine;
                    LogMessage += " To edit or Delete this record please go to Invoice --> Invocie List. ";
                    MessageBox.Show(LogMessage, "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    Program.oGlobal.objLog.WriteLog(LogMessage);
                    return;
                }


                string tmpInvNo = dataGridView1["IM_StrInvNo", intRow].Value.ToString();
                DialogResult dr = MessageBox.Show("Are You sure want to delete This Invoice No : " + tmpInvNo + " Record",
                                "Confirmation Delete", MessageBoxButtons.YesNo, MessageBoxIcon.Question);

                // Only Yes deletes. No is logged, and any other result does nothing.
                switch (dr)
                {
                    case DialogResult.Yes:
                        DELETE_Function();
                        break;
                    case DialogResult.No:
                        Program.oGlobal.objLog.WriteLog(Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   User selected No to delete the record.");
                        break;
                }

                // GvId is cleared on every path that gets this far, whether or not the user
                // confirmed.
                GvId = 0;

                Program.oGlobal.objLog.WriteLog(Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   End.");

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// After the print call, the Select All box and every row checkbox in column 0 are cleared,
        /// so the next print starts with nothing selected.
        /// </summary>
        private void btnPrint_Click1(object sender, EventArgs e)
        {
            try
            {
                Read_InvoiceData_ToPrintNew("Invoice");

                int totalRecs = dataGridView1.Rows.Count;
                chkSelectAll.Checked = false;
                for (int i = 0; i < totalRecs; i++)
                {
                    dataGridView1[0, i].Value = 0;
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }


        }

        /// <summary>
        /// Collects the ids of the checked rows and has the data layer prepare each one for the
        /// given PrintFlag. It then picks a Crystal report file and either prints directly or opens
        /// the viewer.
        /// </summary>
        public void Read_InvoiceData_ToPrint(string PrintFlag)
        {
            try
            {
                int Totalrows = dataGridView1.Rows.Count;
                string tmpInvoiceOption = "";
                string CrystalPath = "";
                List<long> ListData = new List<long>();
                var currentRow = new DataGridViewRow();

                currentRow = dataGridView1.CurrentRow;
                intRow = currentRow.Index;

                for (int iRoll = 0; iRoll < Totalrows; iRoll++)
                {
                    // A single checked row whose column 5 is null or "reference" stops the whole
                    // print before anything is prepared.
                    if (Convert.ToBoolean(dataGridView1[0, iRoll].Value))
                    {
                        if (dataGridView1[5, iRoll].Value != null && dataGridView1[5, iRoll].Value.ToString() != "reference")
                        {
                            ListData.Add(long.Parse(dataGridView1["IM_Id", iRoll].Value.ToString()));
                        }
                        else
                        {
                            MessageBox.Show("You Can not Print This Record", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            return;
                        }

                    }
                }
                if (ListData.Count == 0)
                {
                    MessageBox.Show("Please select one record.", "Information", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                int totalRecordToPrint = ListData.Count;
                // Delete_rpt_invoice runs once, before the per-invoice Print calls below.
                int rslt = Program.ObjInvoiceDL.Delete_rpt_invoice(0);
                Invoice objInvoice = new Invoice();

                char propPrintWithAddress = 'T';
                // The company INI key InvTypeOption decides where the copy label and report come
                // from. With "T", the frmInvoiceType dialog is shown and both are read from
                // Program.oGlobal afterwards. With any other value, the selected cmbInvoiceType
                // item gives the label (Text) and the report name (Text2 plus ".rpt").
                tmpInvoiceOption = INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesGInvoiceList", "InvTypeOption", "");
                if (PrintFlag == "Invoice")
                {
                    if (tmpInvoiceOption.ToString() == "T")
                    {
                        var InvoiceOption = new ABM_6.Forms.Invoice.frmInvoiceType();
                        InvoiceOption.ShowDialog();
                        Originaldup = Program.oGlobal.InvoiceType;
                        CrystalPath = Program.oGlobal.ReportName;

                        // When the dialog leaves both the copy label and the report name empty,
                        // nothing is printed.
                        if (Originaldup == "" && CrystalPath == "")
                        {
                            return;
                        }
                    }
                    else
                    {
                        Originaldup = ((AmisysItem)(cmbInvoiceType.SelectedItem)).Text.ToString();
                        CrystalPath = ((AmisysItem)(cmbInvoiceType.SelectedItem)).Text2.ToString() + ".rpt";
                    }
                }
                else
                {
                    // All flags other than "Invoice" print with the label "Original" and use a
                    // fixed report chosen further down.
                    Originaldup = "Original";
                }
                for (int iRoll = 0; iRoll < totalRecordToPrint; iRoll++)
                {
                    long Iid = Convert.ToInt64(ListData[iRoll].ToString());

                    objInvoice = Program.ObjInvoiceDL.Read_InvoiceNew(Iid);

                    // For Challan and Packing Slip with "with rate" unchecked, Remarks3 on the
                    // loaded invoice is set to "False" before printing.
                    if (PrintFlag == "Challan" || PrintFlag == "Packing Slip")
                    {
                        if (!chkwithRate.Checked)
                            ((Invoice)objInvoice).Remarks3__IM_Remarks3 = "False";
                    }

                    // The address choice is 'Y' or 'N' from ChkWithAddress, and it replaces the
                    // initial 'T' on every pass.
                    if (ChkWithAddress.Checked)
                    {
                        propPrintWithAddress = 'Y';
                    }
                    else
                    {
                        propPrintWithAddress = 'N';
                    }
                    // "InvoiceList" uses a separate Print_InvoiceList call; every other flag goes
                    // through Print.
                    if (PrintFlag == "InvoiceList")
                    {
                        rslt = Program.ObjInvoiceDL.Print_InvoiceList(objInvoice, Originaldup, propPrintWithAddress, PrintFlag);
                    }
                    else
                    {
                        rslt = Program.ObjInvoiceDL.Print(objInvoice, Originaldup, propPrintWithAddress, PrintFlag);
                    }

                }

                if (totalRecordToPrint == 0)
                {
                    MessageBox.Show("Please Select Any Invoice To Print ", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                if (totalRecordToPrint != 0)
                {
                    var obj = new rptViewerCustomer();
                    // Challan, Challan1, Transport, InvoiceList and Packing Slip each use a fixed
                    // .rpt file; Packing Slip shares ChallanNew.rpt with Challan. Any other flag
                    // keeps the CrystalPath chosen earlier.
                    if (PrintFlag == "Challan")
                    {
                        obj.ReportName = "ChallanNew.rpt";
                        CrystalPath = "ChallanNew.rpt";
                    }

                    else if (PrintFlag == "Challan1")
                    {
                        obj.ReportName = "ChallanNew1.rpt";
                        CrystalPath = "ChallanNew1.rpt";
                    }
                    else if (PrintFlag == "Transport")
                    {
                        obj.ReportName = "Transport.rpt";
                        CrystalPath = "Transport.rpt";
                    }
                    else if (PrintFlag == "InvoiceList")
                    {
                        obj.ReportName = "InvoiceList.rpt";
                        CrystalPath = "InvoiceList.rpt";
                    }
                    else if (PrintFlag == "Packing Slip")
                    {
                        obj.ReportName = "ChallanNew.rpt";
                        CrystalPath = "ChallanNew.rpt";
                    }


                    else
                        obj.ReportName = CrystalPath.ToString();

                    obj.ReportPath = Program.oGlobal.RptPath;
                    obj.ParameterFieldCount = 3;

                    // Only the first of the ten parameters, the machine id, is filled, and the
                    // report is told to expect three.
                    string[] param = { };
                    param = new string[10];
                    param[0] = Program.oGlobal.MacId.ToString();
                    // With Print Preview unchecked, the report goes straight to the printer
                    // through the static helper. When it is checked, the viewer form is shown with
                    // the machine id as its item.
                    if (chkPrintPreview.Checked != true)
                    {
                        rptViewerCustomer.MyDirect_PrintToPrinter(CrystalPath, Program.oGlobal.RptPath, 3, param);
                    }
                    else if (chkPrintPreview.Checked)
                    {
                        obj.item[0] = Program.oGlobal.MacId.ToString();
                        obj.Show();
                    }
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }


        /// <summary>
        /// Returns the ids of the rows that are both checked and visible, joined by commas. For
        /// example, ids 5 and 9 give "5,9" and a count of 2. No selection gives "" and 0, and an
        /// exception gives null.
        /// </summary>
        public string Get_Selected_Invoices(ref int intSelRecs)
        {
            try
            {

                int totalRecs = dataGridView1.Rows.Count;
                string strInvoice = "";
                intSelRecs = 0;
                for (int i = 0; i < totalRecs; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value))
                    {
                        long Id = 0;
                        // A checked row that is hidden is not counted and its id is not added.
                        if (dataGridView1.Rows[i].Visible)
                        {
                            Id = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                            strInvoice = strInvoice + Id.ToString() + ",";
                            intSelRecs = intSelRecs + 1;
                        }
                    }
                }

                if (intSelRecs > 0)
                {
                    // The trailing comma is removed only when at least one id was added, so
                    // Substring never sees an empty string.
                    strInvoice = strInvoice.Substring(0, strInvoice.Length - 1);
                }
                else
                {
                    strInvoice = "";
                }

                return strInvoice;

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                return null;
            }
        }

        /// <summary>
        /// Works like Get_Selected_Invoices but also reports, through Result, whether any selected
        /// row is not fully paid or has agent commission. Result is only ever set to true here, so
        /// the caller must pass it in as false.
        /// </summary>
        public string Get_Selected_PaidInvoices(ref int intSelRecs, ref bool Result)
        {
            try
            {

                int totalRecs = dataGridView1.Rows.Count;
                string strInvoice = "";
                intSelRecs = 0;
                for (int i = 0; i < totalRecs; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value))
                    {
                        long Id = 0;
                        if (dataGridView1.Rows[i].Visible)
                        {
                            // This reads the Flag value and the YellowGreen AgentName mark written
                            // by Set_Color_CalculateTotal, so the grid must have been coloured
                            // first.
                            if ((dataGridView1["Flag", i].Value.ToString() != "C" ||
                                dataGridView1["AgentName", i].Style.BackColor == Color.YellowGreen))
                            {
                                Result = true;
                            }

                            Id = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                            strInvoice = strInvoice + Id.ToString() + ",";
                            intSelRecs = intSelRecs + 1;
                        }
                    }
                }

                if (intSelRecs > 0)
                {
                    strInvoice = strInvoice.Substring(0, strInvoice.Length - 1);
                }
                else
                {
                    strInvoice = "";
                }

                return strInvoice;

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                return null;
            }
        }

        /// <summary>
        /// The try block is empty, so clicking a cell does nothing in this handler.
        /// </summary>
        private void dataGridView1_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }



    }

}
