/*
 * Shows a modal pick list over dt: a search box above a ListBox bound to the DisplayMember and
 * ValueMember columns. The caller sets dt, the column names, the position and size fields and
 * optionally InitialString before ShowDialog. Load then applies INI colours, lays out the form and
 * seeds the search text. Typing either moves the selection to the first item that starts with the
 * text or, when FilterFlag is "V", filters the rows on V_No. Enter or a double-click leaves the
 * chosen row in Selrow and closes; Cancel or Esc closes with Selrow null and CancelFlag "T".
 */
using System;
using System.Data;
using System.Windows.Forms;
using ClassLibrary1;

namespace ObbeNix
{
    public class MyListNew : Form
    {
        /// <summary>
        /// This hidden box holds the ValueMember value of the current selection, or "0" after a
        /// non-Enter key or when the search text is one character or less.
        /// </summary>
        internal TextBox txtID;
        private Button btnCancel;
        internal TextBox txtName;
        internal ListBox lstList;

        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// "V" switches the search to a V_No substring filter; any other value uses prefix matching
        /// in the list.
        /// </summary>
        public string FilterFlag = "";

        /// <summary>
        /// Load places this text in the search box, which starts the search at once.
        /// </summary>
        public string InitialString = "";

        public string InitialString2 = "";

        public string DisplayMember = "am_accname";
        public string ValueMember = "am_accid";

        public int X_Axis;
        public int Y_Axis;
        public int W_Width;
        public int H_Height;

        /// <summary>
        /// When true, Load focuses Cancel and tabs away instead of focusing the search box.
        /// </summary>
        public bool EnterKeyPressed = false;

        /// <summary>
        /// These are set only through Set_Location. Load uses the height for the vertical offset
        /// and the width to choose a sizing branch.
        /// </summary>
        public int TextBoxHeight;
        public int TextBoxWidth;

        /// <summary>
        /// This stays "F" until Cancel is clicked and then becomes "T", so the caller can tell a
        /// cancel apart from a pick.
        /// </summary>
        public string CancelFlag = "F";

        /// <summary>
        /// This is the current or chosen row, kept in step with the list selection; Cancel resets
        /// it to null.
        /// </summary>
        public DataRow Selrow;
        public DataTable dt;

        public MyListNew()
        {
            InitializeComponent();
        }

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

        private void InitializeComponent()
        {
            txtID = new TextBox();
            btnCancel = new Button();
            txtName = new TextBox();
            lstList = new ListBox();
            this.SuspendLayout();
            //
            // txtID
            //
            txtID.Location = new System.Drawing.Point(12, 42);
            txtID.Name = "txtID";
            txtID.Size = new System.Drawing.Size(57, 20);
            txtID.TabIndex = 2;
            txtID.Visible = false;
            //
            // btnCancel
            //
            btnCancel.Location = new System.Drawing.Point(-1, 221);
            btnCancel.Name = "btnCancel";
            btnCancel.Size = new System.Drawing.Size(75, 23);
            btnCancel.TabIndex = 3;
            btnCancel.Text = "Cancel";
            btnCancel.UseVisualStyleBackColor = true;
            btnCancel.Click += new EventHandler(btnCancel_Click);
            //
            // txtName
            //
            txtName.Location = new System.Drawing.Point(-1, 0);
            txtName.Name = "txtName";
            txtName.Size = new System.Drawing.Size(277, 20);
            txtName.TabIndex = 0;
            txtName.TextChanged += new EventHandler(txtName_TextChanged);
            txtName.KeyDown += new KeyEventHandler(txtName_KeyDown);
            txtName.KeyPress += new KeyPressEventHandler(txtName_KeyPress);
            //
            // lstList
            //
            lstList.Font = new System.Drawing.Font("Calibri", 9f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, (byte)0);
            lstList.FormattingEnabled = true;
            lstList.ItemHeight = 14;
            lstList.Location = new System.Drawing.Point(-1, 21);
            lstList.Name = "lstList";
            lstList.Size = new System.Drawing.Size(277, 228);
            lstList.TabIndex = 1;
            lstList.SelectedIndexChanged += new EventHandler(lstList_SelectedIndexChanged);
            lstList.DoubleClick += new EventHandler(lstList_DoubleClick);
            lstList.KeyPress += new KeyPressEventHandler(lstList_KeyPress);
            lstList.KeyDown += new KeyEventHandler(lstList_KeyDown);
            //
            // MyListNew
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(6f, 13f);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.ClientSize = new System.Drawing.Size(275, 247);
            this.ControlBox = false;
            this.Controls.Add(txtName);
            this.Controls.Add(txtID);
            this.Controls.Add(lstList);
            this.Controls.Add(btnCancel);
            this.FormBorderStyle = FormBorderStyle.Fixed3D;
            this.KeyPreview = true;
            this.Name = "MyListNew";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Load += new EventHandler(MyListNew_Load);
            this.Activated += new EventHandler(MyListNew_Activated);
            this.KeyPress += new KeyPressEventHandler(MyListNew_KeyPress);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>
        /// Applies INI colours, sizes and positions the form, binds dt, then seeds the search text.
        /// A missing or non-numeric colour value leaves the default colours; any other failure
        /// stops the rest of the load silently.
        /// </summary>
        private void MyListNew_Load(object sender, EventArgs e)
        {
            try
            {

                try
                {
                // FromArgb(int) treats each INI value as a packed ARGB integer. The first missing
                // or non-numeric value throws in int.Parse and skips the lines after it, while
                // colours already applied stay.
                BackColor = System.Drawing.Color.FromArgb(int.Parse(INIAccess.INIRead(LorraTor.Company.ColorsINI, "Footer", "BackColor")));

                lstList.ForeColor = System.Drawing.Color.FromArgb(int.Parse(INIAccess.INIRead(LorraTor.Company.ColorsINI, "Label0", "ForeColor")));
                lstList.BackColor = System.Drawing.Color.FromArgb(int.Parse(INIAccess.INIRead(LorraTor.Company.ColorsINI, "Form", "BackColor")));

                txtName.BackColor = System.Drawing.Color.FromArgb(int.Parse(INIAccess.INIRead(LorraTor.Company.ColorsINI, "Focus", "BackColor")));
                txtName.ForeColor = System.Drawing.Color.FromArgb(int.Parse(INIAccess.INIRead(LorraTor.Company.ColorsINI, "Focus", "ForeColor")));
                }
                catch (Exception)
                {
                }


                this.Height = 300;
                this.Width = 316;

                txtName.Width = 297;
                txtName.Height = 22;
                lstList.Width = 297;
                lstList.Height = 196;

                int zero = 122;

                // Example: X 100, Y 150 and TextBoxHeight 20 give Left 102 and, because 150 < 300,
                // Top 150 + 20 + 122 = 292, below the field. At Y 400 the form opens above the
                // field at 400 - 300 + 92 = 192.
                if ((X_Axis > 0) && (Y_Axis > 0))
                {
                    this.Left = X_Axis + 2;
                    if ((Y_Axis) < this.Height)
                    {
                        this.Top = Y_Axis + TextBoxHeight + zero;
                    }
                    else
                    {
                        this.Top = Y_Axis - this.Height + 92;
                    }
                }

                // If Set_Location was not called, TextBoxWidth is 0, so the first branch runs and
                // the width becomes 270.
                if (this.Width > TextBoxWidth)
                {
                    if (TextBoxWidth <= 230)
                    {
                        this.Width = 270;
                        lstList.Width = this.Width - 1;
                        txtName.Width = this.Width - 1;
                    }
                    else
                    {
                        this.Width = TextBoxWidth + 5;
                        lstList.Width = this.Width - 1;
                        txtName.Width = this.Width - 1;
                    }
                    this.ResizeRedraw = true;
                }
                else
                {
                    this.Height = this.Height - 30;
                    lstList.Height = lstList.Height - 30;
                    this.Width = TextBoxWidth;
                    lstList.Width = this.Width - 1;
                    txtName.Width = this.Width - 1;
                    this.ResizeRedraw = true;
                }

                // The final size comes from W_Width and H_Height whichever branch ran above. For
                // example, W_Width 300 gives a form 302 wide with both controls 293 wide, and the
                // list fills H_Height less the search box height.
                this.Width = W_Width + 2;
                this.Height = H_Height;


                txtName.Left = 0;
                txtName.Width = W_Width - 7;

                lstList.Left = 0;
                lstList.Width = W_Width - 7;
                lstList.Height = H_Height - txtName.Height;

                this.ResizeRedraw = true;
                txtID.Text = "0";
                txtName.Text = "";
                lstList.Items.Clear();

                // Binding to dt makes each item a DataRowView, which SelectedIndexChanged and Save
                // cast back to a DataRow.
                lstList.DataSource = dt;
                lstList.DisplayMember = DisplayMember;
                lstList.ValueMember = ValueMember;

                // With CancelButton set, Esc clicks btnCancel.
                CancelButton = btnCancel;

                txtID.Text = "0";
                if (InitialString.Length == 0)
                {
                    txtName.Text = "";
                }
                else
                {
                    txtName.Text = InitialString;
                }

                CancelButton = btnCancel;

                if (EnterKeyPressed)
                {
                    btnCancel.Focus();
                    SendKeys.Send("{TAB}");
                }
                else
                {
                    // Sending Right collapses any selection of the seeded text and leaves the
                    // caret after it, so the next key press appends to it.
                    txtName.Focus();
                    SendKeys.Send("{" + Keys.Right.ToString() + "}");
                }
            }
            catch (Exception)
            {
            }
        }


        /// <summary>
        /// This runs each time the form becomes active, so focus always returns to the search box.
        /// </summary>
        private void MyListNew_Activated(object sender, EventArgs e)
        {
            try
            {
                CancelButton = btnCancel;
                txtName.Focus();
            }
            catch (Exception)
            {
            }
        }


        public void Search_New()
        {
            try
            {
                DataView dvTable = new DataView(dt);
                // Both the prompt text "TYPE WHAT YOU LOOKING" and empty text show every row
                // unfiltered.
                if ((txtName.Text != "TYPE WHAT YOU LOOKING") && (txtName.Text != ""))
                {
                    // Quotes are doubled and * and % are bracketed so the typed text is matched
                    // literally inside the LIKE pattern.
                    string k = txtName.Text.Replace("'", "''").Replace("*", "[*]").Replace("%", "[%]");
                    string strQuery = "V_No LIKE '%" + k + "%' or";
                    if (strQuery.Length > 0)
                    {
                        // Removing the last two characters drops the trailing "or". For "ab" this
                        // gives "V_No LIKE '%ab%' ", a substring match on V_No; if dt lacks V_No,
                        // setting RowFilter throws and the list keeps its previous source.
                        strQuery = strQuery.Remove(strQuery.Length - 2);
                    }
                    dvTable.RowFilter = strQuery; lstList.DataSource = dvTable;
                }
                else
                {
                    lstList.DataSource = dvTable;
                }
            }
            catch (Exception)
            {
            }
        }


        private void txtName_TextChanged(object sender, EventArgs e)
        {
            try
            {
                if (FilterFlag == "V")
                {
                    Search_New();
                }
                else
                {
                    int index = 0;

                    string temStr = "";
                    if (txtName.Text.Length > 1)
                    {
                        // temStr is the text less its last character and is used when nothing
                        // matches.
                        temStr = Microsoft.VisualBasic.Strings.Left(txtName.Text.ToString(), txtName.Text.ToString().Length - 1);
                    }
                    else
                    {
                        temStr = "";
                        txtID.Text = "0";
                    }

                    bool txtFound = false;
                    // FindString returns the index of the first item whose display text starts
                    // with the search text, ignoring case, or -1.
                    index = lstList.FindString(txtName.Text.ToString());
                    // The current selection is kept when its text equals the search text exactly.
                    if (lstList.SelectedIndex > -1 && lstList.Text == txtName.Text)
                    {
                        index = lstList.SelectedIndex;
                    }
                    if (index > -1)
                    {
                        lstList.SelectedIndex = index;
                        lstList.SelectedItem = index;
                        txtFound = true;
                    }

                    // Trace with items "Apple" and "Banana": typing "Apz" finds nothing, so the
                    // text becomes "Ap". That change re-enters this handler, matches "Apple" and
                    // selects it. The text therefore shrinks one character per pass until a prefix
                    // matches or it is empty.
                    if (!txtFound)
                    {
                        txtName.Text = temStr;
                        txtName.SelectionStart = txtName.Text.Length;
                    }
                }

            }
            catch (Exception)
            {
            }
        }


        private void txtName_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                // Up or Down moves focus into the list and first makes the list visible if it is
                // hidden.
                if (e.KeyCode == Keys.Down || e.KeyCode == Keys.Up)
                {
                    if (lstList.Visible)
                    {
                        lstList.Focus();
                    }
                    else
                    {
                        lstList.Visible = true;
                        lstList.Focus();
                    }
                }
            }
            catch (Exception)
            {
            }
        }


        private void txtName_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                // Enter with a selection copies the display text and the id from Selrow, which
                // SelectedIndexChanged set, and Save then closes. Any other key resets txtID to
                // "0" before the search that the resulting text change runs.
                if (e.KeyChar == Convert.ToChar(13))
                {
                    if (lstList.SelectedIndex >= 0)
                    {
                        txtName.Text = lstList.Text;
                        txtID.Text = Selrow[ValueMember].ToString();
                        Save();
                    }
                }
                else
                {
                    txtID.Text = "0";
                }
            }
            catch (Exception)
            {
            }
        }

        private void lstList_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // Selections made by the search also pass through here. With no selection the cast
                // yields null, and the exception from reading Row is swallowed, leaving the
                // previous Selrow.
                DataRowView DRView = (DataRowView)lstList.SelectedItem;
                Selrow = DRView.Row;
                txtID.Text = Selrow[ValueMember].ToString();
            }
            catch (Exception)
            {
            }
        }

        private void lstList_DoubleClick(object sender, EventArgs e)
        {
            try
            {
                Save();
            }
            catch (Exception)
            {
            }
        }


        public void Save()
        {
            try
            {
                // With no selected item the cast yields null and the exception is caught before
                // Close, so the form stays open.
                DataRowView DRView = (DataRowView)lstList.SelectedItem;
                Selrow = DRView.Row;
                txtID.Text = Selrow[ValueMember].ToString();
                txtName.Text = Selrow[DisplayMember].ToString();
                Close();
            }
            catch (Exception)
            {
            }
        }


        private void lstList_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                // Up on the first item returns focus to the search box, the reverse of
                // txtName_KeyDown.
                if (e.KeyCode == Keys.Up)
                {
                    if (lstList.SelectedIndex == 0)
                    {
                        txtName.Focus();
                    }
                }
            }
            catch (Exception)
            {
            }
        }

        private void lstList_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if (e.KeyChar == Convert.ToChar(13))
                {
                    if (lstList.SelectedIndex >= 0)
                    {
                        txtName.Text = lstList.Text;
                        txtID.Text = Selrow[ValueMember].ToString();
                        Save();
                    }
                }
                else
                {
                    txtID.Text = "0";
                }
            }
            catch (Exception)
            {
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            try
            {
                // A null Selrow is how the caller sees that nothing was chosen.
                Selrow = null;
                CancelFlag = "T";
                Close();
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// This must be called before ShowDialog because Load reads these values to place and size
        /// the form.
        /// </summary>
        public void Set_Location(int x, int y, int _Height, int _Width)
        {
            try
            {
                X_Axis = x;
                Y_Axis = y;
                TextBoxHeight = _Height;
                TextBoxWidth = _Width;
            }
            catch (Exception)
            {
            }
        }

        private void MyListNew_KeyPress(object sender, KeyPressEventArgs e)
        {

        }
    }
}
