/*
 * Wraps one-argument, two-argument and array-taking delegates behind the shared FctCaller base, so
 * any of them can be invoked through Call with a params array. FctCaller1 and FctCaller2 return
 * default(T) when the base's CheckIfTooFewParamsAreGiven reports a short array, and otherwise
 * index the array directly; FctCallerX passes the array to its delegate unchanged. ParamCount
 * gives the fixed arity, or -1 for the array form. IParser<T> takes a character sequence plus a
 * value x and returns a T.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;

namespace MathParser
{
    public interface IParser
    {
        Type Type { get; }
        string GetInfo();
    }

    public interface IParser<T> : IParser
    {
        T Parse(IEnumerable<char> function, T x);
    }

    public class FctCaller1<T> : FctCaller<T, Function<T>>
    {
        private readonly Function<T> optimized_fct;
        public FctCaller1(Function<T> fct) : base(fct) { optimized_fct = fct; }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override T Call(params T[] parameters)
        {
            // The second argument is the highest index read below: 0 here, and 1 in FctCaller2.
            if (CheckIfTooFewParamsAreGiven(parameters, 0))
                return default(T);
            return optimized_fct(parameters[0]);
        }

        public override int ParamCount { [MethodImpl(MethodImplOptions.NoInlining)] get { return 1; } }
    }
    public class FctCaller2<T> : FctCaller<T, SecondFunction<T>>
    {
        private readonly SecondFunction<T> optimized_fct;
        public FctCaller2(SecondFunction<T> fct) : base(fct) { optimized_fct = fct; }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override T Call(params T[] parameters)
        {
            if (CheckIfTooFewParamsAreGiven(parameters, 1))
                return default(T);
            return optimized_fct(parameters[0], parameters[1]);
        }

        public override int ParamCount { [MethodImpl(MethodImplOptions.NoInlining)] get { return 2; } }
    }
    public class FctCallerX<T> : FctCaller<T, ExtendedFunction<T>>
    {
        private readonly ExtendedFunction<T> optimized_fct;
        public FctCallerX(ExtendedFunction<T> fct) : base(fct) { optimized_fct = fct; }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override T Call(params T[] parameters)
        {
            return optimized_fct(parameters);
        }

        public override int ParamCount { [MethodImpl(MethodImplOptions.NoInlining)]  get { return -1; }
        }
    }
}
