/*
 * Event handlers for the jobwork purchase form. Picking an account fills the invoice prefix and
 * numbers, a key in Delivery At opens a modal keyword picker, and picking a TDS entry writes its
 * rate into the grid. Other handlers keep the challan and LR dates in step with the main date, set
 * which key filter a grid editor gets, and allow only digits in two text boxes. Most handlers
 * share one error path that builds LogMessage, shows it and writes it to the exception log.
 * Closing the form resets the global selections and puts a new instance in
 * Program.frmZJobworkPurchaseNew.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using ABM6_Challan.DataLayer;
using ABM6_Account;
using ABM6_Invoice.DataLayer;
using ABM6_Invoice;
using Weldano;
using ABM6_Item;
using ABM_6.MDI;
using System.Reflection;
using IxveRix.DataLayer;
using System.Xml.Serialization;
using ABM6_Item.DataLayer;
using System.Data.Common;
using System.Data.SqlClient;

namespace ABM_6.Forms.InvoiceP
{
    public partial class frmJobworkPurchaseBELSAREXNew : Form
    {
        /// <summary>
        /// The steps must run in this order, because GetInvNo reads the prefix just placed in
        /// txtPrefix and GetInvoiceNumber needs the number parsed from txtInvNo.
        /// </summary>
        private void cmbsales_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // If nothing is selected or Value is not an integer, the exception goes to the
                // catch below and the text boxes keep their old values.
                int Id = int.Parse(((AmisysItem)cmbsales.SelectedItem).Value.ToString());
                AccountDetail ObjAccDetail = new AccountDetail();
                ObjAccDetail = ObjPurchaseDL.Read(Id);

                txtPrefix.Text = ObjAccDetail.ContactPerson1__AD_CtPerson1;

                #region InvNo


                string Pref = txtPrefix.Text;
                txtInvNo.Text = Convert.ToString(ObjPurchaseDL.GetInvNo(Pref, Suffix.ToString()));
                // If GetInvNo returns text that is not numeric, Convert.ToInt32 throws here, so
                // txtInvNo has already changed but txtInvoiceNo has not.
                int Inv = Convert.ToInt32(txtInvNo.Text.ToString());
                txtInvoiceNo.Text = ObjPurchaseDL.GetInvoiceNumber(Inv);

                #endregion
            }
            catch (Exception ex)
            {
                // Message format: "Err ~ <form name> ~ <method>() : <message> Source : <source>".
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Any key opens the picker, not only letters, and ShowDialog blocks until the list closes.
        /// </summary>
        private void txtDeliveryAt_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                AmisysItem oItem;
                frmList oList = new frmList();
                oList.strKeyCode = "DeliveryAt";
                oList.intKeyNo = 11;
                // Key values 65–90 are the letter keys A–Z, and only these are passed to the list
                // as starting text.
                if (e.KeyValue >= 65 && e.KeyValue <= 90)
                {
                    oList.InputText = e.KeyCode.ToString();
                }
                List<Keyword> list = new List<Keyword>();
                list = Program.ObjKeywordDL.FillList(11);
                List<AmisysItem> l = new List<AmisysItem>();

                for (int i = 0; i < list.Count; i++)
                {
                    // Each keyword's text is paired with its GrpNo, widened to long, as the item
                    // value.
                    l.Add(new AmisysItem(list[i].KeyValue__Z_KeyValue, (long)list[i].GrpNo__Z_GrpNo));
                }
                oList.Myitems = l;
                // The popup is placed relative to gbWork, 650 pixels right and 18 pixels down from
                // it.
                oList.X_Axis = gbWork.Location.X + 650;
                oList.Y_Axis = gbWork.Location.Y + 18;
                oList.W_Width = 300;
                oList.H_Height = 350;
                oList.ShowDialog();
                oItem = oList.SelItem;
                txtDeliveryAt.Text = oItem.Text;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;

                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);

            }
        }

        private void txtDeliveryAt_TextChanged(object sender, EventArgs e)
        {
        }

        private void label16_Click(object sender, EventArgs e)
        {
        }

        private void txtRate_TextChanged(object sender, EventArgs e)
        {
        }

        private void cmbTDS_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // Text2 of the selected item holds the rate that goes into the grid.
                string AccType_TDSRate = ((AmisysItem)cmbTDS.SelectedItem).Text2.ToString();

                blnGridChanged = false;
                // The target row is counted back from the grid's row total. For example, 30 rows
                // gives row 2. With fewer than 28 rows the index is negative, the indexer throws
                // and the catch reports it.
                int Last_Row = dataGridView1.Rows.Count - 28;
                // The flag is back to true before the cell is written, so the write below happens
                // with blnGridChanged set.
                blnGridChanged = true;
                dataGridView1[34, Last_Row].Value = AccType_TDSRate;

            }
            catch (Exception ex)
            {

                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void dtpDate_ValueChanged(object sender, EventArgs e)
        {
            try
            {
                // Both dependent dates always take the main date.
                dtpChallanDate.Value = dtpDate.Value;
                dtpLrDate.Value = dtpDate.Value;

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;

                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);

            }
        }

        private void dataGridView1_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            try
            {
                DataGridViewCell dgvCurCell = dataGridView1.CurrentCell;
                int r = dataGridView1.Rows.Count;
                int c = dgvCurCell.ColumnIndex;
                int currRow = dgvCurCell.RowIndex;
                // Both handlers are removed first because the grid can hand back the same editing
                // control for another cell, and leftover handlers would stack up.
                e.Control.KeyPress -= new KeyPressEventHandler(AmiGridView.AllowAll);
                e.Control.KeyPress -= new KeyPressEventHandler(AmiGridView.CheckKeyDigitForInvoice);


                // The column 10 test runs only when the cell is neither in column 34 nor in the
                // last row, so a null there matters only for other cells. For example, a column 3
                // cell in a middle row whose column 10 is "I" gets no key filter at all.
                if ((c == 34 || currRow == r - 1 || dataGridView1[10, currRow].Value.ToString() != "I"))
                {
                    if (c == 3)
                    {
                        e.Control.KeyPress += new KeyPressEventHandler(AmiGridView.AllowAll);
                    }
                    else if (c == 34)
                    {
                        e.Control.KeyPress += new KeyPressEventHandler(AmiGridView.CheckKeyDigitForInvoice);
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

        private void txtpymtdays_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                // restrict the payment days to enter only numbers
                if (!((e.KeyChar >= '0' && e.KeyChar <= '9') || (e.KeyChar == 8)))
                {
                    e.Handled = true;
                }
                else
                {
                    e.Handled = false;
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtInvNo_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Same digits-and-Backspace rule as the payment days box, but with no try/catch.
            if (!((e.KeyChar >= '0' && e.KeyChar <= '9') || (e.KeyChar == 8)))
            {
                e.Handled = true;
            }
            else
            {
                e.Handled = false;
            }
        }

        private void frmJobworkPurchaseBELSAREXNew_FormClosed(object sender, FormClosedEventArgs e)
        {

            // The shared selection IDs go back to 0 so that the next form does not pick up this
            // form's choices.
            Program.oGlobal.SelectedCustomerId = 0;
            Program.oGlobal.SelectedItemId = 0;
            Program.oGlobal.SelectedSupplierId = 0;
            Program.oGlobal.SelectedAgentId = 0;
            // A new instance is stored so that the next use of this global gets a form that has
            // not been closed.
            Program.frmZJobworkPurchaseNew = new frmJobworkPurchaseBELSAREXNew();


        }

        protected override void Dispose(bool disposing)
        {
            // components holds the designer's non-control components and is null when there are
            // none.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }

}
