/*
 * Holds the bubble chart settings: which data columns feed X, Y, Z and the color cue, the bubble
 * shape, null handling, the sort order by radius and a collection of chart text. Each setter
 * stores the value and then calls UpdateAll(false, true) on the base appearance; the integer
 * column setters first pass the value through ValidatePropertyInt with an allowed range. Every
 * property has a ShouldSerialize/Reset pair named by the component-model convention, which
 * compares against or restores a DefaultConstants value. ShouldSerialize() combines those checks
 * so a caller can tell whether any setting differs from its default.
 */
using System.ComponentModel;
using Infragistics.UltraChart.Shared.Styles;
using Infragistics.UltraChart.Data.Series;

using Infragistics.UltraChart.Resources;

namespace Infragistics.UltraChart.Resources.Appearance 
{
	public class BubbleChartAppearance : ChartTypeAppearance 
	{
		/// <summary>
		/// Points the text collection back to this appearance; the other constructor and
		/// ResetChartText do the same.
		/// </summary>
		public BubbleChartAppearance() 
		{
			chartTextAppearance.cApp = this;
		}

		public BubbleChartAppearance(IChartComponent component) : base(component) 
		{
			chartTextAppearance.cApp = this;
		}

		[NotifyParentProperty(true),LocalizedDescription("SR_44")]
		public int ColorCueColumn 
		{
			get 
			{
				return columnColorCue;
			}
			set 
			{
				// The lower bound here is -1, while the X, Y and Z column setters use 0;
				// ValidatePropertyInt checks the value before the field is assigned.
				ValidatePropertyInt("ColorCueColumn", value, -1, DefaultConstants.D_ColumnIndexMax);
				this.columnColorCue = value;
                // UpdateAll runs on every assignment, even when the value is unchanged, unlike
                // SortByRadius, which skips it in that case.
                UpdateAll(false, true);
            }
		}

		protected bool ShouldSerializeColorCueColumn() 
		{
			return (columnColorCue != DefaultConstants.D_BubbleChartColorCueColumn);
		}

		public void ResetColorCueColumn() 
		{
			// Goes through the setter, so the default is validated and UpdateAll runs.
			ColorCueColumn = DefaultConstants.D_BubbleChartColorCueColumn;
		}

		[NotifyParentProperty(true),LocalizedDescription("SR_40")]
		public int ColumnX 
		{
			get 
			{
				return this.columnX;
			}
			set 
			{
				ValidatePropertyInt("ColumnX", value, 0, DefaultConstants.D_ColumnIndexMax);
				this.columnX = value;
                UpdateAll(false, true);
            }
		}

		protected bool ShouldSerializeColumnX() 
		{
			return (ColumnX != DefaultConstants.D_BubbleChartColumnX);
		}

		public void ResetColumnX() 
		{
			ColumnX = DefaultConstants.D_BubbleChartColumnX;
		}

		[NotifyParentProperty(true),LocalizedDescription("SR_41")]
		public int ColumnY 
		{
			get 
			{
				return this.columnY;
			}
			set 
			{
				ValidatePropertyInt("ColumnY", value, 0,
									DefaultConstants.D_ColumnIndexMax);
				this.columnY = value;
                UpdateAll(false, true);
            }
		}

		protected bool ShouldSerializeColumnY() 
		{
			return (ColumnY != DefaultConstants.D_BubbleChartColumnY);
		}

		public void ResetColumnY() 
		{
			ColumnY = DefaultConstants.D_BubbleChartColumnY;
		}
	
		[NotifyParentProperty(true),LocalizedDescription("SR_45")]
		public int ColumnZ 
		{
			get 
			{
				return this.columnZ;
			}
			set 
			{
				ValidatePropertyInt("ColumnZ", value, 0,
									DefaultConstants.D_ColumnIndexMax);
				this.columnZ = value;
                UpdateAll(false, true);
            }
		}

		protected bool ShouldSerializeColumnZ() 
		{
			return (ColumnZ != DefaultConstants.D_BubbleChartColumnZ);
		}

		public void ResetColumnZ() 
		{
			ColumnZ = DefaultConstants.D_BubbleChartColumnZ;
		}

		/// <summary>
		/// No range check: any BubbleShape value is stored as given.
		/// </summary>
		public BubbleShape BubbleShape 
		{
			get 
			{
				return bblShape;
			}
			set 
			{
				bblShape = value;
                UpdateAll(false, true);
            }
		}

		protected bool ShouldSerializeBubbleShape() 
		{
			return (bblShape != DefaultConstants.D_BubbleDefaultBubbleShape);
		}

		public void ResetBubbleShape () 
		{
			BubbleShape = DefaultConstants.D_BubbleDefaultBubbleShape;
		}
	
		[NotifyParentProperty(true),LocalizedDescription("SR_278")]
		public NullHandling NullHandling 
		{
			get 
			{
				return nullHandling;
			}
			set 
			{
				this.nullHandling = value;
                UpdateAll(false, true);
            }
		}

		protected bool ShouldSerializeNullHandling() 
		{
			return (nullHandling != DefaultConstants.D_NullHandler);
		}

		public void ResetNullHandling() 
		{
			// Assigns the field directly, so unlike the column resets no UpdateAll call follows.
			nullHandling = DefaultConstants.D_NullHandler;
		}
	

		[NotifyParentProperty(true),LocalizedDescription("SR_217")]
		public Infragistics.UltraChart.Shared.Styles.ChartSortType SortByRadius 
		{
			get 
			{
				return sortDir;
			}
			set 
			{
				// Compares with the stored value so that setting the current value again does not
				// call UpdateAll.
				Infragistics.UltraChart.Shared.Styles.ChartSortType oldValue;
				oldValue = sortDir;
				if (value != oldValue) 
				{
					sortDir = value;
					UpdateAll(false, true);
				}
			}
		}

		protected bool ShouldSerializeSortByRadius() 
		{
			return sortDir != DefaultConstants.D_BubbleChartSortByRadius;
		}
    
		public void ResetSortByRadius() 
		{
			sortDir = DefaultConstants.D_BubbleChartSortByRadius;
		}
	
		[LocalizedDescription("SR_283")]
		[NotifyParentProperty(true)]
		[System.Web.UI.PersistenceMode(System.Web.UI.PersistenceMode.InnerProperty)]
		[System.ComponentModel.DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Content)]
		public ChartTextCollection ChartText 
		{
			// Read-only: callers change the returned collection in place rather than replacing it.
			get 
			{
				return chartTextAppearance;
			}
		}

		protected bool ShouldSerializeChartText() 
		{
			// True only when the collection holds at least one entry; an empty collection is not
			// written out.
			if (chartTextAppearance.Count > 0) 
			{
				return true;
			} 

			return false;
		}

		public void ResetChartText() 
		{
			// Clear empties the same collection instance, then cApp is assigned again before the
			// chart is updated.
			chartTextAppearance.Clear();
			chartTextAppearance.cApp = this;
			this.UpdateAll(false, true);
		}

		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
		public bool ShouldSerialize()
		{
			// Short-circuit OR: evaluation stops at the first property that differs from its
			// default, and since each check only compares values, the order does not change the
			// result.
			return (ShouldSerializeBubbleShape()
				|| ShouldSerializeColorCueColumn()
				|| ShouldSerializeColumnX()
				|| ShouldSerializeColumnY()
				|| ShouldSerializeColumnZ()
				|| ShouldSerializeNullHandling()
				|| ShouldSerializeChartText()
				|| ShouldSerializeSortByRadius());
		}

		/// <summary>
		/// Each field starts at its DefaultConstants value, so on a new instance the per-value
		/// ShouldSerialize checks return false.
		/// </summary>
		int columnX = DefaultConstants.D_BubbleChartColumnX;
		int columnY = DefaultConstants.D_BubbleChartColumnY;
		int columnZ = DefaultConstants.D_BubbleChartColumnZ;
		int columnColorCue = DefaultConstants.D_BubbleChartColorCueColumn;
		NullHandling nullHandling = DefaultConstants.D_NullHandler;
		BubbleShape bblShape = DefaultConstants.D_BubbleDefaultBubbleShape;
		ChartTextCollection chartTextAppearance = new ChartTextCollection();
		Infragistics.UltraChart.Shared.Styles.ChartSortType sortDir = DefaultConstants.D_BubbleChartSortByRadius;
	}
}
