/*
 * Options page that edits allowed visibility per code type as a checkbox tree. The constructor
 * builds three group nodes. Under them, each code-type node is named after its CodeTypes value and
 * tagged with it, and its children are tagged with single Visibility bits. Loading copies each
 * rule's flags onto the child checkboxes; saving ORs the checked children back into the rules and
 * then persists them. VisibilityRulesData must be assigned before any IOptions method is called.
 */
using System;
using System.Windows.Forms;

namespace Jalmera.Galritix.DXCore.CodeStyleEnforcer
{
	public partial class VisibilityOptions : UserControl, IOptions
	{
		RulesData<VisibilityRuleData> m_VisibilityRulesData;

		public VisibilityOptions()
		{
			InitializeComponent();
			InitializeVisibilityTree();
		}

		public RulesData<VisibilityRuleData> VisibilityRulesData
		{
			get { return m_VisibilityRulesData; }
			set { m_VisibilityRulesData = value; }
		}

		private void UpdateVisibilityNodes(RulesData<VisibilityRuleData> visibilityRulesData)
		{
			foreach (CodeTypes codeType in Enum.GetValues(typeof(CodeTypes)))
			{
				// Find searches the whole tree by node name. Values without a node, such as None
				// or Variable, give an empty array and are skipped.
				TreeNode[] typeNodes = m_VisibilityTree.Nodes.Find(codeType.ToString(), true);

				if (typeNodes.Length != 0)
				{
					VisibilityRuleData visibilityRuleData = visibilityRulesData.GetRuleData((CodeTypes)typeNodes[0].Tag);

					// A code type with no stored rule keeps whatever checks its nodes already
					// have.
					if (visibilityRuleData != null)
					{
						SetAllowedVisibility(typeNodes[0], visibilityRuleData.AllowedVisibility);
					}
				}
			}
		}

		private void InitializeVisibilityTree()
		{
			TreeNode typesVisibilityNode = m_VisibilityTree.Nodes.Add("Types");
			AddTypeVisibility(typesVisibilityNode, CodeTypes.Class, false);
			AddTypeVisibility(typesVisibilityNode, CodeTypes.Interface, false);
			AddTypeVisibility(typesVisibilityNode, CodeTypes.Structure, false);
			AddTypeVisibility(typesVisibilityNode, CodeTypes.Attribute, false);
			AddTypeVisibility(typesVisibilityNode, CodeTypes.Exception, false);
			// The last argument picks the option set. Class, Interface, Structure, Attribute and
			// Exception get only public, internal and Explicit, while enums, delegates, methods,
			// properties and fields also get protected internal, protected and private.
			AddTypeVisibility(typesVisibilityNode, CodeTypes.Enumeration, true);
			AddTypeVisibility(typesVisibilityNode, CodeTypes.Delegate, true);

			TreeNode memberVisibilityNode = m_VisibilityTree.Nodes.Add("Methods & Properties");
			AddTypeVisibility(memberVisibilityNode, CodeTypes.Method, true);
			AddTypeVisibility(memberVisibilityNode, CodeTypes.Property, true);

			TreeNode fieldVisibility = m_VisibilityTree.Nodes.Add("Fields");
			AddTypeVisibility(fieldVisibility, CodeTypes.Field, true);
			AddTypeVisibility(fieldVisibility, CodeTypes.ConstantField, true);
			AddTypeVisibility(fieldVisibility, CodeTypes.ReadonlyField, true);
		}

		private void AddTypeVisibility(TreeNode codeTypeNode, CodeTypes codeType, bool allVisibilities)
		{
			string codeTypeDescription = CodeTypeFactory.GetDescription(codeType);

			TreeNode node = codeTypeNode.Nodes.Add(String.Format("{0} visibility", codeTypeDescription));
			node.Tag = codeType;
			node.Name = codeType.ToString();

			AddVisibilityOptions(node, allVisibilities);
		}

		private void AddVisibilityOptions(TreeNode node, bool allVisibilities)
		{
			TreeNode visibilityNode = node.Nodes.Add("public");
			visibilityNode.Tag = Visibility.Public;

			visibilityNode = node.Nodes.Add("internal");
			visibilityNode.Tag = Visibility.Internal;

			if (allVisibilities)
			{
				visibilityNode = node.Nodes.Add("protected internal");
				visibilityNode.Tag = Visibility.ProtectedInternal;

				visibilityNode = node.Nodes.Add("protected");
				visibilityNode.Tag = Visibility.Protected;

				visibilityNode = node.Nodes.Add("private");
				visibilityNode.Tag = Visibility.Private;
			}

			visibilityNode = node.Nodes.Add("Explicit access specifier required");
			visibilityNode.ToolTipText = "Visibility must be specified explicitly, " +
				"i.e. relying on the default access is not accepted.";
			visibilityNode.Tag = Visibility.Explicit;
		}

		/// <summary>
		/// ORs the tags of the checked children. For example, public (0x1) plus Explicit (0x20)
		/// gives 0x21, and nothing checked gives Illegal (0).
		/// </summary>
		private Visibility GetAllowedVisibility(TreeNode node)
		{
			Visibility visibility = Visibility.Illegal;

			foreach (TreeNode visibilityNode in node.Nodes)
			{
				if (visibilityNode.Checked)
				{
					visibility |= (Visibility)visibilityNode.Tag;
				}
			}

			return visibility;
		}

		private void SetAllowedVisibility(TreeNode node, Visibility allowedVisibility)
		{
			foreach (TreeNode visibilityNode in node.Nodes)
			{
				Visibility visibility = (Visibility)visibilityNode.Tag;

				// A child is checked when all its bits are in the allowed set. With All (0x1F),
				// the five access options are checked but Explicit (0x20) is not.
				if ((allowedVisibility & visibility) == visibility)
				{
					visibilityNode.Checked = true;
				}
				else
				{
					visibilityNode.Checked = false;
				}
			}

			// Starting from the first child re-evaluates the code-type node and its group node
			// from the new child states.
			if (node.Nodes.Count > 0)
			{
				CheckParentsWithCheckedChildren(node.Nodes[0]);
			}
		}

		private void OnAfterCheck(object sender, TreeViewEventArgs e)
		{
			// Checks set in code raise AfterCheck with an action other than ByMouse, so the
			// cascades below do not trigger this handler again.
			if (e.Action == TreeViewAction.ByMouse)
			{
				CheckAllNodes(e.Node.Nodes, e.Node.Checked);
				CheckParentsWithCheckedChildren(e.Node);
			}
		}

		private void CheckParentsWithCheckedChildren(TreeNode treeNode)
		{
			// Walks upward one level at a time, so each ancestor is computed from children that
			// are already updated. A parent ends up checked when at least one direct child is
			// checked.
			for (TreeNode parent = treeNode.Parent;
				parent != null;
				parent = parent.Parent)
			{
				bool checkedChild = false;

				foreach (TreeNode node in parent.Nodes)
				{
					if (node.Checked)
					{
						checkedChild = true;
						break;
					}
				}

				parent.Checked = checkedChild;
			}
		}

		private void CheckAllNodes(TreeNodeCollection treeNodes, bool check)
		{
			foreach (TreeNode node in treeNodes)
			{
				node.Checked = check;
				CheckAllNodes(node.Nodes, check);
			}
		}

		#region IOptions Members

		void IOptions.LoadData()
		{
			UpdateVisibilityNodes(VisibilityRulesData);
		}

		void IOptions.LoadDefaultData()
		{
			// Resets the stored rules to their defaults first, then shows them in the tree.
			VisibilityRulesData.LoadDefaults();
			UpdateVisibilityNodes(VisibilityRulesData);
		}

		void IOptions.SaveData()
		{
			foreach (CodeTypes codeType in Enum.GetValues(typeof(CodeTypes)))
			{
				TreeNode[] typeNodes = m_VisibilityTree.Nodes.Find(codeType.ToString(), true);

				if (typeNodes.Length != 0)
				{
					VisibilityRuleData visibilityRule = VisibilityRulesData.GetRuleData((CodeTypes)typeNodes[0].Tag);

					// A code type with a node but no stored rule gets a new rule, so every type
					// shown in the tree is written back.
					if (visibilityRule == null)
					{
						visibilityRule = new VisibilityRuleData();
						visibilityRule.CodeType = codeType;
					}

					visibilityRule.AllowedVisibility = GetAllowedVisibility(typeNodes[0]);
					VisibilityRulesData.SetRuleData(visibilityRule);
				}
			}
			// Persists once, after every rule has been updated in memory.
			VisibilityRulesData.Save();
		}

		Control IOptions.Control
		{
			get { return this; }
		}

		#endregion
	}
}
