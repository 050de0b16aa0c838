using System;
using System.ComponentModel;

namespace PropertyGridX
{
	/// <summary>The name a property shows in a property grid; with PropDispNameWrapperIDS the
	/// name is an IDS_ key of the string table.</summary>
	[AttributeUsage(AttributeTargets.Property | AttributeTargets.Field | AttributeTargets.Event)]
	public class DisplayNameAttribute : Attribute
	{
		string displayName;

		public DisplayNameAttribute(string displayName)
		{
			this.displayName = displayName;
		}

		public string DisplayName
		{
			get { return displayName; }
		}
	}

	/// <summary>
	/// Shows an object in a property grid under the names of its DisplayName attributes: the grid
	/// sees this wrapper's properties, which read and write the wrapped object's.
	/// </summary>
	public class PropDispNameWrapper : ICustomTypeDescriptor
	{
		object wrapped;

		public PropDispNameWrapper(object wrapped)
		{
			this.wrapped = wrapped;
		}

		/// <summary>The wrapped object.</summary>
		public object Unwrap
		{
			get { return wrapped; }
		}

		/// <summary>The text shown for a name, category or description given in an attribute.</summary>
		protected virtual string Text(string text)
		{
			return text;
		}

		public PropertyDescriptorCollection GetProperties(Attribute[] attributes)
		{
			PropertyDescriptorCollection inner = TypeDescriptor.GetProperties(wrapped, attributes);
			PropertyDescriptor[] shown = new PropertyDescriptor[inner.Count];
			for (int i = 0; i < inner.Count; i++)
				shown[i] = new ShownProperty(inner[i], this);
			return new PropertyDescriptorCollection(shown);
		}

		public PropertyDescriptorCollection GetProperties()
		{
			return GetProperties(null);
		}

		/// <summary>The wrapper itself: Mono's grid keeps the owner in place of the selected object,
		/// so the wrapped object would lose its shown names at the grid's next refresh.</summary>
		public object GetPropertyOwner(PropertyDescriptor pd)
		{
			return this;
		}

		public AttributeCollection GetAttributes() { return TypeDescriptor.GetAttributes(wrapped); }
		public string GetClassName() { return TypeDescriptor.GetClassName(wrapped); }
		public string GetComponentName() { return TypeDescriptor.GetComponentName(wrapped); }
		public TypeConverter GetConverter() { return TypeDescriptor.GetConverter(wrapped); }
		public EventDescriptor GetDefaultEvent() { return TypeDescriptor.GetDefaultEvent(wrapped); }
		public PropertyDescriptor GetDefaultProperty() { return TypeDescriptor.GetDefaultProperty(wrapped); }
		public object GetEditor(Type editorBaseType) { return TypeDescriptor.GetEditor(wrapped, editorBaseType); }
		public EventDescriptorCollection GetEvents(Attribute[] attributes) { return TypeDescriptor.GetEvents(wrapped, attributes); }
		public EventDescriptorCollection GetEvents() { return TypeDescriptor.GetEvents(wrapped); }

		/// <summary>A property of the wrapped object under its shown name, category and description.</summary>
		class ShownProperty : PropertyDescriptor
		{
			PropertyDescriptor inner;
			PropDispNameWrapper owner;

			public ShownProperty(PropertyDescriptor inner, PropDispNameWrapper owner)
				: base(inner)
			{
				this.inner = inner;
				this.owner = owner;
			}

			public override string DisplayName
			{
				get
				{
					DisplayNameAttribute name = (DisplayNameAttribute)inner.Attributes[typeof(DisplayNameAttribute)];
					return name != null ? owner.Text(name.DisplayName) : inner.DisplayName;
				}
			}

			public override string Category { get { return owner.Text(inner.Category); } }
			public override string Description { get { return owner.Text(inner.Description); } }
			public override Type ComponentType { get { return inner.ComponentType; } }
			public override bool IsReadOnly { get { return inner.IsReadOnly; } }
			public override Type PropertyType { get { return inner.PropertyType; } }
			public override bool CanResetValue(object component) { return inner.CanResetValue(Target(component)); }
			public override object GetValue(object component) { return inner.GetValue(Target(component)); }
			public override void ResetValue(object component) { inner.ResetValue(Target(component)); }
			public override void SetValue(object component, object value) { inner.SetValue(Target(component), value); }
			public override bool ShouldSerializeValue(object component) { return inner.ShouldSerializeValue(Target(component)); }

			/// <summary>The wrapped object for a wrapper handed in as the owner.</summary>
			static object Target(object component)
			{
				PropDispNameWrapper wrapper = component as PropDispNameWrapper;
				return wrapper != null ? wrapper.wrapped : component;
			}
		}
	}

	/// <summary>Shows names, categories and descriptions given as IDS_ keys in the program's
	/// language (DynoScanStrings.Strings); other text is shown as it is.</summary>
	public class PropDispNameWrapperIDS : PropDispNameWrapper
	{
		public PropDispNameWrapperIDS(object wrapped)
			: base(wrapped)
		{
		}

		protected override string Text(string text)
		{
			if (text == null || !text.StartsWith("IDS_"))
				return text;
			string translated = DynoScanStrings.Strings.GetString(text);
			return translated != null ? translated : text;
		}
	}
}
