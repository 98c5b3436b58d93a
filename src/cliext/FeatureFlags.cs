/*
 * Holds one static flag that starts true and is shared process-wide.
 */
namespace cliext;

internal struct FeatureFlags
{
	public static bool value = true;
}
