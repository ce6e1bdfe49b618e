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

        private readonly Dictionary<string, string> formatedValues = new Dictionary<string, string>();

        #endregion Fields 

        #region Methods (2) 

        // Public Methods (2) 

        public void Populate(CyteniaDocument arg)
        {
            // Results from a previous document are dropped first, so an empty document leaves the
            // cache empty.
            formatedValues.Clear();
            if (arg.VariableValues.Count == 0)
                return;
            foreach (VariableValue vv in arg.VariableValues)
            {
                string format = string.Empty;

                VariableDefinition varDef;

                // Variables without a value are still stored, as empty text, so lookups find them.
                if (vv.Value != null)
                {
                    varDef = (VariableDefinition)arg.GetVariableDefinition(vv.Name);
                    if (varDef != null)
                    {
                        ValueFormatter vf = new ValueFormatter(varDef.Type, (string)varDef.DisplayFormat);

                        format = vf.FormatValue(vv.Value);
                    }
                    else
                        format = vv.Value.ToString();
                }
                // Add throws ArgumentException if two values share a name.
                formatedValues.Add(vv.Name, format);
            }
        }

        public string GetFormattedValue(string arg)
        {
            // Unknown names give empty text, the same as a value that is not set.
            if (formatedValues.ContainsKey(arg))
                return formatedValues[arg];

            return string.Empty;
        }

        #endregion Methods 
    }
}
