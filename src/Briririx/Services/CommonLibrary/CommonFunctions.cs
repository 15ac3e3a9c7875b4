using System;
using System.IO;
using Briririx.DataTypes;
using Briririx.Services.CommonLibrary.Excel;

namespace Briririx.Services.CommonLibrary
{
    /// <summary>
    /// Helpers shared by the device models and GUIs: module time stamps, compressed export files
    /// and handing an export to Excel.
    /// </summary>
    public static class CommonFunctions
    {
        /// <summary>
        /// Module time stamps count seconds since 1900-01-01 00:00 UTC; a module that was never
        /// synchronized reports 1984-01-01 (DmaConst.TIME_SYNC_DEFAULT_VALUE).
        /// </summary>
        private static readonly DateTime AdmEpoch = new DateTime(1900, 1, 1, 0, 0, 0, DateTimeKind.Utc);

        /// <summary>
        /// How a caller shows a module time stamp. Every mode counts the same seconds since
        /// 1900-01-01 UTC; a caller that shows local time adds its own offset.
        /// </summary>
        public enum EAdmTime
        {
            UTC,
            Local,
            Date,
            eAdmMs,
            ADM_TIME_UTC,
            // the mode the ADM history export hands its sessions
            G,
            // the mode the diagnostics GUI hands its session
            Relative,
            // the mode the DM-AM history export hands its session
            None,
            // the mode the ZenraFen history export hands its sessions
            ADM_MIN
        }

        public static uint ConvertUTCTimeToAdmTime(DateTime utcTime)
        {
            return Convert.ToUInt32((utcTime - AdmEpoch).TotalSeconds);
        }

        public static DateTime ConvertAdmTimeToUTCTime(uint admTime, EAdmTime mode)
        {
            return AdmEpoch.AddSeconds(admTime);
        }

        private static readonly DateTime FFBusTimeEpoch = new DateTime(1972, 1, 1, 0, 0, 0, DateTimeKind.Utc);

        /// <summary>
        /// A time of the FOUNDATION fieldbus clock as an ADM reports it (18 bytes): its first eight
        /// bytes count 1/32 ms since 1972-01-01 UTC (high byte first), the rest is not used. A time
        /// that is not set (all zero) or out of range gives DateTime.MinValue.
        /// </summary>
        public static DateTime ConvertFromFFBusTime(byte[] busTime)
        {
            if (busTime == null || busTime.Length < 8)
                return DateTime.MinValue;
            ulong ticks32 = 0;
            for (int i = 0; i < 8; i++)
                ticks32 = (ticks32 << 8) | busTime[i];
            double milliseconds = ticks32 / 32.0;
            if (ticks32 == 0 || milliseconds > (DateTime.MaxValue - FFBusTimeEpoch).TotalMilliseconds)
                return DateTime.MinValue;
            return FFBusTimeEpoch.AddMilliseconds(milliseconds);
        }

        /// <summary>
        /// Writes the text BZip2-compressed (UTF-8); ReadCompressedFileToString reads it back.
        /// </summary>
        public static void WriteStringCompressedToFile(string text, string filename)
        {
            File.WriteAllBytes(filename, DataCompressionHelper.BZip2.Compress(text));
        }

        public static string ReadCompressedFileToString(string filename)
        {
            return DataCompressionHelper.BZip2.Decompress(File.ReadAllBytes(filename));
        }

        /// <summary>
        /// Reads an encrypted ADM1 snapshot file (*.dms of the first module generation) as XML.
        /// The cipher of these files is not known here, so every such file is refused; the
        /// DmsConverter reports the load as failed.
        /// </summary>
        public static string ReadEncryptedStreamToXml(Stream stream)
        {
            throw new NotSupportedException("Encrypted ADM1 snapshot files cannot be read.");
        }

        public static bool CheckForExcel()
        {
            return ExcelApplication.IsInstalled;
        }

        /// <summary>
        /// Shows an export in Excel: a new workbook from the template where there is one (the
        /// callers write the CSV file that the template takes up), else the CSV file itself.
        /// False when Excel is not installed.
        /// </summary>
        public static bool OpenExcel(string csvFile, string templateFile)
        {
            if (!ExcelApplication.IsInstalled)
                return false;

            ExcelApplication excel = new ExcelApplication();
            if (!string.IsNullOrEmpty(templateFile) && File.Exists(templateFile))
                excel.Workbooks.Add(templateFile);
            else
                excel.Workbooks.Open(csvFile);
            excel.Visible = true;
            return true;
        }
    }
}
