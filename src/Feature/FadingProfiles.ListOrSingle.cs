/*
 * Wraps a value that may be either one item shared by all positions or a list with one item per
 * position. Implicit conversions from T and T[] let callers pass either form, and the indexer
 * hides which one is stored.
 */
using System.Collections.Generic;

namespace Agilent.WelvoTix.Apps.Fading.Feature
{
    public static partial class FadingProfiles
    {
        private static int s_MaxChannels = 16;
        private static int s_MaxPaths = 24;

        private class ListOrSingle<T>
        {
            private T m_single;
            private IList<T> m_list;

            public ListOrSingle(T single)
            {
                this.m_single = single;
            }

            public ListOrSingle(IList<T> list)
            {
                this.m_list = list;
            }

            public T this[int index]
            {
                get
                {
                    // With no list, every index returns the single value, so one setting covers
                    // all positions. With a list, an out-of-range index throws from the list.
                    if (this.m_list == null)
                        return this.m_single;
                    else
                        return this.m_list[index];
                }
                set
                {
                    // The array is stored by reference, not copied, so a write here changes the
                    // caller's array too.
                    if (this.m_list == null)
                        this.m_single = value;
                    else
                        this.m_list[index] = value;
                }
            }

            public static implicit operator ListOrSingle<T>(T single)
            {
                return ListOrSingle<T>.FromT(single);
            }

            public static implicit operator ListOrSingle<T>(T[] list)
            {
                return ListOrSingle<T>.FromTList(list);
            }

            public static ListOrSingle<T> FromT(T single)
            {
                return new ListOrSingle<T>(single);
            }

            public static ListOrSingle<T> FromTList(T[] list)
            {
                return new ListOrSingle<T>(list);
            }
        }
    }
}
