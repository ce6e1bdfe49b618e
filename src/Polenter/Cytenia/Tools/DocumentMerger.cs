/*
 * Appends one rich-text document to another, then copies each source section's header and footer
 * onto the matching target section, replacing what the target section had there.
 */
using DevExpress.XtraRichEdit.API.Native;

namespace Polenter.Cytenia.Tools
{
    public class DocumentMerger
    {
        public void Append(Document source, Document target)
        {
            //Store the beginning of target document - that's why the last line of target document is removed.
            int sectionStartIndex = target.Sections.Count - 1;

            //Append rich text
            target.AppendRtfText(source.RtfText);
            int sourceSectionsCount = source.Sections.Count;
            for (int i = 0; i < sourceSectionsCount; i++)
            {
                Section sourceSection = source.Sections[i];
                // Source section i maps to target section (old last index + i). With a two-section
                // target and a three-section source, headers go to target sections 1, 2 and 3, so
                // the target's old last section takes the first source section's header and
                // footer.
                Section targetSection = target.Sections[sectionStartIndex + i];
                //Headers
                targetSection.UnlinkHeaderFromPrevious();
                // Unlinking before writing gives the section its own header and footer, so the
                // replacement does not also change the section before it.
                targetSection.UnlinkFooterFromPrevious();
                appendHeader(sourceSection, targetSection);
                appendFooter(sourceSection, targetSection);
            }
        }

        private static void appendHeader(Section sourceSection, Section targetSection)
        {
            SubDocument sourceHeader = sourceSection.BeginUpdateHeader();
            SubDocument targetHeader = targetSection.BeginUpdateHeader();
            // The target header is emptied before the source range is appended, so the result is a
            // copy of the source header rather than both combined.
            targetHeader.Delete(targetHeader.Range);
            targetHeader.AppendDocumentContent(sourceHeader.Range);
            // Each BeginUpdateHeader is closed by the EndUpdateHeader of the same section;
            // appendFooter follows the same steps for footers.
            sourceSection.EndUpdateHeader(sourceHeader);
            targetSection.EndUpdateHeader(targetHeader);
        }

        private static void appendFooter(Section sourceSection, Section targetSection)
        {
            SubDocument sourceFooter = sourceSection.BeginUpdateFooter();
            SubDocument targetFooter = targetSection.BeginUpdateFooter();
            targetFooter.Delete(targetFooter.Range);
            targetFooter.AppendDocumentContent(sourceFooter.Range);
            sourceSection.EndUpdateFooter(sourceFooter);
            targetSection.EndUpdateFooter(targetFooter);
        }

        /// <summary>
        /// Does the same copy as above, but for the header kind given by headerFooterType instead
        /// of the default one; the footer overload below mirrors it.
        /// </summary>
        private static void appendHeader(Section sourceSection, Section targetSection, HeaderFooterType headerFooterType)
        {
            SubDocument sourceHeader = sourceSection.BeginUpdateHeader(headerFooterType);
            SubDocument targetHeader = targetSection.BeginUpdateHeader(headerFooterType);
            targetHeader.Delete(targetHeader.Range);
            targetHeader.AppendDocumentContent(sourceHeader.Range);
            sourceSection.EndUpdateHeader(sourceHeader);
            targetSection.EndUpdateHeader(targetHeader);
        }

        private static void appendFooter(Section sourceSection, Section targetSection, HeaderFooterType headerFooterType)
        {
            SubDocument sourceFooter = sourceSection.BeginUpdateFooter(headerFooterType);
            SubDocument targetFooter = targetSection.BeginUpdateFooter(headerFooterType);
            targetFooter.Delete(targetFooter.Range);
            targetFooter.AppendDocumentContent(sourceFooter.Range);
            sourceSection.EndUpdateFooter(sourceFooter);
            targetSection.EndUpdateFooter(targetFooter);
        }
    }
}
