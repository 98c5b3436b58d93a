using _Pairty = Microsoft.VisualC.StlClr.GenericPair<WelviTix.Context, WelviTix.IControl>;

namespace cliext.impl
{
	/// <summary>
	/// Map base for Context and IControl pairs, copied through its constructor.
	/// </summary>
	internal class PairMap : ControlDictionary
		{
	public PairMap(PairMap _Right)
		: base(_Right)
		{	// construct map by copying _Right
		}

	public PairMap()
		{	// construct empty map
		}

	/// <summary>
	/// Builds a pair without inserting it.
	/// </summary>
	public static _Pairty make_value(WelviTix.Context _Key, WelviTix.IControl _Mapped)
		{	// make value_type from key and mapped value
		return (new _Pairty(_Key, _Mapped));
		}
		}
}
