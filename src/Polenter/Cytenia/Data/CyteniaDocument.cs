/*
 * Holds the data that a Cytenia document keeps beside its rich text: the header, variable
 * definitions and values, value contexts and the mail-merge context. Each part is created on first
 * read, so the getters never return null, even after a part is set to null. UpdateVariables
 * collects DOCVARIABLE field names from the first section's header, from the body and from the
 * first section's footer. It then has DocumentTools make VariableDefinitions match those names.
 * The lookups, CopyFrom, Clear and IsEmpty all work part by part.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DevExpress.XtraRichEdit.API.Native;
using Polenter.Cytenia.Tools;

namespace Polenter.Cytenia.Data
{
    /// <summary>
    /// Document model for loading/saving Cytenia documents.
    /// </summary>
    public class CyteniaDocument
    {
        /// <summary>
        /// Backing fields stay null until their property is first read; the getter then creates an
        /// empty instance.
        /// </summary>
        private CyteniaDocumentHeader _header;
        private MailMergeContext _mailMergeContext;
        private ValueContextCollection _valueContexts;
        private VariableDefinitionCollection _variableDefinitions;
        private VariableValueCollection _variableValues;


        /// <summary>
        /// Document's header
        /// </summary>
        public CyteniaDocumentHeader Header
        {
            get
            {
                if (_header == null)
                {
                    _header = new CyteniaDocumentHeader();
                }
                return _header;
            }
            set
            {
                _header = value;
            }
        }

        /// <summary>
        /// Defined variables
        /// </summary>
        public VariableDefinitionCollection VariableDefinitions
        {
            get
            {
                if (_variableDefinitions == null)
                {
                    _variableDefinitions = new VariableDefinitionCollection();
                }
                return _variableDefinitions;
            }
            set
            {
                _variableDefinitions = value;
            }
        }

        /// <summary>
        /// Values of defined variables
        /// </summary>
        public VariableValueCollection VariableValues
        {
            get
            {
                if (_variableValues == null)
                {
                    _variableValues = new VariableValueCollection();
                }
                return _variableValues;
            }
            set
            {
                _variableValues = value;
            }
        }

        /// <summary>
        /// Additional data used in document
        /// </summary>
        public ValueContextCollection ValueContexts
        {
            get
            {
                if (_valueContexts == null)
                {
                    _valueContexts = new ValueContextCollection();
                }
                return _valueContexts;
            }
            set
            {
                _valueContexts = value;
            }
        }

        public MailMergeContext MailMergeContext
        {
            get
            {
                if (_mailMergeContext == null)
                {
                    _mailMergeContext = new MailMergeContext();
                }
                return _mailMergeContext;
            }
            set
            {
                _mailMergeContext = value;
            }
        }

        /// <summary>
        /// Update definitions of variables from document
        /// </summary>
        public void UpdateVariables(Document source)
        {
            //stores names of all variables
            var variableNameList = new System.Collections.Generic.List<string>();
      
            //get variables from header
            //Only from first section
            Section section = source.Sections[0];
            // BeginUpdateHeader must be paired with EndUpdateHeader, so the header is read between
            // the two calls; the footer below follows the same pattern.
            SubDocument header = section.BeginUpdateHeader();
            // header.GetText is passed as the callback so that field code ranges are read from the
            // header, where those fields live, not from the main document.
            variableNameList.AddRange(DocumentTools.GetDistinctVariableNamesFromRichTextDocument(header.Fields, header.GetText));
            section.EndUpdateHeader(header);
            
            //get variables from main document body
            variableNameList.AddRange(DocumentTools.GetDistinctVariableNamesFromRichTextDocument(source.Fields, source.GetText));
            //get variables from footer
            //Only from first section
            SubDocument footer = section.BeginUpdateFooter();
            // Names are gathered header first, then body, then footer, and this order becomes the
            // sort order of the definitions; for example, a name used only in the footer ends up
            // after every name used in the body.
            variableNameList.AddRange(DocumentTools.GetDistinctVariableNamesFromRichTextDocument(footer.Fields, footer.GetText));
            section.EndUpdateFooter(footer);

            //remove duplicate variables
            IEnumerable<string> distinctNames = variableNameList.Distinct();

            //UpdateVariableDefinitions
            DocumentTools.UpdateVariableDefinitions(VariableDefinitions, distinctNames.ToArray());
        }

        public VariableDefinition GetVariableDefinition(string name)
        {
            // Names are matched case-insensitively under the current culture and the first match
            // is returned, or null when none matches; for example, "customer" finds a definition
            // named "Customer".
            return VariableDefinitions.FirstOrDefault(definition => 
                 StringComparer.CurrentCultureIgnoreCase.Compare(definition.Name, name) == 0);
        }
        public VariableValue GetVariableValue(string name)
        {
            // Uses the same case-insensitive, first-match lookup as GetVariableDefinition, but
            // over VariableValues, and returns null when no value matches.
            return VariableValues.FirstOrDefault(value => StringComparer.CurrentCultureIgnoreCase.Compare(value.Name, name) == 0);
        }

        /// <summary>
        ///  Copy all data from specified document
        /// </summary>
        public void CopyFrom(CyteniaDocument source, bool copyId)
        {
            // copyId goes only to the header. Every other part copies from the same part of
            // source, whose getters create empty parts when absent, so no source part is null.
            Header.CopyFrom(source.Header, copyId);
            VariableDefinitions.CopyFrom(source.VariableDefinitions);
            VariableValues.CopyFrom(source.VariableValues);
            ValueContexts.CopyFrom(source.ValueContexts);
            MailMergeContext.CopyFrom(source.MailMergeContext);
        }

        /// <summary>
        /// Remove all data from document
        /// </summary>
        public void Clear()
        {
            // Parts are emptied in place rather than replaced, so code that holds a reference to
            // any of them keeps seeing this document's data.
            Header.Reset();
            VariableDefinitions.Clear();
            VariableValues.Clear();
            ValueContexts.Clear();
            MailMergeContext.Clear();
        }

        /// <summary>
        /// If true - no data is present.
        /// </summary>
        public bool IsEmpty()
        {
            // Returns false at the first part that holds data; the header decides by its own
            // IsEmpty, and ValueContexts, VariableDefinitions and VariableValues decide by their
            // counts.
            if (!Header.IsEmpty())
            {
                return false;
            }
            if (ValueContexts.Count > 0)
            {
                return false;
            }
            if (VariableDefinitions.Count > 0)
            {
                return false;
            }
            if (VariableValues.Count > 0)
            {
                return false;
            }
            return true;
        }
     

    }

}
