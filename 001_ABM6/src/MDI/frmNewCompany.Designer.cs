namespace ABM_6.MDI
{
    partial class frmNewCompany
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

        private void InitializeComponent()
        {
            this.gbMain = new System.Windows.Forms.GroupBox();
            this.pnlHeader = new System.Windows.Forms.Panel();
            this.lblHeader = new System.Windows.Forms.Label();
            this.gbContainer = new System.Windows.Forms.GroupBox();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.txtCompCountry = new System.Windows.Forms.TextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.txtCompState = new System.Windows.Forms.TextBox();
            this.label8 = new System.Windows.Forms.Label();
            this.txtCompPin = new System.Windows.Forms.TextBox();
            this.label9 = new System.Windows.Forms.Label();
            this.txtCompCity = new System.Windows.Forms.TextBox();
            this.label7 = new System.Windows.Forms.Label();
            this.txtArea = new System.Windows.Forms.TextBox();
            this.label37 = new System.Windows.Forms.Label();
            this.txtCompAddress3 = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.txtCompAddress2 = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.txtCompAddress1 = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.txtCompCode = new System.Windows.Forms.TextBox();
            this.txtCompName = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.pnlButtons = new System.Windows.Forms.Panel();
            this.btnSave = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.pnlFooter = new System.Windows.Forms.Panel();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.txtServiceNo = new System.Windows.Forms.TextBox();
            this.label32 = new System.Windows.Forms.Label();
            this.txtRange = new System.Windows.Forms.TextBox();
            this.label29 = new System.Windows.Forms.Label();
            this.txtDivision = new System.Windows.Forms.TextBox();
            this.label28 = new System.Windows.Forms.Label();
            this.txtPfNo = new System.Windows.Forms.TextBox();
            this.label27 = new System.Windows.Forms.Label();
            this.txtRegno = new System.Windows.Forms.TextBox();
            this.label26 = new System.Windows.Forms.Label();
            this.txtOANo = new System.Windows.Forms.TextBox();
            this.label15 = new System.Windows.Forms.Label();
            this.txtEsicNo = new System.Windows.Forms.TextBox();
            this.label14 = new System.Windows.Forms.Label();
            this.txtEccNo = new System.Windows.Forms.TextBox();
            this.label13 = new System.Windows.Forms.Label();
            this.txtPanNo = new System.Windows.Forms.TextBox();
            this.label23 = new System.Windows.Forms.Label();
            this.txtDLNo2 = new System.Windows.Forms.TextBox();
            this.label12 = new System.Windows.Forms.Label();
            this.txtDLNo1 = new System.Windows.Forms.TextBox();
            this.label11 = new System.Windows.Forms.Label();
            this.txtPrintingAdd = new System.Windows.Forms.TextBox();
            this.label10 = new System.Windows.Forms.Label();
            this.txtMobile2 = new System.Windows.Forms.TextBox();
            this.label30 = new System.Windows.Forms.Label();
            this.txtCompMob1 = new System.Windows.Forms.TextBox();
            this.label25 = new System.Windows.Forms.Label();
            this.txtPhoneNo2 = new System.Windows.Forms.TextBox();
            this.label24 = new System.Windows.Forms.Label();
            this.txtTinNo = new System.Windows.Forms.TextBox();
            this.txtResidenceNo = new System.Windows.Forms.TextBox();
            this.txtFax = new System.Windows.Forms.TextBox();
            this.txtEmail = new System.Windows.Forms.TextBox();
            this.txtCstNo = new System.Windows.Forms.TextBox();
            this.txtWebPage = new System.Windows.Forms.TextBox();
            this.label22 = new System.Windows.Forms.Label();
            this.label21 = new System.Windows.Forms.Label();
            this.label20 = new System.Windows.Forms.Label();
            this.label19 = new System.Windows.Forms.Label();
            this.label18 = new System.Windows.Forms.Label();
            this.label17 = new System.Windows.Forms.Label();
            this.txtPhoneNo1 = new System.Windows.Forms.TextBox();
            this.label16 = new System.Windows.Forms.Label();
            this.gbMain.SuspendLayout();
            this.pnlHeader.SuspendLayout();
            this.gbContainer.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.pnlButtons.SuspendLayout();
            this.pnlFooter.SuspendLayout();
            this.groupBox4.SuspendLayout();
            this.SuspendLayout();
            // 
            // gbMain
            // 
            this.gbMain.BackColor = System.Drawing.SystemColors.Control;
            this.gbMain.Controls.Add(this.pnlFooter);
            this.gbMain.Controls.Add(this.pnlHeader);
            this.gbMain.Controls.Add(this.gbContainer);
            this.gbMain.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.gbMain.ForeColor = System.Drawing.Color.Purple;
            this.gbMain.Location = new System.Drawing.Point(3, -3);
            this.gbMain.Name = "gbMain";
            this.gbMain.Size = new System.Drawing.Size(794, 536);
            this.gbMain.TabIndex = 1;
            this.gbMain.TabStop = false;
            // 
            // pnlHeader
            // 
            this.pnlHeader.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.pnlHeader.Controls.Add(this.lblHeader);
            this.pnlHeader.Location = new System.Drawing.Point(4, 11);
            this.pnlHeader.Name = "pnlHeader";
            this.pnlHeader.Size = new System.Drawing.Size(785, 49);
            this.pnlHeader.TabIndex = 42;
            // 
            // lblHeader
            // 
            this.lblHeader.BackColor = System.Drawing.Color.PowderBlue;
            this.lblHeader.Font = new System.Drawing.Font("Microsoft Sans Serif", 17F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblHeader.ForeColor = System.Drawing.SystemColors.ControlLightLight;
            this.lblHeader.Location = new System.Drawing.Point(-2, 3);
            this.lblHeader.Name = "lblHeader";
            this.lblHeader.Size = new System.Drawing.Size(780, 40);
            this.lblHeader.TabIndex = 1;
            this.lblHeader.Text = " NEW COMPANY";
            this.lblHeader.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // gbContainer
            // 
            this.gbContainer.Controls.Add(this.groupBox4);
            this.gbContainer.Controls.Add(this.groupBox2);
            this.gbContainer.Location = new System.Drawing.Point(4, 55);
            this.gbContainer.Name = "gbContainer";
            this.gbContainer.Size = new System.Drawing.Size(785, 426);
            this.gbContainer.TabIndex = 10;
            this.gbContainer.TabStop = false;
            this.gbContainer.Text = " ";
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.txtCompCountry);
            this.groupBox2.Controls.Add(this.label6);
            this.groupBox2.Controls.Add(this.txtCompState);
            this.groupBox2.Controls.Add(this.label8);
            this.groupBox2.Controls.Add(this.txtCompPin);
            this.groupBox2.Controls.Add(this.label9);
            this.groupBox2.Controls.Add(this.txtCompCity);
            this.groupBox2.Controls.Add(this.label7);
            this.groupBox2.Controls.Add(this.txtArea);
            this.groupBox2.Controls.Add(this.label37);
            this.groupBox2.Controls.Add(this.txtCompAddress3);
            this.groupBox2.Controls.Add(this.label5);
            this.groupBox2.Controls.Add(this.txtCompAddress2);
            this.groupBox2.Controls.Add(this.label4);
            this.groupBox2.Controls.Add(this.txtCompAddress1);
            this.groupBox2.Controls.Add(this.label3);
            this.groupBox2.Controls.Add(this.txtCompCode);
            this.groupBox2.Controls.Add(this.txtCompName);
            this.groupBox2.Controls.Add(this.label2);
            this.groupBox2.Controls.Add(this.label1);
            this.groupBox2.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupBox2.ForeColor = System.Drawing.Color.Purple;
            this.groupBox2.Location = new System.Drawing.Point(5, 10);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(776, 135);
            this.groupBox2.TabIndex = 12;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = " ";
            // 
            // txtCompCountry
            // 
            this.txtCompCountry.Location = new System.Drawing.Point(534, 109);
            this.txtCompCountry.Name = "txtCompCountry";
            this.txtCompCountry.Size = new System.Drawing.Size(234, 23);
            this.txtCompCountry.TabIndex = 113;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(396, 112);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(140, 17);
            this.label6.TabIndex = 112;
            this.label6.Text = "Company Country:";
            // 
            // txtCompState
            // 
            this.txtCompState.Location = new System.Drawing.Point(534, 85);
            this.txtCompState.Name = "txtCompState";
            this.txtCompState.Size = new System.Drawing.Size(234, 23);
            this.txtCompState.TabIndex = 111;
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(396, 88);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(122, 17);
            this.label8.TabIndex = 110;
            this.label8.Text = "Company State:";
            // 
            // txtCompPin
            // 
            this.txtCompPin.Location = new System.Drawing.Point(534, 61);
            this.txtCompPin.Name = "txtCompPin";
            this.txtCompPin.Size = new System.Drawing.Size(234, 23);
            this.txtCompPin.TabIndex = 109;
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(396, 62);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(41, 17);
            this.label9.TabIndex = 108;
            this.label9.Text = " Pin:";
            // 
            // txtCompCity
            // 
            this.txtCompCity.Location = new System.Drawing.Point(534, 37);
            this.txtCompCity.Name = "txtCompCity";
            this.txtCompCity.Size = new System.Drawing.Size(234, 23);
            this.txtCompCity.TabIndex = 107;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(396, 39);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(111, 17);
            this.label7.TabIndex = 106;
            this.label7.Text = "Company City:";
            // 
            // txtArea
            // 
            this.txtArea.Location = new System.Drawing.Point(534, 13);
            this.txtArea.Name = "txtArea";
            this.txtArea.Size = new System.Drawing.Size(234, 23);
            this.txtArea.TabIndex = 105;
            // 
            // label37
            // 
            this.label37.AutoSize = true;
            this.label37.Location = new System.Drawing.Point(396, 15);
            this.label37.Name = "label37";
            this.label37.Size = new System.Drawing.Size(118, 17);
            this.label37.TabIndex = 104;
            this.label37.Text = "Company Area:";
            // 
            // txtCompAddress3
            // 
            this.txtCompAddress3.Location = new System.Drawing.Point(156, 109);
            this.txtCompAddress3.Name = "txtCompAddress3";
            this.txtCompAddress3.Size = new System.Drawing.Size(234, 23);
            this.txtCompAddress3.TabIndex = 103;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(5, 112);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(152, 17);
            this.label5.TabIndex = 102;
            this.label5.Text = "Company Address3:";
            // 
            // txtCompAddress2
            // 
            this.txtCompAddress2.Location = new System.Drawing.Point(156, 85);
            this.txtCompAddress2.Name = "txtCompAddress2";
            this.txtCompAddress2.Size = new System.Drawing.Size(234, 23);
            this.txtCompAddress2.TabIndex = 101;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(5, 88);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(152, 17);
            this.label4.TabIndex = 100;
            this.label4.Text = "Company Address2:";
            // 
            // txtCompAddress1
            // 
            this.txtCompAddress1.Location = new System.Drawing.Point(156, 61);
            this.txtCompAddress1.Name = "txtCompAddress1";
            this.txtCompAddress1.Size = new System.Drawing.Size(234, 23);
            this.txtCompAddress1.TabIndex = 99;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(5, 62);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(152, 17);
            this.label3.TabIndex = 98;
            this.label3.Text = "Company Address1:";
            // 
            // txtCompCode
            // 
            this.txtCompCode.Location = new System.Drawing.Point(156, 37);
            this.txtCompCode.MaxLength = 3;
            this.txtCompCode.Name = "txtCompCode";
            this.txtCompCode.Size = new System.Drawing.Size(234, 23);
            this.txtCompCode.TabIndex = 96;
            // 
            // txtCompName
            // 
            this.txtCompName.Location = new System.Drawing.Point(156, 13);
            this.txtCompName.Name = "txtCompName";
            this.txtCompName.Size = new System.Drawing.Size(234, 23);
            this.txtCompName.TabIndex = 94;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(5, 39);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(121, 17);
            this.label2.TabIndex = 97;
            this.label2.Text = "Company Code:";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(5, 15);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(125, 17);
            this.label1.TabIndex = 95;
            this.label1.Text = "Company Name:";
            // 
            // pnlButtons
            // 
            this.pnlButtons.Controls.Add(this.btnCancel);
            this.pnlButtons.Controls.Add(this.btnSave);
            this.pnlButtons.Location = new System.Drawing.Point(1, 3);
            this.pnlButtons.Name = "pnlButtons";
            this.pnlButtons.Size = new System.Drawing.Size(777, 45);
            this.pnlButtons.TabIndex = 0;
            // 
            // btnSave
            // 
            this.btnSave.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnSave.ForeColor = System.Drawing.Color.Purple;
            this.btnSave.Location = new System.Drawing.Point(269, 14);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(95, 27);
            this.btnSave.TabIndex = 117;
            this.btnSave.Text = "&Save";
            this.btnSave.UseVisualStyleBackColor = true;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnCancel.ForeColor = System.Drawing.Color.Purple;
            this.btnCancel.Location = new System.Drawing.Point(369, 14);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(95, 27);
            this.btnCancel.TabIndex = 118;
            this.btnCancel.Text = "&Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // pnlFooter
            // 
            this.pnlFooter.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.pnlFooter.Controls.Add(this.pnlButtons);
            this.pnlFooter.Location = new System.Drawing.Point(3, 483);
            this.pnlFooter.Name = "pnlFooter";
            this.pnlFooter.Size = new System.Drawing.Size(786, 52);
            this.pnlFooter.TabIndex = 106;
            // 
            // groupBox4
            // 
            this.groupBox4.Controls.Add(this.txtServiceNo);
            this.groupBox4.Controls.Add(this.label32);
            this.groupBox4.Controls.Add(this.txtRange);
            this.groupBox4.Controls.Add(this.label29);
            this.groupBox4.Controls.Add(this.txtDivision);
            this.groupBox4.Controls.Add(this.label28);
            this.groupBox4.Controls.Add(this.txtPfNo);
            this.groupBox4.Controls.Add(this.label27);
            this.groupBox4.Controls.Add(this.txtRegno);
            this.groupBox4.Controls.Add(this.label26);
            this.groupBox4.Controls.Add(this.txtOANo);
            this.groupBox4.Controls.Add(this.label15);
            this.groupBox4.Controls.Add(this.txtEsicNo);
            this.groupBox4.Controls.Add(this.label14);
            this.groupBox4.Controls.Add(this.txtEccNo);
            this.groupBox4.Controls.Add(this.label13);
            this.groupBox4.Controls.Add(this.txtPanNo);
            this.groupBox4.Controls.Add(this.label23);
            this.groupBox4.Controls.Add(this.txtDLNo2);
            this.groupBox4.Controls.Add(this.label12);
            this.groupBox4.Controls.Add(this.txtDLNo1);
            this.groupBox4.Controls.Add(this.label11);
            this.groupBox4.Controls.Add(this.txtPrintingAdd);
            this.groupBox4.Controls.Add(this.label10);
            this.groupBox4.Controls.Add(this.txtMobile2);
            this.groupBox4.Controls.Add(this.label30);
            this.groupBox4.Controls.Add(this.txtCompMob1);
            this.groupBox4.Controls.Add(this.label25);
            this.groupBox4.Controls.Add(this.txtPhoneNo2);
            this.groupBox4.Controls.Add(this.label24);
            this.groupBox4.Controls.Add(this.txtTinNo);
            this.groupBox4.Controls.Add(this.txtResidenceNo);
            this.groupBox4.Controls.Add(this.txtFax);
            this.groupBox4.Controls.Add(this.txtEmail);
            this.groupBox4.Controls.Add(this.txtCstNo);
            this.groupBox4.Controls.Add(this.txtWebPage);
            this.groupBox4.Controls.Add(this.label22);
            this.groupBox4.Controls.Add(this.label21);
            this.groupBox4.Controls.Add(this.label20);
            this.groupBox4.Controls.Add(this.label19);
            this.groupBox4.Controls.Add(this.label18);
            this.groupBox4.Controls.Add(this.label17);
            this.groupBox4.Controls.Add(this.txtPhoneNo1);
            this.groupBox4.Controls.Add(this.label16);
            this.groupBox4.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupBox4.Location = new System.Drawing.Point(5, 145);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Size = new System.Drawing.Size(775, 279);
            this.groupBox4.TabIndex = 20;
            this.groupBox4.TabStop = false;
            this.groupBox4.Text = " ";
            // 
            // txtServiceNo
            // 
            this.txtServiceNo.Location = new System.Drawing.Point(534, 84);
            this.txtServiceNo.Multiline = true;
            this.txtServiceNo.Name = "txtServiceNo";
            this.txtServiceNo.Size = new System.Drawing.Size(234, 23);
            this.txtServiceNo.TabIndex = 98;
            // 
            // label32
            // 
            this.label32.AutoSize = true;
            this.label32.Location = new System.Drawing.Point(396, 87);
            this.label32.Name = "label32";
            this.label32.Size = new System.Drawing.Size(113, 17);
            this.label32.TabIndex = 127;
            this.label32.Text = "ServiceTaxNo:";
            // 
            // txtRange
            // 
            this.txtRange.AcceptsReturn = true;
            this.txtRange.Location = new System.Drawing.Point(534, 252);
            this.txtRange.Multiline = true;
            this.txtRange.Name = "txtRange";
            this.txtRange.Size = new System.Drawing.Size(234, 23);
            this.txtRange.TabIndex = 115;
            // 
            // label29
            // 
            this.label29.AutoSize = true;
            this.label29.Location = new System.Drawing.Point(396, 253);
            this.label29.Name = "label29";
            this.label29.Size = new System.Drawing.Size(60, 17);
            this.label29.TabIndex = 123;
            this.label29.Text = "Range:";
            // 
            // txtDivision
            // 
            this.txtDivision.Location = new System.Drawing.Point(534, 228);
            this.txtDivision.Multiline = true;
            this.txtDivision.Name = "txtDivision";
            this.txtDivision.Size = new System.Drawing.Size(234, 23);
            this.txtDivision.TabIndex = 114;
            // 
            // label28
            // 
            this.label28.AutoSize = true;
            this.label28.Location = new System.Drawing.Point(396, 230);
            this.label28.Name = "label28";
            this.label28.Size = new System.Drawing.Size(70, 17);
            this.label28.TabIndex = 121;
            this.label28.Text = "Division:";
            // 
            // txtPfNo
            // 
            this.txtPfNo.Location = new System.Drawing.Point(534, 204);
            this.txtPfNo.Multiline = true;
            this.txtPfNo.Name = "txtPfNo";
            this.txtPfNo.Size = new System.Drawing.Size(234, 23);
            this.txtPfNo.TabIndex = 113;
            // 
            // label27
            // 
            this.label27.AutoSize = true;
            this.label27.Location = new System.Drawing.Point(396, 206);
            this.label27.Name = "label27";
            this.label27.Size = new System.Drawing.Size(57, 17);
            this.label27.TabIndex = 119;
            this.label27.Text = "PF No:";
            // 
            // txtRegno
            // 
            this.txtRegno.Location = new System.Drawing.Point(534, 180);
            this.txtRegno.Multiline = true;
            this.txtRegno.Name = "txtRegno";
            this.txtRegno.Size = new System.Drawing.Size(234, 23);
            this.txtRegno.TabIndex = 112;
            // 
            // label26
            // 
            this.label26.AutoSize = true;
            this.label26.Location = new System.Drawing.Point(396, 183);
            this.label26.Name = "label26";
            this.label26.Size = new System.Drawing.Size(121, 17);
            this.label26.TabIndex = 117;
            this.label26.Text = "Registration No";
            // 
            // txtOANo
            // 
            this.txtOANo.Location = new System.Drawing.Point(534, 156);
            this.txtOANo.Multiline = true;
            this.txtOANo.Name = "txtOANo";
            this.txtOANo.Size = new System.Drawing.Size(234, 23);
            this.txtOANo.TabIndex = 111;
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.Location = new System.Drawing.Point(396, 159);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(60, 17);
            this.label15.TabIndex = 115;
            this.label15.Text = "OA No:";
            // 
            // txtEsicNo
            // 
            this.txtEsicNo.Location = new System.Drawing.Point(534, 132);
            this.txtEsicNo.Multiline = true;
            this.txtEsicNo.Name = "txtEsicNo";
            this.txtEsicNo.Size = new System.Drawing.Size(234, 23);
            this.txtEsicNo.TabIndex = 100;
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Location = new System.Drawing.Point(396, 134);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(72, 17);
            this.label14.TabIndex = 113;
            this.label14.Text = "ESIC No:";
            // 
            // txtEccNo
            // 
            this.txtEccNo.Location = new System.Drawing.Point(534, 108);
            this.txtEccNo.Multiline = true;
            this.txtEccNo.Name = "txtEccNo";
            this.txtEccNo.Size = new System.Drawing.Size(234, 23);
            this.txtEccNo.TabIndex = 99;
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Location = new System.Drawing.Point(396, 110);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(68, 17);
            this.label13.TabIndex = 111;
            this.label13.Text = "ECC No:";
            // 
            // txtPanNo
            // 
            this.txtPanNo.Location = new System.Drawing.Point(534, 60);
            this.txtPanNo.Multiline = true;
            this.txtPanNo.Name = "txtPanNo";
            this.txtPanNo.Size = new System.Drawing.Size(234, 23);
            this.txtPanNo.TabIndex = 97;
            // 
            // label23
            // 
            this.label23.AutoSize = true;
            this.label23.Location = new System.Drawing.Point(396, 63);
            this.label23.Name = "label23";
            this.label23.Size = new System.Drawing.Size(69, 17);
            this.label23.TabIndex = 28;
            this.label23.Text = "PAN No:";
            // 
            // txtDLNo2
            // 
            this.txtDLNo2.Location = new System.Drawing.Point(156, 252);
            this.txtDLNo2.Name = "txtDLNo2";
            this.txtDLNo2.Size = new System.Drawing.Size(234, 23);
            this.txtDLNo2.TabIndex = 94;
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Location = new System.Drawing.Point(5, 253);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(72, 17);
            this.label12.TabIndex = 109;
            this.label12.Text = "DL No2 :";
            // 
            // txtDLNo1
            // 
            this.txtDLNo1.Location = new System.Drawing.Point(156, 228);
            this.txtDLNo1.Name = "txtDLNo1";
            this.txtDLNo1.Size = new System.Drawing.Size(234, 23);
            this.txtDLNo1.TabIndex = 93;
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(5, 230);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(72, 17);
            this.label11.TabIndex = 107;
            this.label11.Text = "DL No1 :";
            // 
            // txtPrintingAdd
            // 
            this.txtPrintingAdd.Location = new System.Drawing.Point(156, 204);
            this.txtPrintingAdd.Name = "txtPrintingAdd";
            this.txtPrintingAdd.Size = new System.Drawing.Size(234, 23);
            this.txtPrintingAdd.TabIndex = 92;
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(5, 206);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(133, 17);
            this.label10.TabIndex = 105;
            this.label10.Text = "Printing Address:";
            // 
            // txtMobile2
            // 
            this.txtMobile2.Location = new System.Drawing.Point(156, 108);
            this.txtMobile2.Multiline = true;
            this.txtMobile2.Name = "txtMobile2";
            this.txtMobile2.Size = new System.Drawing.Size(234, 23);
            this.txtMobile2.TabIndex = 88;
            // 
            // label30
            // 
            this.label30.AutoSize = true;
            this.label30.Location = new System.Drawing.Point(5, 110);
            this.label30.Name = "label30";
            this.label30.Size = new System.Drawing.Size(94, 17);
            this.label30.TabIndex = 103;
            this.label30.Text = "Mobile No2:";
            // 
            // txtCompMob1
            // 
            this.txtCompMob1.Location = new System.Drawing.Point(156, 84);
            this.txtCompMob1.Multiline = true;
            this.txtCompMob1.Name = "txtCompMob1";
            this.txtCompMob1.Size = new System.Drawing.Size(234, 23);
            this.txtCompMob1.TabIndex = 87;
            // 
            // label25
            // 
            this.label25.AutoSize = true;
            this.label25.Location = new System.Drawing.Point(5, 87);
            this.label25.Name = "label25";
            this.label25.Size = new System.Drawing.Size(94, 17);
            this.label25.TabIndex = 101;
            this.label25.Text = "Mobile No1:";
            // 
            // txtPhoneNo2
            // 
            this.txtPhoneNo2.Location = new System.Drawing.Point(156, 36);
            this.txtPhoneNo2.Multiline = true;
            this.txtPhoneNo2.Name = "txtPhoneNo2";
            this.txtPhoneNo2.Size = new System.Drawing.Size(234, 23);
            this.txtPhoneNo2.TabIndex = 85;
            // 
            // label24
            // 
            this.label24.AutoSize = true;
            this.label24.Location = new System.Drawing.Point(5, 39);
            this.label24.Name = "label24";
            this.label24.Size = new System.Drawing.Size(139, 17);
            this.label24.TabIndex = 99;
            this.label24.Text = "Company Phone2:";
            // 
            // txtTinNo
            // 
            this.txtTinNo.Location = new System.Drawing.Point(534, 36);
            this.txtTinNo.Name = "txtTinNo";
            this.txtTinNo.Size = new System.Drawing.Size(234, 23);
            this.txtTinNo.TabIndex = 96;
            // 
            // txtResidenceNo
            // 
            this.txtResidenceNo.Location = new System.Drawing.Point(156, 60);
            this.txtResidenceNo.Name = "txtResidenceNo";
            this.txtResidenceNo.Size = new System.Drawing.Size(234, 23);
            this.txtResidenceNo.TabIndex = 86;
            // 
            // txtFax
            // 
            this.txtFax.Location = new System.Drawing.Point(156, 132);
            this.txtFax.Name = "txtFax";
            this.txtFax.Size = new System.Drawing.Size(234, 23);
            this.txtFax.TabIndex = 89;
            // 
            // txtEmail
            // 
            this.txtEmail.Location = new System.Drawing.Point(156, 156);
            this.txtEmail.Name = "txtEmail";
            this.txtEmail.Size = new System.Drawing.Size(234, 23);
            this.txtEmail.TabIndex = 90;
            // 
            // txtCstNo
            // 
            this.txtCstNo.Location = new System.Drawing.Point(534, 12);
            this.txtCstNo.Name = "txtCstNo";
            this.txtCstNo.Size = new System.Drawing.Size(234, 23);
            this.txtCstNo.TabIndex = 95;
            // 
            // txtWebPage
            // 
            this.txtWebPage.Location = new System.Drawing.Point(156, 180);
            this.txtWebPage.Name = "txtWebPage";
            this.txtWebPage.Size = new System.Drawing.Size(234, 23);
            this.txtWebPage.TabIndex = 91;
            // 
            // label22
            // 
            this.label22.AutoSize = true;
            this.label22.Location = new System.Drawing.Point(396, 39);
            this.label22.Name = "label22";
            this.label22.Size = new System.Drawing.Size(66, 17);
            this.label22.TabIndex = 98;
            this.label22.Text = "Tin No :";
            // 
            // label21
            // 
            this.label21.AutoSize = true;
            this.label21.Location = new System.Drawing.Point(6, 134);
            this.label21.Name = "label21";
            this.label21.Size = new System.Drawing.Size(38, 17);
            this.label21.TabIndex = 97;
            this.label21.Text = "Fax:";
            // 
            // label20
            // 
            this.label20.AutoSize = true;
            this.label20.Location = new System.Drawing.Point(5, 159);
            this.label20.Name = "label20";
            this.label20.Size = new System.Drawing.Size(52, 17);
            this.label20.TabIndex = 96;
            this.label20.Text = "Email:";
            // 
            // label19
            // 
            this.label19.AutoSize = true;
            this.label19.Location = new System.Drawing.Point(396, 16);
            this.label19.Name = "label19";
            this.label19.Size = new System.Drawing.Size(73, 17);
            this.label19.TabIndex = 95;
            this.label19.Text = "CST No :";
            // 
            // label18
            // 
            this.label18.AutoSize = true;
            this.label18.Location = new System.Drawing.Point(5, 183);
            this.label18.Name = "label18";
            this.label18.Size = new System.Drawing.Size(78, 17);
            this.label18.TabIndex = 94;
            this.label18.Text = "Web Site:";
            // 
            // label17
            // 
            this.label17.AutoSize = true;
            this.label17.Location = new System.Drawing.Point(5, 63);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(153, 17);
            this.label17.TabIndex = 93;
            this.label17.Text = "Company Phone(R):";
            // 
            // txtPhoneNo1
            // 
            this.txtPhoneNo1.Location = new System.Drawing.Point(156, 12);
            this.txtPhoneNo1.Multiline = true;
            this.txtPhoneNo1.Name = "txtPhoneNo1";
            this.txtPhoneNo1.Size = new System.Drawing.Size(234, 23);
            this.txtPhoneNo1.TabIndex = 84;
            // 
            // label16
            // 
            this.label16.AutoSize = true;
            this.label16.Location = new System.Drawing.Point(5, 14);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(139, 17);
            this.label16.TabIndex = 90;
            this.label16.Text = "Company Phone1:";
            // 
            // frmNewCompany
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(801, 535);
            this.Controls.Add(this.gbMain);
            this.Location = new System.Drawing.Point(18, -11);
            this.Name = "frmNewCompany";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "frmNewCompany";
            this.Load += new System.EventHandler(this.frmNewCompany_Load);
            this.Activated += new System.EventHandler(this.frmNewCompany_Activated);
            this.gbMain.ResumeLayout(false);
            this.pnlHeader.ResumeLayout(false);
            this.gbContainer.ResumeLayout(false);
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.pnlButtons.ResumeLayout(false);
            this.pnlFooter.ResumeLayout(false);
            this.groupBox4.ResumeLayout(false);
            this.groupBox4.PerformLayout();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.GroupBox gbMain;
        private System.Windows.Forms.Panel pnlHeader;
        private System.Windows.Forms.Label lblHeader;
        private System.Windows.Forms.GroupBox gbContainer;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.TextBox txtCompCountry;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.TextBox txtCompState;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.TextBox txtCompPin;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.TextBox txtCompCity;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.TextBox txtArea;
        private System.Windows.Forms.Label label37;
        private System.Windows.Forms.TextBox txtCompAddress3;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.TextBox txtCompAddress2;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TextBox txtCompAddress1;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox txtCompCode;
        private System.Windows.Forms.TextBox txtCompName;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Panel pnlFooter;
        private System.Windows.Forms.Panel pnlButtons;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnSave;
        private System.Windows.Forms.GroupBox groupBox4;
        private System.Windows.Forms.TextBox txtServiceNo;
        private System.Windows.Forms.Label label32;
        private System.Windows.Forms.TextBox txtRange;
        private System.Windows.Forms.Label label29;
        private System.Windows.Forms.TextBox txtDivision;
        private System.Windows.Forms.Label label28;
        private System.Windows.Forms.TextBox txtPfNo;
        private System.Windows.Forms.Label label27;
        private System.Windows.Forms.TextBox txtRegno;
        private System.Windows.Forms.Label label26;
        private System.Windows.Forms.TextBox txtOANo;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.TextBox txtEsicNo;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.TextBox txtEccNo;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.TextBox txtPanNo;
        private System.Windows.Forms.Label label23;
        private System.Windows.Forms.TextBox txtDLNo2;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.TextBox txtDLNo1;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.TextBox txtPrintingAdd;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.TextBox txtMobile2;
        private System.Windows.Forms.Label label30;
        private System.Windows.Forms.TextBox txtCompMob1;
        private System.Windows.Forms.Label label25;
        private System.Windows.Forms.TextBox txtPhoneNo2;
        private System.Windows.Forms.Label label24;
        private System.Windows.Forms.TextBox txtTinNo;
        private System.Windows.Forms.TextBox txtResidenceNo;
        private System.Windows.Forms.TextBox txtFax;
        private System.Windows.Forms.TextBox txtEmail;
        private System.Windows.Forms.TextBox txtCstNo;
        private System.Windows.Forms.TextBox txtWebPage;
        private System.Windows.Forms.Label label22;
        private System.Windows.Forms.Label label21;
        private System.Windows.Forms.Label label20;
        private System.Windows.Forms.Label label19;
        private System.Windows.Forms.Label label18;
        private System.Windows.Forms.Label label17;
        private System.Windows.Forms.TextBox txtPhoneNo1;
        private System.Windows.Forms.Label label16;
    }
}
