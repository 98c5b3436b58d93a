using System.Collections.Generic;

namespace WelviTix
{
	internal partial class Routing
	{
		public partial class RoutingTargetCollection
		{
			public partial class RoutingTargetIterator
			{
				/// <summary>
				/// Steps to the rule's next target of the current type; false after the last.
				/// </summary>
				public virtual unsafe bool MoveNext()
				{
					if (index < Module1.TargetCount(filtre, (int)currentType))
						++index;
					return index < Module1.TargetCount(filtre, (int)currentType);
				}

				public virtual unsafe IRoutingTarget Current
				{
					get
					{
						return new RoutingTarget(filtre, currentType, Module1.TargetId(filtre, (int)currentType, index));
					}
				}
			}
		}
	}
}
