/*
 * Holds the ordering rule for a map with int keys and IQuestionsTemplate values: key_comp returns
 * the stored comparer, and value_comp wraps _Value_compare, which compares two pairs by their
 * first element only. The default constructor falls back to Module1.bvb as the comparer, and both
 * constructors set _Multi to false.
 */
using System.Runtime.InteropServices;
using Microsoft.VisualC.StlClr;

namespace cliext
{
	internal struct FlagHolder
	{
		public static bool value = true;
	}
}

namespace cliext.impl
{
	internal class QuestionsTemplateMap
	{
		public QuestionsTemplateMap(BinaryDelegate<int, int, bool> _Pred)
		{
			comp = _Pred;
			_Multi = false;
		}

		public QuestionsTemplateMap()
		{
			comp = new BinaryDelegate<int, int, bool>(Module1.bvb);
			_Multi = false;
		}

		public BinaryDelegate<int, int, bool> key_comp()
		{
			return comp;
		}

		public BinaryDelegate<GenericPair<int, WelviTix.IQuestionsTemplate>, GenericPair<int, WelviTix.IQuestionsTemplate>, bool> value_comp()
		{
			return new BinaryDelegate<GenericPair<int, WelviTix.IQuestionsTemplate>, GenericPair<int, WelviTix.IQuestionsTemplate>, bool>(_Value_compare);
		}

		public static int get_key(ref GenericPair<int, WelviTix.IQuestionsTemplate> _Val)
		{
			return (_Val.first);
		}

		public static void unmake_value(ref GenericPair<int, WelviTix.IQuestionsTemplate> _Val)
		{
		}

		[return: MarshalAs(UnmanagedType.U1)]
		internal bool _Value_compare(GenericPair<int, WelviTix.IQuestionsTemplate> _Left, GenericPair<int, WelviTix.IQuestionsTemplate> _Right)
		{
			// The templates play no part: pairs (3, a) and (3, b) are ordered by comp(3, 3) alone.
			return (comp.Invoke(_Left.first, _Right.first));
		}

		internal BinaryDelegate<int, int, bool> comp;

		internal bool _Multi;
	}
}
