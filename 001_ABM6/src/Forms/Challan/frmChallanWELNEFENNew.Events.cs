/*
 * Handles the challan form's key, list and close events. Numeric key filtering covers the rate,
 * points and bale-count boxes. Transport and delivery-place pick lists are filled from keyword
 * groups 12 and 11, and the haste and agent lists from account groups. Fill_ListBox loads the
 * pending bales for the selected item into the checked bale list, leaving out bales already used
 * on invoice rows of the grid. fill_TransactionData then adds up the checked bales into the
 * quantity, pieces and history boxes. Closing the form clears the shared selection ids in
 * Program.oGlobal and stores a new form instance, and most handlers show caught exceptions in a
 * message box and also write them to the exception log.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using ABM6_Ord = IxveRix;

namespace ABM_6.Forms.Challan
{
    public partial class frmChallanWELNEFENNew
    {
        /// <summary>
        /// Accepts digits (codes 48 to 57) and backspace (8), and accepts the decimal point (46)
        /// only while the text has no '.' yet. For example, with "12" a '.' is let through, but
        /// with "12.5" a second '.' is blocked by setting Handled. Every other character is
        /// blocked.
        /// </summary>
        public void KeyPressValidation(ref System.Windows.Forms.TextBox t, System.Windows.Forms.KeyPressEventArgs e)
        {
            try
            {
                // The check is on the text before this keystroke is applied, which is what limits
                // the box to a single decimal point.
                if (t.Text.Contains('.'))
                {
                    if (((e.KeyChar < 48 | e.KeyChar > 57) && e.KeyChar != 8))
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
                    if (((e.KeyChar < 48 | e.KeyChar > 57) && e.KeyChar != 8) && e.KeyChar != 46)
                    {
                        e.Handled = true;
                    }
                    else
                    {
                        e.Handled = false;
                    }
                }
            }
            catch (Exception exc)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + exc.Message + " Source : " + exc.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }


        private void txtRate_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                // txtRate is passed by ref because KeyPressValidation takes its TextBox parameter
                // by reference.
                KeyPressValidation(ref txtRate, e);
            }
            catch (Exception exc)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + exc.Message + " Source : " + exc.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        

        private void dataGridView1_CellClick(object sender, DataGridViewCellEventArgs e)
        {

            try
            {
                DataGridViewCell oDate = this.dataGridView1.CurrentCell;
                int r = dataGridView1.Rows.Count;
                int c = oDate.ColumnIndex;
                int x = oDate.RowIndex;
                if (x == r - 1)
                {
                    return;
                }
            }
            catch (Exception exc)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + exc.Message + " Source : " + exc.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void dtpDate_ValueChanged(object sender, EventArgs e)
        {
            try
            {
                // The date is copied through its string form, so Convert.ToDateTime parses it back
                // using the current culture.
                dtpChallanDate.Value = Convert.ToDateTime(dtpDate.Value.ToString());
            }
            catch (Exception exc)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + exc.Message + " Source : " + exc.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        public void Fill_ComboUnit()
        {
            try
            {
                cmbPCSMtrs.Items.Clear();
                cmbPCSMtrs.Items.Add("Pcs");
                cmbPCSMtrs.Items.Add("Mtrs");
                // Items[1] is "Mtrs", so a freshly filled combo shows metres rather than pieces.
                cmbPCSMtrs.Text = cmbPCSMtrs.Items[1].ToString();
            }
            catch (Exception exc)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + exc.Message + " Source : " + exc.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void dataGridView1_CellValidated(object sender, DataGridViewCellEventArgs e)
        {

        }

        private void dataGridView1_CellFormatting(object sender, System.Windows.Forms.DataGridViewCellFormattingEventArgs e)
        {
        }

        private void frmChallanWELNEFENNew_FormClosed(object sender, System.Windows.Forms.FormClosedEventArgs e)
        {
            // Clearing these four shared ids keeps the next screen that reads Program.oGlobal from
            // picking up this form's customer, item, supplier or agent.
            Program.oGlobal.SelectedCustomerId = 0;
            Program.oGlobal.SelectedItemId = 0;
            Program.oGlobal.SelectedSupplierId = 0;
            Program.oGlobal.SelectedAgentId = 0;
            // A closed form cannot be shown again, so a new instance is stored for the next time
            // the challan screen is opened.
            Program.frmZChallansalesNew = new frmChallanWELNEFENNew();

        }
        private void gbWork_Enter(object sender, EventArgs e)
        {

        }
        private void txtPts_KeyPress(object sender, KeyPressEventArgs e)
        {

            // The box is taken from sender rather than a field, so this one handler can serve any
            // TextBox wired to it.
            System.Windows.Forms.TextBox tPts = (System.Windows.Forms.TextBox)sender;
            KeyPressValidation(ref tPts, e);

        }
        private void txtTransport_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                string TempWe = txtTransport.Text.ToString();
                Weldano.AmisysItem TempAripWe;
                ABM_6.MDI.frmList TempfrmListWe = new ABM_6.MDI.frmList();
                TempfrmListWe.strKeyCode = "Transport";
                TempfrmListWe.intKeyNo = 12;

                // Key values 65 to 90 are the letters A to Z. Pressing T, for example, passes "T"
                // as the list's starting search text, while other keys open the list with no
                // search text.
                if ((e.KeyValue >= 65 && e.KeyValue <= 90))
                {
                    TempfrmListWe.InputText = e.KeyCode.ToString();
                }

                List<ABM6_Item.Keyword> MyKeywordItems = new List<ABM6_Item.Keyword>();
                // Keyword group 12 supplies the transport names, and each one becomes a list item
                // made of its value text and its group number.
                MyKeywordItems = Program.ObjKeywordDL.FillList(12);
                List<Weldano.AmisysItem> TempMyListWe = new List<Weldano.AmisysItem>();

                for (int tt = 0; tt < MyKeywordItems.Count; tt++)
                {
                    TempMyListWe.Add(new Weldano.AmisysItem(MyKeywordItems[tt].KeyValue__Z_KeyValue, (long)MyKeywordItems[tt].GrpNo__Z_GrpNo));
                }

                TempfrmListWe.Myitems = TempMyListWe;
                // The popup opens 135 pixels to the right of the text box, level with its top.
                TempfrmListWe.X_Axis = txtTransport.Location.X + 135;
                TempfrmListWe.Y_Axis = txtTransport.Location.Y;
                TempfrmListWe.W_Width = 320;
                TempfrmListWe.H_Height = 350;
                // The list is told whether it was opened with Return, so it can act on that key.
                if (e.KeyCode == Keys.Return)
                    TempfrmListWe.EnterKeyPressed = true;
                else
                    TempfrmListWe.EnterKeyPressed = false;

                // ShowDialog blocks until the user picks or closes the list, so SelItem is read
                // only after that.
                TempfrmListWe.ShowDialog();

                TempAripWe = TempfrmListWe.SelItem;
                txtTransport.Text = TempAripWe.Text;
                // Sending TAB moves focus to the next control once the transport is filled in.
                SendKeys.Send("{TAB}");
            }
            catch (Exception exc)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + exc.Message + " Source : " + exc.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        private void txtDeliveryAt_KeyDown(object sender, KeyEventArgs e)
        {
            // Works like the transport lookup but uses keyword group 11, and this handler has no
            // try/catch, so an exception here is not logged.
            string TempWe = txtDeliveryAt.Text.ToString();
            Weldano.AmisysItem TempAripWe;
            ABM_6.MDI.frmList TempfrmListWe = new ABM_6.MDI.frmList();
            TempfrmListWe.strKeyCode = "DeliveryAt";
            TempfrmListWe.intKeyNo = 11;

            if ((e.KeyValue >= 65 && e.KeyValue <= 90))
            {
                TempfrmListWe.InputText = e.KeyCode.ToString();
            }

            List<ABM6_Item.Keyword> MyKeywordItems = new List<ABM6_Item.Keyword>();
            MyKeywordItems = Program.ObjKeywordDL.FillList(11);
            List<Weldano.AmisysItem> TempMyListWe = new List<Weldano.AmisysItem>();

            for (int tt = 0; tt < MyKeywordItems.Count; tt++)
            {
                TempMyListWe.Add(new Weldano.AmisysItem(MyKeywordItems[tt].KeyValue__Z_KeyValue, (long)MyKeywordItems[tt].GrpNo__Z_GrpNo));
            }

            TempfrmListWe.Myitems = TempMyListWe;
            TempfrmListWe.X_Axis = txtDeliveryAt.Location.X + 135;
            TempfrmListWe.Y_Axis = txtDeliveryAt.Location.Y;
            TempfrmListWe.W_Width = 320;
            TempfrmListWe.H_Height = 350;
            if (e.KeyCode == Keys.Return)
                TempfrmListWe.EnterKeyPressed = true;
            else
                TempfrmListWe.EnterKeyPressed = false;

            TempfrmListWe.ShowDialog();

            TempAripWe = TempfrmListWe.SelItem;
            txtDeliveryAt.Text = TempAripWe.Text;
            SendKeys.Send("{TAB}");
        }
        private void alstHaste_ShowList()
        {
            // Positions the haste list relative to the gbWork group box and loads the accounts
            // whose group number is the global haste group.
            alstHaste.X_Axis = gbWork.Location.X + 200;
            alstHaste.Y_Axis = gbWork.Location.Y + 20;
            alstHaste.W_Width = 300;
            alstHaste.H_Height = 350;
            alstHaste.Items = Program.ObjAccountDL.GetAccountListByGroupNo(Program.oGlobal.GrpHaste.ToString());
        }
        private void alstAgent_ShowList()
        {
            try
            {
                // The agent list sits at a different offset inside gbWork (150, 95) from the haste
                // list (200, 20).
                alstAgent.X_Axis = gbWork.Location.X + 150;
                alstAgent.Y_Axis = gbWork.Location.Y + 95;
                alstAgent.W_Width = 300;
                alstAgent.H_Height = 350;
                alstAgent.Items = (Program.ObjAccountDL.GetAccountListByGroupNo(Program.oGlobal.GrpAgent.ToString()));
            }
            catch (Exception exc)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + exc.Message + " Source : " + exc.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        private void txtNoOfBale_KeyPress(object sender, KeyPressEventArgs e)
        {
            KeyPressValidation(ref txtNoOfBale, e);
        }
        private void txtOrefNo_TextChanged(object sender, EventArgs e)
        {

        }
        public void Fill_ListBox()
        {
            try
            {
                // The list and the three total boxes are cleared first, so nothing stale stays on
                // screen when no item is selected (SelId of 0 or less).
                lstBaleNo.Items.Clear();
                txtHistory.Text = "";
                txtPcsHistory.Text = "";
                txtMtrs.Text = "";
                if (alstItem.SelId > 0)
                {
                    DataTable DtTemp = new DataTable();
                    // ReadALL_BaleNo fills DtTemp, passed by ref, with the bale rows for the
                    // selected item and GvId.
                    Program.ObjInvoiceDL.ReadALL_BaleNo(alstItem.SelId, ref DtTemp, GvId);
                    // The loop stops one row before the grid's row count, so the grid's last row
                    // is never compared.
                    for (int ibr = 0; ibr < dataGridView1.Rows.Count - 1; ibr++)
                    {
                        // Only grid rows whose column 10 is "I" are checked, and column 21 of such
                        // a row holds the bale number it uses.
                        if (dataGridView1[10, ibr].Value.ToString() == "I")
                        {
                            string strBarNo = dataGridView1[21, ibr].Value.ToString();
                            for (int jj = 0; jj < DtTemp.Rows.Count; jj++)
                            {
                                // While editing (Flag "E"), the grid row at Introw keeps its bale
                                // in the list so it can be picked again.
                                if (Flag == "E" && ibr == Introw)
                                {

                                }
                                else
                                {
                                    if (strBarNo == DtTemp.Rows[jj]["S_RollNo"].ToString())
                                    {
                                        // A bale number already used on another invoice row is
                                        // removed from DtTemp, so it won't be offered twice.
                                        DtTemp.Rows.RemoveAt(jj);
                                    }
                                }
                            }
                        }
                    }
                    for (int i = 0; i < DtTemp.Rows.Count; i++)
                    {
                        lstBaleNo.Items.Add(new Weldano.AmisysItem(DtTemp.Rows[i]["S_RollNo"].ToString(), 0, DtTemp.Rows[i]["S_Rate"].ToString(), Convert.ToDouble(DtTemp.Rows[i]["PendingQty"].ToString()), DtTemp.Rows[i]["RcvdQty"].ToString(), Convert.ToDouble(DtTemp.Rows[i]["Qty"].ToString())));

                    }
                    if (DtTemp.Rows.Count > 0)
                    {
                        // When bales remain, the list shows the text of the first one.
                        lstBaleNo.Text = lstBaleNo.Items[0].ToString();
                    }
                }
            }
            catch (Exception exc)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + exc.Message + " Source : " + exc.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void lstBaleNo_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The totals are worked out again on every selection change, so the boxes follow what
            // is checked.
            fill_TransactionData();

        }
        public void fill_TransactionData()
        {
            // PcsMainQty and strMainQty add up the pieces and quantity read for each bale. act,
            // acpt and anetShowQty add up values already stored on the list items.
            double act, acpt, anetShowQty, strMainQty = 0, qtyTemp = 0,PcsMainQty=0,PcsTemp;
            act = acpt = strMainQty = PcsMainQty = qtyTemp = 0; anetShowQty = 0;
            txtMtrs.Text = "0";
            txtHistory.Text = "";
            txtPcsHistory.Text = "";
            // Only the bales checked in the list box are added to the totals
            int i = 0;
            while (i < lstBaleNo.Items.Count)
            {
                if (lstBaleNo.GetItemChecked(i) == true)
                {
                    PcsTemp = 0; qtyTemp = 0;
                    // Read_QtyPerBale returns the pieces and quantity of one bale through its ref
                    // arguments, and the pieces are also saved back on the item as Value4.
                    Program.ObjInvoiceDL.Read_QtyPerBale(alstItem.SelId, ((Weldano.AmisysItem)lstBaleNo.Items[i]).Text.ToString(), ref PcsTemp, ref qtyTemp);
                   ((Weldano.AmisysItem)lstBaleNo.Items[i]).Value4 = PcsTemp;
                    PcsMainQty += PcsTemp;
                    strMainQty += qtyTemp;
                    // Text3 is a string, so it is parsed here, and double.Parse throws if it is
                    // not numeric.
                    act += double.Parse(((Weldano.AmisysItem)lstBaleNo.Items[i]).Text3.ToString());
                    acpt += ((Weldano.AmisysItem)lstBaleNo.Items[i]).Value3;
                    anetShowQty += ((Weldano.AmisysItem)lstBaleNo.Items[i]).Value2;
                }
                i += 1;
            }
            // The bale count is the number of checked items, not the number of items in the list.
            txtNoOfBale.Text = lstBaleNo.CheckedItems.Count.ToString();
            txtMtrs.Text = acpt.ToString();
            txtPcsMtrs.Text = PcsMainQty.ToString();
            // The pieces history shows the difference it works out. For example, 50 pieces and a
            // quantity of 20 give "50-20=30".
            txtPcsHistory.Text = PcsMainQty.ToString() + "-" + double.Parse(strMainQty.ToString()) + "=" + (PcsMainQty - strMainQty).ToString();
            // The right-hand value here is the summed Value2, not acpt minus act. For example,
            // acpt 100, act 40 and Value2 total 60 give "100-40=60".
            txtHistory.Text = acpt.ToString() + "-" + double.Parse(act.ToString()) + "=" + anetShowQty.ToString();
        }

        private void lstBaleNo_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Space toggles a check in the bale list, so the totals are refreshed on that key as
            // well.
            if (e.KeyChar == Convert.ToChar(Keys.Space))
            {
                fill_TransactionData();
            }
        }

        private void alstAgent_SelIndexChanged()
        {
            // The agent choice goes into the shared global, which FormClosed resets to 0.
            Program.oGlobal.SelectedAgentId = alstAgent.SelId;

        }

        // Events the designer wires that ask nothing of the screen, as in its twins
        // (frmInvoiceWELNEFENNew, frmOrderWELNEFENNew, frmNewChallanMat).
        private void lstBaleNo_MouseDown(object sender, MouseEventArgs e)
        {
        }

        private void dataGridView1_CellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
        {
        }

        private void dataGridView1_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
        }

        private void dataGridView1_KeyDown(object sender, KeyEventArgs e)
        {
        }

        private void frmChallanWELNEFENNew_KeyDown(object sender, KeyEventArgs e)
        {
        }

        private void cmbGroup_SelectedIndexChanged(object sender, EventArgs e)
        {
        }

        private void cmbGroup_Leave(object sender, EventArgs e)
        {
        }

        private void cmbGroup_KeyDown(object sender, KeyEventArgs e)
        {
        }

        private void chkPrintPreview_CheckedChanged(object sender, EventArgs e)
        {
        }

        private void dtpChallanDate_Leave(object sender, EventArgs e)
        {
        }
    }
}
