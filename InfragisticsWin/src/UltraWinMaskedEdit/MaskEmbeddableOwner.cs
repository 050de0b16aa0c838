/*
 * Adapts a plain mask string and format provider to the EmbeddableEditorOwnerBase interface, so
 * that a MaskInfo can be built without a real control or bound value, as ParsedMask.ApplyMask
 * does. The owner answers every query from its two stored fields or from constants. It reports
 * string as the data type and design mode as off. It returns null for the value, the editor and
 * the editor element.
 */
#region Using directives

using System;
using System.Windows.Forms;
using System.ComponentModel;
using Infragistics.Win;
using Infragistics.Shared;

#endregion // Using directives

namespace Infragistics.Win.UltraWinMaskedEdit
{
	/// <summary>
	/// Class MaskEmbeddableOwner
	/// </summary>
	internal class MaskEmbeddableOwner : EmbeddableEditorOwnerBase
	{
		/// <summary>
		/// Mask string handed back unchanged by GetMaskInfo; it may be null or empty.
		/// </summary>
		private string inputMask;
		private IFormatProvider formatProvider;

		internal MaskEmbeddableOwner( string inputMask, IFormatProvider formatProvider )
		{
			this.inputMask = inputMask;
			this.formatProvider = formatProvider;
		}

		private void Assert( )
		{
		}

		public override bool GetMaskInfo(object ownerContext, out string mask, out MaskMode dataMode, out MaskMode displayMode, out MaskMode clipMode)
		{
			mask = this.inputMask;

			// All three modes get the same value, so data, display and clipboard text all keep
			// literals.
			MaskMode common = MaskMode.IncludeLiterals;
			clipMode = dataMode = displayMode = common;
			return true;
		}

		public override void GetFormatInfo(object ownerContext, out string format, out IFormatProvider provider)
		{
			// No format string is given; only the provider set in the constructor is reported.
			format = null;
			provider = this.formatProvider;
		}

		#region DesignMode

		[EditorBrowsable(EditorBrowsableState.Never)]
		public override bool DesignMode
		{
			get
			{
				this.Assert();
				return false;
			}
		}

		#endregion // DesignMode


		#region GetValue

		[EditorBrowsable(EditorBrowsableState.Never)]
		public override object GetValue(object ownerContext)
		{
			this.Assert();
			return null;
		}

		#endregion // GetValue


		#region GetEditor

		public override EmbeddableEditorBase GetEditor(object ownerContext)
		{
			this.Assert();
			return null;
		}

		#endregion // GetEditor


		#region GetDataType

		/// <summary>
		/// Reporting string lets MaskInfo's constructor pass its data type checks, whatever the
		/// mask is.
		/// </summary>
		public override Type GetDataType(object ownerContext)
		{
			return typeof( string );
		}

		#endregion // GetDataType

		#region GetEditorElement
		/// <summary>
		/// Called by the system if the editor needs an element to parent sub objects under. Errors
		/// are thrown if the method returns null.
		/// </summary>
		/// <param name="ownerContext"></param>
		/// <returns></returns>
		public override EmbeddableUIElementBase GetEditorElement(object ownerContext)
		{
			this.Assert();
			return null;
		}

		#endregion // GetEditorElement
	}
}
