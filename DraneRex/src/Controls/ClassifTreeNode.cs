using System.Collections.Generic;
using DraneRex.Objects;
using Xamarin.Forms;

namespace DraneRex.Controls
{
    /// <summary>
    /// Группа в дереве классификатора (ClassifTreeView): сама группа (Node), её путь и название, подгруппы.
    /// </summary>
    public class ClassifTreeNode
    {
        public ClassifTreeNode(ClassifierTreeNode node, string tree, string name, ClassifTreeNode parent)
        {
            Node = node;
            Tree = tree;
            Name = name;
            Parent = parent;
            Children = new List<ClassifTreeNode>();
        }

        public ClassifierTreeNode Node { get; }
        public string Tree { get; }
        public string Name { get; }
        public ClassifTreeNode Parent { get; }
        public List<ClassifTreeNode> Children { get; }
        public bool IsExpanded { get; set; }

        public int Level { get { return Parent == null ? 0 : Parent.Level + 1; } }

        /// <summary>A group with subgroups is marked "+" while they are hidden and "-" while they are shown.</summary>
        public string Title
        {
            get { return (Children.Count == 0 ? "   " : IsExpanded ? "-  " : "+  ") + Tree + " " + Name; }
        }

        public Thickness Indent { get { return new Thickness(5 + Level * 15, 0, 5, 0); } }
    }
}
