using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using Weldano;

namespace ObbeNix
{
    /// <summary>
    /// Text box for an account (or any id and name) picked from Items: a typed key or an arrow key
    /// opens MyList on Items, seeded with the key, and the row picked there comes back as SelId,
    /// SelText, SelText2 and SelectedItem.
    /// </summary>
    public partial class ObbeNix : UserControl
    {
        public int X_Axis;
        public int Y_Axis;
        public int W_Width;
        public int H_Height;

        /// <summary>
        /// When true, the control shows the first of Items on load.
        /// </summary>
        public bool ShowDefault = false;

        /// <summary>
        /// The designers' name for ShowDefault.
        /// </summary>
        public bool FlagSetDefault
        {
            get { return ShowDefault; }
            set { ShowDefault = value; }
        }

        // Settings the designers give the control (list model, group, widths and flags); kept as
        // given.
        public string ModelNo = "";
        public string GrpNo = "";
        public int DescriptionWidth;
        public bool FlagValueMember, FlagShow, FlagEscape;

        public bool SFlag = false;

        public List<AmisysItem> Items = new List<AmisysItem>();

        public AmisysItem SelectedItem = new AmisysItem();

        private string strText2 = "";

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

        public ObbeNix()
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
        /// The second text (Text2) of the item picked.
        /// </summary>
        public string SelText2
        {
            get
            {
                return strText2;
            }
            set
            {
                strText2 = value;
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
            SelectedItem = new AmisysItem();
            strText2 = "";
            txtName.Text = "";
            txtId.Text = "0";
        }

        /// <summary>
        /// Shows MyList on Items seeded with InitialString, and takes the item picked there. A
        /// cancelled list hands back Value 0 and empty texts, which clears the control.
        /// </summary>
        private void ShowMyList(string InitialString, bool EnterKeyPressed)
        {
            OnShowList();
            MyList objList = new MyList();
            objList.Myitems = Items;
            objList.X_Axis = X_Axis;
            objList.Y_Axis = Y_Axis;
            objList.W_Width = W_Width;
            objList.H_Height = H_Height;
            objList.TextBoxHeight = this.Height;
            objList.TextBoxWidth = this.Width;
            objList.EnterKeyPressed = EnterKeyPressed;
            objList.InitialString = InitialString;
            objList.Initialstring2 = InitialString;
            objList.ShowDialog();

            SelectedItem = objList.SelItem;
            strText2 = SelectedItem.Text2 ?? "";
            txtName.Text = SelectedItem.Text ?? "";
            txtId.Text = Convert.ToString(SelectedItem.Value);
            objList.Dispose();
            // The key that opened the list may still land in txtName; the next text change puts
            // back the picked text.
            SFlag = true;
            SendKeys.Send("{TAB}");
        }

        private void txtName_TextChanged(object sender, EventArgs e)
        {
            if (SFlag == true)
            {
                SFlag = false;
                txtName.Text = SelectedItem.Text ?? "";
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
                ShowMyList(e.KeyChar.ToString(), false);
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
                    ShowMyList("", false);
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

        private void ObbeNix_Load(object sender, EventArgs e)
        {
            try
            {
                if (ShowDefault && Items != null && Items.Count > 0)
                {
                    SelectedItem = Items[0];
                    strText2 = SelectedItem.Text2 ?? "";
                    txtName.Text = SelectedItem.Text ?? "";
                    txtId.Text = Convert.ToString(SelectedItem.Value);
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// txtName is stretched over the whole control, covering the hidden txtId.
        /// </summary>
        private void ObbeNix_SizeChanged(object sender, EventArgs e)
        {
            txtName.Left = 0;
            txtName.Width = this.Width;
        }
    }
}
