/*
 * Event handlers for a purchase entry form. They rebuild the column-11 amounts in DataGridView2
 * when the invoice total changes, and add the three GST amounts into a GST total and a net amount.
 * Other handlers set Program.FormTypeFlag when a list control gets focus, silence some
 * dataGridView1 data errors on null cells, write a TCS percentage into one grid row, and reload
 * the tax-type combo from the voucher type. The transport list reports its pick through the shared
 * Program.oGlobal.SelectedSupplierId. Failures in the guarded handlers are built into LogMessage,
 * shown, and written to the exception log.
 */
using System;
using System.Data.SqlClient;
using System.Windows.Forms;
using ObbeNix;
using System.Reflection;


namespace ABM_6.Forms.GPurchaseR
{
    public partial class frmGPRDressNew : Form
    {
        #region R2 Other Events

        /// <summary>
        /// Reads the invoice total and the received amount, treating blank text as 0. If the
        /// received amount is larger and positive, column 11 is reset to "0" and column 1 unchecked
        /// on rows 1 to Count-2 whose column 0 is "P" and whose column 11 is not blank. Rows 1 and
        /// 2 then get the invoice total. Example: total 500 and received 700 resets those rows,
        /// then writes "500" to rows 1 and 2. Otherwise rows 1 and 2 just get the total.
        /// </summary>
        private void txtTotal_TextChanged(object sender, EventArgs e)
        {
            try
            {
                double _totalinv = 0;
                double _totalrec = 0;
                if (txtTotal.Text != null && txtTotal.Text.ToString() != "")
                {
                    _totalinv = Convert.ToDouble(txtTotal.Text.ToString());
                }
                if (txtRecAmt.Text != null && txtRecAmt.Text.ToString() != "")
                {
                    _totalrec = Convert.ToDouble(txtRecAmt.Text.ToString());
                }

                if (_totalrec > _totalinv)
                {
                    if (_totalrec > 0)
                    {
                        if (DataGridView2.Rows.Count > 1)
                        {
                            // blnGridChanged stays false while the loop edits cells and is set
                            // true again before rows 1 and 2 are written.
                            blnGridChanged = false;
                            for (int ia = 1; ia < DataGridView2.Rows.Count - 1; ia++)
                            {
                                if (DataGridView2[0, ia].Value.ToString() == "P")
                                {
                                    if (DataGridView2[11, ia].Value != null && DataGridView2[11, ia].Value.ToString() != "")
                                    {
                                        DataGridView2[11, ia].Value = "0";
                                        DataGridView2[1, ia].Value = false;

                                    }
                                }

                            }

                            blnGridChanged = true;
                            DataGridView2[11, 1].Value = _totalinv.ToString();
                            DataGridView2[11, 2].Value = _totalinv.ToString();
                        }
                    }
                }
                else
                {
                    if (DataGridView2.Rows.Count > 1)
                    {
                        DataGridView2[11, 1].Value = _totalinv.ToString();
                        DataGridView2[11, 2].Value = _totalinv.ToString();
                    }
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show((LogMessage));
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// All three GST key handlers pass their own text box by reference to the shared
        /// KeyPressValidation.
        /// </summary>
        private void txtcgstAmt_KeyPress(object sender, KeyPressEventArgs e)
        {
            KeyPressValidation(ref txtcgstAmt, e);
        }

        private void txtsgstAmt_KeyPress(object sender, KeyPressEventArgs e)
        {
            KeyPressValidation(ref txtsgstAmt, e);
        }

        private void txtigstAmt_KeyPress(object sender, KeyPressEventArgs e)
        {
            KeyPressValidation(ref txtigstAmt, e);
        }

        /// <summary>
        /// Blank fields count as 0. Example: CGST 9, SGST 9 and IGST blank give a total GST of 18,
        /// and a taxable amount of 100 gives a net amount of 118.
        /// </summary>
        private void txtcgstAmt_TextChanged(object sender, EventArgs e)
        {
            try
            {
                double _cgt, _sgt, _igt, _gt, _ta, _tax;
                _cgt = 0; _sgt = 0; _igt = 0; _gt = 0; _ta = 0; _tax = 0;
                if (txtcgstAmt.Text.ToString().Trim() != "")
                {
                    _cgt = double.Parse(txtcgstAmt.Text.ToString());
                }
                if (txtsgstAmt.Text.ToString().Trim() != "")
                {
                    _sgt = double.Parse(txtsgstAmt.Text.ToString());
                }
                if (txtigstAmt.Text.ToString().Trim() != "")
                {
                    _igt = double.Parse(txtigstAmt.Text.ToString());
                }
                _gt = _cgt + _sgt + _igt;
                txtTotalGST.Text = _gt.ToString();
                if (txtTaxableAmt.Text.ToString().Trim() != "")
                {
                    _ta = double.Parse(txtTaxableAmt.Text.ToString());
                }
                _tax = _ta + _gt;
                txtNetAmt.Text = _tax.ToString();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show((LogMessage));
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void cmbUnit_SelectedIndexChanged(object sender, EventArgs e)
        {
        }

        private void alstItem_Enter(object sender, EventArgs e)
        {
            Program.FormTypeFlag = "I";
        }

        private void alstHSNCode_Enter(object sender, EventArgs e)
        {
            Program.FormTypeFlag = "HC";
        }

        private void alstcustomerNew_Enter(object sender, EventArgs e)
        {
            Program.FormTypeFlag = "S";
        }

        private void alstAgent_Enter(object sender, EventArgs e)
        {
            Program.FormTypeFlag = "B";
        }

        private void chkReverseCharge_CheckedChanged(object sender, EventArgs e)
        {
            // GST_Fuction runs before GST_Fuction_Grid each time the reverse-charge box changes.
            GST_Fuction();
            GST_Fuction_Grid();
        }

        /// <summary>
        /// Only three exact exception messages are handled, and only when the cell value is null;
        /// then ThrowException is cleared. Any other message or non-null value leaves the grid's
        /// default handling in place.
        /// </summary>
        private void dataGridView1_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
            if (e.Exception.Message == "Formatted value of the cell has a wrong type.")
            {
                Object cellValue = dataGridView1.Rows[e.RowIndex].Cells[e.ColumnIndex].Value;
                if (cellValue == null)
                {
                    e.ThrowException = false;
                }
            }
            else if (e.Exception.Message == " is not a valid value for Boolean.")
            {
                Object cellValue = dataGridView1.Rows[e.RowIndex].Cells[e.ColumnIndex].Value;
                if (cellValue == null)
                {
                    e.ThrowException = false;
                    // Returning here skips the checkbox-message test below, which could not match
                    // anyway since the message already equalled a different text.
                    return;
                }
            }
            if (e.Exception.Message == "The value provided for the DataGridViewCheckBoxCell has the wrong type.")
            {
                Object cellValue = dataGridView1.Rows[e.RowIndex].Cells[e.ColumnIndex].Value;
                if (cellValue == null)
                {
                    e.ThrowException = false;
                }
            }
        }

        #endregion

        #region TCS Tax
        private void txtInvoiceNo_TextChanged(object sender, EventArgs e)
        {
        }

        private void cmbtcs_SelectedIndexChanged(object sender, EventArgs e)
        {
            set_tcsper();
        }

        /// <summary>
        /// When cmbtcs reads "Yes", TcsPer is written into column 34 of the row eight from the end
        /// of the grid; any other text writes "0". Nothing is written if that row is hidden.
        /// </summary>
        public void set_tcsper()
        {
            if (dataGridView1.Rows.Count > 0)
            {
                if (dataGridView1.Rows.Count > 0)
                {
                    if (cmbtcs.Text == "Yes")
                    {
                        if (dataGridView1.Rows[dataGridView1.Rows.Count - 8].Visible == true)
                        {
                            dataGridView1[34, dataGridView1.Rows.Count - 8].Value = TcsPer;
                        }
                    }
                    else
                    {
                        if (dataGridView1.Rows[dataGridView1.Rows.Count - 8].Visible == true)
                        {
                            dataGridView1[34, dataGridView1.Rows.Count - 8].Value = "0";
                        }
                    }
                }
            }
        }
        #endregion

        private void cmbVoucherType_SelectedIndexChanged(object sender, EventArgs e)
        {
            // "Purchase" fills the tax-type combo through Fill_CmbTaxType1; every other voucher
            // type uses fill_comboSales2.
            if (cmbVoucherType.Text == "Purchase")
            {
                Fill_CmbTaxType1();
            }
            else
            {
                fill_comboSales2();
            }
        }

        #region Transport List
        
        /// <summary>
        /// Places the transport list 580 right of and 130 below the gbWork group box, sized 420 by
        /// 350. It lists accounts from Program.MyCmp2 in the transport group under the
        /// "UserAccountList12" section.
        /// </summary>
        private void alstTransport_ShowList()
        {
            alstTransport.X_Axis = gbWork.Location.X + 580;
            alstTransport.Y_Axis = gbWork.Location.Y + 130;
            alstTransport.W_Width = 420;
            alstTransport.H_Height = 350;
            alstTransport.objCmp = Program.MyCmp2;
            alstTransport.GrpNo = Program.oGlobal.GrpTransport.ToString();
            alstTransport.strSectionName = "UserAccountList12";
        }

        private void alstTransport_SelIndexChanged()
        {
            try
            {
                // The transport's id goes into the shared SelectedSupplierId, so other code
                // reading that value sees the transport account. Only the display text goes into
                // txtTransport.
                Program.oGlobal.SelectedSupplierId = alstTransport.SelId;
                txtTransport.Text = alstTransport.SelText;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show((LogMessage));
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // The components container is disposed only on an explicit dispose, not during
            // finalization, before the base form releases its own resources.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

    }
}
