/*
 * Sends e-way bill and e-invoice requests from a form of buttons. Each handler builds a form-style
 * parameter string and posts it through Program.ObjInvoiceDL to a PHP page under
 * Program.oGlobal.WebURLWay (one handler sends a GET instead), then shows the raw reply in
 * txtResult. Several actions come in pairs that differ mainly in the page they use, one whose name
 * contains "test" and one without it. The handlers share state only through the text boxes: a
 * token handler fills txtToken and the generate and cancel handlers read it, so a token must be
 * fetched first. Request bodies are JSON strings built by concatenation from fixed sample values
 * plus the bill number and today's date, and non-empty text in txtjson replaces the e-invoice
 * body. Replies are cut apart with IndexOf and Substring at fixed offsets, and txtjson also feeds
 * the QR print and response-logging handlers, which write to MySQL tables.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using MySql.Data.MySqlClient;
using Weldano;
using ABM_6.Reports.Master;
using System.IO;
using System.Globalization;


namespace ABM_6.MDI
{
    /// <summary>
    /// Beyond its controls the form keeps only the shared connection cn, and every request reads
    /// its inputs from the text boxes at the moment of the click.
    /// </summary>
    public class frmEwaybill : Form
    {
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.Button button2;
        private System.Windows.Forms.Label label1;
        /// <summary>
        /// Token shared between requests. button1, button5 and button6 write the token they cut out
        /// of a reply, and every generate and cancel handler sends whatever text is here as the
        /// token parameter, even when the box is empty.
        /// </summary>
        private System.Windows.Forms.TextBox txtToken;
        /// <summary>
        /// Bill number as typed by the user. It goes into the docNo or No field of the built JSON,
        /// and button2, button8 and button9 also send it as the invoiceno parameter.
        /// </summary>
        private System.Windows.Forms.TextBox txtBillno;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Button button3;
        private System.Windows.Forms.Button button7;
        private System.Windows.Forms.Button button8;
        private System.Windows.Forms.Button button9;
        /// <summary>
        /// E-way bill number to cancel, which button8 and button9 pass to get_data_master_Cancel as
        /// ewbNo.
        /// </summary>
        private System.Windows.Forms.TextBox textBox1;
        private System.Windows.Forms.Label label3;
        /// <summary>
        /// Receives the raw reply of every request. button4 parses whatever text it holds at that
        /// moment, so pressing Search after a different request reads that request's reply.
        /// </summary>
        private System.Windows.Forms.TextBox txtResult;
        private System.Windows.Forms.Button button4;
        private System.Windows.Forms.Button button5;
        private System.Windows.Forms.Button button6;
        /// <summary>
        /// Input only for button10, which looks for a distance sentence in it. No handler in this
        /// form writes to it.
        /// </summary>
        private System.Windows.Forms.TextBox textBox2;
        private System.Windows.Forms.Button button10;
        /// <summary>
        /// When not empty, its text replaces the built request body for button7, button11, button12
        /// and button13. Print_EwayBill_Einvoice and button15 instead read it as a reply to parse.
        /// </summary>
        private System.Windows.Forms.TextBox txtjson;
        private System.Windows.Forms.Button button11;
        private System.Windows.Forms.Button button12;
        private System.Windows.Forms.Button button13;
        private System.Windows.Forms.Button button14;
        private System.Windows.Forms.Button button15;
        private System.Windows.Forms.Button button16;

        /// <summary>
        /// Stays null unless components are added to the container, which is why Dispose checks it
        /// before disposing.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Places the e-way bill buttons and the token, bill and e-way number boxes at the top
        /// left, the result box below them, and the e-invoice buttons under that. The distance box
        /// and its button sit at the top right, with txtjson in the middle and two buttons
        /// captioned "Print QR" beside it. Every button has DialogResult.Cancel, so if the form is
        /// shown with ShowDialog a click also closes it; shown modelessly, the setting does not
        /// close the form.
        /// </summary>
        private void InitializeComponent()
        {
            this.button1 = new System.Windows.Forms.Button();
            this.button2 = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.txtToken = new System.Windows.Forms.TextBox();
            this.txtBillno = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.button3 = new System.Windows.Forms.Button();
            this.button7 = new System.Windows.Forms.Button();
            this.button8 = new System.Windows.Forms.Button();
            this.button9 = new System.Windows.Forms.Button();
            this.textBox1 = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.txtResult = new System.Windows.Forms.TextBox();
            this.button4 = new System.Windows.Forms.Button();
            this.button5 = new System.Windows.Forms.Button();
            this.button6 = new System.Windows.Forms.Button();
            this.textBox2 = new System.Windows.Forms.TextBox();
            this.button10 = new System.Windows.Forms.Button();
            this.txtjson = new System.Windows.Forms.TextBox();
            this.button11 = new System.Windows.Forms.Button();
            this.button12 = new System.Windows.Forms.Button();
            this.button13 = new System.Windows.Forms.Button();
            this.button14 = new System.Windows.Forms.Button();
            this.button15 = new System.Windows.Forms.Button();
            this.button16 = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // button1
            // 
            this.button1.BackColor = System.Drawing.SystemColors.HighlightText;
            this.button1.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.button1.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.button1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.button1.ForeColor = System.Drawing.SystemColors.Highlight;
            this.button1.Location = new System.Drawing.Point(69, 12);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(124, 23);
            this.button1.TabIndex = 3;
            this.button1.Text = "Get Token";
            this.button1.UseVisualStyleBackColor = false;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // button2
            // 
            this.button2.BackColor = System.Drawing.SystemColors.HighlightText;
            this.button2.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.button2.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.button2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.button2.ForeColor = System.Drawing.SystemColors.Highlight;
            this.button2.Location = new System.Drawing.Point(69, 41);
            this.button2.Name = "button2";
            this.button2.Size = new System.Drawing.Size(124, 23);
            this.button2.TabIndex = 4;
            this.button2.Text = "Generate E-waybill";
            this.button2.UseVisualStyleBackColor = false;
            this.button2.Click += new System.EventHandler(this.button2_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(25, 102);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(38, 13);
            this.label1.TabIndex = 6;
            this.label1.Text = "Token";
            // 
            // txtToken
            // 
            this.txtToken.Location = new System.Drawing.Point(69, 99);
            this.txtToken.Multiline = true;
            this.txtToken.Name = "txtToken";
            this.txtToken.Size = new System.Drawing.Size(277, 27);
            this.txtToken.TabIndex = 7;
            // 
            // txtBillno
            // 
            this.txtBillno.Location = new System.Drawing.Point(69, 132);
            this.txtBillno.Multiline = true;
            this.txtBillno.Name = "txtBillno";
            this.txtBillno.Size = new System.Drawing.Size(277, 27);
            this.txtBillno.TabIndex = 9;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(25, 135);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(34, 13);
            this.label2.TabIndex = 8;
            this.label2.Text = "BillNo";
            // 
            // button3
            // 
            this.button3.BackColor = System.Drawing.SystemColors.HighlightText;
            this.button3.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.button3.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.button3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.button3.ForeColor = System.Drawing.SystemColors.Highlight;
            this.button3.Location = new System.Drawing.Point(199, 12);
            this.button3.Name = "button3";
            this.button3.Size = new System.Drawing.Size(124, 23);
            this.button3.TabIndex = 10;
            this.button3.Text = "Get Token Live";
            this.button3.UseVisualStyleBackColor = false;
            this.button3.Click += new System.EventHandler(this.button3_Click);
            // 
            // button7
            // 
            this.button7.BackColor = System.Drawing.SystemColors.HighlightText;
            this.button7.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.button7.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.button7.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.button7.ForeColor = System.Drawing.SystemColors.Highlight;
            this.button7.Location = new System.Drawing.Point(60, 460);
            this.button7.Name = "button7";
            this.button7.Size = new System.Drawing.Size(136, 23);
            this.button7.TabIndex = 14;
            this.button7.Text = "Generate E-Invoice";
            this.button7.UseVisualStyleBackColor = false;
            this.button7.Click += new System.EventHandler(this.button7_Click);
            // 
            // button8
            // 
            this.button8.BackColor = System.Drawing.SystemColors.HighlightText;
            this.button8.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.button8.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.button8.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.button8.ForeColor = System.Drawing.SystemColors.Highlight;
            this.button8.Location = new System.Drawing.Point(69, 70);
            this.button8.Name = "button8";
            this.button8.Size = new System.Drawing.Size(124, 23);
            this.button8.TabIndex = 15;
            this.button8.Text = "Eway Cancel";
            this.button8.UseVisualStyleBackColor = false;
            this.button8.Click += new System.EventHandler(this.button8_Click);
            // 
            // button9
            // 
            this.button9.BackColor = System.Drawing.SystemColors.HighlightText;
            this.button9.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.button9.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.button9.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.button9.ForeColor = System.Drawing.SystemColors.Highlight;
            this.button9.Location = new System.Drawing.Point(199, 70);
            this.button9.Name = "button9";
            this.button9.Size = new System.Drawing.Size(124, 23);
            this.button9.TabIndex = 16;
            this.button9.Text = "Eway Cancel Live";
            this.button9.UseVisualStyleBackColor = false;
            this.button9.Click += new System.EventHandler(this.button9_Click);
            // 
            // textBox1
            // 
            this.textBox1.Location = new System.Drawing.Point(69, 165);
            this.textBox1.Multiline = true;
            this.textBox1.Name = "textBox1";
            this.textBox1.Size = new System.Drawing.Size(277, 27);
            this.textBox1.TabIndex = 18;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(13, 168);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(50, 13);
            this.label3.TabIndex = 17;
            this.label3.Text = "EwayNo:";
            // 
            // txtResult
            // 
            this.txtResult.Location = new System.Drawing.Point(60, 245);
            this.txtResult.Multiline = true;
            this.txtResult.Name = "txtResult";
            this.txtResult.Size = new System.Drawing.Size(361, 137);
            this.txtResult.TabIndex = 5;
            // 
            // button4
            // 
            this.button4.BackColor = System.Drawing.SystemColors.HighlightText;
            this.button4.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.button4.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.button4.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.button4.ForeColor = System.Drawing.SystemColors.Highlight;
            this.button4.Location = new System.Drawing.Point(328, 388);
            this.button4.Name = "button4";
            this.button4.Size = new System.Drawing.Size(93, 23);
            this.button4.TabIndex = 11;
            this.button4.Text = "Search";
            this.button4.UseVisualStyleBackColor = false;
            this.button4.Click += new System.EventHandler(this.button4_Click);
            // 
            // button5
            // 
            this.button5.BackColor = System.Drawing.SystemColors.HighlightText;
            this.button5.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.button5.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.button5.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.button5.ForeColor = System.Drawing.SystemColors.Highlight;
            this.button5.Location = new System.Drawing.Point(60, 431);
            this.button5.Name = "button5";
            this.button5.Size = new System.Drawing.Size(136, 23);
            this.button5.TabIndex = 12;
            this.button5.Text = "Get Token";
            this.button5.UseVisualStyleBackColor = false;
            this.button5.Click += new System.EventHandler(this.button5_Click);
            // 
            // button6
            // 
            this.button6.BackColor = System.Drawing.SystemColors.HighlightText;
            this.button6.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.button6.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.button6.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.button6.ForeColor = System.Drawing.SystemColors.Highlight;
            this.button6.Location = new System.Drawing.Point(213, 431);
            this.button6.Name = "button6";
            this.button6.Size = new System.Drawing.Size(124, 23);
            this.button6.TabIndex = 13;
            this.button6.Text = "Get Token Live";
            this.button6.UseVisualStyleBackColor = false;
            this.button6.Click += new System.EventHandler(this.button6_Click);
            // 
            // textBox2
            // 
            this.textBox2.Location = new System.Drawing.Point(559, 12);
            this.textBox2.Multiline = true;
            this.textBox2.Name = "textBox2";
            this.textBox2.Size = new System.Drawing.Size(361, 137);
            this.textBox2.TabIndex = 19;
            // 
            // button10
            // 
            this.button10.BackColor = System.Drawing.SystemColors.HighlightText;
            this.button10.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.button10.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.button10.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.button10.ForeColor = System.Drawing.SystemColors.Highlight;
            this.button10.Location = new System.Drawing.Point(938, 61);
            this.button10.Name = "button10";
            this.button10.Size = new System.Drawing.Size(93, 23);
            this.button10.TabIndex = 20;
            this.button10.Text = "Get Distance";
            this.button10.UseVisualStyleBackColor = false;
            this.button10.Click += new System.EventHandler(this.button10_Click);
            // 
            // txtjson
            // 
            this.txtjson.Location = new System.Drawing.Point(427, 188);
            this.txtjson.Multiline = true;
            this.txtjson.Name = "txtjson";
            this.txtjson.Size = new System.Drawing.Size(361, 361);
            this.txtjson.TabIndex = 21;
            // 
            // button11
            // 
            this.button11.BackColor = System.Drawing.SystemColors.HighlightText;
            this.button11.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.button11.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.button11.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.button11.ForeColor = System.Drawing.SystemColors.Highlight;
            this.button11.Location = new System.Drawing.Point(213, 460);
            this.button11.Name = "button11";
            this.button11.Size = new System.Drawing.Size(136, 23);
            this.button11.TabIndex = 22;
            this.button11.Text = "Generate E-Invoice";
            this.button11.UseVisualStyleBackColor = false;
            this.button11.Click += new System.EventHandler(this.button11_Click);
            // 
            // button12
            // 
            this.button12.BackColor = System.Drawing.SystemColors.HighlightText;
            this.button12.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.button12.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.button12.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.button12.ForeColor = System.Drawing.SystemColors.Highlight;
            this.button12.Location = new System.Drawing.Point(60, 489);
            this.button12.Name = "button12";
            this.button12.Size = new System.Drawing.Size(136, 23);
            this.button12.TabIndex = 23;
            this.button12.Text = "Cancel EInvoice";
            this.button12.UseVisualStyleBackColor = false;
            this.button12.Click += new System.EventHandler(this.button12_Click);
            // 
            // button13
            // 
            this.button13.BackColor = System.Drawing.SystemColors.HighlightText;
            this.button13.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.button13.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.button13.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.button13.ForeColor = System.Drawing.SystemColors.Highlight;
            this.button13.Location = new System.Drawing.Point(213, 489);
            this.button13.Name = "button13";
            this.button13.Size = new System.Drawing.Size(136, 23);
            this.button13.TabIndex = 24;
            this.button13.Text = "Cancel EInvoice";
            this.button13.UseVisualStyleBackColor = false;
            this.button13.Click += new System.EventHandler(this.button13_Click);
            // 
            // button14
            // 
            this.button14.BackColor = System.Drawing.SystemColors.HighlightText;
            this.button14.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.button14.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.button14.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.button14.ForeColor = System.Drawing.SystemColors.Highlight;
            this.button14.Location = new System.Drawing.Point(816, 272);
            this.button14.Name = "button14";
            this.button14.Size = new System.Drawing.Size(93, 23);
            this.button14.TabIndex = 25;
            this.button14.Text = "Print QR";
            this.button14.UseVisualStyleBackColor = false;
            this.button14.Click += new System.EventHandler(this.button14_Click);
            // 
            // button15
            // 
            this.button15.BackColor = System.Drawing.SystemColors.HighlightText;
            this.button15.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.button15.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.button15.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.button15.ForeColor = System.Drawing.SystemColors.Highlight;
            this.button15.Location = new System.Drawing.Point(816, 324);
            this.button15.Name = "button15";
            this.button15.Size = new System.Drawing.Size(93, 23);
            this.button15.TabIndex = 26;
            this.button15.Text = "Print QR";
            this.button15.UseVisualStyleBackColor = false;
            this.button15.Click += new System.EventHandler(this.button15_Click);
            // 
            // button16
            // 
            this.button16.BackColor = System.Drawing.SystemColors.HighlightText;
            this.button16.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.button16.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.button16.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.button16.ForeColor = System.Drawing.SystemColors.Highlight;
            this.button16.Location = new System.Drawing.Point(187, 536);
            this.button16.Name = "button16";
            this.button16.Size = new System.Drawing.Size(136, 23);
            this.button16.TabIndex = 27;
            this.button16.Text = "G";
            this.button16.UseVisualStyleBackColor = false;
            this.button16.Click += new System.EventHandler(this.button16_Click);
            // 
            // frmEwaybill
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.ClientSize = new System.Drawing.Size(1028, 587);
            this.Controls.Add(this.button16);
            this.Controls.Add(this.button15);
            this.Controls.Add(this.button14);
            this.Controls.Add(this.button13);
            this.Controls.Add(this.button12);
            this.Controls.Add(this.button11);
            this.Controls.Add(this.txtjson);
            this.Controls.Add(this.button10);
            this.Controls.Add(this.textBox2);
            this.Controls.Add(this.textBox1);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.button9);
            this.Controls.Add(this.button8);
            this.Controls.Add(this.button7);
            this.Controls.Add(this.button6);
            this.Controls.Add(this.button5);
            this.Controls.Add(this.button4);
            this.Controls.Add(this.button3);
            this.Controls.Add(this.txtBillno);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.txtToken);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.txtResult);
            this.Controls.Add(this.button2);
            this.Controls.Add(this.button1);
            this.KeyPreview = true;
            this.Name = "frmEwaybill";
            this.Text = "frmEwaybill";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Load += new System.EventHandler(this.frmEwaybill_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        public frmEwaybill()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Requests a test-page e-way bill token. It sends the ASP id and password from
        /// Program.oGlobal, but the GST number, id and password are written into the string itself.
        /// A reply containing "status_cd":"0" only sets the local Result and leaves txtToken as it
        /// was. Any other non-empty reply is cut apart for a token, which then goes into txtToken.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            try
            {
                string param1 = "aspid=" + Program.oGlobal.TaxproaspId + "&asppassword=" + Program.oGlobal.Taxproasppassword + "&gstno=24ABCDE1234F1Z5&gstid=<GST-ID>&gstpassword=<GST-PASSWORD>";
                string Result = "";
                string var_Url = Program.oGlobal.WebURLWay + "ewayautapitest.php";
                string var_Result = Program.ObjInvoiceDL.webPostMethod(param1, var_Url, "ACCESSTOKEN", "");
                txtResult.Text = var_Result.ToString();
                if (var_Result.Contains("\"status_cd\":\"0\""))
                {
                    Result = "0";
                }
                else
                {
                    if (var_Result != "")
                    {
                        // Drops the first 27 characters of the reply. A reply shorter than that
                        // makes Substring throw, and the catch shows the message.
                        string token = var_Result.Substring(27);
                        // The token runs up to the next double quote. A reply with none (the error text
                        // webPostMethod returns) ends in the catch, which shows the message.
                        Result = token.Substring(0, token.IndexOf('"'));
                        txtToken.Text = Result;
                    }
                }
            }
            catch (Exception err)
            {
                MessageBox.Show(err.Message);
            }
        }
        /// <summary>
        /// Posts the sample e-way bill JSON from get_data_master to the test generate page, tagged
        /// "GENEWAYBILL". It sends the Program.oGlobal credentials, the token in txtToken and the
        /// bill number with it. There is no try/catch here, so an exception raised during the
        /// request is not caught in this handler.
        /// </summary>
        private void button2_Click(object sender, EventArgs e)
        {
            string var_DocObject = get_data_master();
            string param1 = "json1=" + var_DocObject + "&aspid=" + Program.oGlobal.TaxproaspId + "&asppassword=" + Program.oGlobal.Taxproasppassword + "&gstno=" + Program.oGlobal.GSTNo + "&gstid=" + Program.oGlobal.GSTId + "&gstpassword=" + Program.oGlobal.GSTPassword + "&token=" + txtToken.Text.ToString() + "&invoiceno=" + txtBillno.Text.ToString();
            string var_Url = Program.oGlobal.WebURLWay + "ewaybillapitest.php";
            string var_Result = Program.ObjInvoiceDL.webPostMethod(param1, var_Url, "GENEWAYBILL", "");
            txtResult.Text = var_Result.ToString();
        }
        /// <summary>
        /// Returns the e-way bill request body as indented JSON text for one outward supply
        /// document with a single item. Only docNo, the text of txtBillno, and docDate, today's
        /// date, change between calls. The bill number is inserted as typed, with no JSON escaping,
        /// so a double quote typed into the box ends the string early. The item list is opened at
        /// the end of the first block, and the item text closes the item, the list and the root
        /// object together.
        /// </summary>
        public string get_data_master()
        {
            string obj_docmaster = "{" + Environment.NewLine;
            obj_docmaster += "\"supplyType\":\"O\"," + Environment.NewLine;
            obj_docmaster += "\"subSupplyType\":\"1\"," + Environment.NewLine;
            obj_docmaster += "\"subSupplyDesc\":\" \"," + Environment.NewLine;
            obj_docmaster += "\"docType\":\"INV\"," + Environment.NewLine;
            obj_docmaster += "\"docNo\":\"" + txtBillno.Text.ToString() + "\"," + Environment.NewLine;
            // The date is always written as day/month/year, whatever the Windows culture.
            obj_docmaster += "\"docDate\":\"" + System.DateTime.Now.ToString("dd/MM/yyyy", CultureInfo.InvariantCulture) + "\"," + Environment.NewLine;
            obj_docmaster += "\"fromGstin\":\"24ABCDE1234F1Z5\"," + Environment.NewLine;
            obj_docmaster += "\"fromTrdName\":\"welton\"," + Environment.NewLine;
            obj_docmaster += "\"fromAddr1\":\"2ND CROSS NO 59  19  A\"," + Environment.NewLine;
            obj_docmaster += "\"fromAddr2\":\"GROUND FLOOR OSBORNE ROAD\"," + Environment.NewLine;
            obj_docmaster += "\"fromPlace\":\"FRAZER TOWN\"," + Environment.NewLine;
            obj_docmaster += "\"fromPincode\":380001," + Environment.NewLine;
            obj_docmaster += "\"actFromStateCode\":24," + Environment.NewLine;
            obj_docmaster += "\"fromStateCode\":24," + Environment.NewLine;
            obj_docmaster += "\"toGstin\":\"08ABCDE1234F1Z5\"," + Environment.NewLine;
            obj_docmaster += "\"toTrdName\":\"sthuthya\"," + Environment.NewLine;
            obj_docmaster += "\"toAddr1\":\"Shree Nilaya\"," + Environment.NewLine;
            obj_docmaster += "\"toAddr2\":\"Dasarahosahalli\"," + Environment.NewLine;
            obj_docmaster += "\"toPlace\":\"Beml Nagar\"," + Environment.NewLine;
            obj_docmaster += "\"toPincode\":\"321001\"," + Environment.NewLine;
            // The state code is written as the plain number 8 rather than a quoted string.
            obj_docmaster += "\"actToStateCode\":8," + Environment.NewLine;
            obj_docmaster += "\"toStateCode\":8," + Environment.NewLine;
            obj_docmaster += "\"transactionType\":1," + Environment.NewLine;
            obj_docmaster += "\"dispatchFromGSTIN\":\"24ABCDE1234F1Z5\"," + Environment.NewLine;
            obj_docmaster += "\"dispatchFromTradeName\":\"ABC Traders\"," + Environment.NewLine;
            obj_docmaster += "\"shipToGSTIN\":\"08ABCDE1234F1Z5\"," + Environment.NewLine;
            obj_docmaster += "\"shipToTradeName\":\"XYZ Traders\"," + Environment.NewLine;
            obj_docmaster += "\"otherValue\": -100," + Environment.NewLine;
            obj_docmaster += "\"totalValue\":56099," + Environment.NewLine;
            obj_docmaster += "\"cgstValue\":0," + Environment.NewLine;
            obj_docmaster += "\"sgstValue\":0," + Environment.NewLine;
            obj_docmaster += "\"igstValue\":300.67," + Environment.NewLine;
            obj_docmaster += "\"cessValue\":400.56," + Environment.NewLine;
            obj_docmaster += "\"cessNonAdvolValue\":400," + Environment.NewLine;
            obj_docmaster += "\"totInvValue\":68358," + Environment.NewLine;
            obj_docmaster += "\"transporterId\":\"05AAACG1539P1ZH\"," + Environment.NewLine;
            obj_docmaster += "\"transporterName\":\"XYZ\"," + Environment.NewLine;
            obj_docmaster += "\"transDocNo\":\"\"," + Environment.NewLine;
            obj_docmaster += "\"transMode\":\"\"," + Environment.NewLine;
            obj_docmaster += "\"transDistance\":\"870\"," + Environment.NewLine;
            obj_docmaster += "\"transDocDate\":\"\"," + Environment.NewLine;
            obj_docmaster += "\"vehicleNo\":\"\"," + Environment.NewLine;
            obj_docmaster += "\"vehicleType\":\"R\"," + Environment.NewLine;
            // The list gets exactly one item, appended right after the opening bracket, so no
            // separating comma is needed.
            obj_docmaster += "\"itemList\":[";

            string obj_items = "{" + Environment.NewLine;
            obj_items += "\"productName\":\"Wheat\"," + Environment.NewLine;
            obj_items += "\"productDesc\":\"Wheat\"," + Environment.NewLine;
            obj_items += "\"hsnCode\":1001," + Environment.NewLine;
            obj_items += "\"quantity\":4," + Environment.NewLine;
            obj_items += "\"qtyUnit\":\"BOX \"," + Environment.NewLine;
            obj_items += "\"cgstRate\":0," + Environment.NewLine;
            obj_items += "\"sgstRate\":0," + Environment.NewLine;
            obj_items += "\"igstRate\":3," + Environment.NewLine;
            obj_items += "\"cessRate\":0," + Environment.NewLine;
            obj_items += "\"cessNonAdvol\":0," + Environment.NewLine;
            // taxableAmount is the item's last field, so it carries no trailing comma.
            obj_items += "\"taxableAmount\":56099" + Environment.NewLine;
            // Closes the item, then the itemList array, then the root object opened at the top, so
            // the joined string is one complete JSON value.
            obj_items += "}]}";
            obj_docmaster = obj_docmaster + obj_items;

            return obj_docmaster;
        }

        /// <summary>
        /// Applies AmiTheme2016's theme to the form when it loads.
        /// </summary>
        private void frmEwaybill_Load(object sender, EventArgs e)
        {
            AmiTheme2016.ApplyTheme(this);

        }
        /// <summary>
        /// Asks the live token page for an e-way bill token, with every credential taken from
        /// Program.oGlobal. Unlike button1, it does not cut the token out of the reply. The reply
        /// only lands in txtResult, so txtToken changes only if the user copies the token in. It
        /// has no try/catch.
        /// </summary>
        private void button3_Click(object sender, EventArgs e)
        {
            string param1 = "aspid=" + Program.oGlobal.TaxproaspId + "&asppassword=" + Program.oGlobal.Taxproasppassword + "&gstno=" + Program.oGlobal.GSTNo + "&gstid=" + Program.oGlobal.GSTId + "&gstpassword=" + Program.oGlobal.GSTPassword;
            string obj_Url = Program.oGlobal.WebURLWay + "ewayautapi1.php";
            string obj_Result = Program.ObjInvoiceDL.webPostMethod(param1, obj_Url, "ACCESSTOKEN", "");
            txtResult.Text = obj_Result.ToString();
        }
        /// <summary>
        /// Pulls nine address fields out of the text in txtResult and shows them one per line in a
        /// message box. Each lookup finds the first occurrence of the quoted key anywhere in the
        /// text and reads up to the next quote-comma-quote separator. A value is therefore read
        /// cleanly only when it is a string followed by another string field; a value that ends its
        /// object runs on to a separator further along.
        /// </summary>
        private void button4_Click(object sender, EventArgs e)
        {
            try
            {
                // An empty result box stops here. A reply that lacks any one of the keys ends in the
                // catch, which shows the message.
                if (txtResult.Text == "")
                {
                    MessageBox.Show("Enter GStNo");

                }
                else
                {
                    string obj_Str_result = txtResult.Text.ToString();

                    int pos = obj_Str_result.IndexOf("\"lgnm\"");
                    int pstemp = obj_Str_result.IndexOf("\",\"", pos);
                    // Example: in "lgnm":"ABC","tradeNam"..., pos points at the quote before lgnm.
                    // The six key characters plus the colon and opening quote make 8, so the value
                    // starts at pos + 8. pstemp lands on the quote after ABC, giving a length of
                    // pstemp - pos - 8 = 3. Every other key uses the same rule, with an offset
                    // equal to its quoted length plus two.
                    string Strlgnm = obj_Str_result.Substring(pos + 8, pstemp - pos - 8);

                    pos = obj_Str_result.IndexOf("\"tradeNam\"");
                    pstemp = obj_Str_result.IndexOf("\",\"", pos);
                    string StrtradeNam = obj_Str_result.Substring(pos + 12, pstemp - pos - 12);

                    pos = obj_Str_result.IndexOf("\"bno\"");
                    pstemp = obj_Str_result.IndexOf("\",\"", pos);
                    string Strbno = obj_Str_result.Substring(pos + 7, pstemp - pos - 7);

                    pos = obj_Str_result.IndexOf("\"flno\"");
                    pstemp = obj_Str_result.IndexOf("\",\"", pos);
                    string Strflno = obj_Str_result.Substring(pos + 8, pstemp - pos - 8);

                    pos = obj_Str_result.IndexOf("\"bnm\"");
                    pstemp = obj_Str_result.IndexOf("\",\"", pos);
                    string Strbnm = obj_Str_result.Substring(pos + 7, pstemp - pos - 7);

                    // Because the search text includes both quotes, "st" does not match inside
                    // "stcd", whose first two letters are not followed by a quote.
                    pos = obj_Str_result.IndexOf("\"st\"");
                    pstemp = obj_Str_result.IndexOf("\",\"", pos);
                    string Strst = obj_Str_result.Substring(pos + 6, pstemp - pos - 6);

                    pos = obj_Str_result.IndexOf("\"loc\"");
                    pstemp = obj_Str_result.IndexOf("\",\"", pos);
                    string Strloc = obj_Str_result.Substring(pos + 7, pstemp - pos - 7);

                    pos = obj_Str_result.IndexOf("\"pncd\"");
                    pstemp = obj_Str_result.IndexOf("\",\"", pos);
                    string Strpncd = obj_Str_result.Substring(pos + 8, pstemp - pos - 8);

                    pos = obj_Str_result.IndexOf("\"stcd\"");
                    pstemp = obj_Str_result.IndexOf("\",\"", pos);
                    string Strstcd = obj_Str_result.Substring(pos + 8, pstemp - pos - 8);

                    // The message lists the values in the order they were extracted, one per line,
                    // with no labels.
                    string str_output = Strlgnm + Environment.NewLine;
                    str_output = str_output + StrtradeNam + Environment.NewLine;
                    str_output = str_output + Strbno + Environment.NewLine;
                    str_output = str_output + Strflno + Environment.NewLine;
                    str_output = str_output + Strbnm + Environment.NewLine;
                    str_output = str_output + Strst + Environment.NewLine;
                    str_output = str_output + Strloc + Environment.NewLine;
                    str_output = str_output + Strpncd + Environment.NewLine;
                    str_output = str_output + Strstcd + Environment.NewLine;

                    MessageBox.Show(str_output);

                }
            }
            catch (Exception err)
            {
                MessageBox.Show(err.Message);
            }
        }
        /// <summary>
        /// E-invoice token request with the sandbox's sample credentials, sent as a GET to the
        /// company's e-invoice token page (WebURLWay) with every credential in the query string.
        /// </summary>
        private void button5_Click(object sender, EventArgs e)
        {
            try
            {
                string Result = "";
                string param1 = Program.oGlobal.WebURLWay + "einvautapi1.php?aspid=<ASP-ID>&password=<ASP-PASSWORD>&Gstin=34AACCC1596Q002&user_name=TaxProEnvPON&eInvPwd=<EINV-PASSWORD>";
                string var_Result = Program.ObjInvoiceDL.webGETMethod_Invoice(param1);
                txtResult.Text = var_Result.ToString();
                // A reply with "status_cd":"0" leaves txtToken untouched. Any other reply is
                // searched for AuthToken.
                if (var_Result.Contains("\"status_cd\":\"0\""))
                {
                    Result = "0";
                }
                else
                {
                    int pos = var_Result.IndexOf("\"AuthToken\"");
                    // This assumes another string field follows the token. A reply without one ends
                    // in the catch, which shows the message.
                    int pstemp = var_Result.IndexOf("\",\"", pos);
                    // The quoted key "AuthToken" is 11 characters, and the colon and opening quote
                    // add 2, so the token starts at pos + 13. Its length runs to the quote just
                    // before the next quote-comma-quote separator.
                    Result = var_Result.Substring(pos + 13, pstemp - pos - 13);
                    txtToken.Text = Result;
                }
            }
            catch (Exception err)
            {
                MessageBox.Show(err.Message);
            }
        }
        /// <summary>
        /// Live e-invoice token request to the same page as button5, but posted with the
        /// credentials from Program.oGlobal. GSTId goes out as user_name and GSTPassword as
        /// eInvPwd. The token is cut from the reply exactly as in button5.
        /// </summary>
        private void button6_Click(object sender, EventArgs e)
        {
            try
            {
                string Result = "";
                string param1 = "aspid=" + Program.oGlobal.TaxproaspId + "&asppassword=" + Program.oGlobal.Taxproasppassword + "&gstno=" + Program.oGlobal.GSTNo + "&user_name=" + Program.oGlobal.GSTId + "&eInvPwd=" + Program.oGlobal.GSTPassword;
                string var_Url = Program.oGlobal.WebURLWay + "einvautapi1.php";
                string var_Result = Program.ObjInvoiceDL.webPostMethod(param1, var_Url, "ACCESSTOKEN", "");
                txtResult.Text = var_Result.ToString();
                // A "status_cd":"0" reply leaves txtToken as it was, so a later generate or cancel
                // still sends the older token.
                if (var_Result.Contains("\"status_cd\":\"0\""))
                {
                    Result = "0";
                }
                else
                {
                    int pos = var_Result.IndexOf("\"AuthToken\"");
                    int pstemp = var_Result.IndexOf("\",\"", pos);
                    Result = var_Result.Substring(pos + 13, pstemp - pos - 13);
                    txtToken.Text = Result;
                }
            }
            catch (Exception err)
            {
                MessageBox.Show(err.Message);
            }
        }

        /// <summary>
        /// Test-page e-invoice generation. The body is the text of txtjson or, when that is empty,
        /// the sample from get_data_master_Invoice_ALl. Only json1 and the token are posted, with
        /// no credentials. The reply is shown before any parsing, so it stays visible even when the
        /// steps that follow throw into the catch.
        /// </summary>
        private void button7_Click(object sender, EventArgs e)
        {
            try
            {
                string var_DocObject = txtjson.Text.ToString();

                // Only an exactly empty box falls back to the sample. Whitespace or a partial body
                // is sent as it stands.
                if (var_DocObject == "")
                {
                    var_DocObject = get_data_master_Invoice_ALl();
                }
                // The JSON text goes into json1 just as it was built, line breaks included.
                string param1 = "json1=" + var_DocObject + "&token=" + txtToken.Text.ToString();
                string Path = Program.oGlobal.WebURLWay + "einvbillapitest.php";
                string Result = Program.ObjInvoiceDL.webPostMethod(param1, Path, "GENEWAYBILL", "");
                txtResult.Text = Result.ToString();

                int pos;
                string strvalue;
                // With no "Irn" in the reply, pos is -1, so the Substring starts at 5 instead of
                // failing. A reply too short for the next steps ends in the catch.
                pos = Result.IndexOf("Irn");
                strvalue = Result.Substring(pos + 6);
                string strIrn = strvalue.Substring(0, strvalue.Length - 7);

                pos = Result.IndexOf("Irn");
                strvalue = Result.Substring(pos + 8);
                pos = strvalue.IndexOf(",");
                strIrn = strvalue.Substring(0, pos - 2);

                if (Result.Contains("QrCodeImage"))
                {
                    pos = Result.IndexOf("QrCodeImage");
                    strvalue = Result.Substring(pos + 16);
                    pos = strvalue.IndexOf(",");
                    string strQrCodeImage = strvalue.Substring(0, pos - 2);
                }
            }
            catch (Exception err)
            {
                MessageBox.Show(err.Message);
            }
        }
        public string get_data_master_Invoice()
        {

            string obj_Str_master = "{" + Environment.NewLine;
            obj_Str_master += "\"TranDtls\":{" + Environment.NewLine;
            obj_Str_master += "\"TaxSch\":\"GST\"," + Environment.NewLine;
            obj_Str_master += "\"SupTyp\":\"B2B\"," + Environment.NewLine;
            obj_Str_master += "\"RegRev\":\"Y\"," + Environment.NewLine;
            obj_Str_master += "\"EcmGstin\":null," + Environment.NewLine;
            obj_Str_master += "\"IgstOnIntra\":\"N\"" + Environment.NewLine;
            obj_Str_master += "}," + Environment.NewLine;
            obj_Str_master += "\"DocDtls\":{" + Environment.NewLine;
            obj_Str_master += "\"Typ\":\"INV\"," + Environment.NewLine;
            obj_Str_master += "\"No\":\"" + txtBillno.Text.ToString() + "\"," + Environment.NewLine;
            obj_Str_master += "\"Dt\":\"" + System.DateTime.Now.ToString("dd/MM/yyyy", CultureInfo.InvariantCulture) + "\"" + Environment.NewLine;
            obj_Str_master += "}," + Environment.NewLine;
            obj_Str_master += "\"SellerDtls\":{" + Environment.NewLine;
            obj_Str_master += "\"Gstin\":\"34AACCC1596Q002\"," + Environment.NewLine;
            obj_Str_master += "\"LglNm\":\"NIC company pvt ltd\"," + Environment.NewLine;
            obj_Str_master += "\"TrdNm\":\"NIC Industrie\"," + Environment.NewLine;
            obj_Str_master += "\"Addr1\":\"5th block, kuvempu layout\"," + Environment.NewLine;
            obj_Str_master += "\"Addr2\":\"kuvempu layout\"," + Environment.NewLine;
            obj_Str_master += "\"Loc\":\"GANDHINAGAR\"," + Environment.NewLine;
            obj_Str_master += "\"Pin\": 605001," + Environment.NewLine;
            obj_Str_master += "\"Stcd\":\"34\"," + Environment.NewLine;
            obj_Str_master += "\"Ph\":\"9000000000\"," + Environment.NewLine;
            obj_Str_master += "\"Em\":\"abc@gmail.com\"" + Environment.NewLine;
            obj_Str_master += "}," + Environment.NewLine;
            obj_Str_master += "\"BuyerDtls\":{" + Environment.NewLine;
            obj_Str_master += "\"Gstin\":\"29AWGPV7107B1Z1\"," + Environment.NewLine;
            obj_Str_master += "\"LglNm\":\"XYZ company pvt ltd\"," + Environment.NewLine;
            obj_Str_master += "\"TrdNm\":\"XYZ Industries\"," + Environment.NewLine;
            obj_Str_master += "\"Pos\":\"12\"," + Environment.NewLine;
            obj_Str_master += "\"Addr1\":\"7th block, kuvempu layout\"," + Environment.NewLine;
            obj_Str_master += "\"Addr2\":\"kuvempu layout\"," + Environment.NewLine;
            obj_Str_master += "\"Loc\":\"GANDHINAGAR\"," + Environment.NewLine;
            obj_Str_master += "\"Pin\": 562160," + Environment.NewLine;
            obj_Str_master += "\"Stcd\":\"29\"," + Environment.NewLine;
            obj_Str_master += "\"Ph\":\"91111111111\"," + Environment.NewLine;
            obj_Str_master += "\"Em\":\"xyz@yahoo.com\"" + Environment.NewLine;
            obj_Str_master += "}," + Environment.NewLine;
            obj_Str_master += "\"DispDtls\":{" + Environment.NewLine;
            obj_Str_master += "\"Nm\":\"ABC company pvt ltd\"," + Environment.NewLine;
            obj_Str_master += "\"Addr1\":\"7th block, kuvempu layout\"," + Environment.NewLine;
            obj_Str_master += "\"Addr2\":\"kuvempu layout\"," + Environment.NewLine;
            obj_Str_master += "\"Loc\":\"Banagalore\"," + Environment.NewLine;
            obj_Str_master += "\"Pin\": 562160," + Environment.NewLine;
            obj_Str_master += "\"Stcd\":\"29\"" + Environment.NewLine;
            obj_Str_master += "}," + Environment.NewLine;
            obj_Str_master += "\"ShipDtls\":{" + Environment.NewLine;
            obj_Str_master += "\"Gstin\":\"29AWGPV7107B1Z1\"," + Environment.NewLine;
            obj_Str_master += "\"LglNm\":\"CBE company pvt ltd\"," + Environment.NewLine;
            obj_Str_master += "\"TrdNm\":\"kuvempu layout\"," + Environment.NewLine;
            obj_Str_master += "\"Addr1\":\"7th block, kuvempu layout\"," + Environment.NewLine;
            obj_Str_master += "\"Addr2\":\"kuvempu layout\"," + Environment.NewLine;
            obj_Str_master += "\"Loc\":\"Banagalore\"," + Environment.NewLine;
            obj_Str_master += "\"Pin\": 562160," + Environment.NewLine;
            obj_Str_master += "\"Stcd\":\"29\"" + Environment.NewLine;
            obj_Str_master += "}," + Environment.NewLine;
            obj_Str_master += "\"itemList\":[";

            string obj_items = "{" + Environment.NewLine;
            obj_items += "\"SlNo\":\"1\"," + Environment.NewLine;
            obj_items += "\"PrdDesc\":\"Rice\"," + Environment.NewLine;
            obj_items += "\"IsServc\":\"N\"," + Environment.NewLine;
            obj_items += "\"hsnCode\":\"1001\"," + Environment.NewLine;
            obj_items += "\"Barcde\":\"123456\"," + Environment.NewLine;
            obj_items += "\"Qty\":100.345," + Environment.NewLine;
            obj_items += "\"FreeQty\":10," + Environment.NewLine;
            obj_items += "\"Unit\":\"BAG\"," + Environment.NewLine;
            obj_items += "\"UnitPrice\":99.545," + Environment.NewLine;
            obj_items += "\"TotAmt\":9988.84," + Environment.NewLine;
            obj_items += "\"Discount\":10," + Environment.NewLine;
            obj_items += "\"PreTaxVal\":1," + Environment.NewLine;
            obj_items += "\"AssAmt\":9978.84," + Environment.NewLine;
            obj_items += "\"GstRt\":12.0," + Environment.NewLine;
            obj_items += "\"IgstAmt\":1197.46," + Environment.NewLine;
            obj_items += "\"CgstAmt\":0," + Environment.NewLine;
            obj_items += "\"SgstAmt\":0," + Environment.NewLine;
            obj_items += "\"CesRt\":5," + Environment.NewLine;
            obj_items += "\"CesAmt\":498.94," + Environment.NewLine;
            obj_items += "\"CesNonAdvlAmt\":10," + Environment.NewLine;
            obj_items += "\"StateCesRt\":12," + Environment.NewLine;
            obj_items += "\"StateCesAmt\":1197.46," + Environment.NewLine;
            obj_items += "\"StateCesNonAdvlAmt\":5," + Environment.NewLine;
            obj_items += "\"OthChrg\":10," + Environment.NewLine;
            obj_items += "\"TotItemVal\":12897.7," + Environment.NewLine;
            obj_items += "\"OrdLineRef\":\"3256\"," + Environment.NewLine;
            obj_items += "\"OrgCntry\":\"AG\"," + Environment.NewLine;
            obj_items += "\"PrdSlNo\":\"12345\"," + Environment.NewLine;
            obj_items += "\"BchDtls\":{" + Environment.NewLine;
            obj_items += "\"Nm\":\"123456\"," + Environment.NewLine;
            obj_items += "\"Expdt\":\"01/08/2020\"," + Environment.NewLine;
            obj_items += "\"wrDt\":\"01/09/2020\"" + Environment.NewLine;
            obj_items += "}," + Environment.NewLine;
            obj_items += "\"AttribDtls\":[" + Environment.NewLine;
            obj_items += "{" + Environment.NewLine;
            obj_items += "\"Nm\":\"Rice\"," + Environment.NewLine;
            obj_items += "\"val\":\"10000\"," + Environment.NewLine;
            obj_items += "} ] } ]," + Environment.NewLine;
            obj_items += "\"ValDtls\":{" + Environment.NewLine;
            obj_items += "\"AssVal\":9978.84," + Environment.NewLine;
            obj_items += "\"CgstVal\":0," + Environment.NewLine;
            obj_items += "\"SgstVal\":0," + Environment.NewLine;
            obj_items += "\"IgstVal\":1197.46," + Environment.NewLine;
            obj_items += "\"CesVal\":508.94," + Environment.NewLine;
            obj_items += "\"StCesVal\":1202.46," + Environment.NewLine;
            obj_items += "\"Discount\":10," + Environment.NewLine;
            obj_items += "\"OthChrg\":20," + Environment.NewLine;
            obj_items += "\"RndOffAmt\":0.3," + Environment.NewLine;
            obj_items += "\"TotInvVal\":12908," + Environment.NewLine;
            obj_items += "\"TotInvValFc\":12897.7" + Environment.NewLine;
            obj_items += "}," + Environment.NewLine;
            obj_items += "\"PayDtls\":null," + Environment.NewLine;
            obj_items += "\"RefDtls\":null," + Environment.NewLine;
            obj_items += "\"ExpDtls\":null," + Environment.NewLine;
            obj_items += "\"PrecDocDtls\":[{" + Environment.NewLine;
            obj_items += "\"InvNo\":\"DOC/002\"," + Environment.NewLine;
            obj_items += "\"InvDt\":\"01/08/2020\"," + Environment.NewLine;
            obj_items += "\"OthRefNo\":\"123456\"" + Environment.NewLine;
            obj_items += "}]," + Environment.NewLine;
            obj_items += "\"ContrDtls\":[{" + Environment.NewLine;
            obj_items += "\"RecAdvRefr\":\"DOC/003\"," + Environment.NewLine;
            obj_items += "\"RecAdvDt\":\"01/08/2020\"," + Environment.NewLine;
            obj_items += "\"Tendrefr\":\"Abc001\"," + Environment.NewLine;
            obj_items += "\"Contrrefr\":\"Co123\"," + Environment.NewLine;
            obj_items += "\"Extrefr\":\"Yo456\"," + Environment.NewLine;
            obj_items += "\"Projrefr\":\"Doc-456\"," + Environment.NewLine;
            obj_items += "\"Porefr\":\"DOC-789\"," + Environment.NewLine;
            obj_items += "\"PoRefDt\":\"01/08/2020\"" + Environment.NewLine;
            obj_items += "}]}," + Environment.NewLine;
            obj_items += "\"AddlDocDtls\":[{" + Environment.NewLine;
            obj_items += "\"Url\":\"https://einv-apisandbox.nic.in\"," + Environment.NewLine;
            obj_items += "\"Docs\":\"Test Doc\"," + Environment.NewLine;
            obj_items += "\"Info\":\"Document Test\"" + Environment.NewLine;
            obj_items += "}]," + Environment.NewLine;
            obj_items += "}" + Environment.NewLine;

            return obj_Str_master + obj_items;
        }
        /// <summary>
        /// Returns the e-invoice request body, Version 1.1, as JSON text. It holds transaction,
        /// document, seller, buyer, dispatch and ship details, a one-entry ItemList and value
        /// totals, then payment, reference, additional document, export and e-way bill details.
        /// Every value is fixed sample data except DocDtls.No, taken as typed from txtBillno, and
        /// DocDtls.Dt, today's date. button7 and button11 send this text whenever txtjson is empty.
        /// </summary>
        public string get_data_master_Invoice_ALl()
        {

            string obj_Str_master = "{" + Environment.NewLine;
            obj_Str_master += "\"Version\":\"1.1\"," + Environment.NewLine;
            obj_Str_master += "\"TranDtls\":{" + Environment.NewLine;
            obj_Str_master += "\"TaxSch\":\"GST\"," + Environment.NewLine;
            obj_Str_master += "\"SupTyp\":\"B2B\"," + Environment.NewLine;
            obj_Str_master += "\"RegRev\":\"Y\"," + Environment.NewLine;
            obj_Str_master += "\"EcmGstin\":null," + Environment.NewLine;
            obj_Str_master += "\"IgstOnIntra\":\"N\"" + Environment.NewLine;
            obj_Str_master += "}," + Environment.NewLine;
            obj_Str_master += "\"DocDtls\":{" + Environment.NewLine;
            obj_Str_master += "\"Typ\":\"INV\"," + Environment.NewLine;
            obj_Str_master += "\"No\":\"" + txtBillno.Text.ToString() + "\"," + Environment.NewLine;
            obj_Str_master += "\"Dt\":\"" + System.DateTime.Now.ToString("dd/MM/yyyy", CultureInfo.InvariantCulture) + "\"" + Environment.NewLine;
            obj_Str_master += "}," + Environment.NewLine;
            obj_Str_master += "\"SellerDtls\":{" + Environment.NewLine;
            obj_Str_master += "\"Gstin\":\"34AACCC1596Q002\"," + Environment.NewLine;
            obj_Str_master += "\"LglNm\":\"NIC company pvt ltd\"," + Environment.NewLine;
            obj_Str_master += "\"TrdNm\":\"NIC Industrie\"," + Environment.NewLine;
            obj_Str_master += "\"Addr1\":\"5th block, kuvempu layout\"," + Environment.NewLine;
            obj_Str_master += "\"Addr2\":\"kuvempu layout\"," + Environment.NewLine;
            obj_Str_master += "\"Loc\":\"GANDHINAGAR\"," + Environment.NewLine;
            obj_Str_master += "\"Pin\":605001," + Environment.NewLine;
            obj_Str_master += "\"Stcd\":\"34\"," + Environment.NewLine;
            obj_Str_master += "\"Ph\":\"9000000000\"," + Environment.NewLine;
            obj_Str_master += "\"Em\":\"abc@gmail.com\"" + Environment.NewLine;
            obj_Str_master += "}," + Environment.NewLine;
            obj_Str_master += "\"BuyerDtls\":{" + Environment.NewLine;
            obj_Str_master += "\"Gstin\":\"29AWGPV7107B1Z1\"," + Environment.NewLine;
            obj_Str_master += "\"LglNm\":\"XYZ company pvt ltd\"," + Environment.NewLine;
            obj_Str_master += "\"TrdNm\":\"XYZ Industries\"," + Environment.NewLine;
            obj_Str_master += "\"Pos\":\"12\"," + Environment.NewLine;
            obj_Str_master += "\"Addr1\":\"7th block, kuvempu layout\"," + Environment.NewLine;
            obj_Str_master += "\"Addr2\":\"kuvempu layout\"," + Environment.NewLine;
            obj_Str_master += "\"Loc\":\"GANDHINAGAR\"," + Environment.NewLine;
            obj_Str_master += "\"Pin\": 562160," + Environment.NewLine;
            obj_Str_master += "\"Stcd\":\"29\"," + Environment.NewLine;
            obj_Str_master += "\"Ph\":\"91111111111\"," + Environment.NewLine;
            obj_Str_master += "\"Em\":\"xyz@yahoo.com\"" + Environment.NewLine;
            obj_Str_master += "}," + Environment.NewLine;
            obj_Str_master += "\"DispDtls\":{" + Environment.NewLine;
            obj_Str_master += "\"Nm\":\"ABC company pvt ltd\"," + Environment.NewLine;
            obj_Str_master += "\"Addr1\":\"7th block, kuvempu layout\"," + Environment.NewLine;
            obj_Str_master += "\"Addr2\":\"kuvempu layout\"," + Environment.NewLine;
            obj_Str_master += "\"Loc\":\"Banagalore\"," + Environment.NewLine;
            obj_Str_master += "\"Pin\": 562160," + Environment.NewLine;
            obj_Str_master += "\"Stcd\":\"29\"" + Environment.NewLine;
            obj_Str_master += "}," + Environment.NewLine;
            obj_Str_master += "\"ShipDtls\":{" + Environment.NewLine;
            obj_Str_master += "\"Gstin\":\"29AWGPV7107B1Z1\"," + Environment.NewLine;
            obj_Str_master += "\"LglNm\":\"CBE company pvt ltd\"," + Environment.NewLine;
            obj_Str_master += "\"TrdNm\":\"kuvempu layout\"," + Environment.NewLine;
            obj_Str_master += "\"Addr1\":\"7th block, kuvempu layout\"," + Environment.NewLine;
            obj_Str_master += "\"Addr2\":\"kuvempu layout\"," + Environment.NewLine;
            obj_Str_master += "\"Loc\":\"Banagalore\"," + Environment.NewLine;
            obj_Str_master += "\"Pin\": 562160," + Environment.NewLine;
            obj_Str_master += "\"Stcd\":\"29\"" + Environment.NewLine;
            obj_Str_master += "}," + Environment.NewLine;
            // ItemList holds a single item object. The text that closes it also leads into the
            // value details.
            obj_Str_master += "\"ItemList\":[";

            string obj_items = "{" + Environment.NewLine;
            obj_items += "\"SlNo\":\"1\"," + Environment.NewLine;
            obj_items += "\"PrdDesc\":\"Rice\"," + Environment.NewLine;
            obj_items += "\"IsServc\":\"N\"," + Environment.NewLine;
            obj_items += "\"HsnCd\":\"1001\"," + Environment.NewLine;
            obj_items += "\"Barcde\":\"123456\"," + Environment.NewLine;
            obj_items += "\"Qty\":100.345," + Environment.NewLine;
            obj_items += "\"FreeQty\":10," + Environment.NewLine;
            obj_items += "\"Unit\":\"BAG\"," + Environment.NewLine;
            obj_items += "\"UnitPrice\":99.545," + Environment.NewLine;
            obj_items += "\"TotAmt\":9988.84," + Environment.NewLine;
            obj_items += "\"Discount\":10," + Environment.NewLine;
            obj_items += "\"PreTaxVal\":1," + Environment.NewLine;
            obj_items += "\"AssAmt\":9978.84," + Environment.NewLine;
            obj_items += "\"GstRt\":12.0," + Environment.NewLine;
            obj_items += "\"IgstAmt\":1197.46," + Environment.NewLine;
            obj_items += "\"CgstAmt\":0," + Environment.NewLine;
            obj_items += "\"SgstAmt\":0," + Environment.NewLine;
            obj_items += "\"CesRt\":5," + Environment.NewLine;
            obj_items += "\"CesAmt\":498.94," + Environment.NewLine;
            obj_items += "\"CesNonAdvlAmt\":10," + Environment.NewLine;
            obj_items += "\"StateCesRt\":12," + Environment.NewLine;
            obj_items += "\"StateCesAmt\":1197.46," + Environment.NewLine;
            obj_items += "\"StateCesNonAdvlAmt\":5," + Environment.NewLine;
            obj_items += "\"OthChrg\":10," + Environment.NewLine;
            obj_items += "\"TotItemVal\":12897.7," + Environment.NewLine;
            obj_items += "\"OrdLineRef\":\"3256\"," + Environment.NewLine;
            obj_items += "\"OrgCntry\":\"AG\"," + Environment.NewLine;
            obj_items += "\"PrdSlNo\":\"12345\"," + Environment.NewLine;
            obj_items += "\"BchDtls\":{" + Environment.NewLine;
            obj_items += "\"Nm\":\"123456\"," + Environment.NewLine;
            obj_items += "\"Expdt\":\"01/08/2020\"," + Environment.NewLine;
            obj_items += "\"wrDt\":\"01/09/2020\"" + Environment.NewLine;
            obj_items += "}," + Environment.NewLine;
            obj_items += "\"AttribDtls\":[" + Environment.NewLine;
            obj_items += "{" + Environment.NewLine;
            obj_items += "\"Nm\":\"Rice\"," + Environment.NewLine;
            obj_items += "\"val\":\"10000\"" + Environment.NewLine;
            // Closes, in order, the AttribDtls entry, the AttribDtls array, the item and ItemList.
            // The trailing comma leads into ValDtls.
            obj_items += "} ] } ]," + Environment.NewLine;
            obj_items += "\"ValDtls\":{" + Environment.NewLine;
            obj_items += "\"AssVal\":9978.84," + Environment.NewLine;
            obj_items += "\"CgstVal\":0," + Environment.NewLine;
            obj_items += "\"SgstVal\":0," + Environment.NewLine;
            obj_items += "\"IgstVal\":1197.46," + Environment.NewLine;
            obj_items += "\"CesVal\":508.94," + Environment.NewLine;
            obj_items += "\"StCesVal\":1202.46," + Environment.NewLine;
            obj_items += "\"Discount\":10," + Environment.NewLine;
            obj_items += "\"OthChrg\":20," + Environment.NewLine;
            obj_items += "\"RndOffAmt\":0.3," + Environment.NewLine;
            obj_items += "\"TotInvVal\":12908," + Environment.NewLine;
            obj_items += "\"TotInvValFc\":12897.7" + Environment.NewLine;
            obj_items += "}," + Environment.NewLine;
            // PayDtls, RefDtls, ExpDtls and EwbDtls are all filled objects here, each with fixed
            // sample values.
            obj_items += "\"PayDtls\":{" + Environment.NewLine;
            obj_items += "\"Nm\":\"ABCDE\"," + Environment.NewLine;
            obj_items += "\"Accdet\":\"5697389713210\"," + Environment.NewLine;
            obj_items += "\"Mode\":\"Cash\"," + Environment.NewLine;
            obj_items += "\"Fininsbr\":\"SBIN11000\"," + Environment.NewLine;
            obj_items += "\"Payterm\":\"100\"," + Environment.NewLine;
            obj_items += "\"Payinstr\":\"Gift\"," + Environment.NewLine;
            obj_items += "\"Crtrn\":\"test\"," + Environment.NewLine;
            obj_items += "\"Dirdr\":\"test\"," + Environment.NewLine;
            obj_items += "\"Crday\":100," + Environment.NewLine;
            obj_items += "\"Paidamt\":10000," + Environment.NewLine;
            obj_items += "\"Paymtdue\":5000" + Environment.NewLine;
            obj_items += "}," + Environment.NewLine;
            obj_items += "\"RefDtls\":{" + Environment.NewLine;
            obj_items += "\"InvRm\":\"TEST\"," + Environment.NewLine;
            obj_items += "\"DocPerdDtls\":{" + Environment.NewLine;
            obj_items += "\"InvStDt\":\"01/08/2020\"," + Environment.NewLine;
            obj_items += "\"InvEndDt\":\"01/09/2020\"" + Environment.NewLine;
            obj_items += "}," + Environment.NewLine;
            obj_items += "\"PrecDocDtls\":[{" + Environment.NewLine;
            obj_items += "\"InvNo\":\"DOC/002\"," + Environment.NewLine;
            obj_items += "\"InvDt\":\"01/08/2020\"," + Environment.NewLine;
            obj_items += "\"OthRefNo\":\"123456\"" + Environment.NewLine;
            obj_items += "}]," + Environment.NewLine;
            obj_items += "\"ContrDtls\":[{" + Environment.NewLine;
            obj_items += "\"RecAdvRefr\":\"DOC/003\"," + Environment.NewLine;
            obj_items += "\"RecAdvDt\":\"01/08/2020\"," + Environment.NewLine;
            obj_items += "\"Tendrefr\":\"Abc001\"," + Environment.NewLine;
            obj_items += "\"Contrrefr\":\"Co123\"," + Environment.NewLine;
            obj_items += "\"Extrefr\":\"Yo456\"," + Environment.NewLine;
            obj_items += "\"Projrefr\":\"Doc-456\"," + Environment.NewLine;
            obj_items += "\"Porefr\":\"DOC-789\"," + Environment.NewLine;
            obj_items += "\"PoRefDt\":\"01/08/2020\"" + Environment.NewLine;
            // Closes the ContrDtls entry, its array and the RefDtls object that also holds
            // DocPerdDtls and PrecDocDtls.
            obj_items += "}]}," + Environment.NewLine;
            obj_items += "\"AddlDocDtls\":[{" + Environment.NewLine;
            obj_items += "\"Url\":\"https://einv-apisandbox.nic.in\"," + Environment.NewLine;
            obj_items += "\"Docs\":\"Test Doc\"," + Environment.NewLine;
            obj_items += "\"Info\":\"Document Test\"" + Environment.NewLine;
            obj_items += "}]," + Environment.NewLine;
            obj_items += "\"ExpDtls\":{" + Environment.NewLine;
            obj_items += "\"ShipBNo\":\"A-248\"," + Environment.NewLine;
            obj_items += "\"ShipBDt\":\"01/08/2020\"," + Environment.NewLine;
            obj_items += "\"Port\":\"INABG1\"," + Environment.NewLine;
            obj_items += "\"RefClm\":\"N\"," + Environment.NewLine;
            obj_items += "\"ForCur\":\"AED\"," + Environment.NewLine;
            obj_items += "\"CntCode\":\"AE\"" + Environment.NewLine;
            obj_items += "}," + Environment.NewLine;
            obj_items += "\"EwbDtls\":{" + Environment.NewLine;
            obj_items += "\"TransId\":\"12AWGPV7107B1Z1\"," + Environment.NewLine;
            obj_items += "\"TransName\":\"XYZ EXPORTS\"," + Environment.NewLine;
            obj_items += "\"Distance\":100," + Environment.NewLine;
            obj_items += "\"TransDocNo\":\"DOC01\"," + Environment.NewLine;
            obj_items += "\"TransDocDt\":\"18/08/2020\"," + Environment.NewLine;
            obj_items += "\"VehNo\":\"ka123456\"," + Environment.NewLine;
            obj_items += "\"VehType\":\"R\"," + Environment.NewLine;
            obj_items += "\"TransMode\":\"1\"" + Environment.NewLine;
            // The first brace closes EwbDtls, the last field, and the second closes the root
            // object opened at the top of the method.
            obj_items += "}" + Environment.NewLine;
            obj_items += "}" + Environment.NewLine;
            return obj_Str_master + obj_items;
        }
        /// <summary>
        /// Builds the e-way bill cancel body for the given number, inserted as a JSON string
        /// without escaping, with a fixed remark at the end. An empty EwayNo still produces a body,
        /// with "ewbNo":"". button8 and button9 pass the text of textBox1.
        /// </summary>
        public string get_data_master_Cancel(string EwayNo)
        {

            string obj_docmaster = "{" + Environment.NewLine;
            // The cancel reason code is fixed at 2 in this request.
            obj_docmaster += "\"ewbNo\":\"" + EwayNo + "\"," + Environment.NewLine;
            obj_docmaster += "\"cancelRsnCode\":2," + Environment.NewLine;
            obj_docmaster += "\"cancelRmrk\":\"Cancelled the order\"" + Environment.NewLine;
            obj_docmaster += "}" + Environment.NewLine;

            return obj_docmaster;
        }
        /// <summary>
        /// Test-page e-way bill cancel, tagged "CANCEL". It sends the cancel body for the number in
        /// textBox1 together with the Program.oGlobal credentials, the token and the bill number.
        /// It has no try/catch.
        /// </summary>
        private void button8_Click(object sender, EventArgs e)
        {
            string var_DocObject = get_data_master_Cancel(textBox1.Text.ToString());

            // invoiceno carries the bill number box, even though the cancel body itself names only
            // the e-way bill number.
            string param1 = "json1=" + var_DocObject + "&aspid=" + Program.oGlobal.TaxproaspId + "&asppassword=" + Program.oGlobal.Taxproasppassword + "&gstno=" + Program.oGlobal.GSTNo + "&gstid=" + Program.oGlobal.GSTId + "&gstpassword=" + Program.oGlobal.GSTPassword + "&token=" + txtToken.Text.ToString() + "&invoiceno=" + txtBillno.Text.ToString();
            string var_Url = Program.oGlobal.WebURLWay + "ewaybillcancelapitest.php";
            string var_Result = Program.ObjInvoiceDL.webPostMethod(param1, var_Url, "CANCEL", "");
            txtResult.Text = var_Result.ToString();
        }
        /// <summary>
        /// Live counterpart of button8. The parameters are built the same way, and only the page
        /// posted to differs.
        /// </summary>
        private void button9_Click(object sender, EventArgs e)
        {

            string var_DocObject = get_data_master_Cancel(textBox1.Text.ToString());

            string param1 = "json1=" + var_DocObject + "&aspid=" + Program.oGlobal.TaxproaspId + "&asppassword=" + Program.oGlobal.Taxproasppassword + "&gstno=" + Program.oGlobal.GSTNo + "&gstid=" + Program.oGlobal.GSTId + "&gstpassword=" + Program.oGlobal.GSTPassword + "&token=" + txtToken.Text.ToString() + "&invoiceno=" + txtBillno.Text.ToString();
            string var_Url = Program.oGlobal.WebURLWay + "ewaybillapicancel1.php";
            string var_Result = Program.ObjInvoiceDL.webPostMethod(param1, var_Url, "CANCEL", "");
            txtResult.Text = var_Result.ToString();
        }
        /// <summary>
        /// Reads a distance from text pasted into textBox2, but acts only when the text contains
        /// the sentence "Distance between these two pincodes is". It keeps the text from the first
        /// "Distance" up to the next comma, takes the last four characters, trims them and shows
        /// the result. Example: "Distance between these two pincodes is 870, ..." yields " 870",
        /// trimmed to "870". The handler has no try/catch, so text with no comma after "Distance"
        /// raises the Substring exception out of it.
        /// </summary>
        private void button10_Click(object sender, EventArgs e)
        {
            string obj_Str_result = textBox2.Text.ToString();
            int chkvl;
            bool test1 = int.TryParse(obj_Str_result, out chkvl);
            if (obj_Str_result.Contains("Distance between these two pincodes is"))
            {
                int pos = obj_Str_result.IndexOf("Distance");
                string gdstrr = obj_Str_result.Substring(pos);
                pos = gdstrr.IndexOf(",");
                gdstrr = gdstrr.Substring(0, pos);
                gdstrr = gdstrr.Substring((gdstrr.Length - 4));
                gdstrr = gdstrr.Trim();
                test1 = int.TryParse(gdstrr.ToString(), out chkvl);
                MessageBox.Show(gdstrr);
            }
        }

        /// <summary>
        /// Live e-invoice generation, with the body chosen as in button7. It posts the
        /// Program.oGlobal ASP and GST credentials, GSTId as user_name and GSTPassword as eInvPwd,
        /// plus the token. The reply is only shown: nothing is parsed, and there is no try/catch.
        /// </summary>
        private void button11_Click(object sender, EventArgs e)
        {
            string var_DocObject = txtjson.Text.ToString();
            if (var_DocObject == "")
            {
                var_DocObject = get_data_master_Invoice_ALl();
            }
            string param1 = "json1=" + var_DocObject + "&aspid=" + Program.oGlobal.TaxproaspId + "&asppassword=" + Program.oGlobal.Taxproasppassword + "&gstno=" + Program.oGlobal.GSTNo + "&user_name=" + Program.oGlobal.GSTId + "&eInvPwd=" + Program.oGlobal.GSTPassword + "&token=" + txtToken.Text.ToString();
            string Path = Program.oGlobal.WebURLWay + "einvbillapi1.php";
            string Result = Program.ObjInvoiceDL.webPostMethod(param1, Path, "GENEWAYBILL", "");
            txtResult.Text = Result.ToString();

        }

        /// <summary>
        /// Test-page e-invoice cancel, tagged "CANCELEBILL". With txtjson empty, the body is a
        /// fixed cancel request for one IRN with reason "1" and remark "Wrong entry"; otherwise the
        /// box's text is sent as it stands. Only json1 and the token are posted.
        /// </summary>
        private void button12_Click(object sender, EventArgs e)
        {
            string var_DocObject = txtjson.Text.ToString();
            if (var_DocObject == "")
            {
                var_DocObject = "{" + Environment.NewLine;
                var_DocObject += "\"Irn\":\"a5c12dca80e743321740b001fd70953e8738d109865d28ba4013750f2046f229\"," + Environment.NewLine;
                var_DocObject += "\"CnlRsn\":\"1\"," + Environment.NewLine;
                var_DocObject += "\"CnlRem\":\"Wrong entry\"" + Environment.NewLine;
                var_DocObject += "}" + Environment.NewLine;
            }
            string param1 = "json1=" + var_DocObject + "&token=" + txtToken.Text.ToString();
            string Path = Program.oGlobal.WebURLWay + "einvcanceltest.php";
            string Result = Program.ObjInvoiceDL.webPostMethod(param1, Path, "CANCELEBILL", "");
            txtResult.Text = Result.ToString();

        }

        /// <summary>
        /// Live e-invoice cancel, with the body chosen as in button12. It is posted to
        /// einvcancel.php with the Program.oGlobal ASP and GST credentials as well as the token. It
        /// has no try/catch.
        /// </summary>
        private void button13_Click(object sender, EventArgs e)
        {
            string var_DocObject = txtjson.Text.ToString();
            if (var_DocObject == "")
            {
                var_DocObject = "{" + Environment.NewLine;
                var_DocObject += "\"Irn\":\"a5c12dca80e743321740b001fd70953e8738d109865d28ba4013750f2046f229\"," + Environment.NewLine;
                // The fallback body carries the same cancel reason and remark as button12.
                var_DocObject += "\"CnlRsn\":\"1\"," + Environment.NewLine;
                var_DocObject += "\"CnlRem\":\"Wrong entry\"" + Environment.NewLine;
                var_DocObject += "}" + Environment.NewLine;
            }
            string param1 = "json1=" + var_DocObject + "&aspid=" + Program.oGlobal.TaxproaspId + "&asppassword=" + Program.oGlobal.Taxproasppassword + "&gstno=" + Program.oGlobal.GSTNo + "&user_name=" + Program.oGlobal.GSTId + "&eInvPwd=" + Program.oGlobal.GSTPassword + "&token=" + txtToken.Text.ToString();
            string Path = Program.oGlobal.WebURLWay + "einvcancel.php";
            string Result = Program.ObjInvoiceDL.webPostMethod(param1, Path, "GENEWAYBILL", "");
            txtResult.Text = Result.ToString();
        }

        /// <summary>
        /// Connection shared by Print_EwayBill_Einvoice and button15. Each reassigns it from
        /// Program.MyCmp2.ConnectForReader(0) before using it.
        /// </summary>
        MySqlConnection cn;
        /// <summary>
        /// Works on an e-invoice reply pasted into txtjson. When the reply contains "Irn", it cuts
        /// out the IRN, acknowledgement number and date, and the QR image text. It then decodes
        /// that image from Base64, writes it to a PNG file, stores it in rpt_qr_images and opens
        /// the rptqrcode.rpt report. Two reply shapes are read: one carrying the ErrorCode "2150"
        /// marker, with plain quotes, and one whose offsets fit a backslash before every quote.
        /// Text without "Irn" does nothing. Any exception, including bad Base64 or a failed insert,
        /// is shown by the catch.
        /// </summary>
        public void Print_EwayBill_Einvoice()
        {
            try
            {
                cn = Program.MyCmp2.ConnectForReader(0);
                string obj_Str_master = txtjson.Text.ToString();
                if (obj_Str_master.ToString().Contains("Irn"))
                {
                    string AckNoStr = "";
                    string AckDtStr = "";
                    string SQRCode = "";
                    string Irnstr = "";
                    string gdstrr = "";
                    int pos;
                    // In this shape the IRN is everything from six past "Irn" (three letters plus
                    // quote, colon, quote) to seven characters before the end, so it must be the
                    // reply's last field. AckNo is read as an unquoted number up to the next
                    // comma. AckDt is read from past its opening quote to one before the comma,
                    // dropping the closing quote. No QR text is read here, so SQRCode stays empty.
                    if (obj_Str_master.Contains("\"ErrorCode\":\"2150\""))
                    {
                        pos = obj_Str_master.IndexOf("Irn");
                        gdstrr = obj_Str_master.Substring(pos + 6);
                        Irnstr = gdstrr.Substring(0, gdstrr.Length - 7);

                        pos = obj_Str_master.IndexOf("AckNo");
                        gdstrr = obj_Str_master.Substring(pos + 7);
                        pos = gdstrr.IndexOf(",");
                        AckNoStr = gdstrr.Substring(0, pos);

                        pos = obj_Str_master.IndexOf("AckDt");
                        gdstrr = obj_Str_master.Substring(pos + 8);
                        pos = gdstrr.IndexOf(",");
                        AckDtStr = gdstrr.Substring(0, pos - 1);
                    }
                    else
                    {
                        // These offsets fit quotes that each carry a backslash. For
                        // Irn\":\"ABC\",... the value starts 8 past the I, and the two characters
                        // before the comma, a backslash and a quote, are dropped. AckNo and AckDt
                        // add 10 (five letters plus five), and QrCodeImage adds 16 (eleven letters
                        // plus five).
                        pos = obj_Str_master.IndexOf("Irn");
                        gdstrr = obj_Str_master.Substring(pos + 8);
                        pos = gdstrr.IndexOf(",");
                        Irnstr = gdstrr.Substring(0, pos - 2);

                        pos = obj_Str_master.IndexOf("AckNo");
                        gdstrr = obj_Str_master.Substring(pos + 10);
                        pos = gdstrr.IndexOf(",");
                        AckNoStr = gdstrr.Substring(0, pos - 2);

                        pos = obj_Str_master.IndexOf("AckDt");
                        gdstrr = obj_Str_master.Substring(pos + 10);
                        pos = gdstrr.IndexOf(",");
                        AckDtStr = gdstrr.Substring(0, pos - 2);

                        if (obj_Str_master.Contains("QrCodeImage"))
                        {
                            pos = obj_Str_master.IndexOf("QrCodeImage");
                            gdstrr = obj_Str_master.Substring(pos + 16);
                            pos = gdstrr.IndexOf(",");
                            SQRCode = gdstrr.Substring(0, pos - 2);
                        }
                    }
                    // An empty SQRCode, as left by the 2150 shape or by a reply without
                    // QrCodeImage, decodes to an empty array. In that case an empty file and empty
                    // blobs are written.
                    byte[] buffer = Convert.FromBase64String(SQRCode);
                    File.WriteAllBytes("D:\\Code\\QRCode.png", buffer);
                    // The VALUES list names no columns, so it depends on rpt_qr_images having
                    // exactly these five columns in this order. ItemId is 1 on every call, and the
                    // same bytes go into both the Image and QRCode columns.
                    string strQuery = "INSERT INTO  rpt_qr_images VALUES (@ItemId,@MacId,@ImagePath,@Image,@QRCode)";
                    MySqlCommand cmd9 = new MySqlCommand(strQuery, cn);
                    cmd9.Parameters.Add("@ItemId", MySqlDbType.Decimal);
                    cmd9.Parameters.Add("@MacId", MySqlDbType.Decimal);
                    cmd9.Parameters.Add("@ImagePath", MySqlDbType.String);
                    cmd9.Parameters.Add("@Image", MySqlDbType.MediumBlob);
                    cmd9.Parameters.Add("@QRCode", MySqlDbType.MediumBlob);
                    cmd9.Parameters["@ItemId"].Value = 1;
                    cmd9.Parameters["@Image"].Value = buffer;
                    cmd9.Parameters["@QRCode"].Value = buffer;
                    cmd9.ExecuteNonQuery();

                    // The viewer gets the report name, the report folder from
                    // Program.oGlobal.RptPath and an empty parameter list. Show opens it as a
                    // modeless window.
                    string strReportName = "rptqrcode.rpt";
                    rptViewer ofrmReportViewer = new rptViewer();
                    List<AmisysItem> lstReportParameters = new List<AmisysItem>();


                    ofrmReportViewer.ReportName = strReportName;
                    ofrmReportViewer.ReportPath = Program.oGlobal.RptPath;
                    ofrmReportViewer.ParameterList = lstReportParameters;
                    ofrmReportViewer.Show();
                }
            }
            catch (Exception err)
            {
                MessageBox.Show(err.Message);
            }
        }

        /// <summary>
        /// First of the two buttons captioned "Print QR". It only runs Print_EwayBill_Einvoice.
        /// </summary>
        private void button14_Click(object sender, EventArgs e)
        {
            Print_EwayBill_Einvoice();
        }

        /// <summary>
        /// Despite its "Print QR" caption, this handler logs an e-invoice reply pasted into
        /// txtjson. Some replies become a server_error record in lsterrors: those with a zero
        /// status and no ErrorCode "2150" marker, and any other reply without "Irn". Otherwise it
        /// cuts out the IRN, acknowledgement number and date and the QR text as
        /// Print_EwayBill_Einvoice does, and builds an invoice_master update command. In every case
        /// one server_manager record holding the whole reply and a status is built and passed to
        /// save_manager_new.
        /// </summary>
        private void button15_Click(object sender, EventArgs e)
        {
            List<ABM6_Account.Defination.server_error> lsterrors = new List<ABM6_Account.Defination.server_error>();
            List<ABM6_Account.Defination.server_manager> lstmanager = new List<ABM6_Account.Defination.server_manager>();
            string obj_Str_master = txtjson.Text.ToString();
            // Three spellings of the status key count as zero: status_cd, Status_cd and Status,
            // each with the quoted value "0". A reply that also carries ErrorCode "2150" skips
            // this branch even when its status is zero.
            if ((obj_Str_master.Contains("\"status_cd\":\"0\"") || obj_Str_master.Contains("\"Status_cd\":\"0\"") || obj_Str_master.Contains("\"Status\":\"0\"")) && (!obj_Str_master.Contains("\"ErrorCode\":\"2150\"")))
            {
                ABM6_Account.Defination.server_error objerror = new ABM6_Account.Defination.server_error();
                objerror.fromgstno__e_fromgstno = "";
                objerror.fromname__e_fromname = "";
                objerror.togstno__e_togstno = "";
                objerror.toname__e_toname = "";
                objerror.billno__e_billno = "";
                objerror.billdate__e_billdate = System.DateTime.Now;
                objerror.entrydate__e_entrydate = System.DateTime.Now;
                objerror.apierror__e_apierror = obj_Str_master.ToString();
                objerror.error__e_error = "";
                objerror.type__e_type = "GENINVRBILL";
                lsterrors.Add(objerror);
            }
            else
            {
                if (obj_Str_master.ToString().Contains("Irn"))
                {
                    string Irnstr = "";
                    string AckNoStr = "";
                    string AckDtStr = "";
                    string SignedQRCodeStr = "";
                    string gdstrr = "";
                    int pos;
                    // Same two reply shapes and offsets as in Print_EwayBill_Einvoice. The 2150
                    // shape never sets SignedQRCodeStr.
                    if (obj_Str_master.Contains("\"ErrorCode\":\"2150\""))
                    {
                        pos = obj_Str_master.IndexOf("Irn");
                        gdstrr = obj_Str_master.Substring(pos + 6);
                        Irnstr = gdstrr.Substring(0, gdstrr.Length - 7);

                        pos = obj_Str_master.IndexOf("AckNo");
                        gdstrr = obj_Str_master.Substring(pos + 7);
                        pos = gdstrr.IndexOf(",");
                        AckNoStr = gdstrr.Substring(0, pos);

                        pos = obj_Str_master.IndexOf("AckDt");
                        gdstrr = obj_Str_master.Substring(pos + 8);
                        pos = gdstrr.IndexOf(",");
                        AckDtStr = gdstrr.Substring(0, pos - 1);
                    }
                    else
                    {
                        pos = obj_Str_master.IndexOf("Irn");
                        gdstrr = obj_Str_master.Substring(pos + 8);
                        pos = gdstrr.IndexOf(",");
                        Irnstr = gdstrr.Substring(0, pos - 2);

                        pos = obj_Str_master.IndexOf("AckNo");
                        gdstrr = obj_Str_master.Substring(pos + 10);
                        pos = gdstrr.IndexOf(",");
                        AckNoStr = gdstrr.Substring(0, pos - 2);

                        pos = obj_Str_master.IndexOf("AckDt");
                        gdstrr = obj_Str_master.Substring(pos + 10);
                        pos = gdstrr.IndexOf(",");
                        AckDtStr = gdstrr.Substring(0, pos - 2);

                        if (obj_Str_master.Contains("QrCodeImage"))
                        {
                            pos = obj_Str_master.IndexOf("QrCodeImage");
                            gdstrr = obj_Str_master.Substring(pos + 16);
                            pos = gdstrr.IndexOf(",");
                            SignedQRCodeStr = gdstrr.Substring(0, pos - 2);
                        }
                    }
                    // Convert.ToDateTime parses with the current culture, so the acknowledgement
                    // date text must be in a form that culture accepts. A FormatException here is
                    // not caught in this handler.
                    DateTime AckDt = Convert.ToDateTime(AckDtStr);
                    cn = Program.MyCmp2.ConnectForReader(0);
                    string strQuery = "";
                    // convert value to byte array  
                    byte[] bytepicture = Convert.FromBase64String(SignedQRCodeStr);

                    // The QR column is part of the statement only when a QR string was found. For
                    // the 2150 shape the shorter statement is always chosen.
                    if (SignedQRCodeStr != "")
                    {
                        strQuery = "Update invoice_master set  IM_EInvoiceIRN = @EInvoiceIRN,IM_QrCode=@QrCode,IM_EInvoiceAckDate =@IM_EInvoiceAckDate ,IM_EInvoiceAckNo =@EInvoiceAckNo where IM_Id = @InvoiceId";
                    }
                    else
                    {
                        strQuery = "Update invoice_master set  IM_EInvoiceIRN = @EInvoiceIRN,IM_EInvoiceAckDate =@IM_EInvoiceAckDate ,IM_EInvoiceAckNo =@EInvoiceAckNo where IM_Id = @InvoiceId";
                    }
                    MySqlCommand cmd3 = new MySqlCommand(strQuery, cn);
                    cmd3.Parameters.AddWithValue("@EInvoiceIRN", Irnstr);
                    cmd3.Parameters.AddWithValue("@EInvoiceAckNo", AckNoStr);
                    cmd3.Parameters.AddWithValue("@IM_EInvoiceAckDate", AckDt);
                    if (SignedQRCodeStr != "")
                    {
                        cmd3.Parameters.AddWithValue("@QrCode", bytepicture);
                    }
                    cmd3.Parameters.AddWithValue("@InvoiceId", 0);
                }
                else
                {
                    ABM6_Account.Defination.server_error objerror = new ABM6_Account.Defination.server_error();
                    objerror.fromgstno__e_fromgstno = "";
                    objerror.fromname__e_fromname = "";
                    objerror.togstno__e_togstno = "";
                    objerror.toname__e_toname = "";
                    objerror.billno__e_billno = "";
                    objerror.billdate__e_billdate = System.DateTime.Now;
                    objerror.entrydate__e_entrydate = System.DateTime.Now;
                    objerror.apierror__e_apierror = obj_Str_master.ToString();
                    objerror.error__e_error = "";
                    objerror.type__e_type = "GENINVRBILL";
                    lsterrors.Add(objerror);
                }
            }

            // The manager record is built for every reply, whichever branch ran above. Its bill,
            // customer and pincode fields are blank, and billamt and distance are set to 1.
            ABM6_Account.Defination.server_manager objmanager = new ABM6_Account.Defination.server_manager();
            objmanager.type__e_type = "GENINVRBILL";
            objmanager.entrydate__e_entrydate = System.DateTime.Now;
            objmanager.apiresponse__e_apiresponse = obj_Str_master;
            objmanager.fromgstno__e_fromgstno = "";
            objmanager.fromname__e_fromname = "";
            // Any of the three zero-status spellings gives status "0", and everything else gives
            // "1". Unlike the branch above, the 2150 marker plays no part here.
            if (obj_Str_master.Contains("\"status_cd\":\"0\""))
            {
                objmanager.status__e_status = "0";
            }
            else if (obj_Str_master.Contains("\"Status_cd\":\"0\""))
            {
                objmanager.status__e_status = "0";
            }
            else if (obj_Str_master.Contains("\"Status\":\"0\""))
            {
                objmanager.status__e_status = "0";
            }
            else
            {
                objmanager.status__e_status = "1";
            }
            objmanager.action__e_action = "Generate EInvoiceR Bill";
            objmanager.clientcode__e_clientcode = Program.oGlobal.RegCode;
            objmanager.clientid__e_clientid = Program.oGlobal.RegId;
            objmanager.clientname__e_clientname = Program.oGlobal.RegName;
            objmanager.custgstno__e_custgstno = "";
            objmanager.custname__e_custname = "";
            objmanager.billno__e_billno = "";
            objmanager.billdate__e_billdate = System.DateTime.Now;
            objmanager.billamt__e_billamt = 1;
            objmanager.frompincode__e_frompincode = "";
            objmanager.topincode__e_topincode = "";
            objmanager.distance__e_distance = 1;
            lstmanager.Add(objmanager);
            // Both branches call save_manager_new, and lstmanager always holds the one record
            // added above. The record is therefore saved whether or not the reply contains one of
            // these four strings.
            if (obj_Str_master.Contains("GSP752") || obj_Str_master.Contains("GSP100") || obj_Str_master.Contains("GSP101") || obj_Str_master.Contains("GSP102"))
            {
                if (lstmanager.Count > 0)
                {
                    save_manager_new(lstmanager);
                }
            }
            else if (lstmanager.Count > 0)
            {
                save_manager_new(lstmanager);
            }
        }
        /// <summary>
        /// Inserts each server_manager record as one row of ewayaapi_manager, one command per
        /// record, on the connection from Program.MyCmp2.LocalConnectForReader. Dates are passed as
        /// text formatted yyyy-MM-dd HH:mm:ss. An exception on any row stops the loop and shows its
        /// message. The loop runs outside any transaction, so rows inserted before the failure are
        /// not undone.
        /// </summary>
        public void save_manager_new(List<ABM6_Account.Defination.server_manager> objlstmanager)
        {
            try
            {
                MySqlConnection cnn = Program.MyCmp2.LocalConnectForReader();
                for (int i = 0; i < objlstmanager.Count; i++)
                {
                    ABM6_Account.Defination.server_manager objServerManager = objlstmanager[i];
                    string strQuery = "INSERT INTO ewayaapi_manager (e_type  ,  e_entrydate  ,  e_fromgstno  ,  e_fromname  ,  e_status  ,  e_apiresponse  ,  e_clientname  ,  e_clientcode  ,  e_action  ,  e_billno  ,  e_billdate  ,  e_custgstno  ,  e_custname  ,  e_frompincode  ,  e_topincode  ,  e_distance,e_billamt  ) VALUES ";
                    strQuery += "(@type,@entrydate,@fromgstno,@fromname,@status,'',@clientname,@clientcode,@action,@billno,@billdate,@custgstno,@custname,@frompincode,@topincode,@distance,@billamt );";

                    MySqlCommand cmd = new MySqlCommand(strQuery, cnn);
                    cmd.Parameters.AddWithValue("@type", objServerManager.type__e_type);
                    // The entry and bill dates are formatted here rather than passed as DateTime
                    // values, so the parameter carries the text form.
                    cmd.Parameters.AddWithValue("@entrydate", objServerManager.entrydate__e_entrydate.ToString("yyyy-MM-dd HH:mm:ss"));
                    cmd.Parameters.AddWithValue("@fromgstno", objServerManager.fromgstno__e_fromgstno);
                    cmd.Parameters.AddWithValue("@fromname", objServerManager.fromname__e_fromname);
                    cmd.Parameters.AddWithValue("@status", objServerManager.status__e_status);
                    cmd.Parameters.AddWithValue("@clientname", objServerManager.clientname__e_clientname);
                    cmd.Parameters.AddWithValue("@clientcode", objServerManager.clientcode__e_clientcode);
                    cmd.Parameters.AddWithValue("@action", objServerManager.action__e_action);
                    cmd.Parameters.AddWithValue("@billno", objServerManager.billno__e_billno);
                    cmd.Parameters.AddWithValue("@billdate", objServerManager.billdate__e_billdate.ToString("yyyy-MM-dd HH:mm:ss"));
                    cmd.Parameters.AddWithValue("@custgstno", objServerManager.custgstno__e_custgstno);
                    cmd.Parameters.AddWithValue("@custname", objServerManager.custname__e_custname);
                    cmd.Parameters.AddWithValue("@frompincode", objServerManager.frompincode__e_frompincode);
                    cmd.Parameters.AddWithValue("@topincode", objServerManager.topincode__e_topincode);
                    cmd.Parameters.AddWithValue("@distance", objServerManager.distance__e_distance);
                    cmd.Parameters.AddWithValue("@billamt", objServerManager.billamt__e_billamt);
                    cmd.ExecuteNonQuery();
                }
            }
            catch (Exception err)
            {
                MessageBox.Show(err.Message);
            }
        }

        private void button16_Click(object sender, EventArgs e)
        {
        }
    }

}
