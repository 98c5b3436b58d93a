namespace cliext
{
	internal class CloneableMap : cliext.impl.PairMap
		{
	public CloneableMap(CloneableMap _Right)
		: base(_Right)
		{	// construct map by copying
		}

	public CloneableMap()
		{	// construct empty map
		}

	/// <summary>
	/// Copies through the copy constructor, so the clone is itself a CloneableMap.
	/// </summary>
	public override object Clone()
		{	// return copy of map
		return (new CloneableMap(this));
		}
		}
}
