namespace Common
{
	// A float value with a name.
	public class NamedFloat
	{
		public string Name { get; set; }
		public float Value { get; set; }
	}
}
