/*
 * Turns a customer order fetched from the web into invoice grid rows and keeps the form's
 * quantity, rate and tax fields in step as the user edits them. Fill_DirectData_FromOrder reads
 * the order JSON, picks the rate list from the customer type, and looks up GST percentages from
 * the item's HSN slabs. It uses GetRate to reduce each tax-inclusive order rate to a pre-tax rate,
 * then appends one row per item that still has quantity left to dispatch. Every path that changes
 * rows ends with Weldano.AmiGridView.InvoiceGridCalculate_GST, then copies the last row's quantity
 * (column 28) and amount (column 55) into txtP and txtTotal. blnGridChanged, dataGridView1,
 * OrderId and ObjInvoice are shared form state used across these handlers.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.Linq;
using ABM6_Invoice;


namespace ABM_6.Forms.GInvoice
{
    public partial class frmGInvoiceBELLEVIOOnlineNew : Form
    {
        /// <summary>
        /// Recomputes every item row and refreshes the on-form totals from the grid's last row.
        /// </summary>
        private void button2_Click(object sender, EventArgs e)
        {
            // Setting the flag first makes the block below run on every click.
            blnGridChanged = true;
            if (blnGridChanged)
            {
                // Stops one short of the last row, which holds the totals read back at the end of
                // this method.
                for (int i = 0; i < dataGridView1.Rows.Count - 1; i++)
                {
                    Calculate(i, 0);
                }
                // Runs after the per-row Calculate calls so the GST pass sees each row's updated
                // values.
                Weldano.AmiGridView.InvoiceGridCalculate_GST(ref dataGridView1);
              
                int r = dataGridView1.Rows.Count;

                // Column 28 holds each row's dispatch quantity, and the last row's value is shown
                // as the quantity total.
                txtP.Text = dataGridView1[28, r - 1].Value.ToString();


                txtTotal.Text = dataGridView1[55, r - 1].Value.ToString();

            }
        }
        /// <summary>
        /// Converts the entered quantity into pieces, then reloads the rate when the company INI
        /// selects rate type "5".
        /// </summary>
        private void txtCartoonQty_TextChanged(object sender, EventArgs e)
        {
            try
            {
                double carton, qty;
                // In carton mode, pieces are cartons times quantity; e.g. txtCarton "12" and
                // txtCartoonQty "3" give txtPcs "36".
                if (chkCarton.Checked == true)
                {
                    carton = 1;
                    qty = 0;
                    // A blank or "0" carton size counts as 1, so the quantity passes through
                    // unchanged rather than becoming zero.
                    if (txtCarton.Text == "" || txtCarton.Text == "0")
                    {
                        carton = 1;
                    }
                    else
                    {
                        carton = Convert.ToDouble(txtCarton.Text);
                    }
                    if (txtCartoonQty.Text != "")
                    {
                        qty = Convert.ToDouble(txtCartoonQty.Text);
                    }
                    txtPcs.Text = ((carton * qty)).ToString();
                }
                else
                {
                    // Without carton mode the quantity is already in pieces and is copied as
                    // typed.
                    txtPcs.Text = txtCartoonQty.Text.ToString();
                }

                // The INI value defaults to "1" when the key is absent, so rate-list pricing
                // applies only when it is set to "5".
                string rateType = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceNew", "ItemRateType", "1");
                if (rateType == "5")
                {
                    DataTable dt = new DataTable();
                    // The cast throws if no rate list is selected; the catch below shows and logs
                    // that error.
                    long RateListId = ((Weldano.AmisysItem)cmbratelist.SelectedItem).Value;
                    dt = Program.ObjItemDL.ReadItemInvoice_dt(RateListId, alstItem.SelId);
                    Get_Rate_byRateList(dt);

                }


            }
            catch (Exception ex)
            {
                // Any failure is shown to the user and written to the exception log; txtPcs keeps
                // whatever was set before the error.
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Toggling carton mode reruns the conversion so txtPcs matches the new mode without
        /// retyping.
        /// </summary>
        private void chkCarton_CheckedChanged(object sender, EventArgs e)
        {
            txtCartoonQty_TextChanged(sender, e);
        }

        private void cmbtcs_SelectedIndexChanged(object sender, EventArgs e)
        {
            set_tcsper();
        }

        /// <summary>
        /// Writes the TCS percentage into column 34 of the row eight from the end when TCS is
        /// "Yes", or "0" otherwise.
        /// </summary>
        public void set_tcsper()
        {
            if (dataGridView1.Rows.Count > 0)
            {
                if (cmbtcs.Text == "Yes")
                {
                    // Indexing Count - 8 assumes the grid holds at least eight rows; the row is
                    // changed only while it is visible.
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

        /// <summary>
        /// Lets through only digits, backspace and '.', so the free-quantity box receives numeric
        /// text.
        /// </summary>
        private void txtfreeqty_KeyPress(object sender, KeyPressEventArgs e)
        {
            if ((e.KeyChar < '0' || e.KeyChar > '9') && (e.KeyChar != (char)8) &&               //  ASCII 8 - BackSpace
                    (e.KeyChar != '.'))
            {
                // Handled = true drops the key before it reaches the text box.
                e.Handled = true;
            }
            else
            {
                e.Handled = false;
            }
        }

        /// <summary>
        /// Opens the customer-wise item history for the customer and item currently picked in the
        /// two lists, as a modal dialog.
        /// </summary>
        private void btnHistory_Click(object sender, EventArgs e)
        {
            ABM_6.Reports.FinalAccounts.frmCustomerWiseItemsBELLEVIO form = new ABM_6.Reports.FinalAccounts.frmCustomerWiseItemsBELLEVIO();

            form.CustId = alstcustomerNew.SelId;
            form.ItemId = alstItem.SelId;
            form.CustName = alstcustomerNew.SelText;
            form.ItemName = alstItem.SelText;
            form.ShowDialog();
        }
        private void txtfreeqty_TextChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Restricts MRP input to digits and backspace, allowing a '.' only while the text has
        /// none, so at most one decimal point can be typed.
        /// </summary>
        private void cmbMRP_KeyPress(object sender, KeyPressEventArgs e)
        {

            if(cmbMRP.Text.Contains('.'))
            {
                // A '.' is already present, so a second one is rejected along with any other
                // non-digit.
                if ((e.KeyChar < '0' || e.KeyChar > '9') && (e.KeyChar != (char)8))               //  ASCII 8 - BackSpace
                 { e.Handled = true;  }
                else
                { e.Handled = false; }

            }
            else
            {
                if ((e.KeyChar < '0' || e.KeyChar > '9') && (e.KeyChar != (char)8) &&               //  ASCII 8 - BackSpace
                     (e.KeyChar != '.'))
                {
                    e.Handled = true;
                }
                else
                { e.Handled = false; }

            }

           

        }
        /// <summary>
        /// Sets the transport list's screen position relative to gbWork, its size, its company and
        /// account group, and its INI section before it is shown.
        /// </summary>
        private void alstTransport_ShowList()
        {
            alstTransport.X_Axis = gbWork.Location.X + 50;
            alstTransport.Y_Axis = gbWork.Location.Y + 190;
            alstTransport.W_Width = 420;
            alstTransport.H_Height = 350;
            alstTransport.objCmp = Program.MyCmp2;
            alstTransport.GrpNo = Program.oGlobal.GrpTransport.ToString();


            alstTransport.strSectionName = "UserAccountList12";

        }


        /// <summary>
        /// Reruns GST_Fuction on every change to the MRP text, including each keystroke.
        /// </summary>
        private void cmbMRP_TextChanged(object sender, EventArgs e)
        {
            GST_Fuction();
        }
        /// <summary>
        /// Loads the order identified by OrderId from the web service into the form and grid; any
        /// error is shown and logged, leaving whatever rows were already added.
        /// </summary>
        public void Fill_DirectData_FromOrder()
        {
            try
            {
                int r = 0;

                // The request is built from the configured web base URL and the current OrderId.
                string url_order = Program.oGlobal.WebURL + "ABM6/PHP/v0/order_by_id.php?om_id="+ OrderId;

               string json = Program.ObjAccountDL.webGetMethod(url_order);
                System.Web.Script.Serialization.JavaScriptSerializer serializer = new System.Web.Script.Serialization.JavaScriptSerializer();


                SyncModels.ordermodel OrderMBO = serializer.Deserialize<SyncModels.ordermodel>(json);



                // Stores the order id on the invoice object so the saved invoice stays linked to
                // this order.
                ObjInvoice.OrderId__IM_OrderId = OrderId;
              
                alstcustomerNew.SelId = int.Parse(OrderMBO.om_custid.ToString());
                alstcustomerNew.SelText = OrderMBO.om_custname;
                txtOrderNo.Text = OrderMBO.om_no;
                dtpOrderDate.Value = Convert.ToDateTime(OrderMBO.om_date.ToString());
            
                txtGStateCode.Text = "";

                // WholeSale and Retailer customers each select their configured rate list; other
                // customer types leave the current selection unchanged.
                if (OrderMBO.om_custtype == "WholeSale") {
                    r = 0;
                    // The scan covers every item without stopping, so if several share the
                    // configured id the last one ends up selected.
                    for (r = 0; r < cmbratelist.Items.Count; r++)
                    {
                        Weldano.AmisysItem Item;
                        Item = new Weldano.AmisysItem();
                        Item = (Weldano.AmisysItem)cmbratelist.Items[r];

                        if (Item.Value == Program.oGlobal.RateListQtyWholeWiseId)
                        {
                            cmbratelist.Text = Item.Text;
                        }
                    }
                }
                else if (OrderMBO.om_custtype == "Retailer")
                {
                    r = 0;
                    for (r = 0; r < cmbratelist.Items.Count; r++)
                    {
                        Weldano.AmisysItem Item;
                        Item = new Weldano.AmisysItem();
                        Item = (Weldano.AmisysItem)cmbratelist.Items[r];

                        if (Item.Value == Program.oGlobal.RateListQtyRetailWiseId)
                        {
                            cmbratelist.Text = Item.Text;
                        }
                    }
                }




                // The flag stays false while rows are inserted and is set back to true after the
                // final grid calculation.
                blnGridChanged = false;


                // r counts only the rows actually inserted, so skipped items leave no gaps in the
                // serial numbers.
                r = 0;
                for (int Row = 0; Row < OrderMBO.orderdetails.Count; Row++)
                {							                                                          //Over all Loop	


                    string CessType = "";
                    double Rate = 0;
                    double CgstPer = 0;
                    double SgstPer = 0;
                    double IgstPer = 0;
                    double CessPer = 0;

                    Rate = double.Parse(OrderMBO.orderdetails[Row].ot_rate.ToString());
                    CgstPer = 0;
                    SgstPer = 0;
                    IgstPer = 0;
                    CessPer = 0;


                    double mrp = double.Parse(OrderMBO.orderdetails[Row].c_mrp.ToString());

                    // IGST applies only when the customer has a GST state code that differs from
                    // the company's; an empty code is treated as in-state.
                    bool blnIgst = true;
                    txtGStateCode.Text = OrderMBO.om_custgststatecode.ToString();
                    if (txtGStateCode.Text == "" || txtGStateCode.Text == Program.oGlobal.StateCode)
                    {
                        blnIgst = false;
                    }

                    //****************  New work for GST  *****************
                    DataTable dt_HSN = new DataTable();
                    Program.ObjItemDL.ReadAll_HSNMasterTransaction(ref dt_HSN, long.Parse(OrderMBO.orderdetails[Row].c_hsnid));

                    // The first slab whose StartRate..EndRate range contains the rate wins and
                    // ends the scan.
                    for (int i = 0; i < dt_HSN.Rows.Count; i++)
                    {
                        double StartRate = 0;
                        double EndRate = 0;
                        StartRate = double.Parse(dt_HSN.Rows[i]["HT_StartRate"].ToString());
                        EndRate = double.Parse(dt_HSN.Rows[i]["HT_EndRate"].ToString());
                        if (dt_HSN.Rows[0]["HM_CessCalculateOn"] != null && dt_HSN.Rows[0]["HM_CessCalculateOn"].ToString() != "")
                        {
                            CessType = dt_HSN.Rows[i]["HM_CessCalculateOn"].ToString();
                        }


                        if (StartRate <= Rate && EndRate >= Rate)
                        {
                            if (blnIgst == false)
                            {
                                CgstPer = Convert.ToDouble(dt_HSN.Rows[i]["HT_CGST"].ToString());
                                SgstPer = Convert.ToDouble(dt_HSN.Rows[i]["HT_SGST"].ToString());
                                CessPer = Convert.ToDouble(dt_HSN.Rows[i]["HT_Cess"].ToString());
                            }
                            else
                            {
                                IgstPer = Convert.ToDouble(dt_HSN.Rows[i]["HT_IGST"].ToString());
                                CessPer = Convert.ToDouble(dt_HSN.Rows[i]["HT_Cess"].ToString());

                            }
                            break;
                        }
                        else
                        {
                            // A slab with EndRate 0 that the rate did not fall into still sets the
                            // percentages, but the loop continues, so a later slab whose range
                            // matches overrides them; e.g. slabs 0–1000 and 1000–0 with rate 1500
                            // take the second slab's rates.
                            if (EndRate == 0)
                            {
                                if (blnIgst == false)
                                {
                                    CgstPer = Convert.ToDouble(dt_HSN.Rows[i]["HT_CGST"].ToString());
                                    SgstPer = Convert.ToDouble(dt_HSN.Rows[i]["HT_SGST"].ToString());
                                    CessPer = Convert.ToDouble(dt_HSN.Rows[i]["HT_Cess"].ToString());
                                }
                                else
                                {
                                    IgstPer = Convert.ToDouble(dt_HSN.Rows[i]["HT_IGST"].ToString());
                                    CessPer = Convert.ToDouble(dt_HSN.Rows[i]["HT_Cess"].ToString());
                                }
                            }
                        }
                    }
                    long ItemId = long.Parse(OrderMBO.orderdetails[Row].ot_itemid.ToString());
                    double alreadyPcs = 0;
                    double orderQty = 0;
                    double dispatchqty = 0;
                    orderQty = Convert.ToDouble(OrderMBO.orderdetails[Row].ot_qty.ToString());
                    // Quantity already invoiced against this order and item; only the remainder is
                    // offered for dispatch.
                    alreadyPcs = Program.ObjInvoiceDL.GetInvoiceQty(OrderId.ToString(), ItemId.ToString(),0);
                    // For example, ordered 10 with 4 already invoiced gives 6; items with nothing
                    // left are skipped and get no row.
                    dispatchqty = orderQty - alreadyPcs;
                    if (dispatchqty <= 0)
                    {
                        continue;
                    }

                    // Each row is inserted below row 0, after the rows added so far, keeping the
                    // order's item sequence.
                    dataGridView1.Rows.Insert(r + 1, 1);
                    dataGridView1[0, r + 1].Value = r + 1;
                    dataGridView1[1, r + 1].Value = OrderId;
                    dataGridView1[3, r + 1].Value = OrderMBO.orderdetails[Row].c_barcode;
                    dataGridView1[4, r + 1].Value = ItemId;
                    dataGridView1[5, r + 1].Value = OrderMBO.orderdetails[Row].IM_ItemName.ToString();
                    dataGridView1[10, r + 1].Value = "I";
                    dataGridView1[7, r + 1].Value = OrderMBO.orderdetails[Row].c_godown;
                    dataGridView1[9, r + 1].Value = OrderMBO.orderdetails[Row].c_mrp;
                    dataGridView1[8, r + 1].Value = OrderMBO.orderdetails[Row].c_packing;
                    dataGridView1[13, r + 1].Value = OrderMBO.orderdetails[Row].ot_rate;
                    dataGridView1[14, r + 1].Value = OrderMBO.orderdetails[Row].c_pcspercartoon;
                    dataGridView1[15, r + 1].Value = orderQty;
                    dataGridView1[16, r + 1].Value = "0";
                    dataGridView1[17, r + 1].Value = CessType;
                    dataGridView1[12, r + 1].Value = OrderMBO.orderdetails[Row].c_hsnid;
                    dataGridView1[11, r + 1].Value = OrderMBO.orderdetails[Row].c_hsncode;
                    dataGridView1[23, r + 1].Value = OrderMBO.orderdetails[Row].c_color;
                    dataGridView1[31, r + 1].Value = "P";
                    dataGridView1[32, r + 1].Value = 0;
                    dataGridView1[25, r + 1].Value = orderQty;

                    #region Qty_Update_If_Invoice_Already_Created       
                    // Columns 27, 33, 28 and 29 all start at the remaining quantity, while 25
                    // keeps the full order quantity and 26 the invoiced part.
                    dataGridView1[26, r + 1].Value = alreadyPcs;
                    dataGridView1[27, r + 1].Value = dispatchqty;
                    dataGridView1[33, r + 1].Value = dispatchqty;

                    dataGridView1[28, r + 1].Value = dispatchqty;
                    dataGridView1[29, r + 1].Value = dispatchqty;
                    #endregion


                    //************* Changes for Revised mrp for GST  *******
                    double Amt = GetRate(CessType, mrp, CgstPer, SgstPer, IgstPer, CessPer, Rate);
                    // Column 34 receives the order rate with GST (and cess) taken out, as computed
                    // by GetRate.
                    dataGridView1[34, r + 1].Value = Amt;
                    //**************   End  ****************


                    dataGridView1[35, r + 1].Value = OrderMBO.orderdetails[Row].ot_amt.ToString();
                    // Columns 40 to 42 start at zero for every row loaded from an order.
                    dataGridView1[40, r + 1].Value = "0";
                    dataGridView1[41, r + 1].Value = "0";
                    dataGridView1[42, r + 1].Value = "0";

                    dataGridView1[45, r + 1].Value = OrderMBO.orderdetails[Row].ot_amt.ToString();
                    dataGridView1[46, r + 1].Value = CgstPer;
                    dataGridView1[48, r + 1].Value = SgstPer;
                    dataGridView1[50, r + 1].Value = IgstPer;
                    dataGridView1[53, r + 1].Value = CessPer;
                    // Columns 35, 45 and 55 all start at the order line amount; the grid
                    // calculation after the loop recomputes from these values.
                    dataGridView1[55, r + 1].Value = OrderMBO.orderdetails[Row].ot_amt.ToString();

                    r++;
                }

                // A single GST calculation after all rows are inserted also refreshes the totals
                // row read below.
                Weldano.AmiGridView.InvoiceGridCalculate_GST(ref dataGridView1);
                blnGridChanged = true;

                // A received amount is shown only when positive; zero keeps the field hidden.
                if (ObjInvoice.ReceivedAmount > 0)
                {
                    lblRcvd.Visible = true;
                    txtRcvdAmt.Visible = true;
                    txtRcvdAmt.Text = ObjInvoice.ReceivedAmount.ToString();
                }

                int rowCount = dataGridView1.Rows.Count;

                txtP.Text = dataGridView1[28, rowCount - 1].Value.ToString();
                txtTotal.Text = dataGridView1[55, rowCount - 1].Value.ToString();

                // Once money has been received, the customer list is locked so the invoice cannot
                // move to another customer.
                if (ObjInvoice.ReceivedAmount > 0)
                {
                    alstcustomerNew.Enabled = false;
                }

            }

            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Removes tax from a tax-inclusive amount; percentages arrive as whole numbers and are
        /// divided by 100 first.
        /// </summary>
        public double GetRate(string CessType, double mrp, double CgstPer, double SgstPer, double IgstPer, double CessPer, double Amount)
        {
                        
            try
            {
                double Rate = 0;
                double cgstper = 0.00;
                double sgstper = 0.00;
                double igstper = 0;
                double cessper = 0;
                double cessall = 0;


                cgstper = CgstPer / 100;
                sgstper = SgstPer / 100;
                igstper = IgstPer / 100;
                cessper = CessPer / 100;
                              
                // Total multiplier including cess; e.g. CGST 9 and SGST 9 with no cess give 1.18.
                cessall= cgstper + sgstper + igstper + cessper + 1;
               
                // For MRP-based cess the cess is a fixed share of the MRP, so it is subtracted
                // before dividing by the GST multiplier; e.g. MRP 200, cess 1%, amount 120, GST
                // 18% gives (120 - 2) / 1.18 = 100.
                if (CessType == "MRP")
                {
                    double cess = mrp * cessper;
                    double cessmrp = cgstper + sgstper + igstper + 1;
                    double RateWithoutTax = (Amount - cess) / cessmrp;

                    Rate = RateWithoutTax;
                }
                else
                {
                    // Otherwise cess is a percentage of the rate itself, so one division removes
                    // every tax; e.g. 118 / 1.18 = 100.
                    double RateWithoutTax = Amount / cessall;
                    Rate = RateWithoutTax;
                }
                return Rate;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                // On an error the message is shown and logged, and the caller receives 0 as the
                // rate.
                return 0;
            }
        }

        /// <summary>
        /// Releases the designer components when disposing, then lets the base form release its own
        /// resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
