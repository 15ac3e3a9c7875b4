/*
 * A database exception that carries an error code and maps that code to a localized label;
 * subclasses add format arguments to that label.
 */
using BrinoLin.Infrastructure.Localization;
using PrireLin.Infrastructure.Helper;
using System;

namespace Briririx.Fdh1.Shared.Database
{
    public class Fdh1DataBaseException : Exception
    {
        public Fdh1DataBaseErrorCode ErrorCode { get; private set; }

        /// <summary>
        /// This constructor passes no message, so Message keeps the Exception default.
        /// </summary>
        public Fdh1DataBaseException(Fdh1DataBaseErrorCode errorCode)
        {
            this.ErrorCode = errorCode;
        }

        protected Fdh1DataBaseException(Fdh1DataBaseErrorCode errorCode, string message)
            : base(message)
        {
            this.ErrorCode = errorCode;
        }

        public virtual LocalizedString GetLocalizedString()
        {
            // The text comes from the enum entry's attribute label, not from Message.
            return EnumAttributeExtractor.GetEnumEntryLabel(this.ErrorCode);
        }   
    }  
}
