using Garrador.Cloud.WsIndex;

namespace IvueGX
{
    /// <summary>
    /// Picks the index list that documents are moved to: the index list picker, whose chosen list
    /// is read back as SelectedIndexList.
    /// </summary>
    public class FormIndexingMoveDocuments : FormIndexingDocLists
    {
        public FormIndexingMoveDocuments()
        {
            Text = "Move to Index List";
        }

        public IndexList SelectedIndexList
        {
            get { return _indexList; }
        }
    }
}
