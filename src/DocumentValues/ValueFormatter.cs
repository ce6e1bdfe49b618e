/*
 * Converts one variable value to display text by its variable type and an optional .NET format
 * string. Dates, times and numbers are unboxed to DateTime or decimal and formatted, and other
 * types use ToString. A value of the wrong runtime type gives a message string instead of an
 * exception.
 */
namespace DocumentValues
{
    #region Using Directives

    using System;
    using Polenter.Cytenia.Data;
    using Polenter.Cytenia;

    #endregion

    internal class ValueFormatter
    {
        #region Constructors (1) 

        public ValueFormatter(VariableType type, string displayFormat)
        {
            this.ValueType = type;
            this.DisplayFormat = displayFormat;
        }

        #endregion Constructors 

        #region Properties (2) 

        public VariableType ValueType { get; set; }
        public string DisplayFormat { get; set; }

        #endregion Properties 

        #region Methods (4) 

        public string FormatValue(object value)
        {
            if (value == null)
                return string.Empty;

            // Unboxing needs the exact type, so a boxed int under Number throws
            // InvalidCastException rather than becoming a decimal.
            try
            {
                switch (this.ValueType)
                {
                    case VariableType.Date:
                        return FormatDateValue(((DateTime)value), this.DisplayFormat);
                    case VariableType.Time:
                        return FormatTimeValue(((DateTime)value), this.DisplayFormat);
                    case VariableType.Number:
                        return FormatDecimalValue(((decimal)value), this.DisplayFormat);
                    default:
                        return value.ToString();
                }
            }
            catch (InvalidCastException)
            {
                string message;

                // The message is read by a hidden resource name; without its text the field stays empty.
                message = string.Format(Sentences.InvalidValue0, value);
                return message;
            }
            catch (System.FormatException)
            {
                // An invalid display format string falls back to the unformatted value.
                return value.ToString();
            }
        }

        private static string FormatDecimalValue(decimal value, string format)
        {
            // Without a format, a decimal keeps its scale, so 2.50m prints as 2.50 with the
            // current culture's separator.
            if (string.IsNullOrEmpty(format))
                return value.ToString();
            else return value.ToString(format);
        }

        private static string FormatTimeValue(DateTime value, string format)
        {
            // Without a format, only the TimeOfDay span is shown, so 14:30 on any day gives
            // "14:30:00".
            if (string.IsNullOrEmpty(format))
                return value.TimeOfDay.ToString();
            else return value.ToString(format);
        }

        private static string FormatDateValue(DateTime value, string format)
        {
            // Without a format, the date keeps its time part, because DateTime.ToString prints
            // both.
            if (string.IsNullOrEmpty(format))
                return value.ToString();
            else return value.ToString(format);
        }

        #endregion Methods 
    }
}
