namespace Common
{
	// An int value with a name.
	public class NamedInt
	{
		public string Name { get; set; }
		public int Value { get; set; }
	}
}
