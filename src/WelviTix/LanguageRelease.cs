namespace WelviTix;

internal partial class Language
{
	~Language()
	{
		FinalizeLanguage();
	}

	/// <summary>
	/// Deletes the native language when this wrapper owns it, then forgets the pointer, so a
	/// second call does nothing.
	/// </summary>
	private unsafe void ReleaseNative()
	{
		if (hasOwnership && language != null)
			Module1.DeleteLanguage(language);
		language = null;
	}
}
