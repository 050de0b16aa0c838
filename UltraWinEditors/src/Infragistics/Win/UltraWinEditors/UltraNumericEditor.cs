namespace Infragistics.Win.UltraWinEditors
{
	using System;
	using System.ComponentModel;
	using System.ComponentModel.Design;
	using System.Globalization;

	using Infragistics.Win;
	using Infragistics.Shared;
	using System.ComponentModel.Design.Serialization;

	#region UltraNumericEditor
	/// <summary>
	/// A Numeric editor control.
	/// </summary>
	/// <remarks>
	/// <P> The Ultra NumericEditor is used mainly for input of floating point (1234.56), integer (1234), and currency ($1,234).</P>
	/// </remarks>
	[LicenseProvider(typeof(UltraLicenseProvider)),
	System.Drawing.ToolboxBitmap(typeof(UltraNumericEditor)),
	ToolboxItem(true),
	Designer(typeof(UltraNumericEditorDesigner), typeof(IDesigner)),	
	DefaultProperty("Value"), DefaultEvent("ValueChanged"),
	UltraLicense("UltraNumericEditor")]

	public class UltraNumericEditor : UltraNumericEditorBase, IUltraLicensedComponent
	{
		/// <summary>
		/// Default <b>NumericType</b> value for a <see cref="UltraNumericEditor"/> control. <b>NumericType</b> is <b>Integer</b>.
		/// </summary>
		private const NumericType defaultNumericType = NumericType.Integer;

		/// <summary>
		/// Default <b>MinValue</b> value for a <see cref="UltraNumericEditor"/> control. <b>MinValue</b> is <b>Int32.MinValue</b>.
		/// </summary>
		private const int defaultMinValue = Int32.MinValue;

		/// <summary>
		/// Default <b>MaxValue</b> value for a <see cref="UltraNumericEditor"/> control. <b>MaxValue</b> is <b>Int32.MaxValue</b>.
		/// </summary>
		private const int defaultMaxValue = Int32.MaxValue;

		/// <summary>
		/// Default <b>Value</b> value for a <see cref="UltraNumericEditor"/> control. <b>Value</b> is <b>0</b>.
		/// </summary>
		private const int defaultValue = 0;

		/// <summary>
		/// Default <b>Nullable</b> value for a <see cref="UltraNumericEditor"/> control. <b>Nullable</b> is <b>False</b>.
		/// </summary>
		private const bool defaultNullable = false;
		
		/// <summary>
		/// Reference to the custom licensing Startup code.
		/// </summary>
		private UltraLicense license = null;

		// Control's public property "NumericType" storage
		private NumericType	numericType = NumericType.Integer;

		// Control's public property "MinValue" storage
		protected object controlMinValue = Int32.MinValue;

		// Control's public property "MaxValue" storage
		protected object controlMaxValue = Int32.MaxValue;
		
		// Control's public property "Nullable" storage
		private bool nullable	= false;

		// Control's public property "NullText" storage
		private string nullText = string.Empty;

		/// <summary>
		/// Initializes a new instance of the UltraNumericEditor class.
		/// </summary>
		public UltraNumericEditor()
		{
			try
			{
				// The license lookup runs once per instance. A FileNotFoundException is swallowed,
				// which leaves license null, and that null is what IUltraLicensedComponent.License
				// then returns.
				license = LicenseManager.Validate(typeof(UltraNumericEditor), this) as UltraLicense;
			}
			catch (System.IO.FileNotFoundException)
			{
			}
		}

		#region Public methods and properties

		#region NumericType

		/// <summary>
		/// Returns or sets whether the control will display and prompt for an Integer or a Double datatype.
		/// </summary>
		/// <value>
		/// An Integer or a Double datatype.
		/// </value>
		[
		LocalizedCategory("LC_Behavior"),
		LocalizedDescription("LD_UltraNumericEditor_P_NumericType")
		]
		public NumericType NumericType
		{
			get
			{
				return this.numericType;
			}

			set
			{
				// If the NumericType property isn't being changed, then return
				if (this.numericType == value)
					return;

				// If we are not initializing, then validate that the user is not trying to set inconpactable types
				if (!this.IsInitializing && this.MaskInput != null && this.MaskInput.Length > 0)
				{
					Type type = typeof(int);
					if (value == Win.UltraWinEditors.NumericType.Double)
						type = typeof(Double);

					// Verify that the masking characters match the data type. Throw an exception if it doesn't.
					if (!EditorWithMask.IsMaskValidForDataType(type, this.MaskInput, this.FormatProvider as CultureInfo) )
						throw new System.ArgumentException(SR.GetString("LER_UltraNumericEditor_NumericType_Exception"));
				}

				this.numericType = value;
				
				this.mainElement.DirtyChildElements();
				this.NotifyPropChange(PropertyID.NumericType);
			}
		}


		/// <summary>
		/// Returns or sets the input mask of the control.
		/// </summary>
		[LocalizedDescription("LD_UltraNumericEditorBase_P_MaskInput")]
		[LocalizedCategory("LC_Behavior")]
		public override string MaskInput
		{
			get
			{
				return base.MaskInput;
			}
			set
			{
				// It is possible for the mask to be null. To handle this check for this here.
				if (value == null || value.Length == 0)
					this.ResetMaskInput();
				else
				{
					// If we are not initializing, then validate that the user is setting compactable masks with the specified Numeric type
					if (!this.IsInitializing)
					{
						// Get the type from the specified numeric type
						Type type = typeof(int);
						if (this.NumericType == Win.UltraWinEditors.NumericType.Double)
							type = typeof(Double);

						// Verify that the masking characters match the data type. Throw an exception if it doesn't.
						if (!EditorWithMask.IsMaskValidForDataType(type, value, this.FormatProvider as CultureInfo) )
							throw new System.ArgumentException(SR.GetString("LER_UltraNumericEditor_MaskInput_Exception"));
					}

					// Set the mask
					base.MaskInput = value;
				}
			}
		}	
		#endregion NumericType

		#region Value
		/// <summary>
		/// Returns or sets the current value of the control.
		/// </summary>
		[
		Bindable(true),
		LocalizedCategory("LC_Data"),
		LocalizedDescription("LD_UltraNumericEditor_P_Value"),
		TypeConverter(typeof(StringConverter)),
		]
		public object Value
		{
			get
			{
				// When the user leaves teh edit mode, that's when we need to compare the cached 'editorValue' with the actual value stored in the editor
				if (!this.EditorWithMask.IsInEditMode)
				{
					// The stored editorValue keeps whatever type it was given, so outside edit
					// mode it is converted to match NumericType on the way out. For example, a
					// stored int 5 is returned as 5.0 when NumericType is Double. If a conversion
					// throws, the catch falls through and the raw stored value is returned.
					try
					{
						// Set the returned value's data type and convert the text to the user's set data type
						if (this.NumericType == Win.UltraWinEditors.NumericType.Double && editorValue.GetType() == typeof(int))
							return Convert.ToDouble(editorValue);
						// Convert.ToInt32 rounds a double to the nearest integer, with ties going
						// to the even one: 2.5 gives 2, 3.5 gives 4, and 2.7 gives 3.
						if (this.NumericType == Win.UltraWinEditors.NumericType.Integer && editorValue.GetType() == typeof(double))
							return Convert.ToInt32(editorValue);
					}
					catch {}
				}

				// Return the value as it exists
				return this.editorValue;
			}

			// In edit mode the value goes to the embedded editor and the cache is updated. The
			// method then returns early, so none of the steps below run: no string conversion, no
			// range check and no ValueChanged. When the change comes from the editor itself
			// (isProcessingEditorValueChanged), the editor is not written back, which prevents a
			// loop.
			set
			{
				// For embeddable editors, you need to always set the value as it affects the data of the control
				if (this.Editor.IsInEditMode)
				{
					// since in edit mode, delegate to the editor to do everything for us
					//
					if (!isProcessingEditorValueChanged)
						this.Editor.Value = value;

					// Update the cached value.
					// 
					this.editorValue = value;

					// we want to prevent infinite recursion here, also, we don't want to fire the value changed event
					//
					return;
				}

				// proceed as usual
				if (value != this.editorValue)
				{
					
					// Text is turned into a number before the range check. An empty string becomes
					// null only when Nullable is true. Otherwise it goes through
					// ConvertStringToNumericValue like any other text, and a false result turns
					// into an InvalidCastException.
					if (value is string)
					{						
						if ( (string)value == string.Empty && this.Nullable )
							value = null;
						else
						{
							// If the conversion fails, throw an exception
							object newValue;
							if (this.ConvertStringToNumericValue( value as string, out newValue))
								value = newValue;
							else
								throw new System.InvalidCastException(SR.GetString("LER_Exception_1", value.GetType().ToString()));
						}
					}


					// The range check comes before the assignment, so an out-of-range value never
					// reaches editorValue. Null and DBNull always pass.
					if ( ! IsValueWithinMinMaxRange(value))
						throw  new Exception(SR.GetString("LE_V2_Exception_4"));

					this.editorValue = value;

					// bubble the event notification, but only if we're not changing it from the inside
					//
					if ( !this.Editor.IsInEditMode  )
					{
						// ValueChanged fires only when the value is set outside edit mode.
						this.FireValueChanged(EventArgs.Empty);
					}
					else if (!isProcessingEditorValueChanged)
						this.Editor.Value = this.editorValue;

					// The child elements are dirtied and verified at once, so the display shows
					// the new value straight away rather than on the next layout pass.
					if ( this.UIElement != null)
					{
						this.UIElement.DirtyChildElements(true);
						this.UIElement.VerifyChildElements(true);
					}

					this.NotifyPropChange(PropertyID.Value);

				}
			}
		}
		#endregion Value

		#region MinValue

		/// <summary>
		/// Returns or sets the minimum value the control is allowed to hold.
		/// </summary>
		[
		LocalizedCategory("LC_Behavior"),
		LocalizedDescription("LD_UltraNumericEditor_P_MinValue"),
		TypeConverter(typeof(StringConverter))
		]
		public object MinValue
		{
			get
			{
				return this.controlMinValue;
			}

			set
			{
				// A string limit is parsed with the NumericType in force at that moment. Under
				// Integer, "1.7" is stored as 2. The new limit is not checked against the other
				// limit or against the current Value.
				if (value != this.controlMinValue)
				{					
					if (value is string)
					{
						// If the conversion fails, throw an exception
						object newValue;
						if (this.ConvertStringToNumericValue(value as string, out newValue))
							value = newValue;
						else
							throw new System.InvalidCastException(SR.GetString("LER_Exception_2", value.GetType().ToString()) );
					}

					this.controlMinValue = value;

					this.NotifyPropChange(PropertyID.MinValue);
				}
			}	
		}
		#endregion MinValue

		#region MaxValue

		/// <summary>
		/// Returns or sets the maximum value the control is allowed to hold.
		/// </summary>
		[
		LocalizedCategory("LC_Behavior"),
		LocalizedDescription("LD_UltraNumericEditor_P_MaxValue"),
		TypeConverter(typeof(StringConverter))
		]
		public object MaxValue
		{
			get
			{
				return this.controlMaxValue;
			}

			set
			{
				if (value != this.controlMaxValue)
				{					
					// Parsing follows the same rules as MinValue. Under Integer, "9.5" is stored
					// as 10.
					if (value is string)
					{
						// If the conversion fails, throw an exception
						object newValue;
						if (this.ConvertStringToNumericValue(value as string, out newValue))
							value = newValue;
						else
							throw new System.InvalidCastException(SR.GetString("LER_Exception_3", value.GetType().ToString()) );
					}

					this.controlMaxValue = value;

					this.NotifyPropChange(PropertyID.MaxValue);
				}
			}	
		}
		#endregion MaxValue
		
		#region Nullable

		/// <summary>
		/// Returns or sets whether the value of the control may be null. If null, NullText is displayed instead.
		/// </summary>
		[
		LocalizedCategory("LC_Behavior"),
		LocalizedDescription("LD_UltraNumericEditor_P_Nullable"),
		RefreshProperties(RefreshProperties.Repaint)
		]
		public bool Nullable
		{
			get
			{
				return this.nullable;
			}

			set
			{
				if (value != this.nullable)
				{
					this.nullable = value;

					// If the setting is changed to non-nullable, set the value to the default value.
					if (!this.nullable)
					{
						// When Nullable is switched off, a null or DBNull value is replaced
						// through the Value setter, so the range check and ValueChanged both
						// apply. 0 is used if it lies within the limits; otherwise MinValue is
						// used. For example, with MinValue 5 and MaxValue 10, the value becomes 5.
						if (this.editorValue == null || this.editorValue == DBNull.Value)
						{
							// Perform a quick clipping to nearest if applicable
							if (this.IsValueWithinMinMaxRange( 0 ))
								this.Value = 0;
							else
								this.Value = this.MinValue;
						}
						
					}

					// The child elements are dirtied whether the flag went on or off, because the
					// null text display depends on it.
					this.mainElement.DirtyChildElements(true);
					this.NotifyPropChange(PropertyID.Nullable);
				}
			}
		}
		#endregion Nullable

		#region NullText

		/// <summary>
		/// Returns or sets the string value to place into the textbox when Nullable = true and value = null
		/// </summary>
		[
		LocalizedCategory("LC_Appearance"),
		LocalizedDescription("LD_UltraNumericEditor_P_NullText")
		]
		public string NullText
		{
			get
			{
				return this.nullText;
			}

			set
			{
				if (value != this.nullText)
				{
					this.nullText = value;
					this.NotifyPropChange(PropertyID.NullText);
				}
			}
		}
		#endregion NullText

		#region ResetNumericType

		/// <summary>
		/// Resets NumericType to its default value
		/// </summary>
		[
		EditorBrowsable(EditorBrowsableState.Advanced)
		]
		public void ResetNumericType()
		{
			// The Reset methods write the fields directly. Unlike the property setters, they skip
			// validation and NotifyPropChange.
			this.numericType = NumericType.Integer;
			this.mainElement.DirtyChildElements();
		}
		#endregion ResetNumericType

		#region ResetValue

		/// <summary>
		/// Resets Value to its default value
		/// </summary>
		[
		EditorBrowsable(EditorBrowsableState.Advanced)
		]
		public void ResetValue()
		{
			// Value is set to 0 without the range check and without raising ValueChanged. If 0
			// lies outside MinValue and MaxValue, the stored value ends up outside the range.
			this.editorValue = 0;	
			this.mainElement.DirtyChildElements();
		}
		#endregion ResetValue

		#region ResetMinValue

		/// <summary>
		/// Resets MinValue to its default value
		/// </summary>
		[
		EditorBrowsable(EditorBrowsableState.Advanced)
		]
		public void ResetMinValue()
		{
			this.controlMinValue = defaultMinValue;
			this.mainElement.DirtyChildElements();
		}
		#endregion ResetMinValue

		#region ResetMaxValue

		/// <summary>
		/// Resets MaxValue to its default value
		/// </summary>
		[
		EditorBrowsable(EditorBrowsableState.Advanced)
		]
		public void ResetMaxValue()
		{
			this.controlMaxValue = defaultMaxValue;
			this.mainElement.DirtyChildElements();
		}
		#endregion ResetMaxValue

		#region ResetNullable

		/// <summary>
		/// Resets Nullable to its default value
		/// </summary>
		[
		EditorBrowsable(EditorBrowsableState.Advanced)
		]
		public void ResetNullable()
		{
			this.nullable = false;
			this.mainElement.DirtyChildElements();
		}
		#endregion ResetNullable

		#region ResetNullText

		/// <summary>
		/// Resets NullText to its default value
		/// </summary>
		[
		EditorBrowsable(EditorBrowsableState.Advanced)
		]
		public void ResetNullText()
		{
			this.nullText = string.Empty;
			this.mainElement.DirtyChildElements();
		}
		#endregion ResetNullText

		#endregion Public methods and properties

		#region Private Methods

		#region ShouldSerializeNumericType

		/// <summary>
		/// Determines whether the NumericType property should be persisted
		/// </summary>
		/// <returns>True is the property value has changed from its default</returns>
		protected bool ShouldSerializeNumericType() 
		{
			return (this.numericType != Win.UltraWinEditors.NumericType.Integer);
		}


		#endregion ShouldSerializeNumericType

		#region ShouldSerializeValue

		/// <summary>
		/// Determines whether the Value property should be persisted
		/// </summary>
		/// <returns>True is the property value has changed from its default</returns>
		protected bool ShouldSerializeValue() 
		{
			// A null Value is always persisted
			if (this.editorValue == null || this.editorValue == DBNull.Value)
				return true;

			// Under Integer the value is rounded to an int before the comparison with the default
			// of 0. Under Double it is compared as a double, so 0.4 is persisted.
			int val = System.Convert.ToInt32(this.editorValue, this.FormatProvider);

			if (this.NumericType == Win.UltraWinEditors.NumericType.Integer)
				return val != (int)0;
			
			if (this.NumericType == Win.UltraWinEditors.NumericType.Double)
			{
				double dblVal = System.Convert.ToDouble(this.editorValue, this.FormatProvider);
				return (dblVal != 0.0);
			}

			return true;
		}
		#endregion ShouldSerializeValue

		#region ShouldSerializeMinValue

		/// <summary>
		/// Determines whether the MinValue property should be persisted
		/// </summary>
		/// <returns>True is the property value has changed from its default</returns>
		protected bool ShouldSerializeMinValue() 
		{
			// MinValue is compared after rounding to an int, under Integer and Double alike.
			int val = System.Convert.ToInt32(this.controlMinValue, this.FormatProvider);

			if (this.NumericType == Win.UltraWinEditors.NumericType.Integer)
				return val != defaultMinValue;
			
			if (this.NumericType == Win.UltraWinEditors.NumericType.Double)
			{
				int defaultVal = System.Convert.ToInt32(defaultMinValue, this.FormatProvider);
				return (val != defaultVal);
			}

			return true;
		}
		#endregion ShouldSerializeMinValue

		#region ShouldSerializeMaxValue

		/// <summary>
		/// Determines whether the MaxValue property should be persisted
		/// </summary>
		/// <returns>True is the property value has changed from its default</returns>
		protected bool ShouldSerializeMaxValue() 
		{
			// MaxValue is compared after rounding to an int, under Integer and Double alike.
			int val = System.Convert.ToInt32(this.controlMaxValue, this.FormatProvider);

			if (this.NumericType == Win.UltraWinEditors.NumericType.Integer)
				return val != defaultMaxValue;
			
			if (this.NumericType == Win.UltraWinEditors.NumericType.Double)
			{
				int defaultVal = System.Convert.ToInt32(defaultMaxValue, this.FormatProvider);
				return (val != defaultVal);
			}

			return true;
		}
		#endregion ShouldSerializeMaxValue

		#region ShouldSerializeNullText

		/// <summary>
		/// Determines whether the NullText property should be persisted
		/// </summary>
		/// <returns>True is the property value has changed from its default</returns>
		protected bool ShouldSerializeNullText() 
		{
			return this.nullText != string.Empty;
		}
		#endregion ShouldSerializeNullText

		#endregion Private Methods

		#region Internal Methods

		#region ConvertStringToNumericValue

		/// <summary>
		/// Converts a text string to a numeric value in double format. 
		/// Returns false if the text cannot be converted or the new value cannot be set.
		/// </summary>
		/// <remarks>
		/// <paramref name="objectValue"/> is an out parameter that returns the converted value
		/// </remarks>
		protected internal override bool ConvertStringToNumericValue( string stringVal, out object objectValue )
		{
			// Set the out parameter to the new value

			if (this.FormatProvider != null)
				objectValue = Double.Parse( stringVal, FormatProvider );
			else
				objectValue = Double.Parse( stringVal );

			// The text is always parsed as a double first, using FormatProvider when one is set,
			// so that group and decimal separators follow that culture. For example, "1,234.5"
			// becomes 1234.5 in an English culture.
			if (objectValue == null)
				return false;
			
			// Convert to the desired numeric type
			if (this.NumericType == NumericType.Integer)
				objectValue = Convert.ChangeType(objectValue, typeof(int));
			
			if (objectValue == null)
				return false;

			return true;
		}
		#endregion ConvertStringToNumericValue

		#region IsValueWithinMinMaxRange
		
		/// <summary>
		/// Determines if a value is within the current MinValue and MaxValue.
		/// </summary>
		/// <remarks>
		/// <b>NOTE:</b> if the value is of type System.DBNull, this method always returns true.
		/// </remarks>
		protected internal override bool IsValueWithinMinMaxRange( object val )
		{
			// If the value is a DBNull, then it is ignored here
			if ( val == null || val == DBNull.Value )
				return true;

			// If DataFilter is set then we won't do the verification. THe filter may be a 
			// custom filter and we have no way of knowing it.
			//
			if ( null != this.DataFilter && val.GetType( ) != typeof( System.Int32 ) 
				&& val.GetType( ) != typeof( System.Double ) )
				return true;

			// Convert the integer values to double before checking against the min and max values
			double minVal = Convert.ToDouble( this.InternalMinValue, this.FormatProvider );
			// The limits and the value are all compared as doubles, so mixed types compare
			// correctly. For example, with MinValue int -5 and a value of 3.2, the check is -5.0
			// <= 3.2.
			double maxVal = Convert.ToDouble( this.InternalMaxValue, this.FormatProvider );
			double newVal = Convert.ToDouble( val, this.FormatProvider );

			// Compare the values through IComparable
			IComparable minIC = minVal as IComparable;
			IComparable maxIC = maxVal as IComparable;
			IComparable newIC = newVal as IComparable;

			// If both limits are null, any value is within range
			if ( minIC == null && maxIC == null )
				return true;

			// check if within range
			if ( newIC.CompareTo(minIC) >= 0 && newIC.CompareTo(maxIC) <= 0 )
				return true;

			return false;
		}

		#endregion IsValueWithinMinMaxRange

		#region Owner
		
		/// <summary>
		/// Returns the editor owner associated with this control.
		/// </summary>
		protected internal override NumericEditorOwnerBase Owner
		{
			get
			{
				// The owner is created on first access. CreateEmbeddableEditorOwner replaces it
				// outright.
				if ( this.embeddableOwner == null )
					this.embeddableOwner = new NumericEditorOwner( this ); 

				return this.embeddableOwner;
			}
		}

		#endregion Owner

		#region CreateEmbeddableEditorOwner

		/// <summary>
		/// Creates the embeddable editor owner and sets the embeddableOwner member variable.
		/// </summary>
		protected internal override void CreateEmbeddableEditorOwner()
		{
			this.embeddableOwner = new NumericEditorOwner(this);
		}
		#endregion CreateEmbeddableEditorOwner

		#region CompareValues

		/// <summary>
		/// Compare two objects.  This is a helper function.
		/// </summary>
		internal int CompareValues( object arg1, object arg2 )
		{
			IComparable a1 = arg1 as IComparable;
			IComparable a2 = arg2 as IComparable;

			// A null or non-comparable argument on either side makes the two values compare as
			// equal (0).
			if ( null == a1 || null == a2 )
				return 0;
			else
				return a1.CompareTo( a2 );
		}
		#endregion CompareValues

		#region Internal Numeric Properties

		#region InternalValue

		/// <summary>
		/// Returns / sets the internally tracked value
		/// </summary>
		protected internal override object InternalValue 
		{ 
			get 
			{
				return this.Value;
			}
			set
			{
				this.Value = value;
			}
		}
		#endregion InternalValue

		#region InternalMinValue

		/// <summary>
		/// Returns the internally tracked minimum value
		/// </summary>
		protected internal override object InternalMinValue
		{ 
			get 
			{
				return this.MinValue;
			}
		}
		#endregion InternalMinValue

		#region InternalMaxValue
		
		/// <summary>
		/// Returns the internally tracked maximum value
		/// </summary>
		protected internal override object InternalMaxValue
		{
			get 
			{
				return this.MaxValue;
			}
		}
		#endregion InternalMaxValue
			
		#region Unused Properties
		/// <summary>
		/// Used at design time to display the About dialog.
		/// </summary>
		[
		LocalizedCategory("LC_Design"),
		LocalizedDescription("LD_UltraNumericEditor_P_About"),
		Editor(typeof(AboutDialogEditor), typeof(System.Drawing.Design.UITypeEditor)),
		EditorBrowsable(EditorBrowsableState.Never),
		DesignOnly(true),
		ParenthesizePropertyName(true),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)
		]
		public object About
		{
			get
			{ 
				return null;
			}
		}
		#endregion Unused Properties

		/// <summary>
		/// Returns the license
		/// </summary>
		Infragistics.Shared.UltraLicense Infragistics.Shared.IUltraLicensedComponent.License
		{
			get
			{
				return this.license; 
			}
		}

		#region GetNullable

		/// <summary>
		/// For internal use.
		/// </summary>
		protected internal override bool GetNullable()
		{	
			return this.Nullable;
		}	
		#endregion GetNullable

		#region GetNullText

		/// <summary>
		/// For internal use.
		/// </summary>
		protected internal override string GetNullText()
		{
			return this.NullText;
		}
		#endregion GetNullText

		#region GetValue

		/// <summary>
		/// For internal use.
		/// </summary>
		protected internal override object GetValue()
		{
			return this.Value;
		}
		#endregion GetValue

		#endregion Internal Numeric Properties

		#endregion Internal Methods
	}
	#endregion UltraNumericEditor

	#region NumericEditorOwner
	/// <summary>
	/// Ultra Numeric Editor Owner class
	/// </summary>
	public class NumericEditorOwner : NumericEditorOwnerBase
	{
		#region Constructor
		
		/// <summary>
		/// Initializes a new instance of the NumericEditorOwner class.
		/// </summary>
		/// <param name="control">The control associated with this editor owner</param>
		public NumericEditorOwner( UltraNumericEditor control ) : base( control )
		{
			// The control is also stored here as this.control, which the owner's methods read.
			if (control == null)
				throw new ArgumentException( SR.GetString("LE_V2_Exception_3") );

			this.control = control;
		}

		#endregion Constructor

		#region GetDataType

		/// <summary>
		/// Returns the default data type of the editor owner's data
		/// </summary>

		public override Type GetDataType( object ownerContext )
		{
			UltraNumericEditor ctrl = this.control as UltraNumericEditor;

			// Return the type based on the numeric type of the control

			System.Type retType;
       
			// Any NumericType other than Integer or Double falls back to Int32.
			if (ctrl.NumericType == Win.UltraWinEditors.NumericType.Integer)
				retType = typeof(System.Int32);
			else
			if (ctrl.NumericType == Win.UltraWinEditors.NumericType.Double)
				retType = typeof(System.Double);
			else
				retType = typeof(System.Int32);

			return retType;
		}

		#endregion GetDataType

		#region GetImageList

		/// <summary>
		/// Returns the parent control's ImageList
		/// </summary>
		public override System.Windows.Forms.ImageList GetImageList(object ownerContext)
		{
			return this.control.ImageList;
		}
		#endregion GetImageList

		#region IsNullable

		/// <summary>
		/// If the nullable property is supported, returns a boolean indicating whether the value contained in this editor is nullable
		/// </summary>
		public override bool IsNullable( object ownerContext )
		{
			UltraNumericEditor ctrl = this.control as UltraNumericEditor;
			
			// If the control is not an UltraNumericEditor, the base class answer is used.
			if (ctrl == null)
				return base.IsNullable(ownerContext);

			return ctrl.Nullable;
		}

		#endregion IsNullable

		#region GetNullText
		
		/// <summary>
		/// If the nullable property is supported, returns the string to display if the value is null
		/// </summary>
		/// <returns>true if nullText is supported, false if not</returns>
		public override bool GetNullText( object ownerContext, out string nullText )
		{
			UltraNumericEditor ctrl = this.control as UltraNumericEditor;

			// If the control is not an UltraNumericEditor, the base class supplies nullText.
			if (ctrl == null)
				return base.GetNullText(ownerContext, out nullText);
			
			nullText = ctrl.NullText;

			return true;
		}
		#endregion GetNullText
	}
	#endregion NumericEditorOwner

	#region UltraNumericEditorUIElement
	/// <summary>
	/// UIElement for the UltraNumericEditor control.
	/// </summary>
	public class UltraNumericEditorUIElement : ControlUIElementBase
	{
		// Tracks whether the mouse is over the element
		private bool mouseOver = false;


		/// <summary>
		/// Initializes a new instance of <see cref="UltraNumericEditorUIElement"/>.
		/// </summary>
		/// <param name="ultraNumericEditor">The numeric editor the element belongs to.</param>
		public UltraNumericEditorUIElement( UltraNumericEditorBase ultraNumericEditor ) : base(ultraNumericEditor, ultraNumericEditor)
		{
		}

		#region PositionChildElements
		
		/// <summary>
		/// Causes the element's child elements to be positioned.
		/// </summary>
		/// <remarks>
		/// <p class="body">The deferred, dirty off flag has been set already 
		/// when this method has been called</p>
		/// </remarks>
		protected override void PositionChildElements()
		{
			// The spin button display style must be reset before the embeddable element is
			// requested, because the element is built from that style.
			UltraNumericEditorBase ultraNumericEditor = this.Control as UltraNumericEditorBase;

			// Call the ResetEditorSpinButtonDisplayStyle method. This ensures that the display
			// style of embeddable spin buttons is reset appropriately.
			//
			ultraNumericEditor.ResetEditorSpinButtonDisplayStyle( );


			// hold on to the old child elements
			UIElementsCollection oldElements = childElementsCollection;

			// The old collection is detached so that ChildElements starts empty. An existing
			// editor element is then taken from the old collection and reused instead of being
			// rebuilt on every layout.
			if ( this.childElementsCollection != null )
				this.childElementsCollection = null;


			// Try to get an working element from the cache
			EditorWithMaskEmbeddableUIElement cachedEditorWithMaskElement = (EditorWithMaskEmbeddableUIElement)UIElement.ExtractExistingElement( oldElements, typeof( EditorWithMaskEmbeddableUIElement ), true );

			// Call Editor.GetEmbeddableElement() instead of calling method on owner
			// so we don't invoke the method twice.
			//
			EditorWithMaskEmbeddableUIElement editorUIElement = (EditorWithMaskEmbeddableUIElement)ultraNumericEditor.Editor.GetEmbeddableElement( this, ultraNumericEditor.Owner, ultraNumericEditor, true, false, true,  cachedEditorWithMaskElement );

			// Set the rect
			editorUIElement.Rect = this.RectInsideBorders;

			// Add the child element
			this.ChildElements.Add( editorUIElement );
		}
		#endregion PositionChildElements

		#region InitAppearance
		/// <summary>
		/// Called to initialize the element's appearance.
		/// </summary>
		/// <param name="appearance">The appearance to init.</param>
		/// <param name="requestedProps">The properties to resolve.</param>
		protected override void InitAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
		{
			UltraNumericEditorBase editor = (UltraNumericEditorBase)this.Control;
			editor.ResolveAppearance( ref appearance, ref requestedProps);
		}
		#endregion

		#region OnPreMouseDown
		/// <summary>
		/// Called when a preprocessed WM_LBUTTONDOWN message is received.
		/// </summary>
		/// <param name="msgInfo">The unhandled message information.</param>
		/// <returns>True if the message was handled and no futher processing is required.</returns>
		protected override bool OnPreMouseDown( ref MouseMessageInfo msgInfo )
		{
			UltraNumericEditorBase editor = this.Control as UltraNumericEditorBase;

			// This should always work
			EmbeddableUIElementBase editorEl = this.GetDescendant(typeof(EditorWithMaskEmbeddableUIElement)) as EmbeddableUIElementBase;
			// The first click puts the editor into edit mode and gives the control focus. The
			// method returns false so that the click is still processed normally, for example to
			// place the caret.
			if ( editorEl != null 
				&& !editorEl.Editor.IsInEditMode )
			{
				editorEl.Editor.EnterEditMode(editorEl);
				editorEl.Owner.OnEnterEditor(editorEl.Editor);
				((System.Windows.Forms.Control)editor).Focus();
			}	

			return false;
		}
		#endregion OnPreMouseDown
		
		#region OnMouseEnter
		/// <summary>
		/// Called when the the mouse enters the element.
		/// </summary>
		protected override void OnMouseEnter()
		{
			UltraNumericEditorBase editor = this.Control as UltraNumericEditorBase;

			// The flag is set before the child elements are dirtied, so the repositioning pass
			// sees the mouse as inside. Spin buttons shown on mouse enter depend on this.
			this.mouseOver = true;
			
			if ( editor.SpinButtonDisplayStyle == ButtonDisplayStyle.OnMouseEnter 
				|| editor.AlwaysInEditMode )
			{
				this.DirtyChildElements();
			}

			base.OnMouseEnter();
		}
		#endregion OnMouseEnter

		#region OnMouseLeave
		/// <summary>
		/// Called when the mouse passes outside of the element's boundaries.
		/// </summary>
		protected override void OnMouseLeave()
		{
			UltraNumericEditorBase editor = this.Control as UltraNumericEditorBase;

			// The flag is cleared before the child elements are dirtied, so buttons shown on mouse
			// enter are hidden on the next layout.
			this.mouseOver = false;
			
			if ( editor.SpinButtonDisplayStyle == ButtonDisplayStyle.OnMouseEnter 
				|| editor.AlwaysInEditMode )
			{
				this.DirtyChildElements();
			}

			base.OnMouseLeave();
		}
		#endregion OnMouseLeave

		#region BorderStyle

		/// <summary>
		/// Returns the border style for the element (read-only)
		/// </summary>
		public override UIElementBorderStyle BorderStyle
		{
			get 
			{  
				return UIElementBorderStyle.None;
			}
		}
		#endregion BorderStyle

		#region BorderSides

		/// <summary>
		/// Returns the border sides for the element (read-only)
		/// </summary>
		public override System.Windows.Forms.Border3DSide BorderSides
		{
			get 
			{  
				// All sides, including Middle, are returned. BorderStyle is None, though, so no
				// border is drawn by this element.
				return 
					 System.Windows.Forms.Border3DSide.Left   |  
					 System.Windows.Forms.Border3DSide.Top    |  
					 System.Windows.Forms.Border3DSide.Bottom |  
					 System.Windows.Forms.Border3DSide.Right  |  
					 System.Windows.Forms.Border3DSide.Middle;
			}
		}
		#endregion BorderSides

		#region IsMouseOverElement

		// Returns whether the mouse is over this element or its embeddable element
		internal bool IsMouseOverElement
		{
			get 
			{ 
				bool mouseOverEmbeddableElement = false;

				if ( null != this.EmbeddableElement )
					mouseOverEmbeddableElement = this.EmbeddableElement.IsHotTracking;


				// Hot tracking on the embedded editor element also counts, so moving onto the
				// inner element still reads as mouse over.
				return mouseOverEmbeddableElement || mouseOver;
			}
		}

		#endregion  // IsMouseOverElement


		#region EmbeddableElement

		internal EmbeddableUIElementBase EmbeddableElement
		{
			get { return this.GetDescendant( typeof( EmbeddableUIElementBase ) ) as EmbeddableUIElementBase; }
		}

		#endregion  // EmbeddableElement
		
	}
	#endregion UltraNumericEditorUIElement

	#region UltraNumericEditorDesigner

	/// <summary>
	/// Specialized designer used by the UltraNumericEditor control.
	/// </summary>
	public class UltraNumericEditorDesigner : UltraControlDesigner
	{
		/// <summary>
		/// Gets the selection rules that indicate the movement capabilities of a component.
		/// </summary>
		/// <remarks>When the <b>AutoSize</b> property is set to true, the component is not sizable vertically.</remarks>
		public override System.Windows.Forms.Design.SelectionRules SelectionRules
		{
			get 
			{	
				UltraNumericEditorBase numerioEditor = this.Control as UltraNumericEditorBase;
				// With AutoSize on, the height is set by the control, so only horizontal sizing is
				// allowed in the designer.
				if ( null != numerioEditor && numerioEditor.AutoSize )
					return base.SelectionRules & ~( System.Windows.Forms.Design.SelectionRules.BottomSizeable | System.Windows.Forms.Design.SelectionRules.TopSizeable );
				
				else
					return base.SelectionRules;
			}
		}

    }
	#endregion UltraNumericEditorDesigner

	#region ValidationErrorEventArgs
	/// <summary>
	/// Provides data for the ValidationError event
	/// </summary>
	public class ValidationErrorEventArgs : EventArgs
	{
		/// <summary>
		/// By default, a failed validation beeps and keeps focus unless the handler turns these
		/// off.
		/// </summary>
		private bool	beep = true;
		private bool	retainFocus = true;
		private object	lastValidValue = null;
		private string	invalidText = string.Empty;

		/// <summary>
		/// Initializes a new instance of the ValidationErrorEventArgs class.
		/// </summary>
		public ValidationErrorEventArgs() 
		{
			// The parameterless constructor leaves LastValidValue null and InvalidText empty.
			lastValidValue = null;
		}
		
		/// <summary>
		/// Initializes a new instance of the ValidationErrorEventArgs class with the specified last valid value.
		/// </summary>
		/// <param name="lastValidValue">The last valid value</param>
		public ValidationErrorEventArgs(object lastValidValue) 
		{
			this.lastValidValue = lastValidValue;
		}
		
		/// <summary>
		/// Initializes a new instance of the ValidationErrorEventArgs class with the specified last valid value and invalid text for the new value.
		/// </summary>
		/// <param name="lastValidValue">The last valid value</param>
		/// <param name="invalidText">The text of the invalid new value</param>
		public ValidationErrorEventArgs(object lastValidValue, string invalidText) 
		{
			this.lastValidValue = lastValidValue;
			this.invalidText = invalidText;
		}
		
		/// <summary>
		/// Returns or sets a value determining whether or not the editor should play the error "beep" when validation fails
		/// </summary>
		public bool Beep 
		{
			get { return this.beep; }
			set { this.beep = value; }
		}

		/// <summary>
		/// Returns or sets a value determining whether or not the editor should retain focus if validation fails
		/// </summary>
		public bool RetainFocus 
		{
			get { return this.retainFocus; }
			set { this.retainFocus = value; }
		}

		/// <summary>
		/// Returns the last valid value
		/// </summary>
		public object LastValidValue 
		{
			get { return this.lastValidValue; }
		}

		/// <summary>
		/// Returns the text of the invalid new value
		/// </summary>
		public string InvalidText
		{
			get { return this.invalidText; }
		}
	}
	#endregion ValidationErrorEventArgs
}
