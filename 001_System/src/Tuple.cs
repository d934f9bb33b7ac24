using System;
using System.Collections.Generic;
using CSharpLibs.Annotations;

namespace System {
    [Builtin]
    public class Tuple<T0, T1> : Object {
        private readonly T0 m_item1;
        private readonly T1 m_item2;

        public Tuple(T0 item1, T1 item2) {
            m_item1 = item1;
            m_item2 = item2;
        }

        public T0 Item1 {
            get { return m_item1; }
        }

        public T1 Item2 {
            get { return m_item2; }
        }

        public override bool Equals(object obj) {
            // A null obj or an object of another type is never equal, because the is test fails
            // before the cast.
            if (! (obj is Tuple<T0, T1>)) return false;
            Tuple<T0, T1> other = (Tuple<T0, T1>) obj;
            bool val1 = EqualityComparer<T0>.DefaultEquals(m_item1, other.m_item1);
            bool val2 = EqualityComparer<T1>.DefaultEquals(m_item2, other.m_item2);
            return val1 && val2;
        }

        public override int GetHashCode() {
            int hash1 = EqualityComparer<T0>.DefaultGetHashCode(m_item1);
            int hash2 = EqualityComparer<T1>.DefaultGetHashCode(m_item2);
            // Equivalent to hash1 * 33 ^ hash2, wrapping on overflow. Order matters: (1, 2) gives
            // 33 ^ 2 = 35, while (2, 1) gives 66 ^ 1 = 67.
            return ((hash1 << 5) + hash1) ^ hash2;
        }
    }
}
