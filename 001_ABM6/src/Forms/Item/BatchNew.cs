using System;
using System.Reflection;
using System.Windows.Forms;
using ABM6_Item.Defination;
using Weldano;

namespace ABM_6.Forms.Item
{
    /// <summary>
    /// The batch entry screen of the pharma screens: a batch is an items row of flag "P" under the
    /// item it belongs to (IM_GrpNo = the item's id), named by its batch number, with its packing,
    /// MRP (purchase rate 4), PTS (purchase rate 2), PTR (purchase rate 3), selling rate (sale
    /// rate 1) and expiry date, saved through ItemDL.Save. The entry screens list the batches of an
    /// item with ItemDL.comboItem(item, "P") and read one back with ReadItemNew(batch, "P").
    /// PItemId is the item the batch belongs to; PFlag "T" means an entry screen opened it, and
    /// it closes once the batch is saved. Opened from the menu, the batch's item is picked in cmbItem.
    /// </summary>
    public partial class BatchNew : Form
    {
        string LogMessage;
        public long PItemId = 0;
        public string PFlag = "F";

        public BatchNew()
        {
            InitializeComponent();
        }

        /// <summary>Lists the items (flag "I") in cmbItem, the one given in PItemId selected.</summary>
        private void BatchNew_Load(object sender, EventArgs e)
        {
            long lngItemId = PItemId;
            cmbItem.Items.Clear();
            System.Collections.Generic.List<ABM6_Item.Item> lstItem = Program.ObjItemDL.comboItem(0, "I");
            for (int i = 0; i < lstItem.Count; i++)
            {
                cmbItem.Items.Add(new AmisysItem(lstItem[i].Name__IM_ItemName, lstItem[i].Id__IM_ItemId));
            }
            frmItemGroupNew.Pick(cmbItem, lngItemId);
            PItemId = lngItemId;
        }

        private void cmbItem_SelectedIndexChanged(object sender, EventArgs e)
        {
            PItemId = cmbItem.SelectedItem == null ? 0 : ((AmisysItem)cmbItem.SelectedItem).Value;
        }

        private void BatchNew_Activated(object sender, EventArgs e)
        {
            AmiTheme2016.ApplyTheme(this);
            txtBatchNo.Focus();
        }

        public void Clear_Controls()
        {
            txtBatchNo.Text = "";
            txtPacking.Text = "";
            txtMRP.Text = "0";
            txtPTS.Text = "0";
            txtPTR.Text = "0";
            txtRate.Text = "0";
            dtpExpDate.Value = DateTime.Today;
        }

        private static double Amount(TextBox t)
        {
            double d;
            return double.TryParse(t.Text, out d) ? d : 0;
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            try
            {
                if (PItemId == 0)
                {
                    MessageBox.Show("Please Select Item", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                if (txtBatchNo.Text.Trim() == "")
                {
                    MessageBox.Show("Please Enter Batch No", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    txtBatchNo.Focus();
                    return;
                }
                if (Save_Batch() > 0)
                {
                    if (PFlag == "T")
                    {
                        Close();
                    }
                    else
                    {
                        Clear_Controls();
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

        /// <summary>
        /// Saves the batch as a new "P" row under PItemId, with the item's HSN, and returns what
        /// ItemDL.Save returns.
        /// </summary>
        public int Save_Batch()
        {
            Product objBatch = new Product();
            objBatch.SaveFlag = "New";
            objBatch.GroupNo__IM_GrpNo = (int)PItemId;
            objBatch.Name__IM_ItemName = txtBatchNo.Text.Trim();
            objBatch.Packing__IM_Packing = txtPacking.Text;
            objBatch.PurchaseRate4__IM_PRate4 = Amount(txtMRP);
            objBatch.PurchaseRate2__IM_PRate2 = Amount(txtPTS);
            objBatch.PurchaseRate3__IM_PRate3 = Amount(txtPTR);
            objBatch.SaleRate1__IM_SRate1 = Amount(txtRate);
            objBatch.ExpDate__IM_ExpDate = dtpExpDate.Value.Date;
            ABM6_Item.Item parent = Program.ObjItemDL.ReadItemNew(PItemId, "I");
            if (parent != null)
            {
                objBatch.HSNId__IM_HSNId = parent.HSNId__IM_HSNId;
            }
            objBatch.UserId__IM_UserId = Program.UserId;
            objBatch.Year__IM_Year = Program.CurrentYear;
            objBatch.EntryDate__IM_EntryDate = DateTime.Now;
            objBatch.ModifiedDate__IM_ModifiedDate = DateTime.Now;
            return Program.ObjItemDL.Save(objBatch);
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
