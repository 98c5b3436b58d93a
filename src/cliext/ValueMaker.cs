/*
 * Passes map values through unchanged: make_value returns the given pair as is, and unmake_value
 * does nothing, so there is nothing to undo.
 */
using Microsoft.VisualC;
using Microsoft.VisualC.StlClr;

namespace cliext
{
	internal class ValueMaker
	{
		public static Microsoft.VisualC.StlClr.GenericPair<WelviTix.Context, WelviTix.IPageTemplate> make_value(ref Microsoft.VisualC.StlClr.GenericPair<WelviTix.Context, WelviTix.IPageTemplate> _Val)
		{
			return _Val;
		}

		public static void unmake_value(ref Microsoft.VisualC.StlClr.GenericPair<WelviTix.Context, WelviTix.IPageTemplate> value)
		{
		}
	}
}
