namespace Infragistics.UltraChart.Resources.Appearance
{
	using System;
	using System.Resources;
	using System.Reflection;

	#region ChartAppearance

    /// <summary>
    /// ChartAppearance is the base class of all appearance objects.
    /// </summary>
    /// <block><b>Applies to: </b><see cref="UltraChart.Appearance"/></block>
    /// <seealso cref="ChartTypeAppearance">ChartTypeAppearance</seealso>
    /// <remarks>
    /// <para> The ChartAppearance class stores a references to its parent <see cref="IChartComponent"/>.  If the component is
    /// set to update automatically, changing a property value will result in changes to the rendering of the chart.</para>
    /// </remarks>
    [ System.Serializable() ]
    public abstract class ChartAppearance
    {
        #region Protected Members

        /// <summary>
        /// The component link, dirty flag and update suppression flag are excluded from binary
        /// serialization, so a deserialized appearance has no component until SetComponent is
        /// called, and UpdateAll does nothing until then.
        /// </summary>
        [NonSerialized]
		internal IChartComponent component;
 
        [NonSerialized]
        protected bool dirty = false;       // denotes if appearance properties were modified by property set
        [NonSerialized]
        protected bool noUpdate = false;    // flag used when loading or parsing appearance xml

        // error messages, used String.Format(this property,...)
        private string propOutOfRangeMsg = "The value of this property must be between {0} and {1}";     // Local{Resource}
        /// <summary>
        /// Used by ValidatePropertyDouble2; the E6 format shows bounds in scientific notation with
        /// six decimals, for example 1000 appears as 1.000000E+003.
        /// </summary>
        private string propOutOfRangeMsg2 = "The value of this property must be between {0:E6} and {1:E6}";     // Local{Resource}
        private string logMsg = String.Empty;
 
        #endregion Protected Members

        #region Constructors

        /// <summary>
        /// Chart appearance constructor
        /// </summary>
        public ChartAppearance()
        {
            dirty = false;
            noUpdate = false;

            // Localized messages replace the built-in defaults, so range errors follow the active
            // culture.
            propOutOfRangeMsg  = SR.GetString( "SR_189" );
            propOutOfRangeMsg2 = SR.GetString( "SR_247" );
            logMsg             = SR.GetString( "SR_248" );
        }

        /// <summary>
        /// Constructor that takes an IChartComponent.
        /// </summary>
        /// <param name="component">An IchartComponent.</param>
        public ChartAppearance(IChartComponent component)
        {
			// May be null; UpdateAll checks for null and then skips resize and repaint.
			this.component = component;
            dirty = false;
            noUpdate = false;

            propOutOfRangeMsg  = SR.GetString( "SR_189" );
            propOutOfRangeMsg2 = SR.GetString( "SR_247" );
            logMsg             = SR.GetString( "SR_248" );
        }
        #endregion Constructors

        #region Methods

        /// <summary>
		/// Sets the chart parent for the appearance object.
		/// </summary>
		/// <param name="component">Chart parent.</param>
		[System.ComponentModel.EditorBrowsable( System.ComponentModel.EditorBrowsableState.Never )]
        public void SetComponent(IChartComponent component)
        {
            this.component = component;
        }
        

        /// <summary>
        /// Gets dirty flag for object.
        /// </summary>
        /// <returns>True if object is dirty, otherwise false.</returns> 
        [System.ComponentModel.EditorBrowsable( System.ComponentModel.EditorBrowsableState.Never )]
        public bool IsDirty()
        {
            return dirty;
        }

        /// <summary>
        /// Set dirty flag on object.
        /// Indicates that Appearance has unsaved changed
        /// </summary>
        [System.ComponentModel.EditorBrowsable( System.ComponentModel.EditorBrowsableState.Never )]
        public void SetDirty(bool dirty)
        {
            this.dirty = dirty;
        }


        /// <summary>
        /// Sets noUpdate flag.  This flag causes UpdateAll to ignore call.  noUpdate is set to true when loading appearance xml.
        /// </summary>
        [System.ComponentModel.EditorBrowsable( System.ComponentModel.EditorBrowsableState.Never )]
        public void SetNoUpdate(bool noUpdate)
        {
            this.noUpdate = noUpdate;
        }

        /// <summary>
        /// Gets noUpdate flag.  This flag causes UpdateAll to ignore call.
        /// </summary>
        /// <returns>The value of the noUpdate flag.</returns> 
        [System.ComponentModel.EditorBrowsable( System.ComponentModel.EditorBrowsableState.Never )]
        public bool GetNoUpdate()
        {
            return noUpdate;
        }

		/// <summary>
		/// This method is called whenever the an appearance objects properties are changed.  
		/// </summary>
		/// <param name="resize">If true and the chart updated then the chart is resized.</param>
		/// <param name="invalidate">If true and the chart updated then the chart is repainted.</param>
		virtual internal void UpdateAll(bool resize, bool invalidate)
		{
			
			// While noUpdate is set, property changes are stored but neither resize nor repaint is
			// requested, so a batch load causes no redraws partway through.
			if(!noUpdate)
			{
				// No updates if noUpdate is true
				if(component!=null)
				{ 
                    // Resize runs before invalidate, so the repaint uses the new layout.
                    if( resize)
                    {
                        // Resize Chart
				        component.ResizeAll();
			        }

			        if (invalidate)
			        {
                        // only discard Layer Level Cache since any
                        // changes to appearance will cause the redraw
                        // of the chart.
				        component.Invalidate(Infragistics.UltraChart.Shared.Styles.CacheLevel.LayerLevelCache);
			        }
				}

			}
                    
		}

		/// <summary>
		/// This method retrieves the specified string from the UltraChart.Resources/UltraChartStringTable based on the 
		/// active Locales.
		/// </summary>
		/// <param name="name">Name of string resource to retrieve.</param>
		internal String GetResourceString(String name)
		{
			// A new ResourceManager is built on every call; the null check after it can never be
			// true, since a constructor never returns null.
			ResourceManager rm = 
				new ResourceManager("Infragistics.UltraChart.Resources.UltraChartStringTable",
				System.Reflection.Assembly.GetExecutingAssembly());

			if (rm != null)
				return rm.GetString(name);

			return SR.GetString("SR_55");
		}




		/// <summary>
		/// Checks to see if value is between given values
		/// </summary>
		/// <param name="propName">Name of property</param> 
		/// <param name="propValue">Value of property</param> 
		/// <param name="minValue">Min value of range</param> 
		/// <param name="maxValue">Max value of range</param> 
		internal void ValidatePropertyInt(String propName, int propValue, int minValue, int maxValue)
		{
            if (propValue < minValue || propValue > maxValue)
		    {
                String strValue = String.Format(propOutOfRangeMsg, minValue, maxValue);
                // The out-of-range value travels as ActualValue, and the name is the property name
                // passed in, not a parameter name.
                throw new System.ArgumentOutOfRangeException(propName, propValue, strValue);
			}
		}


		/// <summary>
		/// Checks to see if value is between given values
		/// </summary>
		/// <param name="propName">Name of property</param> 
		/// <param name="propValue">Value of property</param> 
		/// <param name="minValue">Min value of range</param> 
		/// <param name="maxValue">Max value of range</param> 
		internal void ValidatePropertyDouble(String propName, double propValue, double minValue, double maxValue)
		{
            if (propValue < minValue || propValue > maxValue)
		    {
                // Uses the plain message format, so double bounds print with default formatting
                // rather than the E6 form of ValidatePropertyDouble2.
                String strValue = String.Format(propOutOfRangeMsg, minValue, maxValue);
                throw new System.ArgumentOutOfRangeException(propName, propValue, strValue);
			}
		}

		/// <summary>
		/// Checks to see if value is between given values
		/// </summary>
		/// <param name="propName">Name of property</param> 
		/// <param name="propValue">Value of property</param> 
		/// <param name="minValue">Min value of range</param> 
		/// <param name="maxValue">Max value of range</param>
		/// <param name="useLogMsg">Indicates whether to use a different message for logarithmic scale.</param>
		internal void ValidatePropertyDouble2(String propName, double propValue, double minValue, double maxValue, bool useLogMsg)
		{
			if ( propValue < minValue || propValue > maxValue )
			{
                // When useLogMsg is true the fixed log message replaces the formatted bounds, so
                // the caller's min and max do not appear in the text.
                String strValue = useLogMsg ? logMsg : String.Format( propOutOfRangeMsg2, minValue, maxValue );
				throw new System.ArgumentOutOfRangeException( propName, propValue, strValue );
			}
		}

		#endregion Methods

        #region Utility Methods

        public override String ToString()
        {
            return SR.GetString( "SR_56" );
        }

        #endregion Utility Methods

    }

	#endregion ChartAppearance

    #region AppearanceHelper

    /// <summary>
    /// AppearanceHelper is the base class of appearances that represent properties of an object, rather than an object.
    /// </summary>
    /// <block><b>Applies to: </b><see cref="UltraChart.Appearance"/></block>
    /// <seealso cref="ChartAppearance">ChartAppearance</seealso>
    /// <remarks>
    /// <para>This class is intended for internal use.  It provides a simple pattern for making single properties (e.g. border color)
    /// a full fledged <see cref="ChartAppearance"/> object.  Such objects are to be stored in their parent object and manage themselves from within the parent class.
    /// This class stores a reference to the parent object and the property name of itself in the parent.  When instructed via UpdateAll() the object checks to see if the parent
    /// property value represends the actual value and if it does, updates the property value to itself.
    /// </para>
    /// </remarks>
    [ System.Serializable() ]
    public abstract class AppearanceHelper : ChartAppearance
    {
        #region Protected Members

        /// <summary>
        /// Holder object and the name of the property on it that this helper stands for; the name
        /// is resolved by reflection in UpdateParentProperty.
        /// </summary>
        protected ChartAppearance   parentAppearance;
        protected string            appearanceProperty;

        #endregion Protected Members


        #region Constructors

        /// <summary>
        /// AppearanceHelper constructor
        /// </summary>
        public AppearanceHelper() : base()
        {
            parentAppearance    = null;
            appearanceProperty  = String.Empty;
        }

        /// <summary>
        /// AppearanceHelper constructor
        /// </summary>
        public AppearanceHelper(ChartAppearance parent, string propertyName) : base()
        {
		    parentAppearance    = parent;
            appearanceProperty  = propertyName;
        }

        #endregion Constructors

        #region Methods

        public void SetParentAppearance(ChartAppearance parent)
        {
            parentAppearance = parent;
        }

        public void SetParentProperty(string propertyName)
        {
            // A null name is rejected here, but the empty string set by the default constructor is
            // accepted.
            if ( propertyName != null )
                appearanceProperty = propertyName;
            else
                throw new System.ArgumentNullException( "propertyName", String.Format( SR.GetString( "SR_203" ), "SetParentProperty" ) );
        }

        // internal method called by UpdateAll in derived classes
        // this allows us to update value of parent property to this appearance.
		internal bool UpdateParentProperty()
		{
            // no updates if noUpdate set
			if (noUpdate) 
                return true;

            if (parentAppearance != null)
            {
                // get a reference to the property to modify
                PropertyInfo appearancePropertyInfo = null;
                try
                {
                    // GetProperty matches public properties by exact name; a null name throws
                    // ArgumentNullException, and overloaded indexers with the same name throw
                    // AmbiguousMatchException. Both are rethrown with localized text.
                    appearancePropertyInfo = parentAppearance.GetType().GetProperty(appearanceProperty);
                }
                catch (System.ArgumentNullException)
                {
                    throw new System.ArgumentNullException( "appearanceProperty", SR.GetString( "SR_204" ) );
                }
                catch (System.Reflection.AmbiguousMatchException e)
                {
                    throw new System.Reflection.AmbiguousMatchException(String.Format(SR.GetString("SR_205"),
                        appearanceProperty, parentAppearance.GetType().Name), e );
                }
                

                // update the property (should be value type)
                if (appearancePropertyInfo != null)
                {
                    try
                    {
                        // Assigns this helper object itself to the parent property; the property
                        // type must accept this object, or ArgumentException is rethrown with the
                        // property name.
                        appearancePropertyInfo.SetValue(parentAppearance, this, null);
                    }
                    catch (System.ArgumentException)
                    {
                        throw new System.ArgumentException(String.Format(SR.GetString("SR_206"), appearanceProperty), "appearanceProperty");
                    }
                    return true;
                }
			}
            // False means nothing was written: no parent is set, or the parent has no public
            // property with that name.
            return false;

		}
        #endregion Methods
    }
    #endregion AppearanceHelper

    #region ChartTypeApperance

    /// <summary>
    /// ChartTypeAppearance is the base class of all chart specific appearance objects.
    /// </summary>
    /// <block><b>Applies to: </b><see cref="UltraChart.Appearance"/></block>
    /// <block><b>Derived Classes: </b><see cref="AreaChartAppearance"/></block>
    /// <block><b>Derived Classes: </b><see cref="BarChartAppearance"/></block>
    /// <block><b>Derived Classes: </b><see cref="BoxChartAppearance"/></block>
    /// <block><b>Derived Classes: </b><see cref="CandleChartAppearance"/></block>
    /// <block><b>Derived Classes: </b><see cref="ColumnChartAppearance"/></block>
    /// <block><b>Derived Classes: </b><see cref="DoughnutChartAppearance"/></block>
    /// <block><b>Derived Classes: </b><see cref="FunnelChartAppearance"/></block>
    /// <block><b>Derived Classes: </b><see cref="LineChartAppearance"/></block>
    /// <block><b>Derived Classes: </b><see cref="PieChartAppearance"/></block>
    /// <block><b>Derived Classes: </b><see cref="PointChartAppearance"/></block>
    /// <block><b>Derived Classes: </b><see cref="StepChartAppearance"/></block>
    /// <block><b>Derived Classes: </b><see cref="TubeChartAppearance"/></block>
    /// <seealso cref="ChartAppearance">ChartAppearance</seealso>
    /// <remarks>
    /// <para> The ChartTypeAppearance class stores a references to its parent <see cref="IChartComponent"/>.  If the component is
    /// set to update automatically, changing a property value will result in changes to the rendering of the chart.</para>
    /// </remarks>
    [ System.Serializable() ]
    public abstract class ChartTypeAppearance : ChartAppearance
    {
        #region Constructors

        public ChartTypeAppearance() : base()
        {
        }
        
        public ChartTypeAppearance(IChartComponent component) : base( component )
        {
        }

        #endregion Constructors

        #region Methods

        /// <summary>
        /// This method copies all ChartTypeAppearance values to the passed in object.
        /// </summary>
		public virtual void CopyProperties(ChartTypeAppearance copyTo)
        {
			// Copies only the base state shared by all chart types: component link, dirty flag and
			// update suppression. Overrides must copy their own settings as well.
			copyTo.component = this.component;
			copyTo.dirty = this.dirty;
			copyTo.noUpdate = this.noUpdate;
        }

        #endregion Methods

        #region Utility Methods

        public override String ToString()
        {
            return SR.GetString( "SR_61" );
        }

        #endregion Utility Methods

    }

	#endregion ChartTypeAppearance
}
