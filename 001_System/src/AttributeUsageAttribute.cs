/*
 * Records which targets an attribute may be applied to, whether it may be repeated and whether
 * derived elements inherit it. The public constructor sets only the targets, leaving AllowMultiple
 * false and Inherited true until the settable properties change them.
 */
using System;

namespace System {

	[AttributeUsage (AttributeTargets.Class, Inherited = true)]
	public sealed class AttributeUsageAttribute : Attribute
	{
		internal bool m_allowMultiple = false;
		internal AttributeTargets m_attributeTarget = AttributeTargets.All;
		internal bool m_inherited = true;
		/// <summary>
		/// Shared instance valid on all targets, single use, inherited.
		/// </summary>
		internal static AttributeUsageAttribute Default = new AttributeUsageAttribute(AttributeTargets.All);

		public AttributeUsageAttribute(AttributeTargets validOn)
		{
			m_attributeTarget = validOn;
		}

		internal AttributeUsageAttribute (AttributeTargets validOn, bool allowMultiple, bool inherited)
		{
			m_attributeTarget = validOn;
			m_allowMultiple = allowMultiple;
			m_inherited = inherited;
		}

		public bool AllowMultiple
		{
			get	{ return m_allowMultiple; }
			set	{ m_allowMultiple = value; }
		}

		public bool Inherited
		{
			get	{ return m_inherited; }
			set	{ m_inherited = value; }
		}

		public AttributeTargets ValidOn
		{
			get	{ return m_attributeTarget;	}
            }
	}
}
