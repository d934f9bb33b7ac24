namespace System
{
	/// <summary>
	/// Limited to enum declarations, with Inherited set to false.
	/// </summary>
	[AttributeUsage(AttributeTargets.Enum, Inherited = false)]
	public class FlagsAttribute : Attribute
	{
		// Constructs a new instance of FlagsAttribute:
		public FlagsAttribute()
		{
		}
	}
}
