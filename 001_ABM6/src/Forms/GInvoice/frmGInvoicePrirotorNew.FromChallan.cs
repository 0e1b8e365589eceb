/*
 * Fills a sales invoice form from stored challans and handles several of its control events.
 * Fill_DirectData_FromChallan copies the header fields of the first challan into the form, writes
 * one grid row per challan transaction, picks GST rates from HSN rate slabs, and then has
 * InvoiceGridCalculate_GST total the grid. SMS_AfterSave, sendSMS and Send_Message run in that
 * order: the dialog chooses message templates, sendSMS finds mobile numbers per invoice, and
 * Send_Message sends each message and appends a CSV line to an outbox folder. The handlers also
 * update shared static state, such as Program.FormTypeFlag and Program.oGlobal.SelectedSupplierId.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using System.Data.SqlClient;
using System.Data;
using Weldano;
using ClassLibrary1;
using ABM6_Invoice;
using ABM6_Item;
using System.Xml.Serialization;
using ExcelApp = Microsoft.Office.Interop.Excel;
using System.Runtime.InteropServices;
using CrystalDecisions.Shared;

using ABM6_Challan;
using ABM6_Challan.Defination;
using ABM6_Challan.DataLayer;

namespace ABM_6.Forms.GInvoice
{
    public partial class frmGInvoicePrirotorNew : Form
    {
        /// <summary>
        /// Header fields come from the first challan returned for Id. The grid rows come from
        /// strChallanId, a form field, and not from the Id argument. Any exception is shown and
        /// logged by the catch block, so fields written before the failure keep their new values.
        /// </summary>
        public void Fill_DirectData_FromChallan(string Id)
        {
            try
            {
                List<ABM6_Challan.Defination.Challan> ar = new List<ABM6_Challan.Defination.Challan>();
                ABM6_Challan.Defination.Challan Challan1 = new ABM6_Challan.Defination.Challan();

                // The flag is read from the company INI file and defaults to "F". Only the exact
                // value "T" locks the customer list and the challan number box.
                string strflag = INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceNew", "custmoreFlag", "F");
                if (strflag == "T")
                {
                    alstcustomerNew.Enabled = false;
                    txtChallanNo.Enabled = false;
                }
                else
                {
                    alstcustomerNew.Enabled = true;
                    txtChallanNo.Enabled = true;
                }

                ar = ObjChallanDL.Read_ChallanForInvoice(Id);
                // An empty challan list throws here, before any control is filled, and the catch
                // block reports the error.
                Challan1 = ar[0];
                string Challanno = "";
                string BaleNo = "";
                // The invoice and bale numbers of all challans are joined with commas. For
                // example, challans 12 and 15 build "12,15," and the trim below turns it into
                // "12,15".
                for (int i = 0; i < ar.Count; i++)
                {

                    Challanno = Challanno + ar[i].InvoiceNumber__IM_InvoiceNo + ",";
                    BaleNo = BaleNo + ar[i].BaleNo__IM_BaleNo + ",";



                }
                if (Challanno.Length > 0)
                {
                    // This drops the trailing comma. The length check keeps an empty string from
                    // calling Substring with length -1.
                    Challanno = Challanno.Substring(0, Challanno.Length - 1);
                }
                if (BaleNo.Length > 0)
                {
                    BaleNo = BaleNo.Substring(0, BaleNo.Length - 1);
                }
                txtChallanNo.Text = Challanno.ToString();
                txtBaleNo.Text = BaleNo.ToString();
                // The customer id is turned into a string and parsed back into an int, so a value
                // that does not fit an int throws into the catch block.
                alstcustomerNew.SelId = int.Parse(Challan1.CustomerId__IM_CustId.ToString());
                alstcustomerNew.SelText = Challan1.CustName.ToString();
                txtLrNo.Text = Challan1.LRNo__IM_LRNo.ToString();
                txtOrderNo.Text = Challan1.OrderNo__IM_OrderNo.ToString();
                // The bale count is taken from the SelectedChallanNo field, not from the number of
                // challans read above.
                txtNoOfBales.Text = SelectedChallanNo.ToString();
                dtpDate.Value = Challan1.Date__IM_Date;
                dtpChallanDate.Value = Challan1.Date__IM_Date;
                dtpLrDate.Value = Challan1.LRDate__IM_LRDate;
                alstAgent.SelId = int.Parse(Challan1.AgentId__IM_AgentId.ToString());
                alstAgent.SelText = Challan1.AgentName.ToString();
                alstHaste.SelId = Challan1.HasteId__IM_HasteId;
                alstHaste.SelText = Challan1.HasteName;
                txtDeliveryAt.Text = Challan1.DeliveryAt__IM_DeliveryAt.ToString();
                txtRemarks.Text = Challan1.Remarks1__IM_Remarks1;
                txtTranRemarks.Text = Challan1.Remarks2__IM_Remarks2;
                txtTransport.Text = Challan1.TransportName__IM_Transport.ToString();

                ItemGroup IG = new ItemGroup();
                ABM6_Item.Item Item1 = new ABM6_Item.Item();
                List<ChallanTransaction> ar1 = new List<ChallanTransaction>();
                ar1 = ObjChallanDL.Read_Transaction_Data_ForInvoice(strChallanId);


                int ItemID, GrpNo;

                bool blnFlag = true;
                // blnFlag is false when the party state code is blank or equals the company state
                // code. Those rows get CGST and SGST in columns 46 and 48. Any other state code
                // gets IGST in column 50.
                if (txtGStateCode.Text == "" || txtGStateCode.Text == Program.oGlobal.StateCode)
                {
                    blnFlag = false;
                }

                // blnGridChanged stays false while rows are written and totalled, and is set true
                // again only after InvoiceGridCalculate_GST.
                blnGridChanged = false;
                for (int i = 0; i < ar1.Count; i++)
                {
                    // Each row is inserted at i + 1, so grid row 0 stays above the challan lines,
                    // and column 0 holds the serial number counting from 1.
                    dataGridView1.Rows.Insert(i + 1, 1);
                    dataGridView1[0, i + 1].Value = (i + 1);
                    ItemID = Convert.ToInt32(ar1[i].ItemId__IT_ItemId.ToString());
                    Item1 = Program.ObjItemDL.ReadItem(ItemID);
                    GrpNo = Convert.ToInt32(Item1.GroupNo__IM_GrpNo.ToString());
                    dataGridView1[1, i + 1].Value = alstcustomerNew.SelId;
                    dataGridView1[2, i + 1].Value = GrpNo;
                    dataGridView1[3, i + 1].Value = Item1.GroupName;
                    dataGridView1[4, i + 1].Value = ar1[i].ItemId__IT_ItemId.ToString();
                    dataGridView1[5, i + 1].Value = ar1[i].ItemName.ToString();
                    dataGridView1[10, i + 1].Value = "I";
                    dataGridView1[6, i + 1].Value = ar1[i].Id__IT_Id.ToString();
                    dataGridView1[7, i + 1].Value = ar1[i].Desc2__IT_Desc2;
                    dataGridView1[21, i + 1].Value = ar1[i].Desc3__IT_Desc3.ToString();
                    dataGridView1[23, i + 1].Value = ar1[i].Desc4__IT_Desc4;
                    dataGridView1[31, i + 1].Value = ar1[i].RateType__IT_RateType.ToString();
                    // Column 33 is written here as a double and again later as a string, and the
                    // later string value is the one left in the cell.
                    dataGridView1[33, i + 1].Value = Convert.ToDouble(ar1[i].Pcs__IT_Pcs.ToString());
                    dataGridView1[28, i + 1].Value = Convert.ToDouble(ar1[i].Pcs__IT_Pcs.ToString());
                    dataGridView1[29, i + 1].Value = Convert.ToDouble(ar1[i].Mtrs__IT_Mtrs.ToString());
                    dataGridView1[32, i + 1].Value = ar1[i].StockQty__IT_StockQty.ToString();
                    dataGridView1[33, i + 1].Value = ar1[i].Pcs__IT_Pcs.ToString();
                    dataGridView1[34, i + 1].Value = ar1[i].Rate__IT_Rate.ToString();
                    dataGridView1[35, i + 1].Value = ar1[i].SubTotal__IT_SubTotal.ToString();
                    // Both discount columns take the form-level Discount value, not a value from
                    // the transaction.
                    dataGridView1[40, i + 1].Value = Discount.ToString();
                    dataGridView1[41, i + 1].Value = Discount.ToString();
                    dataGridView1[12, i + 1].Value = ar1[i].HSNId__IT_HSNId.ToString();
                    dataGridView1[11, i + 1].Value = ar1[i].HSNCode.ToString();

                    // A positive HSN id loads that HSN's rate slabs. Rows with no HSN id get no
                    // tax columns filled here.
                    if (ar1[i].HSNId__IT_HSNId > 0)
                    {
                        DataTable data = new DataTable();
                        Program.ObjItemDL.ReadAll_HSNMasterTransaction(ref data, ar1[i].HSNId__IT_HSNId);
                        for (int j = 0; j < data.Rows.Count; j++)
                        {
                            double dblStartRate = 0;
                            double dblEndRate = 0;
                            double dblRate = 0;
                            dblRate = ar1[i].Rate__IT_Rate;
                            dblStartRate = double.Parse(data.Rows[j]["HT_StartRate"].ToString());
                            dblEndRate = double.Parse(data.Rows[j]["HT_EndRate"].ToString());

                            // A slab applies when the item rate falls within its start and end
                            // rates, inclusive, and the loop then stops. For example, with slabs
                            // 0–1000 and 1001–0, a rate of 500 stops at the first slab. A rate of
                            // 1500 misses it and falls to the end-rate-0 case below.
                            if (dblStartRate <= dblRate && (dblEndRate >= dblRate))
                            {
                                // When chkIsIGST is checked, the export rate columns
                                // (HT_CGSTExport, HT_SGSTExport, HT_IGSTExport) are used instead
                                // of the normal ones, in both the local and the IGST case.
                                if (blnFlag == false)
                                {
                                    if (chkIsIGST.Checked == false)
                                    {
                                        dataGridView1[46, i + 1].Value = data.Rows[j]["HT_CGST"].ToString();
                                        dataGridView1[48, i + 1].Value = data.Rows[j]["HT_SGST"].ToString();
                                    }
                                    else
                                    {
                                        dataGridView1[46, i + 1].Value = data.Rows[j]["HT_CGSTExport"].ToString();
                                        dataGridView1[48, i + 1].Value = data.Rows[j]["HT_SGSTExport"].ToString();
                                    }
                                }
                                else
                                {
                                    if (chkIsIGST.Checked == false)
                                    {
                                        dataGridView1[50, i + 1].Value = data.Rows[j]["HT_IGST"].ToString();
                                    }
                                    else
                                    {
                                        dataGridView1[50, i + 1].Value = data.Rows[j]["HT_IGSTExport"].ToString();
                                    }
                                }
                                // The break makes the first slab whose range holds the rate final.
                                // Later slabs are not checked.
                                break;

                            }
                            else if (dblEndRate == 0)
                            {
                                // A slab with end rate 0 is applied whatever its start rate is,
                                // but the loop keeps going. A later slab whose range holds the
                                // rate overwrites these values. For example, slab order 1001–0
                                // then 0–1000 with a rate of 500 ends with the second slab's
                                // rates.
                                if (blnFlag == false)
                                {
                                    if (chkIsIGST.Checked == false)
                                    {
                                        dataGridView1[46, i + 1].Value = data.Rows[j]["HT_CGST"].ToString();
                                        dataGridView1[48, i + 1].Value = data.Rows[j]["HT_SGST"].ToString();
                                    }
                                    else
                                    {
                                        dataGridView1[46, i + 1].Value = data.Rows[j]["HT_CGSTExport"].ToString();
                                        dataGridView1[48, i + 1].Value = data.Rows[j]["HT_SGSTExport"].ToString();
                                    }
                                }
                                else
                                {
                                    if (chkIsIGST.Checked == false)
                                    {
                                        dataGridView1[50, i + 1].Value = data.Rows[j]["HT_IGST"].ToString();
                                    }
                                    else
                                    {
                                        dataGridView1[50, i + 1].Value = data.Rows[j]["HT_IGSTExport"].ToString();
                                    }
                                }
                            }
                        }
                    }
                }
                // Totals are computed only after every row is written. The grid is passed by ref
                // to the shared grid helper.
                Weldano.AmiGridView.InvoiceGridCalculate_GST(ref dataGridView1);
                blnGridChanged = true;
                int cnt = dataGridView1.Rows.Count;
                // The last grid row is read as the totals row: column 28 gives the pieces total
                // and column 55 the amount total. A null value there throws into the catch block.
                txtP.Text = dataGridView1[28, cnt - 1].Value.ToString();
                txtTotal.Text = dataGridView1[55, cnt - 1].Value.ToString();
            }
            catch (System.Exception ex)
            {
                // The log line joins the form name, the current method name, the exception message
                // and its source. The line is shown to the user and then written to the exception
                // log.
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source + "";
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Every edit of the rate re-runs the HSN selection handler first and then GST_Fuction.
        /// </summary>
        private void txtRate_TextChanged(object sender, EventArgs e)
        {
            alstHSNCode_SelIndexChanged();
            GST_Fuction();

        }

        private void alstHSNCode_Enter(object sender, EventArgs e)
        {
            // FormTypeFlag is static program state. It holds the code of whichever list last
            // received focus: "HC", "I" or "C".
            Program.FormTypeFlag = "HC";
        }

        private void alstItem_Enter(object sender, EventArgs e)
        {

            Program.FormTypeFlag = "I";
        }

        private void alstcustomerNew_Enter(object sender, EventArgs e)
        {
            Program.FormTypeFlag = "C";
        }

        /// <summary>
        /// The dialog chooses customer and agent message templates, and each chosen template is
        /// passed to sendSMS with the saved invoice id. When sendSMS returns true, the whole method
        /// ends at once: later templates, the agent pass and the "OK" message are skipped.
        /// </summary>
        private void SMS_AfterSave(long Id)
        {
            try
            {
                ABM_6.Forms.Invoice.frmsms objSMS = new ABM_6.Forms.Invoice.frmsms();
                bool blnFlag = false;
                // ShowDialog blocks until the SMS dialog closes. Its item and description arrays
                // are read only after that.
                objSMS.ShowDialog(); // For Customer
                string[] ItemNameC = objSMS.Item;
                string[] SMSItemDescriptionC = objSMS.SMSDescription;
                string[] ItemNameA = objSMS.ItemA;
                string[] SMSItemDescriptionA = objSMS.SMSAgentDescriptionAgent;

                if (ItemNameC != null && ItemNameC.Length > 0)
                {
                    // The descriptions are indexed by the item-name array's length, so each
                    // description array must be at least as long as its name array. A shorter one
                    // throws into the catch block.
                    for (int i = 0; i < ItemNameC.Length; i++)
                    {
                        blnFlag = sendSMS(SMSItemDescriptionC[i], "C", Id.ToString());
                        if (blnFlag == true)
                        {
                            return;
                        }
                    }
                }
                if (ItemNameA != null && ItemNameA.Length > 0)
                {
                    for (int i = 0; i < ItemNameA.Length; i++)
                    {
                        blnFlag = sendSMS(SMSItemDescriptionA[i], "A", Id.ToString());
                        if (blnFlag == true)
                        {
                            return;
                        }
                    }
                }

                // The "OK" box appears only when no sendSMS call returned true, which includes the
                // case where nothing was selected.
                MessageBox.Show("OK");
            }
            catch (System.Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source + "";
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Returns true to tell the caller to stop. That happens when an account has no mobile
        /// number or when an exception is caught. An empty invoice list returns false without
        /// sending anything.
        /// </summary>
        public bool sendSMS(string SMSDesc, string strFlag, string strInvoicesList)
        {
            try
            {
                bool blnFlag = false;

                List<ABM6_Account.Account> ar = new List<ABM6_Account.Account>();
                List<ABM6_Invoice.Defination.Invoice> ar1 = new List<ABM6_Invoice.Defination.Invoice>();

                if (strInvoicesList != "")
                {
                    if (strFlag == "C")
                    {
                        // The read fills ar by reference with one account per returned invoice.
                        // ar[i] is used beside ar1[i], so both lists must line up index by index.
                        ar1 = Program.ObjInvoiceDL.ReadAll_SelectedCustomerNum(ref ar, strInvoicesList);
                    }
                    else
                    {
                        ar1 = Program.ObjInvoiceDL.ReadAll_SelectedAgentName(ref ar, strInvoicesList);
                    }
                    for (int i = 0; i < ar1.Count; i++)
                    {
                        // The mobile fields are joined here only to test whether any of them is
                        // non-empty. The joined string is never sent.
                        string number = "";

                        if (ar[i].AccDetails.CtMob1__AD_CtMob1 != null && ar[i].AccDetails.CtMob1__AD_CtMob1.ToString() != "")
                        {
                            number = ar[i].AccDetails.CtMob1__AD_CtMob1.ToString();
                        }
                        if (ar[i].AccDetails.CtMob2__AD_CtMob2 != null && ar[i].AccDetails.CtMob2__AD_CtMob2.ToString() != "")
                        {
                            number += ar[i].AccDetails.CtMob2__AD_CtMob2.ToString();
                        }
                        if (ar[i].AccDetails.CtMob3__AD_CtMob3 != null && ar[i].AccDetails.CtMob3__AD_CtMob3.ToString() != "")
                        {
                            number += ar[i].AccDetails.CtMob3__AD_CtMob3.ToString();
                        }
                        if (ar[i].AccDetails.CtMob4__AD_CtMob4 != null && ar[i].AccDetails.CtMob4__AD_CtMob4.ToString() != "")
                        {
                            number += ar[i].AccDetails.CtMob4__AD_CtMob4.ToString();
                        }
                        if (ar[i].AccDetails.CtMob5__AD_CtMob5 != null && ar[i].AccDetails.CtMob5__AD_CtMob5.ToString() != "")
                        {
                            number += ar[i].AccDetails.CtMob5__AD_CtMob5.ToString();
                        }
                        if (number == "")
                        {
                            // The first account with no mobile number ends the whole run, even
                            // when accounts earlier in the loop were already messaged.
                            MessageBox.Show("Enter  Number First");
                            blnFlag = true;
                            return true;
                        }
                        // The invoice fields copied here are the merge values for the template
                        // text in Send_Message.
                        SmsVariable clsVariable = new SmsVariable();

                        clsVariable.Prefix = ar1[i].Prefix__IM_Prefix;
                        clsVariable.InvNo = ar1[i].InvNo__IM_InvNo;
                        clsVariable.InvoiceNo = ar1[i].InvoiceNumber__IM_InvoiceNo;
                        clsVariable.InvDate = ar1[i].Date__IM_Date;
                        clsVariable.LrNo = ar1[i].LRNo__IM_LRNo;
                        clsVariable.LrDate = ar1[i].LRDate__IM_LRDate;
                        clsVariable.Amount = ar1[i].BillAmt__IM_BillAmt;
                        clsVariable.TransportName = ar1[i].TransportName__IM_Transport;

                        clsVariable.CustName = ar1[i].CustName;
                        clsVariable.AgentName = ar1[i].AgentName;


                        // Each non-empty mobile field gets its own Send_Message call. For example,
                        // an account with only the second and third fields filled receives two
                        // messages.
                        if (ar[i].AccDetails.CtMob1__AD_CtMob1 != null && ar[i].AccDetails.CtMob1__AD_CtMob1.ToString() != "")
                        {
                            number = ar[i].AccDetails.CtMob1__AD_CtMob1.ToString();
                            Send_Message(SMSDesc, number, ar1[i].InvNo__IM_InvNo.ToString(), clsVariable);
                        }
                        if (ar[i].AccDetails.CtMob2__AD_CtMob2 != null && ar[i].AccDetails.CtMob2__AD_CtMob2.ToString() != "")
                        {
                            number = ar[i].AccDetails.CtMob2__AD_CtMob2.ToString();
                            Send_Message(SMSDesc, number, ar1[i].InvNo__IM_InvNo.ToString(), clsVariable);
                        }
                        if (ar[i].AccDetails.CtMob3__AD_CtMob3 != null && ar[i].AccDetails.CtMob3__AD_CtMob3.ToString() != "")
                        {
                            number = ar[i].AccDetails.CtMob3__AD_CtMob3.ToString();
                            Send_Message(SMSDesc, number, ar1[i].InvNo__IM_InvNo.ToString(), clsVariable);
                        }
                        if (ar[i].AccDetails.CtMob4__AD_CtMob4 != null && ar[i].AccDetails.CtMob4__AD_CtMob4.ToString() != "")
                        {
                            number = ar[i].AccDetails.CtMob4__AD_CtMob4.ToString();
                            Send_Message(SMSDesc, number, ar1[i].InvNo__IM_InvNo.ToString(), clsVariable);
                        }
                        if (ar[i].AccDetails.CtMob5__AD_CtMob5 != null && ar[i].AccDetails.CtMob5__AD_CtMob5.ToString() != "")
                        {
                            number = ar[i].AccDetails.CtMob5__AD_CtMob5.ToString();
                            Send_Message(SMSDesc, number, ar1[i].InvNo__IM_InvNo.ToString(), clsVariable);
                        }
                    }
                }

                return blnFlag;
            }
            catch (System.Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source + "";
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                // A caught exception also returns true, so SMS_AfterSave stops sending further
                // templates.
                return true;
            }
        }

        /// <summary>
        /// Merges the template with the company name and invoice values, then sends it through the
        /// gateway with the user id and password from Program.oGlobal. There is no try/catch here,
        /// so a failure propagates to the sendSMS catch block.
        /// </summary>
        public void Send_Message(string Desc, string Number, string InvNo, SmsVariable clsVariable)
        {
            string newMessage = sms.Create_Message_Invoice(Desc, Program.CmpName, clsVariable);

            string strStatus = "";
            strStatus = sms.SendSMS_GateWay_New(Number, newMessage, Program.oGlobal.smsUserId, Program.oGlobal.smsPassword);
            // Only the exact status "OK" leads to an outbox entry. Any other status is dropped
            // silently, with no log line and no message.
            if (strStatus == "OK")
            {
                string strPath = AppDomain.CurrentDomain.BaseDirectory;

                // The SMS and SMS\Outbox folders are created under the application base directory
                // the first time a send succeeds.
                if (!Directory.Exists(strPath + "\\SMS"))
                {
                    Directory.CreateDirectory(strPath + "\\SMS");
                }
                if (!Directory.Exists(strPath + "\\SMS\\Outbox"))
                {
                    Directory.CreateDirectory(strPath + "\\SMS\\Outbox");
                }

                var dt1 = DateTime.Now.Date;
                // The timestamp has the form yyyyMMdd_HHmmss. For example, 5 Mar 2024 at 09:07:03
                // gives "20240305_090703". Two sends of the same invoice number in the same second
                // use the same file name, and FileMode.Append keeps the earlier line.
                string str = dt1.Year + dt1.Month.ToString("00") + dt1.Day.ToString("00") + "_" +
                                    DateTime.Now.Hour.ToString("00") + DateTime.Now.Minute.ToString("00") + DateTime.Now.Second.ToString("00");

                // The file name joins the company code, the timestamp and the invoice number, so
                // each second of sending for an invoice gets its own CSV file.
                string strFileName = strPath + "SMS\\Outbox\\" + Program.CmpCode.ToString() + "_" + str + "_" + InvNo + ".csv";

                FileStream LogFile = new FileStream(strFileName, FileMode.Append, FileAccess.Write);
                StreamWriter LogWriter = new StreamWriter(LogFile);
                // Each send adds one CSV line: the number followed by the raw template text, not
                // the merged message.
                Desc = Number + "," + Desc;
                LogWriter.WriteLine(Desc);
                LogWriter.Close();
            }


        }


        /// <summary>
        /// Matches exceptions by their exact message text and suppresses them only when the cell's
        /// value is null. A differently worded message, or a non-null value, is left unhandled by
        /// this method.
        /// </summary>
        private void dataGridView1_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
            // This branch does not return, so control also reaches the check-box test below, which
            // cannot match the same message.
            if (e.Exception.Message == "Formatted value of the cell has a wrong type.")
            {
                object value = dataGridView1.Rows[e.RowIndex].Cells[e.ColumnIndex].Value;
                if (value == null)
                {
                    e.ThrowException = false;
                }
            }
            else if (e.Exception.Message == " is not a valid value for Boolean.")
            {
                // A null value in a Boolean cell is suppressed and the method returns at once.
                object value = dataGridView1.Rows[e.RowIndex].Cells[e.ColumnIndex].Value;
                if (value == null)
                {
                    e.ThrowException = false;
                    return;
                }
            }
            if (e.Exception.Message == "The value provided for the DataGridViewCheckBoxCell has the wrong type.")
            {
                object value = dataGridView1.Rows[e.RowIndex].Cells[e.ColumnIndex].Value;
                if (value == null)
                {
                    e.ThrowException = false;
                }
            }
        }

        private void cmbRegisterd_SelectedIndexChanged(object sender, EventArgs e)
        {
            // A change in registration status re-runs GST_Fuction so the tax figures follow the
            // new selection.
            GST_Fuction();
        }

        private void alstTransport_SelIndexChanged()
        {
            try
            {
                // The selected transport id is stored in the global SelectedSupplierId, where any
                // other code reading that shared field sees it.
                Program.oGlobal.SelectedSupplierId = alstTransport.SelId;
                txtTransport.Text = alstTransport.SelText;
            }
            catch (System.Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source + "";
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void alstTransport_ShowList()
        {

            // The popup list is placed 580 and 130 pixels from the gbWork group box's location and
            // sized 420 by 350. It is limited to the transport account group.
            alstTransport.X_Axis = gbWork.Location.X + 580;
            alstTransport.Y_Axis = gbWork.Location.Y + 130;
            alstTransport.W_Width = 420;
            alstTransport.H_Height = 350;
            alstTransport.objCmp = Program.MyCmp2;
            alstTransport.GrpNo = Program.oGlobal.GrpTransport.ToString();
            alstTransport.strSectionName = "UserAccountList12";

        }

        private void cmbLotNo_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // With no selection, SelectedItem is null and reading .Row throws into the catch
                // block, leaving the stock quantity unchanged.
                DataRowView SelectedRow = (DataRowView)cmbLotNo.SelectedItem;
                DataRow row = SelectedRow.Row;
                // PendingQty is parsed before the placeholder test, so even the "-------" row
                // needs a number in that column. Otherwise the parse fails and the closing stock
                // is never shown.
                double dblPendingQty = double.Parse(row["PendingQty"].ToString());
                // A real lot shows its pending quantity. The "-------" entry shows the
                // ClosingStock field instead.
                if (cmbLotNo.Text != "-------")
                {
                    txtStockQty.Text = dblPendingQty.ToString();
                }
                else
                {
                    txtStockQty.Text = ClosingStock.ToString();
                }
            }
            catch (System.Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source + "";
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtPrefix_TextChanged(object sender, EventArgs e)
        {
            Set_strInvoiceNo();
        }

        public void Set_strInvoiceNo()
        {
            try
            {
                // The INI template defaults to "PFX-INVOICENO-SFX", and its tokens are replaced
                // one after another. Each Replace also scans text inserted by earlier ones, so a
                // prefix containing "SFX" would be replaced too.
                string strInvoiceFormat = INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesGInvoiceNew", "strInvoiceFormat", "PFX-INVOICENO-SFX");
                strInvoiceFormat = strInvoiceFormat.Replace("PFX", txtPrefix.Text.ToString());
                strInvoiceFormat = strInvoiceFormat.Replace("INVOICENO", txtInvoiceNo.Text.ToString());

                strInvoiceFormat = strInvoiceFormat.Replace("INVNO", txtInvNo.Text.ToString());
                // With prefix "GI", invoice number "105" and suffix "A", the default template
                // gives "GI-105-A". With an empty suffix, "-SFX" is removed to give "GI-105". A
                // template whose SFX has no hyphen before it keeps the literal "SFX".
                if (txtSuffix.Text.Length > 0)
                {
                    strInvoiceFormat = strInvoiceFormat.Replace("SFX", txtSuffix.Text.ToString());
                }
                else
                {
                    strInvoiceFormat = strInvoiceFormat.Replace("-SFX", "");
                }
                txtStrInvNo.Text = strInvoiceFormat;
            }
            catch (System.Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source + "";
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// The components container is disposed only on an explicit dispose (disposing true), when
        /// it exists. base.Dispose runs in every case.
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
