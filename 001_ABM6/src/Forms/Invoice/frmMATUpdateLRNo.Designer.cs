using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace ABM_6.Forms.Invoice
{
    public class frmMATUpdateLRNo : System.Windows.Forms.Form
    {
        
        private System.ComponentModel.IContainer components = null;

        
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        
        private void InitializeComponent()
        {
            this.txtTransport = new System.Windows.Forms.TextBox();
            this.txtNoOfBales = new System.Windows.Forms.TextBox();
            this.label19 = new System.Windows.Forms.Label();
            this.txtBaleNo = new System.Windows.Forms.TextBox();
            this.label18 = new System.Windows.Forms.Label();
            this.dtpLrDate = new System.Windows.Forms.DateTimePicker();
            this.dtpDate = new System.Windows.Forms.DateTimePicker();
            this.txtLrNo = new System.Windows.Forms.TextBox();
            this.txtInvoiceNo = new System.Windows.Forms.TextBox();
            this.label11 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.btnSave = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.gb = new System.Windows.Forms.GroupBox();
            this.alstCustomer = new ObbeNix.ObbeNix();
            this.txtid = new System.Windows.Forms.TextBox();
            this.pnlHeader = new System.Windows.Forms.Panel();
            this.lblHeader = new System.Windows.Forms.Label();
            this.txtBaleWeight = new System.Windows.Forms.TextBox();
            this.txtTempo = new System.Windows.Forms.TextBox();
            this.txtMarketing = new System.Windows.Forms.TextBox();
            this.label32 = new System.Windows.Forms.Label();
            this.label33 = new System.Windows.Forms.Label();
            this.label34 = new System.Windows.Forms.Label();
            this.gb.SuspendLayout();
            this.pnlHeader.SuspendLayout();
            this.SuspendLayout();
            // txtTransport
            this.txtTransport.Location = new System.Drawing.Point(138, 139);
            this.txtTransport.Name = "txtTransport";
            this.txtTransport.Size = new System.Drawing.Size(353, 20);
            this.txtTransport.TabIndex = 1;
            this.txtTransport.TextChanged += new System.EventHandler(this.txtTransport_TextChanged);
            this.txtTransport.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtTransport_KeyDown);
            // txtNoOfBales
            this.txtNoOfBales.Location = new System.Drawing.Point(406, 61);
            this.txtNoOfBales.Name = "txtNoOfBales";
            this.txtNoOfBales.Size = new System.Drawing.Size(74, 20);
            this.txtNoOfBales.TabIndex = 120;
            // label19
            this.label19.AutoSize = true;
            this.label19.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            this.label19.ForeColor = System.Drawing.Color.Purple;
            this.label19.Location = new System.Drawing.Point(294, 63);
            this.label19.Name = "label19";
            this.label19.Size = new System.Drawing.Size(86, 17);
            this.label19.TabIndex = 124;
            this.label19.Text = "No. Of Bales :";
            // txtBaleNo
            this.txtBaleNo.Location = new System.Drawing.Point(127, 62);
            this.txtBaleNo.Name = "txtBaleNo";
            this.txtBaleNo.Size = new System.Drawing.Size(166, 20);
            this.txtBaleNo.TabIndex = 119;
            // label18
            this.label18.AutoSize = true;
            this.label18.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            this.label18.ForeColor = System.Drawing.Color.Purple;
            this.label18.Location = new System.Drawing.Point(62, 64);
            this.label18.Name = "label18";
            this.label18.Size = new System.Drawing.Size(60, 17);
            this.label18.TabIndex = 123;
            this.label18.Text = "Bale No :";
            // dtpLrDate
            this.dtpLrDate.CustomFormat = "dd/MM/yyyy - dddd";
            this.dtpLrDate.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            this.dtpLrDate.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtpLrDate.Location = new System.Drawing.Point(363, 160);
            this.dtpLrDate.Name = "dtpLrDate";
            this.dtpLrDate.Size = new System.Drawing.Size(128, 24);
            this.dtpLrDate.TabIndex = 3;
            // dtpDate
            this.dtpDate.CustomFormat = "dd/MM/yyyy - dddd";
            this.dtpDate.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            this.dtpDate.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtpDate.Location = new System.Drawing.Point(126, 10);
            this.dtpDate.Name = "dtpDate";
            this.dtpDate.Size = new System.Drawing.Size(185, 24);
            this.dtpDate.TabIndex = 114;
            // txtLrNo
            this.txtLrNo.Location = new System.Drawing.Point(138, 159);
            this.txtLrNo.Name = "txtLrNo";
            this.txtLrNo.Size = new System.Drawing.Size(166, 20);
            this.txtLrNo.TabIndex = 2;
            this.txtLrNo.TextChanged += new System.EventHandler(this.txtLrNo_TextChanged);
            // txtInvoiceNo
            this.txtInvoiceNo.Location = new System.Drawing.Point(138, 33);
            this.txtInvoiceNo.Name = "txtInvoiceNo";
            this.txtInvoiceNo.Size = new System.Drawing.Size(185, 20);
            this.txtInvoiceNo.TabIndex = 0;
            this.txtInvoiceNo.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtInvoiceNo_KeyPress);
            this.txtInvoiceNo.Enter += new System.EventHandler(this.txtInvoiceNo_Enter);
            // label11
            this.label11.AutoSize = true;
            this.label11.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            this.label11.ForeColor = System.Drawing.Color.Purple;
            this.label11.Location = new System.Drawing.Point(64, 140);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(70, 17);
            this.label11.TabIndex = 118;
            this.label11.Text = "Transport:";
            this.label11.Click += new System.EventHandler(this.label11_Click);
            // label6
            this.label6.AutoSize = true;
            this.label6.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            this.label6.ForeColor = System.Drawing.Color.Purple;
            this.label6.Location = new System.Drawing.Point(321, 162);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(40, 17);
            this.label6.TabIndex = 116;
            this.label6.Text = "Date:";
            // label5
            this.label5.AutoSize = true;
            this.label5.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            this.label5.ForeColor = System.Drawing.Color.Purple;
            this.label5.Location = new System.Drawing.Point(82, 13);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(40, 17);
            this.label5.TabIndex = 113;
            this.label5.Text = "Date:";
            // label4
            this.label4.AutoSize = true;
            this.label4.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            this.label4.ForeColor = System.Drawing.Color.Purple;
            this.label4.Location = new System.Drawing.Point(56, 34);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(78, 17);
            this.label4.TabIndex = 110;
            this.label4.Text = "Invoice No :";
            // label2
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            this.label2.ForeColor = System.Drawing.Color.Purple;
            this.label2.Location = new System.Drawing.Point(80, 161);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(54, 17);
            this.label2.TabIndex = 121;
            this.label2.Text = "L.R. No:";
            this.label2.Click += new System.EventHandler(this.label2_Click);
            // label1
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            this.label1.ForeColor = System.Drawing.Color.Purple;
            this.label1.Location = new System.Drawing.Point(16, 40);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(106, 17);
            this.label1.TabIndex = 106;
            this.label1.Text = "Customer Name:";
            // btnSave
            this.btnSave.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnSave.ForeColor = System.Drawing.Color.Purple;
            this.btnSave.Location = new System.Drawing.Point(217, 231);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(75, 25);
            this.btnSave.TabIndex = 7;
            this.btnSave.Text = "&Save";
            this.btnSave.UseVisualStyleBackColor = true;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // btnCancel
            this.btnCancel.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnCancel.ForeColor = System.Drawing.Color.Purple;
            this.btnCancel.Location = new System.Drawing.Point(298, 231);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 25);
            this.btnCancel.TabIndex = 8;
            this.btnCancel.Text = "&Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // gb
            this.gb.Controls.Add(this.alstCustomer);
            this.gb.Controls.Add(this.label19);
            this.gb.Controls.Add(this.label18);
            this.gb.Controls.Add(this.dtpDate);
            this.gb.Controls.Add(this.label5);
            this.gb.Controls.Add(this.label1);
            this.gb.Controls.Add(this.txtNoOfBales);
            this.gb.Controls.Add(this.txtBaleNo);
            this.gb.Enabled = false;
            this.gb.Location = new System.Drawing.Point(12, 52);
            this.gb.Name = "gb";
            this.gb.Size = new System.Drawing.Size(567, 84);
            this.gb.TabIndex = 128;
            this.gb.TabStop = false;
            // alstCustomer
            this.alstCustomer.Location = new System.Drawing.Point(126, 34);
            this.alstCustomer.Name = "alstCustomer";
            this.alstCustomer.SelId = 0;
            this.alstCustomer.SelText = "";
            this.alstCustomer.SelText2 = "";
            this.alstCustomer.ShowDefault = false;
            this.alstCustomer.Size = new System.Drawing.Size(353, 26);
            this.alstCustomer.TabIndex = 0;
            // txtid
            this.txtid.Location = new System.Drawing.Point(392, 227);
            this.txtid.Name = "txtid";
            this.txtid.Size = new System.Drawing.Size(100, 20);
            this.txtid.TabIndex = 128;
            this.txtid.Visible = false;
            // pnlHeader
            this.pnlHeader.Controls.Add(this.lblHeader);
            this.pnlHeader.Location = new System.Drawing.Point(1, 1);
            this.pnlHeader.Name = "pnlHeader";
            this.pnlHeader.Size = new System.Drawing.Size(579, 25);
            this.pnlHeader.TabIndex = 128;
            // lblHeader
            this.lblHeader.BackColor = System.Drawing.Color.PowderBlue;
            this.lblHeader.Font = new System.Drawing.Font("Microsoft Sans Serif", 17F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblHeader.ForeColor = System.Drawing.SystemColors.ControlLightLight;
            this.lblHeader.Location = new System.Drawing.Point(74, 8);
            this.lblHeader.Name = "lblHeader";
            this.lblHeader.Size = new System.Drawing.Size(416, 35);
            this.lblHeader.TabIndex = 1;
            this.lblHeader.Text = "UPDATE LR NO AND DATE";
            this.lblHeader.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // txtBaleWeight
            this.txtBaleWeight.Location = new System.Drawing.Point(363, 201);
            this.txtBaleWeight.Name = "txtBaleWeight";
            this.txtBaleWeight.Size = new System.Drawing.Size(128, 20);
            this.txtBaleWeight.TabIndex = 6;
            // txtTempo
            this.txtTempo.Location = new System.Drawing.Point(139, 201);
            this.txtTempo.Name = "txtTempo";
            this.txtTempo.Size = new System.Drawing.Size(136, 20);
            this.txtTempo.TabIndex = 5;
            // txtMarketing
            this.txtMarketing.Location = new System.Drawing.Point(139, 180);
            this.txtMarketing.Name = "txtMarketing";
            this.txtMarketing.Size = new System.Drawing.Size(352, 20);
            this.txtMarketing.TabIndex = 4;
            this.txtMarketing.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtMarketing_KeyDown);
            // label32
            this.label32.AutoSize = true;
            this.label32.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            this.label32.ForeColor = System.Drawing.Color.Purple;
            this.label32.Location = new System.Drawing.Point(278, 204);
            this.label32.Name = "label32";
            this.label32.Size = new System.Drawing.Size(83, 17);
            this.label32.TabIndex = 187;
            this.label32.Text = "Bale Weight:";
            // label33
            this.label33.AutoSize = true;
            this.label33.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            this.label33.ForeColor = System.Drawing.Color.Purple;
            this.label33.Location = new System.Drawing.Point(82, 203);
            this.label33.Name = "label33";
            this.label33.Size = new System.Drawing.Size(52, 17);
            this.label33.TabIndex = 186;
            this.label33.Text = "Tempo:";
            // label34
            this.label34.AutoSize = true;
            this.label34.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            this.label34.ForeColor = System.Drawing.Color.Purple;
            this.label34.Location = new System.Drawing.Point(61, 183);
            this.label34.Name = "label34";
            this.label34.Size = new System.Drawing.Size(73, 17);
            this.label34.TabIndex = 185;
            this.label34.Text = "Marketing:";
            // frmMATUpdateLRNo
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(588, 256);
            this.Controls.Add(this.txtBaleWeight);
            this.Controls.Add(this.txtTempo);
            this.Controls.Add(this.txtMarketing);
            this.Controls.Add(this.label32);
            this.Controls.Add(this.label33);
            this.Controls.Add(this.txtInvoiceNo);
            this.Controls.Add(this.label34);
            this.Controls.Add(this.txtid);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.pnlHeader);
            this.Controls.Add(this.gb);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.txtLrNo);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.btnSave);
            this.Controls.Add(this.dtpLrDate);
            this.Controls.Add(this.txtTransport);
            this.Controls.Add(this.label11);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "frmMATUpdateLRNo";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "frmMATUpdateLRNo";
            this.Load += new System.EventHandler(this.frmMATUpdateLRNo_Load);
            this.Activated += new System.EventHandler(this.frmMATUpdateLRNo_Activated);
            this.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.frmMATUpdateLRNo_KeyPress);
            this.gb.ResumeLayout(false);
            this.gb.PerformLayout();
            this.pnlHeader.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        
        public string SaveFlag;
        public string Flag;
        public Int64 ItemId;
        private string LogMessage;
        private string MasterLogString = "";
        private bool DataObjectFailed;
        ABM6_Invoice.Defination.Invoice ObjInvoice = new ABM6_Invoice.Defination.Invoice();
        private ObbeNix.ObbeNix alstCustomer;
        private System.Windows.Forms.TextBox txtTransport;
        private System.Windows.Forms.TextBox txtNoOfBales;
        private System.Windows.Forms.Label label19;
        private System.Windows.Forms.TextBox txtBaleNo;
        private System.Windows.Forms.Label label18;
        private System.Windows.Forms.DateTimePicker dtpLrDate;
        private System.Windows.Forms.DateTimePicker dtpDate;
        private System.Windows.Forms.TextBox txtLrNo;
        private System.Windows.Forms.TextBox txtInvoiceNo;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button btnSave;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.GroupBox gb;
        private System.Windows.Forms.Panel pnlHeader;
        private System.Windows.Forms.Label lblHeader;
        private System.Windows.Forms.TextBox txtid;
        private System.Windows.Forms.TextBox txtBaleWeight;
        private System.Windows.Forms.TextBox txtTempo;
        private System.Windows.Forms.TextBox txtMarketing;
        private System.Windows.Forms.Label label32;
        private System.Windows.Forms.Label label33;
        private System.Windows.Forms.Label label34;

     
        public frmMATUpdateLRNo()
        {
            InitializeComponent();
        }

        private void label2_Click(object sender, EventArgs e)
        {

        }

        private void txtLrNo_TextChanged(object sender, EventArgs e)
        {

        }
        #region Form Event

        private void frmMATUpdateLRNo_Load(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteFormLog(Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");

                Weldano.AmiTheme.ApplyTheme(this);
                CancelButton = btnCancel;
                Fill_ControlsWithData(ItemId);
                Program.oGlobal.UserStatus(this, Program.LstUserRights);
                Program.oGlobal.objLog.WriteLog(Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        #endregion
        #region Process Method

        public void Set_DataObject()
        {
            DataObjectFailed = false;
            try
            {
                Program.oGlobal.objLog.WriteLog(Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                ABM6_Account.Account ObjCustomer = new ABM6_Account.Account();

                if (alstCustomer.SelText == "")
                {
                    MessageBox.Show("Please Select customer", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    alstCustomer.Focus();
                    return;
                }

                //header
                ObjInvoice.CustomerId__IM_CustId = alstCustomer.SelId;
                MasterLogString = "Customer Id :" + alstCustomer.SelId + " ,";
                MasterLogString += "Customer Name :" + alstCustomer.SelText + " ,";

                ObjInvoice.Id__IM_Id = Int64.Parse(txtid.Text);
                ObjInvoice.InvoiceNumber__IM_InvoiceNo = txtInvoiceNo.Text;
                MasterLogString += txtInvoiceNo.Text + " ,";
                ObjInvoice.LRNo__IM_LRNo = txtLrNo.Text;
                MasterLogString += txtLrNo.Text + " ,";

                if (SaveFlag == "New")
                {
                    ObjInvoice.EntryDate__IM_EntryDate = System.DateTime.Now;
                }

                ObjInvoice.ModifiedDate__IM_ModifiedDate = System.DateTime.Now;
                ObjInvoice.Date__IM_Date = dtpDate.Value.Date;
                MasterLogString += ObjInvoice.Date__IM_Date + " ,";

                ObjInvoice.BaleNo__IM_BaleNo = txtBaleNo.Text;
                MasterLogString += txtBaleNo.Text + " ,";
                if (txtNoOfBales.Text != "")
                {
                    ObjInvoice.NoOFBale__IM_NoOfBale = System.Convert.ToInt16(txtNoOfBales.Text);
                    MasterLogString += txtNoOfBales.Text + " ,";
                }

                ObjInvoice.LRDate__IM_LRDate = dtpLrDate.Value.Date;
                MasterLogString += dtpLrDate.Value + " ,";
                ObjInvoice.TransportName__IM_Transport = txtTransport.Text;
                MasterLogString += txtTransport.Text + " ,";

                ObjInvoice.OtherRef__IM_OtherRef = txtTempo.Text;
                ObjInvoice.Note1__IM_Note1 = txtMarketing.Text;
                ObjInvoice.Weight__IM_Weight = txtBaleWeight.Text;

                Program.oGlobal.objLog.WriteLog(MasterLogString);
                Program.oGlobal.objLog.WriteLog(Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   End.");

            }
            catch (Exception Ex)
            {
                DataObjectFailed = true;
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        public void Fill_ControlsWithData(Int64 Id)
        {
            try
            {
                ObjInvoice = Program.ObjInvoiceDL.Read_Invoice(Id, "I");

                txtid.Text = Convert.ToInt64(ObjInvoice.Id__IM_Id).ToString();
                alstCustomer.SelId = int.Parse(ObjInvoice.CustomerId__IM_CustId.ToString());
                alstCustomer.SelText = ObjInvoice.CustName.ToString();
                dtpDate.Value = ObjInvoice.Date__IM_Date;

                txtInvoiceNo.Text = ObjInvoice.InvoiceNumber__IM_InvoiceNo.ToString();
                txtLrNo.Text = ObjInvoice.LRNo__IM_LRNo.ToString();
                dtpLrDate.Value = ObjInvoice.LRDate__IM_LRDate;
                txtBaleNo.Text = ObjInvoice.BaleNo__IM_BaleNo.ToString();
                txtNoOfBales.Text = ObjInvoice.NoOFBale__IM_NoOfBale.ToString();
                txtBaleWeight.Text = ObjInvoice.Weight__IM_Weight.ToString();
                txtMarketing.Text = ObjInvoice.Note1__IM_Note1.ToString();
                txtTempo.Text = ObjInvoice.OtherRef__IM_OtherRef.ToString();

                txtTransport.Text = ObjInvoice.TransportName__IM_Transport.ToString();

            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

        private void frmMATUpdateLRNo_Activated(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteFormLog(Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                txtLrNo.Focus();
                Program.oGlobal.objLog.WriteLog(Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteLog(Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");

                if (txtInvoiceNo.Text == "")
                {
                    MessageBox.Show("Please Enter Bill No");
                    txtInvoiceNo.Focus();
                    return;
                }

                if (txtid.Text != "")
                {
                    if (Int64.Parse(txtid.Text.ToString()) > 0)
                    {
                        Set_DataObject();
                        if (DataObjectFailed) return;
                    }
                    else
                    {
                        MessageBox.Show("Please Enter Valid Bill No");
                        txtInvoiceNo.Focus();
                        return;
                    }
                }
                else
                {
                    MessageBox.Show("Please Enter Valid Bill No");
                    return;
                }
                if (ObjInvoice.BillAmt__IM_BillAmt <= 0.0)
                {
                    MessageBox.Show("You Can Not Save Zero Amount Bill ");
                    return;
                }

                if (alstCustomer.SelText == "")
                {
                    MessageBox.Show("Please Select Customer", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    alstCustomer.Focus();
                    return;
                }

                Int64 retValue = Program.ObjInvoiceDL.UPdate_LRNo_Tempo_Invoice(ObjInvoice);

                if (retValue > 0)
                {
                    MessageBox.Show("Lr No Successfully Updated ");
                   Weldano.AmiTheme.ClearFormControls(this);
                }
                Program.oGlobal.objLog.WriteLog(Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   End.");

            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void label11_Click(object sender, EventArgs e)
        {

        }

        private void txtTransport_TextChanged(object sender, EventArgs e)
        {
        }

        private void txtTransport_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                ABM_6.MDI.frmList MyChild = new ABM_6.MDI.frmList();
                MyChild.strKeyCode = "Transport";
                MyChild.Text = "Transport";
                MyChild.intKeyNo = 12;
                if (e.KeyValue >= 65 && e.KeyValue <= 90)
                {
                    MyChild.InputText = e.KeyCode.ToString();

                }

                List<ABM6_Item.Keyword> lstMyKeywords = new List<ABM6_Item.Keyword>();
                lstMyKeywords = Program.ObjKeywordDL.FillList(12);

                List<Weldano.AmisysItem> lstWeldanoItem = new List<Weldano.AmisysItem>();
                for (int i = 0; i < lstMyKeywords.Count; i++)
                {
                    lstWeldanoItem.Add(new Weldano.AmisysItem(lstMyKeywords[i].KeyValue__Z_KeyValue, lstMyKeywords[i].GrpNo__Z_GrpNo));
                }
                MyChild.Myitems = lstWeldanoItem;

                MyChild.X_Axis = txtTransport.Location.X + 20;
                MyChild.Y_Axis = txtTransport.Location.Y;
                MyChild.W_Width = 320;
                MyChild.H_Height = 350;
                if (e.KeyCode == Keys.Enter)
                    MyChild.EnterKeyPressed = true;
                else
                    MyChild.EnterKeyPressed = false;
                MyChild.ShowDialog();

                Weldano.AmisysItem objInvoiceType;

                objInvoiceType = MyChild.SelItem;
                txtTransport.Text = objInvoiceType.Text;

                SendKeys.Send("{TAB}");

            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void frmMATUpdateLRNo_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if (e.KeyChar == (char)13)
                {
                    SendKeys.Send("{TAB}");
                }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtMarketing_KeyDown(object sender, KeyEventArgs e)
        {
            ABM_6.MDI.frmList MyChild = new ABM_6.MDI.frmList();
            MyChild.strKeyCode = "Marketing";
            MyChild.intKeyNo = 34;
            if (e.KeyValue >= 65 && e.KeyValue <= 90)
            {
                MyChild.InputText = e.KeyCode.ToString();

            }

            List<ABM6_Item.Keyword> lstMyKeywords = new List<ABM6_Item.Keyword>();
            lstMyKeywords = Program.ObjKeywordDL.FillList(34);

            List<Weldano.AmisysItem> lstWeldanoItem = new List<Weldano.AmisysItem>();
            for (int i = 0; i < lstMyKeywords.Count; i++)
            {
                lstWeldanoItem.Add(new Weldano.AmisysItem(lstMyKeywords[i].KeyValue__Z_KeyValue, lstMyKeywords[i].GrpNo__Z_GrpNo));
            }
            MyChild.Myitems = lstWeldanoItem;

            MyChild.X_Axis = txtMarketing.Location.X + 20;
            MyChild.Y_Axis = txtMarketing.Location.Y;
            MyChild.W_Width = 300;
            MyChild.H_Height = 350;
            MyChild.ShowDialog();

            Weldano.AmisysItem objInvoiceType;

            objInvoiceType = MyChild.SelItem;
            txtMarketing.Text = objInvoiceType.Text;

            SendKeys.Send("{TAB}");
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void txtInvoiceNo_KeyPress(object sender, KeyPressEventArgs e)
        {
            if ((e.KeyChar >= 48 && e.KeyChar <= 57) || e.KeyChar == 8)
            {
                e.Handled = false;
            }
            else
            {
                e.Handled = true;
            }
            if (e.KeyChar == (char)13)
            {
                FillGV();
            }
        }

        public void FillGV()
        {
            if (txtInvoiceNo.Text != "")
            {
                string _New_BillNo = Program.ObjInvoiceDL.GetInvoiceNumber(long.Parse(txtInvoiceNo.Text));

                ABM6_Invoice.Defination.Invoice objGetInvoice = new ABM6_Invoice.Defination.Invoice();
                objGetInvoice = Program.ObjInvoiceDL.Read_Invoice_Update_LR_Tempo(_New_BillNo);  
                if (objGetInvoice.Id__IM_Id > 0)
                {
                    ObjInvoice = objGetInvoice;
                    dtpDate.Value = objGetInvoice.Date__IM_Date;
                    txtid.Text = objGetInvoice.Id__IM_Id.ToString();

                    txtLrNo.Text = objGetInvoice.LRNo__IM_LRNo;
                    txtBaleNo.Text = objGetInvoice.BaleNo__IM_BaleNo;
                    txtNoOfBales.Text = objGetInvoice.NoOFBale__IM_NoOfBale.ToString();
                    dtpLrDate.Value = objGetInvoice.LRDate__IM_LRDate;
                    txtMarketing.Text = objGetInvoice.Note1__IM_Note1.ToString();
                    txtTransport.Text = objGetInvoice.TransportName__IM_Transport.ToString();
                    txtBaleWeight.Text = objGetInvoice.Weight__IM_Weight.ToString();
                    txtTempo.Text = objGetInvoice.OtherRef__IM_OtherRef.ToString();
                    alstCustomer.SelId = objGetInvoice.CustomerId__IM_CustId;
                    alstCustomer.SelText = objGetInvoice.CustName.ToString();
                }
                else
                {
                    Clear_Control();
                    MessageBox.Show("Please Enter Valid Bill No", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                }
            }
            else
            {
                Clear_Control();
            }
        }
        public void Clear_Control()
        {
            txtid.Text = "0";
            txtLrNo.Text = "";
            txtBaleNo.Text = "";
            txtNoOfBales.Text = "";
            txtMarketing.Text = "";
            txtTransport.Text = "";
            txtBaleWeight.Text = "";
            txtTempo.Text = "";
            alstCustomer.SelId = 0;
            alstCustomer.SelText = "";
        }

        private void txtInvoiceNo_Enter(object sender, EventArgs e)
        {

        }      
    }    
}
