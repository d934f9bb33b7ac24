using System;
using System.Runtime.InteropServices;
using CSharpLibs.Annotations;

namespace System {
    /// <summary>
    /// Primitive struct whose single field is marked DummyPrimitiveField, following the rule that
    /// each primitive type has exactly one such field.
    /// </summary>
    [Builtin]
    [StructLayout(LayoutKind.Auto)]
    public struct UInt16 : IUSignIntegralValue, IComparable, IComparable<UInt16>, IEquatable<UInt16> {
        public const UInt16 MaxValue = 65535;
        
        public const UInt16 MinValue = 0;

        [DummyPrimitiveField]
        private UInt16 m_value;
    
        /// <summary>
        /// The cast to UInt16 is checked, so a parsed value above MaxValue overflows.
        /// </summary>
        public static UInt16 Parse(String sv) {
            return checked((UInt16) PrimitiveHelper.ParseUSignIntegral(sv));
        }

        public int CompareTo(object value) {
            if (value == null) return 1;
            return CompareTo((UInt16)value);
        }

        public int CompareTo(UInt16 value) {
            return PrimitiveHelper.DoCompareOpIntegral(m_value, value);
        }

        public bool Equals(UInt16 obj) {
            return m_value == obj;
        }

        public override string ToString() {
            return PrimitiveHelper.USignIntegralToString(m_value);
        }
    }

    [Builtin]
    public static class PrimitiveHelper {

        /// <summary>
        /// Returns only the sign (-1, 0 or 1) rather than l1 - l2, because subtraction could
        /// overflow, e.g. long.MinValue - 1.
        /// </summary>
        public static int DoCompareOpIntegral(long l1, long l2) {
            if(l1 >= l2) {
                if(l1 == l2) {
                    return 0;
                }
                return 1;
            }
            return -1;
        }

        /// <summary>
        /// A separate unsigned overload is needed because ulong values above long.MaxValue cannot
        /// be passed as long.
        /// </summary>
        public static int DoCompareOpIntegral(ulong l1, ulong l2) {
            if(l1 >= l2) {
                if(l1 == l2) {
                    return 0;
                }
                return 1;
            }
            return -1;
        }

        [BuiltinMethod()]
        [BuiltinSemantics("parse_as_integral")]
        public static long ParseIntegral(String sv) {
            return -1;
        }

        [BuiltinMethod()]
        [BuiltinSemantics("format_integral_as_string")]
        public static String IntegralToString(long iv) {
            return null;
        }

        [BuiltinMethod()]
        [BuiltinSemantics("parse_as_usignintegral")]
        public static ulong ParseUSignIntegral(String sv) {
            return 0;
        }

        [BuiltinMethod()]
        [BuiltinSemantics("format_usignintegral_as_string")]
        public static String USignIntegralToString(ulong iv) {
            return null;
        }

        /// <summary>
        /// A float prints as .NET prints it, which is not the text of the same value widened to
        /// double.
        /// </summary>
        [BuiltinMethod()]
        [BuiltinSemantics("format_single_as_string")]
        public static String SingleToString(float f) {
            return null;
        }

        [BuiltinMethod()]
        [BuiltinSemantics("parse_as_floatingpoint")]
        public static double ParseFloatingPoint(String sv) {
            return -1;
        }

        [BuiltinMethod()]
        [BuiltinSemantics("format_floatingpoint_as_string")]
        public static String FloatPointToString(double d) {
            return null;
        }
    }
}
