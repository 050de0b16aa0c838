/*
 * Binds an EditorWithMask to one owner and owner context and holds the per-owner mask state. The
 * constructor reads the mask, the three mask modes, the data type and the format info from the
 * owner and checks them. The parsed sections are built lazily through Sections, reusing a clone
 * from the editor's ParsedMaskCache when one exists. InternalRefreshValue pushes a data value into
 * those sections, and GetDisplayText turns them, the null text or a formatted value into the shown
 * string. CalcDisplayCharRegions measures every drawn character once and caches the rectangles
 * until DirtyDisplayCharLocations is called; GetDisplayCharRegions then slices them per section.
 */
#region Using directives

using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;

using Infragistics.Win;
using Infragistics.Shared;
using System.Globalization;
using System.Text;

#endregion // Using directives

namespace Infragistics.Win.UltraWinMaskedEdit
{
	/// <summary>
		/// Class MaskInfo
	/// </summary>
	internal class MaskInfo : SubObjectBase
	{
		internal const int ITALIC_CHAR_SLACK = 2;
		#region Members

		private EmbeddableEditorOwnerBase owner = null;
		private object ownerContext = null;
		private EditorWithMask maskEditor = null;

		private string inputMask = null;
		private Type dataType = null;
		/// <summary>
		/// Last value passed to InternalRefreshValue; OwnerDataValue returns it, so "the owner's
		/// value" here means this cached value.
		/// </summary>
		private object internalRefreshValue_lastSetValue = null;
		private IFormatProvider formatProvider = null;
		private string format = null;

		private MaskMode displayMode = EditorWithMask.DEFAULT_DISPLAY_MODE;
		private MaskMode dataMode = EditorWithMask.DEFAULT_DATA_MODE;
		private MaskMode clipMode = EditorWithMask.DEFAULT_CLIP_MODE;
		private SectionsCollection sections = null;
		/// <summary>
		/// Mask string the current sections were parsed from; CreateSections() compares against it
		/// to skip parsing again.
		/// </summary>
		private string lastParsedInputMask = null;
		/// <summary>
		/// Sections object the last value was applied to; a different sections object forces the
		/// value to be applied again even if it is equal.
		/// </summary>
		private SectionsCollection internalRefreshValue_lastSections = null;
		/// <summary>
		/// One Rectangle per measured range, covering all sections in order; each section's
		/// MeasureCharCache records its own start and count in this list.
		/// </summary>
		private ArrayList rects = null;
		private bool rectsDirty = true;
		#endregion // Members

		#region CTor / Init

		internal MaskInfo(EditorWithMask maskEditor, EmbeddableEditorOwnerBase owner, object ownerContext)
		{
			// Editor and owner are required, but ownerContext may be null, as ParsedMask passes
			// it.
			if (null == maskEditor)
				throw new ArgumentNullException(SR.GetString("LE_ArgumentNullException_65"), SR.GetString("LE_ArgumentNullException_66"));

			if (null == owner)
				throw new ArgumentNullException(SR.GetString("LE_ArgumentNullException_67"), SR.GetString("LE_ArgumentNullException_68"));

			this.maskEditor = maskEditor;
			this.owner = owner;
			this.ownerContext = ownerContext;

			// Handle the case when the expected type has been programatically specified.
			//
			this.dataType = this.MaskEditor.ExpectedType;
			// An ExpectedType set on the editor wins; the owner's data type is used only when none
			// is set.
			if ( null == this.dataType )
				this.dataType = this.Owner.GetDataType( this.OwnerContext );

			// get various values from the owner
			//
			this.Owner.GetMaskInfo( ownerContext, out this.inputMask, out this.dataMode, out this.displayMode, out this.clipMode );
			// Each mode returned by the owner must be a defined MaskMode value, or construction
			// fails with InvalidEnumArgumentException.
			if ( ! Enum.IsDefined( typeof( MaskMode ), this.dataMode ) )
				throw new System.ComponentModel.InvalidEnumArgumentException( SR.GetString( "LE_ArgumentException_58" ),
					(int) dataMode, typeof( MaskMode ) );
			if ( ! Enum.IsDefined( typeof( MaskMode ), this.clipMode ) )
				throw new System.ComponentModel.InvalidEnumArgumentException( SR.GetString( "LE_ArgumentException_59" ),
					(int) clipMode, typeof( MaskMode ) );
			if ( ! Enum.IsDefined( typeof( MaskMode ), this.displayMode ) )
				throw new System.ComponentModel.InvalidEnumArgumentException( SR.GetString( "LE_ArgumentException_60" ),
					(int) displayMode, typeof( MaskMode ) );
			if ( null == dataType )
				throw new Exception( SR.GetString("LE_Exception_56" ) );
			if ( ! EditorWithMask.SupportsDataType( dataType ) )
			{
				StringBuilder sb = new StringBuilder( SR.GetString("LE_Exception_57") );
				// When a DataFilter is set but no ExpectedType, an extra hint is appended to the
				// message, since the owner's type was used unchanged.
				if ( null != this.MaskEditor.DataFilter && null == this.MaskEditor.ExpectedType )
				{
					sb.Append( " " );
					sb.Append( SR.GetString("LE_Exception_ExpectedType_AddOn") );
				}

				throw new Exception( sb.ToString() );
			}

			// Format info is read only after every check has passed.
			this.owner.GetFormatInfo( this.OwnerContext, out this.format, out this.formatProvider );
		}

		/// <summary>
		/// Overwrites the owner, context, modes, type and format without any of the constructor's
		/// checks; the input mask, format provider and parsed sections are left as they are.
		/// </summary>
		internal void Initialize( EmbeddableEditorOwnerBase owner, object ownerContext,
			MaskMode displayMode, MaskMode clipMode, MaskMode dataMode, Type dataType, string format )
		{
			this.owner = owner;
			this.ownerContext = ownerContext;
			this.dataType = dataType;
			this.displayMode = displayMode;
			this.clipMode = clipMode;
			this.dataMode = dataMode;
			this.format = format;
		}

		#endregion // CTor / Init

		/// <summary>
		/// While this info is being edited, null text is shown only if
		/// DisplayNullTextWhenNotFocused is set and the control exists and is not focused. After
		/// that, the owner must report null text. When editing, the raw text must be empty;
		/// otherwise the cached value must be null or DBNull, and design mode must be off.
		/// </summary>
		internal bool ShouldDisplayAsNullText( )
		{
			Control ctl = this.Owner.GetControl( this.OwnerContext );
			if ( this.IsBeingEdited )
			{
				if ( ! this.MaskEditor.DisplayNullTextWhenNotFocused ||
					null == ctl || ctl.Focused )
					return false;
			}

			bool retVal;
			string nullText;

			retVal = this.Owner.GetNullText( this.ownerContext, out nullText );
			if ( retVal )
			{
				if ( this.IsBeingEdited )
				{
					string text = this.MaskEditor.GetText( MaskMode.Raw );
					if ( null != text && text.Length <= 0 )
						return true;
				}
				else
				{
					object dataValue = this.OwnerDataValue;
					if ( null == dataValue || dataValue is DBNull )
					{
						// Don't display the null text in the control when in design mode.
						// 
						if ( this.DesignMode )
							return false;

						return true;
					}
				}
			}

			return false;
		}

		/// <summary>
		/// After this, the next InternalRefreshValue applies its value even if it equals the
		/// previous one, and OwnerDataValue returns null until then.
		/// </summary>
		internal void DirtyCachedValue( )
		{
			this.internalRefreshValue_lastSections = null;
			this.internalRefreshValue_lastSetValue = null;
		}

		/// <summary>
		/// Returns true only when the text with both literals and prompts changed, which tells the
		/// caller to repaint. A null value, or one that SetDataValue rejects, erases all
		/// characters.
		/// </summary>
		internal bool InternalRefreshValue( object dataValue )
		{
            if ( null == this.Sections )
            {
                // In some limiter intermediate phase, the Owner may return null for
                // InputMask thus causing this
                // 
                return false;
            }

			// Min and max are cleared on every refresh, so the next read asks the owner again.
			cached_minValue = null;
			cached_maxValue = null;

			object newValue = dataValue;
			// If the new value is the same as what was already passed to SetDataValue
			// then no need to do anything.
			// If the sections object has changed or the new value is not the same then 
			// continue along. 
			//
			if ( this.internalRefreshValue_lastSections == this.Sections &&
				null != this.internalRefreshValue_lastSetValue &&
				this.internalRefreshValue_lastSetValue.Equals( newValue ) )
				return false;

			// Keep track of the sections and the value
			//
			this.internalRefreshValue_lastSections = Sections;
			// The value is recorded before it is applied, so a value that throws and erases the
			// text is still remembered; the same non-null value passed again then returns false at
			// the early check.
			this.internalRefreshValue_lastSetValue = newValue;

			string originalText = EditorWithMask.GetText(Sections, MaskMode.IncludeBoth, this);

			// erase the sections, and then reset values
			//
			if (newValue != null)
				try 
				{
					EditorWithMask.SetDataValue( Sections, this.DataType, newValue, this );
				}
				catch ( Exception ) 
				{	// ... if error, erase stuff
					EraseAllChars( );
				}
			else 
			{	// no value... erase all characters!
				EraseAllChars( );
			}

			string newText = EditorWithMask.GetText(Sections, MaskMode.IncludeBoth, this);

			// If both the text are equal, then return false indicating that no need to
			// repaint the control.
			// 
			if ( ( null == originalText  && null == newText ) || string.Compare( newText, originalText, false, CultureInfo.CurrentCulture ) == 0 )
				return false;

			// Reached when the texts differ in a case-sensitive, current-culture compare, or when
			// only one of them is null.
			return true;
		}

		#region MaskEditor

		internal EditorWithMask MaskEditor
		{
			get
			{
				return this.maskEditor;
			}
		}

		#endregion // MaskEditor

		#region Owner

		internal EmbeddableEditorOwnerBase Owner 
		{
			get 
			{
				return this.owner;
			}
		}

		#endregion // Owner

		#region OwnerContext

		internal object OwnerContext
		{
			get
			{
				return this.ownerContext;
			}
		}

		#endregion // OwnerContext

		#region ResolveButtonAppearance

		internal void ResolveButtonAppearance (
ref AppearanceData appData,
ref AppearancePropFlags propFlags)
		{
			this.MaskEditor.ResolveButtonAppearance( ref appData, ref propFlags, this.Owner, this.OwnerContext );
		}

		#endregion // ResolveButtonAppearance

		#region ResolveMaskLiteralsAppearance

		internal void ResolveMaskLiteralsAppearance (
			ref AppearanceData appData,
			ref AppearancePropFlags propFlags)
		{
			this.MaskEditor.ResolveMaskLiteralsAppearance( ref appData, ref propFlags, this.Owner, this.OwnerContext );
		}

		#endregion // ResolveMaskLiteralsAppearance

		#region ResolvePromptCharAppearance

		internal void ResolvePromptCharAppearance (
			ref AppearanceData appData,
			ref AppearancePropFlags propFlags)
		{
			this.MaskEditor.ResolvePromptCharAppearance( ref appData, ref propFlags, this.Owner, this.OwnerContext );
		}

		#endregion // ResolvePromptCharAppearance

		#region ResolveAppearance

		internal void ResolveAppearance (
			ref AppearanceData appData,
			ref AppearancePropFlags requestedProps)
		{
			this.MaskEditor.ResolveAppearance( ref appData, ref requestedProps, this.Owner, this.OwnerContext );
		}

		#endregion // ResolveAppearance

		#region InputMask

		internal string InputMask 
		{
			get 
			{
				return this.inputMask;
			}
		}

		#endregion // InputMask

		#region DataType

		internal Type DataType 
		{
			get 
			{
				return this.dataType;
			}
		}

		#endregion // DataType
		
		#region OwnerDataValue

		internal object OwnerDataValue 
		{
			get 
			{
				return this.internalRefreshValue_lastSetValue;
			}
		}

		#endregion // OwnerDataValue

		#region FormatProvider

		internal IFormatProvider FormatProvider 
		{
			get 
			{
				return this.formatProvider;
			}
		}

		#endregion // FormatProvider
		
		#region Format

		internal string Format 
		{
			get 
			{
				return this.format;
			}
		}

		#endregion // Format

		#region DataMode

		internal MaskMode DataMode 
		{
			get 
			{
				return this.dataMode;
			}
		}

		#endregion // DataMode
		
		#region ClipMode

		internal MaskMode ClipMode 
		{
			get 
			{
				return this.clipMode;
			}
		}

		#endregion // ClipMode

		#region DisplayMode

		internal MaskMode DisplayMode 
		{
			get 
			{
				// When in design, always display as IncludeBoth. Otherwise it's confusing
				// when you switch to design mode while the control is being edited depending
				// on the display mode.
				// 
				if ( this.DesignMode )
					return MaskMode.IncludeBoth;

				return this.displayMode;
			}
		}

		#endregion // DisplayMode

		#region MinValue, MaxValue

		/// <summary>
		/// Null means "not fetched yet", so an owner that returns null is queried again on every
		/// read.
		/// </summary>
		private object cached_minValue = null;
		private object cached_maxValue = null;

		internal object MinValue
		{
			get
			{
				if ( null != cached_minValue )
					return cached_minValue;

				return cached_minValue = this.Owner.GetMinValue( this.OwnerContext );
			}
		}

		internal object MaxValue
		{
			get
			{
				if ( null != cached_maxValue )
					return cached_maxValue;

				return cached_maxValue = this.Owner.GetMaxValue( this.OwnerContext );
			}
		}

		#endregion // MinValue, MaxValue

		#region IsBeingEditedAndFocused

		/// <summary>
		/// Stays false while transitingIntoEditModeInMouseDown is set, even if the control has
		/// focus.
		/// </summary>
		internal bool IsBeingEditedAndFocused
		{
			get
			{
				return this.IsBeingEdited && this.Owner.GetControl( this.OwnerContext ).Focused
					&& ! this.transitingIntoEditModeInMouseDown;
			}
		}

		#endregion // IsBeingEditedAndFocused
		
		#region transitingIntoEditModeInMouseDown/transitingIntoEditModeInMouseDownMousePoint

		internal bool transitingIntoEditModeInMouseDown = false;
		internal Point transitingIntoEditModeInMouseDownMousePoint = Point.Empty;

		#endregion // transitingIntoEditModeInMouseDown/transitingIntoEditModeInMouseDownMousePoint

		#region IsBeingEdited

		/// <summary>
		/// True only when the editor's element being edited has this same owner, the same context
		/// object (compared by reference) and this editor.
		/// </summary>
		internal bool IsBeingEdited 
		{
			get 
			{
				EditorWithMaskEmbeddableUIElement maskedEditEl = this.MaskEditor.MaskedEditElementBeingEdited;
				return null != maskedEditEl && 
					( maskedEditEl.Owner == this.Owner && maskedEditEl.OwnerContext == this.OwnerContext &&
					maskedEditEl.Editor == this.MaskEditor );
			}
		}

		#endregion // IsBeingEdited

		#region NonVBAMethods

		// This region contains methods/properties that can be used without the
		// VBA input mask parsing and generation, so if we decided to change
		// to another validation scheme, these are all platform-independent
		// routines
		//
		#region *CultureChar Methods/Properties

		internal char CommaChar 
		{
			get 
			{
				// Unlike the properties below, there is no fallback here, so this can be '\0'.
				return this.GetCultureChar( ',' );
			}
		}

		internal char DecimalSeperatorChar
		{
			get
			{
				char c = this.GetCultureChar( '.' );
				if ( '\0' == c )
					c = '.';
				return c;
			}
		}

		internal char PlusSignChar 
		{
			get 
			{
				char c = this.GetCultureChar( '+' );
				if ( '\0' == c )
					c = '+';
				return c;
			}
		}

		internal char MinusSignChar 
		{
			get 
			{
				char c = this.GetCultureChar( '-' );
				if ( '\0' == c )
					c = '-';
				return c;
			}
		}

		internal char GetCultureChar( char c ) 
		{
			return EditorWithMask.GetCultureChar( c, this );
		}

		#endregion // *CultureChar Methods/Properties

		internal void EraseAllChars( ) 
		{
			EditorWithMask.EraseAllChars( this.Sections );
		}

		#endregion // NonVBAMethods

		#region VBAMethods

		// This region contains methods/properties that MUST be done with the VBA
		// input mask operator.  Any code not in here MUST NOT REQUIRE the use of 
		// the Regular Expression parser.
		//
		#region RegExp Routines

		#region ResolvedInputMask

		internal string ResolvedInputMask 
		{
			// The mask is resolved in order: the owner's mask, then the editor's default mask for
			// the format provider, then the mask the editor derives from the data type. The result
			// can still be null or empty.
			get 
			{
				string inputMask = this.inputMask;
				if ( ( null == inputMask ) || ( 0 == inputMask.Length ) )
				{
					string defMask = this.MaskEditor.GetDefaultInputMask( this.FormatProvider );
					if ( defMask != null && defMask.Length > 0 )
						inputMask = defMask;
				}

				if ( ( null == inputMask ) || ( 0 == inputMask.Length ) )
					inputMask = this.MaskEditor.GetMaskForType( this.DataType, this.FormatProvider );

				return inputMask;
			}
		}

		#endregion // ResolvedInputMask

		#region CreateSections
		
		/// <summary>
		/// Returns true when usable sections exist, whether they were parsed now or kept from a
		/// matching earlier parse. Returns false when no mask resolves, after detaching the change
		/// handler from any old sections.
		/// </summary>
		private bool CreateSections() 
		{
			// get the mask to use, either the user-supplied mask, if any, or the default as set
			// from the _DataValue property.
			//
			string inputMask = this.ResolvedInputMask;
			bool lastParsedInputMaskIsValid 
				= ( inputMask != null && inputMask.Length > 0 && this.lastParsedInputMask != null && null != this.sections && inputMask.Equals( this.lastParsedInputMask ) );
			if ( lastParsedInputMaskIsValid )	// the current expression was it
				return true;

			if ( inputMask == null || inputMask.Length == 0 )
			{
				if ( null != this.sections )
					this.InternalClearSections( );
				return false;
			}

			// parse the input mask
			this.CreateSections( inputMask );
			this.lastParsedInputMask = inputMask;

			// Number values can't exceed the integer/long ranges.
			//
			if ( null != this.sections )
			{
				// For integral data types, the NumberSection (exact type, not a subclass) with
				// more than two display chars has its MaxValue clamped to the type's maximum. For
				// example, with int a MaxValue above 2147483647 becomes 2147483647.
				if ( typeof( byte ) == this.DataType
					|| typeof( sbyte ) == this.DataType 
					|| typeof( short ) == this.DataType 
					|| typeof( ushort ) == this.DataType
					|| typeof( int ) == this.DataType 
					|| typeof( uint ) == this.DataType 
					|| typeof( long ) == this.DataType 
					|| typeof( ulong ) == this.DataType )
				{
					NumberSection numSection = (NumberSection)EditorWithMask.GetSection( this.sections, typeof( NumberSection ) );
					if ( null != numSection && numSection.GetType( ) == typeof( NumberSection ) && numSection.DisplayChars.Count > 2 )
					{
						decimal max = new decimal( 0 );
						if ( typeof( byte ) == this.DataType )
							max = new decimal( byte.MaxValue );
						else if ( typeof( sbyte ) == this.DataType )
							max = new decimal( sbyte.MaxValue );
						else if ( typeof( short ) == this.DataType )
							max = new decimal( short.MaxValue );
						else if ( typeof( ushort ) == this.DataType )
							max = new decimal( ushort.MaxValue );
						else if ( typeof( int ) == this.DataType )
							max = new decimal( int.MaxValue );
						else if ( typeof( uint ) == this.DataType )
							max = new decimal( uint.MaxValue );
						else if ( typeof( long ) == this.DataType )
							max = new decimal( long.MaxValue );
						else if ( typeof( ulong ) == this.DataType )
							max = new decimal( ulong.MaxValue );

						if ( new decimal( 0 ) != max && numSection.MaxValue > max )
							numSection.MaxValue = max;
					}
				}
			}

			return true;
		}

		/// <summary>
		/// The cache key pairs the mask with the format provider, so the same mask under another
		/// provider is parsed on its own. A hit hands out a clone bound to this info. A miss parses
		/// the mask, initializes the result with this info and stores an owner-less clone
		/// (InternalClone(null)), so cached entries are never the live sections.
		/// </summary>
		private void CreateSections( string mask )
		{
			this.InternalClearSections( );

			if ( mask == null || mask.Length == 0 )
				return;

			EditorWithMask.MaskCache maskCache = new EditorWithMask.MaskCache( mask, this.FormatProvider );
			if ( this.MaskEditor.ParsedMaskCache.Contains( maskCache ) )
			{
				this.sections = ((SectionsCollection)this.MaskEditor.ParsedMaskCache[maskCache]).InternalClone( this );
			}
			else
			{
				// parse the input mask, transforming it into an array of section objects
				//
				InputMaskParser.Parse(mask, out this.sections, this.FormatProvider);
				// A failed parse leaves sections null, so Sections returns null and callers such
				// as InternalRefreshValue return early.
				if ( null == this.sections )
					return;

				this.sections.Initialize( this );

				this.MaskEditor.ParsedMaskCache[maskCache] = this.sections.InternalClone( null );

				// Clean up the cache if it's too long.
				//
				if ( this.MaskEditor.ParsedMaskCache.Count > 200 )
				{
					try
					{
						int i = 0;
						foreach ( object key in this.MaskEditor.ParsedMaskCache.Keys )
						{
							if ( i < 200 )
								i++;
							else
								this.MaskEditor.ParsedMaskCache.Remove( key );
						}
					}
					catch ( Exception )
					{
						// Somebody may be enumerating over the hashtable so don't let the exception
						// get propagated up and fail the control.
					}
				}
			}
			
			// The handler is attached on both the cache-hit and the parse path;
			// InternalClearSections detaches it.
			this.sections.SubObjectPropChanged += this.SubObjectPropChangeHandler;
		}

		#endregion // CreateSections

		#endregion // RegExp Routines


		#region Other

		// returns resolved prompt character
		//
		internal char PromptChar 
		{
			get 
			{
				char c = '\0';
				// The owner reports '\0' for "not set", which maps to the editor's default;
				// PadChar below works the same way.
				this.Owner.GetPromptChar( this.OwnerContext, out c );
				if ( '\0' == c )
					c = EditorWithMask.DEFAULT_PROMPT_CHAR;
				return c;
			}
		}

		internal char PadChar 
		{
			get 
			{
				char c = '\0';
				this.Owner.GetPadChar( this.OwnerContext, out c );
				if ( '\0' == c )
					c = EditorWithMask.DEFAULT_PAD_CHAR;
				return c;
			}
		}

		internal Size Padding 
		{
			get 
			{
				Size size;
				// When the owner reports padding as unspecified, both width and height use
				// DEFAULT_PADDING.
				bool isSpecified = this.Owner.GetPadding( this.OwnerContext, out size );
				if ( ! isSpecified )
					size = new Size( EditorWithMask.DEFAULT_PADDING, EditorWithMask.DEFAULT_PADDING );
				return size;
			}
		}
		
		#endregion // Other

		#region Misc

		internal SectionsCollection Sections 
		{
			get 
			{
				// Parsing happens only while sections is null; once they exist, this getter does
				// not check the mask again.
				if ( null == this.sections )
					this.CreateSections( );
				return this.sections;
			}
		}

		internal void InternalClearSections( )
		{
			if ( null != this.sections )
			{
				this.sections.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
			}
		}

		internal bool DesignMode
		{
			get
			{
				return this.Owner.DesignMode;
			}
		}

		#endregion // Misc

		#endregion // VBAMethods
		#region GetDisplayCharRegions

		/// <summary>
		/// Only sets the flag; the rectangles are rebuilt on the next GetDisplayCharRegions call.
		/// </summary>
		internal void DirtyDisplayCharLocations()
		{
			this.rectsDirty = true;
		}

		/// <summary>
		/// Returns an array of size equal to <paramref name="section"/>.DisplayChars.Count. The ith element of this
		/// array contains character region of the ith SectionBase.DisplayChar. <paramref name="section"/> must be
		/// part of the Sections collection obviously. Coordinates rectangle coordinates returned are relative to the 
		/// section and not the editor text area. So you will have to translate them in that scenario.
		/// </summary>
		/// <param name="section"></param>
		/// <returns></returns>
		internal Rectangle[] GetDisplayCharRegions(SectionBase section)
		{
			// Returns the rectangles of the given section, with X shifted so its first character
			// starts at 0 and widths kept. For example, characters at X 40, 48 and 55 come back at
			// 0, 8 and 15. The array length is the section's MeasureCharCache.length, the number
			// of measured ranges, which leaves out display chars whose draw char is '\0'.
			if ( section.Index < 0 || section.Index > this.Sections.Count )
				return null;

			if ( null == this.rects || this.rectsDirty )
				this.CalcDisplayCharRegions();

			this.rectsDirty = false;

			int x = 0;

			Rectangle[] regions = new Rectangle[section.MeasureCharCache.length];
			int index = 0;
			for ( int i = section.MeasureCharCache.indexInRects; i < section.MeasureCharCache.indexInRects + section.MeasureCharCache.length; i++ )
			{
				Rectangle rect = (Rectangle)this.rects[i];
				if ( i == section.MeasureCharCache.indexInRects )
					x = rect.X;

				rect.X -= x;
				regions[index++] = rect;
			}
			
			return regions;
		}
		
		/// <summary>
		/// Adds one CharacterRange per drawn char; chars whose draw char is '\0' get no range. An
		/// empty char drawn as a space is measured as '_'. A trailing comma joins its digit's
		/// range, so "1" with DrawComma adds "1," as one range (start, 2).
		/// </summary>
		private void GetDrawStringHelper( SectionBase section, ArrayList characterRangesList, StringBuilder sb )
		{
			for ( int j = 0; j < section.DisplayChars.Count; j++ )
			{
				DisplayCharBase dispChar = section.DisplayChars[j];
				char chr = dispChar.GetDrawChar();
				if ( chr == '\0' )
					continue;

				if ( ' ' == chr && dispChar.IsEmpty )
					chr = '_';

				int start = sb.Length;
				
				sb.Append( chr );

				if ( dispChar.DrawComma )
				{
					sb.Append( this.CommaChar );
				}

				characterRangesList.Add( new CharacterRange( start, sb.Length - start ) );
			}
		}

		/// <summary>
		/// Measures the ranges in batches of at most 32, the GDI+ limit for
		/// SetMeasurableCharacterRanges, so 70 ranges are done as 32, 32 and 6. The layout
		/// rectangle starts at offset, so a later font run continues to the right of the earlier
		/// one. offset is then moved to the Right of the last rectangle.
		/// </summary>
		private void SafeMeasureCharacterRanges( ArrayList rects, System.Drawing.Graphics gr, System.Drawing.Font font, StringBuilder sb, ArrayList characterRanges, ref int offset )
		{
			System.Drawing.StringFormat fmt = (System.Drawing.StringFormat)System.Drawing.StringFormat.GenericDefault.Clone();
			// use no clip flag next time if this is the issue... since we're using this for 
			// measurements than clipping shouldn't be an issue and we can break up our 
			// measurable character ranges
			fmt.FormatFlags &= ~System.Drawing.StringFormatFlags.FitBlackBox;
			// Trailing spaces must be measured, or a space at the end of a run would get no width.
			fmt.FormatFlags |= System.Drawing.StringFormatFlags.MeasureTrailingSpaces;
			fmt.FormatFlags |= System.Drawing.StringFormatFlags.NoClip;

			string str = sb.ToString();

			// SetMeasurableCharacterRanges should never be called with more ranges 
			// than the number of characters in the string.
			//
			int index = 0;
			while (true)
			{
				int range_len = System.Math.Min(32, characterRanges.Count - index);
				if ( range_len <= 0 )
					break;

				ArrayList range = characterRanges.GetRange(index, range_len);
				CharacterRange[] cr = (CharacterRange[])range.ToArray(typeof(CharacterRange));
				fmt.SetMeasurableCharacterRanges( cr );
				Region[] regs = gr.MeasureCharacterRanges( str, font, new Rectangle( offset, 0, 10000, 100 ), fmt );
				Rectangle lastRect = Rectangle.Empty;

				int i;
				for ( i = 0; i < regs.Length; i++ )
				{
					Region region = regs[i];
					Rectangle rect = Rectangle.Ceiling( region.GetBounds( gr ) );
					// Within a batch, each rectangle starts at the previous one's Right, so the
					// rectangles touch with no gap or overlap.
					if ( i > 0 )
						rect.X = lastRect.Right;
					
					lastRect = rect;
					rects.Add( rect );
					region.Dispose();
				}

				// Dispose of the Region objects in two loops to avoid the
				// Thread was being aborted exception
				for(i = 0; i < regs.Length; i++)
					regs[i].Dispose();
				
				index += range_len;
			}

			if ( ( rects.Count - 1 ) >= 0 )
				offset = ((Rectangle)this.rects[this.rects.Count - 1]).Right;
		}

		/// <summary>
		/// Compares only the font data that each section resolves, against the editor's base font.
		/// </summary>
		private bool HasSameFont(SectionBase section1, SectionBase section2, System.Drawing.Font baseFont)
		{
			AppearanceData appdata1 = new AppearanceData();
			AppearanceData appdata2 = new AppearanceData();
			AppearancePropFlags flags = AppearancePropFlags.FontData;

			section1.ResolveAppearance(ref appdata1, ref flags, this.Owner, this.OwnerContext, false);
			flags = AppearancePropFlags.FontData;
			section2.ResolveAppearance(ref appdata2, ref flags, this.Owner, this.OwnerContext, false);

			return appdata1.IsSameFont(baseFont, ref appdata2);
		}

		/// <summary>
		/// Walks the sections, collecting drawn chars and ranges, and records each section's start
		/// index and range count in its MeasureCharCache. Consecutive sections with the same font
		/// are measured in one call when the run ends, at a font change or the last section. For
		/// example, if A and B share a font and C differs, A and B are measured together, then C
		/// starts at the Right of B's last rectangle.
		/// </summary>
		private void CalcDisplayCharRegions() 
		{
			if ( null == this.rects )
				this.rects = new ArrayList();

			this.rects.Clear();

			if ( null == this.Sections )
				return;

			ArrayList characterRanges = new ArrayList();

			SectionsCollection sections = this.Sections;

			Control ctl = this.Owner.GetControl( this.OwnerContext );
			
			Graphics gr = DrawUtility.GetCachedGraphics( ctl );
			StringBuilder sb = new StringBuilder();

			int rectIndex = 0;
			int offsetX = 0;

			System.Drawing.Font baseFont = this.MaskEditor.GetBaseFont(this.Owner, this.OwnerContext);



			for ( int i = 0; i < sections.Count; i++ )
			{
				SectionBase section = (SectionBase)sections[i];
				SectionBase nextSection = (( i + 1 ) < sections.Count) ? (SectionBase)sections[i + 1] : null;

				section.MeasureCharCache.indexInRects = rectIndex;

                int start = characterRanges.Count;
			
				this.GetDrawStringHelper( section, characterRanges, sb );
				section.MeasureCharCache.length = characterRanges.Count - start;
				rectIndex = section.MeasureCharCache.indexInRects + section.MeasureCharCache.length;

				if ( null == nextSection || !this.HasSameFont(section, nextSection, baseFont) )
				{
					AppearancePropFlags flags = AppearancePropFlags.FontData;
					AppearanceData appdata = new AppearanceData();

					section.ResolveAppearance(ref appdata, ref flags, this.Owner, this.OwnerContext, false);
					System.Drawing.Font font = baseFont;

					// The run's font is built from the ending section's appearance over the base
					// font, and only a newly created font is disposed.
					System.Drawing.Font newFont = appdata.CreateFont(baseFont);
					if (null != newFont)
						font = newFont;

					if ( sb.Length != 0 )
						this.SafeMeasureCharacterRanges(this.rects, gr, font, sb, characterRanges, ref offsetX);
					// The buffers are emptied after each run, because range starts are offsets
					// into the current run's string only.
					sb.Remove(0, sb.Length);
					characterRanges.Clear( );

					if (null != newFont)
						newFont.Dispose();
					newFont = null;
				}
			}

			DrawUtility.ReleaseCachedGraphics( gr );
		}

		#endregion // GetDisplayCharRegions

		/// <summary>
		/// Null text comes first. With a format or format provider, OwnerDataValue is converted
		/// through InternalBaseDataValueToText, but that text is returned only if it is non-null
		/// and a non-empty Format is set; a provider alone falls through. Otherwise the sections'
		/// text is used: IncludeBoth while editing with focus, else DisplayMode.
		/// </summary>
		internal string GetDisplayText()
		{
			if ( this.ShouldDisplayAsNullText() )
			{
				string nullText = "";
				this.Owner.GetNullText( this.ownerContext, out nullText );
				return nullText;
			}

			// If there is a Format or a FormatProvider specified them use them
			// to convert the value to text.
			//
			string formattedText = null;
			if ( null != this.MaskEditor )
			{
				if ( null != this.FormatProvider || ( null != this.Format && this.Format.Length > 0 ) )
				{
					object dataValue = this.OwnerDataValue;
					formattedText = this.MaskEditor.InternalBaseDataValueToText( dataValue, this.Owner, this.OwnerContext );

					if ( null != formattedText && null != this.Format && this.Format.Length > 0 )
						return formattedText;
				}
			}

			MaskMode displayMode = this.IsBeingEditedAndFocused ? MaskMode.IncludeBoth : this.DisplayMode;
			string text;

			// modified to use the new GetText() static routine
			//
			text = EditorWithMask.GetText( this.Sections, displayMode, this );

			// If there are Format and FormatProvider then we display them un-masked. In such cases
			// the text may be null.
			if ( null == text )
				return "";


			return text;
		}

	}
}
