namespace ALDERIX.Ecs.Value.Comparer
{
    /// <summary>
    /// How a value is compared with another (value OP other). Stored as its int in data: keep the
    /// numbers.
    /// </summary>
    public enum ValueComparerType
    {
        /// <summary>0: value == other.</summary>
        Equal = 0,

        /// <summary>1: value != other.</summary>
        NotEqual = 1,

        /// <summary>2: value &lt; other.</summary>
        Less = 2,

        /// <summary>3: value &lt;= other.</summary>
        LessOrEqual = 3,

        /// <summary>4: value &gt; other.</summary>
        Greater = 4,

        /// <summary>5: value &gt;= other.</summary>
        GreaterOrEqual = 5
    }
}
