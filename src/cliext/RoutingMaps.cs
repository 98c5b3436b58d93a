using System.Collections.Generic;

namespace cliext
{
	/// <summary>
	/// A routing rule's action parameters by key, in key order.
	/// </summary>
	internal class ActionParameterMap : SortedDictionary<string, WelviTix.IRoutingActionParameter>
	{
	}

	/// <summary>
	/// A routing rule's captions by type, in type order.
	/// </summary>
	internal class CaptionMap : SortedDictionary<WelviTix.RoutingCaptionType, WelviTix.IRoutingCaption>
	{
	}
}
