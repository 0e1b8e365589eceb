using System;
using System.Drawing;
using System.Windows.Forms;



namespace ABM_6.MDI
{
	public partial class frmPatchHistory1617 : Form
	{
		private void InitializeComponentPart3()
		{
			this.btnPatch236.Text = "6.2_236";
			this.btnPatch236.UseVisualStyleBackColor = true;
			this.btnPatch236.Click += new System.EventHandler(this.btnPatch236_Click);
			// 
			// btnPatch235
			// 
			this.btnPatch235.Font = new System.Drawing.Font("Arial", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.btnPatch235.Location = new System.Drawing.Point(537, 404);
			this.btnPatch235.Name = "btnPatch235";
			this.btnPatch235.Size = new System.Drawing.Size(59, 26);
			this.btnPatch235.TabIndex = 236;
			this.btnPatch235.Text = "6.2_235";
			this.btnPatch235.UseVisualStyleBackColor = true;
			this.btnPatch235.Click += new System.EventHandler(this.btnPatch235_Click);
			// 
			// btnPatch234
			// 
			this.btnPatch234.Font = new System.Drawing.Font("Arial", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.btnPatch234.Location = new System.Drawing.Point(478, 404);
			this.btnPatch234.Name = "btnPatch234";
			this.btnPatch234.Size = new System.Drawing.Size(59, 26);
			this.btnPatch234.TabIndex = 235;
			this.btnPatch234.Text = "6.2_234";
			this.btnPatch234.UseVisualStyleBackColor = true;
			this.btnPatch234.Click += new System.EventHandler(this.btnPatch234_Click);
			// 
			// btnPatch233
			// 
			this.btnPatch233.Font = new System.Drawing.Font("Arial", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.btnPatch233.Location = new System.Drawing.Point(419, 404);
			this.btnPatch233.Name = "btnPatch233";
			this.btnPatch233.Size = new System.Drawing.Size(59, 26);
			this.btnPatch233.TabIndex = 234;
			this.btnPatch233.Text = "6.2_233";
			this.btnPatch233.UseVisualStyleBackColor = true;
			this.btnPatch233.Click += new System.EventHandler(this.btnPatch233_Click);
			// 
			// btnPatch232
			// 
			this.btnPatch232.Font = new System.Drawing.Font("Arial", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.btnPatch232.Location = new System.Drawing.Point(360, 404);
			this.btnPatch232.Name = "btnPatch232";
			this.btnPatch232.Size = new System.Drawing.Size(59, 26);
			this.btnPatch232.TabIndex = 233;
			this.btnPatch232.Text = "6.2_232";
			this.btnPatch232.UseVisualStyleBackColor = true;
			this.btnPatch232.Click += new System.EventHandler(this.btnPatch232_Click);
			// 
			// btnPatch231
			// 
			this.btnPatch231.Font = new System.Drawing.Font("Arial", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.btnPatch231.Location = new System.Drawing.Point(301, 404);
			this.btnPatch231.Name = "btnPatch231";
			this.btnPatch231.Size = new System.Drawing.Size(59, 26);
			this.btnPatch231.TabIndex = 232;
			this.btnPatch231.Text = "6.2_231";
			this.btnPatch231.UseVisualStyleBackColor = true;
			this.btnPatch231.Click += new System.EventHandler(this.btnPatch231_Click);
			// 
			// btnPatch230
			// 
			this.btnPatch230.Font = new System.Drawing.Font("Arial", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.btnPatch230.Location = new System.Drawing.Point(242, 404);
			this.btnPatch230.Name = "btnPatch230";
			this.btnPatch230.Size = new System.Drawing.Size(59, 26);
			this.btnPatch230.TabIndex = 231;
			this.btnPatch230.Text = "6.2_230";
			this.btnPatch230.UseVisualStyleBackColor = true;
			this.btnPatch230.Click += new System.EventHandler(this.btnPatch230_Click);
			// 
			// btnPatch229
			// 
			this.btnPatch229.Font = new System.Drawing.Font("Arial", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.btnPatch229.Location = new System.Drawing.Point(183, 404);
			this.btnPatch229.Name = "btnPatch229";
			this.btnPatch229.Size = new System.Drawing.Size(59, 26);
			this.btnPatch229.TabIndex = 230;
			this.btnPatch229.Text = "6.2_229";
			this.btnPatch229.UseVisualStyleBackColor = true;
			this.btnPatch229.Click += new System.EventHandler(this.btnPatch229_Click);
			// 
			// btnPatch228
			// 
			this.btnPatch228.Font = new System.Drawing.Font("Arial", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.btnPatch228.Location = new System.Drawing.Point(124, 404);
			this.btnPatch228.Name = "btnPatch228";
			this.btnPatch228.Size = new System.Drawing.Size(59, 26);
			this.btnPatch228.TabIndex = 229;
			this.btnPatch228.Text = "6.2_228";
			this.btnPatch228.UseVisualStyleBackColor = true;
			this.btnPatch228.Click += new System.EventHandler(this.btnPatch228_Click);
			// 
			// btnPatch227
			// 
			this.btnPatch227.Font = new System.Drawing.Font("Arial", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.btnPatch227.Location = new System.Drawing.Point(65, 404);
			this.btnPatch227.Name = "btnPatch227";
			this.btnPatch227.Size = new System.Drawing.Size(59, 26);
			this.btnPatch227.TabIndex = 228;
			this.btnPatch227.Text = "6.2_227";
			this.btnPatch227.UseVisualStyleBackColor = true;
			this.btnPatch227.Click += new System.EventHandler(this.btnPatch227_Click);
			// 
			// btnPatch226
			// 
			this.btnPatch226.Font = new System.Drawing.Font("Arial", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.btnPatch226.Location = new System.Drawing.Point(6, 404);
			this.btnPatch226.Name = "btnPatch226";
			this.btnPatch226.Size = new System.Drawing.Size(59, 26);
			this.btnPatch226.TabIndex = 227;
			this.btnPatch226.Text = "6.2_226";
			this.btnPatch226.UseVisualStyleBackColor = true;
			this.btnPatch226.Click += new System.EventHandler(this.btnPatch226_Click);
			// 
			// btnPatch225
			// 
			this.btnPatch225.Font = new System.Drawing.Font("Arial", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.btnPatch225.Location = new System.Drawing.Point(832, 378);
			this.btnPatch225.Name = "btnPatch225";
			this.btnPatch225.Size = new System.Drawing.Size(59, 26);
			this.btnPatch225.TabIndex = 226;
			this.btnPatch225.Text = "6.2_225";
			this.btnPatch225.UseVisualStyleBackColor = true;
			this.btnPatch225.Click += new System.EventHandler(this.btnPatch225_Click);
			// 
			// btnPatch224
			// 
			this.btnPatch224.Font = new System.Drawing.Font("Arial", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.btnPatch224.Location = new System.Drawing.Point(773, 378);
			this.btnPatch224.Name = "btnPatch224";
			this.btnPatch224.Size = new System.Drawing.Size(59, 26);
			this.btnPatch224.TabIndex = 225;
			this.btnPatch224.Text = "6.2_224";
			this.btnPatch224.UseVisualStyleBackColor = true;
			this.btnPatch224.Click += new System.EventHandler(this.btnPatch224_Click);
			// 
			// btnPatch223
			// 
			this.btnPatch223.Font = new System.Drawing.Font("Arial", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.btnPatch223.Location = new System.Drawing.Point(714, 378);
			this.btnPatch223.Name = "btnPatch223";
			this.btnPatch223.Size = new System.Drawing.Size(59, 26);
			this.btnPatch223.TabIndex = 224;
			this.btnPatch223.Text = "6.2_223";
			this.btnPatch223.UseVisualStyleBackColor = true;
			this.btnPatch223.Click += new System.EventHandler(this.btnPatch223_Click);
			// 
			// btnPatch222
			// 
			this.btnPatch222.Font = new System.Drawing.Font("Arial", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.btnPatch222.Location = new System.Drawing.Point(655, 378);
			this.btnPatch222.Name = "btnPatch222";
			this.btnPatch222.Size = new System.Drawing.Size(59, 26);
			this.btnPatch222.TabIndex = 223;
			this.btnPatch222.Text = "6.2_222";
			this.btnPatch222.UseVisualStyleBackColor = true;
			this.btnPatch222.Click += new System.EventHandler(this.btnPatch222_Click);
			// 
			// btnPatch221
			// 
			this.btnPatch221.Font = new System.Drawing.Font("Arial", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.btnPatch221.Location = new System.Drawing.Point(596, 378);
			this.btnPatch221.Name = "btnPatch221";
			this.btnPatch221.Size = new System.Drawing.Size(59, 26);
			this.btnPatch221.TabIndex = 222;
			this.btnPatch221.Text = "6.2_221";
			this.btnPatch221.UseVisualStyleBackColor = true;
			this.btnPatch221.Click += new System.EventHandler(this.btnPatch221_Click);
			// 
			// btnPatch220
			// 
			this.btnPatch220.Font = new System.Drawing.Font("Arial", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.btnPatch220.Location = new System.Drawing.Point(537, 378);
			this.btnPatch220.Name = "btnPatch220";
			this.btnPatch220.Size = new System.Drawing.Size(59, 26);
			this.btnPatch220.TabIndex = 221;
			this.btnPatch220.Text = "6.2_220";
			this.btnPatch220.UseVisualStyleBackColor = true;
			this.btnPatch220.Click += new System.EventHandler(this.btnPatch220_Click);
			// 
			// btnPatch219
			// 
			this.btnPatch219.Font = new System.Drawing.Font("Arial", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.btnPatch219.Location = new System.Drawing.Point(478, 378);
			this.btnPatch219.Name = "btnPatch219";
			this.btnPatch219.Size = new System.Drawing.Size(59, 26);
			this.btnPatch219.TabIndex = 220;
			this.btnPatch219.Text = "6.2_219";
			this.btnPatch219.UseVisualStyleBackColor = true;
			this.btnPatch219.Click += new System.EventHandler(this.btnPatch219_Click);
			// 
			// btnPatch218
			// 
			this.btnPatch218.Font = new System.Drawing.Font("Arial", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.btnPatch218.Location = new System.Drawing.Point(419, 378);
			this.btnPatch218.Name = "btnPatch218";
			this.btnPatch218.Size = new System.Drawing.Size(59, 26);
			this.btnPatch218.TabIndex = 219;
			this.btnPatch218.Text = "6.2_218";
			this.btnPatch218.UseVisualStyleBackColor = true;
			this.btnPatch218.Click += new System.EventHandler(this.btnPatch218_Click);
			// 
			// btnPatch217
			// 
			this.btnPatch217.Font = new System.Drawing.Font("Arial", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.btnPatch217.Location = new System.Drawing.Point(360, 378);
			this.btnPatch217.Name = "btnPatch217";
			this.btnPatch217.Size = new System.Drawing.Size(59, 26);
			this.btnPatch217.TabIndex = 218;
			this.btnPatch217.Text = "6.2_217";
			this.btnPatch217.UseVisualStyleBackColor = true;
			this.btnPatch217.Click += new System.EventHandler(this.btnPatch217_Click);
			// 
			// btnPatch216
			// 
			this.btnPatch216.Font = new System.Drawing.Font("Arial", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.btnPatch216.Location = new System.Drawing.Point(301, 378);
			this.btnPatch216.Name = "btnPatch216";
			this.btnPatch216.Size = new System.Drawing.Size(59, 26);
			this.btnPatch216.TabIndex = 217;
			this.btnPatch216.Text = "6.2_216";
			this.btnPatch216.UseVisualStyleBackColor = true;
			this.btnPatch216.Click += new System.EventHandler(this.btnPatch216_Click);
			// 
			// btnPatch215
			// 
			this.btnPatch215.Font = new System.Drawing.Font("Arial", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.btnPatch215.Location = new System.Drawing.Point(242, 378);
			this.btnPatch215.Name = "btnPatch215";
			this.btnPatch215.Size = new System.Drawing.Size(59, 26);
			this.btnPatch215.TabIndex = 216;
			this.btnPatch215.Text = "6.2_215";
			this.btnPatch215.UseVisualStyleBackColor = true;
			this.btnPatch215.Click += new System.EventHandler(this.btnPatch215_Click);
			// 
			// btnPatch214
			// 
			this.btnPatch214.Font = new System.Drawing.Font("Arial", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.btnPatch214.Location = new System.Drawing.Point(183, 378);
			this.btnPatch214.Name = "btnPatch214";
			this.btnPatch214.Size = new System.Drawing.Size(59, 26);
			this.btnPatch214.TabIndex = 215;
			this.btnPatch214.Text = "6.2_214";
			this.btnPatch214.UseVisualStyleBackColor = true;
			this.btnPatch214.Click += new System.EventHandler(this.btnPatch214_Click);
			// 
			// btnPatch213
			// 
			this.btnPatch213.Font = new System.Drawing.Font("Arial", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.btnPatch213.Location = new System.Drawing.Point(124, 378);
			this.btnPatch213.Name = "btnPatch213";
			this.btnPatch213.Size = new System.Drawing.Size(59, 26);
			this.btnPatch213.TabIndex = 214;
			this.btnPatch213.Text = "6.2_213";
			this.btnPatch213.UseVisualStyleBackColor = true;
			this.btnPatch213.Click += new System.EventHandler(this.btnPatch213_Click);
			// 
			// btnPatch212
			// 
			this.btnPatch212.Font = new System.Drawing.Font("Arial", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.btnPatch212.Location = new System.Drawing.Point(65, 378);
			this.btnPatch212.Name = "btnPatch212";
			this.btnPatch212.Size = new System.Drawing.Size(59, 26);
			this.btnPatch212.TabIndex = 213;
			this.btnPatch212.Text = "6.2_212";
			this.btnPatch212.UseVisualStyleBackColor = true;
			this.btnPatch212.Click += new System.EventHandler(this.btnPatch212_Click);
			// 
			// btnPatch211
			// 
			this.btnPatch211.Font = new System.Drawing.Font("Arial", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.btnPatch211.Location = new System.Drawing.Point(6, 378);
			this.btnPatch211.Name = "btnPatch211";
			this.btnPatch211.Size = new System.Drawing.Size(59, 26);
			this.btnPatch211.TabIndex = 212;
			this.btnPatch211.Text = "6.2_211";
			this.btnPatch211.UseVisualStyleBackColor = true;
			this.btnPatch211.Click += new System.EventHandler(this.btnPatch211_Click);
			// 
			// btnPatch210
			// 
			this.btnPatch210.Font = new System.Drawing.Font("Arial", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.btnPatch210.Location = new System.Drawing.Point(832, 352);
			this.btnPatch210.Name = "btnPatch210";
			this.btnPatch210.Size = new System.Drawing.Size(59, 26);
			this.btnPatch210.TabIndex = 211;
			this.btnPatch210.Text = "6.2_210";
			this.btnPatch210.UseVisualStyleBackColor = true;
			this.btnPatch210.Click += new System.EventHandler(this.btnPatch210_Click);
			// 
			// btnPatch209
			// 
			this.btnPatch209.Font = new System.Drawing.Font("Arial", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.btnPatch209.Location = new System.Drawing.Point(773, 352);
			this.btnPatch209.Name = "btnPatch209";
			this.btnPatch209.Size = new System.Drawing.Size(59, 26);
			this.btnPatch209.TabIndex = 210;
			this.btnPatch209.Text = "6.2_209";
			this.btnPatch209.UseVisualStyleBackColor = true;
			this.btnPatch209.Click += new System.EventHandler(this.btnPatch209_Click);
			// 
			// btnPatch208
			// 
			this.btnPatch208.Font = new System.Drawing.Font("Arial", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.btnPatch208.Location = new System.Drawing.Point(714, 352);
			this.btnPatch208.Name = "btnPatch208";
			this.btnPatch208.Size = new System.Drawing.Size(59, 26);
			this.btnPatch208.TabIndex = 209;
			this.btnPatch208.Text = "6.2_208";
			this.btnPatch208.UseVisualStyleBackColor = true;
			this.btnPatch208.Click += new System.EventHandler(this.btnPatch208_Click);
			// 
			// btnPatch207
			// 
			this.btnPatch207.Font = new System.Drawing.Font("Arial", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.btnPatch207.Location = new System.Drawing.Point(655, 352);
			this.btnPatch207.Name = "btnPatch207";
			this.btnPatch207.Size = new System.Drawing.Size(59, 26);
			this.btnPatch207.TabIndex = 208;
			this.btnPatch207.Text = "6.2_207";
			this.btnPatch207.UseVisualStyleBackColor = true;
			this.btnPatch207.Click += new System.EventHandler(this.btnPatch207_Click);
			// 
			// btnPatch206
			// 
			this.btnPatch206.Font = new System.Drawing.Font("Arial", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.btnPatch206.Location = new System.Drawing.Point(596, 352);
			this.btnPatch206.Name = "btnPatch206";
			this.btnPatch206.Size = new System.Drawing.Size(59, 26);
			this.btnPatch206.TabIndex = 207;
			this.btnPatch206.Text = "6.2_206";
			this.btnPatch206.UseVisualStyleBackColor = true;
			this.btnPatch206.Click += new System.EventHandler(this.btnPatch206_Click);
			// 
			// btnPatch205
			// 
			this.btnPatch205.Font = new System.Drawing.Font("Arial", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.btnPatch205.Location = new System.Drawing.Point(537, 352);
			this.btnPatch205.Name = "btnPatch205";
			this.btnPatch205.Size = new System.Drawing.Size(59, 26);
			this.btnPatch205.TabIndex = 206;
			this.btnPatch205.Text = "6.2_205";
			this.btnPatch205.UseVisualStyleBackColor = true;
			this.btnPatch205.Click += new System.EventHandler(this.btnPatch205_Click);
			// 
			// btnPatch204
			// 
			this.btnPatch204.Font = new System.Drawing.Font("Arial", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.btnPatch204.Location = new System.Drawing.Point(478, 352);
			this.btnPatch204.Name = "btnPatch204";
			this.btnPatch204.Size = new System.Drawing.Size(59, 26);
			this.btnPatch204.TabIndex = 205;
			this.btnPatch204.Text = "6.2_204";
			this.btnPatch204.UseVisualStyleBackColor = true;
			this.btnPatch204.Click += new System.EventHandler(this.btnPatch204_Click);
			// 
			// btnPatch203
			// 
			this.btnPatch203.Font = new System.Drawing.Font("Arial", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.btnPatch203.Location = new System.Drawing.Point(419, 352);
			this.btnPatch203.Name = "btnPatch203";
			this.btnPatch203.Size = new System.Drawing.Size(59, 26);
			this.btnPatch203.TabIndex = 204;
			this.btnPatch203.Text = "6.2_203";
			this.btnPatch203.UseVisualStyleBackColor = true;
			this.btnPatch203.Click += new System.EventHandler(this.btnPatch203_Click);
			// 
			// btnPatch202
			// 
			this.btnPatch202.Font = new System.Drawing.Font("Arial", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.btnPatch202.Location = new System.Drawing.Point(360, 352);
			this.btnPatch202.Name = "btnPatch202";
			this.btnPatch202.Size = new System.Drawing.Size(59, 26);
			this.btnPatch202.TabIndex = 203;
			this.btnPatch202.Text = "6.2_202";
			this.btnPatch202.UseVisualStyleBackColor = true;
			this.btnPatch202.Click += new System.EventHandler(this.btnPatch202_Click);
			// 
			// btnPatch201
			// 
			this.btnPatch201.Font = new System.Drawing.Font("Arial", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.btnPatch201.Location = new System.Drawing.Point(301, 352);
			this.btnPatch201.Name = "btnPatch201";
			this.btnPatch201.Size = new System.Drawing.Size(59, 26);
			this.btnPatch201.TabIndex = 202;
			this.btnPatch201.Text = "6.2_201";
			this.btnPatch201.UseVisualStyleBackColor = true;
			this.btnPatch201.Click += new System.EventHandler(this.btnPatch201_Click);
			// 
			// btnPatch200
			// 
			this.btnPatch200.Font = new System.Drawing.Font("Arial", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.btnPatch200.Location = new System.Drawing.Point(242, 352);
			this.btnPatch200.Name = "btnPatch200";
			this.btnPatch200.Size = new System.Drawing.Size(59, 26);
			this.btnPatch200.TabIndex = 201;
			this.btnPatch200.Text = "6.2_200";
			this.btnPatch200.UseVisualStyleBackColor = true;
			this.btnPatch200.Click += new System.EventHandler(this.btnPatch200_Click);
			// 
			// btnPatch199
			// 
			this.btnPatch199.Font = new System.Drawing.Font("Arial", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.btnPatch199.Location = new System.Drawing.Point(183, 352);
			this.btnPatch199.Name = "btnPatch199";
			this.btnPatch199.Size = new System.Drawing.Size(59, 26);
			this.btnPatch199.TabIndex = 200;
			this.btnPatch199.Text = "6.2_199";
			this.btnPatch199.UseVisualStyleBackColor = true;
			this.btnPatch199.Click += new System.EventHandler(this.btnPatch199_Click);
			// 
			// btnPatch198
			// 
			this.btnPatch198.Font = new System.Drawing.Font("Arial", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.btnPatch198.Location = new System.Drawing.Point(124, 352);
			this.btnPatch198.Name = "btnPatch198";
			this.btnPatch198.Size = new System.Drawing.Size(59, 26);
			this.btnPatch198.TabIndex = 198;
			this.btnPatch198.Text = "6.2_198";
			this.btnPatch198.UseVisualStyleBackColor = true;
			this.btnPatch198.Click += new System.EventHandler(this.btnPatch198_Click);
			// 
			// btnPatch197
			// 
			this.btnPatch197.Font = new System.Drawing.Font("Arial", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.btnPatch197.Location = new System.Drawing.Point(65, 352);
			this.btnPatch197.Name = "btnPatch197";
			this.btnPatch197.Size = new System.Drawing.Size(59, 26);
			this.btnPatch197.TabIndex = 197;
			this.btnPatch197.Text = "6.2_197";
			this.btnPatch197.UseVisualStyleBackColor = true;
			this.btnPatch197.Click += new System.EventHandler(this.btnPatch197_Click);
			// 
			// btnPatch196
			// 
			this.btnPatch196.Font = new System.Drawing.Font("Arial", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.btnPatch196.Location = new System.Drawing.Point(6, 352);
			this.btnPatch196.Name = "btnPatch196";
			this.btnPatch196.Size = new System.Drawing.Size(59, 26);
			this.btnPatch196.TabIndex = 196;
			this.btnPatch196.Text = "6.2_196";
			this.btnPatch196.UseVisualStyleBackColor = true;
			this.btnPatch196.Click += new System.EventHandler(this.btnPatch196_Click);
			// 
			// btnPatch195
			// 
			this.btnPatch195.Font = new System.Drawing.Font("Arial", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.btnPatch195.Location = new System.Drawing.Point(832, 326);
			this.btnPatch195.Name = "btnPatch195";
			this.btnPatch195.Size = new System.Drawing.Size(59, 26);
			this.btnPatch195.TabIndex = 195;
			this.btnPatch195.Text = "6.2_195";
			this.btnPatch195.UseVisualStyleBackColor = true;
			this.btnPatch195.Click += new System.EventHandler(this.btnPatch195_Click);
			// 
			// btnPatch194
			// 
			this.btnPatch194.Font = new System.Drawing.Font("Arial", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.btnPatch194.Location = new System.Drawing.Point(773, 326);
			this.btnPatch194.Name = "btnPatch194";
			this.btnPatch194.Size = new System.Drawing.Size(59, 26);
			this.btnPatch194.TabIndex = 194;
			this.btnPatch194.Text = "6.2_194";
			this.btnPatch194.UseVisualStyleBackColor = true;
			this.btnPatch194.Click += new System.EventHandler(this.btnPatch194_Click);
			// 
			// btnPatch193
			// 
			this.btnPatch193.Font = new System.Drawing.Font("Arial", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.btnPatch193.Location = new System.Drawing.Point(714, 326);
			this.btnPatch193.Name = "btnPatch193";
			this.btnPatch193.Size = new System.Drawing.Size(59, 26);
			this.btnPatch193.TabIndex = 193;
			this.btnPatch193.Text = "6.2_193";
			this.btnPatch193.UseVisualStyleBackColor = true;
			this.btnPatch193.Click += new System.EventHandler(this.btnPatch193_Click);
			// 
			// btnPatch192
			// 
			this.btnPatch192.Font = new System.Drawing.Font("Arial", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.btnPatch192.Location = new System.Drawing.Point(655, 326);
			this.btnPatch192.Name = "btnPatch192";
			this.btnPatch192.Size = new System.Drawing.Size(59, 26);
			this.btnPatch192.TabIndex = 192;
			this.btnPatch192.Text = "6.2_192";
			this.btnPatch192.UseVisualStyleBackColor = true;
			this.btnPatch192.Click += new System.EventHandler(this.btnPatch192_Click);
			// 
			// btnPatch191
			// 
			this.btnPatch191.Font = new System.Drawing.Font("Arial", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.btnPatch191.Location = new System.Drawing.Point(596, 326);
			this.btnPatch191.Name = "btnPatch191";
			this.btnPatch191.Size = new System.Drawing.Size(59, 26);
			this.btnPatch191.TabIndex = 191;
			this.btnPatch191.Text = "6.2_191";
			this.btnPatch191.UseVisualStyleBackColor = true;
			this.btnPatch191.Click += new System.EventHandler(this.btnPatch191_Click);
			// 
			// btnPatch190
			// 
			this.btnPatch190.Font = new System.Drawing.Font("Arial", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.btnPatch190.Location = new System.Drawing.Point(537, 326);
			this.btnPatch190.Name = "btnPatch190";
			this.btnPatch190.Size = new System.Drawing.Size(59, 26);
			this.btnPatch190.TabIndex = 190;
			this.btnPatch190.Text = "6.2_190";
			this.btnPatch190.UseVisualStyleBackColor = true;
			this.btnPatch190.Click += new System.EventHandler(this.btnPatch190_Click);
			// 
			// btnPatch189
			// 
			this.btnPatch189.Font = new System.Drawing.Font("Arial", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.btnPatch189.Location = new System.Drawing.Point(478, 326);
			this.btnPatch189.Name = "btnPatch189";
			this.btnPatch189.Size = new System.Drawing.Size(59, 26);
			this.btnPatch189.TabIndex = 189;
			this.btnPatch189.Text = "6.2_189";
			this.btnPatch189.UseVisualStyleBackColor = true;
			this.btnPatch189.Click += new System.EventHandler(this.btnPatch189_Click);
			// 
			// btnPatch188
			// 
			this.btnPatch188.Font = new System.Drawing.Font("Arial", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.btnPatch188.Location = new System.Drawing.Point(419, 326);
			this.btnPatch188.Name = "btnPatch188";
			this.btnPatch188.Size = new System.Drawing.Size(59, 26);
			this.btnPatch188.TabIndex = 188;
			this.btnPatch188.Text = "6.2_188";
			this.btnPatch188.UseVisualStyleBackColor = true;
			this.btnPatch188.Click += new System.EventHandler(this.btnPatch188_Click);
			// 
			// btnPatch187
			// 
			this.btnPatch187.Font = new System.Drawing.Font("Arial", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.btnPatch187.Location = new System.Drawing.Point(360, 326);
			this.btnPatch187.Name = "btnPatch187";
			this.btnPatch187.Size = new System.Drawing.Size(59, 26);
			this.btnPatch187.TabIndex = 187;
			this.btnPatch187.Text = "6.2_187";
			this.btnPatch187.UseVisualStyleBackColor = true;
			this.btnPatch187.Click += new System.EventHandler(this.btnPatch187_Click);
			// 
			// btnPatch186
			// 
			this.btnPatch186.Font = new System.Drawing.Font("Arial", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.btnPatch186.Location = new System.Drawing.Point(301, 326);
			this.btnPatch186.Name = "btnPatch186";
			this.btnPatch186.Size = new System.Drawing.Size(59, 26);
			this.btnPatch186.TabIndex = 186;
			this.btnPatch186.Text = "6.2_186";
			this.btnPatch186.UseVisualStyleBackColor = true;
			this.btnPatch186.Click += new System.EventHandler(this.btnPatch186_Click);
			// 
			// btnPatch185
			// 
			this.btnPatch185.Font = new System.Drawing.Font("Arial", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.btnPatch185.Location = new System.Drawing.Point(242, 326);
			this.btnPatch185.Name = "btnPatch185";
			this.btnPatch185.Size = new System.Drawing.Size(59, 26);
			this.btnPatch185.TabIndex = 185;
			this.btnPatch185.Text = "6.2_185";
			this.btnPatch185.UseVisualStyleBackColor = true;
			this.btnPatch185.Click += new System.EventHandler(this.btnPatch185_Click);
			// 
			// btnPatch184
			// 
			this.btnPatch184.Font = new System.Drawing.Font("Arial", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.btnPatch184.Location = new System.Drawing.Point(183, 326);
			this.btnPatch184.Name = "btnPatch184";
			this.btnPatch184.Size = new System.Drawing.Size(59, 26);
			this.btnPatch184.TabIndex = 183;
			this.btnPatch184.Text = "6.2_184";
			this.btnPatch184.UseVisualStyleBackColor = true;
			this.btnPatch184.Click += new System.EventHandler(this.btnPatch184_Click);
			// 
			// btnPatch183
			// 
			this.btnPatch183.Font = new System.Drawing.Font("Arial", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.btnPatch183.Location = new System.Drawing.Point(124, 326);
			this.btnPatch183.Name = "btnPatch183";
			this.btnPatch183.Size = new System.Drawing.Size(59, 26);
			this.btnPatch183.TabIndex = 182;
			this.btnPatch183.Text = "6.2_183";
			this.btnPatch183.UseVisualStyleBackColor = true;
			this.btnPatch183.Click += new System.EventHandler(this.btnPatch183_Click);
			this.btnPatch183.MouseHover += new System.EventHandler(this.btnPatch183_MouseHover);
			// 
			// btnPatch182
			// 
			this.btnPatch182.Font = new System.Drawing.Font("Arial", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.btnPatch182.Location = new System.Drawing.Point(65, 326);
			this.btnPatch182.Name = "btnPatch182";
			this.btnPatch182.Size = new System.Drawing.Size(59, 26);
			this.btnPatch182.TabIndex = 181;
			this.btnPatch182.Text = "6.2_182";
			this.btnPatch182.UseVisualStyleBackColor = true;
			this.btnPatch182.Click += new System.EventHandler(this.btnPatch182_Click);
			this.btnPatch182.MouseHover += new System.EventHandler(this.btnPatch182_MouseHover);
			// 
			// btnPatch181
			// 
			this.btnPatch181.Font = new System.Drawing.Font("Arial", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.btnPatch181.Location = new System.Drawing.Point(6, 326);
			this.btnPatch181.Name = "btnPatch181";
			this.btnPatch181.Size = new System.Drawing.Size(59, 26);
			this.btnPatch181.TabIndex = 180;
			this.btnPatch181.Text = "6.2_181";
			this.btnPatch181.UseVisualStyleBackColor = true;
			this.btnPatch181.Click += new System.EventHandler(this.btnPatch181_Click);
			this.btnPatch181.MouseHover += new System.EventHandler(this.btnPatch181_MouseHover);
			// 
			// btnPatch180
			// 
			this.btnPatch180.Font = new System.Drawing.Font("Arial", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.btnPatch180.Location = new System.Drawing.Point(832, 300);
			this.btnPatch180.Name = "btnPatch180";
			this.btnPatch180.Size = new System.Drawing.Size(59, 26);
			this.btnPatch180.TabIndex = 179;
			this.btnPatch180.Text = "6.2_180";
			this.btnPatch180.UseVisualStyleBackColor = true;
			this.btnPatch180.Click += new System.EventHandler(this.btnPatch180_Click);
			// 
			// btnPatch179
			// 
			this.btnPatch179.Font = new System.Drawing.Font("Arial", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.btnPatch179.Location = new System.Drawing.Point(773, 300);
			this.btnPatch179.Name = "btnPatch179";
			this.btnPatch179.Size = new System.Drawing.Size(59, 26);
			this.btnPatch179.TabIndex = 178;
			this.btnPatch179.Text = "6.2_179";
			this.btnPatch179.UseVisualStyleBackColor = true;
			this.btnPatch179.Click += new System.EventHandler(this.btnPatch179_Click);
			this.btnPatch179.MouseHover += new System.EventHandler(this.btnPatch179_MouseHover);
			// 
			// btnPatch178
			// 
			this.btnPatch178.Font = new System.Drawing.Font("Arial", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.btnPatch178.Location = new System.Drawing.Point(714, 300);
			this.btnPatch178.Name = "btnPatch178";
			this.btnPatch178.Size = new System.Drawing.Size(59, 26);
			this.btnPatch178.TabIndex = 177;
			this.btnPatch178.Text = "6.2_178";
			this.btnPatch178.UseVisualStyleBackColor = true;
			this.btnPatch178.Click += new System.EventHandler(this.btnPatch178_Click);
			// 
			// btnPatch177
			// 
			this.btnPatch177.Font = new System.Drawing.Font("Arial", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.btnPatch177.Location = new System.Drawing.Point(655, 300);
			this.btnPatch177.Name = "btnPatch177";
			this.btnPatch177.Size = new System.Drawing.Size(59, 26);
			this.btnPatch177.TabIndex = 176;
			this.btnPatch177.Text = "6.2_177";
			this.btnPatch177.UseVisualStyleBackColor = true;
			this.btnPatch177.Click += new System.EventHandler(this.btnPatch177_Click);
			// 
			// btnPatch176
			// 
			this.btnPatch176.Font = new System.Drawing.Font("Arial", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.btnPatch176.Location = new System.Drawing.Point(596, 300);
			this.btnPatch176.Name = "btnPatch176";
			this.btnPatch176.Size = new System.Drawing.Size(59, 26);
			this.btnPatch176.TabIndex = 175;
			this.btnPatch176.Text = "6.2_176";
			this.btnPatch176.UseVisualStyleBackColor = true;
			this.btnPatch176.Click += new System.EventHandler(this.btnPatch176_Click);
			// 
			// btnPatch175
			// 
			this.btnPatch175.Font = new System.Drawing.Font("Arial", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.btnPatch175.Location = new System.Drawing.Point(537, 300);
			this.btnPatch175.Name = "btnPatch175";
			this.btnPatch175.Size = new System.Drawing.Size(59, 26);
			this.btnPatch175.TabIndex = 174;
			this.btnPatch175.Text = "6.2_175";
			this.btnPatch175.UseVisualStyleBackColor = true;
			this.btnPatch175.Click += new System.EventHandler(this.btnPatch175_Click);
			// 
			// btnPatch174
			// 
			this.btnPatch174.Font = new System.Drawing.Font("Arial", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.btnPatch174.Location = new System.Drawing.Point(478, 300);
			this.btnPatch174.Name = "btnPatch174";
			this.btnPatch174.Size = new System.Drawing.Size(59, 26);
			this.btnPatch174.TabIndex = 173;
			this.btnPatch174.Text = "6.2_174";
			this.btnPatch174.UseVisualStyleBackColor = true;
			this.btnPatch174.Click += new System.EventHandler(this.btnPatch174_Click);
			// 
			// btnPatch173
			// 
			this.btnPatch173.Font = new System.Drawing.Font("Arial", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.btnPatch173.Location = new System.Drawing.Point(419, 300);
			this.btnPatch173.Name = "btnPatch173";
			this.btnPatch173.Size = new System.Drawing.Size(59, 26);
			this.btnPatch173.TabIndex = 172;
			this.btnPatch173.Text = "6.2_173";
			this.btnPatch173.UseVisualStyleBackColor = true;
			this.btnPatch173.Click += new System.EventHandler(this.btnPatch173_Click);
			// 
			// btnPatch172
			// 
			this.btnPatch172.Font = new System.Drawing.Font("Arial", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.btnPatch172.Location = new System.Drawing.Point(360, 300);
			this.btnPatch172.Name = "btnPatch172";
			this.btnPatch172.Size = new System.Drawing.Size(59, 26);
			this.btnPatch172.TabIndex = 171;
			this.btnPatch172.Text = "6.2_172";
			this.btnPatch172.UseVisualStyleBackColor = true;
			this.btnPatch172.Click += new System.EventHandler(this.btnPatch172_Click);
			// 
			// btnPatch171
			// 
			this.btnPatch171.Font = new System.Drawing.Font("Arial", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.btnPatch171.Location = new System.Drawing.Point(301, 300);
			this.btnPatch171.Name = "btnPatch171";
			this.btnPatch171.Size = new System.Drawing.Size(59, 26);
			this.btnPatch171.TabIndex = 170;
			this.btnPatch171.Text = "6.2_171";
			this.btnPatch171.UseVisualStyleBackColor = true;
			this.btnPatch171.Click += new System.EventHandler(this.btnPatch171_Click);
			// 
			// btnPatch170
			// 
			this.btnPatch170.Font = new System.Drawing.Font("Arial", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.btnPatch170.Location = new System.Drawing.Point(242, 300);
			this.btnPatch170.Name = "btnPatch170";
			this.btnPatch170.Size = new System.Drawing.Size(59, 26);
			this.btnPatch170.TabIndex = 169;
			this.btnPatch170.Text = "6.2_170";
			this.btnPatch170.UseVisualStyleBackColor = true;
			this.btnPatch170.Click += new System.EventHandler(this.btnPatch170_Click);
			// 
			// btnPatch169
			// 
			this.btnPatch169.Font = new System.Drawing.Font("Arial", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.btnPatch169.Location = new System.Drawing.Point(183, 300);
			this.btnPatch169.Name = "btnPatch169";
			this.btnPatch169.Size = new System.Drawing.Size(59, 26);
			this.btnPatch169.TabIndex = 168;
			this.btnPatch169.Text = "6.2_169";
			this.btnPatch169.UseVisualStyleBackColor = true;
			this.btnPatch169.Click += new System.EventHandler(this.btnPatch169_Click);
			// 
			// btnPatch168
			// 
			this.btnPatch168.Font = new System.Drawing.Font("Arial", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.btnPatch168.Location = new System.Drawing.Point(124, 300);
			this.btnPatch168.Name = "btnPatch168";
			this.btnPatch168.Size = new System.Drawing.Size(59, 26);
			this.btnPatch168.TabIndex = 167;
			this.btnPatch168.Text = "6.2_168";
			this.btnPatch168.UseVisualStyleBackColor = true;
			this.btnPatch168.Click += new System.EventHandler(this.btnPatch168_Click);
			// 
			// btnPatch167
			// 
			this.btnPatch167.Font = new System.Drawing.Font("Arial", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.btnPatch167.Location = new System.Drawing.Point(65, 300);
			this.btnPatch167.Name = "btnPatch167";
			this.btnPatch167.Size = new System.Drawing.Size(59, 26);
			this.btnPatch167.TabIndex = 166;
			this.btnPatch167.Text = "6.2_167";
			this.btnPatch167.UseVisualStyleBackColor = true;
			this.btnPatch167.Click += new System.EventHandler(this.btnPatch167_Click);
			// 
			// btnPatch166
			// 
			this.btnPatch166.Font = new System.Drawing.Font("Arial", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.btnPatch166.Location = new System.Drawing.Point(6, 300);
			this.btnPatch166.Name = "btnPatch166";
			this.btnPatch166.Size = new System.Drawing.Size(59, 26);
			this.btnPatch166.TabIndex = 165;
			this.btnPatch166.Text = "6.2_166";
			this.btnPatch166.UseVisualStyleBackColor = true;
			this.btnPatch166.Click += new System.EventHandler(this.btnPatch166_Click);
			// 
			// btnPatch165
			// 
			this.btnPatch165.Font = new System.Drawing.Font("Arial", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.btnPatch165.Location = new System.Drawing.Point(832, 274);
			this.btnPatch165.Name = "btnPatch165";
			this.btnPatch165.Size = new System.Drawing.Size(59, 26);
			this.btnPatch165.TabIndex = 164;
			this.btnPatch165.Text = "6.2_165";
			this.btnPatch165.UseVisualStyleBackColor = true;
			this.btnPatch165.Click += new System.EventHandler(this.btnPatch165_Click);
			// 
			// btnPatch164
			// 
			this.btnPatch164.Font = new System.Drawing.Font("Arial", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.btnPatch164.Location = new System.Drawing.Point(773, 274);
			this.btnPatch164.Name = "btnPatch164";
			this.btnPatch164.Size = new System.Drawing.Size(59, 26);
			this.btnPatch164.TabIndex = 163;
			this.btnPatch164.Text = "6.2_164";
			this.btnPatch164.UseVisualStyleBackColor = true;
			this.btnPatch164.Click += new System.EventHandler(this.btnPatch164_Click);
			// 
			// btnPatch163
			// 
			this.btnPatch163.Font = new System.Drawing.Font("Arial", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.btnPatch163.Location = new System.Drawing.Point(714, 274);
			this.btnPatch163.Name = "btnPatch163";
			this.btnPatch163.Size = new System.Drawing.Size(59, 26);
			this.btnPatch163.TabIndex = 162;
			this.btnPatch163.Text = "6.2_163";
			this.btnPatch163.UseVisualStyleBackColor = true;
			this.btnPatch163.Click += new System.EventHandler(this.btnPatch163_Click);
			// 
			// btnPatch162
			// 
			this.btnPatch162.Font = new System.Drawing.Font("Arial", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.btnPatch162.Location = new System.Drawing.Point(655, 274);
			this.btnPatch162.Name = "btnPatch162";
			this.btnPatch162.Size = new System.Drawing.Size(59, 26);
			this.btnPatch162.TabIndex = 161;
			this.btnPatch162.Text = "6.2_162";
			this.btnPatch162.UseVisualStyleBackColor = true;
			this.btnPatch162.Click += new System.EventHandler(this.btnPatch162_Click);
			// 
			// btnPatch161
			// 
			this.btnPatch161.Font = new System.Drawing.Font("Arial", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.btnPatch161.Location = new System.Drawing.Point(596, 274);
			this.btnPatch161.Name = "btnPatch161";
			this.btnPatch161.Size = new System.Drawing.Size(59, 26);
			this.btnPatch161.TabIndex = 160;
			this.btnPatch161.Text = "6.2_161";
			this.btnPatch161.UseVisualStyleBackColor = true;
			this.btnPatch161.Click += new System.EventHandler(this.btnPatch161_Click);
			// 
			// btnPatch160
			// 
			this.btnPatch160.Font = new System.Drawing.Font("Arial", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.btnPatch160.Location = new System.Drawing.Point(537, 274);
			this.btnPatch160.Name = "btnPatch160";
			this.btnPatch160.Size = new System.Drawing.Size(59, 26);
			this.btnPatch160.TabIndex = 159;
			this.btnPatch160.Text = "6.2_160";
			this.btnPatch160.UseVisualStyleBackColor = true;
			this.btnPatch160.Click += new System.EventHandler(this.btnPatch160_Click);
			// 
			// btnPatch159
			// 
			this.btnPatch159.Font = new System.Drawing.Font("Arial", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.btnPatch159.Location = new System.Drawing.Point(478, 274);
			this.btnPatch159.Name = "btnPatch159";
			this.btnPatch159.Size = new System.Drawing.Size(59, 26);
			this.btnPatch159.TabIndex = 158;
			this.btnPatch159.Text = "6.2_159";
			this.btnPatch159.UseVisualStyleBackColor = true;
			this.btnPatch159.Click += new System.EventHandler(this.btnPatch159_Click);
			// 
			// btnPatch158
			// 
			this.btnPatch158.Font = new System.Drawing.Font("Arial", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.btnPatch158.Location = new System.Drawing.Point(419, 274);
			this.btnPatch158.Name = "btnPatch158";
			this.btnPatch158.Size = new System.Drawing.Size(59, 26);
			this.btnPatch158.TabIndex = 157;
			this.btnPatch158.Text = "6.2_158";
			this.btnPatch158.UseVisualStyleBackColor = true;
			this.btnPatch158.Click += new System.EventHandler(this.btnPatch158_Click);
			// 
			// btnPatch157
			// 
			this.btnPatch157.Font = new System.Drawing.Font("Arial", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.btnPatch157.Location = new System.Drawing.Point(360, 274);
			this.btnPatch157.Name = "btnPatch157";
			this.btnPatch157.Size = new System.Drawing.Size(59, 26);
			this.btnPatch157.TabIndex = 156;
			this.btnPatch157.Text = "6.2_157";
			this.btnPatch157.UseVisualStyleBackColor = true;
			this.btnPatch157.Click += new System.EventHandler(this.btnPatch157_Click);
			// 
			// btnPatch156
			// 
			this.btnPatch156.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.btnPatch156.Location = new System.Drawing.Point(301, 274);
			this.btnPatch156.Name = "btnPatch156";
			this.btnPatch156.Size = new System.Drawing.Size(59, 26);
			this.btnPatch156.TabIndex = 155;
			this.btnPatch156.Text = "6.2_156";
			this.btnPatch156.UseVisualStyleBackColor = true;
			this.btnPatch156.Click += new System.EventHandler(this.btnPatch156_Click);
			// 
			// btnPatch155
			// 
			this.btnPatch155.Font = new System.Drawing.Font("Arial", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.btnPatch155.Location = new System.Drawing.Point(242, 274);
			this.btnPatch155.Name = "btnPatch155";
			this.btnPatch155.Size = new System.Drawing.Size(59, 26);
			this.btnPatch155.TabIndex = 154;
			this.btnPatch155.Text = "6.2_155";
			this.btnPatch155.UseVisualStyleBackColor = true;
			this.btnPatch155.Click += new System.EventHandler(this.btnPatch155_Click);
			// 
			// btnPatch154
			// 
			this.btnPatch154.Font = new System.Drawing.Font("Arial", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.btnPatch154.Location = new System.Drawing.Point(183, 274);
			this.btnPatch154.Name = "btnPatch154";
			this.btnPatch154.Size = new System.Drawing.Size(59, 26);
			this.btnPatch154.TabIndex = 153;
			this.btnPatch154.Text = "6.2_154";
			this.btnPatch154.UseVisualStyleBackColor = true;
			this.btnPatch154.Click += new System.EventHandler(this.btnPatch154_Click);
			// 
			// btnPatch153
			// 
			this.btnPatch153.Font = new System.Drawing.Font("Arial", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.btnPatch153.Location = new System.Drawing.Point(124, 274);
			this.btnPatch153.Name = "btnPatch153";
			this.btnPatch153.Size = new System.Drawing.Size(59, 26);
			this.btnPatch153.TabIndex = 152;
			this.btnPatch153.Text = "6.2_153";
			this.btnPatch153.UseVisualStyleBackColor = true;
			this.btnPatch153.Click += new System.EventHandler(this.btnPatch153_Click);
			// 
			// btnPatch152
			// 
			this.btnPatch152.Font = new System.Drawing.Font("Arial", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.btnPatch152.Location = new System.Drawing.Point(65, 274);
			this.btnPatch152.Name = "btnPatch152";
			this.btnPatch152.Size = new System.Drawing.Size(59, 26);
			this.btnPatch152.TabIndex = 151;
			this.btnPatch152.Text = "6.2_152";
			this.btnPatch152.UseVisualStyleBackColor = true;
			this.btnPatch152.Click += new System.EventHandler(this.btnPatch152_Click);
			// 
			// btnPatch151
			// 
			this.btnPatch151.Font = new System.Drawing.Font("Arial", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.btnPatch151.Location = new System.Drawing.Point(6, 274);
			this.btnPatch151.Name = "btnPatch151";
			this.btnPatch151.Size = new System.Drawing.Size(59, 26);
			this.btnPatch151.TabIndex = 150;
			this.btnPatch151.Text = "6.2_151";
			this.btnPatch151.UseVisualStyleBackColor = true;
			this.btnPatch151.Click += new System.EventHandler(this.btnPatch151_Click);
			// 
			// btnPatch150
			// 
			this.btnPatch150.Font = new System.Drawing.Font("Arial", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.btnPatch150.Location = new System.Drawing.Point(832, 248);
			this.btnPatch150.Name = "btnPatch150";
			this.btnPatch150.Size = new System.Drawing.Size(59, 26);
			this.btnPatch150.TabIndex = 149;
			this.btnPatch150.Text = "6.2_150";
			this.btnPatch150.UseVisualStyleBackColor = true;
			this.btnPatch150.Click += new System.EventHandler(this.btnPatch150_Click);
			// 
			// btnPatch149
			// 
			this.btnPatch149.Font = new System.Drawing.Font("Arial", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.btnPatch149.Location = new System.Drawing.Point(773, 248);
			this.btnPatch149.Name = "btnPatch149";
			this.btnPatch149.Size = new System.Drawing.Size(59, 26);
			this.btnPatch149.TabIndex = 148;
			this.btnPatch149.Text = "6.2_149";
			this.btnPatch149.UseVisualStyleBackColor = true;
			this.btnPatch149.Click += new System.EventHandler(this.btnPatch149_Click);
			// 
			// btnPatch148
			// 
			this.btnPatch148.Font = new System.Drawing.Font("Arial", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.btnPatch148.Location = new System.Drawing.Point(714, 248);
			this.btnPatch148.Name = "btnPatch148";
			this.btnPatch148.Size = new System.Drawing.Size(59, 26);
			this.btnPatch148.TabIndex = 147;
			this.btnPatch148.Text = "6.2_148";
			this.btnPatch148.UseVisualStyleBackColor = true;
			this.btnPatch148.Click += new System.EventHandler(this.btnPatch148_Click);
			// 
			// btnPatch147
			// 
			this.btnPatch147.Font = new System.Drawing.Font("Arial", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.btnPatch147.Location = new System.Drawing.Point(655, 248);
			this.btnPatch147.Name = "btnPatch147";
			this.btnPatch147.Size = new System.Drawing.Size(59, 26);
			this.btnPatch147.TabIndex = 146;
			this.btnPatch147.Text = "6.2_147";
			this.btnPatch147.UseVisualStyleBackColor = true;
			this.btnPatch147.Click += new System.EventHandler(this.btnPatch147_Click);
			// 
			// btnPatch146
			// 
			this.btnPatch146.Font = new System.Drawing.Font("Arial", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.btnPatch146.Location = new System.Drawing.Point(596, 248);
			this.btnPatch146.Name = "btnPatch146";
			this.btnPatch146.Size = new System.Drawing.Size(59, 26);
			this.btnPatch146.TabIndex = 145;
			this.btnPatch146.Text = "6.2_146";
			this.btnPatch146.UseVisualStyleBackColor = true;
			this.btnPatch146.Click += new System.EventHandler(this.btnPatch146_Click);
			// 
			// btnPatch145
			// 
			this.btnPatch145.Font = new System.Drawing.Font("Arial", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.btnPatch145.Location = new System.Drawing.Point(537, 248);
			this.btnPatch145.Name = "btnPatch145";
			this.btnPatch145.Size = new System.Drawing.Size(59, 26);
			this.btnPatch145.TabIndex = 144;
			this.btnPatch145.Text = "6.2_145";
			this.btnPatch145.UseVisualStyleBackColor = true;
			this.btnPatch145.Click += new System.EventHandler(this.btnPatch145_Click);
			// 
			// btnPatch144
			// 
			this.btnPatch144.Font = new System.Drawing.Font("Arial", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.btnPatch144.Location = new System.Drawing.Point(478, 248);
			this.btnPatch144.Name = "btnPatch144";
			this.btnPatch144.Size = new System.Drawing.Size(59, 26);
			this.btnPatch144.TabIndex = 143;
			this.btnPatch144.Text = "6.2_144";
			this.btnPatch144.UseVisualStyleBackColor = true;
			this.btnPatch144.Click += new System.EventHandler(this.btnPatch144_Click);
			// 
			// btnPatch143
			// 
			this.btnPatch143.Font = new System.Drawing.Font("Arial", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.btnPatch143.Location = new System.Drawing.Point(419, 248);
			this.btnPatch143.Name = "btnPatch143";
			this.btnPatch143.Size = new System.Drawing.Size(59, 26);
			this.btnPatch143.TabIndex = 142;
			this.btnPatch143.Text = "6.2_143";
			this.btnPatch143.UseVisualStyleBackColor = true;
			this.btnPatch143.Click += new System.EventHandler(this.btnPatch143_Click);
			// 
			// btnPatch142
			// 
			this.btnPatch142.Font = new System.Drawing.Font("Arial", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.btnPatch142.Location = new System.Drawing.Point(360, 248);
			this.btnPatch142.Name = "btnPatch142";
			this.btnPatch142.Size = new System.Drawing.Size(59, 26);
			this.btnPatch142.TabIndex = 141;
			this.btnPatch142.Text = "6.2_142";
			this.btnPatch142.UseVisualStyleBackColor = true;
			this.btnPatch142.Click += new System.EventHandler(this.btnPatch142_Click);
			// 
			// btnPatch141
			// 
			this.btnPatch141.Font = new System.Drawing.Font("Arial", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.btnPatch141.Location = new System.Drawing.Point(301, 248);
			this.btnPatch141.Name = "btnPatch141";
			this.btnPatch141.Size = new System.Drawing.Size(59, 26);
			this.btnPatch141.TabIndex = 140;
			this.btnPatch141.Text = "6.2_141";
			this.btnPatch141.UseVisualStyleBackColor = true;
			this.btnPatch141.Click += new System.EventHandler(this.btnPatch141_Click);
			// 
			// btnPatch140
			// 
			this.btnPatch140.Font = new System.Drawing.Font("Arial", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.btnPatch140.Location = new System.Drawing.Point(242, 248);
			this.btnPatch140.Name = "btnPatch140";
			this.btnPatch140.Size = new System.Drawing.Size(59, 26);
			this.btnPatch140.TabIndex = 139;
			this.btnPatch140.Text = "6.2_140";
			this.btnPatch140.UseVisualStyleBackColor = true;
			this.btnPatch140.Click += new System.EventHandler(this.btnPatch140_Click);
			// 
			// btnPatch139
			// 
			this.btnPatch139.Font = new System.Drawing.Font("Arial", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.btnPatch139.Location = new System.Drawing.Point(183, 248);
			this.btnPatch139.Name = "btnPatch139";
			this.btnPatch139.Size = new System.Drawing.Size(59, 26);
			this.btnPatch139.TabIndex = 138;
			this.btnPatch139.Text = "6.2_139";
			this.btnPatch139.UseVisualStyleBackColor = true;
			this.btnPatch139.Click += new System.EventHandler(this.btnPatch139_Click);
			// 
			// btnPatch138
			// 
			this.btnPatch138.Font = new System.Drawing.Font("Arial", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.btnPatch138.Location = new System.Drawing.Point(124, 248);
			this.btnPatch138.Name = "btnPatch138";
			this.btnPatch138.Size = new System.Drawing.Size(59, 26);
			this.btnPatch138.TabIndex = 137;
			this.btnPatch138.Text = "6.2_138";
			this.btnPatch138.UseVisualStyleBackColor = true;
			this.btnPatch138.Click += new System.EventHandler(this.btnPatch138_Click);
			// 
			// btnPatch137
			// 
			this.btnPatch137.Font = new System.Drawing.Font("Arial", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.btnPatch137.Location = new System.Drawing.Point(65, 248);
			this.btnPatch137.Name = "btnPatch137";
			this.btnPatch137.Size = new System.Drawing.Size(59, 26);
			this.btnPatch137.TabIndex = 136;
			this.btnPatch137.Text = "6.2_137";
			this.btnPatch137.UseVisualStyleBackColor = true;
			this.btnPatch137.Click += new System.EventHandler(this.btnPatch137_Click);
			// 
			// btnPatch136
			// 
			this.btnPatch136.Font = new System.Drawing.Font("Arial", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.btnPatch136.Location = new System.Drawing.Point(6, 248);
			this.btnPatch136.Name = "btnPatch136";
			this.btnPatch136.Size = new System.Drawing.Size(59, 26);
			this.btnPatch136.TabIndex = 135;
			this.btnPatch136.Text = "6.2_136";
			this.btnPatch136.UseVisualStyleBackColor = true;
			this.btnPatch136.Click += new System.EventHandler(this.btnPatch136_Click);
			// 
			// btnPatch135
			// 
			this.btnPatch135.Font = new System.Drawing.Font("Arial", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.btnPatch135.Location = new System.Drawing.Point(832, 222);
			this.btnPatch135.Name = "btnPatch135";
			this.btnPatch135.Size = new System.Drawing.Size(59, 26);
			this.btnPatch135.TabIndex = 134;
			this.btnPatch135.Text = "6.2_135";
			this.btnPatch135.UseVisualStyleBackColor = true;
			this.btnPatch135.Click += new System.EventHandler(this.btnPatch135_Click);
			// 
			// btnPatch134
			// 
			this.btnPatch134.Font = new System.Drawing.Font("Arial", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.btnPatch134.Location = new System.Drawing.Point(773, 222);
			this.btnPatch134.Name = "btnPatch134";
			this.btnPatch134.Size = new System.Drawing.Size(59, 26);
			this.btnPatch134.TabIndex = 133;
			this.btnPatch134.Text = "6.2_134";
			this.btnPatch134.UseVisualStyleBackColor = true;
			this.btnPatch134.Click += new System.EventHandler(this.btnPatch134_Click);
			// 
			// btnPatch133
			// 
			this.btnPatch133.Font = new System.Drawing.Font("Arial", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.btnPatch133.Location = new System.Drawing.Point(714, 222);
			this.btnPatch133.Name = "btnPatch133";
			this.btnPatch133.Size = new System.Drawing.Size(59, 26);
			this.btnPatch133.TabIndex = 132;
			this.btnPatch133.Text = "6.2_133";
			this.btnPatch133.UseVisualStyleBackColor = true;
			this.btnPatch133.Click += new System.EventHandler(this.btnPatch133_Click);
			// 
			// btnPatch132
			// 
			this.btnPatch132.Font = new System.Drawing.Font("Arial", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.btnPatch132.Location = new System.Drawing.Point(655, 222);
			this.btnPatch132.Name = "btnPatch132";
			this.btnPatch132.Size = new System.Drawing.Size(59, 26);
			this.btnPatch132.TabIndex = 131;
			this.btnPatch132.Text = "6.2_132";
			this.btnPatch132.UseVisualStyleBackColor = true;
			this.btnPatch132.Click += new System.EventHandler(this.btnPatch132_Click);
			// 
			// btnPatch131
			// 
			this.btnPatch131.Font = new System.Drawing.Font("Arial", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.btnPatch131.Location = new System.Drawing.Point(596, 222);
			this.btnPatch131.Name = "btnPatch131";
			this.btnPatch131.Size = new System.Drawing.Size(59, 26);
			this.btnPatch131.TabIndex = 130;
			this.btnPatch131.Text = "6.2_131";
			this.btnPatch131.UseVisualStyleBackColor = true;
			this.btnPatch131.Click += new System.EventHandler(this.btnPatch131_Click);
			// 
			// btnPatch130
			// 
			this.btnPatch130.Font = new System.Drawing.Font("Arial", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.btnPatch130.Location = new System.Drawing.Point(537, 222);
			this.btnPatch130.Name = "btnPatch130";
			this.btnPatch130.Size = new System.Drawing.Size(59, 26);
			this.btnPatch130.TabIndex = 129;
			this.btnPatch130.Text = "6.2_130";
			this.btnPatch130.UseVisualStyleBackColor = true;
			this.btnPatch130.Click += new System.EventHandler(this.btnPatch130_Click);
			// 
			// btnPatch129
			// 
			this.btnPatch129.Font = new System.Drawing.Font("Arial", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.btnPatch129.Location = new System.Drawing.Point(478, 222);
			this.btnPatch129.Name = "btnPatch129";
			this.btnPatch129.Size = new System.Drawing.Size(59, 26);
			this.btnPatch129.TabIndex = 128;
			this.btnPatch129.Text = "6.2_129";
			this.btnPatch129.UseVisualStyleBackColor = true;
			this.btnPatch129.Click += new System.EventHandler(this.btnPatch129_Click);
			// 
			// btnPatch128
			// 
			this.btnPatch128.Font = new System.Drawing.Font("Arial", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.btnPatch128.Location = new System.Drawing.Point(419, 222);
			this.btnPatch128.Name = "btnPatch128";
			this.btnPatch128.Size = new System.Drawing.Size(59, 26);
			this.btnPatch128.TabIndex = 127;
			this.btnPatch128.Text = "6.2_128";
			this.btnPatch128.UseVisualStyleBackColor = true;
			this.btnPatch128.Click += new System.EventHandler(this.btnPatch128_Click);
			// 
			// btnPatch127
			// 
			this.btnPatch127.Font = new System.Drawing.Font("Arial", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.btnPatch127.Location = new System.Drawing.Point(360, 222);
			this.btnPatch127.Name = "btnPatch127";
			this.btnPatch127.Size = new System.Drawing.Size(59, 26);
			this.btnPatch127.TabIndex = 126;
			this.btnPatch127.Text = "6.2_127";
			this.btnPatch127.UseVisualStyleBackColor = true;
			this.btnPatch127.Click += new System.EventHandler(this.btnPatch127_Click);
			// 
			// btnPatch126
			// 
			this.btnPatch126.Font = new System.Drawing.Font("Arial", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.btnPatch126.Location = new System.Drawing.Point(301, 222);
			this.btnPatch126.Name = "btnPatch126";
			this.btnPatch126.Size = new System.Drawing.Size(59, 26);
			this.btnPatch126.TabIndex = 125;
			this.btnPatch126.Text = "6.2_126";
			this.btnPatch126.UseVisualStyleBackColor = true;
			this.btnPatch126.Click += new System.EventHandler(this.btnPatch126_Click);
			// 
			// btnPatch125
			// 
			this.btnPatch125.Font = new System.Drawing.Font("Arial", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.btnPatch125.Location = new System.Drawing.Point(242, 222);
			this.btnPatch125.Name = "btnPatch125";
			this.btnPatch125.Size = new System.Drawing.Size(59, 26);
			this.btnPatch125.TabIndex = 124;
			this.btnPatch125.Text = "6.2_125";
			this.btnPatch125.UseVisualStyleBackColor = true;
			this.btnPatch125.Click += new System.EventHandler(this.btnPatch125_Click);
			// 
			// btnPatch124
			// 
			this.btnPatch124.Font = new System.Drawing.Font("Arial", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.btnPatch124.Location = new System.Drawing.Point(183, 222);
			this.btnPatch124.Name = "btnPatch124";
			this.btnPatch124.Size = new System.Drawing.Size(59, 26);
			this.btnPatch124.TabIndex = 123;
			this.btnPatch124.Text = "6.2_124";
			this.btnPatch124.UseVisualStyleBackColor = true;
			this.btnPatch124.Click += new System.EventHandler(this.btnPatch124_Click);
			// 
			// btnPatch123
			// 
			this.btnPatch123.Font = new System.Drawing.Font("Arial", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.btnPatch123.Location = new System.Drawing.Point(124, 222);
			this.btnPatch123.Name = "btnPatch123";
			this.btnPatch123.Size = new System.Drawing.Size(59, 26);
			this.btnPatch123.TabIndex = 122;
			this.btnPatch123.Text = "6.2_123";
			this.btnPatch123.UseVisualStyleBackColor = true;
			this.btnPatch123.Click += new System.EventHandler(this.btnPatch123_Click);
			// 
			// btnPatch122
			// 
			this.btnPatch122.Font = new System.Drawing.Font("Arial", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.btnPatch122.Location = new System.Drawing.Point(65, 222);
			this.btnPatch122.Name = "btnPatch122";
			this.btnPatch122.Size = new System.Drawing.Size(59, 26);
			this.btnPatch122.TabIndex = 121;
			this.btnPatch122.Text = "6.2_122";
			this.btnPatch122.UseVisualStyleBackColor = true;
			this.btnPatch122.Click += new System.EventHandler(this.btnPatch122_Click);
			// 
			// btnPatch121
			// 
			this.btnPatch121.Font = new System.Drawing.Font("Arial", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.btnPatch121.Location = new System.Drawing.Point(6, 222);
		}
	}
}
