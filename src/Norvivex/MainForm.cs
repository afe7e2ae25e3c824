/*
 * Reads a firmware image from an 8 KB I2C EEPROM through an Aardvark adapter, and reads another
 * from a hex text file. It decodes the firmware version stored 69 bytes past a fixed 25-byte
 * marker in each, and can write the file image to the EEPROM. The device is read at startup, on
 * Refresh and before each burn. Picking a file decodes its version and shows the burn controls
 * only if the marker is present. Burning reloads the file from filePath, writes it in 32-byte
 * pages and closes the adapter, then reads the EEPROM back and compares it with the file image
 * aligned at the marker.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using TotalPhase;
using System.IO;

namespace Norvivex
{
    public class MainForm : System.Windows.Forms.Form
    {
        /// <summary>
        /// Selects bits 23 to 26 (0x07800000), the integer part of the version; bits 27 to 31 take
        /// no part in the result.
        /// </summary>
        public const int	INT_PART_MASK  =        125829120;  // Mask for integer part of version number
		public const int    MAGIC_WORD_LEN =        25;         // Length of magic word 
		/// <summary>
		/// Bit 22, the first fraction bit, worth 0.5; each pass of the version loops divides this
		/// mask by two to reach the next lower bit.
		/// </summary>
		public const int    DEC_PART_FIRST_BIT_MASK =4194304;   // Mask for revert decimal part bits order
		/// <summary>
		/// Counted from the first byte of the marker, so with the 25-byte marker the four version
		/// bytes start 44 bytes after the marker ends.
		/// </summary>
		public const int	SW_VER_INFO_OFFSET =    69;         // Software version number offset after magic word finding
		public const int    SW_VER_INT_LEN =        4;          // Integer part length of Software version number
		public const int    SW_VER_DEC_LEN =        32;         // Decimal part length of Software version number 
		/// <summary>
		/// Larger than the 64e3-byte file limit in getDataFromFile, so one read takes in a whole
		/// accepted file.
		/// </summary>
		public const int	PAGE_SIZE =             81920;      // Page size in bytes to read from binary file
		public const int    PAGE_TO_WRITE_SIZE =    32;         // Page size in bytes to write to target EEPROM
		public const int	BUS_TIMEOUT =		    150;        // Ms bus timeout of i2c bus
		/// <summary>
		/// Also the wrap point for every marker and version index, so a position past the end
		/// continues at the start of the buffer.
		/// </summary>
		public const int	BUFFER_SIZE =		    8192;       // Size in bytes of the target EEPROM image
		public const int	I2C_BITRATE =		    400;        // Max bitrate of i2c bus
		public const int	DEVICE =			    0x50;       // Slave address of target EEPROM
		public const int	ADDRESS =			    0;          // Sart address in target EEPROM for reading and writing

        public const double TOOL_VERSION =           2.0;   // Version of update tool
        /// <summary>
        /// Set from the dialog by readFWversionFile and browse_Click; getDataFromFile opens it on
        /// every call, so a burn reads the file from disk again.
        /// </summary>
        public String filePath;                                 // String for saving path to to dowmload image file

        /// <summary>
        /// Marker searched for in both images; findMagicWord indexes it up to MAGIC_WORD_LEN, so
        /// its length must match that constant.
        /// </summary>
        private byte[] magicWord = { 0, 5, 0, 8, 28, 0, 88,
                                      3, 3, 3, 3, 3, 3, 3, 3, 3, 3, 3, 3, 3, 3, 3, 3, 3, 3 };
    
        private Label   stLabel1;
        private Label   verLabel;
        private OpenFileDialog openFileDialog1;
        private Button browse;
        private Button  burnButton;
        private Label   burnStatusLabel;
        private Label   stLabel3;
        private ProgressBar burnProgress;
        private Label   stLabel2;
        private Label   verLabelFile;
        private GroupBox            groupBox1;
        private GroupBox            groupBox2;
        private Label               pathLabel;
        private GroupBox groupBox3;
        private Button refreshBtn;
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// Chooses which label printOut writes to.
        /// </summary>
        private enum Info
        {
            fwVer,          // Print information about target fw version
            fwVerFile,      // Print information about image fw version
            burnStatus,     // Print information about burn progress
            imagePath,      // Print information about file path
            generalStatus   // Print information about general status
        };
	    
        public MainForm()
        {
            InitializeComponent();

            this.Text = string.Format("Norvivex F1 Update Tool v{0:0.0}", TOOL_VERSION);

            // Fills the device version label, or shows a failure text if the adapter cannot be
            // opened or read, as soon as the form is built.
            readFWversion();
        }

        /// <summary>
        /// Fills the bar and sets state 2 through ModifyProgressBarColor; resetBurnResults sets
        /// state 1 again and empties the bar.
        /// </summary>
        private void reportBurnFail()
        {
            burnProgress.Value = 100;
            ModifyProgressBarColor.SetState(burnProgress, 2);
        }

        private void resetBurnResults()
        {
            ModifyProgressBarColor.SetState(burnProgress, 1);
            burnProgress.Value = 0;
            printOut(Info.burnStatus, "");
        }
       
        /// <summary>
        /// Returns the first start position whose 25 bytes, read with wraparound past BUFFER_SIZE,
        /// equal the marker, so a marker split across the end and start of the buffer is still
        /// found. For example, a marker starting at 8180 uses bytes 8180 to 8191 and then 0 to 12.
        /// The last pass, with curPos equal to BUFFER_SIZE, wraps onto the same bytes as position
        /// 0.
        /// </summary>
        private int findMagicWord(byte[] dataBuffer)
        {
            for (int curPos = 0; curPos <= BUFFER_SIZE; curPos++)
            {
                int matched;
                for (matched = 0; matched < MAGIC_WORD_LEN; matched++)
                {
                     if (magicWord[matched] != dataBuffer[curPos + matched >= BUFFER_SIZE ? curPos + matched - BUFFER_SIZE : curPos + matched]) 
                        break;
                }
                if (MAGIC_WORD_LEN == matched)
                    return curPos;
            }
            // 65535 is above every position the loop can return (0 to 8192), so callers compare
            // against it to detect a missing marker.
            return 65535; //unreal value
        }

        /// <summary>
        /// Opens the adapter on port 0 and sets it up for I2C at 400 kHz with pull-ups, target
        /// power and a 150 ms bus timeout. It then reads BUFFER_SIZE bytes from slave 0x50. If the
        /// open fails or the read is short, it writes "Version read failed" to the device label and
        /// returns null.
        /// </summary>
        private byte[] readRawData()
        {
            int         handle        = 0;         // AArdvark handle - in case of multiple devices
            int         port          = 0;         // AArdvark target port
            int         err;                       // AArdvark driver return code
            byte[]      dataWriteBuf, dataReadBuf;
    
            handle = AardvarkApi.aa_open(port);
            if (handle <= 0) {
                printOut(Info.fwVer, "Version read failed");
                AardvarkApi.aa_close(handle);
                return null;
            }
            AardvarkApi.aa_configure(handle, AardvarkConfig.AA_CONFIG_SPI_I2C);
            AardvarkApi.aa_i2c_pullup(handle, (byte)(AardvarkApi.AA_I2C_PULLUP_BOTH));
            AardvarkApi.aa_target_power(handle, (byte)(AardvarkApi.AA_TARGET_POWER_BOTH));
            AardvarkApi.aa_i2c_bitrate(handle, I2C_BITRATE);
            AardvarkApi.aa_i2c_bus_timeout(handle, BUS_TIMEOUT);            

            dataWriteBuf = new byte[1];
            dataReadBuf  = new byte[BUFFER_SIZE];
              
            // Sent without a stop condition, so the read below follows with a repeated start.
            AardvarkApi.aa_i2c_write(handle, DEVICE, AardvarkI2cFlags.AA_I2C_NO_STOP  , BUFFER_SIZE, dataWriteBuf);
            err = AardvarkApi.aa_i2c_read (handle, DEVICE, AardvarkI2cFlags.AA_I2C_NO_FLAGS, BUFFER_SIZE, dataReadBuf);

            // Any result other than a full BUFFER_SIZE read counts as failure; the handle is
            // closed before returning null.
            if (err != BUFFER_SIZE) 
            {
                printOut(Info.fwVer, "Version read failed");
                AardvarkApi.aa_close(handle);
                return null;
            }

            AardvarkApi.aa_close(handle);
           
            return dataReadBuf;
        }
	    
        /// <summary>
        /// Returns an image of BUFFER_SIZE bytes with unused bytes left at 0xFF, or null if the
        /// file cannot be opened, is larger than 64e3 bytes or holds more than BUFFER_SIZE bytes.
        /// </summary>
        byte[] getDataFromFile()
        {
            System.IO.FileStream fs;
            int numOfBytes, j;
            int i = 0;
            // Prefilled with 0xFF, so every byte past the end of the file's data stays 0xFF.
            byte[] dataBuf = new byte[BUFFER_SIZE];                   
            // 32768 is 4 × BUFFER_SIZE kept characters, which caps the image at BUFFER_SIZE bytes.
            char[] charArray = new char[32768];                  
            byte[] readBuffer = new byte[PAGE_SIZE];   

            string byteString = "";
       
            try {
                fs = new FileStream(filePath, FileMode.Open, FileAccess.Read);
            }
            catch(Exception ) {
                printOut(Info.imagePath, String.Format("Unable to open file '{0}'",filePath));
                return null;
            }

            for (j = 0; j < BUFFER_SIZE; j++)
                dataBuf[j] = 0xFF;

            // A file over 64000 bytes returns null with no message on the path label, unlike an
            // open failure.
            if (fs.Length > 64e3)
            {
                fs.Close();
                return null;
            }

            // Only the characters 0 to 9, A to F and lower-case x are kept, so spaces, commas and
            // line breaks are dropped. charArray holds the four kept characters of each image byte.
            while(fs.Length != fs.Position) 
            {
                fs.Read(readBuffer, 0, PAGE_SIZE);
                for (j = 0; j < PAGE_SIZE; j++) 
                {
                    if( (0x30 <= readBuffer[j] && readBuffer[j] <= 0x39) || 
                        (0x41 <= readBuffer[j] && readBuffer[j] <= 0x46) || 
                        (0x78 == readBuffer[j]))
                    {
                        // One more kept character than charArray holds would mean more than
                        // BUFFER_SIZE bytes, so the file is rejected.
                        if (i == charArray.Length) { fs.Close(); return null; }
                        charArray[i++] = (char)readBuffer[j];
                    }
                }
            }

            // Each byte is written as "0x" plus two upper-case hex digits, four kept characters,
            // and characters 2 and 3 of each group are the digits. For example, "0x3A, 0xFF" keeps
            // "0x3A0xFF" and gives bytes 0x3A and 0xFF; a trailing group shorter than four
            // characters is dropped by the integer division.
            numOfBytes = (i / 4);
            for (i = 0; i < numOfBytes ; i ++)  
            {
                byteString = Convert.ToString(charArray[4 * i + 2]) + Convert.ToString(charArray[4 * i + 3]);
                dataBuf[i] = hexStringToByte(byteString);
            }
            fs.Close();

            return dataBuf;
        }
        
        /// <summary>
        /// Reads the device image, finds the marker and writes the decoded version to the device
        /// label. Returns false only when readRawData fails. A missing marker shows x.xx and still
        /// returns true, which burnButton_Click takes as a working adapter.
        /// </summary>
        bool readFWversion() 
        {
            int	fractionBitCounter;
            byte[] dataReadBuf;
            double   versionNumber = 0;
            int   firmwareVersion = 0;
            
            dataReadBuf = readRawData();
            if (dataReadBuf == null) return false;

            int magicWordPos = findMagicWord(dataReadBuf);
            if (65535 == magicWordPos)
            {
                printOut(Info.fwVer, "x.xx");
                return true;
            }
            // Packs the four version bytes into one int, most significant byte first; like the
            // magic word they wrap past BUFFER_SIZE to the buffer start.
            firmwareVersion = ( (dataReadBuf[(magicWordPos + SW_VER_INFO_OFFSET) % BUFFER_SIZE] << 3*8) |
                                (dataReadBuf[(magicWordPos + SW_VER_INFO_OFFSET + 1) % BUFFER_SIZE] << 2*8) |
                                (dataReadBuf[(magicWordPos + SW_VER_INFO_OFFSET + 2) % BUFFER_SIZE] <<   8) |
                                (dataReadBuf[(magicWordPos + SW_VER_INFO_OFFSET + 3) % BUFFER_SIZE]) );

            // For example, version bytes 01 C0 00 00 give 0x01C00000: bits 23 and 24 give the
            // integer part 3, bit 22 adds 0.5 in the loop below, and the label shows 3.50.
            versionNumber = (firmwareVersion & INT_PART_MASK) >> 23; //get bits 23-26
                 
            // Adds bit 22 as 1/2, bit 21 as 1/4, and so on down to bit 0 as 2^-23. From the 24th
            // pass on, the mask is below 1 and truncates to 0, so those passes add nothing.
            for (fractionBitCounter = 0; fractionBitCounter < SW_VER_DEC_LEN; fractionBitCounter++)
		        versionNumber += ((firmwareVersion & ((int)(DEC_PART_FIRST_BIT_MASK/Math.Pow(2, fractionBitCounter)))) >> (22-fractionBitCounter)) 
			                          * ((Math.Pow(2, -1*(fractionBitCounter + 1 ))));
            
            // Only the device version is remapped; readFWversionFile has no such step, so a file
            // in this range still shows its own value.
            if (3.8 <= versionNumber && versionNumber <= 3.98) //define equal versions of device with 3.8 to 3.98 versions
                versionNumber = 1;

            //Printout result
            printOut(Info.fwVer, String.Format("{0:f2}", versionNumber));
            return true;
        }     

        /// <summary>
        /// Handles the dialog's FileOk, which fires before ShowDialog returns in browse_Click.
        /// Decodes the chosen file's version the same way as readFWversion, without the 3.8 to 3.98
        /// remap. The burn controls are shown only when the file loads and holds the marker;
        /// otherwise they are hidden and the file label shows x.xx.
        /// </summary>
        void readFWversionFile(object sender, CancelEventArgs e) 
        {
            int	fractionBitCounter, firmwareVersion;
            byte[] dataReadBuf;
            double versionNumber = 0;  

            // Clears any earlier burn outcome before a new file is judged.
            resetBurnResults();

            filePath = openFileDialog1.FileName;
            
            dataReadBuf = getDataFromFile();
            if (dataReadBuf == null) 
            {
                burnButton.Visible       = false;
                burnProgress.Visible     = false; 
                burnStatusLabel.Visible  = false;
                printOut(Info.fwVerFile,"x.xx");
                return;
            }

            burnButton.Visible = true;
        
            int magicWordPos = findMagicWord(dataReadBuf);
            if (65535 == magicWordPos)
            {
                burnButton.Visible       = false;
                burnProgress.Visible     = false; 
                burnStatusLabel.Visible  = false;
                printOut(Info.fwVerFile,"x.xx");
                return;
            }
            
            burnButton.Visible       = true;
            burnProgress.Visible     = true; 
            burnStatusLabel.Visible  = true;

            firmwareVersion = ( (dataReadBuf[(magicWordPos + SW_VER_INFO_OFFSET) % BUFFER_SIZE] << 3*8) |
                                (dataReadBuf[(magicWordPos + SW_VER_INFO_OFFSET + 1) % BUFFER_SIZE] << 2*8) |
                                (dataReadBuf[(magicWordPos + SW_VER_INFO_OFFSET + 2) % BUFFER_SIZE] <<   8) |
                                (dataReadBuf[(magicWordPos + SW_VER_INFO_OFFSET + 3) % BUFFER_SIZE]) );
                       
            versionNumber = (firmwareVersion & INT_PART_MASK) >> 23;  //get bits 23-26
        
            // Weights each fraction bit as in readFWversion: bit 22 is 0.5, bit 21 is 0.25, and so
            // on.
            for (fractionBitCounter = 0; fractionBitCounter < SW_VER_DEC_LEN; fractionBitCounter++)
		        versionNumber += ((firmwareVersion & (DEC_PART_FIRST_BIT_MASK / (int)(Math.Pow(2, fractionBitCounter )))) >> (22 - fractionBitCounter))
			                          * (Math.Pow(2, -1*(fractionBitCounter + 1 )));

            printOut(Info.fwVerFile, String.Format("{0:f2}", versionNumber));
        }

        /// <summary>
        /// Reads the first two characters as hex digits, high digit first. Anything not 0 to 9 is
        /// taken as upper-case A to F, which is all getDataFromFile passes in. For example, "3A"
        /// gives 3 * 16 + 10 = 58.
        /// </summary>
        byte hexStringToByte(string str)
        {
            byte decimalNumber;
            int firstOctetDecimal, secondOctetDecimal;
            
            if ((str[0] >= '0') && (str[0] <= '9'))
            {
                firstOctetDecimal = str[0] - '0';
            }
            else
            {
                firstOctetDecimal = 10 + (str[0] - 'A');
            }
            
            if ((str[1] >= '0') && (str[1] <= '9'))
            {
                secondOctetDecimal = str[1] - '0';
            }
            else
            {
                secondOctetDecimal = 10 + (str[1] - 'A');
            }
            decimalNumber = (byte)(firstOctetDecimal * 16 + secondOctetDecimal);

            return decimalNumber;
        }
        
        /// <summary>
        /// Reloads the image from filePath and writes all BUFFER_SIZE bytes, 0xFF padding included,
        /// as 256 pages of 32 bytes on the caller's open handle. The write return values are not
        /// inspected here; the read-back comparison in checkBurn decides success. Returns the image
        /// for that comparison, or null if the file cannot be loaded.
        /// </summary>
        private byte[] burnFile(int handle)
        {

            int curPos = 0;
            byte[] dataWriteBuf = new byte[PAGE_TO_WRITE_SIZE + 2];

            byte[] dataBuf = getDataFromFile();
            
            if (dataBuf == null) return null;
            
            burnProgress.Value = 60;
            this.Refresh();

            for (curPos = 0; curPos < BUFFER_SIZE; curPos += PAGE_TO_WRITE_SIZE)
            {
				// Two-byte EEPROM address, high byte first: curPos 4128 (0x1020) sends 0x10 and
				// then 0x20.
				dataWriteBuf[0] = (byte)(curPos / 0x100); 						//write start address
				dataWriteBuf[1] = (byte)(curPos % 0x100);

				for (int i = 0; i < PAGE_TO_WRITE_SIZE; i++)
					dataWriteBuf[2 + i] = dataBuf[i + curPos];					//Write data

                AardvarkApi.aa_i2c_write(handle, DEVICE, AardvarkI2cFlags.AA_I2C_NO_FLAGS, PAGE_TO_WRITE_SIZE + 2, dataWriteBuf);									//At device with 2 bytes address
                // Gives the EEPROM time to finish its internal write of this page before the next
                // page arrives.
                AardvarkApi.aa_sleep_ms(10);
            }
            burnProgress.Value = 80;
            this.Refresh();
           
            return dataBuf;
        }

        /// <summary>
        /// Reads the EEPROM back and compares all BUFFER_SIZE bytes with the burned image, each
        /// starting at its own marker position and wrapping past the end. With both markers at 100
        /// this is a plain byte-by-byte comparison. A failed read, or a missing marker in either
        /// image, gives false.
        /// </summary>
        private bool checkBurn(byte[] dataToCheck) 
        {
            byte[] dataReadBuf;                                           

            dataReadBuf = readRawData();
            if (dataReadBuf == null) return false;

            int magicWordPosReaded   = findMagicWord(dataReadBuf);
            int magicWordPosChecking = findMagicWord(dataToCheck);
            if (65535 == magicWordPosReaded || 65535 == magicWordPosChecking) return false;

            for (int i = 0; i < BUFFER_SIZE; i++)
            {
                if (dataReadBuf[magicWordPosReaded   + i >= BUFFER_SIZE ? magicWordPosReaded   + i - BUFFER_SIZE : magicWordPosReaded   + i] != 
                    dataToCheck[magicWordPosChecking + i >= BUFFER_SIZE ? magicWordPosChecking + i - BUFFER_SIZE : magicWordPosChecking + i])        
                    return false;
            }

            return true;
        }

        /// <summary>
        /// Uses the progress bar as the stage indicator: 20 before the adapter opens, 60 once the
        /// file loads, 80 after writing and 100 after verification. The handle is closed before
        /// checkBurn because readRawData opens port 0 itself. On success the device version is read
        /// again, so the label shows the new firmware.
        /// </summary>
        void burnData()
        {
            int	        handle = 0;                          // Aardvark handle - in case of multiple devices
            int         port = 0;                            // Aardvark target port
            
            printOut(Info.burnStatus, "Start burning");
            burnProgress.Visible = true;
            burnProgress.Value = 20;
            this.Refresh();

            handle = AardvarkApi.aa_open(port);
            if (handle <= 0)
            {
                printOut(Info.burnStatus, "Unable to open Aardvark device");
                reportBurnFail();
                return;
            }

            AardvarkApi.aa_configure       (handle, AardvarkConfig.AA_CONFIG_SPI_I2C);              //Configure the I2C subsystem only
            AardvarkApi.aa_i2c_pullup       (handle, (byte)AardvarkApi.AA_I2C_PULLUP_BOTH);          //Enable the I2C pullup resistors
            AardvarkApi.aa_target_power     (handle, (byte)AardvarkApi.AA_TARGET_POWER_BOTH);        //I2C enable power pins
            AardvarkApi.aa_i2c_bitrate(handle, I2C_BITRATE);                                         //Set the bitrate

            byte[] dataToBurn = burnFile(handle); //EEPROM 24C64
            AardvarkApi.aa_close(handle);

            if (dataToBurn == null) 
            {
                printOut(Info.burnStatus, "Burn failed");
                reportBurnFail();
                this.Refresh();
                return;
            }
            
            if (checkBurn(dataToBurn))
            {
                printOut(Info.burnStatus, "Burn complete"); 
                burnProgress.Value = 100;
                this.Refresh();
                readFWversion();
                return;
            }
             
            printOut(Info.burnStatus, "Verification failed");
            reportBurnFail();
            this.Refresh();
        }
       
        private void browse_Click(object sender, System.EventArgs e)
        {
            // FileOk has already run readFWversionFile by the time ShowDialog returns OK, so only
            // the path label is updated here.
            if (openFileDialog1.ShowDialog() == DialogResult.OK) {
                filePath = openFileDialog1.FileName;
                printOut(Info.imagePath, filePath);
            }
        }

        /// <summary>
        /// Reads the device version first as an adapter check; burning starts only if that read
        /// succeeded.
        /// </summary>
        private void burnButton_Click(object sender, System.EventArgs e)
        {
            resetBurnResults();
            if (readFWversion()) 
                burnData();
            else 
            {
                printOut(Info.burnStatus,"Unable to open Aardvark device");
                reportBurnFail();
            }
        }

        /// <summary>
        /// Only four of the five Info values have a case, so calls with generalStatus change no
        /// label.
        /// </summary>
        private void printOut(Info infoType, string printString) 
        {
            switch (infoType) 
            {
                case Info.fwVer: 
                    verLabel.Text = printString;
                    break;
                case Info.burnStatus:
                    burnStatusLabel.Text = printString;
                    break;
                case Info.imagePath:
                    pathLabel.Text = printString;
                    break;
                case Info.fwVerFile:
                    verLabelFile.Text = printString;
                    break;

            }           
        }

        /// <summary>
        /// Clears the last burn result before reading the device version again.
        /// </summary>
        private void refreshBtn_Click(object sender, EventArgs e)
        {
            resetBurnResults();
            readFWversion();
        }

        #region Windows Form Designer generated code

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

		/// <summary>
		/// Designer layout: the burn button, status label and progress bar start hidden until
		/// readFWversionFile finds the marker in a file, and the dialog's FileOk is wired to
		/// readFWversionFile.
		/// </summary>
		private void InitializeComponent() 
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
            this.stLabel1 = new System.Windows.Forms.Label();
            this.verLabel = new System.Windows.Forms.Label();
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.browse = new System.Windows.Forms.Button();
            this.burnButton = new System.Windows.Forms.Button();
            this.burnStatusLabel = new System.Windows.Forms.Label();
            this.stLabel3 = new System.Windows.Forms.Label();
            this.burnProgress = new System.Windows.Forms.ProgressBar();
            this.stLabel2 = new System.Windows.Forms.Label();
            this.verLabelFile = new System.Windows.Forms.Label();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.pathLabel = new System.Windows.Forms.Label();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.refreshBtn = new System.Windows.Forms.Button();
            this.groupBox2.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.SuspendLayout();
            // 
            // stLabel1
            // 
            this.stLabel1.AutoSize = true;
            this.stLabel1.Location = new System.Drawing.Point(13, 18);
            this.stLabel1.Name = "stLabel1";
            this.stLabel1.Size = new System.Drawing.Size(101, 13);
            this.stLabel1.TabIndex = 1;
            this.stLabel1.Text = "Device FW version:";
            // 
            // verLabel
            // 
            this.verLabel.AutoSize = true;
            this.verLabel.Location = new System.Drawing.Point(115, 18);
            this.verLabel.Name = "verLabel";
            this.verLabel.Size = new System.Drawing.Size(25, 13);
            this.verLabel.TabIndex = 2;
            this.verLabel.Text = "x.xx";
            // 
            // openFileDialog1
            // 
            this.openFileDialog1.FileName = "openFileDialog1";
            this.openFileDialog1.FileOk += new System.ComponentModel.CancelEventHandler(this.readFWversionFile);
            // 
            // browse
            // 
            this.browse.Location = new System.Drawing.Point(390, 100);
            this.browse.Name = "browse";
            this.browse.Size = new System.Drawing.Size(55, 34);
            this.browse.TabIndex = 4;
            this.browse.Text = "Browse image";
            this.browse.UseVisualStyleBackColor = true;
            this.browse.Click += new System.EventHandler(this.browse_Click);
            // 
            // burnButton
            // 
            this.burnButton.Location = new System.Drawing.Point(390, 140);
            this.burnButton.Name = "burnButton";
            this.burnButton.Size = new System.Drawing.Size(55, 34);
            this.burnButton.TabIndex = 6;
            this.burnButton.Text = "Burn image";
            this.burnButton.UseVisualStyleBackColor = true;
            this.burnButton.Visible = false;
            this.burnButton.Click += new System.EventHandler(this.burnButton_Click);
            // 
            // burnStatusLabel
            // 
            this.burnStatusLabel.AutoSize = true;
            this.burnStatusLabel.Location = new System.Drawing.Point(157, 172);
            this.burnStatusLabel.Name = "burnStatusLabel";
            this.burnStatusLabel.Size = new System.Drawing.Size(0, 13);
            this.burnStatusLabel.TabIndex = 5;
            this.burnStatusLabel.Visible = false;
            // 
            // stLabel3
            // 
            this.stLabel3.AutoSize = true;
            this.stLabel3.Location = new System.Drawing.Point(13, 112);
            this.stLabel3.Name = "stLabel3";
            this.stLabel3.Size = new System.Drawing.Size(66, 13);
            this.stLabel3.TabIndex = 1;
            this.stLabel3.Text = "File location:";
            // 
            // burnProgress
            // 
            this.burnProgress.ForeColor = System.Drawing.SystemColors.Control;
            this.burnProgress.Location = new System.Drawing.Point(6, 146);
            this.burnProgress.Name = "burnProgress";
            this.burnProgress.Size = new System.Drawing.Size(378, 23);
            this.burnProgress.TabIndex = 9;
            this.burnProgress.Visible = false;
            // 
            // stLabel2
            // 
            this.stLabel2.AutoSize = true;
            this.stLabel2.Location = new System.Drawing.Point(13, 63);
            this.stLabel2.Name = "stLabel2";
            this.stLabel2.Size = new System.Drawing.Size(83, 13);
            this.stLabel2.TabIndex = 1;
            this.stLabel2.Text = "File FW version:";
            // 
            // verLabelFile
            // 
            this.verLabelFile.AutoSize = true;
            this.verLabelFile.Location = new System.Drawing.Point(109, 16);
            this.verLabelFile.Name = "verLabelFile";
            this.verLabelFile.Size = new System.Drawing.Size(25, 13);
            this.verLabelFile.TabIndex = 2;
            this.verLabelFile.Text = "x.xx";
            // 
            // groupBox1
            // 
            this.groupBox1.Location = new System.Drawing.Point(6, 1);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(213, 40);
            this.groupBox1.TabIndex = 10;
            this.groupBox1.TabStop = false;
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.verLabelFile);
            this.groupBox2.Location = new System.Drawing.Point(6, 47);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(213, 40);
            this.groupBox2.TabIndex = 10;
            this.groupBox2.TabStop = false;
            // 
            // pathLabel
            // 
            this.pathLabel.AutoSize = true;
            this.pathLabel.Location = new System.Drawing.Point(109, 18);
            this.pathLabel.Name = "pathLabel";
            this.pathLabel.Size = new System.Drawing.Size(16, 13);
            this.pathLabel.TabIndex = 5;
            this.pathLabel.Text = "...";
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.pathLabel);
            this.groupBox3.Location = new System.Drawing.Point(6, 94);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(378, 40);
            this.groupBox3.TabIndex = 10;
            this.groupBox3.TabStop = false;
            // 
            // refreshBtn
            // 
            this.refreshBtn.Location = new System.Drawing.Point(390, 7);
            this.refreshBtn.Name = "refreshBtn";
            this.refreshBtn.Size = new System.Drawing.Size(55, 34);
            this.refreshBtn.TabIndex = 11;
            this.refreshBtn.Text = "Refresh";
            this.refreshBtn.UseVisualStyleBackColor = true;
            this.refreshBtn.Click += new System.EventHandler(this.refreshBtn_Click);
            // 
            // MainForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ClientSize = new System.Drawing.Size(457, 192);
            this.Controls.Add(this.refreshBtn);
            this.Controls.Add(this.burnProgress);
            this.Controls.Add(this.burnButton);
            this.Controls.Add(this.burnStatusLabel);
            this.Controls.Add(this.browse);
            this.Controls.Add(this.verLabel);
            this.Controls.Add(this.stLabel3);
            this.Controls.Add(this.stLabel2);
            this.Controls.Add(this.stLabel1);
            this.Controls.Add(this.groupBox3);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBox1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "MainForm";
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

		}
		#endregion
	}
}
