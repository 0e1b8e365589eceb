/*
 * Holds the printing, selection and delivery-place lookup handlers of an invoice list form built
 * around a grid whose first column is a tick box and whose third column holds each row's numeric
 * id. The print button chooses a routine from the print-type combo text, and the delivery challan
 * routine gathers the ticked ids and passes them with header and footer parameters to a report
 * viewer. Picking a delivery place from the popup list writes to a text box whose change event
 * refills the grid. Closing the form clears the shared selection ids on the global state object.
 */
namespace ABM_6.Forms.Invoice
{
    using ABM6_Item;
    using ABM_6.MDI;
    using ABM_6.Reports.Master;
    using Weldano;
    using ClassLibrary1;
    using System;
    using System.Collections.Generic;
    using System.Reflection;
    using System.Windows.Forms;

    public partial class frmListInvoiceLumpOld : Form
    {
        /// <summary>
        /// Used for both "Delivery Challan" and "Packing Slip". Only ticked, visible rows count,
        /// and the last grid row is never examined. One ticked row with a null or "reference" value
        /// in column 5 cancels the whole print. For example, ticking rows 0 and 3 with ids 101 and
        /// 205 gives numArray {101, 205, 0, ...}. The slots past the selected count stay zero.
        /// </summary>
        public void Print_DelivaryChallan()
        {
            int rowCount = this.dataGridView1.Rows.Count - 1;
            int num2 = 0;
            long[] numArray = new long[rowCount];
            List<long> list = new List<long>();
            long[] numArray2 = new long[rowCount];
            for (int i = 0; i < rowCount; i++)
            {
                long num4 = 0L;
                if (Convert.ToBoolean(this.dataGridView1[0, i].Value))
                {
                    if (!this.dataGridView1.Rows[i].Visible)
                    {
                        continue;
                    }
                    if ((this.dataGridView1[5, i].Value != null) && (this.dataGridView1[5, i].Value.ToString() != "reference"))
                    {
                        num4 = long.Parse(this.dataGridView1[2, i].Value.ToString());
                        numArray[num2] = num4;
                        num2++;
                    }
                    else
                    {
                        MessageBox.Show("You Can not Print This Record", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                    }
                }
            }
            // Reached when no visible row was ticked, so nothing goes to the viewer.
            if (num2 == 0)
            {
                MessageBox.Show("Select Record To Print", "", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            else
            {
                // Defaults to "N" when neither address option is checked; the "HeaderVisible"
                // parameter carries this flag to the report.
                string str = "N";
                if (this.OptWithAddress.Checked)
                {
                    str = "Y";
                }
                else if (this.optWithoutAdd.Checked)
                {
                    str = "N";
                }
                // Only the first slot of the report id array is set; the rest stay zero.
                numArray2[0] = 1L;
                rptViewer sender = new rptViewer
                {
                    ReportName = "DeliveryChallanReport.Rpt",
                    ReportPath = Program.oGlobal.RptPath
                };
                // Without preview the viewer is told to send the report straight to the printer.
                if (!this.chkPrintPreview.Checked)
                {
                    sender.DirectPrint = "T";
                }
                // Reads the "DMFactor" value from the company INI file and falls back to "20" when
                // the key is absent.
                string strVal = INIAccess.INIRead(Program.oGlobal.CompanyIni, "ChallanList", "MaxCounter1", "20");
                List<AmisysItem> list2 = new List<AmisysItem>();
                list2.Add(new AmisysItem("HeaderVisible", 0L, str, 0.0));
                list2.Add(new AmisysItem("DMFactor", 0L, strVal, 0.0));
                list2.Add(new AmisysItem("Header", 0L, this.cmbPrintList.Text, 0.0));
                list2.Add(new AmisysItem("FooterName", 0L, Program.CmpName, 0.0));
                sender.ParameterList = list2;
                sender.intid = numArray;
                sender.Rptid = numArray2;
                sender.Show();
            }
        }

        private void dataGridView1_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
        }

        /// <summary>
        /// Any exception from the chosen print routine is caught here, shown to the user and
        /// written to the exception log.
        /// </summary>
        private void btnPrintNew_Click(object sender, EventArgs e)
        {
            try
            {
                // On XP the older print handler is used and the combo choice is ignored here.
                if (Program.OSFlag == "XP")
                {
                    this.btnPrint_Click(sender, e);
                }
                else
                {
                    string str = this.cmbPrintList.Text;
                    if (this.cmbPrintList.Text == "Invoice")
                    {
                        this.Print_Invoice();
                    }
                    else if ((str == "Delivery Challan") || (str == "Packing Slip"))
                    {
                        this.Print_DelivaryChallan();
                    }
                    else if (str == "InvoiceDetail")
                    {
                        this.Print_InvoiceListdetailNew();
                    }
                    else if (str == "Transport")
                    {
                        this.btnTransport_Click(sender, e);
                    }
                    else
                    {
                        // Any combo text not matched above prints the invoice list.
                        this.Print_InvoiceListNew();
                    }
                }
            }
            catch (Exception exception)
            {
                this.LogMessage = "Err ~ " + base.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + exception.Message + " Source : " + exception.Source;
                MessageBox.Show(this.LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
            }
        }

        /// <summary>
        /// Resets the shared customer, item, supplier and agent selections so later screens do not
        /// inherit them. It then replaces the global form reference with a new instance, so the
        /// next open gets a fresh form.
        /// </summary>
        private void frmListInvoiceLump_FormClosed(object sender, FormClosedEventArgs e)
        {
            Program.oGlobal.SelectedCustomerId = 0L;
            Program.oGlobal.SelectedItemId = 0L;
            Program.oGlobal.SelectedSupplierId = 0L;
            Program.oGlobal.SelectedAgentId = 0L;
            Program.frmZInvoiceList = new frmListInvoiceLumpOld();
        }

        /// <summary>
        /// Counts the ticked rows, stopping as soon as a second one is found, so intSelRecs ends as
        /// 0, 1 or 2. intID and intRow hold the last ticked row seen. For example, ticks on rows 1,
        /// 4 and 6 give intSelRecs 2, with intID and intRow taken from row 4. Callers can tell no
        /// selection, a single selection and a multiple selection apart. intID is left unchanged
        /// when nothing is ticked.
        /// </summary>
        public void Get_Selected_Invoices(ref int intSelRecs, ref long intID)
        {
            try
            {
                int rowCount = this.dataGridView1.Rows.Count;
                intSelRecs = 0;
                for (int i = 0; i < (rowCount - 1); i++)
                {
                    if (Convert.ToBoolean(this.dataGridView1[0, i].Value))
                    {
                        intID = long.Parse(this.dataGridView1[2, i].Value.ToString());
                        intSelRecs++;
                        this.intRow = i;
                        if (intSelRecs > 1)
                        {
                            break;
                        }
                    }
                }
            }
            catch (Exception exception)
            {
                this.LogMessage = "Err ~ " + base.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + exception.Message + " Source : " + exception.Source;
                MessageBox.Show(this.LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
            }
        }

        /// <summary>
        /// Opens a keyword picker for delivery places on any key press in the text box.
        /// </summary>
        private void txtDeliveryAt_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                string text = this.txtDeliveryAt.Text.ToString();
                AmisysItem selItem;
                frmList list = new frmList
                {
                    strKeyCode = "DeliveryAt",
                    Text = "Delivery At",
                    intKeyNo = 11L
                };
                // Key values 65 to 90 are the letter keys A to Z, so a typed letter becomes the
                // picker's starting search text.
                if ((e.KeyValue >= 65) && (e.KeyValue <= 90))
                {
                    list.InputText = e.KeyCode.ToString();
                }
                List<Keyword> list2 = new List<Keyword>();
                // Keyword group 11 holds the delivery place entries; each keyword text and group
                // number becomes one list item.
                list2 = Program.ObjKeywordDL.FillList(11L);
                List<AmisysItem> list3 = new List<AmisysItem>();
                for (int i = 0; i < list2.Count; i++)
                {
                    list3.Add(new AmisysItem(list2[i].KeyValue__Z_KeyValue, (long) list2[i].GrpNo__Z_GrpNo));
                }
                list.Myitems = list3;
                // Places the popup at a fixed offset from the container group box.
                list.X_Axis = this.gbContainer.Location.X + 180;
                list.Y_Axis = this.gbContainer.Location.Y + 30;
                list.W_Width = 300;
                list.H_Height = 350;
                if (e.KeyCode == Keys.Return)
                {
                    list.EnterKeyPressed = true;
                }
                else
                {
                    list.EnterKeyPressed = false;
                }
                // The picker is modal, so its selection is read only after it closes and before it
                // is disposed.
                list.ShowDialog();
                selItem = list.SelItem;
                list.Dispose();
                // Setting the text raises TextChanged, which refills the invoice grid. The TAB
                // then moves focus off the box.
                this.txtDeliveryAt.Text = selItem.Text;
                SendKeys.Send("{TAB}");
            }
            catch (Exception exception)
            {
                this.LogMessage = "Err ~ " + base.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + exception.Message + " Source : " + exception.Source;
                MessageBox.Show(this.LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
            }
        }

        /// <summary>
        /// Filters the grid again each time the delivery place text changes.
        /// </summary>
        private void txtDeliveryAt_TextChanged(object sender, EventArgs e)
        {
            this.Fill_InviceGridView();
        }

        /// <summary>
        /// The payment-days option changes the grid content, so the grid is filled again.
        /// </summary>
        private void chkWithPymtDays_Click(object sender, EventArgs e)
        {
            this.Fill_InviceGridView();
        }

        /// <summary>
        /// Disposes the designer component container before the base form releases its own
        /// resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
