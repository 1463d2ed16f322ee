namespace ALDERIX.Ecs.Value.Operator
{
    /// <summary>
    /// How an operand changes a value. Stored as its int in data: keep the numbers.
    /// </summary>
    public enum ValueOperatorType
    {
        /// <summary>0: value + operand (the default: a missing operand of 0 changes nothing).</summary>
        Add = 0,

        /// <summary>1: value - operand.</summary>
        Subtract = 1,

        /// <summary>2: value * operand.</summary>
        Multiply = 2,

        /// <summary>3: value / operand.</summary>
        Divide = 3,

        /// <summary>4: operand replaces the value.</summary>
        Set = 4
    }
}
