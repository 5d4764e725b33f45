// Stand-in for the maker's folder viewer control (Garrador.XUI.Folder): shows a folder of the local store as a tree of the
// application's subfolders, the documents (pagesets) in each and their pages, and the selected page in an ImageControl.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Garrador.Cloud.Client;
using Garrador.Cloud.WsCore;
using Garrador.UI.ImageViewer;

namespace Garrador.XUI.Folder
{
    public class FolderViewControl : UserControl
    {
        private readonly TreeView _tree = new TreeView();
        private readonly ImageControl _viewer = new ImageControl();
        private readonly Dictionary<int, TreeNode> _subfolders = new Dictionary<int, TreeNode>();
        private IcmApplicationMetadata _app;

        public bool DisplayLogo { get; set; }
        public string LocalFileStorePath { get; set; }
        public string LocalSettingsPath { get; set; }
        public bool PassiveMode { get; set; }

        /// <summary>The display names of the attributes that name a document, in that order; null or empty: all its attributes.</summary>
        public List<string> DocumentNameAttributes { get; set; }

        /// <summary>The folder shown; null when the view is empty.</summary>
        public FolderContent Folder { get; private set; }

        /// <summary>The selected node: a subfolder (Tag null), a document (Tag its FolderPageset) or a page (Tag its file).</summary>
        public TreeNode SelectedNode { get { return _tree.SelectedNode; } }

        public FolderViewControl()
        {
            _tree.Dock = DockStyle.Left;
            _tree.Width = 260;
            _tree.HideSelection = false;
            _tree.AfterSelect += (s, e) => ShowPage(e.Node.Tag as string);
            _viewer.Dock = DockStyle.Fill;
            Controls.Add(_viewer);
            Controls.Add(_tree);
        }

        /// <summary>
        /// Shows the folder: its index values as the root, the application's subfolder tree under it, each document under
        /// its subfolder (named by its attribute values) with its pages; pagesetId > 0 selects that document.
        /// </summary>
        public void ShowFolder(IcmApplicationMetadata app, FolderContent folder, int pagesetId)
        {
            Clear();
            _app = app;
            Folder = folder;
            _tree.BeginUpdate();
            TreeNode root = _tree.Nodes.Add(string.Join(", ", app.FolderFields.Select(f => folder.Indexes.ContainsKey(f.ColumnName) ? folder.Indexes[f.ColumnName] : "").Where(v => v.Length > 0)));
            foreach (IcmSubfolderMetadata s in app.SubfolderNodes)
            {
                string path = app.GetSubfolderNodePath(s.Id);
                int cut = path.LastIndexOf('\\');
                TreeNode parent = cut < 0 ? root : _subfolders[app.LookupSubfolderId(path.Substring(0, cut))];
                _subfolders[s.Id] = parent.Nodes.Add(path.Substring(cut + 1));
            }
            foreach (FolderPageset ps in folder.Pagesets)
            {
                TreeNode parent = _subfolders.ContainsKey(ps.SubfolderId) ? _subfolders[ps.SubfolderId] : root;
                IEnumerable<string> columns = DocumentNameAttributes == null || DocumentNameAttributes.Count == 0 ? ps.Attributes.Keys
                    : DocumentNameAttributes.Select(n => app.AttributeFields.Where(a => a.DisplayName == n).Select(a => a.ColumnName).FirstOrDefault());
                string name = string.Join(", ", columns.Where(c => c != null && ps.Attributes.ContainsKey(c)).Select(c => Literal(c, ps.Attributes[c])).Where(v => v.Length > 0));
                TreeNode doc = parent.Nodes.Add(name.Length > 0 ? name : "Document " + ps.Id);
                doc.Tag = ps;
                for (int i = 0; i < ps.PageFiles.Length; i++)
                    doc.Nodes.Add("Page " + (i + 1)).Tag = ps.PageFiles[i];
                if (ps.Id == pagesetId)
                    _tree.SelectedNode = doc;
            }
            root.ExpandAll();
            _tree.EndUpdate();
        }

        /// <summary>An attribute value as the user reads it (a list field's literal).</summary>
        private string Literal(string column, string value)
        {
            IcmFieldMetadata f = _app.AttributeFields.FirstOrDefault(a => a.ColumnName == column);
            int key;
            return f != null && (f.FieldType == IcmFieldType.ListInteger || f.FieldType == IcmFieldType.ListString) && int.TryParse(value, out key)
                ? f.LookupLiteral(key) : value;
        }

        /// <summary>Selects the subfolder named by its name or path; false when the folder view has none such.</summary>
        public bool SelectSubfolder(string name)
        {
            int id = Folder == null ? -1 : _app.LookupSubfolderId(name);
            if (!_subfolders.ContainsKey(id)) return false;
            _tree.SelectedNode = _subfolders[id];
            return true;
        }

        /// <summary>
        /// Selects the first document, under the selected subfolder when one is selected, whose attribute (column or
        /// display name) has the value (stored or literal, any case); false when none has.
        /// </summary>
        public bool SelectDocument(string key, string value)
        {
            if (Folder == null) return false;
            IcmFieldMetadata f = _app.AttributeFields.FirstOrDefault(a => string.Equals(a.ColumnName, key, StringComparison.OrdinalIgnoreCase)
                || string.Equals(a.DisplayName, key, StringComparison.OrdinalIgnoreCase));
            TreeNode scope = _tree.SelectedNode != null && _subfolders.ContainsValue(_tree.SelectedNode) ? _tree.SelectedNode : _tree.Nodes[0];
            foreach (TreeNode doc in Documents(scope))
            {
                FolderPageset ps = (FolderPageset)doc.Tag;
                string stored;
                if (f != null && ps.Attributes.TryGetValue(f.ColumnName, out stored)
                    && (string.Equals(stored, value, StringComparison.OrdinalIgnoreCase) || string.Equals(Literal(f.ColumnName, stored), value, StringComparison.OrdinalIgnoreCase)))
                {
                    _tree.SelectedNode = doc;
                    return true;
                }
            }
            return false;
        }

        /// <summary>Selects page pageNum (from 1) of the first document in the subfolder (0: in the folder); false when there is none.</summary>
        public bool SelectPage(int subfolderId, int pageNum)
        {
            if (Folder == null || (subfolderId != 0 && !_subfolders.ContainsKey(subfolderId))) return false;
            TreeNode doc = Documents(subfolderId == 0 ? _tree.Nodes[0] : _subfolders[subfolderId]).FirstOrDefault();
            if (doc == null || pageNum < 1 || pageNum > doc.Nodes.Count) return false;
            _tree.SelectedNode = doc.Nodes[pageNum - 1];
            return true;
        }

        private static IEnumerable<TreeNode> Documents(TreeNode scope)
        {
            foreach (TreeNode n in scope.Nodes)
            {
                if (n.Tag is FolderPageset) yield return n;
                else if (n.Tag == null)
                    foreach (TreeNode d in Documents(n)) yield return d;
            }
        }

        /// <summary>Empties the view.</summary>
        public void Clear()
        {
            _tree.Nodes.Clear();
            _subfolders.Clear();
            _viewer.FreeImage();
            Folder = null;
        }

        private void ShowPage(string file)
        {
            string ext = file == null ? "" : Path.GetExtension(file).ToLowerInvariant();
            if (ext == ".tif" || ext == ".tiff" || ext == ".jpg" || ext == ".jpeg")
                _viewer.LoadImage(file, 0);
            else
                _viewer.FreeImage();
        }
    }
}
