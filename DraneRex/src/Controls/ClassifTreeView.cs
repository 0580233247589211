using System;
using System.Collections.Generic;
using Xamarin.Forms;

namespace DraneRex.Controls
{
    /// <summary>
    /// Дерево классификатора товаров: группы списком, подгруппы с отступом под раскрытой группой. Нажатие на
    /// группу выбирает её и раскрывает или сворачивает её подгруппы.
    /// </summary>
    public class ClassifTreeView : ListView
    {
        private List<ClassifTreeNode> _nodes = new List<ClassifTreeNode>();

        public event EventHandler SelectedNodeChanged;

        /// <summary>The chosen group (at most one), empty while none is chosen.</summary>
        public List<ClassifTreeNode> SelectedNodes { get; } = new List<ClassifTreeNode>();

        /// <summary>The top groups of the tree; setting them clears the choice.</summary>
        public List<ClassifTreeNode> Nodes
        {
            get { return _nodes; }
            set
            {
                _nodes = value ?? new List<ClassifTreeNode>();
                SelectedNodes.Clear();
                ShowNodes();
            }
        }

        public ClassifTreeView()
        {
            SeparatorColor = BaseControl.BackGroundColor;
            ItemTemplate = new DataTemplate(() =>
            {
                LabelEx label = new LabelEx { TextSizeIndex = 3, VerticalTextAlignment = TextAlignment.Center };
                label.SetBinding(Label.TextProperty, "Title");
                label.SetBinding(View.MarginProperty, "Indent");
                return new ViewCell { View = label };
            });
            ItemTapped += OnItemTapped;
        }

        private void OnItemTapped(object sender, ItemTappedEventArgs e)
        {
            if (e.Item is ClassifTreeNode node)
            {
                node.IsExpanded = !node.IsExpanded && node.Children.Count > 0;
                Select(node);
            }
        }

        /// <summary>
        /// Chooses the group of a classifier path ("1.2.") and opens the groups above it; an unknown path
        /// leaves the choice as it is.
        /// </summary>
        public void SelectTree(string tree)
        {
            ClassifTreeNode node = Find(_nodes, tree);
            if (node == null)
                return;
            for (ClassifTreeNode parent = node.Parent; parent != null; parent = parent.Parent)
                parent.IsExpanded = true;
            Select(node);
        }

        private static ClassifTreeNode Find(List<ClassifTreeNode> nodes, string tree)
        {
            foreach (ClassifTreeNode node in nodes)
            {
                if (node.Tree == tree)
                    return node;
                ClassifTreeNode found = Find(node.Children, tree);
                if (found != null)
                    return found;
            }
            return null;
        }

        private void Select(ClassifTreeNode node)
        {
            SelectedNodes.Clear();
            SelectedNodes.Add(node);
            ShowNodes();
            SelectedItem = node;
            SelectedNodeChanged?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>The rows: every top group, and the subgroups of each open group under it.</summary>
        private void ShowNodes()
        {
            List<ClassifTreeNode> rows = new List<ClassifTreeNode>();
            AddRows(rows, _nodes);
            ItemsSource = rows;
        }

        private static void AddRows(List<ClassifTreeNode> rows, List<ClassifTreeNode> nodes)
        {
            foreach (ClassifTreeNode node in nodes)
            {
                rows.Add(node);
                if (node.IsExpanded)
                    AddRows(rows, node.Children);
            }
        }
    }
}
