/*
 * Holds Aardvark option values as enums: adapter configuration modes, I2C transfer flags, GPIO pin
 * bits and SPI settings. MainForm passes AA_CONFIG_SPI_I2C and the NO_FLAGS and NO_STOP flags into
 * AardvarkApi calls.
 */
namespace TotalPhase
{
    public enum AardvarkConfig
    {
        AA_CONFIG_GPIO_ONLY = 0x00,
        AA_CONFIG_SPI_GPIO = 0x01,
        AA_CONFIG_GPIO_I2C = 0x02,
        AA_CONFIG_SPI_I2C = 0x03,

        /* Find out my selected configuration */
        AA_CONFIG_QUERY = 0x80
    }
    /// <summary>
    /// Bit flags that can be combined with |; AA_I2C_NO_STOP leaves the bus held after a write, so
    /// the next transfer begins with a repeated start.
    /// </summary>
    public enum AardvarkI2cFlags
    {
        AA_I2C_NO_FLAGS = 0x00,
        AA_I2C_10_BIT_ADDR = 0x01,
        AA_I2C_COMBINED_FMT = 0x02,
        AA_I2C_NO_STOP = 0x04,

        /* Response options */
        AA_I2C_SIZED_READ = 0x10,
        AA_I2C_SIZED_READ_EXTRA1 = 0x20
    }

    public enum AardvarkGpioBits
    {
        AA_GPIO_SCL = 0x01,
        AA_GPIO_SDA = 0x02,
        AA_GPIO_MISO = 0x04,
        AA_GPIO_SCK = 0x08,
        AA_GPIO_MOSI = 0x10,
        AA_GPIO_SS = 0x20
    }

    public enum AardvarkSpiSSPolarity
    {
        AA_SPI_SS_ACTIVE_LOW = 0x00,
        AA_SPI_SS_ACTIVE_HIGH = 0x01
    }

    public enum AardvarkSpiBitorder
    {
        AA_SPI_BITORDER_MSB = 0x00,
        AA_SPI_BITORDER_LSB = 0x01
    }

    public enum AardvarkSpiPhase
    {
        AA_SPI_PHASE_SAMPLE_SETUP = 0x00,
        AA_SPI_PHASE_SETUP_SAMPLE = 0x01
    }
    public enum AardvarkSpiPolarity
    {
        AA_SPI_POL_RISING_FALLING = 0x00,
        AA_SPI_POL_FALLING_RISING = 0x01
    }
}
