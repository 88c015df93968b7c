/*
 * Shows object trees in a TreeView, building nodes only when they are first opened. A node whose
 * value has children gets one blank placeholder child, so it shows an expand sign, and its first
 * expansion replaces the placeholder with nodes made from GetChildren. A value without children
 * shows as Name = value.
 */
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Equations4
{
    /// <summary>
    /// Tree view of structures, dictionaries, lists and IContent objects. Children are made when a
    /// node is first expanded, so trees that refer back to their parents can be shown.
    /// </summary>
    public partial class TStructureViewer : TreeView
    {
        public void Clear() { Nodes.Clear(); }

        public void AddNode(string Name, object Value, bool Expand)
        {
            TreeNode Node = CreateNode(Name, Value);
            Nodes.Add(Node);
            if (Expand) Node.Expand();
        }

        static TreeNode CreateNode(string Name, object Value)
        {
            // Only IContent objects, dictionaries and lists can be expanded. A null value shows as
            // Name = null.
            bool HasChildren = Value is IContent || Value is IDictionary || (Value is IList && !(Value is string));
            TreeNode Node = new TreeNode(HasChildren ? Name : Name + " = " + (Value ?? "null")) { Tag = Value, Name = Name };
            if (HasChildren) Node.Nodes.Add(new TreeNode());   // placeholder until expanded
            return Node;
        }

        protected override void OnBeforeExpand(TreeViewCancelEventArgs e)
        {
            TreeNode Node = e.Node;
            // The placeholder is recognised as a lone child with no Tag and no text, so the
            // children are built on the first expansion only.
            if (Node.Nodes.Count == 1 && Node.Nodes[0].Tag == null && Node.Nodes[0].Text == "")
            {
                Node.Nodes.Clear();
                foreach (KeyValuePair<string, object> Child in GetChildren(Node.Tag))
                    Node.Nodes.Add(CreateNode(Child.Key, Child.Value));
            }
            base.OnBeforeExpand(e);
        }

        static IEnumerable<KeyValuePair<string, object>> GetChildren(object Value)
        {
            // IContent is checked first, so a TStructure shows its GetContent pairs rather than
            // being read as a dictionary.
            if (Value is IContent)
                return (Value as IContent).GetContent();
            List<KeyValuePair<string, object>> Result = new List<KeyValuePair<string, object>>();
            // Dictionary keys are shown through ToString. Only a list reaches the else branch,
            // since CreateNode makes nothing else expandable, and its items are named by position
            // as [0], [1] and so on.
            if (Value is IDictionary)
                foreach (DictionaryEntry DE in Value as IDictionary) Result.Add(new KeyValuePair<string, object>(DE.Key.ToString(), DE.Value));
            else
                foreach (object Item in Value as IList) Result.Add(new KeyValuePair<string, object>("[" + Result.Count + "]", Item));
            return Result;
        }
    }
}
