namespace MailMergeSupport
{
   using System;
   using System.Linq;
   using System.Runtime.CompilerServices;
   using System.Text;
   using System.Windows.Forms;
   using Columns;
   using ConnectionStrings;
   using Data;
   using DelimitedFiles;
   using HelperUtilities;
   using Polenter.Cytenia;
   using Polenter.Cytenia.Data;

   /// <summary>
   ///   class with Business Logic helper methods
   /// </summary>
   internal static class MailMergeWorkflow
   {
      #region Methods

      /// <summary>
      ///   deduces the business object for given file name extension
      /// </summary>
      /// <param name="dataSourceName">
      ///   name of the data source file
      /// </param>
      /// <returns>
      ///   resulting business object
      /// </returns>
      [MethodImpl(MethodImplOptions.NoInlining)]
      private static OleDbSchemaSource CreateForDataSourceName(string dataSourceName)
      {
         if (string.IsNullOrEmpty(dataSourceName))
         {
            return null;
         }

         // Checks compare against the end of the name, ignoring case. ".xls" cannot match
         // "book.xlsx", so the order of the xls and xlsx checks does not decide which source is
         // made.
         if (dataSourceName.EndsWith(@".xls", StringComparison.CurrentCultureIgnoreCase))
         {
            return new FileOleDbSource(dataSourceName);
         }

         if (dataSourceName.EndsWith(@".xlsx", StringComparison.CurrentCultureIgnoreCase))
         {
            return new ExcelOrAccessOleDbSource(dataSourceName);
         }

         if (dataSourceName.EndsWith(@".csv", StringComparison.CurrentCultureIgnoreCase))
         {
            return new DelimitedFileLoader(dataSourceName);
         }

         // A database is opened by its path alone; header-row and text-import settings don't
         // apply to its tables.
         if (dataSourceName.EndsWith(@".mdb", StringComparison.CurrentCultureIgnoreCase))
         {
            return new ExcelOrAccessOleDbSource(dataSourceName);
         }

         // Any other extension, or a name with no extension, yields null, and CreateDataSource
         // passes that null on to its caller.
         return null;
      }


      /// <summary>
      ///   create proper Business Objecty for given 
      ///   mailMergeContext
      /// </summary>
      /// <param name="mailMergeContext">for given mail merge settings</param>
      /// <returns>
      ///   created BO
      /// </returns>
      [MethodImpl(MethodImplOptions.NoInlining)]
      public static OleDbSchemaSource CreateDataSource(MailMergeContext mailMergeContext)
      {
         OleDbSchemaSource result;

         var dataSourceName = mailMergeContext.DataSourceName;

         result = CreateForDataSourceName(dataSourceName);
         if (result == null)
         {
            return null;
         }

         // The header-row setting is applied only when the source reports its schema readable.
         // Otherwise the context's FirstRowIsColumnHeader is ignored.
         if (result.QuerySchemaReadable())
         {
            result.SetHasHeaderRow(mailMergeContext.FirstRowIsColumnHeader);
         }

         // The text-import setting is applied only when the source reports itself available,
         // independent of the header-row check above.
         if (result.QueryAvailability())
         {
            result.SetImportMixedValues(mailMergeContext.ImportAsText);
         }

         return result;
      }


      [MethodImpl(MethodImplOptions.NoInlining)]
      public static OpenFileDialog CreateOpenFileDialog()
      {
         var openDialog = new OpenFileDialog();
         var filter = new StringBuilder();
         // Builds "caption|*.xls;*.csv|caption|*.*". The trailing pipe here separates the two
         // filter pairs, so removing it breaks the Filter string.
         filter.Append(string.Format(@"{0}|*.xls;*.csv|", Polenter.Cytenia.Captions.AllSupportedFiles));
         filter.Append(string.Format(@"{0}|*.*", Polenter.Cytenia.Captions.AllFiles));
         openDialog.Filter = filter.ToString();
         openDialog.FilterIndex = 0;
         return openDialog;
      }


      /// <summary>
      /// Keeps exactly one mapping per defined variable, with names compared case-insensitively.
      /// Mappings for variables that no longer exist are removed, and new ones get a column when a
      /// matching name is found.
      /// </summary>
      [MethodImpl(MethodImplOptions.NoInlining)]
      public static void SyncMappings(MailMergeMappingCollection mappings, VariableDefinitionCollection variableDefinitions, string[] names)
      {
         // remove obsolete mappings
         for (var i = mappings.Count - 1; i >= 0; i--)
         {
            var mapping = mappings[i];
            if(!variableDefinitions.Any(o => StringComparer.CurrentCultureIgnoreCase.Compare(o.Name, mapping.VariableName) == 0))
            {
               mappings.RemoveAt(i);
            }
         }

         var columnResolver = new ColumnResolver(names);

         foreach(var variableDefinition in variableDefinitions)
         {

            var mapping = mappings.FirstOrDefault(m => StringComparer.CurrentCultureIgnoreCase.Compare(m.VariableName, variableDefinition.Name) == 0);
            if (mapping != null)
            {
               // An existing mapping keeps its chosen column, so user edits survive a re-sync.
               continue;
            }

            mapping = new MailMergeMapping(variableDefinition.Name);
            var columnName = columnResolver.ResolveColumn(variableDefinition.Name);
            if (columnName != null)
            {
               // When no column resolves, ColumnName is left unset and the mapping is still added.
               mapping.ColumnName = columnName;
            }

            mappings.Add(mapping);
         }

         mappings.Sort();
      }

      /// <summary>
      ///   looks for a missing data source file in the folder of the current document
      /// </summary>
      /// <param name="cyteniaDocument">
      ///   CyteniaDocument whose data source is resolved
      /// </param>
      /// <param name="options">
      ///   options of RichEdit control
      /// </param>
      [MethodImpl(MethodImplOptions.NoInlining)]
      public static void ResolveDataSourcePath(CyteniaDocument cyteniaDocument, DevExpress.XtraRichEdit.RichEditControlOptions options)
      {
         if (string.IsNullOrEmpty(cyteniaDocument.MailMergeContext.DataSourceName))
         {
            return;
         }

         if (AppHelpers.IsExistingFile(cyteniaDocument.MailMergeContext.DataSourceName))
         {
            return;
         }

         // Without a saved document file there is no folder to search, so the stored path is kept.
         if (!AppHelpers.IsExistingFile(options.DocumentSaveOptions.CurrentFileName))
         {
            return;
         }

         var fileName = System.IO.Path.GetFileName(cyteniaDocument.MailMergeContext.DataSourceName);
         var path = System.IO.Path.GetDirectoryName(options.DocumentSaveOptions.CurrentFileName);
         // For example, stored "C:\old\data.xls" and document "D:\docs\letter.cytenia" give
         // "D:\docs\data.xls". The name is replaced only if that file exists.
         var result = System.IO.Path.Combine(path, fileName);
         if (AppHelpers.IsExistingFile(result))
         {
            cyteniaDocument.MailMergeContext.DataSourceName = result;
         }
      }

      #endregion
   }
}
