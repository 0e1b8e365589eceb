/*
 * Sets up and reacts to the purchase challan's supplier and agent pickers. Before the supplier
 * list opens, it is placed relative to gbWork and limited to the supplier group. Choosing a
 * supplier stores its id globally, clears the line-entry boxes and copies the supplier's account
 * defaults into the form. A missing GST state code blocks Add and Save, and a changed one rebuilds
 * the grid columns. The agent list is placed the same way and limited to two agent groups. Every
 * handler shows and logs its own exceptions instead of passing them on.
 */
using System;
using System.Data;
using System.Windows.Forms;

namespace ABM_6.Forms.Challan
{
    /// <summary>
    /// The supplier and agent pickers of the purchase GST challan, which its designer names and
    /// no piece holds, as its twin the sales GST challan has them, on the supplier side (the
    /// supplier group, the selected supplier).
    /// </summary>
    public partial class frmPurchaseChallanGSTNew : Form
    {
        private void alstcustomerNew_ShowList()
        {
            try
            {
                // The offsets are added to gbWork's location, so the list follows the group box if
                // it moves.
                alstcustomerNew.X_Axis = gbWork.Location.X + 125;
                alstcustomerNew.Y_Axis = gbWork.Location.Y + 90;
                alstcustomerNew.objCmp = Program.MyCmp2;
                alstcustomerNew.GrpNo = Program.oGlobal.GrpSupplier.ToString();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage); Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void alstcustomerNew_SelIndexChanged()
        {
            try
            {
                // The global id is stored before the SelId > 0 test, so clearing the selection
                // also stores its id.
                Program.oGlobal.SelectedSupplierId = alstcustomerNew.SelId;
                Clear_GridTextBoxes();
                if (alstcustomerNew.SelId > 0)
                {
                    DataTable dtacc = new DataTable();
                    Program.ObjAccountDL.ReadAccountNew_DataTable(alstcustomerNew.SelId, ref dtacc);
                    if (dtacc.Rows.Count > 0)
                    {
                        // An empty AD_AgentId1 leaves the agent picker as it was, so an earlier
                        // agent can stay selected.
                        if (dtacc.Rows[0]["AD_AgentId1"] != null && dtacc.Rows[0]["AD_AgentId1"].ToString() != "")
                        {
                            alstAgent.SelId = int.Parse(dtacc.Rows[0]["AD_AgentId1"].ToString());
                            alstAgent.SelText = (dtacc.Rows[0]["SubAgent"].ToString());
                        }
                        txtTransport.Text = dtacc.Rows[0]["AD_Transport"].ToString();
                        txtDeliveryAt.Text = dtacc.Rows[0]["AD_DeliveryAt"].ToString();
                        // An empty discount, closing balance or credit limit column leaves that
                        // field at its earlier value, and that Discount value is what txtDiscper
                        // then shows.
                        if (dtacc.Rows[0]["AD_Discount"] != null && dtacc.Rows[0]["AD_Discount"].ToString() != "")
                        {
                            Discount = Convert.ToDouble(dtacc.Rows[0]["AD_Discount"].ToString());
                        }
                     
                        if (dtacc.Rows[0]["AB_Closing"] != null && dtacc.Rows[0]["AB_Closing"].ToString() != "")
                        {
                            ClosingBal = Convert.ToDouble(dtacc.Rows[0]["AB_Closing"].ToString());
                        }
                        if (dtacc.Rows[0]["AD_CreditLimit"] != null && dtacc.Rows[0]["AD_CreditLimit"].ToString() != "")
                        {
                            CreaditLimit = Convert.ToDouble(dtacc.Rows[0]["AD_CreditLimit"].ToString());
                        }
                        cmbRegisterd.Text = dtacc.Rows[0]["AD_GSTType"].ToString();
                        txtDiscper.Text = Discount.ToString();
                        string Statecode = txtGStateCode.Text.ToString();
                        txtGStateCode.Text = dtacc.Rows[0]["AD_GStateCode"].ToString();
                        // An empty state code returns early, which skips the credit check and
                        // alstHSNCode_SelIndexChanged, and leaves Add and Save disabled until a
                        // supplier with a state code is chosen.
                        if (txtGStateCode.Text == "")
                        {
                            MessageBox.Show("Add GST State In Account ");
                            btnAdd.Enabled = false;
                            btnSave.Enabled = false;
                            alstcustomerNew.Focus();
                            return;
                        }
                        else
                        {
                            btnAdd.Enabled = true;
                            btnSave.Enabled = true;
                        }
                        // Columns are rebuilt only when the state code differs. Choosing another
                        // supplier from the same state keeps the grid columns.
                        if (txtGStateCode.Text != Statecode)
                        {
                            AddColumns();
                        }

                        string message;
                        // A credit limit of 0 turns the check off. For example, with a limit of
                        // 50000 and a closing balance of 62000 the error is shown, but the
                        // supplier stays selected.
                        if (CreaditLimit > 0)
                        {
                            if (ClosingBal > CreaditLimit)
                            {
                                message = "Credit Limit exceeds...!!!" + System.Environment.NewLine + "Credit Limit : " + CreaditLimit + " " + System.Environment.NewLine + "Outstanding Amount : " + ClosingBal + " ";

                                MessageBox.Show(message, "Message", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            }
                        }

                        int intRateListId = 0;
                        if (dtacc.Rows[0]["AD_RatelistId"] != null && dtacc.Rows[0]["AD_RatelistId"].ToString() != "")
                        {
                            intRateListId = int.Parse(dtacc.Rows[0]["AD_RatelistId"].ToString());
                        }
                    }
                }
                // Runs after every selection that gets past the state-code check, including a
                // SelId of 0.
                alstHSNCode_SelIndexChanged();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage); Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void alstAgent_ShowList()
        {
            try
            {
                alstAgent.X_Axis = gbWork.Location.X + 580;
                alstAgent.Y_Axis = gbWork.Location.Y + 130;
                alstAgent.W_Width = 420;
                alstAgent.H_Height = 350;
                alstAgent.objCmp = Program.MyCmp2;
                // The two group numbers are joined with a comma, so the list offers accounts from
                // both groups.
                alstAgent.GrpNo = Program.oGlobal.GrpAgent.ToString() + "," + Program.oGlobal.GrpSupplierAgent.ToString();
                // Passes the section name UserAccountList12 to the agent picker.
                alstAgent.strSectionName = "UserAccountList12";
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage); Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
    }
}
