using System.Reflection;
using System.Runtime.CompilerServices;
using Microsoft.VisualC;
using Microsoft.VisualC.StlClr;
using Microsoft.VisualC.StlClr.Generic;

namespace cliext {
	[DefaultMember("Item")]
	class CloneablePageMap : cliext.impl.PageMapBase {
		// public constructors
		public CloneablePageMap(CloneablePageMap _Right)
			: base(_Right) {}	// construct by copying _Right

		public CloneablePageMap()
			: base() {}	// construct empty container

		/// <summary>
		/// Copies through the copy constructor, so the result's runtime type is always
		/// CloneablePageMap.
		/// </summary>
		public override object Clone()
			{	// copy a container
			return (new CloneablePageMap(this));
			}
	};
}
