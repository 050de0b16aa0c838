/*
 * Replaces the component's Visible and Enabled property descriptors with copies tied to this
 * designer type, so the design surface reads and writes them through the private properties below,
 * which keep their values in ShadowProperties.
 */
using System;
using System.ComponentModel;
using System.Collections;
using System.Drawing.Design;
using Infragistics.Win;
using Infragistics.Shared;

namespace Infragistics.Win.Design
{
	/// <summary>
	/// The designer object for <see cref="UltraComponentControlManagerBase"/> 
	/// </summary>
	public class UltraComponentManagerDesigner : UltraComponentDesigner
	{
		#region Private Properties

		private bool Enabled
		{
			get{ return (bool)this.ShadowProperties[ "Enabled" ]; }
			set{ this.ShadowProperties[ "Enabled" ] = value; }
		}

		private bool Visible
		{
			get{ return (bool)this.ShadowProperties[ "Visible" ]; }
			set{ this.ShadowProperties[ "Visible" ] = value; }
		}

		#endregion Private Properties

		#region Overridden methods

		#region PreFilterProperties

		/// <summary>
		/// Removes properties and events that do not apply to a managed control, i.e., non-browsable and default.
		/// </summary>
		/// <param name="properties">Dictionary of TypeDescriptor properties</param>
		protected override void PreFilterProperties( IDictionary properties )
		{
			base.PreFilterProperties( properties );

			// Runs after the base filter so that the descriptors it leaves in the dictionary are
			// the ones wrapped.
			this.AddShadowedProperty( properties, "Visible" );
			this.AddShadowedProperty( properties, "Enabled" );
		}

		#endregion PreFilterProperties

		#endregion Overridden methods

		#region Private Methods

		private void AddShadowedProperty( IDictionary properties, string name )
		{	
			// The dictionary must already hold an entry under name, because the cast result is
			// used right away.
			PropertyDescriptor propDesc = (PropertyDescriptor)properties[ name ];
			AttributeCollection attributes = propDesc.Attributes;
			// Copying every attribute keeps category, description and default value on the new
			// descriptor.
			Attribute[] attribs = new Attribute[ attributes.Count ];
			attributes.CopyTo( attribs, 0 );

			properties[ name ] = TypeDescriptor.CreateProperty( typeof( UltraComponentManagerDesigner ), propDesc, attribs );
		}

		#endregion Private Methods
	}
}
