namespace MathParser
{
    /// <summary>
    /// Funktion mit einem Argument (z.B. sqrt).
    /// </summary>
    public delegate T Function<T>(T x);

    /// <summary>
    /// Funktion mit zwei Argumenten (z.B. pow).
    /// </summary>
    public delegate T SecondFunction<T>(T x, T y);

    /// <summary>
    /// Funktion mit beliebig vielen Argumenten (z.B. max).
    /// </summary>
    public delegate T ExtendedFunction<T>(params T[] x);
}
