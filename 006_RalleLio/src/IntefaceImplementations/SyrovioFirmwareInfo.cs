/*
 * Holds the descriptive data of one firmware image: version, name, build date, target hardware,
 * product kind and size in bytes. It has no logic beyond getters and setters, a copy constructor
 * that takes independent snapshots of all six values, and a text form for display or logging.
 */
using System;
using RenteLor;

namespace RalleLio.IntefaceImplementations
{
    /// <summary>
    /// Ablageklasse fuer die Informationen einer Firmware
    /// </summary>
    public class SyrovioFirmwareInfo : ISyrovioFirmwareInfo
    {
        #region Member Variables

        /// <summary>
        /// Version der gelesenen Firmware
        /// </summary>
        private string _firmwareUpdateVersion;
        /// <summary>
        /// Name der gelesenen Firmware
        /// </summary>
        private string _firmwareUpdateName;
        /// <summary>
        /// Erstellungsdatum der gelesenen Firmware
        /// </summary>
        private DateTime _firmwareUpdateDate;
        /// <summary>
        /// Hardware auf der die gelesen Firmware laufen kann
        /// </summary>
        private Hardware _hardware;
        /// <summary>
        /// Firmware Typ (Device, Blackfin)
        /// </summary>
        private Product _product;
        /// <summary>
        /// Länge der eingelesenen Firmware 
        /// </summary>
        private int _firmwareUpdateSize;

        #endregion

        #region Constructors

        /// <summary>
        /// Default-Konstruktor
        /// </summary>
        public SyrovioFirmwareInfo()
        {
            // Defaults are an empty version, a null name, the current time as the date, Unknown
            // hardware and product, and zero size. The date therefore records when the object was
            // created, not anything read from a file.
            _firmwareUpdateVersion = "";
            _firmwareUpdateName = null;
            _firmwareUpdateDate = DateTime.Now;
            _hardware = Hardware.None;
            _product = Product.None;
            _firmwareUpdateSize = 0;
        }

        /// <summary>
        /// Konstruktor zum Initialisieren der Eigenschaften SyrovioFirmwareInfo
        /// </summary>
        /// <param name="firmwareUpdateVersion"></param>
        /// <param name="firmwareUpdateName"></param>
        /// <param name="firmwareUpdateDate"></param>
        /// <param name="hardware"></param>
        /// <param name="product"></param>
        /// <param name="firmwareUpdateSize"></param>
        public SyrovioFirmwareInfo(string firmwareUpdateVersion, 
                                 string firmwareUpdateName,
                                 DateTime firmwareUpdateDate,
                                 Hardware hardware, 
                                 Product product, 
                                 int firmwareUpdateSize)
        {
            // Values are stored exactly as given, with no checks; a null version or a negative
            // size is kept.
            _firmwareUpdateVersion = firmwareUpdateVersion;
            _firmwareUpdateName = firmwareUpdateName;
            _firmwareUpdateDate = firmwareUpdateDate;
            _hardware = hardware;
            _product = product;
            _firmwareUpdateSize = firmwareUpdateSize;
        }

        /// <summary>
        /// Kopierkonstruktor
        /// </summary>
        /// <param name="rhs"></param>
        public SyrovioFirmwareInfo(SyrovioFirmwareInfo rhs)
            : this(rhs._firmwareUpdateVersion, 
                   rhs._firmwareUpdateName,
                   rhs._firmwareUpdateDate, 
                   rhs._hardware, 
                   rhs._product, 
                   rhs._firmwareUpdateSize)
        { }

        #endregion

        #region Properties

        /// <summary>
        /// Version der gelesenen Firmware
        /// </summary>
        public string FirmwareUpdateVersion
        {
            get { return _firmwareUpdateVersion; }
            set { _firmwareUpdateVersion = value; }
        }

        /// <summary>
        /// Name der gelesenen Firmware
        /// </summary>
        public string FirmwareUpdateName
        {
            get { return _firmwareUpdateName; }
            set { _firmwareUpdateName = value; }
        }

        /// <summary>
        /// Erstellungsdatum der gelesenen Firmware
        /// </summary>
        public DateTime FirmwareUpdateDate
        {
            get { return _firmwareUpdateDate; }
            set { _firmwareUpdateDate = value; }
        }

        /// <summary>
        /// Hardware auf der die gelesen Firmware laufen kann
        /// </summary>
        public Hardware Hardware
        {
            get { return _hardware; }
            set { _hardware = value; }
        }

        /// <summary>
        /// Firmware Typ (Device, Blackfin)
        /// </summary>
        public Product Product
        {
            get { return _product; }
            set { _product = value; }
        }

        /// <summary>
        /// Länge der eingelesenen Firmware 
        /// </summary>
        public int FirmwareUpdateSize
        {
            get { return _firmwareUpdateSize; }
            set { _firmwareUpdateSize = value; }
        }

        #endregion
        #region Methods

        /// <summary>
        /// ToString
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            // base.ToString() yields the type's full name. Hardware, product and size are left
            // out, a null name is concatenated as empty text, and the date uses the current
            // culture's default format.
            return base.ToString() + " Version: " + FirmwareUpdateVersion + ", Name: " + FirmwareUpdateName + ", Date: " + FirmwareUpdateDate;
        }

        #endregion
    }

}
