// Stand-in for the Aardvark adapter's API class and the 24C64 EEPROM (8192 bytes) at I2C address
// 0x50 on its bus: the real class drives a USB adapter through its maker's native driver, which
// these machines lack. The chip's contents live in the file named by NORVIVEX_EEPROM; with it unset
// there is no adapter, and a named file that does not exist yet is a blank chip.
using System;
using System.IO;
using System.Linq;
using System.Threading;

namespace TotalPhase
{
    public static class AardvarkApi
    {
        public const int AA_I2C_PULLUP_BOTH   = 0x03;
        public const int AA_TARGET_POWER_BOTH = 0x03;

        const int CHIP_DEVICE = 0x50;       // I2C address of the chip
        const int CHIP_SIZE   = 8192;       // Bytes in the chip
        const int CHIP_PAGE   = 32;         // A write wraps inside a page of this size

        static int chipAddress = 0;         // The chip's current address

        static string chipFile
        {
            get { return Environment.GetEnvironmentVariable("NORVIVEX_EEPROM"); }
        }

        static byte[] readChip()
        {
            byte[] chip = Enumerable.Repeat((byte)0xFF, CHIP_SIZE).ToArray();
            if (File.Exists(chipFile))
            {
                byte[] stored = File.ReadAllBytes(chipFile);
                Array.Copy(stored, chip, Math.Min(stored.Length, CHIP_SIZE));
            }
            return chip;
        }

        /// <summary>
        /// Returns a handle above 0, or -1 when there is no adapter.
        /// </summary>
        public static int aa_open(int port)
        {
            return chipFile == null ? -1 : port + 1;
        }

        public static void aa_close(int handle) { }
        public static void aa_configure(int handle, AardvarkConfig config) { }
        public static void aa_i2c_pullup(int handle, byte pullupMask) { }
        public static void aa_target_power(int handle, byte powerMask) { }
        public static void aa_i2c_bitrate(int handle, int bitrateKhz) { }
        public static void aa_i2c_bus_timeout(int handle, int timeoutMs) { }

        public static void aa_sleep_ms(int milliseconds)
        {
            Thread.Sleep(milliseconds);
        }

        /// <summary>
        /// The first two bytes set the chip's address, high byte first; the rest are stored from
        /// there, wrapping inside the page. Returns the count of bytes moved.
        /// </summary>
        public static int aa_i2c_write(int handle, int slaveAddress, AardvarkI2cFlags flags, int numBytes, byte[] dataOut)
        {
            if (CHIP_DEVICE != slaveAddress) return 0;
            int count = Math.Min(numBytes, dataOut.Length);
            if (count < 2) return count;

            byte[] chip = readChip();
            chipAddress = ((dataOut[0] << 8) | dataOut[1]) % CHIP_SIZE;
            int pageStart = chipAddress - chipAddress % CHIP_PAGE;
            for (int i = 2; i < count; i++)
            {
                chip[chipAddress] = dataOut[i];
                chipAddress = pageStart + (chipAddress + 1) % CHIP_PAGE;
            }
            File.WriteAllBytes(chipFile, chip);
            return count;
        }

        /// <summary>
        /// Reads from the chip's current address on, wrapping at the end of the chip. Returns the
        /// count of bytes moved.
        /// </summary>
        public static int aa_i2c_read(int handle, int slaveAddress, AardvarkI2cFlags flags, int numBytes, byte[] dataIn)
        {
            if (CHIP_DEVICE != slaveAddress) return 0;
            int count = Math.Min(numBytes, dataIn.Length);

            byte[] chip = readChip();
            for (int i = 0; i < count; i++)
            {
                dataIn[i] = chip[chipAddress];
                chipAddress = (chipAddress + 1) % CHIP_SIZE;
            }
            return count;
        }
    }
}
