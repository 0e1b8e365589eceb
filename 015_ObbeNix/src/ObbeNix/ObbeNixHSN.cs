using System;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using ABM6_Item.DataLayer;
using LorraTor;

namespace ObbeNix
{
    /// <summary>
    /// Text box for an HSN code: a typed key or an arrow key opens MyListNew on the active HSN
    /// masters of the company, seeded with the key, and the code picked there comes back as SelId
    /// (HM_Id) and SelText (HM_HSNCode).
    /// </summary>
    public partial class ObbeNixHSN : UserControl
    {
        public int X_Axis;
        public int Y_Axis;
        public int W_Width;
        public int H_Height;
        public Company objCmp;

        public bool SFlag = false;

        private DataRow row = null;

        public delegate void ShowListHandler();

        [Category("Action"),
        Description("Fires before the list is shown.")]
        public event ShowListHandler ShowList;
        protected virtual void OnShowList()
        {
            if (ShowList != null)
            {
                ShowList();
            }
        }

        public delegate void SelItemListHandler();

        [Category("Action"),
        Description("Fires when the Selected Item is changed")]
        public event SelItemListHandler SelIndexChanged;
        protected virtual void OnitemselChange()
        {
            if (SelIndexChanged != null)
            {
                SelIndexChanged();
            }
        }

        public ObbeNixHSN()
        {
            InitializeComponent();
            txtName.Text = "";
        }

        public string SelText
        {
            get
            {
                return txtName.Text;
            }
            set
            {
                txtName.Text = value;
            }
        }

        /// <summary>
        /// Every change of the id raises SelIndexChanged through txtId_TextChanged.
        /// </summary>
        public long SelId
        {
            get
            {
                return Convert.ToInt64(txtId.Text);
            }
            set
            {
                txtId.Text = Convert.ToString(value);
            }
        }

        public void Clear()
        {
            row = null;
            txtName.Text = "";
            txtId.Text = "0";
        }

        /// <summary>
        /// Reads the HSN masters through ItemDL, shows them in MyListNew seeded with InitialString
        /// and takes the code picked there. A cancelled list leaves no code.
        /// </summary>
        private void ShowHSNList(string InitialString)
        {
            OnShowList();
            DataTable dt = new DataTable();
            ItemDL objItemDL = new ItemDL(objCmp, new ABM6_Global());
            objItemDL.ReadAll_HSN(ref dt, 0, "", "");
            dt.DefaultView.Sort = "HM_HSNCode";

            MyListNew objList = new MyListNew();
            objList.dt = dt.DefaultView.ToTable();
            objList.ValueMember = "HM_Id";
            objList.DisplayMember = "HM_HSNCode";
            objList.X_Axis = X_Axis;
            objList.Y_Axis = Y_Axis;
            objList.W_Width = W_Width;
            objList.H_Height = H_Height;
            objList.InitialString = InitialString;
            objList.InitialString2 = InitialString;
            objList.ShowDialog();

            row = objList.Selrow;
            objList.Dispose();
            if (row != null)
            {
                txtName.Text = row["HM_HSNCode"].ToString();
                txtId.Text = Convert.ToInt64(row["HM_Id"]).ToString();
            }
            else
            {
                txtName.Text = "";
                txtId.Text = "0";
            }
            // The key that opened the list may still land in txtName; the next text change puts
            // back the picked code.
            SFlag = true;
            SendKeys.Send("{TAB}");
        }

        private void txtName_TextChanged(object sender, EventArgs e)
        {
            if (SFlag == true)
            {
                SFlag = false;
                txtName.Text = row != null ? row["HM_HSNCode"].ToString() : "";
            }
            SFlag = false;
        }

        private void txtName_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if (e.KeyChar == 13)
                {
                    return;
                }
                ShowHSNList(e.KeyChar.ToString());
            }
            catch (Exception)
            {
            }
        }

        private void txtName_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                if (e.KeyCode == Keys.Down | e.KeyCode == Keys.Up | e.KeyCode == Keys.Left | e.KeyCode == Keys.Right)
                {
                    ShowHSNList("");
                }
            }
            catch (Exception)
            {
            }
        }

        private void txtId_TextChanged(object sender, EventArgs e)
        {
            OnitemselChange();
        }

        /// <summary>
        /// txtName is stretched over the whole control, covering the hidden txtId.
        /// </summary>
        private void ObbeNixHSN_SizeChanged(object sender, EventArgs e)
        {
            txtName.Left = 0;
            txtName.Width = this.Width;
        }
    }
}
