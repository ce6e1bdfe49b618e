using Polenter.Cytenia.UI.Core;

/// <summary>
/// Start-up hook of the editor's header and footer editing. The editor's own commands (edit
/// header, edit footer, close header and footer) and its StartHeaderFooterEditing and
/// FinishHeaderFooterEditing events carry that editing, so nothing more is set up here.
/// </summary>
internal static class CustomXtraRichEdit
{
    public static void CreateHeaderFooterEditControllers(CustomRichEditControl editor)
    {
    }
}
