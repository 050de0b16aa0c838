/*
 * A read-only list of a mask's sections, tied to a MaskInfo through which the editor is reached.
 * Adding a section gives it this collection as owner and hooks its property change event, which is
 * passed on as a Section change; disposing unhooks every section before clearing. Cloning builds
 * section copies owned by the new collection and then copies the char values across.
 */
namespace Infragistics.Win.UltraWinMaskedEdit
{
    using System;
	using Infragistics.Shared;

	public class SectionsCollection : Infragistics.Shared.SubObjectsCollectionBase
	{
		private MaskInfo maskInfo = null;
		
		internal SectionsCollection () : base () 
		{
		}

		internal void Initialize(MaskInfo maskInfo)
		{
			this.maskInfo = maskInfo;
		}

		internal EditorWithMask MaskedEdit 
		{ 
			get 
			{
				if (this.MaskInfo == null)
					return null;

				return this.MaskInfo.MaskEditor; 
			} 
		}
		
		internal MaskInfo MaskInfo {get {return maskInfo;}}

		protected override int InitialCapacity 
		{ 
			get 
			{
				return 5;
			} 
		}

		public override bool IsReadOnly { get { return true; } }

		internal void Add (SectionBase section)
		{
			this.InternalAdd (section);
			// The section learns its owner before its notifications are hooked.
			section.InitSectionsCollection (this);

			section.SubObjectPropChanged += this.SubObjectPropChangeHandler;
		}

		public SectionBase this [int index] 
		{ 
			get 
			{
				return (SectionBase)(this.GetItem(index));
			} 
		}

		public void CopyTo(SectionBase[] array, int arrayIndex)
		{
			base.CopyTo (array, arrayIndex);
		}

		protected override void OnSubObjectPropChanged(PropChangeInfo info)
		{
			// if the source is a section, re-notify with section prop id's
			if ( info.Source is SectionBase)
				this.NotifyPropChange( PropertyIds.Section, info );

		}

		private void Clear ()
		{
			for (int i = 0; i < this.Count; i++)
			{
				// Each section is unhooked before the list is cleared so removed sections no
				// longer notify this collection.
				this[i].SubObjectPropChanged -= this.SubObjectPropChangeHandler;
			}
			// Can't use the clear method since we are readonly and it will cause problems
			this.InternalClear();
		}

		protected override void OnDispose ()
		{
			this.Clear ();
			base.OnDispose ();
		}

		internal SectionsCollection InternalClone (MaskInfo maskInfo)
		{
			SectionsCollection clone = new SectionsCollection ();
			clone.Initialize (maskInfo);
			for (int i = 0; i < this.Count; i++)
			{
				// Each section is cloned against the new collection, then added, which hooks its
				// events.
				SectionBase si = this[i].InternalClone (clone);
				clone.Add (si);
			}
			return clone;
		}

		public SectionsCollection Clone ()
		{
			SectionsCollection clone = InternalClone (this.MaskInfo);

			// Walks both chains of display chars in step through NextDisplayChar from the first
			// char of the first section, copying the Char into each editable clone char and
			// stopping when either chain ends.
			DisplayCharBase cdcNext = (clone.Count > 0 && clone[0].DisplayChars.Count > 0) ? clone[0].DisplayChars[0] : null;
			DisplayCharBase dcNext = (this.Count > 0 && this[0].DisplayChars.Count > 0) ? this[0].DisplayChars[0] : null;

			while (cdcNext != null && dcNext != null)
			{
				if (cdcNext.IsEditable)
					cdcNext.Char = dcNext.Char;

				cdcNext = cdcNext.NextDisplayChar;
				dcNext = dcNext.NextDisplayChar;
			}

			return clone;
		}
	}
}
