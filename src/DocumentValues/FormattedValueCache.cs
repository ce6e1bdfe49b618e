/*
 * Turns each variable value of a document into display text and stores it by variable name.
 * Populate must run before GetFormattedValue, and each run discards the earlier results.
 */
namespace DocumentValues
{
    #region Using Directives

    using System;
    using System.Collections.Generic;
    using Polenter.Cytenia.Data;

    #endregion

    internal class FormattedValueCache
    {
        #region Fields (1) 

        private readonly Dictionary<string, string> formattedValues = new Dictionary<string, string>();

        #endregion Fields 

        #region Methods (2) 

        // Public Methods (2) 

        public void Populate(CyteniaDocument document)
        {
            formattedValues.Clear();
            if (document.VariableValues.Count == 0)
                return;
            foreach (VariableValue variableValue in document.VariableValues)
            {
                // A null value stays an empty string and skips the definition lookup.
                string formattedValue = string.Empty;

                VariableDefinition variableDefinition;

                if (variableValue.Value != null)
                {
                    variableDefinition = document.GetVariableDefinition(variableValue.Name);
                    if (variableDefinition != null)
                    {
                        // A value with a definition is formatted from its type and display format;
                        // without a definition, its plain ToString is used.
                        ValueFormatter formatter = new ValueFormatter(variableDefinition.Type, variableDefinition.DisplayFormat);

                        formattedValue = formatter.FormatValue(variableValue.Value);
                    }
                    else
                        formattedValue = variableValue.Value.ToString();
                }
                // Dictionary.Add throws ArgumentException if two values share a name.
                formattedValues.Add(variableValue.Name, formattedValue);
            }
        }

        public string GetFormattedValue(string variableName)
        {
            if (formattedValues.ContainsKey(variableName))
                return formattedValues[variableName];

            // Unknown names and null values both give an empty string, so callers cannot tell them
            // apart.
            return string.Empty;
        }

        #endregion Methods 
    }
}
