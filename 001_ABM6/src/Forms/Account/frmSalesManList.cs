using System.Collections.Generic;
using Weldano;

namespace ABM_6.Forms.Account
{
    /// <summary>
    /// The SalesMan list: frmAccountList over the groups AccountDL.comboSalesMan gives, opening frmSalesManNew.
    /// </summary>
    public class frmSalesManList : frmAccountList
    {
        public frmSalesManList()
        {
            Name = "frmSalesManList";
            Text = "SalesMan List";
        }

        protected override List<AmisysItem> Read_Groups()
        {
            List<AmisysItem> lstGroups = new List<AmisysItem>();
            List<ABM6_Account.Account> lstAcc = Program.ObjAccountDL.comboSalesMan();
            for (int i = 0; i < lstAcc.Count; i++)
            {
                lstGroups.Add(new AmisysItem(lstAcc[i].Name__AM_AccName, lstAcc[i].Id__AM_AccId));
            }
            return lstGroups;
        }

        protected override string TypeFlag
        {
            get { return "M"; }
        }

        protected override void Open_Entry(long Id, string SaveFlag)
        {
            frmSalesManNew frm = new frmSalesManNew();
            frm.SaveFlag = SaveFlag;
            frm.AccId = Id;
            frm.GrpNo = ((AmisysItem)cmbUnderGrp.SelectedItem).Value;
            frm.MdiParent = MdiParent;
            frm.Show();
            if (Id > 0)
            {
                frm.Fill_ControlsWithData(Id);
            }
        }
    }
}
