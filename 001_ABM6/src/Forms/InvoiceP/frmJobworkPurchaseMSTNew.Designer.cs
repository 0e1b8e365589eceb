using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace ABM_6.Forms.InvoiceP
{
    partial class frmJobworkPurchaseMSTNew
    {
        #region "Functions and Subs"

        private void alstItem_ShowList()
        {
            try
            {
                alstItem.X_Axis = gbWork.Location.X + 150;
                alstItem.Y_Axis = gbWork.Location.Y + 280;
                alstItem.GrpNo = ((Weldano.AmisysItem)cmbGroup.SelectedItem).Value.ToString();
                alstItem.objCmp = Program.MyCmp2;
                alstItem.SearchFlag = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "Common", "ItemFilter", "false").ToString();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #region "dataGridView1_CellEnter"
        private void dataGridView1_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                DataGridViewCell c = dataGridView1.CurrentCell;
                int v = dataGridView1.Rows.Count;
                int u = c.ColumnIndex;
                int t = c.RowIndex;
                if (u != 34 || t == v - 1 || (dataGridView1[10, t].Value.ToString() == "I"))
                {
                    dataGridView1.ReadOnly = true;
                }
                else
                {
                    dataGridView1.ReadOnly = false;
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

        #endregion

        #region "Event procedures"

        #region "txtTransport_KeyDown"
        private void txtTransport_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                string A = txtTransport.Text.ToString();
                Weldano.AmisysItem SelItem;
                ABM_6.MDI.frmList ofrmList = new ABM_6.MDI.frmList();
                ofrmList.strKeyCode = "Transport";
                ofrmList.intKeyNo = 12;
                if (e.KeyValue >= 65 && e.KeyValue <= 90)
                {
                    ofrmList.InputText = e.KeyCode.ToString();
                }
                List<ABM6_Item.Keyword> Selitems = new List<ABM6_Item.Keyword>();
                Selitems = Program.ObjKeywordDL.FillList(12);
                List<Weldano.AmisysItem> items = new List<Weldano.AmisysItem>();
                for (int i = 0; i < Selitems.Count; i++)
                {
                    items.Add(new Weldano.AmisysItem(Selitems[i].KeyValue__Z_KeyValue, Selitems[i].GrpNo__Z_GrpNo));
                }
                ofrmList.Myitems = items;
                ofrmList.X_Axis = txtTransport.Location.X + 20;
                ofrmList.Y_Axis = txtTransport.Location.Y;
                ofrmList.W_Width = 320;
                ofrmList.H_Height = 350;
                if (e.KeyCode == Keys.Return)

                    ofrmList.EnterKeyPressed = true;
                else
                    ofrmList.EnterKeyPressed = false;
                ofrmList.ShowDialog();
                SelItem = ofrmList.SelItem;
                txtTransport.Text = SelItem.Text;
                System.Windows.Forms.SendKeys.Send("{TAB}");
                if (txtTransport.Text.Length == 0)
                {
                    txtTransport.Text = A.ToString();
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

        #region "alstItem_SelIndexChanged"
        private void alstItem_SelIndexChanged()
        {
            try
            {
                ABM6_Item.Item Item = new ABM6_Item.Item();
                Item = Program.ObjItemDL.ReadItem(long.Parse(alstItem.SelId.ToString()));
                if (!(Item.SaleRate1__IM_SRate1 == 0))
                {
                    txtRate.Text = Item.SaleRate1__IM_SRate1.ToString();
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion


        #region "Form Activated"
        private void frmJobworkPurchaseMSTNew_Activated(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteFormLog(Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");

                Weldano.AmiTheme2016.ApplyTheme(this);
                Program.oGlobal.UserStatus(this, Program.LstUserRights);
                CancelButton = btnCancel;
                AddColumns();
                Clear_Controls();
                if (SaveFlag == "New")
                {
                    alstCustomer.Focus();
                }
                else
                {
                    txtLrNo.Focus();
                }
                txtTotal.Enabled = true;
                txtTotal.ReadOnly = false;
                txtTotal.ForeColor = Color.Maroon;
                txtP.Enabled = true;
                txtP.ReadOnly = false;
                txtP.ForeColor = Color.Maroon;
                txtP.Font = new Font("Calibri", 10, FontStyle.Bold);
                txtTotal.Font = new Font("Calibri", 10, FontStyle.Bold);
                txtTotal.TextAlign = HorizontalAlignment.Right;
                Program.oGlobal.objLog.WriteLog(Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion
        #region "txtMeterQty_Enter"
        private void txtMeterQty_Enter(object sender, EventArgs e)
        {
            try
            {
                txtMeterQty.SelectAll();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion
        #region "alstCustomer_Load"
        private void alstCustomer_Load(object sender, EventArgs e)
        {

        }
        #endregion
        #region "txtP_TextChanged"
        private void txtP_TextChanged(object sender, EventArgs e)
        {
        }
        #endregion
        #region "txtTotal_TextChanged"
        private void txtTotal_TextChanged(object sender, EventArgs e)
        {

        }
        #endregion
        #region "cmbsales_SelectedIndexChanged"
        private void cmbsales_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                int sl;
                sl = int.Parse(((Weldano.AmisysItem)cmbsales.SelectedItem).Value.ToString());
                ABM6_Account.AccountDetail ObjAcc = new ABM6_Account.AccountDetail();
                ObjAcc = ObjPurchaseDL.Read((long)sl);
                txtPrefix.Text = ObjAcc.ContactPerson1__AD_CtPerson1;
                string A;
                int B;
                A = txtPrefix.Text;
                txtInvNo.Text = Convert.ToString(ObjPurchaseDL.GetInvNo(A, Suffix.ToString()));
                B = Convert.ToInt32(txtInvNo.Text.ToString());
                txtInvoiceNo.Text = ObjPurchaseDL.GetInvoiceNumber(B);
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion
        #region "txtDeliveryAt_KeyDown"
        private void txtDeliveryAt_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                Weldano.AmisysItem SelItem;
                ABM_6.MDI.frmList ofrmList = new ABM_6.MDI.frmList();
                ofrmList.strKeyCode = "DeliveryAt";
                ofrmList.intKeyNo = 11;
                if (e.KeyValue >= 65 && e.KeyValue <= 90)
                {
                    ofrmList.InputText = e.KeyCode.ToString();
                }
                List<ABM6_Item.Keyword> Selitems = new List<ABM6_Item.Keyword>();
                Selitems = Program.ObjKeywordDL.FillList(11);
                List<Weldano.AmisysItem> items = new List<Weldano.AmisysItem>();
                for (int i = 0; i < Selitems.Count; i++)
                {
                    items.Add(new Weldano.AmisysItem(Selitems[i].KeyValue__Z_KeyValue, Selitems[i].GrpNo__Z_GrpNo));
                }
                ofrmList.Myitems = items;
                ofrmList.X_Axis = gbWork.Location.X + 650;
                ofrmList.Y_Axis = gbWork.Location.Y + 18;
                ofrmList.W_Width = 300;
                ofrmList.H_Height = 350;
                ofrmList.ShowDialog();
                SelItem = ofrmList.SelItem;
                txtDeliveryAt.Text = SelItem.Text;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion
        #region txtDeliveryAt_TextChanged
        private void txtDeliveryAt_TextChanged(object sender, EventArgs e)
        {
        }
        #endregion

        #region "label16_Click"
        private void label16_Click(object sender, EventArgs e)
        {

        }
        #endregion

        #region"txtRate_TextChanged"
        private void txtRate_TextChanged(object sender, EventArgs e)
        {

        }
        #endregion

        #region "alstSupp_ShowList"
        private void alstSupp_ShowList()
        {
            try
            {
                alstSupp.X_Axis = gbWork.Location.X + 650;
                alstSupp.Y_Axis = gbWork.Location.Y + 70;
                alstSupp.W_Width = 300;
                alstSupp.H_Height = 350;
                alstSupp.Items = Program.ObjAccountDL.GetAccountListByGroupNo(Program.oGlobal.GrpSupplier.ToString());
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

        #region "cmbTDS_SelectedIndexChanged"
        private void cmbTDS_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                string A;
                int r;
                if (cmbTDS.SelectedItem == null) return;
                A = ((Weldano.AmisysItem)cmbTDS.SelectedItem).Text2.ToString();
                blnGridChanged = false;
                r = dataGridView1.Rows.Count - 28;
                blnGridChanged = true;
                dataGridView1[34, r].Value = A;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion
        #region "dtpDate_ValueChanged"
        private void dtpDate_ValueChanged(object sender, EventArgs e)
        {
            try
            {
                dtpChallanDate.Value = dtpDate.Value;
                dtpLrDate.Value = dtpDate.Value;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

        #region "dataGridView1_EditingControlShowing"
        private void dataGridView1_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            try
            {
                DataGridViewCell c = dataGridView1.CurrentCell;
                int v = dataGridView1.Rows.Count;
                int u = c.ColumnIndex;
                int t = c.RowIndex;
                if (u == 34 || t == v - 1 || (dataGridView1[10, t].Value.ToString() != "I"))
                {
                    if (u == 3)
                    {
                        e.Control.KeyPress += new KeyPressEventHandler(Weldano.AmiGridView.AllowAll);
                    }
                    else if (u == 34)
                    {
                        e.Control.KeyPress += new KeyPressEventHandler(Weldano.AmiGridView.CheckKeyDigitForInvoice);
                    }
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

        #region "txtpymtdays_KeyPress"
        private void txtpymtdays_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if ((e.KeyChar < '0' || e.KeyChar > '9') && e.KeyChar != 8)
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
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

        #region "txtInvNo_KeyPress"
        private void txtInvNo_KeyPress(object sender, KeyPressEventArgs e)
        {
            if ((e.KeyChar < '0' || e.KeyChar > '9') && e.KeyChar != 8)
            {
                e.Handled = true;
            }
            else
            {
                e.Handled = false;
            }
        }
        #endregion
        #region "dataGridView1_CellContentClick"
        private void dataGridView1_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {

        }
        #endregion

        #region "txtDamagedPcs_KeyPress"
        private void txtDamagedPcs_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                KeyPressValidation(ref this.txtDamagedPcs, e);
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

        #region "txtFaint_KeyPress"
        private void txtFaint_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                KeyPressValidation(ref this.txtFaint, e);
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion
        #region "frmJobworkPurchaseMSTNew_FormClosed"
        private void frmJobworkPurchaseMSTNew_FormClosed(object sender, FormClosedEventArgs e)
        {
            Program.oGlobal.SelectedCustomerId = 0;
            Program.oGlobal.SelectedItemId = 0;
            Program.oGlobal.SelectedSupplierId = 0;
            Program.oGlobal.SelectedAgentId = 0;
            Program.frmZJobworkPurchaseNew = new frmJobworkPurchaseMSTNew();
        }
        #endregion

        #endregion

    }
}
