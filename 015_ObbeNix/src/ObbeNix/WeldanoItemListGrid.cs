/*
 * Gives a single text box through which the user picks an Item from a MyGridItemList pop-up. A
 * typed key other than Enter, an arrow key or the hidden btnShow raises ShowList and builds a
 * pop-up from the control's public settings and Items. It shows the pop-up modally and copies the
 * chosen item's names, group and id into the control's fields and text boxes. A change of the id
 * text raises SelIndexChanged, and SFlag lets the next text change restore the chosen name.
 * Callers read the result through the Sel properties.
 */
using System;
using System.ComponentModel;
using ABM6_Item;
using LorraTor;
using Weldano;

namespace ObbeNix
{
    public partial class WeldanoItemListGrid : System.Windows.Forms.UserControl
    {
        /// <summary>
        /// Copied unchanged to every pop-up for its position and size.
        /// </summary>
        public int X_Axis;
        public int Y_Axis;
        public int W_Width;
        public int H_Height;
        /// <summary>
        /// Passed with GrpNo to each pop-up's constructor.
        /// </summary>
        public Company objCmp;

        public int TextBoxHeight;
        public int TextBoxWidth;


        public string GrpNo = "";
        /// <summary>
        /// A string, not a bool, copied as is to each pop-up along with SetDisplayName.
        /// </summary>
        public string SearchFlag = "false";

        public string SetDisplayName = "Name";

        // Settings the designers give the control (list model, column header, widths and flags);
        // kept as given.
        public string ModelNo = "";
        public string ColumnHeader = "";
        public int DescriptionWidth;
        public int ItemNameWidth;
        public bool FlagValueMember, FlagShow, FlagSetDefault, FlagEscape;

        /// <summary>
        /// Each event keeps its handlers in a private delegate field behind explicit add and
        /// remove, and its On method calls them only when one is attached.
        /// </summary>
        public delegate void ShowListHandler();

        private ShowListHandler ShowListEvent;

        [Description("Fires when the Submit button is clicked.")]
        [Category("Action")]

        public event ShowListHandler ShowList
        {
            add { ShowListEvent += value; }
            remove { ShowListEvent -= value; }
        }

        /// <summary>
        /// Fired before each pop-up is built and before Items is handed to it. A handler may
        /// therefore replace Items, and the new list is the one shown.
        /// </summary>
        protected virtual void OnShowList()
        {
            if (ShowListEvent != null)
            {
                ShowListEvent();
            }
        }

        public delegate void SelItemListHandler();

        private SelItemListHandler ItemIndexChanged;

        [Description("Fires when the Selected Item is changed")]
        [Category("Action")]

        public event SelItemListHandler SelIndexChanged
        {
            add { ItemIndexChanged += value; }
            remove { ItemIndexChanged -= value; }
        }

        protected virtual void OnitemselChange()
        {
            if (ItemIndexChanged != null)
            {
                ItemIndexChanged();
            }
        }

        public delegate void MyTextChangedHandler();

        private MyTextChangedHandler MyTextChange;

        [Description("Fires when the txtName Text is changed")]
        [Category("Action")]

        public event MyTextChangedHandler MyTextChanged
        {
            add { MyTextChange += value; }
            remove { MyTextChange -= value; }
        }

        protected virtual void OnMyTextChanged()
        {
            if (MyTextChange != null)
            {
                MyTextChange();
            }
        }

        /// <summary>
        /// SectionName, NotInGrpNo and StrFItemIds go to every pop-up unchanged.
        /// </summary>
        public string SectionName="DBUserItemList";
        public string NotInGrpNo = "0";

        /// <summary>
        /// Set after a typed key has opened the pop-up, and cleared by the next text change.
        /// </summary>
        public Boolean SFlag=false;

        public WeldanoItemListGrid()

        {

            InitializeComponent();

            txtName.Text = "";

            // GrpName and StrItemNames have no initializer, so these lines keep them from starting
            // as null.
            GrpName = "";

            StrItemIds = "";

            StrItemNames = "";

            GrpId = 0;

        }

        /// <summary>
        /// Set only after a typed key picks an item with a non-empty name.
        /// </summary>
        public string SelectedValue = "";

        /// <summary>
        /// Replaced by the pop-up's SelItem each time a pop-up closes.
        /// </summary>
        public Item SelectedItem = new Item();

        /// <summary>
        /// Handed to each pop-up by reference, not copied.
        /// </summary>
        public System.Collections.Generic.List<Item> Items = new System.Collections.Generic.List<Item>();
        public string StrItemIds = "";

        /// <summary>
        /// Only sent to the pop-up, whereas StrItemIds is filled from the result.
        /// </summary>
        public String StrFItemIds = "";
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

        public int SelId
        {

            get

            {

                // Parses txtId, which starts at "0"; Convert.ToInt32 throws on non-numeric text.
                return Convert.ToInt32(txtId.Text);

            }

            set
            {

                // Raises SelIndexChanged through txtId_TextChanged when the text actually changes.
                txtId.Text = Convert.ToString(value);

            }

        }

        public string GrpName;

        public string SelGroup

        {

            get
            {

                return GrpName;

            }

            set
            {

                GrpName = value;

            }

        }

        public string StrItemNames;

        public string SelStrIds
        {

            get

            {

                return StrItemIds;

            }

            set
            {

                StrItemIds = value;

            }

        }



        public string SelStrNames
        {

            get

            {

                return StrItemNames;

            }

            set
            {

                StrItemNames = value;

            }

        }



        public int GrpId;

        public long SelGroupId
        {

            get

            {

                return GrpId;

            }

            set
            {

                // The backing field is an int, so the long is cast down.
                GrpId = (int)value;

            }

        }


        private void txtName_TextChanged(object sender, EventArgs e)
        {

            // The typed key is not marked handled, so its character is still inserted after the
            // KeyPress handler returns. With SFlag set, this text change puts the chosen name
            // back.
            if (SFlag == true)
            {
                SFlag = false;


                if (SelectedItem.Name__IM_ItemName != null)
                {
                    // A non-empty StrItemNames is shown in place of the single item name, the same
                    // rule every pop-up path uses.
                    if (SelectedItem.StrItemNames != null && SelectedItem.StrItemNames.Trim().Length > 0)
                        txtName.Text = SelectedItem.StrItemNames;
                    else
                    txtName.Text = SelectedItem.Name__IM_ItemName;
                    GrpName = SelectedItem.GroupName;
                    StrItemIds = SelectedItem.StrItemIds;
                    StrItemNames = SelectedItem.StrItemNames;
                    
                }
            }
            // Cleared on every change, so only the first change after a pick is undone.
            SFlag = false;
           
        }

        private void btnShow_Click(object sender, EventArgs e)

        {
            OnShowList();
            // A new pop-up for each opening, disposed once its result is copied.
            MyGridItemList objSc = new MyGridItemList(objCmp, GrpNo);
            objSc.Myitems = Items;

            objSc.SectionName = SectionName;
            objSc.X_Axis = X_Axis;
            objSc.Y_Axis = Y_Axis;
            objSc.W_Width = W_Width;
            objSc.H_Height = H_Height;
            objSc.NotInGrpNo = NotInGrpNo;
            objSc.SearchFlag = SearchFlag;
            objSc.StrFItemIds = StrFItemIds;
            objSc.SetDisplayName = SetDisplayName;
            objSc.ShowDialog();
            // Read after ShowDialog returns, while the form still exists.
            SelectedItem = objSc.SelItem;
           
            txtName.Text = SelectedItem.Name__IM_ItemName;
            if (SelectedItem.StrItemNames != null && SelectedItem.StrItemNames.Trim().Length > 0)
                txtName.Text = SelectedItem.StrItemNames;
            else 
                txtName.Text = SelectedItem.Name__IM_ItemName;
                
            GrpName = SelectedItem.GroupName;
            StrItemIds = SelectedItem.StrItemIds;
            StrItemNames = SelectedItem.StrItemNames;
            // Writing txtId raises SelIndexChanged.
            GrpId = SelectedItem.GroupNo__IM_GrpNo;
            txtId.Text = SelectedItem.Id__IM_ItemId.ToString();

            objSc.SectionName=SectionName;
            objSc.Dispose();
        
       }
        public void Clear()
        {
            // Resets every selection field. The id going back to "0" raises SelIndexChanged unless
            // it was already "0".
            txtName.Text = "";
            GrpId = 0;
            GrpName = "";
            StrItemIds = "";
            StrItemNames = "";
            txtId.Text = "0";
            
            SelText = "";
            SelId = 0;
        }

        /// <summary>

        /// Search for the item as the user types

        /// </summary>

        private void txtName_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
        {
            OnShowList();
            MyGridItemList objItem= new MyGridItemList(objCmp, GrpNo);

            objItem.Myitems = Items;

            objItem.SectionName = SectionName;
            objItem.NotInGrpNo = NotInGrpNo;
            objItem.X_Axis = X_Axis;
            objItem.Y_Axis = Y_Axis;
            objItem.W_Width = W_Width;
            objItem.H_Height = H_Height;
            objItem.SearchFlag = SearchFlag;
            objItem.StrFItemIds = StrFItemIds;
            objItem.SetDisplayName = SetDisplayName;
            objItem.EnterKeyPressed = false;
            // Enter returns without showing the pop-up, though ShowList has already fired.
            if (e.KeyChar == 13)
            {
                return;
            }
            // The typed character seeds both of the pop-up's initial strings.
            objItem.InitialString = e.KeyChar.ToString();
            objItem.Initialstring2 = e.KeyChar.ToString();

            objItem.ShowDialog();
            SelectedItem = objItem.SelItem;
            if (SelectedItem.StrItemNames != null && SelectedItem.StrItemNames.Trim().Length > 0)
                txtName.Text = SelectedItem.StrItemNames;
            else
                txtName.Text = SelectedItem.Name__IM_ItemName;
            
            GrpId = SelectedItem.GroupNo__IM_GrpNo;
            GrpName = SelectedItem.GroupName;
            StrItemIds = SelectedItem.StrItemIds;
            StrItemNames = SelectedItem.StrItemNames;
            txtId.Text = SelectedItem.Id__IM_ItemId.ToString();
            objItem.Dispose();

            // Both branches set SFlag; only a non-empty name is kept in SelectedValue.
            if (SelectedItem.Name__IM_ItemName == "")
            {
                SFlag = true;
            }
            else
            {
                SFlag = true;
                SelectedValue = SelectedItem.Name__IM_ItemName.ToString();
            }
            // Tab moves focus on to the next control once the pick is made.
            System.Windows.Forms.SendKeys.Send("{TAB}");
        }

        private void txtName_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            // The four arrow keys open the same pop-up as typing, but without an initial string.
            if (e.KeyCode == System.Windows.Forms.Keys.Down |
             e.KeyCode == System.Windows.Forms.Keys.Up |
             e.KeyCode == System.Windows.Forms.Keys.Left |
             e.KeyCode == System.Windows.Forms.Keys.Right)
            {
                OnShowList();
                MyGridItemList objItem = new MyGridItemList(objCmp, GrpNo);
                objItem.SectionName = SectionName;
                objItem.Myitems = Items;
                objItem.StrFItemIds = StrFItemIds;
                objItem.SearchFlag = SearchFlag;
                objItem.X_Axis = X_Axis;
                objItem.Y_Axis = Y_Axis;
                objItem.W_Width = W_Width;
                objItem.H_Height = H_Height;
                objItem.NotInGrpNo = NotInGrpNo;
                objItem.SetDisplayName = SetDisplayName;
                if (e.KeyCode == System.Windows.Forms.Keys.Return)
                objItem.EnterKeyPressed = true;
                else
                    objItem.EnterKeyPressed = false;
                objItem.ShowDialog();
                SelectedItem = objItem.SelItem;
            
                if (SelectedItem.StrItemNames != null && SelectedItem.StrItemNames.Trim().Length > 0)
                    txtName.Text = SelectedItem.StrItemNames;
                else
                    txtName.Text = SelectedItem.Name__IM_ItemName;
                GrpName = SelectedItem.GroupName;
                StrItemIds = SelectedItem.StrItemIds;
                StrItemNames = SelectedItem.StrItemNames;
                GrpId = SelectedItem.GroupNo__IM_GrpNo;
                txtId.Text = SelectedItem.Id__IM_ItemId.ToString();
                objItem.Dispose();
                System.Windows.Forms.SendKeys.Send("{TAB}");
            }
            else
            {
                if (e.KeyCode == System.Windows.Forms.Keys.Return)
                {
                    return;
                }
            }
        }

        private void txtId_TextChanged(object sender, EventArgs e)
        {
			// Each id change, whether from a pick, from SelId or from Clear, raises
			// SelIndexChanged.
			OnitemselChange();
        }

        private void WeldanoItemListGrid_SizeChanged(object sender, EventArgs e)
        {
            // Keeps the text box at the control's full width, over the spot of the hidden btnShow.
            txtName.Left = 0;
            txtName.Width = this.Width ;
        }
    }
}
