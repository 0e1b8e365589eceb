/*
 * Turns a single ComboBox into a lookup field whose items are never chosen in place. A typed key,
 * an arrow key or opening the drop-down builds an ObbeNix.MyMultiListNew dialog from dt, objCmp,
 * the column names and the X/Y/W/H fields, shows it modally, and copies its StrIds, StrName and
 * Selrow back into SelId, the combo text and row. The host must set dt and objCmp before the user
 * reaches the control. ShowList fires just before each dialog opens. SelIndexChanged and
 * MyTextChanged fire on every change of the combo text and once when the control loads.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using LorraTor;

namespace FendeVan
{
    public class FendeVan : UserControl
    {
        private ComboBox txtName;
        private IContainer components = null;

        #region "Event"

        /// <summary>
        /// These handlers take no arguments, so subscribers read SelText, SelId or row themselves
        /// to learn the new state.
        /// </summary>
        public delegate void ShowListHandler();
        public delegate void SelItemListHandler();
        public delegate void MyTextChangedHandler();

        [Category("Action")]
        [Description("Fires when the Submit button is clicked.")]
        public event ShowListHandler ShowList;

        [Category("Action")]
        [Description("Fires when the Selected Item is changed")]
        public event SelItemListHandler SelIndexChanged;

        [Category("Action")]
        [Description("Fires when the txtName Text is changed")]
        public event MyTextChangedHandler MyTextChanged;

        /// <summary>
        /// Copying the delegate to a local before the null check means a handler removed between
        /// the check and the call cannot cause a null invocation.
        /// </summary>
        protected virtual void OnShowList()
        {
            ShowListHandler handler = ShowList;
            if (handler != null)
            {
                handler();
            }
        }
        /// <summary>
        /// This is raised from txtName_TextChanged, so it fires on any text change, including those
        /// made by dialog results, Clear and SelText, not only on list picks.
        /// </summary>
        protected virtual void OnitemselChange()
        {
            SelItemListHandler handler = SelIndexChanged;
            if (handler != null)
            {
                handler();
            }
        }

        protected virtual void OnMyTextChanged()
        {
            MyTextChangedHandler handler = MyTextChanged;
            if (handler != null)
            {
                handler();
            }
        }

        #endregion
        /// <summary>
        /// When true, the next text change replaces the combo text with row's DisplayMember value,
        /// or empties it when row is null, and then clears itself. Only OpenDialog sets it to true,
        /// and only when the dialog leaves the text empty.
        /// </summary>
        public bool SFlag = false;
        /// <summary>
        /// After a pick this holds the display text, not the id; the id is in SelId.
        /// </summary>
        public string SelectedValue = "";
        private string textboxId = "";
        public string FilterFlag = "";
        /// <summary>
        /// These are column names of dt that are passed to the dialog. txtName_TextChanged also
        /// indexes row by DisplayMember, so a missing column throws there and the catch swallows
        /// it.
        /// </summary>
        public string DisplayMember = "am_accname";
        public string ValueMember = "am_accid";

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
        public System.Drawing.Font SetFontSize
        {
            set
            {
                txtName.Font = value;
            }
        }
        /// <summary>
        /// This backs the StrIds value of the last pick. KeyDown clears it when its dialog returns
        /// no row; KeyPress and OpenDialog leave it unchanged in that case.
        /// </summary>
        public string SelId
        {
            get
            {
                return textboxId;
            }
            set
            {
                textboxId = value;
            }
        }

        /// <summary>
        /// Exceptions from InitializeComponent are swallowed, so construction never throws.
        /// </summary>
        public FendeVan()
        {
            try
            {
                InitializeComponent();
                row = null;
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// The screen position and size are handed unchanged to each dialog; the control itself
        /// does not use them for its own layout.
        /// </summary>
        public int X_Axis;
        public int Y_Axis;
        public int W_Width;
        public int H_Height;

        public int TextBoxHeight;
        public int TextBoxWidth;

        /// <summary>
        /// This is the DataRow of the last dialog, or null after Clear or whenever a dialog returns
        /// no Selrow.
        /// </summary>
        public DataRow row;

        public DataTable dt;
        public Company objCmp;

        protected override void Dispose(bool disposing)
        {
            try
            {
                if (disposing && components != null)
                {
                    components.Dispose();
                }
                base.Dispose(disposing);
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Load is wired to txtName_TextChanged, so SelIndexChanged and MyTextChanged both fire
        /// once when the control first loads.
        /// </summary>
        private void InitializeComponent()
        {
            txtName = new ComboBox();
            this.SuspendLayout();
            //
            // txtName
            //
            txtName.Font = new System.Drawing.Font("Calibri", 9f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, (byte)0);
            txtName.ForeColor = System.Drawing.Color.Blue;
            txtName.FormattingEnabled = true;
            txtName.Location = new System.Drawing.Point(0, 1);
            txtName.Name = "txtName";
            txtName.Size = new System.Drawing.Size(250, 22);
            txtName.TabIndex = 29;
            txtName.KeyPress += new KeyPressEventHandler(txtName_KeyPress);
            txtName.KeyDown += new KeyEventHandler(txtName_KeyDown);
            txtName.DropDown += new EventHandler(txtName_DropDown);
            txtName.TextChanged += new EventHandler(txtName_TextChanged);
            //
            // FendeVan
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(6f, 13f);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(txtName);
            this.Name = "FendeVan";
            this.Size = new System.Drawing.Size(252, 23);
            this.Load += new EventHandler(txtName_TextChanged);
            this.SizeChanged += new EventHandler(FendeVan_SizeChanged);
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Setting the text here raises SelIndexChanged and MyTextChanged through
        /// txtName_TextChanged.
        /// </summary>
        public void Clear()
        {
            textboxId = "";
            txtName.Text = "";
            textboxId = "";
            row = null;
        }

        private void txtName_TextChanged(object sender, EventArgs e)
        {
            try
            {
                // Suppose OpenDialog leaves the text empty while row still holds an earlier pick.
                // The next change then writes that row's display text back. That assignment
                // re-enters this handler, which finds SFlag already false and only raises the two
                // events.
                if (SFlag)
                {
                    SFlag = false;
                    if (row != null)
                    {
                        txtName.Text = row[DisplayMember].ToString();
                    }
                    else
                    {
                        txtName.Text = "";
                    }
                }
                SFlag = false;
                OnitemselChange();
                OnMyTextChanged();

            }
            catch (Exception)
            {
            }
        }

        private void txtName_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {

                // ShowList fires before the Enter check, so subscribers see it even for Enter,
                // when no dialog is shown.
                OnShowList();

                ObbeNix.MyMultiListNew F = new ObbeNix.MyMultiListNew(objCmp);
                F.dt = dt;
                F.ValueMember = ValueMember;
                F.DisplayMember = DisplayMember;
                F.X_Axis = X_Axis;
                F.Y_Axis = Y_Axis;
                F.W_Width = W_Width;
                F.H_Height = H_Height;
                F.FilterFlag = FilterFlag;

                // For Enter (char 13), the dialog just built is disposed and the handler returns
                // before Handled is set, so the combo still receives the Enter key.
                if (e.KeyChar == (char)13)
                {
                    F.Dispose();
                    return;
                }


                // The typed character seeds the dialog's search text, so the first key press both
                // opens the list and starts the search.
                F.InitialString = e.KeyChar.ToString();
                F.InitialString2 = e.KeyChar.ToString();
                F.ShowDialog();

                // The key's character is marked handled, so the combo does not receive it after
                // this handler and the text set here stays as shown.
                e.Handled = true;
                // row takes Selrow even when it is null, but in that case the text and SelId keep
                // their earlier values.
                row = F.Selrow;

                if (F.Selrow != null)
                {
                    textboxId = F.StrIds;
                    txtName.Text = F.StrName;
                }
                F.Dispose();

                if (txtName.Text == "")
                {
                    SFlag = false;
                }
                else
                {
                    SFlag = false;
                    SelectedValue = txtName.Text.ToString();
                }
                // Tab moves focus to the next control once the dialog closes, whether or not a row
                // was chosen.
                SendKeys.Send("{TAB}");
            }
            catch (Exception)
            {
            }
        }


        private void txtName_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                // Only the four arrow keys open the dialog here; other keys are left to
                // txtName_KeyPress.
                if (e.KeyCode == Keys.Down || e.KeyCode == Keys.Up || e.KeyCode == Keys.Left || e.KeyCode == Keys.Right)
                {
                    OnShowList();

                    ObbeNix.MyMultiListNew F = new ObbeNix.MyMultiListNew(objCmp);
                    F.dt = dt;
                    F.ValueMember = ValueMember;
                    F.DisplayMember = DisplayMember;
                    F.X_Axis = X_Axis;
                    F.Y_Axis = Y_Axis;
                    F.W_Width = W_Width;
                    F.H_Height = H_Height;
                    F.FilterFlag = FilterFlag;
                    F.ShowDialog();

                    row = F.Selrow;

                    if (F.Selrow != null)
                    {
                        textboxId = F.StrIds;
                        txtName.Text = F.StrName;
                    }
                    else
                    {
                        // Unlike KeyPress and OpenDialog, an empty result here clears both the id
                        // and the text.
                        textboxId = "";
                        txtName.Text = "";
                    }
                    F.Dispose();
                    SelectedValue = txtName.Text.ToString();
                    SendKeys.Send("{TAB}");
                }
            }
            catch (Exception)
            {
            }
        }

        private void FendeVan_SizeChanged(object sender, EventArgs e)
        {
            try
            {
                // The combo stays flush with the left edge and as wide as the control at every
                // resize.
                txtName.Left = 0;
                txtName.Width = this.Width;
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// This is public so the host can open the lookup without a key press; the drop-down
        /// handler also calls it.
        /// </summary>
        public void OpenDialog()
        {
            try
            {
                OnShowList();

                ObbeNix.MyMultiListNew F = new ObbeNix.MyMultiListNew(objCmp);
                F.dt = dt;
                F.ValueMember = ValueMember;
                F.DisplayMember = DisplayMember;
                F.X_Axis = X_Axis;
                F.Y_Axis = Y_Axis;
                F.W_Width = W_Width;
                F.H_Height = H_Height;
                F.FilterFlag = FilterFlag;
                F.ShowDialog();

                row = F.Selrow;

                if (F.Selrow != null)
                {
                    textboxId = F.StrIds;
                    txtName.Text = F.StrName;
                }
                F.Dispose();

                // With empty text SFlag is set, so the next text change restores row's display
                // text or keeps the text empty. Otherwise the text becomes SelectedValue.
                if (txtName.Text == "")
                {
                    SFlag = true;
                }
                else
                {
                    SelectedValue = txtName.Text.ToString();
                }
                SendKeys.Send("{TAB}");
            }
            catch (Exception)
            {
            }
        }

        private void txtName_DropDown(object sender, EventArgs e)
        {
            try
            {
                // The combo's own drop-down list is replaced by the modal dialog each time it
                // opens.
                OpenDialog();
            }
            catch (Exception)
            {
            }
        }

    }
}
