using System.Collections.Generic;
using System.Reflection;
using WelviTix;
using Microsoft.VisualC.StlClr;

namespace cliext.impl
{
	// base class for maps of survey messages to their text
	internal class MessageDictionary : MessageTree, IDictionary<SurveyMessage, string>
	{
		/// <summary>
		/// Copies the entries of _Right; this map and _Right can then change independently.
		/// </summary>
		public MessageDictionary(MessageDictionary _Right)
			: base(_Right)
		{	// construct list as copy of _Right
		}

		public MessageDictionary()
		{	// construct empty list
		}

		/// <summary>
		/// Unlike Dictionary, reading a missing key does not throw. It adds that key with a default
		/// mapped value and returns that value, so a read can grow the map.
		/// </summary>
		public virtual string this[SurveyMessage key]
		{	// access
			get
			{	// find element matching key or insert with default mapped
				GenericPair<MessageNode, bool> where = null;
				// insert_node finds the existing node or adds a new one. Either way where.first is
				// the node holding the key.
				insert_node(ref where, new GenericPair<SurveyMessage, string>(key), null);
				return where.first._Value.second;
			}
			set
			{	// find element matching key or insert with default mapped
				GenericPair<MessageNode, bool> where = null;
				// The node is found or created first, so the set either overwrites existing text
				// or fills a new entry.
				insert_node(ref where, new GenericPair<SurveyMessage, string>(key), null);
				where.first._Value.second = value;
			}
		}

		// ICollection<KeyValuePair<K,V>> interface
		int ICollection<KeyValuePair<SurveyMessage, string>>.Count
		{
			get
			{	// return length of sequence
				return _Mylist._Mysize;
			}
		}

		bool ICollection<KeyValuePair<SurveyMessage, string>>.IsReadOnly
		{
			get
			{	// return true only if read-only
				return false;
			}
		}

		/// <summary>
		/// Walks backwards from the head, whose predecessor is the last entry, so _Dest gets
		/// ascending key order. Example: 3 entries with _First 2 fill slots 4, 3, 2 in that order.
		/// An empty map writes nothing.
		/// </summary>
		void ICollection<KeyValuePair<SurveyMessage, string>>.CopyTo(KeyValuePair<SurveyMessage, string>[] _Dest, int _First)
		{	// copy [0, count()) to [_First, ...)
			MessageNode it = _Mylist._Myhead;
			for (int i = _Mylist._Mysize - 1; 0 <= i; --i)
			{
				it = it.prev_node();
				_Dest[i + _First] = new KeyValuePair<SurveyMessage, string>(
					it._Value.first, it._Value.second);
			}
		}

		// IEnumerable<KeyValuePair<K, V> > interface
		IEnumerator<KeyValuePair<SurveyMessage, string>> IEnumerable<KeyValuePair<SurveyMessage, string>>.GetEnumerator()
		{	// return enumerator for forward traversal
			return new MessageEnumerator(front_node());
		}

		// IDictionary<K,V> interface
		void IDictionary<SurveyMessage, string>.Add(SurveyMessage _Keyval, string _Mappedval)
		{	// try to insert an element
			GenericPair<MessageNode, bool> _Where = null;
			// The insert result is not checked, so adding a key that is already present raises no
			// error.
			insert_node(ref _Where, new GenericPair<SurveyMessage, string>(_Keyval, _Mappedval), null);
		}

		void ICollection<KeyValuePair<SurveyMessage, string>>.Add(KeyValuePair<SurveyMessage, string> _Kvpair)
		{	// try to insert KeyValuePair into dictionary
			GenericPair<MessageNode, bool> _Where = null;
			insert_node(ref _Where, new GenericPair<SurveyMessage, string>(_Kvpair.Key, _Kvpair.Value),
				null);
		}

		void ICollection<KeyValuePair<SurveyMessage, string>>.Clear()
		{	// erase all
			clear();
		}

		bool ICollection<KeyValuePair<SurveyMessage, string>>.Contains(KeyValuePair<SurveyMessage, string> _Kvpair)
		{	// tests if an element is in the dictionary
			// Compares the whole pair, so a matching key with different text gives false. This is
			// a linear scan, not a keyed lookup.
			GenericPair<SurveyMessage, string> _Val = new GenericPair<SurveyMessage, string>(_Kvpair.Key, _Kvpair.Value);
			for (MessageNode _Where = front_node();
				_Where != _Mylist._Myhead; _Where = _Where.next_node())
				if (_Val.Equals(_Where._Value))
					return true;
			return false;
		}

		bool IDictionary<SurveyMessage, string>.Remove(SurveyMessage _Keyval)
		{	// erase and dispose of element with specified Key
			// erase returns how many entries it removed, and keys are unique, so this is 0 or 1.
			return erase(_Keyval) != 0;
		}

		bool ICollection<KeyValuePair<SurveyMessage, string>>.Remove(KeyValuePair<SurveyMessage, string> _Kvpair)
		{	// erase and dispose of element with specified Key
			for (MessageNode _Where = front_node();
				_Where != _Mylist._Myhead; _Where = _Where.next_node())
				if (_Kvpair.Key.Equals(_Where._Value.first)
					&& Equals(_Kvpair.Value, _Where._Value.second))
				{	// erase and return
					// Returns at once because the erased node can no longer be walked with
					// next_node.
					erase_node(_Where);
					return true;
				}
			return false;
		}

		ICollection<SurveyMessage> IDictionary<SurveyMessage, string>.Keys
		{
			get
			{	// return collection of all Keys
				// A snapshot in key order. Later changes to the map do not show in the returned
				// list.
				List<SurveyMessage> _Keys = new List<SurveyMessage>();
				for (MessageIterator _Next = _Mylist.begin();
					_Next != end(); ++_Next)
					_Keys.Add(_Next._Mynode._Value.first);
				return _Keys;
			}
		}

		ICollection<string> IDictionary<SurveyMessage, string>.Values
		{
			get
			{	// return collection of all Values
				List<string> _Values = new List<string>();
				for (MessageIterator _Next = _Mylist.begin();
					_Next != end(); ++_Next)
					_Values.Add(_Next._Mynode._Value.second);
				return _Values;
			}
		}

		bool IDictionary<SurveyMessage, string>.ContainsKey(SurveyMessage _Keyval)
		{	// tests if a Key is in the dictionary
			return count(_Keyval) != 0;
		}

		bool IDictionary<SurveyMessage, string>.TryGetValue(SurveyMessage _Keyval, out string _Mappedval)
		{	// determine if element matching _Keyval exists
			// lower_bound gives the first entry whose key is not less than _Keyval. When the key
			// is missing, that is the next larger key or end(), so an equality check is still
			// needed.
			MessageIterator _Where = new MessageIterator(lower_bound_node(_Keyval));
			if (_Where == end()
				|| !_Keyval.Equals(_Where._Mynode._Value.first))
			{
				// An out parameter must be assigned even when nothing is found.
				_Mappedval = null;
				return false;
			}
			_Mappedval = _Where._Mynode._Value.second;
			return true;
		}
	}

	[DefaultMember("Item")]
	internal class MessageDictionaryBase : MessageDictionary
	{
		public MessageDictionaryBase(MessageDictionaryBase _Right)
			: base(_Right)
		{	// construct map as copy of _Right
		}

		public MessageDictionaryBase()
		{	// construct empty map
		}
	}
}

namespace cliext
{
	[DefaultMember("Item")]
	internal class MessageMap : impl.MessageDictionaryBase
	{
		public MessageMap(MessageMap _Right)
			: base(_Right)
		{	// construct map as copy of _Right
		}

		public MessageMap()
		{	// construct empty map from defaults
		}

		/// <summary>
		/// Returns a MessageMap, not the base type, so the copy keeps this class's members.
		/// </summary>
		public override object Clone()
		{	// return copy of this sequence
			return new MessageMap(this);
		}
	}
}
