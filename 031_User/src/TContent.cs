/*
 * Shows a tree of the collapsible blocks of the current calculation and keeps their collapsed
 * state in step with the main output. UpdateTree walks the program of the master calculation's
 * parent and builds the nodes away from the view, then swaps them into the TreeView through
 * Invoke. While the swap runs, IgnoreChanges stops expand events from writing back to the blocks.
 * Expanding or collapsing a node sets its block's Collapsed flag and refreshes the main output,
 * and selecting a node scrolls every output to the block's Y position.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Equations4;

namespace User
{
	public class TContent : UserControl
	{
		public CalcControl CC;
		private System.ComponentModel.IContainer components;
		private TreeView Tree;
		private bool IgnoreChanges;
		/// <summary>
		/// Nodes of blocks that are not collapsed; they are expanded only after the new nodes have
		/// been added to the view.
		/// </summary>
		private List<TreeNode> ToExpand = new List<TreeNode>();

		public TContent(CalcControl _CC)
		{
			CC = _CC;
			InitializeComponent();
		}

		public void UpdateTree()
		{
			// Set before building so that expand events raised while the new nodes are added are
			// not taken as user changes; it is cleared only inside the invoked callback.
			IgnoreChanges = true;
			ToExpand.Clear();
			TContentNode Root = new TContentNode();
			(CC.ProjectItem.MasterCLC.ParentCalc as TCalculation).Program.Visit(AddNode, new object[] { Root, CC.ProjectItem.Layout });
			if (this.IsHandleCreated)
			{
				// Invoke runs the swap on the thread that owns the tree, because UpdateTree is
				// also called from the RefreshOutputs background task.
				this.Invoke(new Action(() =>
											{
												Tree.Nodes.Clear();
												foreach (TreeNode node in Root.Nodes)
												{
													Tree.Nodes.Add(node);
												}
												foreach (TreeNode node in ToExpand)
												{
													node.Expand();
												}
												IgnoreChanges = false;
											}));
			}
		}

		/// <summary>
		/// Visitor callback in which ActionParams holds the parent node and the layout. A running
		/// collapsible block becomes a child node, and its instructions are visited with the new
		/// node as the parent; a block in any other status adds nothing. An extern calculation with
		/// an ExternLayout of zero or more is walked into the same parent node. It returns false
		/// for blocks, extern calculations and OE_Calculation, and true for all other operations.
		/// </summary>
		private bool AddNode(object Op, TStack<TOperation> Parents, object[] ActionParams)
		{
			if (Op is TCollapsibleBlock)
			{
				TCollapsibleBlock Block = Op as TCollapsibleBlock;
				if (Block.Status == eBlockStatus.Running)
				{
					// Add to tree
					TContentNode C = new TContentNode(Block, CC.ProjectItem.Language);
					(ActionParams[0] as TContentNode).Nodes.Add(C);
					if (!Block.Collapsed)
					{
						ToExpand.Add(C);
					}
					Block.Instructions.Visit(AddNode, Parents, new List<string>(), new object[] { C, ActionParams[1] });
				}
				return false;
			}
			if (Op is TExternCLC)
			{
				if ((Op as TExternCLC).ExternLayout >= 0)
				{
					((Op as TExternCLC).ParentCalc as TCalculation).Program.Visit(AddNode, new object[] { ActionParams[0], (Op as TExternCLC).ExternLayout });
				}
				return false;
			}
			if (Op is OE_Calculation)
			{
				return false;
			}
			return true;
		}

		private void Tree_CollapseChanged(object sender, TreeViewEventArgs e)
		{
			if (!IgnoreChanges)
			{
				(e.Node as TContentNode).Block.Collapsed = !e.Node.IsExpanded;
				// Only the main output is refreshed, called directly rather than through
				// RefreshOutputs.
				CC.Outputs[0].RefreshPreview();
			}
		}

		private void Tree_AfterSelect(object sender, TreeViewEventArgs e)
		{
			if (e.Node != null)
			{
				TContentNode N = Tree.SelectedNode as TContentNode;
				foreach (TOutput Output in CC.Outputs)
				{
					Output.ScrollTo(N.Block.Y);
				}
			}
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TContent));
			this.Tree = new TreeView();
			this.SuspendLayout();
			// 
			// Tree
			// 
			resources.ApplyResources(this.Tree, "Tree");
			this.Tree.Name = "Tree";
			this.Tree.AfterCollapse += new TreeViewEventHandler(this.Tree_CollapseChanged);
			this.Tree.AfterExpand += new TreeViewEventHandler(this.Tree_CollapseChanged);
			this.Tree.AfterSelect += new TreeViewEventHandler(this.Tree_AfterSelect);
			// 
			// TContent
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = AutoScaleMode.Font;
			this.Controls.Add(this.Tree);
			this.Name = "TContent";
			this.ResumeLayout(false);
		}
	}

	class TContentNode : TreeNode
	{
		public TCollapsibleBlock Block;

		public TContentNode()
		{
		}

		public TContentNode(TCollapsibleBlock _Block, int Language)
		{
			Block = _Block;
			// Uses the caption in the current language, treats null as empty, and strips the ↑, ↓
			// and ← characters from the text.
			Text = (Block.Caption[Language].Result ?? "").ToString().Replace("↑", "").Replace("↓", "").Replace("←", "");
		}
	}
}
