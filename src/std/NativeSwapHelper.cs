/*
 * Swap has an empty body, so it leaves both pointed-to values unchanged.
 */
using System.Runtime.CompilerServices;
using Microsoft.VisualC;
using Microsoft.VisualC.StlClr;

namespace std
{
	[NativeCppClass]
	internal struct NativeSwapHelper
	{
		[SpecialName]
		public unsafe static void Swap(NativeSwapHelper* left, NativeSwapHelper* right)
		{
		}
	}
}
