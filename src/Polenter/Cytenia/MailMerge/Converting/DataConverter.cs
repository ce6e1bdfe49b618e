/*
 * Copies one mapped column of a mail-merge data row into a variable's value, converted to the
 * variable's type. VariableDefinition, Mapping and Target must all be set before UpdateTarget is
 * called. Null or DBNull cells become the type's default: DateTime.MinValue, 0 or an empty string.
 */
using System;
using System.Data;
using Polenter.Cytenia.Core;
using Polenter.Cytenia.Data;

namespace Polenter.Cytenia.MailMerge.Converting
{
    public class DataConverter
    {
        public VariableDefinition VariableDefinition { get; set; }
        public MailMergeMapping Mapping { get; set; }
        public VariableValue Target { get; set; }

        public void UpdateTarget(DataRow source)
        {
            // IsNull covers DBNull, so the converters only need to check for null. A column name
            // that is missing from the row's table throws here.
            object current = source.IsNull(Mapping.ColumnName) ? null : source[Mapping.ColumnName];
                        
            switch (VariableDefinition.Type)
            {
                case VariableType.Date:
                    Target.Value = ConvertToDate(current);
                    return;
                // Time values are stored as a full DateTime using the same conversion as dates.
                case VariableType.Time:
                    Target.Value = ConvertToDate(current);
                    return;
                case VariableType.Number:
                    Target.Value = ConvertToNumber(current);
                    return;
                default:
                    Target.Value = ConvertToString(current);
                    break;
            }

        }

        
        private static decimal ConvertToNumber(object input)
        {
            if (input == null)
                return 0;               
            
            // Convert.ToDecimal parses strings with the current culture. A value that cannot be
            // converted throws, and Target keeps its previous value.
            return Convert.ToDecimal(input);
        }

        private static DateTime ConvertToDate(object input)
        {
            if (input == null)
                return DateTime.MinValue;

            return Convert.ToDateTime(input);
        }

        private static string ConvertToString(object input)
        {
            if (input == null)
                return string.Empty;

            return input.ToString();
        }
    }
}
