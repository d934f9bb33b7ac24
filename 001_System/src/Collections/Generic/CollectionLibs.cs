/*
 * Implements List<T> and HashSet<T> with struct enumerators, plus CharEnumerator and an Attribute
 * base class in System. The storage operations (item get and set, count, add, insert, clear,
 * removal, resizing and slot reads) are BuiltinMethod members with a BuiltinSemantics name and
 * empty or constant C# bodies. The remaining methods are ordinary C# built on those, mostly loops
 * over indices 0..card-1 or slots 0..capacity-1. Multi-element removals first fill one bool flag
 * per position and then make a single removal call. Sorting computes an index permutation by Shell
 * sort and hands it to SortContents.
 */
using CSharpLibs.Annotations;
using System;
using System.Runtime.InteropServices;

namespace System.Collections.Generic {
	[BuiltinImplementation]
	[Builtin]
	[List]
	[Container]
	public sealed class List<T> : IList<T>, ICollection<T>, IEnumerable<T>, System.Collections.IList, System.Collections.ICollection, System.Collections.IEnumerable {
		/// <summary>
		/// Element count read by the C# loops and by Enumerator.MoveNext; no C# statement in this
		/// class assigns it.
		/// </summary>
		internal int card;

		[MultiLocationField]
		T allf;

		[BuiltinMethod]
		[BuiltinSemantics("list_alloc_default")]
		public List() {

		}

		public List(IEnumerable<T> oc) : this() {
			AddRange(oc);
		}

		public List(int initcapacity) 
		: this()
		{

		}

		[BuiltinMethod]
		[BuiltinSemantics("list_add")]
		[DoNotClearCollectionPosition]
		public void Add(T val) {

		}

		/// <summary>
		/// Each element passes through Add on its own, so every insertion uses list_add; oc is
		/// enumerated exactly once.
		/// </summary>
		public void AddRange(IEnumerable<T> oc) {
			var ie = oc.GetEnumerator();
			while(ie.MoveNext()) Add(ie.Current);
		}

		/// <summary>
		/// Needs the list sorted ascending under the default comparer. Returns the index of a
		/// match, or the bitwise complement of the insertion point. Example: on [1,3,5], searching
		/// 4 gives mid 1 (3&lt;4, a=2), then mid 2 (5&gt;4, b=1), and the loop exits with ~2 = -3.
		/// </summary>
		public int BinarySearch(T value) {
			int a = 0, b = card-1;
			while(a <= b) {
				int mid = GetMedian(a, b);
				int val = Comparer<T>.DefaultCompare(this[mid], value);
				if(val == 0) return mid;
				if(val < 0) a = mid + 1;
				else b = mid - 1;	
			}
			
			return ~a;
		}

		public int BinarySearch(T value, Comparer<T> compare) {
			return BinarySearch(0, card, value, compare);
		}

		/// <summary>
		/// Searches only index..index+count-1; a null compare falls back to
		/// Comparer&lt;T&gt;.DefaultCompare on every probe.
		/// </summary>
		public int BinarySearch(int index, int count, T value, Comparer<T> compare) {
			int a = index, b = index + count - 1;
			while(a <= b) {
				int mid = GetMedian(a, b);
				int val = compare != null ? compare.Compare(this[mid], value) : Comparer<T>.DefaultCompare(this[mid], value);
				if(val == 0) return mid;
				if(val < 0) a = mid + 1;
				else b = mid - 1;	
			}
			return ~a;
		}

		/// <summary>
		/// Computes low+(hi-low)/2 so that low+hi is never formed and cannot overflow; for example
		/// 2 and 7 give 2+2=4.
		/// </summary>
		static int GetMedian(int low, int hi) {
			return low + (((hi - low) >> 1));
		}

		[BuiltinMethod]
		[BuiltinSemantics("list_clear")]
		public void Clear() {
			
		}

		public bool Contains(T val) {
			for(int i = 0; i < card; i++) {
				if(EqualityComparer<T>.DefaultEquals(this[i], val))
					return true;
			}
			return false;
		}

		public void CopyTo(T[] array) {
			for(int i = 0; i < card; i++) {
				array[i] = this[i];
			}
		}

		public void CopyTo(T[] array, int arrayIndex) {
			for(int i = 0; i < card; i++) {
				array[arrayIndex + i] = this[i];
			}
		}

		/// <summary>
		/// Copies count elements starting at list position index into array starting at arrayIndex,
		/// advancing both positions in step.
		/// </summary>
		public void CopyTo(int index, T[] array, int arrayIndex, int count) {
			int k = arrayIndex;
			for(int i = index; i < index + count; i++) {
				array[k] = this[i];
				k++;
			}
		}

		public bool Exists(Predicate<T> match) {
			for(int i = 0; i < card; i++) {
				if(match(this[i])) return true;
			}
			return false;
		}

		public T Find(Predicate<T> match) {
			for(int i = 0; i < card; i++) {
				if(match(this[i])) return this[i];
			}
			return default(T);
		}

		public int FindIndex(Predicate<T> match) {
			for(int i = 0; i < card; i++) {
				if(match(this[i])) return i;
			}
			return -1;
		}

		public int FindIndex(int startIndex, Predicate<T> match) {
			for(int i = startIndex; i < card; i++) {
				if(match(this[i])) return i;
			}
			return -1;
		}

		/// <summary>
		/// Checks exactly count elements, startIndex through startIndex+count-1.
		/// </summary>
		public int FindIndex(int startIndex, int count, Predicate<T> match) {
			int max = startIndex + count;
			for(int i = startIndex; i < max; i++) {
				if(match(this[i])) return i;
			}
			return -1;
		}

		public T FindLast(Predicate<T> match) {
			for(int i = card - 1; i >= 0; i--) {
				if(match(this[i])) return this[i];
			}
			return default(T);
		}

		public int FindLastIndex(Predicate<T> match	) {
			for(int i = card - 1; i >= 0; i--) {
				if(match(this[i])) return i;
			}
			return -1;
		}

		/// <summary>
		/// Scans downward from startIndex to 0, ignoring elements above startIndex.
		/// </summary>
		public int FindLastIndex(int startIndex, Predicate<T> match) {
			for(int i = startIndex; i >= 0; i--) {
				if(match(this[i])) return i;
			}
			return -1;
		}

		/// <summary>
		/// Checks count elements downward; for example, startIndex 5 and count 3 test 5, 4, 3,
		/// because min is 2 and is excluded.
		/// </summary>
		public int FindLastIndex(int startIndex, int count, Predicate<T> match) {
			int min = startIndex - count;
			for(int i = startIndex; i > min; i--) {
				if(match(this[i])) return i;
			}
			return -1;
		}

		public void ForEach(Action<T> action) {
			for(int i = 0; i < card; i++) {
				action(this[i]);
			}
		}

		public List<T>.Enumerator GetEnumerator() {
    		return new Enumerator(this);
		}

		public int IndexOf(T item) {
			for(int i = 0; i < card; i++) {
				if(EqualityComparer<T>.DefaultEquals(item, this[i])) return i;
			}
			return -1;
		}

		public int IndexOf(T item, int index) {
			for(int i = index; i < card; i++) {
				if(EqualityComparer<T>.DefaultEquals(item, this[i])) return i;
			}
			return -1;
		}

		public int IndexOf(T item, int index, int count) {
			for(int i = index; i < index + count; i++) {
				if(EqualityComparer<T>.DefaultEquals(item, this[i])) return i;
			}
			return -1;
		}

		[BuiltinMethod]
		[BuiltinSemantics("list_insert_index")]
		[DoNotClearCollectionPosition]
		public void Insert(int idx, T val) {
			
		}

		/// <summary>
		/// Enumerates collection twice. The first pass only counts, so MakeSpace opens exactly
		/// count slots at index, and the second pass fills them through the setter. The collection
		/// must yield the same elements both times.
		/// </summary>
		public void InsertRange(int index, IEnumerable<T> collection) {
			int count = 0;

			var ie = collection.GetEnumerator();
			while(ie.MoveNext()) {
				count++;
			}
			MakeSpace(index, count);
	
			int k = index;

			ie = collection.GetEnumerator();
			while(ie.MoveNext()) {
				this[k] = ie.Current; //uses MoveNext to position in the first element with .Current
				k++;
			}

		}

		[BuiltinMethod]
		[BuiltinSemantics("list_make_space")]
		void MakeSpace(int index, int size) {

		}

		public int LastIndexOf(T item) {
			return LastIndexOf(item, card - 1, card);
		}

		public int LastIndexOf(T item, int index){
			return LastIndexOf(item, index, index+1);
		}

		/// <summary>
		/// The early return gives -1 on an empty list before any index is read, whatever index and
		/// count were passed in.
		/// </summary>
		public int LastIndexOf(T item, int index, int count) {
			if(card == 0) return -1;

			// min is the lowest index checked; for example, index 4 and count 2 give min 3, so
			// only positions 4 and 3 are tested.
			int min = index - count + 1;
			for(int i = index; i >= min; i--) {
				if(EqualityComparer<T>.DefaultEquals(this[i], item)) return i;
			}
			return -1;
		}

		/// <summary>
		/// Removes only the first equal element, found by scanning from the front.
		/// </summary>
		public bool Remove(T val) {
			for(int i = 0; i < card; i++) {
				if(EqualityComparer<T>.DefaultEquals(val, this[i])) {
					RemoveAt(i);
					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// The predicate runs over every element before anything is removed, so indices do not
		/// shift during the scan; a single RemoveFlags call then acts on all marked positions.
		/// </summary>
		public int RemoveAll(Predicate<T> match) {
			int count = 0;
			var flags = new bool[card];
			for(int i = 0; i < card; i++) {
				if(match(this[i])) {
					flags[i] = true;
					count++;
				}
			}
			RemoveFlags(flags);
			return count;
		}

		[BuiltinMethod]
		[BuiltinSemantics("list_removeat")]
		public void RemoveAt(int pos) {

		}

		[BuiltinMethod]
		[BuiltinSemantics("list_removeflags")]
		void RemoveFlags(bool[] flags) {

		}

		/// <summary>
		/// Marks positions pos..pos+count-1 in a card-length flag array and removes them in one
		/// RemoveFlags call.
		/// </summary>
		public void RemoveRange(int pos, int count) {
			var flags = new bool[card];
			for(int i = pos; i < pos + count; i++) {
				flags[i] = true;
			}
			RemoveFlags(flags);
		}

		[BuiltinMethod]
		[BuiltinSemantics("reverse")]
		public void Reverse() {

		}

		/// <summary>
		/// Sorting happens in two steps: compute an index permutation, then apply it with
		/// SortContents.
		/// </summary>
		public void Sort() { //sort on elements
			var neworder = ShellSortIndex(0, card);
			SortContents(neworder);
		}

		public void Sort(Comparer<T> cmp) {//sort on elements
			var neworder = ShellSortIndex(0, card, cmp);
			SortContents(neworder);
		}

		public void Sort(int index, int count, Comparer<T> cmp) {//sort on elements
			var neworder = ShellSortIndex(index, count, cmp);
			SortContents(neworder);
		}

		System.Collections.Generic.IEnumerator<T> System.Collections.Generic.IEnumerable<T>.GetEnumerator() {
			return new Enumerator(this);
		}

		System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() {
			return new Enumerator(this);
		}

		[DoNotClearCollectionPosition]
		int System.Collections.IList.Add(object item) {
			Add((T)item);
			// The appended item's index is one less than the new Count.
			return Count - 1;
		}

		bool System.Collections.IList.Contains(object item) {
			return Contains((T)item);
		}

		int System.Collections.IList.IndexOf(object item) {
			return IndexOf((T)item);
		}

		[DoNotClearCollectionPosition]
		void System.Collections.IList.Insert(int index, object item) {
			Insert(index, (T)item);
		}

		void System.Collections.IList.Remove(object item) {
			Remove((T)item);
		}

		public T[] ToArray() {
			var arr = new T[card];
			for(int i = 0; i < card; i++)
				arr[i] = this[i];
			return arr;
		}

		public bool TrueForAll(Predicate<T> match) {
			for(int i = 0; i < card; i++) {
				if(!match(this[i])) {
					return false;
				}
			}
			return true;
		}


		public int Count {
			[BuiltinMethod]
			[BuiltinSemantics("list_getcount")]
			get {
				return -1;
			}
		}

		public T this[int index] {
			[BuiltinMethod]
			[BuiltinSemantics("list_getitem")]
			[CollectionGetterIndex]
			get {
				return default(T);
			}

			[BuiltinMethod]
			[BuiltinSemantics("list_setitem")]
			[DoNotClearCollectionPosition]
			set {

			}
		}

		object System.Collections.IList.this[int index] {
			get { return this[index]; }
			set { this[index] = (T)value; }
		}

		/// <summary>
		/// Starts from the identity index array [0..card-1] and insertion-sorts the indices (not
		/// the elements) using decreasing gaps, comparing elements through this[]. Equal elements
		/// are shifted too, so their relative order is not kept.
		/// </summary>
		internal int[] ShellSortIndex(int index, int length) {
			int[] arr = new int[card];
			var size = arr.Length;
			for(int i = 0; i < size; i++) {
				arr[i] = i;
			}

			int h;
			// Picks the largest gap in the series 1, 4, 13, 40, ... that does not exceed length/3;
			// for length 10 the loop stops at h=4, so the passes use gaps 4 and then 1.
			for (h = 1; h <= length / 3; h = 3 * h + 1);

			for (; h > 0; h /= 3) {
                for (int i = h; i < size; i += 1) {
                    int v = arr[i + index];

                    int x;

                    // Shifting continues while the earlier element compares as greater or equal
                    // (>= 0); any negative result from DefaultCompare counts as "less".
                    for (x = i; x > h-1 && Comparer<T>.DefaultCompare(this[arr[x+index - h]], this[v]) >= 0 ; x -= h)
                        arr[x + index] = arr[x + index - h];

                    arr[x + index] = v;
                }
            }

            return arr;
		}

		/// <summary>
		/// Same as the overload above, but compares with compare when it is non-null, and the inner
		/// loop is bounded by length rather than card.
		/// </summary>
		internal int[] ShellSortIndex(int index, int length, Comparer<T> compare) {
			int[] arr = new int[card];
			var size = arr.Length;
			for(int i = 0; i < size; i++) {
				arr[i] = i;
			}

			int h;
			for (h = 1; h <= length / 3; h = 3 * h + 1);

			for (; h > 0; h /= 3) {
                for (int i = h; i < length; i += 1) {
                    int v = arr[i + index];

                    int x;

                    for (x = i; x > h-1 && (compare != null ? compare.Compare(this[arr[x+index - h]], this[v]) : Comparer<T>.DefaultCompare(this[arr[x+index - h]], this[v])) >= 0 ; x -= h)
                        arr[x + index] = arr[x + index - h];

                    arr[x + index] = v;
                }
            }

            return arr;
		}

		[BuiltinMethod]
		[BuiltinSemantics("list_sort_on")]
		internal void SortContents(int[] order) {

		}

		[Builtin]
		[Enumerator]
		[StructLayout(LayoutKind.Auto)]
		public struct Enumerator : System.Collections.Generic.IEnumerator<T> {
			[EnumeratorCollectionField]
			List<T> list;
			int index;
			/// <summary>
			/// index starts at -1 so that the first MoveNext lands on element 0.
			/// </summary>
			internal Enumerator(List<T> list) {
				this.list = list;
				this.index = -1;
			}

			public void Dispose() {

			}

			[EnumeratorAdvance]
			public bool MoveNext() {
				// With card 3, successive calls move index to 0, 1 and 2 and return true; the
				// fourth call sets index to 4 and returns false.
				int max = list.card;
				if(index < max - 1) {
					index++;
					return true;
				}
				else {
				 	index = list.card + 1;
					return false;
				}
			}

			public T Current {
				[EnumeratorGetterSimpleContainer]
				get { return list[index]; }
			}

			object System.Collections.IEnumerator.Current {
				get { return list[index]; }
			}

			void System.Collections.IEnumerator.Reset() {
				index = -1;
			}
		}
	}

	[Builtin]
	[Set]
	[BuiltinImplementation]
	[Container]
	public sealed class HashSet<T> : ISet<T> {
		/// <summary>
		/// card counts stored items; capacity is the slot count that every full-table scan and the
		/// modulo in TablePosFor use.
		/// </summary>
		int card;

		int capacity;

		[MultiLocationField]
		int allh;

		[MultiLocationField]
		T allf;

		[BuiltinMethod]
		[BuiltinSemantics("hashset_init")]
		public HashSet() {

		}

		public HashSet(IEnumerable<T> collection) : this() {
			var ie = collection.GetEnumerator();
			while(ie.MoveNext()) Add(ie.Current);
		}

		/// <summary>
		/// Resizes before probing so that pos refers to the table that will actually hold the item;
		/// a non-negative slot at pos means an equal item is already stored, and the method returns
		/// false.
		/// </summary>
		[DoNotClearCollectionPosition]
		public bool Add(T item) {
			ReAllocateInternalTableAsNeeded();
			var pos = TablePosFor(item);
			if(GetHashAndValidForIndex(pos) < 0) {
				var hash = HashForStore(item);
				DoSetAdd(pos, hash, item);
				return true;
			}

			return false;
		}

		[DoNotClearCollectionPosition]
		[BuiltinMethod]
		[BuiltinSemantics("hashset_adddirect")]
		void DoSetAdd(int pos, int hash, T value) {

		}


		[BuiltinMethod]
		[BuiltinSemantics("hashset_clear")]
		public void Clear() {

		}

		public bool Contains(T item) {
			var pos = TablePosFor(item);
			return GetHashAndValidForIndex(pos) >= 0;
		}

		/// <summary>
		/// Stops at the first element of other that this set lacks; an empty other gives true.
		/// </summary>
		bool ContainsAllElements(IEnumerable<T> other) {
			var ie = other.GetEnumerator();
			while(ie.MoveNext()) {
				if(!Contains(ie.Current)) return false;
			}
			return true;
		}

		/// <summary>
		/// Walks the slots in table order, so items are copied in slot order and not in insertion
		/// order.
		/// </summary>
		public void CopyTo(T[] array) {
			int j = 0;
			for(int i = 0; i < capacity; i++) {
				if(GetHashAndValidForIndex(i) >= 0)
					array[j++] = GetValueAtIndex(i);
			}
		}

		public void CopyTo(T[] array, int arrayIndex) {
			int j = arrayIndex;
			for(int i = 0; i < capacity; i++) {
				if(GetHashAndValidForIndex(i) >= 0)
					array[j++] = GetValueAtIndex(i);
			}
		}

		public void ExceptWith(IEnumerable<T> other) {
			var ie = other.GetEnumerator();
			while(ie.MoveNext()) Remove(ie.Current);
		}

		public HashSet<T>.Enumerator GetEnumerator() {
    		return new Enumerator(this);
		}

		public void IntersectWith(IEnumerable<T> other) {
			var flags = new bool[capacity];
			var ie = other.GetEnumerator();
			while(ie.MoveNext()) {
				var tablepos = TablePosFor(ie.Current);
				if(GetHashAndValidForIndex(tablepos) >= 0)
					flags[tablepos] = true;
			}
			RemoveAtFlags(flags);
		}

		/// <summary>
		/// Marks each slot of this set that some element of other hits, then fails if any occupied
		/// slot is left unmarked; an empty set is a subset of anything.
		/// </summary>
		public bool IsSubsetOf(IEnumerable<T> other) {
			var flags = new bool[capacity];
			var ie = other.GetEnumerator();
			while(ie.MoveNext()) {
				var pos = TablePosFor(ie.Current);
				if(GetHashAndValidForIndex(pos) >= 0) 
					flags[pos] = true;
			}

			for(int i = 0; i < capacity; i++) {
				if(GetHashAndValidForIndex(i) >= 0 && !flags[i]) return false;
			}
			return true;
		}

		/// <summary>
		/// Every element of other must find a stored equal item; an empty other gives true.
		/// </summary>
		public bool IsSupersetOf(IEnumerable<T> other) {
			var ie = other.GetEnumerator();
			while(ie.MoveNext()) {
				var pos = TablePosFor(ie.Current);
				if(GetHashAndValidForIndex(pos) < 0) return false;
			}
			return true;
		}

		public bool Overlaps(IEnumerable<T> other) {
			var ie = other.GetEnumerator();
			while(ie.MoveNext()) {
				if(GetHashAndValidForIndex(TablePosFor(ie.Current)) >= 0)
					return true;
			}
			return false;
		}

		public bool Remove(T item) {
			var pos = TablePosFor(item);
			if(GetHashAndValidForIndex(pos) < 0)
				return false;
			else {
				RemoveAt(pos);
				return true;
			}
		}

		public int RemoveWhere(Predicate<T> match) {
			var flags = new bool[capacity];
			int count = 0;
			for(int i = 0; i < capacity; i++) {
				if(GetHashAndValidForIndex(i) >= 0) 
					if(match(GetValueAtIndex(i))) { count++;}
					else flags[i] = true;
			}

			RemoveAtFlags(flags);

			return count;
		}

		[BuiltinMethod]
		[BuiltinSemantics("hashet_removeatdirect")]
		void RemoveAt(int pos) {

		}

		[BuiltinMethod]
		[BuiltinSemantics("hashet_removeatflags")]
		void RemoveAtFlags(bool[] flags) {

		}

		/// <summary>
		/// Returns false as soon as any element of other has no equal item in this set.
		/// </summary>
		public bool SetEquals(IEnumerable<T> other) {
			int othercount = 0;
			var flags = new bool[capacity];
			var ie = other.GetEnumerator();
			while(ie.MoveNext()) {
				var pos = TablePosFor(ie.Current);
				if(GetHashAndValidForIndex(pos) < 0)
					return false;
				if(!flags[pos]) { flags[pos] = true; othercount++; }
			}
			// othercount counts each distinct slot of other once, so repeats in other do not count.
			return othercount == card;
		}

		/// <summary>
		/// Same steps as the public Add, with the result dropped.
		/// </summary>
		[DoNotClearCollectionPosition]
		void System.Collections.Generic.ICollection<T>.Add(T item) {
			ReAllocateInternalTableAsNeeded();
			var pos = TablePosFor(item);
			if(GetHashAndValidForIndex(pos) < 0) {
				var hash = HashForStore(item);
				DoSetAdd(pos, hash, item);
			}
		}

		System.Collections.Generic.IEnumerator<T> System.Collections.Generic.IEnumerable<T>.GetEnumerator() {
			return new Enumerator(this);
		}

		System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() {
			return new Enumerator(this);
		}

		/// <summary>
		/// The array is sized by card, so the number of occupied slots must equal card for every
		/// slot to fit.
		/// </summary>
		internal T[] ToArray() {
			T[] arr = new T[card];
			int ct = 0;
			for(int i = 0; i < capacity; i++) {
				if(GetHashAndValidForIndex(i) >= 0)
					arr[ct++] = GetValueAtIndex(i);
			}
			return arr;
		}


		public void UnionWith(IEnumerable<T> other) {
			var ie = other.GetEnumerator();
			while(ie.MoveNext()) Add(ie.Current);
		}

		public int Count {
			[BuiltinSemantics("hashset_getcount")]
			[BuiltinMethod]
			get {
				return -1;
			}
		}

		[BuiltinSemantics("hashset_gethvalid")]
		[BuiltinMethod]
		[DoNotClearCollectionPosition]
		internal int GetHashAndValidForIndex(int i) {

		 	return -1;
		}

		[BuiltinMethod]
		[BuiltinSemantics("hashset_getvalue")]
		internal T GetValueAtIndex(int i) {
			return default(T);
		}

		/// <summary>
		/// Clears the sign bit so the stored hash is non-negative, which keeps it apart from the
		/// negative empty marker. It must match the hash computed in TablePosFor, which compares it
		/// during probing.
		/// </summary>
		static int HashForStore(T item) {
			if(item == null) return 0;
			return item.GetHashCode() & Int32.MaxValue;
		}

		/// <summary>
		/// Linear probing: returns the first slot that is either empty or holds an equal item with
		/// the same hash, so callers tell absent from present by testing that slot for a negative
		/// value.
		/// </summary>
		[DoNotClearCollectionPosition]
		int TablePosFor(T item) {
			int hash;
			if(item == null) 
				hash = 0;
			else {
				 hash = item.GetHashCode() & Int32.MaxValue;
			}
			
			// For example, hash 23 with capacity 8 starts at slot 7.
			var pos = hash % capacity;

			if(GetHashAndValidForIndex(pos) < 0) 
				return pos;  //if position is empty
			if(GetHashAndValidForIndex(pos) == hash && EqualityComparer<T>.DefaultEquals(item, GetValueAtIndex(pos)))
				return pos; //if it's already in the set
			
			// The probe wraps modulo capacity; from slot 7 with capacity 8 it tries 0, then 1, and
			// so on.
			int probe = (pos + 1) % capacity;
			for(;;) {
				if(GetHashAndValidForIndex(probe) < 0) 
					return probe;
				if(GetHashAndValidForIndex(probe) == hash && EqualityComparer<T>.DefaultEquals(item, GetValueAtIndex(probe)))
					return probe;

				probe = (probe + 1) % capacity; 
			}
		}

		[BuiltinSemantics("hashset_resizeasneeded")]
		[BuiltinMethod]
		[DoNotClearCollectionPosition]
		void ReAllocateInternalTableAsNeeded() {

		}

		[Builtin]
		[Enumerator]
		[StructLayout(LayoutKind.Auto)]
		public struct Enumerator : System.Collections.Generic.IEnumerator<T> {
			[EnumeratorCollectionField]
			HashSet<T> hset;
			int index;
			internal Enumerator(HashSet<T> set) {
				this.hset = set;
				this.index = -1;
			}

			public void Dispose() {

			}

			[EnumeratorAdvance]
			public bool MoveNext() {
				if(index < hset.capacity)
					index++;

				while(index < hset.capacity) {
					if(hset.GetHashAndValidForIndex(index) >= 0) return true;
					index ++;
				}
				return false;
			}

			public T Current {
				[EnumeratorGetterSimpleContainer]
				get { return hset.GetValueAtIndex(index); }
			}

			object System.Collections.IEnumerator.Current {
				get { return hset.GetValueAtIndex(index); }
			}

			void System.Collections.IEnumerator.Reset() {
				index = -1;
			}
		}

	}
	
}

namespace System {
	[Builtin]
	public class CharEnumerator: ICloneable, System.Collections.Generic.IEnumerator<char>, System.IDisposable {

		char currentElement;
		int index;
		string str;


		/// <summary>
		/// index -1 puts the position before the first character until MoveNext runs.
		/// </summary>
		internal CharEnumerator(string str) {
			this.str = str;
			index = -1;
		}

		public object Clone() {
			// The shallow copy keeps the same string and the current position, so the clone
			// continues from the same point independently.
			return MemberwiseClone();
		}

		public void Dispose() {
			str = null;
		}

		public void Reset() {
			// Current reads the cached currentElement, so Reset also clears it to '\0'.
			currentElement = '\0';
			index = -1;
		}

		/// <summary>
		/// Once past the end, index stays at the string's length and further calls return false.
		/// </summary>
		public bool MoveNext() {
			// For "abc", the calls yield 'a', 'b', 'c' and then false; an empty string gives false
			// on the first call.
			if (index < str.Length - 1) {
				index++;
				currentElement = str[index];
				return true;
			}
			index = str.Length;
			return false;
		}

		public char Current {
			get { return currentElement; }
		}

		object System.Collections.IEnumerator.Current => currentElement;
	}

	public abstract class Attribute {
		protected Attribute() {

		}
	}

}
