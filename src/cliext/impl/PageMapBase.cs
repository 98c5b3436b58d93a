using System.Reflection;
using System.Runtime.CompilerServices;
using Microsoft.VisualC;
using Microsoft.VisualC.StlClr;
using Microsoft.VisualC.StlClr.Generic;

namespace cliext.impl {
	/// <summary>
	/// Lets languages that honour default members use Item as the map's indexer.
	/// </summary>
	[DefaultMember("Item")]
	class PageMapBase : PageTreeRoot {
		// public constructors
		public PageMapBase(PageMapBase _Right)
			: base(_Right) {}	// construct by copying _Right

		public PageMapBase()
			: base() {}	// construct empty container
	};
}
