/*
 * The API's interfaces: each declares the public virtual members of the class that implements it.
 * The ones with no members are only passed around or stored.
 */
using System.Collections.Generic;

namespace WelviTix
{
	internal interface IContext
	{
	}

	internal interface IError
	{
	}

	internal interface IControl
	{
	}

	internal interface IPageTemplate
	{
	}

	internal interface IQuestionsTemplate
	{
	}

	internal interface IRoutingActionParameter
	{
	}

	/// <summary>
	/// Routing's target iterator creates a new target at each step, from a target type and the id
	/// at that position.
	/// </summary>
	internal interface IRoutingTarget
	{
		RoutingTargetType Type { get; }
		int Id { get; }
	}

	internal interface IRoutingCaption
	{
		RoutingCaptionType Type { get; }
	}

	/// <summary>
	/// Routing.RoutingTargetCollection implements this, and its iterator walks the rule's targets
	/// of one RoutingTargetType.
	/// </summary>
	internal interface IRoutingTargetCollection : IEnumerable<IRoutingTarget>
	{
	}

	internal interface IRoutingTargetIterator : IEnumerator<IRoutingTarget>
	{
	}

	internal interface ILinkedResponse
	{
		int Id { get; }
		LinkedResponseVisibility Visibility { get; }
	}

	/// <summary>
	/// Language implements this and wraps a native language, which it deletes only when it owns it.
	/// </summary>
	internal interface ILanguage
	{
		int Id { get; }
		string LocalName { get; }
	}

	internal interface IScenario
	{
		/// <summary>
		/// Id can be set as well as read, while the three user fields can only be read.
		/// </summary>
		int Id { get; set; }
		int CreatedBy { get; }
		int UpdatedBy { get; }
		int DeletedBy { get; }
		IError LastError { get; }
		bool IsLoaded();
		bool IsDeleted();
		bool Reload();
		string Name { get; }
		string Description { get; }
	}

	/// <summary>
	/// cliext's ActionParameterMap and CaptionMap have the same key and value types as
	/// ActionParameters and Captions, and keep their entries sorted.
	/// </summary>
	internal interface IRouting
	{
		int Id { get; set; }
		int CreatedBy { get; }
		int UpdatedBy { get; }
		int DeletedBy { get; }
		bool IsLoaded();
		IError LastError { get; }
		bool IsDeleted();
		bool Reload();
		string Name { get; }
		int StartQuestionId { get; set; }
		int Position { get; set; }
		string Condition { get; }
		bool IsRunIfNotAsked { get; set; }
		bool IsBefore { get; set; }
		bool IsDuring { get; set; }
		bool IsAfter { get; set; }
		bool IsEdits { get; set; }
		/// <summary>
		/// Each RoutingActionParameter stores only the rule pointer and its string key.
		/// </summary>
		IDictionary<string, IRoutingActionParameter> ActionParameters { get; }
		IRoutingTargetCollection Targets { get; }
		/// <summary>
		/// Captions are keyed by type, so a rule has at most one caption for each
		/// RoutingCaptionType.
		/// </summary>
		IDictionary<RoutingCaptionType, IRoutingCaption> Captions { get; }
	}
}
