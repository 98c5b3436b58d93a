/*
 * Exposes int-keyed page templates, stored in a tree of pairs, as standard key/value pairs. Each
 * read of Current copies the pair's first and second into a new KeyValuePair. Setting Current
 * always throws.
 */
using System;
using System.Collections.Generic;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;

using Microsoft.VisualC.StlClr;
using Microsoft.VisualC.StlClr.Generic;

namespace cliext
{
namespace impl
{

internal class PageTemplateEnumerator : TreeEnumerator<int, GenericPair<int, WelviTix.IPageTemplate>>, IEnumerator<KeyValuePair<int, WelviTix.IPageTemplate>>
{
public PageTemplateEnumerator(INode<GenericPair<int, WelviTix.IPageTemplate>> _First) : base(_First)
{
}

private void ReleaseResources()
{
}

public virtual KeyValuePair<int, WelviTix.IPageTemplate> Current
{
get
{
GenericPair<int , WelviTix.IPageTemplate > _pair = base.Current;
return (new KeyValuePair<int, WelviTix.IPageTemplate>(_pair.first, _pair.second));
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
this.ReleaseResources();
}
finally
{
// The base enumerator is disposed even if ReleaseResources throws.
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
}
