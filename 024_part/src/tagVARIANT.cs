/*
 * Declares, inside the partial struct tagVARIANT, twenty-seven numbered families of opaque
 * fixed-size value types and one more family named afx, afy and afz. All of them are marked as
 * native C++ classes, so their byte sizes come from their layout attributes rather than from
 * managed fields. In each numbered family the outer union is 24 bytes with explicit layout, the
 * middle struct is 24 bytes sequential, the value union is 16 bytes explicit and the record is 16
 * bytes sequential, and each type holds a single private long at offset 0. The nested types are
 * declarations only, not fields, so no type here contains another. No type exposes a member, so
 * their contents can be moved only as whole values or reached through pointers and marshaling.
 * There is no shared state and no required call order.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

internal partial struct tagVARIANT
{
    /// <summary>
    /// Explicit layout with Size = 24 makes this union 24 bytes even though its only field, the
    /// long at offset 0, covers just bytes 0 to 7. Bytes 8 to 23 have no name and can be reached
    /// only through pointers or marshaling.
    /// </summary>
    [StructLayout(LayoutKind.Explicit, Size = 24)]
    [NativeCppClass]
    [UnsafeValueType]
    internal struct VariantUnion1
    {
        /// <summary>
        /// VariantFields1 is declared inside the union but is not stored in it, because the union
        /// has no field of this type. Its own 24 bytes come only from its Size argument.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Size = 24)]
        [NativeCppClass]
        internal struct VariantFields1
        {
            /// <summary>
            /// Under sequential layout this long sits first, at offset 0, and any field added after
            /// it follows in declaration order. For example, an int and then a long would land at 8
            /// and 16 and end at byte 24, so the size stays 24, while one more long after those
            /// would push it to 32.
            /// </summary>
            private long data;

            /// <summary>
            /// The 16 bytes here equal the middle struct's 24 bytes minus its 8-byte long. That is
            /// only arithmetic: ValueUnion1 is not a field of VariantFields1, so nothing places it
            /// at offset 8.
            /// </summary>
            [StructLayout(LayoutKind.Explicit, Size = 16)]
            [NativeCppClass]
            internal struct ValueUnion1
            {
                /// <summary>
                /// Every instance field of an explicit-layout struct must carry FieldOffset, so a
                /// new field here without one fails to compile. A second field at offset 0 would
                /// share bytes 0 to 7 with this long.
                /// </summary>
                [FieldOffset(0)]
                private long data;

                /// <summary>
                /// Record1 has the same 16 bytes as ValueUnion1, but its layout is sequential, so
                /// fields added to it follow one another instead of overlapping. Two ints after the
                /// long would sit at 8 and 12 and still end at 16.
                /// </summary>
                [StructLayout(LayoutKind.Sequential, Size = 16)]
                [NativeCppClass]
                internal struct Record1
                {
                    /// <summary>
                    /// Only bytes 0 to 7 of the record are named; bytes 8 to 15 exist only because
                    /// of Size = 16.
                    /// </summary>
                    private long data;
                }
            }
        }

        /// <summary>
        /// This long is private and nothing reads or writes it by name. default(VariantUnion1)
        /// therefore holds all 24 bytes as zero until raw memory or a whole-value copy changes
        /// them.
        /// </summary>
        [FieldOffset(0)]
        private long data;
    }

    /// <summary>
    /// UnsafeValueType marks the struct as holding an unmanaged buffer that could overflow, and the
    /// runtime may use that to add stack buffer checks where such values live. Of the types here,
    /// only the outer unions carry it.
    /// </summary>
    [StructLayout(LayoutKind.Explicit, Size = 24)]
    [NativeCppClass]
    [UnsafeValueType]
    internal struct VariantUnion2
    {
        /// <summary>
        /// NativeCppClass tags the type as an unmanaged C++ class in metadata. That is why the
        /// struct is sized to a fixed byte count and not shaped by named managed fields.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Size = 24)]
        [NativeCppClass]
        internal struct VariantFields2
        {
            /// <summary>
            /// In unsafe code sizeof(VariantFields2) is 24, the Size argument, not the 8 bytes of
            /// this long. Marshal.SizeOf reports the same 24.
            /// </summary>
            private long data;

            [StructLayout(LayoutKind.Explicit, Size = 16)]
            [NativeCppClass]
            internal struct ValueUnion2
            {
                [FieldOffset(0)]
                private long data;

                [StructLayout(LayoutKind.Sequential, Size = 16)]
                [NativeCppClass]
                internal struct Record2
                {
                    private long data;
                }
            }
        }

        /// <summary>
        /// A long gives the union 8-byte alignment, and 24 is a multiple of 8, so arrays of it have
        /// no gaps between elements. Three elements take 72 bytes, with element i starting at byte
        /// 24 times i.
        /// </summary>
        [FieldOffset(0)]
        private long data;
    }

    /// <summary>
    /// VariantUnion3 has the same shape as the other numbered unions but is a distinct type. A
    /// VariantUnion2 value cannot be assigned to it without reinterpreting memory through a pointer
    /// cast or Unsafe.As.
    /// </summary>
    [StructLayout(LayoutKind.Explicit, Size = 24)]
    [NativeCppClass]
    [UnsafeValueType]
    internal struct VariantUnion3
    {
        [StructLayout(LayoutKind.Sequential, Size = 24)]
        [NativeCppClass]
        internal struct VariantFields3
        {
            private long data;

            /// <summary>
            /// The explicit layout leaves room to overlay fields: a double added at offset 0 would
            /// read the same 8 bytes as this long, reinterpreting its bits rather than converting
            /// the number.
            /// </summary>
            [StructLayout(LayoutKind.Explicit, Size = 16)]
            [NativeCppClass]
            internal struct ValueUnion3
            {
                [FieldOffset(0)]
                private long data;

                [StructLayout(LayoutKind.Sequential, Size = 16)]
                [NativeCppClass]
                internal struct Record3
                {
                    private long data;
                }
            }
        }

        /// <summary>
        /// Adding an object reference that overlaps this long at offset 0 makes the type fail to
        /// load with a TypeLoadException, because reference and non-reference fields may not share
        /// bytes.
        /// </summary>
        [FieldOffset(0)]
        private long data;
    }

    /// <summary>
    /// With Explicit layout, Size = 24 acts only as a floor. A new long at offset 16 ends at byte
    /// 24 and keeps the size, but one at offset 20 ends at byte 28, so the struct grows past 24
    /// whatever Size says.
    /// </summary>
    [StructLayout(LayoutKind.Explicit, Size = 24)]
    [NativeCppClass]
    [UnsafeValueType]
    internal struct VariantUnion4
    {
        [StructLayout(LayoutKind.Sequential, Size = 24)]
        [NativeCppClass]
        internal struct VariantFields4
        {
            /// <summary>
            /// Passed by value, this struct is copied whole, all 24 bytes including the unnamed
            /// ones. A callee that changes its copy leaves the caller's value untouched.
            /// </summary>
            private long data;

            [StructLayout(LayoutKind.Explicit, Size = 16)]
            [NativeCppClass]
            internal struct ValueUnion4
            {
                [FieldOffset(0)]
                private long data;

                [StructLayout(LayoutKind.Sequential, Size = 16)]
                [NativeCppClass]
                internal struct Record4
                {
                    private long data;
                }
            }
        }

        /// <summary>
        /// The union holds only a long, so it is blittable and satisfies the unmanaged constraint.
        /// That makes pointer types such as VariantUnion4* legal in unsafe code.
        /// </summary>
        [FieldOffset(0)]
        private long data;
    }

    /// <summary>
    /// The innermost type of this family is reached by the full path
    /// tagVARIANT.VariantUnion5.VariantFields5.ValueUnion5.Record5. Renaming any level changes that
    /// path for every user.
    /// </summary>
    [StructLayout(LayoutKind.Explicit, Size = 24)]
    [NativeCppClass]
    [UnsafeValueType]
    internal struct VariantUnion5
    {
        [StructLayout(LayoutKind.Sequential, Size = 24)]
        [NativeCppClass]
        internal struct VariantFields5
        {
            private long data;

            [StructLayout(LayoutKind.Explicit, Size = 16)]
            [NativeCppClass]
            internal struct ValueUnion5
            {
                [FieldOffset(0)]
                private long data;

                /// <summary>
                /// The record declares no constructor, so new Record5() and default(Record5) give
                /// the same value, sixteen zero bytes.
                /// </summary>
                [StructLayout(LayoutKind.Sequential, Size = 16)]
                [NativeCppClass]
                internal struct Record5
                {
                    private long data;
                }
            }
        }

        [FieldOffset(0)]
        private long data;
    }

    /// <summary>
    /// Of the four levels in each numbered family, only this outer union carries UnsafeValueType.
    /// The nested types stay plain native-class value types.
    /// </summary>
    [StructLayout(LayoutKind.Explicit, Size = 24)]
    [NativeCppClass]
    [UnsafeValueType]
    internal struct VariantUnion6
    {
        [StructLayout(LayoutKind.Sequential, Size = 24)]
        [NativeCppClass]
        internal struct VariantFields6
        {
            private long data;

            [StructLayout(LayoutKind.Explicit, Size = 16)]
            [NativeCppClass]
            internal struct ValueUnion6
            {
                /// <summary>
                /// FieldOffset values must not be negative, and the offset here is 0. Any new
                /// offset between 0 and 7 would overlap this long.
                /// </summary>
                [FieldOffset(0)]
                private long data;

                [StructLayout(LayoutKind.Sequential, Size = 16)]
                [NativeCppClass]
                internal struct Record6
                {
                    private long data;
                }
            }
        }

        [FieldOffset(0)]
        private long data;
    }

    [StructLayout(LayoutKind.Explicit, Size = 24)]
    [NativeCppClass]
    [UnsafeValueType]
    internal partial struct afx
    {
        [StructLayout(LayoutKind.Sequential, Size = 24)]
        [NativeCppClass]
        internal partial struct afy
        {
            /// <summary>
            /// afy keeps the 24-byte sequential shape of the numbered VariantFields types. Its
            /// nested afz has no record type inside it, so this family has two nested levels
            /// instead of three.
            /// </summary>
            private long data;

            [StructLayout(LayoutKind.Explicit, Size = 16)]
            [NativeCppClass]
            internal partial struct afz
            {
                /// <summary>
                /// afz is 16 bytes under explicit layout, with this long covering bytes 0 to 7 and
                /// bytes 8 to 15 left unnamed.
                /// </summary>
                [FieldOffset(0)]
                private long data;
            }
        }

        /// <summary>
        /// As in the numbered unions, afx exposes only this private long at offset 0 and is 24
        /// bytes in total.
        /// </summary>
        [FieldOffset(0)]
        private long data;
    }

    /// <summary>
    /// The numbering resumes at 7 after afx, and the layout matches VariantUnion1 through
    /// VariantUnion6 exactly.
    /// </summary>
    [StructLayout(LayoutKind.Explicit, Size = 24)]
    [NativeCppClass]
    [UnsafeValueType]
    internal struct VariantUnion7
    {
        [StructLayout(LayoutKind.Sequential, Size = 24)]
        [NativeCppClass]
        internal struct VariantFields7
        {
            private long data;

            [StructLayout(LayoutKind.Explicit, Size = 16)]
            [NativeCppClass]
            internal struct ValueUnion7
            {
                [FieldOffset(0)]
                private long data;

                [StructLayout(LayoutKind.Sequential, Size = 16)]
                [NativeCppClass]
                internal struct Record7
                {
                    private long data;
                }
            }
        }

        /// <summary>
        /// A view such as MemoryMarshal.AsBytes over a one-element span of this union has length
        /// 24. Its first 8 entries hold this long's bytes in machine byte order.
        /// </summary>
        [FieldOffset(0)]
        private long data;
    }

    /// <summary>
    /// Each numbered union is an independent declaration, so a layout change made to one of them is
    /// not picked up by any of the others.
    /// </summary>
    [StructLayout(LayoutKind.Explicit, Size = 24)]
    [NativeCppClass]
    [UnsafeValueType]
    internal struct VariantUnion8
    {
        [StructLayout(LayoutKind.Sequential, Size = 24)]
        [NativeCppClass]
        internal struct VariantFields8
        {
            private long data;

            [StructLayout(LayoutKind.Explicit, Size = 16)]
            [NativeCppClass]
            internal struct ValueUnion8
            {
                [FieldOffset(0)]
                private long data;

                [StructLayout(LayoutKind.Sequential, Size = 16)]
                [NativeCppClass]
                internal struct Record8
                {
                    private long data;
                }
            }
        }

        /// <summary>
        /// The type is internal, so only code in the same assembly, or one granted access to its
        /// internals, can name it.
        /// </summary>
        [FieldOffset(0)]
        private long data;
    }

    /// <summary>
    /// stackalloc VariantUnion9[2] reserves 48 bytes, two 24-byte elements with no gap between
    /// them.
    /// </summary>
    [StructLayout(LayoutKind.Explicit, Size = 24)]
    [NativeCppClass]
    [UnsafeValueType]
    internal struct VariantUnion9
    {
        [StructLayout(LayoutKind.Sequential, Size = 24)]
        [NativeCppClass]
        internal struct VariantFields9
        {
            private long data;

            [StructLayout(LayoutKind.Explicit, Size = 16)]
            [NativeCppClass]
            internal struct ValueUnion9
            {
                [FieldOffset(0)]
                private long data;

                [StructLayout(LayoutKind.Sequential, Size = 16)]
                [NativeCppClass]
                internal struct Record9
                {
                    private long data;
                }
            }
        }

        /// <summary>
        /// No member writes this long, so a value keeps whatever bytes it received when it was
        /// created or copied in.
        /// </summary>
        [FieldOffset(0)]
        private long data;
    }

    /// <summary>
    /// VariantUnion10 follows the same four-level pattern: a 24-byte explicit union, a 24-byte
    /// sequential struct, a 16-byte explicit union and a 16-byte sequential record.
    /// </summary>
    [StructLayout(LayoutKind.Explicit, Size = 24)]
    [NativeCppClass]
    [UnsafeValueType]
    internal struct VariantUnion10
    {
        [StructLayout(LayoutKind.Sequential, Size = 24)]
        [NativeCppClass]
        internal struct VariantFields10
        {
            private long data;

            [StructLayout(LayoutKind.Explicit, Size = 16)]
            [NativeCppClass]
            internal struct ValueUnion10
            {
                [FieldOffset(0)]
                private long data;

                [StructLayout(LayoutKind.Sequential, Size = 16)]
                [NativeCppClass]
                internal struct Record10
                {
                    private long data;
                }
            }
        }

        [FieldOffset(0)]
        private long data;
    }

    /// <summary>
    /// Marshal.SizeOf of VariantUnion11 returns 24. This is the count interop uses when it copies
    /// the value to or from unmanaged memory.
    /// </summary>
    [StructLayout(LayoutKind.Explicit, Size = 24)]
    [NativeCppClass]
    [UnsafeValueType]
    internal struct VariantUnion11
    {
        [StructLayout(LayoutKind.Sequential, Size = 24)]
        [NativeCppClass]
        internal struct VariantFields11
        {
            private long data;

            [StructLayout(LayoutKind.Explicit, Size = 16)]
            [NativeCppClass]
            internal struct ValueUnion11
            {
                [FieldOffset(0)]
                private long data;

                [StructLayout(LayoutKind.Sequential, Size = 16)]
                [NativeCppClass]
                internal struct Record11
                {
                    private long data;
                }
            }
        }

        [FieldOffset(0)]
        private long data;
    }

    /// <summary>
    /// Nesting ValueUnion12 and Record12 inside VariantUnion12 only scopes their names and adds no
    /// bytes. The union stays at 24.
    /// </summary>
    [StructLayout(LayoutKind.Explicit, Size = 24)]
    [NativeCppClass]
    [UnsafeValueType]
    internal struct VariantUnion12
    {
        [StructLayout(LayoutKind.Sequential, Size = 24)]
        [NativeCppClass]
        internal struct VariantFields12
        {
            private long data;

            [StructLayout(LayoutKind.Explicit, Size = 16)]
            [NativeCppClass]
            internal struct ValueUnion12
            {
                [FieldOffset(0)]
                private long data;

                [StructLayout(LayoutKind.Sequential, Size = 16)]
                [NativeCppClass]
                internal struct Record12
                {
                    /// <summary>
                    /// If a second long were added after this one, it would sit at offset 8 and end
                    /// at 16, so Record12 would still be 16 bytes. A third long would make it 24.
                    /// </summary>
                    private long data;
                }
            }
        }

        [FieldOffset(0)]
        private long data;
    }

    /// <summary>
    /// Reading the union through a byte pointer gives 24 addressable bytes, but only the first 8
    /// correspond to a declared field.
    /// </summary>
    [StructLayout(LayoutKind.Explicit, Size = 24)]
    [NativeCppClass]
    [UnsafeValueType]
    internal struct VariantUnion13
    {
        [StructLayout(LayoutKind.Sequential, Size = 24)]
        [NativeCppClass]
        internal struct VariantFields13
        {
            private long data;

            [StructLayout(LayoutKind.Explicit, Size = 16)]
            [NativeCppClass]
            internal struct ValueUnion13
            {
                [FieldOffset(0)]
                private long data;

                [StructLayout(LayoutKind.Sequential, Size = 16)]
                [NativeCppClass]
                internal struct Record13
                {
                    private long data;
                }
            }
        }

        [FieldOffset(0)]
        private long data;
    }

    /// <summary>
    /// VariantUnion14 satisfies the unmanaged generic constraint, so it can be used with APIs that
    /// take unmanaged type parameters.
    /// </summary>
    [StructLayout(LayoutKind.Explicit, Size = 24)]
    [NativeCppClass]
    [UnsafeValueType]
    internal struct VariantUnion14
    {
        [StructLayout(LayoutKind.Sequential, Size = 24)]
        [NativeCppClass]
        internal struct VariantFields14
        {
            private long data;

            [StructLayout(LayoutKind.Explicit, Size = 16)]
            [NativeCppClass]
            internal struct ValueUnion14
            {
                [FieldOffset(0)]
                private long data;

                [StructLayout(LayoutKind.Sequential, Size = 16)]
                [NativeCppClass]
                internal struct Record14
                {
                    private long data;
                }
            }
        }

        [FieldOffset(0)]
        private long data;
    }

    /// <summary>
    /// An array of VariantUnion15 has elements exactly 24 bytes apart, so element 4 begins at byte
    /// 96.
    /// </summary>
    [StructLayout(LayoutKind.Explicit, Size = 24)]
    [NativeCppClass]
    [UnsafeValueType]
    internal struct VariantUnion15
    {
        [StructLayout(LayoutKind.Sequential, Size = 24)]
        [NativeCppClass]
        internal struct VariantFields15
        {
            private long data;

            [StructLayout(LayoutKind.Explicit, Size = 16)]
            [NativeCppClass]
            internal struct ValueUnion15
            {
                [FieldOffset(0)]
                private long data;

                [StructLayout(LayoutKind.Sequential, Size = 16)]
                [NativeCppClass]
                internal struct Record15
                {
                    private long data;
                }
            }
        }

        [FieldOffset(0)]
        private long data;
    }

    /// <summary>
    /// The union declares no method, property or operator, so equality and hashing come only from
    /// the defaults that every value type inherits.
    /// </summary>
    [StructLayout(LayoutKind.Explicit, Size = 24)]
    [NativeCppClass]
    [UnsafeValueType]
    internal struct VariantUnion16
    {
        [StructLayout(LayoutKind.Sequential, Size = 24)]
        [NativeCppClass]
        internal struct VariantFields16
        {
            private long data;

            [StructLayout(LayoutKind.Explicit, Size = 16)]
            [NativeCppClass]
            internal struct ValueUnion16
            {
                [FieldOffset(0)]
                private long data;

                [StructLayout(LayoutKind.Sequential, Size = 16)]
                [NativeCppClass]
                internal struct Record16
                {
                    private long data;
                }
            }
        }

        [FieldOffset(0)]
        private long data;
    }

    /// <summary>
    /// VariantUnion17 repeats the same sizes as every other numbered union: 24 bytes for the outer
    /// two levels and 16 bytes for the inner two.
    /// </summary>
    [StructLayout(LayoutKind.Explicit, Size = 24)]
    [NativeCppClass]
    [UnsafeValueType]
    internal struct VariantUnion17
    {
        [StructLayout(LayoutKind.Sequential, Size = 24)]
        [NativeCppClass]
        internal struct VariantFields17
        {
            private long data;

            [StructLayout(LayoutKind.Explicit, Size = 16)]
            [NativeCppClass]
            internal struct ValueUnion17
            {
                [FieldOffset(0)]
                private long data;

                [StructLayout(LayoutKind.Sequential, Size = 16)]
                [NativeCppClass]
                internal struct Record17
                {
                    private long data;
                }
            }
        }

        [FieldOffset(0)]
        private long data;
    }

    /// <summary>
    /// Fixing Size = 24 keeps the unmanaged byte count stable even though only one long is
    /// declared. Removing the Size argument would shrink the union to 8 bytes.
    /// </summary>
    [StructLayout(LayoutKind.Explicit, Size = 24)]
    [NativeCppClass]
    [UnsafeValueType]
    internal struct VariantUnion18
    {
        [StructLayout(LayoutKind.Sequential, Size = 24)]
        [NativeCppClass]
        internal struct VariantFields18
        {
            private long data;

            [StructLayout(LayoutKind.Explicit, Size = 16)]
            [NativeCppClass]
            internal struct ValueUnion18
            {
                [FieldOffset(0)]
                private long data;

                [StructLayout(LayoutKind.Sequential, Size = 16)]
                [NativeCppClass]
                internal struct Record18
                {
                    private long data;
                }
            }
        }

        [FieldOffset(0)]
        private long data;
    }

    /// <summary>
    /// A double and this long can share offset 0 under explicit layout, but an object reference at
    /// that offset would stop the type from loading.
    /// </summary>
    [StructLayout(LayoutKind.Explicit, Size = 24)]
    [NativeCppClass]
    [UnsafeValueType]
    internal struct VariantUnion19
    {
        [StructLayout(LayoutKind.Sequential, Size = 24)]
        [NativeCppClass]
        internal struct VariantFields19
        {
            private long data;

            [StructLayout(LayoutKind.Explicit, Size = 16)]
            [NativeCppClass]
            internal struct ValueUnion19
            {
                [FieldOffset(0)]
                private long data;

                [StructLayout(LayoutKind.Sequential, Size = 16)]
                [NativeCppClass]
                internal struct Record19
                {
                    private long data;
                }
            }
        }

        [FieldOffset(0)]
        private long data;
    }

    /// <summary>
    /// Each level of this family has its own Size. Changing the 16 on ValueUnion20 leaves
    /// VariantFields20 and VariantUnion20 at 24.
    /// </summary>
    [StructLayout(LayoutKind.Explicit, Size = 24)]
    [NativeCppClass]
    [UnsafeValueType]
    internal struct VariantUnion20
    {
        [StructLayout(LayoutKind.Sequential, Size = 24)]
        [NativeCppClass]
        internal struct VariantFields20
        {
            private long data;

            [StructLayout(LayoutKind.Explicit, Size = 16)]
            [NativeCppClass]
            internal struct ValueUnion20
            {
                [FieldOffset(0)]
                private long data;

                [StructLayout(LayoutKind.Sequential, Size = 16)]
                [NativeCppClass]
                internal struct Record20
                {
                    private long data;
                }
            }
        }

        [FieldOffset(0)]
        private long data;
    }

    /// <summary>
    /// Instances of VariantUnion21 are created only as default values or as copies, because no
    /// constructor or factory exists among these declarations.
    /// </summary>
    [StructLayout(LayoutKind.Explicit, Size = 24)]
    [NativeCppClass]
    [UnsafeValueType]
    internal struct VariantUnion21
    {
        [StructLayout(LayoutKind.Sequential, Size = 24)]
        [NativeCppClass]
        internal struct VariantFields21
        {
            private long data;

            [StructLayout(LayoutKind.Explicit, Size = 16)]
            [NativeCppClass]
            internal struct ValueUnion21
            {
                [FieldOffset(0)]
                private long data;

                [StructLayout(LayoutKind.Sequential, Size = 16)]
                [NativeCppClass]
                internal struct Record21
                {
                    private long data;
                }
            }
        }

        [FieldOffset(0)]
        private long data;
    }

    /// <summary>
    /// The record inside this family is sequential while its enclosing value union is explicit.
    /// That is the same pairing of layouts used in every numbered family.
    /// </summary>
    [StructLayout(LayoutKind.Explicit, Size = 24)]
    [NativeCppClass]
    [UnsafeValueType]
    internal struct VariantUnion22
    {
        [StructLayout(LayoutKind.Sequential, Size = 24)]
        [NativeCppClass]
        internal struct VariantFields22
        {
            private long data;

            [StructLayout(LayoutKind.Explicit, Size = 16)]
            [NativeCppClass]
            internal struct ValueUnion22
            {
                [FieldOffset(0)]
                private long data;

                [StructLayout(LayoutKind.Sequential, Size = 16)]
                [NativeCppClass]
                internal struct Record22
                {
                    private long data;
                }
            }
        }

        [FieldOffset(0)]
        private long data;
    }

    /// <summary>
    /// A VariantUnion23 copied into a VariantUnion24 slot needs a pointer cast or Unsafe.As, even
    /// though both types are 24 bytes with a long at offset 0.
    /// </summary>
    [StructLayout(LayoutKind.Explicit, Size = 24)]
    [NativeCppClass]
    [UnsafeValueType]
    internal struct VariantUnion23
    {
        [StructLayout(LayoutKind.Sequential, Size = 24)]
        [NativeCppClass]
        internal struct VariantFields23
        {
            private long data;

            [StructLayout(LayoutKind.Explicit, Size = 16)]
            [NativeCppClass]
            internal struct ValueUnion23
            {
                [FieldOffset(0)]
                private long data;

                [StructLayout(LayoutKind.Sequential, Size = 16)]
                [NativeCppClass]
                internal struct Record23
                {
                    private long data;
                }
            }
        }

        [FieldOffset(0)]
        private long data;
    }

    /// <summary>
    /// With the long at offset 0 and Size = 24, the trailing 16 bytes of this union are zeroed in a
    /// default value and otherwise carry whatever was copied into them.
    /// </summary>
    [StructLayout(LayoutKind.Explicit, Size = 24)]
    [NativeCppClass]
    [UnsafeValueType]
    internal struct VariantUnion24
    {
        [StructLayout(LayoutKind.Sequential, Size = 24)]
        [NativeCppClass]
        internal struct VariantFields24
        {
            private long data;

            [StructLayout(LayoutKind.Explicit, Size = 16)]
            [NativeCppClass]
            internal struct ValueUnion24
            {
                [FieldOffset(0)]
                private long data;

                [StructLayout(LayoutKind.Sequential, Size = 16)]
                [NativeCppClass]
                internal struct Record24
                {
                    private long data;
                }
            }
        }

        [FieldOffset(0)]
        private long data;
    }

    /// <summary>
    /// The names VariantUnion25, VariantFields25, ValueUnion25 and Record25 are the only difference
    /// from the other numbered families, since sizes and layouts are identical.
    /// </summary>
    [StructLayout(LayoutKind.Explicit, Size = 24)]
    [NativeCppClass]
    [UnsafeValueType]
    internal struct VariantUnion25
    {
        [StructLayout(LayoutKind.Sequential, Size = 24)]
        [NativeCppClass]
        internal struct VariantFields25
        {
            private long data;

            [StructLayout(LayoutKind.Explicit, Size = 16)]
            [NativeCppClass]
            internal struct ValueUnion25
            {
                [FieldOffset(0)]
                private long data;

                [StructLayout(LayoutKind.Sequential, Size = 16)]
                [NativeCppClass]
                internal struct Record25
                {
                    private long data;
                }
            }
        }

        [FieldOffset(0)]
        private long data;
    }

    /// <summary>
    /// Under explicit layout, adding a field at an offset from 0 through 7 shares bytes with this
    /// long, while a field at offset 8 or later uses bytes that are currently unnamed.
    /// </summary>
    [StructLayout(LayoutKind.Explicit, Size = 24)]
    [NativeCppClass]
    [UnsafeValueType]
    internal struct VariantUnion26
    {
        [StructLayout(LayoutKind.Sequential, Size = 24)]
        [NativeCppClass]
        internal struct VariantFields26
        {
            private long data;

            [StructLayout(LayoutKind.Explicit, Size = 16)]
            [NativeCppClass]
            internal struct ValueUnion26
            {
                [FieldOffset(0)]
                private long data;

                [StructLayout(LayoutKind.Sequential, Size = 16)]
                [NativeCppClass]
                internal struct Record26
                {
                    private long data;
                }
            }
        }

        [FieldOffset(0)]
        private long data;
    }

    /// <summary>
    /// This last numbered union has the same fixed shape: 24 bytes under explicit layout, a private
    /// long at offset 0 and UnsafeValueType on the outer level only.
    /// </summary>
    [StructLayout(LayoutKind.Explicit, Size = 24)]
    [NativeCppClass]
    [UnsafeValueType]
    internal struct VariantUnion27
    {
        [StructLayout(LayoutKind.Sequential, Size = 24)]
        [NativeCppClass]
        internal struct VariantFields27
        {
            private long data;

            [StructLayout(LayoutKind.Explicit, Size = 16)]
            [NativeCppClass]
            internal struct ValueUnion27
            {
                [FieldOffset(0)]
                private long data;

                [StructLayout(LayoutKind.Sequential, Size = 16)]
                [NativeCppClass]
                internal struct Record27
                {
                    private long data;
                }
            }
        }

        /// <summary>
        /// Like every outer union here, this long is the union's only named storage. Its 8 bytes
        /// plus 16 unnamed ones make the 24-byte total.
        /// </summary>
        [FieldOffset(0)]
        private long data;
    }
}
