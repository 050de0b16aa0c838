/*
 * A UI element drawing one mask section: it lays out one child element for each display char that
 * has something to draw, at the regions the section computes, and paints no back color, image
 * background or border of its own. The section is its primary context, and its appearance is
 * resolved by the section against the enclosing embeddable editor element.
 */
namespace Infragistics.Win.UltraWinMaskedEdit
{
	using System;
	using System.Drawing;
	using Infragistics.Shared;

	public sealed class SectionUIElement : UIElement
	{
		private SectionBase section = null;

		public SectionUIElement (UIElement parent, SectionBase section) : base (parent)
		{
			this.Initialize (section);
		}

		internal void Initialize (SectionBase section)
		{
			if (null == section)
                throw new ArgumentNullException(Shared.SR.GetString("LE_ArgumentNullException_90"));
			
			this.section = section;
			// Making the section the primary context lets GetContext lookups from child elements
			// find it.
			this.PrimaryContext = section;
		}

		internal EditorWithMaskEmbeddableUIElement MaskedEditEmbeddableElement
		{
			get { return (EditorWithMaskEmbeddableUIElement)this.GetAncestor(typeof(EditorWithMaskEmbeddableUIElement)); }
		}

		internal EditorWithMask MaskedEdit
		{
			get { return (EditorWithMask)this.GetContext(typeof(EditorWithMask), true); }
		}

		public SectionBase Section { get { return section; } }

		protected override void DrawBackColor (ref UIElementDrawParams drawParams) {}
		protected override void DrawImageBackground (ref UIElementDrawParams drawParams) {}

		protected override void PositionChildElements ()
		{
			// Without an editor in context the children are left as they are.
			if (this.MaskedEdit == null)
				return;

			UIElementsCollection oldElements = this.ChildElements;
			// The old children are kept aside and the collection dropped, so a fresh one is built
			// while DisplayCharUIElements are reused through ExtractExistingElement.
			this.childElementsCollection = null;
			
			Rectangle innerRect = this.RectInsideBorders;

			Rectangle[] regions = this.Section.CalcCharRegions ();
			int regionIndex = 0;

			UIElementsCollection newChildren = new UIElementsCollection (1 + this.Section.DisplayChars.Count);

			for (int i = 0; i < this.Section.DisplayChars.Count; i++)
			{
				DisplayCharBase dc = this.Section.DisplayChars[i];
				char drawChar = dc.GetDrawChar ();
				// Only chars with a non-zero draw char take a region; regions are used in order
				// and layout stops when they run out.
				if (drawChar != (char)0)
				{
					if (regionIndex >= regions.Length)
						break;

					Rectangle dcRect = regions [regionIndex++];

					DisplayCharUIElement dcElement = (DisplayCharUIElement)UIElement.ExtractExistingElement (oldElements, typeof(DisplayCharUIElement), true);

					if (null == dcElement)
						dcElement = new DisplayCharUIElement (this, dc);
					else
						dcElement.Initialize (dc);

					// Moves the region right by the inner rect's X and to its top; e.g. region
					// (10,3) inside an inner rect at (2,1) ends at (12,1).
					dcRect.Offset (innerRect.X, innerRect.Y-dcRect.Y);

					// The glyph height is kept before the rect is stretched to the inner rect's
					// full height.
					int charHeight = dcRect.Height;
					
                    if (dcRect.Height < innerRect.Height)
						dcRect.Height = innerRect.Height;

					dcElement.Rect = dcRect;
					dcElement.CharHeight = charHeight;

					newChildren.Add (dcElement);
				}
			}

			// add the children in reverse order so if any elements are out of order (e.g. broken up by
			// other elements) then the chars are drawn in the correct locations since any container
			// elements are drawn after previously added elements.   By doing it this way we ensure that
			// containers are drawn after the chars.
			for (int i = newChildren.Count - 1; i >= 0; i--)
			{
				if (null != newChildren[i])
					this.ChildElements.Add (newChildren[i]);
			}

			newChildren.Clear ();
			// Old elements that were not reused are dropped here.
			oldElements.Clear ();
		}

		public override UIElementBorderStyle BorderStyle { get { return UIElementBorderStyle.None; } }

		protected override void InitAppearance(ref AppearanceData appData, ref AppearancePropFlags requestedProps)
		{
			this.Section.ResolveAppearance (ref appData, ref requestedProps, this.MaskedEditEmbeddableElement, false);
		}

		protected override bool ClipChildren
		{ 
			// Children are not clipped to this element's bounds.
			get { return false; }
		}
}
}
