/*
 * Releases a four-byte native text handle by passing a nonzero value to Module1.chd.
 */
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;

[StructLayout(LayoutKind.Sequential, Size=4), NativeCppClass]
internal struct BstrHandle
{
public static unsafe void Release(BstrHandle* handle)
{
uint data = (uint)(*(int*)handle);
// A zero handle is skipped, so repeated Release calls do nothing.
if (data != 0U)
{
Module1.chd(data);
*(int*)handle = 0;
}
}
}
