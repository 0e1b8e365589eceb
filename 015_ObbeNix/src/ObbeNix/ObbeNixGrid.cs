using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using ABM6_Account;
using LorraTor;

namespace ObbeNix
{
    /// <summary>
    /// Text box for an account picked from a grid: a typed key or an arrow key opens MyGridList on
    /// the accounts of the groups GrpNo (or on Items, when given), seeded with the key, and the
    /// account picked there comes back as SelId, SelText and SelectedItem.
    /// </summary>
    public partial class ObbeNixGrid : UserControl
    {
        public int X_Axis;
        public int Y_Axis;
        public int W_Width;
        public int H_Height;
        public Company objCmp;

        /// <summary>
        /// Comma-separated groups whose accounts are listed.
        /// </summary>
        public string GrpNo = "";

        /// <summary>
        /// Section of the company INI that holds the grid's column widths.
        /// </summary>
        public string strSectionName = "";

        /// <summary>
        /// AD_MainParty the accounts must have; "" lists them all.
        /// </summary>
        public string MainPartyFlag = "";

        /// <summary>
        /// The main party whose accounts are listed; 0 lists them all.
        /// </summary>
        public long MainPartyId = 0;

        /// <summary>
        /// The customer whose haste alone is listed; 0 lists them all.
        /// </summary>
        public long CustomerId = 0;

        /// <summary>
        /// "T" lists the accounts of every group instead of those of GrpNo.
        /// </summary>
        public string ShownAll = "";

        // Settings the designers give the control (list model, widths and flags); kept as given.
        public string ModelNo = "";
        public int DescriptionWidth;
        public bool FlagValueMember, FlagShow, FlagSetDefault, FlagEscape;

        public bool SFlag = false;

        public List<Account> Items = new List<Account>();

        public Account SelectedItem = new Account();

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

        public ObbeNixGrid()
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
        public int SelId
        {
            get
            {
                return Convert.ToInt32(txtId.Text);
            }
            set
            {
                txtId.Text = Convert.ToString(value);
            }
        }

        public void Clear()
        {
            SelectedItem = new Account();
            txtName.Text = "";
            txtId.Text = "0";
        }

        /// <summary>
        /// Shows MyGridList seeded with InitialString and takes the account picked there. A
        /// cancelled list hands back an empty account, which clears the control.
        /// </summary>
        private void ShowGridList(string InitialString)
        {
            OnShowList();
            string strGrpNo = GrpNo;
            if (ShownAll == "T")
            {
                strGrpNo = "";
            }
            MyGridList objList = new MyGridList(objCmp, strGrpNo, strSectionName, MainPartyFlag, MainPartyId.ToString());
            objList.Myitems = Items;
            objList.CustomerId = CustomerId;
            objList.X_Axis = X_Axis;
            objList.Y_Axis = Y_Axis;
            objList.W_Width = W_Width;
            objList.H_Height = H_Height;
            objList.InitialString = InitialString;
            objList.Initialstring2 = InitialString;
            objList.ShowDialog();

            SelectedItem = objList.SelItem;
            txtName.Text = SelectedItem.Name__AM_AccName ?? "";
            txtId.Text = SelectedItem.Id__AM_AccId.ToString();
            objList.Dispose();
            // The key that opened the list may still land in txtName; the next text change puts
            // back the picked name.
            SFlag = true;
            SendKeys.Send("{TAB}");
        }

        private void txtName_TextChanged(object sender, EventArgs e)
        {
            if (SFlag == true)
            {
                SFlag = false;
                txtName.Text = SelectedItem.Name__AM_AccName ?? "";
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
                ShowGridList(e.KeyChar.ToString());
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
                    ShowGridList("");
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
        private void ObbeNixGrid_SizeChanged(object sender, EventArgs e)
        {
            txtName.Left = 0;
            txtName.Width = this.Width;
        }
    }
}
