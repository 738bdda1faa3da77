/*
 * Wraps a List so that two instances compare equal when they hold equal items in the same order,
 * using each item's default equality through SequenceEqual. GetHashCode folds the item hashes in
 * order, with 0 for null items, so lists that compare equal always hash equal. Two empty lists are
 * equal and both hash to 0.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace CaldaTra
{
	public class ValueBasedEqualityList<ValueType> : ICollection<ValueType>, IEnumerable<ValueType>, IEquatable<ValueBasedEqualityList<ValueType>>
	{
		private readonly List<ValueType> values = new List<ValueType>();

		public ValueBasedEqualityList()
		{
		}

		public ValueBasedEqualityList(List<ValueType> values)
		{
			// Keeps the caller's list itself rather than a copy, so later changes by either side
			// show in both and change the hash.
			this.values = values;
		}

		public void Add(ValueType item)
		{
			values.Add(item);
		}

		public bool Remove(ValueType item)
		{
			return values.Remove(item);
		}

		public void Clear()
		{
			values.Clear();
		}

		public bool Contains(ValueType item)
		{
			return values.Contains(item);
		}

		public void CopyTo(ValueType[] array, int arrayIndex)
		{
			values.CopyTo(array, arrayIndex);
		}

		public int Count
		{
			get { return values.Count; }
		}

		public ValueType this[int index]
		{
			get { return values[index]; }
		}

		public bool IsReadOnly
		{
			get { return false; }
		}

		public IEnumerator<ValueType> GetEnumerator()
		{
			return values.GetEnumerator();
		}

		IEnumerator IEnumerable.GetEnumerator()
		{
			return GetEnumerator();
		}

		public bool Equals(ValueBasedEqualityList<ValueType> other)
		{
			if (other is null)
			{
				return false;
			}

			return System.Linq.Enumerable.SequenceEqual(values, other.values);
		}

		public override bool Equals(object obj)
		{
			return Equals(obj as ValueBasedEqualityList<ValueType>);
		}

		public override int GetHashCode()
		{
			// Order matters: lists holding the same items in different orders usually hash
			// differently, in line with SequenceEqual.
			return values.Aggregate(0, (hash, item) => HashCode.Combine(hash, item?.GetHashCode() ?? 0));
		}
	}
}
