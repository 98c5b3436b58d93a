/*
 * Wraps a native CLanguage pointer, exposes its id and local name, and releases it through
 * ReleaseNative.
 */
using System;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using Microsoft.VisualC;
using Microsoft.VisualC.StlClr;

#nullable disable
namespace WelviTix;

internal partial class Language : ILanguage, IDisposable
{
	internal unsafe CLanguage* language;

	/// <summary>
	/// Recorded at construction. The one-argument constructor sets it to false.
	/// </summary>
	internal bool hasOwnership;

	public virtual unsafe int Id => (int)Module1.ean(language);

	/// <summary>
	/// Builds a new managed string on every read.
	/// </summary>
	public virtual unsafe string LocalName => new string(Module1.dub((ATL.WideCharBuffer*)Module1.eao(language)));

	public unsafe Language(CLanguage* lang, [MarshalAs(UnmanagedType.U1)] bool hasOwnership)
	{
		language = lang;
		this.hasOwnership = hasOwnership;
	}

	public unsafe Language(CLanguage* lang)
	{
		language = lang;
		hasOwnership = false;
	}

	private void FinalizeLanguage()
	{
		ReleaseNative();
	}

	[HandleProcessCorruptedStateExceptions]
	protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
	{
		if (disposing)
		{
			// Both branches call ReleaseNative, so the disposing flag makes no difference here.
			ReleaseNative();
			return;
		}
		ReleaseNative();
	}

	public void Dispose()
	{
		Dispose(true);
		GC.SuppressFinalize(this);
	}
}
