namespace MathParser
{
    /// <summary>
    /// abstrakte Basisklasse für Funtion-Caller Objekte 
    /// 
    /// Sie sind nach erstmaligem erstellen permanent speicherbar und können sehr flexibel zum ansteuern der Funktionen genutzt werden
    /// </summary>
    public abstract class FctCaller<T>
    {
        /// <summary>
        /// parameters is expected to match ParamCount. Each implementation decides how to handle a
        /// mismatch.
        /// </summary>
        public abstract T Call(params T[] parameters);
        public abstract int ParamCount
        {
            get;
        }

        protected FctCaller() { }

        /// <summary>
        /// True when parameters has no element at lastIndex, the highest index the caller reads.
        /// </summary>
        protected static bool CheckIfTooFewParamsAreGiven(T[] parameters, int lastIndex)
        {
            return parameters == null || parameters.Length <= lastIndex;
        }
    }
    /// <summary>
    /// Stores the wrapped function object that derived callers invoke in Call.
    /// </summary>
    public abstract class FctCaller<T, Fct> : FctCaller<T>
    {
        protected Fct fct;
        public FctCaller(Fct fct) { this.fct = fct; }
    }
  
}
