/*
 * The API's enums. Context, SurveyMessage and LinkedResponseVisibility name no member here: their
 * callers use numbers.
 */
namespace WelviTix
{
	internal enum Context
	{
	}

	internal enum SurveyMessage
	{
	}

	internal enum LinkedResponseVisibility
	{
	}

	internal enum RoutingCaptionType
	{
		krcDialog,
		krcSortVariable,
		krcSortError,
		krcSortStayQuota,
		krcSortFlush,
		krcExclusionParameters
	}

	internal enum RoutingTargetType
	{
		krtPagedef
	}
}
