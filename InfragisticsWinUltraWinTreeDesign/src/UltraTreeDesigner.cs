/*
 * Design-time designer for UltraTree that adds a verb opening a load/save configuration dialog.
 * The verb is added lazily on the first non-null read of Verbs, and its Enabled state is
 * recomputed on each read and in Initialize.
 */
using System;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using System.ComponentModel;
using System.ComponentModel.Design;
using Shared = Infragistics.Shared;

namespace Infragistics.Win.UltraWinTree.Design
{
	/// <summary>
	/// Summary description for UltraTreeDesigner.
	/// </summary>
	public class UltraTreeDesigner : Infragistics.Win.Design.UltraControlDesigner
	{
		#region Methods

		#region Verbs

		/// <summary>
		/// Ensures the verb is appended only once across repeated getter calls.
		/// </summary>
		private bool verbsAdded = false;
		private DesignerVerb verbLoadSaveConfiguration = null;

		public override DesignerVerbCollection Verbs
		{
			get 
			{
				DesignerVerbCollection verbCollection = base.Verbs;
				
				// If the base collection is null, verbsAdded stays false, so a later read retries.
				if ( false == this.verbsAdded && verbCollection != null )
				{
					if ( this.Component is UltraTree )
					{
						this.verbLoadSaveConfiguration = new DesignerVerb(Shared.SR.GetString("DesigntimeVerbLoadSaveConfiguration"),new EventHandler(this.LoadSaveConfiguration));
						verbCollection.Add(this.verbLoadSaveConfiguration);
					}
					
					this.verbsAdded = true;
				}

				this.SetVerbsEnabledStatus(this.Component as UltraTree);

				return verbCollection;
			}
		}

		public override void Initialize(IComponent component)
		{
			base.Initialize (component);

			UltraTree tree = component as UltraTree;
			// The verb is normally still null here, so this returns early until Verbs has been
			// read.
			this.SetVerbsEnabledStatus(tree);
		}

		private void LoadSaveConfiguration(object sender, System.EventArgs e)
		{
			try
			{
				// A failed cast or dialog error is swallowed by the empty catch, so the verb
				// silently does nothing.
				UltraTree tree = (UltraTree)this.Component;

				LoadSaveDialog dlg = new LoadSaveDialog( tree );

				if ( tree != null )
					dlg.ShowDialog( tree );
				else
					dlg.ShowDialog();
			}
			catch( Exception ){}
		}
		#endregion //Verbs

		#endregion //Methods

		#region Private Methods

		private void SetVerbsEnabledStatus( UltraTree tree )
		{
			if ( this.verbLoadSaveConfiguration == null || tree == null )
				return;

			// Disabled when the component is inherited.
			this.verbLoadSaveConfiguration.Enabled = !this.Inherited;
		}

		#endregion Private Methods
	}
}
