using System;
using System.Collections.Generic;
using System.Globalization;
using BrinoLin.Infrastructure.DesignByContract;
using BrinoLin.Infrastructure.Logging;

namespace Briririx.Services.Implementation.Communication.AdmFirmwareUpdate
{
    /// <summary>
    /// stores basic information from device
    /// </summary>
    public class DeviceIdentificationInfo
    {
        /// <summary>
        /// vendor name
        /// </summary>
        public readonly string VendorName;

        /// <summary>
        /// product code (not serial number)
        /// </summary>
        public readonly string ProductCode;

        /// <summary>
        /// software release number (i.e. firmware revision)
        /// </summary>
        public readonly string SwRevision;

        /// <summary>
        /// serial number
        /// </summary>
        public readonly string SerialNumber;

        /// <summary>
        /// if this is set, the device is running in bootloader mode and cannot be read or written.
        /// Only firmware download is allowed.
        /// </summary>
        public readonly bool IsBootloader;

        /// <summary>
        /// true, if SupportedLanguages are valid 
        /// </summary>
        public readonly bool HaveLanguage;

        /// <summary>
        /// list of languages supported by this device. Result may be invalid!
        /// </summary>
        public readonly CultureInfo[] SupportedLanguages;

        /// <summary>
        /// standard ctor
        /// </summary>
        /// <param name="vendorName"></param>
        /// <param name="productCode"></param>
        /// <param name="swRevision"></param>
        /// <param name="serialNumber"></param>
        public DeviceIdentificationInfo(string vendorName, string productCode, string swRevision, string serialNumber)
        {
            // Every identity string must be non-null, because Equals calls Equals on these fields
            // without a null check.
            DbC.RequireParameterNotNull(this, vendorName);
            DbC.RequireParameterNotNull(this, productCode);
            DbC.RequireParameterNotNull(this, swRevision);
            DbC.RequireParameterNotNull(this, serialNumber);

            VendorName = vendorName;
            ProductCode = productCode;
            SwRevision = swRevision;
            SerialNumber = serialNumber;

            // Both flags start false so that the derived ctors only have to set what they know.
            HaveLanguage = false;
            IsBootloader = false;
        }


        /// <summary>
        /// ctor with list of supported languages
        /// </summary>
        /// <param name="vendorName"></param>
        /// <param name="productCode"></param>
        /// <param name="swRevision"></param>
        /// <param name="serialNumber"></param>
        /// <param name="supportedLanguages"></param>
        public DeviceIdentificationInfo(string vendorName, string productCode, string swRevision, string serialNumber,
            CultureInfo[] supportedLanguages)
            : this(vendorName, productCode, swRevision, serialNumber)
        {
            // A null array is still flagged as HaveLanguage; Equals treats a null list as having
            // zero entries.
            SupportedLanguages = supportedLanguages;
            HaveLanguage = true;
        }

        /// <summary>
        /// ctor with list from MT_Sensor_Request_Identification as hex-string
        /// </summary>
        /// <param name="vendorName"></param>
        /// <param name="productCode"></param>
        /// <param name="swRevision"></param>
        /// <param name="serialNumber"></param>
        /// <param name="supportedLanguagesLCIDList"></param>
        /// <param name="isBootloader"></param>
        public DeviceIdentificationInfo(string vendorName, string productCode, string swRevision, string serialNumber,
            string supportedLanguagesLCIDList, bool isBootloader)
            : this(vendorName, productCode, swRevision, serialNumber)
        {
            IsBootloader = isBootloader;

            // A null or empty list leaves HaveLanguage false and SupportedLanguages null, which is
            // not the same as a valid empty list.
            if (!string.IsNullOrEmpty(supportedLanguagesLCIDList))
            {
                bool error = false;
                // The list is split on ';' and each part is read as a hex LCID. For example
                // "407;409" gives 0x407 and 0x409.
                string[] strings = supportedLanguagesLCIDList.Split(';');
                List<CultureInfo> languages = new List<CultureInfo>();
                foreach (string s in strings)
                {
                    try
                    {
                        // A part that does not parse as hex is skipped silently and does not count
                        // as an error, so "407;;xyz" yields one language.
                        int parsedCultureInfo;
                        //Преобразуем слово как шестнадцатиричное число.
                        if (int.TryParse(s, NumberStyles.HexNumber, CultureInfo.InvariantCulture, out parsedCultureInfo))
                        {
                            CultureInfo info = CultureInfo.GetCultureInfo(parsedCultureInfo);
                            languages.Add(info);
                        }
                    }
                    catch (Exception e)
                    {
                        // Only a failure in GetCultureInfo, such as an LCID that is not known,
                        // marks the whole list invalid. No partial list is ever published.
                        error = true;
                        Log.Warn(this, "Parsing LCID " + s + " failed", e);
                    }
                }
                // With any lookup error, SupportedLanguages stays null and HaveLanguage stays
                // false.
                if (!error)
                {
                    SupportedLanguages = languages.ToArray();
                    HaveLanguage = true;
                }
            }
        }

        /// <summary>
        /// trivial ctor
        /// </summary>
        public DeviceIdentificationInfo()
        {
            // All fields are empty rather than null so that Equals can compare them. Both flags
            // keep their default of false.
            VendorName = string.Empty;
            ProductCode = string.Empty;
            SwRevision = string.Empty;
            SerialNumber = string.Empty;
        }

        public override bool Equals(object obj)
        {
            // An exact type match is required, so an instance of a subclass never equals a base
            // instance.
            if (obj != null && obj.GetType() == typeof(DeviceIdentificationInfo))
            {
                DeviceIdentificationInfo dii = (DeviceIdentificationInfo)obj;

                if (VendorName.Equals(dii.VendorName))
                    if (ProductCode.Equals(dii.ProductCode))
                        if (SwRevision.Equals(dii.SwRevision))
                            if (SerialNumber.Equals(dii.SerialNumber))
                                if (HaveLanguage.Equals(dii.HaveLanguage))
                                    if (IsBootloader.Equals(dii.IsBootloader))
                                    {
                                        // Languages are only compared when both sides claim them.
                                        // The order matters, so the same set in a different order
                                        // is not equal.
                                        if (HaveLanguage)
                                        {
                                            int ownLanguageCount = (SupportedLanguages == null) ? 0 : SupportedLanguages.Length;
                                            int otherLanguageCount = (dii.SupportedLanguages == null) ? 0 : dii.SupportedLanguages.Length;

                                            if (ownLanguageCount != otherLanguageCount) return false;
                                            if ((SupportedLanguages != null) && (dii.SupportedLanguages != null))
                                            {
                                                for (int i = 0; i < SupportedLanguages.Length; i++)
                                                {
                                                    CultureInfo ownLanguage = SupportedLanguages[i];
                                                    CultureInfo otherLanguage = dii.SupportedLanguages[i];

                                                    // Object.Equals tolerates null entries on either
                                                    // side.
                                                    if (!Object.Equals(ownLanguage, otherLanguage))
                                                        return false;
                                                }
                                            }
                                        }
                                        return true; // all tests passed --> is equal
                                    }
            }

            return false;
        }

        public override int GetHashCode()
        {
            // This falls back to reference hashing, so two equal instances can still hash
            // differently in a dictionary or set.
            return base.GetHashCode();
        }
    }
}
