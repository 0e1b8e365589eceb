/*
 * A pop-up check list, bound to a DataTable, for picking several rows. On Load it takes colours
 * from the colours INI file, places itself beside the given coordinates, binds dt and pre-checks
 * rows. Rows are pre-checked from Myitems, or all of them if Myitems is empty. Pressing OK (or
 * Enter, through AcceptButton) rebuilds Myitems from the checked rows and closes the form with
 * DialogResult.OK, so callers read Myitems after the dialog returns.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Weldano;
using ClassLibrary1;
using LorraTor;

namespace ABM_6.MDI
{
    public class MyMultiCheckList : Form
    {
        internal Button btnOK;
        private CheckedListBox chkColorList;
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Serves as both input and output: before showing it selects which rows start checked;
        /// after OK it holds exactly the checked rows.
        /// </summary>
        public List<AmisysItem> Myitems = new List<AmisysItem>();
        public string DisplayMember = "am_accname";
        public string ValueMember = "am_accid";

        public DataTable dt = new DataTable();

        public int X_Axis;
        public int Y_Axis;
        public int W_Width;
        public int H_Height;

        public bool EnterKeyPressed;

        public string InitialString = "";
        public string Initialstring2 = "";

        public string CancelFlag = "F";

        public int TextBoxHeight;
        public int TextBoxWidth;

        public MyMultiCheckList()
        {
            InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.btnOK = new Button();
            this.chkColorList = new CheckedListBox();
            this.SuspendLayout();
            // 
            // btnOK
            // 
            this.btnOK.DialogResult = DialogResult.OK;
            this.btnOK.FlatStyle = FlatStyle.Flat;
            this.btnOK.Font = new Font("Microsoft Sans Serif", 7F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.btnOK.Location = new Point(46, 248);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new Size(66, 22);
            this.btnOK.TabIndex = 2;
            this.btnOK.Text = "OK";
            this.btnOK.Click += new EventHandler(this.btnOK_Click);
            // 
            // chkColorList
            // 
            this.chkColorList.CheckOnClick = true;
            this.chkColorList.FormattingEnabled = true;
            this.chkColorList.Location = new Point(1, 2);
            this.chkColorList.Name = "chkColorList";
            this.chkColorList.Size = new Size(161, 244);
            this.chkColorList.TabIndex = 48;
            this.chkColorList.Visible = false;
            // 
            // MyMultiCheckList
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = SystemColors.ControlLightLight;
            this.ClientSize = new Size(166, 271);
            this.ControlBox = false;
            this.Controls.Add(this.chkColorList);
            this.Controls.Add(this.btnOK);
            this.FormBorderStyle = FormBorderStyle.Fixed3D;
            this.Name = "MyMultiCheckList";
            this.Load += new EventHandler(this.MyMultiCheckList_Load);
            this.ResumeLayout(false);
        }

        private void MyMultiCheckList_Load(object sender, EventArgs e)
        {
            try
            {
                chkColorList.Visible = true;
                // The settings file holds colours as ARGB integers. A missing or non-numeric entry
                // leaves the current colour in place, so the remaining setup still runs.
                this.BackColor = ReadColor("Footer", "BackColor", this.BackColor);


 
                btnOK.BackColor = Color.LightGray;
                btnOK.ForeColor = Color.Black;
                chkColorList.ForeColor = ReadColor("Label0", "ForeColor", chkColorList.ForeColor);
                chkColorList.BackColor = ReadColor("Form", "BackColor", chkColorList.BackColor);
                chkColorList.Font = new Font("Calibri", 11, FontStyle.Bold);
                AcceptButton = btnOK;
                this.ResizeRedraw = false;
                // Positioning happens only when both coordinates are positive. For example, with a
                // form Height of 300, Y_Axis 200 gives Top 322, while Y_Axis 500 gives Top 292.
                if (X_Axis > 0 && Y_Axis > 0)
                {
                    this.Left = X_Axis + 2;
                    if (Y_Axis < this.Height)
                    {
                        this.Top = Y_Axis + 122;
                    }
                    else
                    {
                        this.Top = Y_Axis - this.Height + 92;
                    }
                }
                this.ResizeRedraw = false;

                // DisplayMember and ValueMember must name columns of dt before Load runs, because
                // they are applied straight after binding.
                chkColorList.DataSource = dt;

                chkColorList.DisplayMember = DisplayMember;
                chkColorList.ValueMember = ValueMember;

                // An empty selection means everything starts checked, including when the caller
                // never filled Myitems.
                if (Myitems.Count == 0)
                {
                    for (int x = 0; x < chkColorList.Items.Count; x++)
                    {
                        chkColorList.SetItemCheckState(x, CheckState.Checked);
                    }
                }
                else
                {
                    for (int x = 0; x < chkColorList.Items.Count; x++)
                    {

                        // Items are DataRowView because the list is bound to a DataTable. A row is
                        // checked when any item's Text matches the row's value-column text
                        // exactly.
                        DataRowView drv = (DataRowView)chkColorList.Items[x];
                        DataRow dr;
                        dr = drv.Row;
                        var DrString = dr[ValueMember].ToString();


                        for (int y = 0; y < Myitems.Count; y++)
                        {
                            if (Myitems[y].Text.ToString() == DrString)
                            {
                                chkColorList.SetItemCheckState(x, CheckState.Checked);
                            }
                        }
               
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Falls back when the entry cannot be parsed as an int, for example when it is empty.
        /// </summary>
        private static Color ReadColor(string section, string key, Color fallback)
        {
            int argb;
            return int.TryParse(INIAccess.INIRead(Company.ColorsINI, section, key), out argb) ? Color.FromArgb(argb) : fallback;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // A fresh list replaces the old one, so rows unchecked by the user drop out of the
            // result.
            Myitems = new List<AmisysItem>();

            for (int x = 0; x < chkColorList.Items.Count; x++)
            {
                if (chkColorList.GetItemChecked(x))
                {
                    DataRowView drv = (DataRowView)chkColorList.Items[x];

                    DataRow dr;
                    dr = drv.Row;

                    AmisysItem item = new AmisysItem();
                    // The value column must hold text parseable as a long and dt must have a
                    // CM_ColorCode column. Otherwise this throws, and nothing here catches it.
                    item.Value = long.Parse(dr[ValueMember].ToString());
                    item.Text = dr[DisplayMember].ToString();
                    item.Text2 = dr["CM_ColorCode"].ToString();
                    Myitems.Add(item);
                }
            }

            this.Close();



        }
    }
}
