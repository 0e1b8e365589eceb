namespace Barcodes
{
	using System;
	using System.Drawing;
	using System.Drawing.Imaging;
	using System.IO;

	/// <summary>
	/// Barcode generator
	/// </summary>
	internal class BarcodeGenerator : BarcodeBase
	{
		BarcodeRenderer barcode;
		private Bitmap barcodeImage;

		/// <summary>
		/// CodeEngine object, used to validate and translate data
		/// </summary>
		private CodeEngine codeEngine;

		/// <summary>
		/// Output image format, PNG by default
		/// </summary>
		private ImageFormat imageFormat;

		/// <summary>
		/// Symbology object, each type of barcode has its own one
		/// </summary>
		private BarcodeSymbology barcodeSpec;

		/// <summary>
		/// Barcode type, -1 by default
		/// </summary>
		private int type;

		/// <summary>
		/// Data in string format
		/// </summary>
		private string data;

		private string m_SData;

		/// <summary>
		/// Add checksum or not, false by default
		/// </summary>
		private bool addCheckSum;

		/// <summary>
		/// True for showing checksum in text, false for hidden, true by default
		/// </summary>
		private bool showCheckSumChar;

		/// <summary>
		/// Ratio of short bar to tall bar
		/// </summary>
		private float shortTallRatio;

		/// <summary>
		/// Start char
		/// </summary>
		private char startChar;

		/// <summary>
		/// Stop char
		/// </summary>
		private char stopChar;

		/// <summary>
		/// Interval width ratio, 1 by default
		/// </summary>
		private float I;

		/// <summary>
		/// Show start and stop characters in text, true by default
		/// </summary>
		private bool showStartStopInText;

		/// <summary>
		/// Wide to narrow ratio, 2 by default
		/// </summary>
		private float N;

		/// <summary>
		/// Horizontal bearer bar width, 0 by default
		/// </summary>
		private float bearerBarHori;
		/// <summary>
		/// Vertical bearer bar width, 0 by default
		/// </summary>
		private float bearerBarVert;

		/// <summary>
		/// UPCE number system of UPCE, 0 or 1
		/// </summary>
		private int upceNumberSystem;

		/// <summary>
		/// Height of supplement, 4/5 by default
		/// </summary>
		private float supHeight;

		/// <summary>
		/// Space between barcode and supplement, 0 by default
		/// </summary>
		private float supSpace;

		/// <summary>
		/// Composite symbol or not, false by default
		/// </summary>
		private bool compositeSymbol;

		/// <summary>
		/// Segment width of GS1 Databar. 2 by default
		/// </summary>
		private int m_SegmentWidth;

		/// <summary>
		/// Linear type of composite barcodes
		/// </summary>
		private int LinearType;

		private float ccY;

		private string ccData;

		private float ccXtoYRatio;

		private int ccb;

		private int ccRowCount;

		private int ccColumnCount;

		private int ccECL;

		/// <summary>
		/// Add/Pad tilde character in data or not
		/// </summary>
		private bool processTilde;

		/// <summary>
		/// Default mode in encoding
		/// </summary>
		private int dataMode;

		/// <summary>
		/// Error correction level
		/// </summary>
		private int ecl;

		/// <summary>
		/// 	Number of row for PDF417, default is 3
		/// </summary>
		private int rowCount;

		/// <summary>
		/// Number of columns, default is 5
		/// </summary>
		private int columnCount;

		/// <summary>
		/// Truncated PDF417/MicroPDF417 or not
		/// </summary>
		private bool truncated;

		/// <summary>
		/// Flag of Macro, true/false
		/// </summary>
		private bool macro;

		/// <summary>
		/// Index of segments, must be used with setMacroSegmentCount
		/// </summary>
		private int macroSegmentIndex;


		/// <summary>
		/// Macro Segment Count, total number of segments
		/// </summary>
		private int macroSegmentCount;

		/// <summary>
		/// Macro file index
		/// </summary>
		private int macroFileIndex;

		/// <summary>
		/// Format mode, used as size mode of MaxiCode
		/// </summary>
		private int formatMode;

		/// <summary>
		/// Structured append or not, false by default
		/// </summary>
		private bool structuredAppend;

		/// <summary>
		/// Total symbol count for structured append
		/// </summary>
		private int symbolCount;

		/// <summary>
		/// 	Index of the symbol in the set, starts from 1.
		/// </summary>
		private int symbolIndex;

		/// <summary>
		/// Parity data for structured append
		/// </summary>
		private int parity;

		/// <summary>
		/// File identification for structured append
		/// </summary>
		private int fileID;

		/// <summary>
		/// Symbol version, 1 by default
		/// </summary>
		private int version;

		/// <summary>
		/// Extended Channel Interpretation (ECI), 3 by default
		/// </summary>
		private int eci;

		private int fnc1_mode;

		private int applicationIndicator;

		/// <summary>
		/// Unit of measurement: 0 pixel, 1 centimeter, 2 inch
		/// </summary>
		private int uom;

		private float barcodeWidth;

		private float barcodeHeight;

		private float cpi;

		private float barWidth;

		private float barHeight;

		/// <summary>
		/// 	Barcode margins, left, right, top and bottom
		/// </summary>
		private float leftMargin, rightMargin, topMargin, bottomMargin;

		/// <summary>
		/// Text margin, values below -1000 disable it
		/// </summary>
		private float textMargin;

		/// <summary>
		/// 	Allow auto resizing or not when barcode space is larger than its required width and height
		/// </summary>
		private bool autoResizing;

		/// <summary>
		/// Bar alignment, 1 by default
		/// </summary>
		private int barAlignment;

		/// <summary>
		/// 	Foreground color, black by default
		/// </summary>
		private Color foreColor;

		/// <summary>
		/// 	Backgroud color, white by default
		/// </summary>
		private Color backgroundColor;

		/// <summary>
		/// Color of the human readable text
		/// </summary>
		private Color textColor;

		private Font topTextFont;

		private Color topTextColor;

		/// <summary>
		/// Show top text or not
		/// </summary>
		private bool showTopText;

		/// <summary>
		/// Exception mode, 
		/// 	1 to throw exception,
		/// 	2 to throw nothing and display the exception message in image,
		/// 	other values to throw nothing
		/// </summary>
		private int exceptionMode;

		private string exceptionMsg;

		private Font exceptionFont;

		private Color exceptionColor;

		/// <summary>
		/// 	Exception position in thumbnail image
		/// </summary>
		private int exceptionPos;

		private int generatedWidthInPixel;

		private int generatedHeightInPixel;

		/// <summary>
		/// Resolution of output barcode image in dpi, 72 by default
		/// </summary>
		private int resolution;

		/// <summary>
		/// Rotation, 0-3 for 0, 90, 180, 270 degrees anti-clockwise
		/// </summary>
		private int rotate;

		private int featureMode;

		/// <summary>
		/// 	Bearer bar
		/// </summary>
		private int bearerBar;

		/// <summary>
		/// 	Flag to show text or not
		/// </summary>
		private bool showText;

		/// <summary>
		/// Font of the human readable text
		/// </summary>
		private Font textFont;

		#region support for CCA,UPC Coupon code
		public float getCCY()
		{
			return ccY;
		}

		public void setCCY(float ccY)
		{
			this.ccY = ccY;
		}

		public string getCCData()
		{
			return ccData;
		}

		public void setCCData(string ccData)
		{
			this.ccData = ccData;
		}

		public int getLinearType()
		{
			return LinearType;
		}

		public void setLinearType(int linearType)
		{
			LinearType = linearType;
		}

		public void setCCXtoYRatio(float ratio)
		{
			ccXtoYRatio = ratio;
		}

		public void setCCBVersion(int version)
		{
			ccb = version;
		}

		public void setCCCRowCount(int row)
		{
			ccRowCount = row;
		}

		public void setCCCColumnCount(int col)
		{
			ccColumnCount = col;
		}

		public void setCCCECL(int ecl)
		{
			ccECL = ecl;
		}
		#endregion

		/// <summary>
		/// Default constructor
		/// </summary>
		public BarcodeGenerator()
		{
			// -1 selects no symbology until setType is called.
			type = -1;
			data = "";
			m_SData = "";
			barcode = new BarcodeRenderer();
			codeEngine = new CodeEngine();
			imageFormat = ImageFormat.Png;
			barcodeSpec = null;
			barcodeImage = null;
			showCheckSumChar = true;
			shortTallRatio = 0.4f;
			startChar = 'A';
			stopChar = 'A';
			I = 1;
			showStartStopInText = true;
			N = 2.0f;
			bearerBarHori = 0.0f;
			bearerBarVert = 0.0f;
			upceNumberSystem = 0;
			supHeight = 0.8f;
			supSpace = 0.0f;
			compositeSymbol = false;
			m_SegmentWidth = 2;
			ccY = 3.0f;
			ccData = "";
			LinearType = -1;
			ccXtoYRatio = 1.0f;
			ccb = 0;
			ccRowCount = 0;
			ccColumnCount = 0;
			ccECL = 0;
			processTilde = false;
			dataMode = 1;
			ecl = 2;
			rowCount = 3;
			columnCount = 5;
			truncated = false;
			macro = false;
			macroSegmentIndex = macroSegmentCount = macroFileIndex = 0;
			formatMode = 0;
			structuredAppend = false;
			symbolCount = 1;
			symbolIndex = 1;
			fileID = 0;
			parity = 0;
			version = 1;
			eci = 3;
			fnc1_mode = 0;
			applicationIndicator = 0;
			uom = 0;
			barcodeWidth = 0.0f;
			barcodeHeight = 0.0f;
			barWidth = 0.0f;
			barHeight = 0.0f;
			cpi = 0.0f;
			leftMargin = rightMargin = topMargin = bottomMargin = 0.0f;
			// -10000 is below the -1000 threshold, so the 5-pixel default text margin applies.
			textMargin = -10000.0f;
			autoResizing = false;
			barAlignment = 1;
			foreColor = Color.Black;
			backgroundColor = Color.White;
			textColor = Color.Black;
			topTextFont = new Font("Arial", 12, FontStyle.Regular);
			topTextColor = Color.Black;
			showTopText = true;
			// Mode 2 means render failures produce an image showing the message and no exception.
			exceptionMode = 2;
			exceptionMsg = "invalid";
			exceptionFont = new Font("Arial", 12, FontStyle.Regular);
			exceptionColor = Color.Black;
			exceptionPos = 1;
			generatedWidthInPixel = 0;
			generatedHeightInPixel = 0;
			resolution = 72;
			rotate = 0;
			featureMode = -1;
			bearerBar = 0;
			showText = true;
			textFont = new Font("Arial", 11, FontStyle.Regular);
			trial = true;
			displayFreq = 3;
			trialMessage = "Trial Version";
			trialFont = new Font("Arial", 12, FontStyle.Regular);
			trialColor = Color.Red;
			trialMessagePosition = 0;

			// Sends the initial sizes to the renderer so it has pixel values before the first
			// render.
			adjustDimensionParameters();
		}

		string trialMessage;
		Font trialFont;
		Color trialColor;
		int trialMessagePosition;
		int displayFreq;
		bool trial;

		/// <summary>
		/// Convert a dimension in the current unit of measurement to pixels
		/// </summary>
		/// <param name="value">dimension</param>
		/// <param name="rounding">conversion flag</param>
		/// <returns>value in pixels</returns>
		private int adjustDotParameterToInt(float value, bool rounding)
		{
			if (uom == 1) {
				return BarcodeUnitConverter.getSizePixelfromCM(resolution, value, rounding);
			}
			if (uom == 2) {
				return BarcodeUnitConverter.getSizePixelfromInch(resolution, value, rounding);
			}
			return BarcodeUnitConverter.getSizePixelfromPixel(value, rounding);
		}

		/// <summary>
		/// Pass barcode dimensions in pixels to the renderer
		/// </summary>
		private void adjustDimensionParameters()
		{
			float width = barcodeWidth - leftMargin - rightMargin;
			float height = barcodeHeight - topMargin - bottomMargin;
			if (width > 0f) {
				barcode.width = adjustDotParameterToInt(width, true);
			}
			if (height > 0f) {
				barcode.height = adjustDotParameterToInt(height, true);
			}
			barcode.barWidth = adjustDotParameterToInt(barWidth, false);
			barcode.barHeight = adjustDotParameterToInt(barHeight, false);
			if (barcodeSpec != null && autoResizing) {
				barcode.barWidth = 1;
				barcode.barHeight = 1;
			}
			barcode.leftMargin = adjustDotParameterToInt(leftMargin, true);
			barcode.rightMargin = adjustDotParameterToInt(rightMargin, true);
			barcode.topMargin = adjustDotParameterToInt(topMargin, true);
			barcode.bottomMargin = adjustDotParameterToInt(bottomMargin, true);
			barcode.bearerBarHori = adjustDotParameterToInt(bearerBarHori, true);
			barcode.bearerBarVert = adjustDotParameterToInt(bearerBarVert, true);
			barcode.supSpace = adjustDotParameterToInt(supSpace, true);
		}

		/// <summary>
		/// Enable or disable trial mode
		/// </summary>
		/// <param name="flag"></param>
		public void isTrial(bool flag)
		{
			this.trial = flag;
		}

		public void displayFrequency(int freq)
		{
			// Values of 1 or below are stored as 1, which makes getRandomBoolean always return
			// true.
			this.displayFreq = freq <= 1 ? 1 : freq;
		}

		/// <summary>
		/// Change the trial message content
		/// </summary>
		/// <param name="message"></param>
		public void messageContent(string message)
		{
			this.trialMessage = message;
		}

		/// <summary>
		/// Change the trial message use font style
		/// </summary>
		/// <param name="font"></param>
		public void messageFontStyle(Font font)
		{
			trialFont = font;
		}

		/// <summary>
		/// Change the trial message use font color
		/// </summary>
		/// <param name="color"></param>
		public void messageColor(Color color)
		{
			trialColor = color;
		}

		/// <summary>
		/// Set the position of trial message
		/// </summary>
		/// <param name="pos"></param>
		public void messagePosition(int pos)
		{
			trialMessagePosition = pos;
		}

		/// <summary>
		/// Get barcode image format
		/// </summary>
		/// <returns>ImageFormat object</returns>
		public ImageFormat getImageFormat()
		{
			return imageFormat;
		}

		/// <summary>
		/// Set barcode image format
		/// </summary>
		/// <param name="imageFormat">ImageFormat object</param>
		public void setImageFormat(ImageFormat imageFormat)
		{
			this.imageFormat = imageFormat;
		}

		/// <summary>
		/// Get data
		/// </summary>
		/// <returns>Data in string format</returns>
		public string getData()
		{
			return data;
		}

		/// <summary>
		/// Set data
		/// </summary>
		/// <param name="data">Data string</param>
		public void setData(string data)
		{
			this.data = data;
		}

		public string getSData()
		{
			return m_SData;
		}

		public void setSData(string sData)
		{
			m_SData = sData;
		}

		/// <summary>
		/// Get barcode type
		/// </summary>
		/// <returns>Barcode type</returns>
		public int getType()
		{
			return type;
		}

		/// <summary>
		/// Set barcode type
		/// </summary>
		/// <param name="type">Barcode type</param>
		public void setType(int type)
		{
			this.type = type;
		}

		/// <summary>
		/// Return addCheckSum
		/// </summary>
		/// <returns>true/false</returns>
		public bool isAddCheckSum()
		{
			return addCheckSum;
		}
		
		/// <summary>
		/// Set addCheckSum
		/// </summary>
		/// <param name="addCheckSum">true/false</param>
		public void setAddCheckSum(bool addCheckSum)
		{
			this.addCheckSum = addCheckSum;
		}
		
		/// <summary>
		/// Return showCheckSumChar
		/// </summary>
		/// <returns>true/false</returns>
		public bool isShowCheckSumChar()
		{
			return showCheckSumChar;
		}

		/// <summary>
		/// Set showCheckSumChar
		/// </summary>
		/// <param name="showCheckSumChar">true/false</param>
		public void setShowCheckSumChar(bool showCheckSumChar)
		{
			this.showCheckSumChar = showCheckSumChar;
		}

		/// <summary>
		/// Get shortTallRatio, short to tall ratio
		/// </summary>
		/// <returns>shortTallRatio</returns>
		public float getShortTallRatio()
		{
			return shortTallRatio;
		}

		/// <summary>
		/// Set shortTallRatio
		/// </summary>
		/// <param name="shortTallRatio">ShortTallRatio</param>
		public void setShortTallRatio(float shortTallRatio)
		{
			this.shortTallRatio = shortTallRatio;
		}

		/// <summary>
		/// Get startChar
		/// </summary>
		/// <returns>startChar</returns>
		public char getStartChar()
		{
			return startChar;
		}

		/// <summary>
		/// Set startChar
		/// </summary>
		/// <param name="startChar">startChar</param>
		public void setStartChar(char startChar)
		{
			this.startChar = startChar;
		}

		/// <summary>
		/// Get stopChar
		/// </summary>
		/// <returns>stopChar</returns>
		public char getStopChar()
		{
			return stopChar;
		}

		/// <summary>
		/// Set stopChar
		/// </summary>
		/// <param name="stopChar">stopChar</param>
		public void setStopChar(char stopChar)
		{
			this.stopChar = stopChar;
		}

		/// <summary>
		/// Get interval width ratio
		/// </summary>
		/// <returns>I</returns>
		public float getI()
		{
			return I;
		}

		/// <summary>
		/// Set interval width ratio, float
		/// </summary>
		/// <param name="I">ratio</param>
		public void setI(float I)
		{
			this.I = I;
		}

		/// <summary>
		/// Return showStartStopInText
		/// </summary>
		/// <returns>true/false</returns>
		public bool isShowStartStopInText()
		{
			return showStartStopInText;
		}

		/// <summary>
		/// Set showStartStopInText
		/// </summary>
		/// <param name="showStartStopInText">true/false</param>
		public void setShowStartStopInText(bool showStartStopInText)
		{
			this.showStartStopInText = showStartStopInText;
		}

		/// <summary>
		/// Get N
		/// </summary>
		/// <returns>N</returns>
		public float getN() 
		{
			return N;
		}
		
		/// <summary>
		/// Set N
		/// </summary>
		/// <param name="N">wide to narrow ratio</param>
		public void setN(float N)
		{
			this.N = N;
		}
 
 		/// <summary>
		/// Get bearerBarHori
		/// </summary>
		/// <returns>bearerBarHori</returns>
		public float getBearerBarHori() 
		{
			return bearerBarHori;
		}
		
		/// <summary>
		/// Set bearerBarHori
		/// </summary>
		/// <param name="bearerBarHori">horizontal bearer bar width</param>
		public void setBearerBarHori(float bearerBarHori)
		{
			this.bearerBarHori = bearerBarHori;
		}

 		/// <summary>
		/// Get bearerBarVert
		/// </summary>
		/// <returns>bearerBarVert</returns>
		public float getBearerBarVert() 
		{
			return bearerBarVert;
		}
		
		/// <summary>
		/// Set bearerBarVert
		/// </summary>
		/// <param name="bearerBarVert">vertical bearer bar width</param>
		public void setBearerBarVert(float bearerBarVert)
		{
			this.bearerBarVert = bearerBarVert;
		}
 
		/// <summary>
		/// Get upceNumberSystem of UPC-E
		/// </summary>
		/// <returns>upceNumberSystem</returns>
		public int getUpceNumberSystem() 
		{
			return upceNumberSystem;		
		}		

		/// <summary>
		/// Set upceNumberSystem of UPC-E
		/// </summary>
		/// <param name="upceNumberSystem">0 or 1</param>
		public void setUpceNumberSystem(int upceNumberSystem) 
		{
			this.upceNumberSystem = upceNumberSystem;
		}

		/// <summary>
		/// Get supHeight of add-on
		/// </summary>
		/// <returns>supHeight</returns>
		public float getSupHeight() 
		{		
			return supHeight;	
		}		

		/// <summary>
		/// Set supHeight of add-on
		/// </summary>
		/// <param name="supHeight">supHeight</param>
		public void setSupHeight(float supHeight) 
		{
			this.supHeight = supHeight;
		}
		
		/// <summary>
		/// Get supSpace of add-on
		/// </summary>
		/// <returns>supSpace</returns>
		public float getSupSpace() 
		{		
			return supSpace;	
		}		

		/// <summary>
		/// Set supSpace of add-on
		/// </summary>
		/// <param name="supSpace">supSpace</param>
		public void setSupSpace(float supSpace) 
		{
			this.supSpace = supSpace;
		}	

		/// <summary>
		/// Get compositeSymbol
		/// </summary>
		/// <returns>true/false</returns>
		public bool getCompositeSymbol() 
		{
			return compositeSymbol; 
		}		
			
		/// <summary>
		/// Set compositeSymbol
		/// </summary>
		/// <param name="compositeSymbol">true/false</param>
		public void setCompositeSymbol(bool compositeSymbol) 
		{
			this.compositeSymbol = compositeSymbol;	
		}

		/// <summary>
		/// Get segmentWidth of GS1 Databar
		/// </summary>
		/// <returns>segment width</returns>
		public int getSegmentWidth() 
		{
			return m_SegmentWidth; 
		}		
			
		/// <summary>
		/// Set segmentWidth of GS1 Databar
		/// </summary>
		/// <param name="segmentWidth">segment width</param>
		public void setSegmentWidth(int segmentWidth) 
		{
			m_SegmentWidth = segmentWidth;	
		}

		public bool isProcessTilde()
		{
			return processTilde;
		}

		public void setProcessTilde(bool processTilde)
		{
			this.processTilde = processTilde;
		}

		public int getDataMode()
		{
			return dataMode;
		}

		public void setDataMode(int dataMode)
		{
			this.dataMode = dataMode;
		}

		public int getEcl()
		{
			return ecl;
		}

		public void setEcl(int ecl)
		{
			this.ecl = ecl;
		}		
		
		public int getRowCount()
		{
			return rowCount;
		}

		public void setRowCount(int rowCount)
		{
			this.rowCount = rowCount;
		}		

		public int getColumnCount()
		{
			return columnCount;
		}

		public void setColumnCount(int columnCount)
		{
			this.columnCount = columnCount;
		}
		
		public bool isTruncated()
		{
			return truncated;
		}

		public void setTruncated(bool truncated)
		{
			this.truncated = truncated;
		}

		#region Macro, StructuredAppend
		
		public bool IsMacro()
		{
			return macro;
		}

		public void setMacro(bool macro)
		{
			this.macro = macro;
		}

		public int getMacroSegmentIndex()
		{
			return macroSegmentIndex;
		}

		public void setMacroSegmentIndex(int macroSegmentIndex)
		{
			this.macroSegmentIndex = macroSegmentIndex;
		}
		
		public int getMacroSegmentCount()
		{
			return macroSegmentCount;
		}

		public void setMacroSegmentCount(int macroSegmentCount)
		{
			this.macroSegmentCount = macroSegmentCount;
		}
		
		public int getMacroFileIndex()
		{
			return macroFileIndex;
		}

		public void setMacroFileIndex(int macroFileIndex)
		{
			this.macroFileIndex = macroFileIndex;
		}

		public int getFormatMode()
		{
			return formatMode;
		}

		public void setFormatMode(int formatMode)
		{
			this.formatMode = formatMode;
		}		
		
		public bool IsStructuredAppend()
		{
			return structuredAppend;
		}

		public void setStructuredAppend(bool structuredAppend)
		{
			this.structuredAppend = structuredAppend;
		}

		public int getSymbolCount()
		{
			return symbolCount;
		}

		public void setSymbolCount(int symbolCount)
		{
			this.symbolCount = symbolCount;
		}
		
		public int getSymbolIndex()
		{
			return symbolIndex;
		}

		public void setSymbolIndex(int symbolIndex)
		{
			this.symbolIndex = symbolIndex;
		}
	
		public int getFileID()
		{
			return fileID;
		}

		public void setFileID(int fileID)
		{
			this.fileID = fileID;
		}

		public int getParity()
		{
			return parity;
		}

		public void setParity(int parity)
		{
			this.parity = parity;
		}
		#endregion

		public int getVersion() 
		{
			return version;
		}
		
		public void setVersion(int version) 
		{
			this.version = version;
		}

		public int getEci() 
		{
			return eci;
		}

		public void setEci(int eci) 
		{
			this.eci = eci;		
		}

		public int getFnc1Mode()
		{
			return fnc1_mode;
		}

		public void setFnc1Mode(int func1Mode)
		{
			fnc1_mode = func1Mode;
		}
	
		public int getApplicationIndicator()
		{
			return applicationIndicator;
		}

		public void setApplicationIndicator(int applicationIndicator)
		{
			this.applicationIndicator = applicationIndicator;
		}

		public int getUOM()
		{
			return uom;
		}

		public void setUOM(int uom)
		{
			this.uom = uom;
		}

		public float getBarcodeWidth()
		{
			return barcodeWidth;
		}

		public void setBarcodeWidth(float barcodeWidth)
		{
			this.barcodeWidth = barcodeWidth;
		}

		public float getBarcodeHeight()
		{
			return barcodeHeight;
		}

		public void setBarcodeHeight(float barcodeHeight)
		{
			this.barcodeHeight = barcodeHeight;
		}

		public float getBarWidth()
		{
			return barWidth;
		}

		public void setBarWidth(float barWidth)
		{
			this.barWidth = barWidth;
		}

		public float getBarHeight()
		{
			return barHeight;
		}

		public void setBarHeight(float barHeight)
		{
			this.barHeight = barHeight;
		}

		public float getCpi()
		{
			return cpi;
		}

		public void setCpi(float cpi)
		{
			this.cpi = cpi;
		}

		public float getLeftMargin()
		{
			return leftMargin;
		}

		public void setLeftMargin(float leftMargin)
		{
			this.leftMargin = leftMargin;
		}

		public float getRightMargin()
		{
			return rightMargin;
		}

		public void setRightMargin(float rightMargin)
		{
			this.rightMargin = rightMargin;
		}

		public float getTopMargin()
		{
			return topMargin;
		}

		public void setTopMargin(float topMargin)
		{
			this.topMargin = topMargin;
		}

		public float getBottomMargin()
		{
			return bottomMargin;
		}

		public void setBottomMargin(float bottomMargin)
		{
			this.bottomMargin = bottomMargin;
		}

		public float getTextMargin()
		{
			return textMargin;
		}

		public void setTextMargin(float textMargin)
		{
			this.textMargin = textMargin;
		}

		public bool getAutoResizing()
		{
			return autoResizing;
		}

		public void setAutoResizing(bool isAutoResizing)
		{
			autoResizing = isAutoResizing;
		}

		public int getBarAlignment()
		{
			return barAlignment;
		}
			
		public void setBarAlignment(int barAlignment)
		{
			this.barAlignment = barAlignment;
		}

		public Color getForeColor()
		{
			return foreColor;
		}
		
		public void setForeColor(Color foreColor)
		{
			this.foreColor = foreColor;
		}

		public Color getBackgroundColor()
		{
			return backgroundColor;
		}

		public void setBackgroundColor(Color backgroundColor)
		{
			this.backgroundColor = backgroundColor;
		}

		public Color getTextColor()
		{
			return textColor;
		}

		public void setTextColor(Color textColor)
		{
			this.textColor = textColor;
		}

		public Font getTopTextFont()
		{
			return topTextFont;
		}
		public void setTopTextFont(Font font)
		{
			this.topTextFont = font;
		}

		public Color getTopTextColor()
		{
			return topTextColor;
		}

		public void setTopTextColor(Color color)
		{
			this.topTextColor = color;
		}

		public bool getShowTopText()
		{
			return showTopText ;
		}

		public void setShowTopText(bool flag)
		{
			this.showTopText = flag;
		}

		public int getExceptionMode()
		{
			return exceptionMode;
		}

		public void setExceptionMode(int mode)
		{
			exceptionMode = mode;
		}

		public string getExceptionMessage()
		{
			return exceptionMsg;
		}

		public void setExceptionMessage(string msg)
		{
			if(msg == null)
				return;

			exceptionMsg = msg;
		}

		public Font getExceptionFont()
		{
			return exceptionFont;
		}

		public void setExceptionFont(Font font)
		{
			exceptionFont = font;			
		}

		public Color getExceptionColor()
		{
			return exceptionColor;
		}

		public void setExceptionColor(Color color)
		{
			exceptionColor = color;
		}

		public int getExceptionPosition()
		{
			return exceptionPos;
		}

		public void setExceptionPosition(int position)
		{
			exceptionPos = position;
		}

		public int getResolution()
		{
			return resolution;
		}

		public void setResolution(int resolution)
		{
			this.resolution = resolution;
		}

		public int getRotate() 
		{
			return rotate;
		}

		public void setRotate(int rotate) 
		{
			this.rotate = rotate;			
		}

		public int getBearerBar() 
		{
			return bearerBar;
		}
		
		public void setBearerBar(int bearerBar) 
		{
			this.bearerBar = bearerBar;			
		}		

		public bool isShowText()
		{
			return showText;
		}

		public void setShowText(bool showText)
		{
			this.showText = showText;
		}

		public Font getTextFont()
		{
			return textFont;
		}

		public void setTextFont(Font textFont)
		{
			this.textFont = textFont;
		}

		/// <summary>
		/// Render barcode to specified file
		/// </summary>
		/// <param name="imageFile">Output file</param>
		/// <returns>true/false</returns>
		public bool renderBarcode(string imageFile)
		{
			bool valid = true;

			try {				
				if (!generateBarcodeObject()) {
					throw new BarcodeException(BarcodeException.ERR_MSG_INVALID_DATA_MESSAGE);
				}
			} catch (BarcodeException be) {
				
				if (exceptionMode == 1) {
					throw new BarcodeException(be.getError());
				} else if (exceptionMode == 2) {
					valid = false;
					showException();
				} else {
					return false;
				}
			}  

			int err = saveImageToFile(imageFile);
			if ((err != 0) && (exceptionMode == 1)) {
				throw new BarcodeException(BarcodeException.ERR_MSG_INVALID_PARAMETERS);
			}
			if (err != 0) {
				return false;
			}

			return valid;
		}

		/// <summary>
		/// Render barcode to Graphics.
		/// </summary>
		/// <param name="graphics">graphic conext</param>
		/// <returns>true/false</returns>
		public bool renderBarcode(Graphics graphics)
		{			
			bool valid = true;
			try {				
				if (!generateBarcodeObject()) {
					throw new BarcodeException(BarcodeException.ERR_MSG_INVALID_DATA_MESSAGE);
				}
			} catch (BarcodeException be) {				
				if (exceptionMode == 1) {
					throw new BarcodeException(be.getError());
				} else if (exceptionMode == 2) {
					valid = false;
					showException();
				} else {
					return false;
				}
			}  
			
			if (barcodeImage == null) {
				return false;
			}

			// Draws at the origin with no scaling. Callers choose the target area through the
			// Graphics transform.
			graphics.DrawImage(barcodeImage, 0, 0);
			return valid;			
		}

		/// <summary>
		/// Returns null only when exceptionMode is neither 1 nor 2. In mode 2 the returned bitmap
		/// is the error image.
		/// </summary>
		public Bitmap renderBarcode() 
        {      
			try {				
				if (!generateBarcodeObject()) {
					throw new BarcodeException(BarcodeException.ERR_MSG_INVALID_DATA_MESSAGE);
				}
			} catch (BarcodeException be) {				
				if (exceptionMode == 1) {
					throw new BarcodeException(be.getError());
				} else if (exceptionMode == 2) {
					showException();
				} else {
					return null;
				}
			}  

            return barcodeImage;   
		}

		/// <summary>
		/// Render barcode to specified stream with specified image format.
		/// </summary>
		/// <param name="stream">output stream</param>
		/// <param name="format">image format</param>
		/// <returns>true/false</returns>
		public bool renderBarcode(Stream stream, ImageFormat format)
		{
			bool valid = true;

			try {				
				if (!generateBarcodeObject()) {
					throw new BarcodeException(BarcodeException.ERR_MSG_INVALID_DATA_MESSAGE);
				}
			} catch (BarcodeException be) {
				if (exceptionMode == 1) {
					throw new BarcodeException(be.getError());
				} else if (exceptionMode == 2) {
					valid = false;
					showException();
				} else {
					return false;
				}
			}  
			
			if (barcodeImage == null) {
				return false;
			}

			try {
				if (barcodeImage != null) {	
					// Adjust Resolution
					Bitmap newImage = new System.Drawing.Bitmap(barcodeImage.Width, barcodeImage.Height, System.Drawing.Imaging.PixelFormat.Format24bppRgb);
					newImage.SetResolution(resolution + 0.5f, resolution + 0.5f);
					Graphics newgraphics = System.Drawing.Graphics.FromImage(newImage);				
					newgraphics.DrawImage(barcodeImage, new Point(0, 0));
					newgraphics.Dispose();
					barcodeImage.Dispose();
					barcodeImage = newImage;
					barcodeImage.Save(stream, format);
				}
			} catch (System.Exception) {
				return false;
			}

			return valid;		
		}

		/// <summary>
		/// Runs the whole pipeline: tilde and FNC1 setup, data assignment, picking the symbology,
		/// applying parameters, validate/translate, then painting. Returns false only for an FNC1
		/// conflict or a message that is not GS1-compatible. Every other failure is thrown as
		/// BarcodeException, so render callers deal with both paths in the same way.
		/// </summary>
		private bool generateBarcodeObject()
		{
			generatedWidthInPixel = 0;
			generatedHeightInPixel = 0;
			codeEngine.getFeatureSupport().setTilde(processTilde);
			// Type 26, and composite types 201-203 whose linear part is type 26, always use FNC1
			// mode 1. This overrides whatever the caller set and persists in the field for later
			// renders.
			if (type == 26) {
				fnc1_mode = 1;
			}

			if (type == 201 || type == 202 || type == 203) {
				if (LinearType == 26) {
					fnc1_mode = 1;
				}

			}

			if (fnc1_mode == 1) {
				// FNC1 in the first position is accepted only for types 26, 102 and 103, or for a
				// composite whose linear part is type 26. Any other type with mode 1 makes
				// generation fail.
				if (type == 26 || type == 102 || type == 103 || LinearType == 26) {
					codeEngine.getFeatureSupport().setFNC1In1stPos(true);
				} else {
					return false;
				}
				if (!codeEngine.validateGS1CompatibleMessage(data)) {
					return false;
				}
			}
			
			try {
				// Data, supplementary data and composite data are assigned together. Any failure
				// here is reported as invalid parameters, not invalid data.
				codeEngine.assignDataMessage(data, m_SData, ccData);
			} catch (System.Exception) {				
				throw new BarcodeException(BarcodeException.ERR_MSG_INVALID_PARAMETERS);
			}

			// A new symbology object is built on every render, so the settings in
			// updateBarcodeSpecParameters have to be applied again each time.
			barcodeSpec = BarcodeFactory.GetBarcodeEncode(type);

			int err;
			try {
				err = updateBarcodeSpecParameters();
				if (err != 0) {
					throw new BarcodeException(BarcodeException.ERR_MSG_INVALID_PARAMETERS);
				}
			} catch (System.Exception) {
				throw new BarcodeException(BarcodeException.ERR_MSG_INVALID_PARAMETERS);
			}

			try {
				err = generateDisplayBarcodes();

				if (err != 0) {
					throw new BarcodeException(BarcodeException.ERR_MSG_INVALID_DATA_MESSAGE);
				}	
				if (barcode == null) {
					throw new BarcodeException(BarcodeException.ERR_MSG_INVALID_DATA_MESSAGE);
				}
			} catch (System.Exception) {
				throw new BarcodeException(BarcodeException.ERR_MSG_INVALID_DATA_MESSAGE);
			}

			err = generateThumbnailImage();
			if (err != 0) {
				throw new BarcodeException(BarcodeException.ERR_MSG_INVALID_DATA_MESSAGE);
			}

			if (barcodeImage == null) {
				throw new BarcodeException(BarcodeException.ERR_MSG_INVALID_DATA_MESSAGE);
			}

			return true;
		}

		/// <summary>
		/// Update BarcodeSpec parameters
		/// </summary>
		/// <returns>err of error code</returns>
		private int updateBarcodeSpecParameters()
		{
			barcodeSpec.setShowCheckSumChar(showCheckSumChar);
			barcodeSpec.setWideNarrowRatio(N);
			// The text margin defaults to 5 pixels. Any textMargin above -1000 replaces it,
			// converted from the unit of measurement. The font's internal top margin is then
			// subtracted so the gap is measured from the visible glyph tops.
			int margin = 5;

			if (textMargin > -1000) {
				margin = adjustDotParameterToInt(textMargin, true);
			}
			if (!(barcodeSpec is SpacedTextBarcode)) {
				margin -= (int)(FontMetrics.GetFontTopMargin(textFont) + 0.5);
				barcodeSpec.setTextMarginInPixel(margin);
			}
			else {
				// calculate ge the gap between the image (not thumbnail) and top text.
				double ge = (1.0 - barcodeSpec.getAscenderFullRatio()) * adjustDotParameterToInt(barHeight, true) + 0.9;
				margin -= (int)ge;
				margin -= (int)(FontMetrics.GetFontTopMargin(textFont) + 0.5);
				barcodeSpec.setTextMarginInPixel(margin);
			}

			// Each cast below depends on BarcodeFactory returning that subclass for the given type
			// code. Changing the factory mapping breaks these casts at run time.
			if (barcodeSpec.getType() == 43 || barcodeSpec.getType() == 44 || barcodeSpec.getType() == 45) {
				((UpcEBarcode)barcodeSpec).setUpceNumberSystem(upceNumberSystem);
			}

			if (barcodeSpec.isTypeWithAddOn()) {
				barcodeSpec.setSupplementaryPrimeRatio(supHeight);
			}

			if (barcodeSpec.getType() == 13 || barcodeSpec.getType() == 46 || barcodeSpec.getType() == 14) {
				((TopTextBarcode)barcodeSpec).showTopText = showTopText;
			}

			if (barcodeSpec.getType() == 15 || barcodeSpec.getType() == 16 || barcodeSpec.getType() == 47) {
				((AltTopTextBarcode)barcodeSpec).showTopText = showTopText;
			}

			if (barcodeSpec.getType() == 3 || barcodeSpec.getType() == 4) {
				barcodeSpec.setIntervalWidthRatio(I);
				barcodeSpec.setShowStartStopInText(showStartStopInText);
			}

			if (barcodeSpec.getType() == 0) {
				((StartStopBarcode)barcodeSpec).setStartChar(startChar);
				((StartStopBarcode)barcodeSpec).setStopChar(stopChar);
			}

			if (barcodeSpec.getType() == 51) {
				((CompositeSymbolBarcode)barcodeSpec).setCompositeSymbol(compositeSymbol);
			}

			if (barcodeSpec.getType() == 53) {
				((SegmentedBarcode)barcodeSpec).setSegmentWidth(m_SegmentWidth);
			}
			
			if (barcodeSpec.getType() == 38 || barcodeSpec.getType() == 37) {
				barcodeSpec.setDescenderFullRatio(shortTallRatio);
			}

			// Barcode type specific parameters.
			if (barcodeSpec.getType() == 101) {
				((Pdf417Barcode)barcodeSpec).dataMode = dataMode;
				((Pdf417Barcode)barcodeSpec).ecl = ecl;
				((Pdf417Barcode)barcodeSpec).rowCount = rowCount;
				((Pdf417Barcode)barcodeSpec).columnCount = columnCount;
				((Pdf417Barcode)barcodeSpec).truncated = truncated;
				if (macro) {
					// Segment index and count are packed in decimal: index*100000+count. Example:
					// segment 3 of 12 gives 300012. A count of 100000 or more would overlap the
					// index.
					int highWord = (macroSegmentIndex * 100000 + macroSegmentCount);
					codeEngine.getCtrlFuncMgr().addCtrlItem(0x2A1000, highWord, 0);
					codeEngine.getCtrlFuncMgr().addCtrlItem(0x2A1001, macroFileIndex, 0);
				}
			} else if (barcodeSpec.getType() == 104) {
				((MicroQrBarcode)barcodeSpec).dataMode = dataMode;
				((MicroQrBarcode)barcodeSpec).version = version;
				if (macro) {
					int highWord = (macroSegmentIndex * 100000 + macroSegmentCount);
					codeEngine.getCtrlFuncMgr().addCtrlItem(0x2A1000, highWord, 0);
					codeEngine.getCtrlFuncMgr().addCtrlItem(0x2A1001, macroFileIndex, 0);
				}

			} else if (barcodeSpec.getType() == 102) {
				((MaxiCodeBarcode)barcodeSpec).dataMode = dataMode;
				((MaxiCodeBarcode)barcodeSpec).sizeMode = formatMode;

				if (fnc1_mode == 1) {
					codeEngine.getCtrlFuncMgr().addCtrlItem(0x2A0401, 0, 0);
				} else if (fnc1_mode == 2) {
					codeEngine.getCtrlFuncMgr().addCtrlItem(0x2A0402, applicationIndicator, 0);
				}

				if (structuredAppend) {
					// Structured append packs the index into the high 16 bits and the count into
					// the low 16. Example: symbol 2 of 4 gives (2<<16)+4 = 131076.
					int highWord = (symbolIndex << 16) + symbolCount;
					codeEngine.getCtrlFuncMgr().addCtrlItem(0x2A1000, highWord, 0);
					codeEngine.getCtrlFuncMgr().addCtrlItem(0x2A1001, fileID, 0);
				}

			} else if (barcodeSpec.getType() == 103) {
				((QrCodeBarcode)barcodeSpec).dataMode = dataMode;
				((QrCodeBarcode)barcodeSpec).version = version;
				((QrCodeBarcode)barcodeSpec).ecl = ecl;

				// ECI 3 is the default and adds no control item. Only other values are written
				// into the symbol.
				if (eci != 3) {
					codeEngine.getCtrlFuncMgr().addCtrlItem(0x2A0200, eci, 0);
				}
				if (fnc1_mode == 1) {
					codeEngine.getCtrlFuncMgr().addCtrlItem(0x2A0401, 0, 0);
				} else if (fnc1_mode == 2) {
					codeEngine.getCtrlFuncMgr().addCtrlItem(0x2A0402, applicationIndicator, 0);
				}
	
				if (structuredAppend) {
					int highWord = (symbolIndex << 16) + symbolCount;
					codeEngine.getCtrlFuncMgr().addCtrlItem(0x2A1000, highWord, 0);
				}

			} else if (barcodeSpec.getType() == 105) {
				((DataMatrixBarcode)barcodeSpec).dataMode = dataMode;
				((DataMatrixBarcode)barcodeSpec).version = version;				
			}
	
			if (barcodeSpec.getType() == 201) {
				((CompositeEanBarcode)barcodeSpec).LinearType = LinearType;			
				((CompositeEanBarcode)barcodeSpec).CCXtoYRatio = ccXtoYRatio;			
			} else if (barcodeSpec.getType() == 202) {
				((CompositeRssBarcode)barcodeSpec).LinearType = LinearType;			
				((CompositeRssBarcode)barcodeSpec).CCXtoYRatio = ccXtoYRatio;			
				((CompositeRssBarcode)barcodeSpec).CCBVersion = ccb;
			} else if (barcodeSpec.getType() == 203) {
				((CompositeCcBarcode)barcodeSpec).LinearType = LinearType;			
				((CompositeCcBarcode)barcodeSpec).CCXtoYRatio = ccXtoYRatio;			
				((CompositeCcBarcode)barcodeSpec).CCCRowCount = ccRowCount;			
				((CompositeCcBarcode)barcodeSpec).CCCColumnCount = ccColumnCount;			
				((CompositeCcBarcode)barcodeSpec).CCCECL = ccECL;			
			}

			return 0;
		}

		/// <summary>
		/// Runs verify, then validate, then translation before any sizing, because dimension
		/// calculation depends on the translated content. Any non-zero step result is thrown as
		/// invalid data.
		/// </summary>
		private int generateDisplayBarcodes()
		{
			barcode.setBarcodeSpec(barcodeSpec);

			int err = barcodeSpec.verify(codeEngine);
			if (err != 0) {
				throw new BarcodeException(BarcodeException.ERR_MSG_INVALID_DATA_MESSAGE);
			}

			err = barcodeSpec.validate(codeEngine);
			if (err != 0) {
				throw new BarcodeException(BarcodeException.ERR_MSG_INVALID_DATA_MESSAGE);
			}

			// Retrieve text font, convert to image's resolution
			barcode.textFont = BarcodeUnitConverter.getFontSize(textFont, resolution, uom);

			barcode.minorTextFont1 = BarcodeUnitConverter.getFontSize(topTextFont, resolution, uom);

			barcode.updateFeatureStatus(addCheckSum, featureMode, bearerBar, showText);

			// Translate message based on barcode specification and put validated characters into different parts.
			err = barcode.translateMessage(codeEngine);
			if (err != 0) {
				throw new BarcodeException(BarcodeException.ERR_MSG_INVALID_DATA_MESSAGE);
			}

			//  translate the add-on message
			if (barcodeSpec.isTypeWithAddOn() && codeEngine.getRawSMsg().Length > 0) {
				err = barcode.translateSMessage(codeEngine.getValidMsgValSeq(false));
				if (err != 0) {
					throw new BarcodeException(BarcodeException.ERR_MSG_INVALID_DATA_MESSAGE);
				}
			}

			// Prepare for showing HRI if necessary
			barcode.prepareHRI(codeEngine.getValidMsgValSeq(true), codeEngine.getValidMsgValSeq(false));

			// Forecolor and backcolor
			barcode.setBarColor(foreColor);
			barcode.setSpaceColor(backgroundColor);
			barcode.textColor = textColor;

			barcode.minorTextColor1 = topTextColor;			
			barcode.updateBarcodeColor();

			// Pixel dimensions are set again here because barcodeSpec now exists, so auto-resizing
			// can force bar width and height to 1 before the renderer computes its size.
			adjustDimensionParameters();
			
			barcode.assignFeatureParameters(addCheckSum, featureMode, bearerBar, showText);			

			// Update barcode dimension
			barcode.updateBarcodeDimensionParameters();

			// Bars must be at least 1 px after unit conversion. Example: 0.01 cm at 72 dpi
			// truncates to 0 and is rejected as invalid parameters.
			if (barcode.barWidth < 1 || barcode.barHeight < 1) {
				throw new BarcodeException(BarcodeException.ERR_MSG_INVALID_PARAMETERS);
			}
			barcode.calculateBarcodeDimension(autoResizing, barAlignment);

			return 0;
		}

		/// <summary>
		/// Get random boolean value for trial version.
		/// </summary>
		/// <returns></returns>
		private bool getRandomBoolean()
		{
			// A frequency below 2 means the message shows every time. Otherwise it shows about 1
			// time in displayFreq. Example: with 3, Next(1000)%3==0 comes up 334 times in 1000.
			if (displayFreq < 2) {
				return true;
			}

			// A new Random is seeded from the clock, so two calls in quick succession can return
			// the same value.
			Random rand = new Random();
			return (rand.Next(1000) % displayFreq) == 0;
		}

		/// <summary>
		/// Builds the barcode bitmap: canvas = renderer size plus margins, plus one trial-message
		/// line when that line is placed at position 1. Returns ERR_PRINT_IMAGE_FAILED if any
		/// drawing step throws, so callers only see an error code.
		/// </summary>
		private int generateThumbnailImage()
		{
			try {
				int w = barcode.width + barcode.leftMargin + barcode.rightMargin;
				int h = barcode.height + barcode.topMargin + barcode.bottomMargin;
				int messageHeight = 0;
				
				// if in trial model, ge the actually size of the trial message
				if (trial == true && getRandomBoolean() == true && trialMessagePosition == 1) {
					Image img = new Bitmap(100, 100, System.Drawing.Imaging.PixelFormat.Format24bppRgb);
					Graphics imgGraphics = System.Drawing.Graphics.FromImage(img);
					SizeF sz = imgGraphics.MeasureString("Trial Message", BarcodeUnitConverter.getFontSize(trialFont, resolution, uom));
					messageHeight = (int)(sz.Height + 0.5);
					// Rotation 1 and 3 turn the bitmap a quarter turn after painting, so the
					// message strip goes onto the unrotated width to end up at the bottom.
					// Example: w=200, h=100, messageHeight=15, rotate=1 gives a 215x100 canvas
					// that shows as 100x215.
					if (rotate == 0 || rotate == 2)
						h += messageHeight;
					else
						w += messageHeight;
					imgGraphics.Dispose();
				}

				barcodeImage = new System.Drawing.Bitmap(w, h, System.Drawing.Imaging.PixelFormat.Format24bppRgb);
				barcode.SetTrial(trial);
				barcode.SetMessageContent(trialMessage);
				barcode.SetMessageFont(BarcodeUnitConverter.getFontSize(trialFont, resolution, uom));
				barcode.SetMessageColor(trialColor);
				barcode.SetDisplayFrequency(displayFreq);
				barcode.SetMessagePosition(trialMessagePosition);

				Graphics graphics = System.Drawing.Graphics.FromImage(barcodeImage);
				barcode.paint(graphics, rotate, messageHeight);

				// Rotate values 1..3 are applied as 270, 180 and 90 degree clockwise flips, which
				// match 90, 180 and 270 degrees anti-clockwise. Any other value leaves the image
				// unrotated.
				if (rotate == 1) {
					barcodeImage.RotateFlip(System.Drawing.RotateFlipType.Rotate270FlipNone);
				} else if (rotate == 2) {
					barcodeImage.RotateFlip(System.Drawing.RotateFlipType.Rotate180FlipNone);
				} else if (rotate == 3) {
					barcodeImage.RotateFlip(System.Drawing.RotateFlipType.Rotate90FlipNone);
				}

				// Draw trial message
				if (trial == true && getRandomBoolean() == true && trialMessagePosition == 1) {
					// Copying the bitmap before drawing text keeps the rotated pixels and gives a
					// new Graphics target that has no rotation state.
					Bitmap  bmp = (Bitmap)barcodeImage.Clone();
					barcodeImage = bmp;

					Image tmpImg = new Bitmap(1, 1, System.Drawing.Imaging.PixelFormat.Format24bppRgb);
					Graphics imgGraphics = System.Drawing.Graphics.FromImage(tmpImg);
					SizeF sz = imgGraphics.MeasureString(trialMessage, BarcodeUnitConverter.getFontSize(trialFont, resolution, uom));
					int mw = (int)(sz.Width + 0.5);
					imgGraphics.Dispose();

					int left, top;
					// After a quarter turn the image's width and height are swapped, so the
					// centring and bottom offset use h and w the other way round. Example: w=215,
					// h=100, mw=80, messageHeight=15 gives left=100/2-80/2=10 and top=215-15=200.
					if (rotate == 0 || rotate == 2) {
						left = w / 2 - mw / 2;
						top = h - messageHeight;
					} else {
						left = h / 2 - mw / 2;
						top = w - messageHeight;
					}
					graphics.Dispose();
					graphics = System.Drawing.Graphics.FromImage(barcodeImage);
					graphics.DrawString(trialMessage, 
						BarcodeUnitConverter.getFontSize(trialFont, resolution, uom), 
						new SolidBrush(trialColor), 
						left, 
						top);					
				}

				graphics.Dispose();
				// The +0.5 is there so that any code rounding the DPI back to an integer lands on
				// the requested value.
				barcodeImage.SetResolution(resolution + 0.5f, resolution + 0.5f);
			} catch (System.Exception) {
				return ERR_PRINT_IMAGE_FAILED;
			}

			return 0;
		}

		private int saveImageToFile(string imageFile)
		{
			FileStream fso = null;
			try {
				// FileMode.Create truncates an existing file. If an exception is thrown after
				// opening, the catch closes the stream.
				fso = File.Open(imageFile, FileMode.Create, System.IO.FileAccess.ReadWrite);

				if (barcodeImage != null) {	
					// Adjust Resolution

					Bitmap newImage = new System.Drawing.Bitmap(barcodeImage.Width, barcodeImage.Height, System.Drawing.Imaging.PixelFormat.Format24bppRgb);
					newImage.SetResolution(resolution + 0.5f, resolution + 0.5f);

					Graphics newgraphics = System.Drawing.Graphics.FromImage(newImage);				
					newgraphics.DrawImage(barcodeImage, new Point(0, 0));
					newgraphics.Dispose();
					barcodeImage.Dispose();
					barcodeImage = newImage;
					barcodeImage.Save(fso, imageFormat);
				}
				
				if (fso != null) {
					fso.Close();
				}	
			} catch (System.Exception) {
				if (fso != null) {
					fso.Close();
				}
				return ERR_UNDEFINED;
			}

			return 0;
		}

		/// <summary>
		/// Replaces the image with a blank canvas that holds only the message. exceptionPos 0 and 2
		/// choose padding presets, and any other value uses the third preset. Width is
		/// leftWidth+bottomHeight+text width, and height is topHeight+rightWidth+text height.
		/// Example: position 1 with 120x18 text gives 220x58.
		/// </summary>
		private void showException()
		{
			if (barcodeImage != null) {
				barcodeImage = null;
			}
			int x = 0;
			int y = 0;
			int topHeight = 0;
			int bottomHeight = 0;
			int leftWidth = 0;
			int rightWidth = 0;
			Color bkColor = Color.White;

			if (exceptionPos == 0) {
				topHeight = 0;
				leftWidth = 0;
				rightWidth = 40;
				bottomHeight = 100;
			} else if (exceptionPos == 2) {
				topHeight = 20;
				leftWidth = 0;
				rightWidth = 20;
				bottomHeight = 100;
			} else {
				topHeight = 20;
				leftWidth = 50;
				rightWidth = 20;
				bottomHeight = 50;
			}

			x = leftWidth + bottomHeight;
			y = topHeight + rightWidth;

			int msgWidth = 0;
			int msgHeight = 0;

			// An empty message gives a canvas built only from the padding values. The message
			// setter rejects null, so Length is always safe here.
			if (exceptionMsg.Length > 0) {
				// Calculate message length and Adjust size to save space
				Image img = new Bitmap(100, 100, System.Drawing.Imaging.PixelFormat.Format24bppRgb);
				Graphics imgGraphics = System.Drawing.Graphics.FromImage(img);
				SizeF sz = imgGraphics.MeasureString(exceptionMsg, BarcodeUnitConverter.getFontSize(exceptionFont, resolution, uom));
				msgWidth = (int)(sz.Width + 0.5);
				msgHeight = (int)(sz.Height + 0.5);
				x += msgWidth;
				y += msgHeight;
				imgGraphics.Dispose();
			}

			// Create a new image to save result
			barcodeImage = new System.Drawing.Bitmap(x, y, System.Drawing.Imaging.PixelFormat.Format24bppRgb);	
			
			Graphics graphics = System.Drawing.Graphics.FromImage(barcodeImage);
			
			graphics.FillRectangle(new SolidBrush(bkColor), 0, 0, x, y);
			
			if (exceptionMsg.Length > 0) {
				graphics.DrawString(exceptionMsg, 
						BarcodeUnitConverter.getFontSize(exceptionFont, resolution, uom), 
						new SolidBrush(exceptionColor), 
						leftWidth,
						topHeight);
			}		

			graphics.Dispose();

			// Save image size, user can get this size using getGeneratedBarcodeImageWidthInPixel()
			generatedWidthInPixel = x;
			generatedHeightInPixel = y;
		}

		/// <summary>
		/// Converts the final image width to the current unit. For pixels it goes through the pixel
		/// getter. An unknown uom returns 0.
		/// </summary>
		public float getGeneratedBarcodeImageWidth()
		{
			int width = barcode.width + barcode.leftMargin + barcode.rightMargin;
			if (generatedWidthInPixel > 0) {
				width = generatedWidthInPixel;
			}

			switch (uom) {
			case 1:
				return BarcodeUnitConverter.getSizeCMfromPixel(resolution, width);
			case 2:
				return BarcodeUnitConverter.geSizeInchfromPixel(resolution, width);
			case 0:
				return getGeneratedBarcodeImageWidthInPixel();
			default:
				return 0f;
			}
		}

		public float getGeneratedBarcodeImageHeight()
		{
			int height = barcode.height + barcode.topMargin + barcode.bottomMargin;
			if (generatedHeightInPixel > 0) {
				height = generatedHeightInPixel;
			}

			switch (uom) {
			case 1:
				return BarcodeUnitConverter.getSizeCMfromPixel(resolution, height);
			case 2:
				return BarcodeUnitConverter.geSizeInchfromPixel(resolution, height);
			case 0:
				return getGeneratedBarcodeImageHeightInPixel();
			default:
				return 0f;
			}
		}

		public int getGeneratedBarcodeImageWidthInPixel()
		{
			if (generatedWidthInPixel > 0) {
				return generatedWidthInPixel;
			}
			return barcode.width + barcode.leftMargin + barcode.rightMargin;
		}

		public int getGeneratedBarcodeImageHeightInPixel()
		{
			if (generatedHeightInPixel > 0) {
				return generatedHeightInPixel;
			}
			return barcode.height + barcode.topMargin + barcode.bottomMargin;
		}
	}
}
