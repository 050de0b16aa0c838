using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Windows.Forms;
using Infragistics.Win.UltraWinTree;
using Infragistics.Win.UltraWinTree.Design;
using Xunit;

namespace Infragistics.Tests
{
	/// <summary>InfragisticsWinUltraWinTreeDesign: UltraTreeDesigner's load/save verb on an UltraTree in a design surface.</summary>
	public class UltraTreeDesignerTests
	{
		[Fact]
		public void LoadSaveVerbOpensTheDialogForTheTreeAndIsDisabledForAnInheritedTree()
		{
			using (DesignSurface surface = new DesignSurface(typeof(Form)))
			{
				IDesignerHost host = (IDesignerHost)surface.GetService(typeof(IDesignerHost));
				UltraTree tree = (UltraTree)host.CreateComponent(typeof(UltraTree));
				UltraTreeDesigner designer = Assert.IsType<UltraTreeDesigner>(host.GetDesigner(tree));

				DesignerVerb verb = Assert.Single(designer.Verbs.Cast());
				Assert.Equal("Load/Save Configuration...", verb.Text);
				Assert.True(verb.Enabled);
				// Reading Verbs a second time must still give one verb, not a duplicate.
				Assert.Single(designer.Verbs.Cast());

				LoadSaveDialog shown = null;
				// ShowDialog blocks inside verb.Invoke, so the dialog is closed from the Idle
				// event its modal loop raises; the null check keeps only the first dialog found.
				EventHandler close = delegate
				{
					foreach (Form f in Application.OpenForms)
						if (f is LoadSaveDialog && f.Visible && shown == null)
						{
							shown = (LoadSaveDialog)f;
							f.Close();
							break;
						}
				};
				Application.Idle += close;
				try { verb.Invoke(); }
				finally { Application.Idle -= close; }
				Assert.NotNull(shown);
				Assert.Same(tree, shown.Tree);

				UltraTree inherited = new UltraTree();
				// The attribute is added before the tree joins the container, so its designer sees
				// it as inherited and disables the verb.
				TypeDescriptor.AddAttributes(inherited, InheritanceAttribute.Inherited);
				host.Container.Add(inherited);
				Assert.False(Assert.Single(((UltraTreeDesigner)host.GetDesigner(inherited)).Verbs.Cast()).Enabled);
			}
		}
	}

	internal static class VerbsExtensions
	{
		internal static System.Collections.Generic.IEnumerable<DesignerVerb> Cast(this DesignerVerbCollection verbs)
		{
			foreach (DesignerVerb v in verbs)
				yield return v;
		}
	}
}
