/*
 * Manages the grid of bills that a purchase return is allocated against, and turns it into
 * reference records. Set_DataGridView builds the grid: hidden row 0, label rows 1 to 3, and a last
 * row whose column 11 is read as the running total. Clicking column 1 of a bill row toggles it and
 * writes its allocated amount into column 11, capped by the "On A/c." amount in row 2.
 * Set_TransactionData then walks the same rows and builds one referenceM per allocated bill, with
 * one referenceT detail for each filled amount column 11 to 18. Closing the form clears the
 * program-wide selections and replaces the shared form instance.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using System.Reflection;
using System.Data.SqlClient;
using Weldano;
using ObbeNix;
using ABM6_Item;
using ABM6_Invoice;
using ABM6_reference;

namespace ABM_6.Forms.InvoiceP
{
    public partial class frmPurchaseReturnVATMtrsNew : Form
    {
        private void DataGridView2_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                string strType = "F";
                // Only rows after index 2 and before the last row react, so the label rows above
                // and the totals row at the bottom are never toggled.
                if (e.RowIndex > 2 && DataGridView2.Rows.Count - 1 != e.RowIndex)
                {
                    if (e.ColumnIndex == 1)
                    {
                        blnGridChanged = true;
                        double dblCurrentAmt = 0;
                        double dblMaxAmt = 0;
                        double dblChrgAmt = 0;
                        double dblTotalAmt = 0;

                        // Row 1 ("Total On A/c.") gives the limit for the whole allocation, and
                        // row 2 ("On A/c.") the amount still free; blank cells count as 0.
                        if (DataGridView2[11, 1].Value != null && DataGridView2[11, 1].Value.ToString() != "")
                        {
                            dblCurrentAmt = Double.Parse(DataGridView2[11, 1].Value.ToString());
                        }
                        if (DataGridView2[11, 2].Value != null && DataGridView2[11, 2].Value.ToString() != "")
                        {
                            dblMaxAmt = Double.Parse(DataGridView2[11, 2].Value.ToString());
                        }
                        if (DataGridView2[20, e.RowIndex].Value != null && DataGridView2[20, e.RowIndex].Value.ToString() != "")
                        {
                            dblChrgAmt = Double.Parse(DataGridView2[20, e.RowIndex].Value.ToString());
                        }
                        if (DataGridView2[11, DataGridView2.Rows.Count - 1].Value != null && DataGridView2[11, DataGridView2.Rows.Count - 1].Value.ToString() != "")
                        {
                            dblTotalAmt = Double.Parse(DataGridView2[11, DataGridView2.Rows.Count - 1].Value.ToString());
                        }

                        // When the allocated total already exceeds the row 1 limit, the clicked
                        // row is unticked and zeroed instead of toggled. The flag is off while the
                        // two cells are written and back on before the value-changed handler is
                        // called once with the same arguments. For example, a limit of 1000 and a
                        // total of 1200 resets the row.
                        if (dblTotalAmt > dblCurrentAmt)
                        {
                            blnGridChanged = false;
                            DataGridView2[11, e.RowIndex].Value = "0";
                            DataGridView2[1, e.RowIndex].Value = false;
                            blnGridChanged = true;
                            DataGridView2_CellValueChanged(sender, e);
                            return;
                        }

                        // Check Whether Row Selected or Not
                        if (DataGridView2[1, e.RowIndex].Value.ToString() == "0")
                        {
                            if (dblMaxAmt == 0)
                            {
                                return;
                            }
                            else
                            {
                                DataGridView2[1, e.RowIndex].Value = true;
                                strType = "T";
                            }
                        }
                        else if (DataGridView2[1, e.RowIndex].Value.ToString() != "1" && !Convert.ToBoolean(DataGridView2[1, e.RowIndex].Value.ToString()))
                        {
                            if (dblMaxAmt == 0)
                            {
                                return;
                            }

                            DataGridView2[1, e.RowIndex].Value = true;
                            strType = "T";
                        }

                        else
                        {
                            if (DataGridView2[1, e.RowIndex].Value.ToString() == "1")
                            {
                                DataGridView2[1, e.RowIndex].Value = false;
                                strType = "F";
                            }
                            else if (Convert.ToBoolean(DataGridView2[1, e.RowIndex].Value.ToString()))
                            {
                                DataGridView2[1, e.RowIndex].Value = false;
                                strType = "F";
                            }
                        }
                        // A ticked row receives the smaller of its charge (column 20) and the free
                        // amount. With 500 free and a charge of 800, column 11 becomes 500; with
                        // 1000 free it becomes 800. Unticking writes 0.
                        if (strType == "T")
                        {
                            if (dblMaxAmt >= dblChrgAmt)
                            {
                                DataGridView2[11, e.RowIndex].Value = dblChrgAmt.ToString();
                            }
                            else
                            {
                                DataGridView2[11, e.RowIndex].Value = dblMaxAmt.ToString();
                            }
                        }
                        else
                        {
                            DataGridView2[11, e.RowIndex].Value = 0;
                        }
                    }
            
                }
            }
            catch (Exception ex)
            {
                // Every handler in this form reports errors the same way: the message is shown to
                // the user and written to the exception log, and nothing is rethrown.
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        
        public void Set_TransactionData()
        {
            try
            {
                // The list is emptied first, so repeated calls rebuild it rather than append
                // duplicates. If an exception stops the loop, the list keeps the records added
                // before it.
                ObjreferenceMLst.Clear();
                int rowCount = DataGridView2.Rows.Count;

                for (int K = 3; K < rowCount - 1; K++)
                {
                    // Only rows marked "P" in column 0 with a positive amount in column 11 produce
                    // a record.
                    if (DataGridView2[0, K].Value.ToString() == "P")
                    {
                        double dblBillAmount = 0;
                        if (DataGridView2[11, K].Value != null && DataGridView2[11, K].Value.ToString() != "")
                        {
                            dblBillAmount = Convert.ToDouble(DataGridView2[11, K].Value.ToString());
                        }
                        if (dblBillAmount > 0)
                        {
                            referenceM ObjreferenceM = new referenceM(Program.MyCmp2, Program.oGlobal);
                            referenceT ObjreferenceT = new referenceT(Program.MyCmp2, Program.oGlobal);

                            ObjreferenceM.Type__R_Type = "PR";
                            ObjreferenceM.RefId__R_RefId = Convert.ToInt64(DataGridView2[2, K].Value.ToString());
                            ObjreferenceM.RefType__R_RefType = DataGridView2[3, K].Value.ToString();
                            ObjreferenceM.MacId__R_MacId = Program.oGlobal.MacId;
                            // RecId numbers rows from the first data row, so grid row 3 becomes 1.
                            ObjreferenceM.RecId__R_RecId = K - 2;
                            ObjreferenceM.UserId__R_UserId = Program.UserId;
                            ObjreferenceM.Year__R_Year = Program.CurrentYear;

                            ObjreferenceM.InvoiceNo = DataGridView2[4, K].Value.ToString();
                            // The date keeps only the day part.
                            ObjreferenceM.Date__R_Date = dtpDate.Value.Date;
                            ObjreferenceM.AccId__R_AccId = alstCustomer.SelId;
                            // The record amount comes from column 19, and its words form is
                            // derived from that same value.
                            ObjreferenceM.Amount__R_Amt = Convert.ToDouble(DataGridView2[19, K].Value.ToString());
                            ObjreferenceM.AmtInWords__R_AmtInWords = AmiGridView.CurrencyToWord(ObjreferenceM.Amount__R_Amt, "");
                            ObjreferenceM.Sign__R_Sign = 'D';
                            ObjreferenceM.Flag__R_Flag = "PR";
                            double dblAmt = 0;
                            // A bill counts as cleared ("T") when column 8 equals column 9 plus
                            // column 19. For example, 1000 equals 700 plus 300. If column 9 or 19
                            // is blank, the sum stays 0, so only a column 8 of 0 would match.
                            if (DataGridView2[9, K].Value != null && DataGridView2[9, K].Value.ToString() != "")
                            {
                                if (DataGridView2[19, K].Value != null && DataGridView2[19, K].Value.ToString() != "")
                                {
                                    dblAmt = Convert.ToDouble(DataGridView2[9, K].Value.ToString()) + Convert.ToDouble(DataGridView2[19, K].Value.ToString());
                                }
                            }
                            if (DataGridView2[8, K].Value != null && DataGridView2[19, K].Value != null)
                            {
                                if (Convert.ToDouble(DataGridView2[8, K].Value.ToString()) == dblAmt)
                                {
                                    ObjreferenceM.Clear__R_Clear = "T";
                                }
                                else
                                {
                                    ObjreferenceM.Clear__R_Clear = "F";
                                }
                            }
                            else
                            {
                                ObjreferenceM.Clear__R_Clear = "F";
                            }

                            // Details are added straight into the record's ItemDetail list before
                            // the record joins ObjreferenceMLst.
                            Set_reference_transactionData(ref ObjreferenceM, K);
                            ObjreferenceMLst.Add(ObjreferenceM);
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
    
        public void Set_reference_transactionData(ref referenceM ObjreferenceM, int i)
        {
            try
            {
                // Columns 11 to 18 map to serial numbers 1 to 8. Only a cell whose text is empty
                // or exactly "0" is skipped, so each other value yields a detail line posted to
                // the cash account with sign "D".
                for (int K = 11; K <= 18; K++)
                {
                    if (DataGridView2[K, i].Value != null && DataGridView2[K, i].Value.ToString() != "0" && DataGridView2[K, i].Value.ToString() != "")
                    {
                        referenceT ObjreferenceT = new referenceT(Program.MyCmp2, Program.oGlobal);
                        ObjreferenceT.Type__R_Type = "PR";
                        ObjreferenceT.RefId__R_RefId = Convert.ToInt64(DataGridView2[2, i].Value.ToString());
                        ObjreferenceT.RefType__R_RefType = DataGridView2[3, i].Value.ToString();
                        ObjreferenceT.SrNo__R_SrNo = K - 10;
                        ObjreferenceT.AccId__R_AccId = int.Parse(Program.oGlobal.cashAcc.ToString());
                        ObjreferenceT.Flag__R_Flag = "PR";
                        if (DataGridView2[K, i].Value != null)
                        {
                            ObjreferenceT.Amt__R_Amt = Convert.ToDouble(DataGridView2[K, i].Value.ToString());
                        }
                        else
                        {
                            ObjreferenceT.Amt__R_Amt = 0;
                        }
                        ObjreferenceT.Sign__R_Sign = "D";
                        ObjreferenceM.ItemDetail.Add(ObjreferenceT);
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
        public void Set_DataGridView()
        {
            try
            {
                DataGridView2.Rows.Clear();
                DataGridView2.Columns.Clear();
                // Disabling the new-row placeholder makes Rows.Count - 1 a real row. CellClick and
                // Set_TransactionData rely on this when they treat that index as the totals row.
                DataGridView2.AllowUserToAddRows = false;
                // The column layout and the initial rows come from this shared helper, and the
                // cell writes below assume at least four rows exist after it runs.
                AmiGridView.SetGridViewRcptPymt("selesReturnBillNew", ref DataGridView2);
                // Row 0 is made visible while its cells are set, then hidden again at the end, so
                // it exists in the grid without being shown.
                DataGridView2.Rows[0].Visible = true;

                DataGridView2[0, 0].Value = 0;
                DataGridView2[1, 0].Value = "";

                DataGridView2[0, 1].Value = 0;
                DataGridView2[4, 1].Value = "Total On A/c.";

                DataGridView2[0, 2].Value = 0;
                DataGridView2[4, 2].Value = "On A/c.";

                DataGridView2[0, 3].Value = 0;
                DataGridView2[4, 3].Value = "Total";

                DataGridView2.Rows[0].Visible = false;
                // The change flag is raised only after the grid is fully built, so the setup
                // writes above happen while it holds whatever value it had before.
                blnGridChanged = true;
               
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void frmPurchaseReturnVATMtrsNew_FormClosed(object sender, FormClosedEventArgs e)
        {
            // The shared selection ids are reset so the next form opened does not inherit this
            // form's customer, item, supplier or agent.
            Program.oGlobal.SelectedCustomerId = 0;
            Program.oGlobal.SelectedItemId = 0;
            Program.oGlobal.SelectedSupplierId = 0;
            Program.oGlobal.SelectedAgentId = 0;
            // A fresh instance replaces the closed one, so the program-wide reference points to a
            // form that can be shown again.
            Program.frmZPurchaseReturnNew = new frmPurchaseReturnVATMtrsNew();
        }

        private void txtItemRemarks_KeyDown(object sender, KeyEventArgs e)
        {
            AmisysItem objAmisysItem;
            ABM_6.MDI.frmList ObjfrmList = new ABM_6.MDI.frmList();
            ObjfrmList.strKeyCode = "Description";
            ObjfrmList.Text = "Description";
            ObjfrmList.intKeyNo = 51;
            // Every key press opens the list. Key codes 65 to 90 are the letters A to Z, and only
            // those pre-fill the list's search text with the pressed letter.
            if (e.KeyValue >= 65 && e.KeyValue <= 90)
            {
                ObjfrmList.InputText = e.KeyCode.ToString();
            }
            List<ABM6_Item.Keyword> ObjKeywordLst = new List<Keyword>();
            // The choices are the keyword entries of group 51, each wrapped as an item holding its
            // value and group number.
            ObjKeywordLst = Program.ObjKeywordDL.FillList(51);
            List<AmisysItem> ObjAmisysItemLst = new List<AmisysItem>();
            for (int K = 0; K < ObjKeywordLst.Count; K++)
            {
                ObjAmisysItemLst.Add(new AmisysItem(ObjKeywordLst[K].KeyValue__Z_KeyValue, ObjKeywordLst[K].GrpNo__Z_GrpNo));
            }
            ObjfrmList.Myitems = ObjAmisysItemLst;
            ObjfrmList.X_Axis = gbWork.Location.X + 250;
            ObjfrmList.Y_Axis = gbWork.Location.Y + 100;
            ObjfrmList.W_Width = 300;
            ObjfrmList.H_Height = 350;
            // The list is modal, so the selection is read only after it closes and before it is
            // disposed.
            ObjfrmList.ShowDialog();
            objAmisysItem = ObjfrmList.SelItem;
            ObjfrmList.Dispose();
            txtItemRemarks.Text = objAmisysItem.Text;
            // Tab is sent after filling the text, so focus moves on to the next control as if the
            // user had confirmed the entry.
            SendKeys.Send("{TAB}");
        }
    }
}
