using System.Collections.Generic;
using System.Linq;
using DraneRex.Controls;
using DraneRex.Core;
using DraneRex.Objects;

namespace DraneRex.Dialogs
{
    /// <summary>
    /// The goods classifier (or the matrix classifier) read from the local database into a tree: a group's
    /// parent is the group whose path its own path continues ("1.2." is under "1.").
    /// </summary>
    public class SelectClassifierModel
    {
        private readonly MainModel _model;
        private readonly bool _isMatrix;

        public SelectClassifierModel(MainModel model, bool isMatrix)
        {
            _model = model;
            _isMatrix = isMatrix;
        }

        /// <summary>The groups in the classifier's order.</summary>
        public List<Smt_Classif> GetClassifs()
        {
            using (var conn = new SQLiteConn(_model.DB.DBPath))
                return conn.Query<Smt_Classif>("SELECT ID, Tree, Name FROM " + (_isMatrix ? "STCardMatrixClass" : "STCardClass") + " ORDER BY NormTree");
        }

        public void FillTree(ClassifTreeView tree)
        {
            List<Smt_Classif> items = GetClassifs();
            List<ClassifTreeNode> nodes = new List<ClassifTreeNode>();
            List<ClassifTreeNode> roots = new List<ClassifTreeNode>();
            foreach (Smt_Classif item in items)
            {
                string path = item.Tree ?? string.Empty;
                ClassifTreeNode parent = nodes.Where(n => path.Length > n.Tree.Length && path.StartsWith(n.Tree, System.StringComparison.Ordinal))
                    .OrderByDescending(n => n.Tree.Length).FirstOrDefault();
                ClassifTreeNode node = new ClassifTreeNode(new ClassifierTreeNode { ID = item.ID }, path, item.Name, parent);
                nodes.Add(node);
                if (parent == null)
                    roots.Add(node);
                else
                    parent.Children.Add(node);
            }
            tree.Nodes = roots;
        }
    }
}
