/*
 * IComparer<Hero> orderings for sorting heroes. The High comparers put the larger tier or stat
 * first, and LowTierComparer puts the lower tier first. The name comparers sort by string.Compare,
 * ascending or descending. AttributeComparer puts heroes of one attribute ahead and orders them by
 * that attribute's stat.
 */
using System.Collections.Generic;

namespace TheLogData
{
    /// <summary>
    /// Orders heroes whose attribute equals key before the rest, highest matching stat first: BP
    /// for Type_BP, TP for Type_TP and EP for any other key.
    /// </summary>
    public class AttributeComparer : IComparer<Hero>
    {
        private Attribute_Type key;

        public AttributeComparer(Attribute_Type key)
        {
            this.key = key;
        }

        public int Compare(Hero x, Hero y)
        {
            // When x lacks the key attribute, a y that has it comes first; heroes of other
            // attributes compare as equal.
            if (key != x.attribute)
                return key == y.attribute ? 1 : 0;

            // Here x has the key and y does not, so x comes first.
            if (x.attribute != y.attribute)
                return -1;

            if (key == Attribute_Type.Type_BP)
            {
                if (x.bp.Value > y.bp.Value) return -1;
                if (x.bp.Value < y.bp.Value) return 1;
                return 0;
            }

            if (key == Attribute_Type.Type_TP)
            {
                if (x.tp.Value > y.tp.Value) return -1;
                if (x.tp.Value < y.tp.Value) return 1;
                return 0;
            }

            // Any key other than BP or TP sorts by EP.
            if (x.ep.Value > y.ep.Value) return -1;
            if (x.ep.Value < y.ep.Value) return 1;
            return 0;
        }
    }

    public class HighTierComparer : IComparer<Hero>
    {
        public int Compare(Hero x, Hero y)
        {
            // Returning -1 for the larger tier sorts descending, so tiers 3 and 5 come out as 5,
            // 3.
            if (x.tier.Value > y.tier.Value) return -1;
            if (x.tier.Value < y.tier.Value) return 1;
            return 0;
        }
    }

    public class LowTierComparer : IComparer<Hero>
    {
        public int Compare(Hero x, Hero y)
        {
            if (x.tier.Value > y.tier.Value) return 1;
            if (x.tier.Value < y.tier.Value) return -1;
            return 0;
        }
    }

    public class HighBpComparer : IComparer<Hero>
    {
        public int Compare(Hero x, Hero y)
        {
            if (x.bp.Value > y.bp.Value) return -1;
            if (x.bp.Value < y.bp.Value) return 1;
            return 0;
        }
    }

    public class HighTpComparer : IComparer<Hero>
    {
        public int Compare(Hero x, Hero y)
        {
            if (x.tp.Value > y.tp.Value) return -1;
            if (x.tp.Value < y.tp.Value) return 1;
            return 0;
        }
    }

    public class HighEpComparer : IComparer<Hero>
    {
        public int Compare(Hero x, Hero y)
        {
            if (x.ep.Value > y.ep.Value) return -1;
            if (x.ep.Value < y.ep.Value) return 1;
            return 0;
        }
    }

    public class NameUpComparer : IComparer<Hero>
    {
        public int Compare(Hero x, Hero y)
        {
            // string.Compare is culture-sensitive, and a null name sorts before any other.
            return string.Compare(x.name.Value, y.name.Value);
        }
    }

    public class NameDownComparer : IComparer<Hero>
    {
        public int Compare(Hero x, Hero y)
        {
            // Negating the ascending result reverses the order.
            return -string.Compare(x.name.Value, y.name.Value);
        }
    }
}
