// Stand-in for Infragistics.Win.UltraWinTree.UltraTree (a tree view whose node configuration saves to and loads
// from XML) and its design-time LoadSaveDialog.
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using System.Xml;

namespace Infragistics.Win.UltraWinTree
{
	/// <summary>A tree of nodes; its designer is in the tree's design assembly.</summary>
	[Designer("Infragistics.Win.UltraWinTree.Design.UltraTreeDesigner, InfragisticsWinUltraWinTreeDesign")]
	public class UltraTree : TreeView
	{
		/// <summary>Writes the nodes (key, text, children) as XML.</summary>
		public void SaveAsXml(Stream stream)
		{
			// Only each node's key, text and children are written here. The public UltraTree's
			// SaveAsXml also saves the control's own settings.
			XmlWriterSettings settings = new XmlWriterSettings();
			settings.Indent = true;
			using (XmlWriter w = XmlWriter.Create(stream, settings))
			{
				w.WriteStartElement("UltraTree");
				WriteNodes(w, Nodes);
				w.WriteEndElement();
			}
		}

		private static void WriteNodes(XmlWriter w, TreeNodeCollection nodes)
		{
			foreach (TreeNode n in nodes)
			{
				w.WriteStartElement("Node");
				w.WriteAttributeString("Key", n.Name);
				w.WriteAttributeString("Text", n.Text);
				WriteNodes(w, n.Nodes);
				w.WriteEndElement();
			}
		}

		/// <summary>Replaces the nodes with those written by SaveAsXml.</summary>
		public void LoadFromXml(Stream stream)
		{
			XmlDocument doc = new XmlDocument();
			doc.Load(stream);
			BeginUpdate();
			try
			{
				Nodes.Clear();
				ReadNodes(doc.DocumentElement, Nodes);
			}
			finally
			{
				EndUpdate();
			}
		}

		private static void ReadNodes(XmlElement parent, TreeNodeCollection nodes)
		{
			foreach (XmlNode x in parent.ChildNodes)
			{
				XmlElement e = x as XmlElement;
				if (e == null || e.Name != "Node")
					continue;
				TreeNode n = nodes.Add(e.GetAttribute("Key"), e.GetAttribute("Text"));
				ReadNodes(e, n.Nodes);
			}
		}
	}
}

namespace Infragistics.Win.UltraWinTree.Design
{
	/// <summary>Saves a tree's configuration to a file or loads it from one.</summary>
	public class LoadSaveDialog : Form
	{
		private readonly UltraTree tree;

		public LoadSaveDialog(UltraTree tree)
		{
			this.tree = tree;
			Text = "Load/Save Configuration";
			FormBorderStyle = FormBorderStyle.FixedDialog;
			MinimizeBox = MaximizeBox = ShowInTaskbar = false;
			StartPosition = FormStartPosition.CenterParent;
			ClientSize = new Size(260, 50);
			Button load = new Button();
			load.Text = "Load...";
			load.SetBounds(10, 12, 75, 25);
			load.Click += delegate { Run(new OpenFileDialog(), delegate(string file) { using (Stream s = File.OpenRead(file)) tree.LoadFromXml(s); }); };
			Button save = new Button();
			save.Text = "Save...";
			save.SetBounds(92, 12, 75, 25);
			save.Click += delegate { Run(new SaveFileDialog(), delegate(string file) { using (Stream s = File.Create(file)) tree.SaveAsXml(s); }); };
			Button close = new Button();
			close.Text = "Close";
			close.DialogResult = DialogResult.Cancel;
			close.SetBounds(174, 12, 75, 25);
			Controls.AddRange(new Control[] { load, save, close });
			CancelButton = close;
			load.Enabled = save.Enabled = tree != null;
		}

		public UltraTree Tree { get { return tree; } }

		private void Run(FileDialog dialog, Action<string> action)
		{
			using (dialog)
			{
				dialog.Filter = "XML files (*.xml)|*.xml|All files (*.*)|*.*";
				if (dialog.ShowDialog(this) != DialogResult.OK)
					return;
				try
				{
					action(dialog.FileName);
				}
				catch (Exception ex)
				{
					MessageBox.Show(this, ex.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
				}
			}
		}
	}
}
