/*
 * Handles key presses in the sales-type text box by opening a modal list picker filled from
 * keyword data, then writes the chosen item's text back and moves focus on. It also forwards
 * customer-type selection changes to alstItem_SelIndexChanged and releases the designer components
 * on disposal. Errors in the key handler are shown to the user and written to the exception log.
 */
using ABM6_Item;
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Windows.Forms;


namespace ABM_6.Forms.GInvoice
{
    public partial class frmGInvoiceGARRERELNew : Form
    {
        #region -------------------TextBox Event----------------   

        private void txtSalesType_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            try
            {
                #region Master Call

                ABM_6.MDI.frmList oFrm = new ABM_6.MDI.frmList();

                oFrm.strKeyCode = "SaleType";
                oFrm.Text = "SaleType";
                oFrm.intKeyNo = 68;

                if (e.KeyValue >= 65 && e.KeyValue <= 90)
                {
                    oFrm.InputText = e.KeyCode.ToString();
                }

                // A letter key (A–Z, codes 65–90) becomes the picker's starting search text; any
                // other key starts it empty.
                if (Convert.ToInt32(e.KeyCode) >= 65 && Convert.ToInt32(e.KeyCode) <= 90)
                {
                    oFrm.InputText = Convert.ToString(e.KeyCode);
                }
                else
                {
                    oFrm.InputText = "";
                }

                List<ABM6_Item.Keyword> obj = new List<ABM6_Item.Keyword>();
                // Each keyword row for the picker's key number becomes one picker item pairing its
                // key value with its group number.
                obj = Program.ObjKeywordDL.FillList(oFrm.intKeyNo);
                System.Collections.Generic.List<Weldano.AmisysItem> oItems = new System.Collections.Generic.List<Weldano.AmisysItem>();
                for (int i = 0; i < obj.Count; i++)
                {
                    oItems.Add(new Weldano.AmisysItem(obj[i].KeyValue__Z_KeyValue, obj[i].GrpNo__Z_GrpNo));
                }


                oFrm.Myitems = oItems;


                // Places the picker relative to the work group box and the transport text box.
                oFrm.X_Axis = gbWork.Location.X + 115;
                oFrm.Y_Axis = txtTransport.Location.Y - 5;
                oFrm.W_Width = 320;
                oFrm.H_Height = 350;

                // Tells the picker whether it was opened with Enter rather than a typed character.
                if (e.KeyCode == Keys.Return) oFrm.EnterKeyPressed = true; else oFrm.EnterKeyPressed = false;

                oFrm.ShowDialog();

                Weldano.AmisysItem oForwarding = oFrm.SelItem;
                // The selection is read before the picker is disposed.
                oFrm.Dispose();
                // A null SelItem would throw here and be reported by the catch block.
                txtSalesType.Text = oForwarding.Text;

                // Sends Tab so focus moves to the next control after a choice.
                SendKeys.Send("{TAB}");

                #endregion
            }
            catch (Exception oDBEx)
            {
                // The message joins the form name, method name, exception message and source; it
                // is shown and then logged.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + oDBEx.Message + " Source : " + oDBEx.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

        private void gbWork_Enter(object sender, EventArgs e)
        {

        }

        private void cmbCustType_SelectedIndexChanged(object sender, EventArgs e)
        {
            alstItem_SelIndexChanged();
        }

        protected override void Dispose(bool disposing)
        {
            // Designer components are released only when disposing is true; the base Dispose
            // always runs.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
