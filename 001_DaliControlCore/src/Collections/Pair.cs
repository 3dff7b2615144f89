/*
 * Holds two values of arbitrary types, set once by the constructor and exposed read-only as A and
 * B. Equality, hashing and the operators all combine the two members' own Equals and GetHashCode,
 * so two separate Pair objects with equal members compare equal. Both members and any compared
 * Pair must be non-null, because every comparison calls methods on them directly.
 */
namespace DaliControl.Core.Collections
{
    using System;

    /// <summary>
    /// Ein <b>Paar</b> von Werten. 
    /// Repraesentiert zwei <b>allgemeine Typen</b> TypeA und TypeB.
    /// Implementiert <see cref="IEquatable&lt;T&gt;"/> mit <see cref="Pair&lt;TypeA, TypeB&gt;"/> als Typargument fuer T.
    /// </summary>
    /// <typeparam name="TypeA">Ein Objekttyp.</typeparam>
    /// <typeparam name="TypeB">Ein Objekttyp.</typeparam> 
    [System.Diagnostics.DebuggerStepThrough()]
    public sealed class Pair<TypeA, TypeB> :
        IEquatable<Pair<TypeA, TypeB>>
    {
        /// <summary>
        /// Ein Objekt des allgemeinen Type TypeA.
        /// </summary>
        private TypeA a;

        /// <summary>
        /// Ein Objekt des allgemeinen Type TypeB.
        /// </summary>
        private TypeB b;

        /// <summary>
        /// Konstruktor.
        /// </summary>
        /// <param name="a">Objekt des Typs TypeA, wird als Wert fuer <see cref="A"/> gesetzt.</param>
        /// <param name="b">Objekt des Typs TypeB, wird als Wert fuer <see cref="B"/> gesetzt.</param>
        public Pair(TypeA a, TypeB b)
        {
            this.a = a;
            this.b = b;
        }

        /// <summary>
        /// Vergleich des gegebenen <paramref name="obj"/> mit diesem oder
        /// Vergleich von <paramref name="obj"/> vom exakten Typ <see cref="Pair&lt;TypeA, TypeB&gt;"/> 
        /// mit diesem durch <see cref="Equals(Pair&lt;TypeA,TypeB&gt;)"/>.
        /// </summary>
        /// <param name="obj">Das vergleichende Objekt.</param>
        /// <returns><b>true</b> - Beide Objekte sind gleich.</returns>
        public override bool Equals(Object obj)
        {
            // The is test rejects null and every other type, including Pair instances with other
            // type arguments, before the typed Equals runs.
            return obj is Pair<TypeA, TypeB> && Equals((Pair<TypeA, TypeB>)obj);
        }

        /// <summary>
        /// <para>Liefert den Hashcode-Wert fuer dieses Objekt, also das XOR der Hashcodes aller Referenzen aus dieser Instanz.</para>
        /// </summary>
        /// <returns>Der Hash-Code fuer diese Instanz.</returns>
        public override int GetHashCode()
		{
			// XOR of both hashes, so pairs that Equals treats as equal hash the same. Example:
			// hashes 5 and 3 give 6. A null member throws here.
			return a.GetHashCode() ^ b.GetHashCode();
		}

        /// <summary>
        /// Text-Repraesenation.
        /// </summary>
        /// <returns>Die Text-Repraesentation.</returns>
        public override string ToString()
        {
            // The doubled braces print literal braces, so members 1 and "x" give "{ 1, x }".
            return String.Format("{{ {0}, {1} }}", a, b);
        }

        /// <summary>
        /// Ein Objekt des allgemeinen Type TypeA.
        /// </summary>
        public TypeA A
        {
            get
            {
                return a;
            }
        }

        /// <summary>
        /// Ein Objekt des allgemeinen Type TypeB.
        /// </summary>
        public TypeB B
        {
            get
            {
                return b;
            }
        }

        /// <summary>
        /// Gleichheits-Vergleich zweier Paar-Objekte.
        /// </summary>
        /// <param name="a">Die linke Seite des == Operators (links.equals).</param>
        /// <param name="b">Die rechte Seite.</param>
        /// <returns><b>true - </b>wenn links gleich rechts.</returns>
        public static bool operator ==(Pair<TypeA, TypeB> a, Pair<TypeA, TypeB> b)
        {
            // Compares by value through the left operand's Equals, so the left operand must be
            // non-null.
            return a.Equals(b);
        }

        /// <summary>
        /// Ungleichheits-Vergleich zweier Paar-Objekte.
        /// </summary>
        /// <param name="a">Die linke Seite des != Operators (links.equals).</param>
        /// <param name="b">Die rechte Seite.</param>
        /// <returns><b>true - </b>wenn links ungleich rechts.</returns>
        public static bool operator !=(Pair<TypeA, TypeB> a, Pair<TypeA, TypeB> b)
        {
            return !a.Equals(b);
        }

        /// <summary>
        /// <para>Prueft, ob diese Instanz <b>gleich</b> <paramref name="other"/> ist.</para>
        /// <para>"Gleich" bedeutet, dass die <see cref="A">A</see> Objekte der beiden Paare gleich sind, ebenso die <see cref="B">B</see> Objekte.</para>
        /// </summary>
        /// <param name="other">Das zu vergleichende Objekt.</param>
        /// <returns><b>true - </b>wenn gleich.</returns>
        public bool Equals(Pair<TypeA, TypeB> other)
        {
            // Member-wise comparison that calls Equals on this instance's members; other must be
            // non-null and so must a and b.
            return a.Equals(other.a) && b.Equals(other.b);
        }
    } // Pair            
}
