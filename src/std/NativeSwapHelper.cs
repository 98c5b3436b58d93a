/*
 * Swap exchanges the two pointed-to values.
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
			NativeSwapHelper value = *left;
			*left = *right;
			*right = value;
		}
	}
}
