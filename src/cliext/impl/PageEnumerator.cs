/*
 * Enumerates the map's nodes as standard KeyValuePair items, built on the STL/CLR hash enumerator,
 * which starts from the given first node.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using Microsoft.VisualC;
using Microsoft.VisualC.StlClr;
using Microsoft.VisualC.StlClr.Generic;

namespace cliext.impl
{
	internal class PageEnumerator : HashEnumerator<WelviTix.Context, Microsoft.VisualC.StlClr.GenericPair<WelviTix.Context, WelviTix.IPageTemplate>>, IEnumerator<KeyValuePair<WelviTix.Context, WelviTix.IPageTemplate>>
	{
		public PageEnumerator(INode<Microsoft.VisualC.StlClr.GenericPair<WelviTix.Context, WelviTix.IPageTemplate>> _First)
			: base(_First)
		{
		}

		private void ReleaseEnumerator()
		{
		}

		public virtual KeyValuePair<WelviTix.Context, WelviTix.IPageTemplate> Current
		{
			get
			{
				Microsoft.VisualC.StlClr.GenericPair<WelviTix.Context, WelviTix.IPageTemplate> current = base.Current;
				// Builds a new KeyValuePair from the pair's first and second on every read, so
				// changing the result never changes the map. Assigning to Current always throws.
				return new KeyValuePair<WelviTix.Context, WelviTix.IPageTemplate>(current.first, current.second);
			}
			set
			{
				throw new InvalidOperationException();
			}
		}

		[HandleProcessCorruptedStateExceptions]
		protected override void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
			if (disposing)
			{
				try
				{
					ReleaseEnumerator();
				}
				finally
				{
					// Placed in finally so the base enumerator is disposed even if the local
					// release throws.
					base.Dispose(true);
				}
			}
			else
			{
				base.Dispose(false);
			}
		}
	}
}
