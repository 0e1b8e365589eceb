/*
 * Two handlers for an invoice list form. The first opens a modal picker filled with keyword
 * entries for the selected customer account, then copies the chosen entry into the contact-person
 * box and tabs onward. The second joins the IM_Id values of the checked, visible grid rows into a
 * comma-separated string and passes it to a modal reference-number update form. Both show any
 * exception in a message box and write it to the exception log.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Weldano;

namespace ABM_6.Forms.Invoice
{
    public partial class frmInvoiceAgencyNKAList1 : Form
    {

        private void txtctperson1_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                ABM_6.MDI.frmList ofrm = new ABM_6.MDI.frmList();
                ofrm.strKeyCode = "CtPerson1";
                ofrm.Text = "CtPerson1";
                ofrm.intKeyNo = 401001L;

                // Key values 65 to 90 are the letter keys, so typing B seeds the picker's input
                // with "B".
                if (e.KeyValue >= 65 && e.KeyValue <= 90)
                {
                    ofrm.InputText = e.KeyCode.ToString();
                }

                List<ABM6_Item.Keyword> list1;

                // The customer list's selection wins when it is non-empty and not "0"; otherwise
                // the party list's selection is used as it stands.
                if (this.alstCustomer1.SelId.Length > 0 && this.alstCustomer1.SelId != "0")
                    list1 = Program.ObjKeywordDL.FillListbyAccount(ofrm.intKeyNo, this.alstCustomer1.SelId);
                else
                    list1 = Program.ObjKeywordDL.FillListbyAccount(ofrm.intKeyNo, this.alstCustParty1.SelId);

                List<AmisysItem> lst = new List<AmisysItem>();

                for (int i = 0; i < list1.Count; i++)
                {
                    // Each keyword becomes a picker item, with its key value as the text and its
                    // group number as the id.
                    lst.Add(new AmisysItem(list1[i].KeyValue__Z_KeyValue, (long)list1[i].GrpNo__Z_GrpNo));
                }

                ofrm.Myitems = lst;
                // The picker is placed at a fixed offset from the work group box.
                ofrm.X_Axis = this.gbWork.Location.X + 565;
                ofrm.Y_Axis = this.gbWork.Location.Y + 85;
                ofrm.W_Width = 250;
                ofrm.H_Height = 300;

                if (e.KeyCode == Keys.Return)
                    ofrm.EnterKeyPressed = true;
                else
                    ofrm.EnterKeyPressed = false;

                ofrm.ShowDialog();

                // SelItem is read only after the modal picker closes.
                AmisysItem selItem = ofrm.SelItem;

                this.txtctperson1.Text = selItem.Text;
                SendKeys.Send("{TAB}");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void btnCreateRefNo_Click(object sender, EventArgs e)
        {
            try
            {

                // At least one of the two customer selections must be non-empty.
                if (alstCustomer1.SelId.ToString() == "" && alstCustParty1.SelId.ToString() == "")
                {
                    MessageBox.Show("Please select Customer for Referecne No");
                    return;
                }

                string strIds = "";
                for (int j = 0; j < dataGridView1.Rows.Count; j++)
                {
                    // A row counts only if its first column is checked and the row is visible.
                    if (Convert.ToBoolean(dataGridView1[0, j].Value))
                    {
                        Int64 intIMId = 0;

                        if (dataGridView1.Rows[j].Visible == true)
                        {
                            intIMId = Int64.Parse(dataGridView1["IM_Id", j].Value.ToString());
                            strIds = strIds + intIMId.ToString() + ",";
                        }
                    }
                }
                if (strIds.Length > 0)
                {
                    // Drops the trailing comma, so "12,15," becomes "12,15".
                    strIds = strIds.Substring(0, strIds.Length - 1);                    
                }
                else
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                Form frm = new frmUpdateRefNoAgency { StrIds = strIds };
                frm.ShowDialog();
                // GvId is cleared once the update form closes.
                GvId = 0;

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        
    }
}
